using UnityEngine;

public class SAVEobject : MonoBehaviour
{
    public string tipoobjeto = "";          //indica que movimientos debe tener el objeto hijo, si son animales, objetos, por si quieren ponerle alguna caracteristica por defecto
    public bool SEGUARDAPOREasyBuildSystem;

    public void SaveObjeto()
    {
        // An empty type means the object cannot be saved, so it is logged and skipped.
        if(tipoobjeto == "")
        {
            Debug.Log("---------ERROR DE GUARDADO: " + gameObject.name + " --------------------------------");
            return;
        }

        moduloscomunes esto = new moduloscomunes();     //para poder llamar clase del otro modulo
        // A true result is treated as a successful save. Only the log message differs between the
        // two outcomes.
        if (esto.SaveFile(this.gameObject, tipoobjeto))
        {
            Debug.Log(this.gameObject.name + " guardado correctamente");
        }
        else
        {
            Debug.Log(this.gameObject.name + " ERROR EN GUARDADO--------------------------------------------");

        }
    }
}
