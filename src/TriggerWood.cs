/*
 * On entry the player's WALKINGterrain becomes tipoterreno, and this object is recorded as
 * SUELOPISADO. On exit the terrain switches to tipoterrenoadyacente only if this is still the last
 * floor entered, so leaving an overlapped floor does not override the newer one.
 */
using UnityEngine;

public class TriggerWood : MonoBehaviour
{
    public int tipoterreno = 1;
    public int tipoterrenoadyacente;

    void  OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WALKINGterrain = tipoterreno;
            VariablesGlobales.SUELOPISADO = this.gameObject;
        }
    }

    private void  OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && VariablesGlobales.SUELOPISADO==this.gameObject)
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WALKINGterrain = tipoterrenoadyacente;
        }
    }
}
