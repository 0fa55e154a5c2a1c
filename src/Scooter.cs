using UnityEngine;

public class Scooter : MonoBehaviour {
    public bool ESUSO;
    void Start () {
        // Has no break, so it fills every empty slot of the shared array with this object.
        for (int i = 0; i < VariablesGlobales.scooters.Length; i++)
        {
            if (VariablesGlobales.scooters[i] == null)
            {
                VariablesGlobales.scooters[i] = this.gameObject;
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
