/*
 * On Start, and only when modoconstruccion is "None", gives this object an ID and detaches its
 * child plots. A new object gets its name prefixed with the two-digit save ID and the global
 * object counter, stores that counter in IDobjeto and advances it. A loaded object keeps its name
 * and ID. In both cases each non-null plot is renamed to its first 12 characters plus IDobjeto and
 * unparented.
 */
using UnityEngine;

public class Hibernadero : MonoBehaviour
{
    public int IDobjeto;
    public GameObject[] terrenos;
    public bool CARGADO;
    // Start is called before the first frame update
    public void Start()
    {
        if(VariablesGlobales.modoconstruccion=="None")
        {
            if(CARGADO)//si esta cargado no cambies su nombre ni actualices el id , el save se encargará de actualizar eso contigo
            {
                Debug.Log("hibernadero cargado "+this.gameObject.name);
                for(int i =0; i<terrenos.Length;i++)
                {
                    if(terrenos[i]!= null)
                    {
                        // Substring(0,12) requires plot names of at least 12 characters. Cutting
                        // to 12 first keeps the ID suffix from piling up on repeated runs.
                        terrenos[i].name = terrenos[i].name.Substring(0,12)+IDobjeto.ToString();  
                        // Unparented plots keep their world position and are no longer children of
                        // this object.
                        terrenos[i].transform.SetParent(null);                       
                    }
                }

                Debug.Log("Destruye terrenos hibernadero cargado "+this.gameObject.name + " porque se cargaran desde saveHuerto");
            }
            else
            {
                string id="";
                // Example: save ID 3, counter 41, object name "Obj" gives "03-41-Obj"; IDobjeto
                // becomes 41 and the counter 42.
                if(VariablesGlobales.IDPARTIDA<10)
                {
                    id = "0" + VariablesGlobales.IDPARTIDA.ToString();
                }
                else
                {
                    id = VariablesGlobales.IDPARTIDA.ToString();
                }  

                this.gameObject.name = id+"-"+VariablesGlobales.idobjeto.ToString()+"-"+this.gameObject.name;
                IDobjeto = VariablesGlobales.idobjeto;
                VariablesGlobales.idobjeto++;
                for(int i =0; i<terrenos.Length;i++)
                {
                    if(terrenos[i]!= null)
                    {
                        terrenos[i].name = terrenos[i].name.Substring(0,12)+IDobjeto.ToString();
                        terrenos[i].transform.SetParent(null);
                    }
                }
            }
        }
    }
}
