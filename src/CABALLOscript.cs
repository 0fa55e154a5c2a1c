using UnityEngine;

public class CABALLOscript : MonoBehaviour {

    /// <summary>
    /// CaballoCrece adds one at a time, so values other than those listed also occur.
    /// </summary>
    public int edad; //0-normal, 1-bebe, 3-adulto

    public GameObject migallinero; //referencia a gallinero donde vive

    public string minombre; //nombre del caballo

	
    public void CaballoCrece()
    {
        edad++;
    }
}
