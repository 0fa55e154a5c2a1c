using UnityEngine;

public class Scooter : MonoBehaviour {
    public bool ESUSO;
    void Start () {
        // Places this object in the first empty slot of the shared array.
        for (int i = 0; i < VariablesGlobales.scooters.Length; i++)
        {
            if (VariablesGlobales.scooters[i] == null)
            {
                VariablesGlobales.scooters[i] = this.gameObject;
                break;
            }
        }

    }
    public void UtilizaScooter()
    {
        ESUSO = true;
    }
    public void AparcaScooter()
    {
        ESUSO = false;
    }
}
