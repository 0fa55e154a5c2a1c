using UnityEngine;

public class CreaEstructuraenArray : MonoBehaviour
{

    /// <summary>
    /// Passed unchanged to the shared helper as the structure type.
    /// </summary>
    public string tipoestructura;




    // Start is called before the first frame update
    void Start()
    {
        
        // Runs once per scene start, building around this object.
        moduloscomunes.CreaEstructuraenMatriz(gameObject,tipoestructura);



    }
}
