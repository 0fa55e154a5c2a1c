/*
 * Fills two optional labels from VariablesGlobales.TEXT in ActualizaDatosMenu, skipping any label
 * left unassigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuPutName : MonoBehaviour
{
    [SerializeField]
    public Text texto1;
    [SerializeField]
    public Text texto2;

  public void ActualizaDatosMenu()
    {
      if(texto1 != null) texto1.text = VariablesGlobales.TEXT[97]; //"96	Introduce tu nombre";
        if(texto2 != null) texto2.text = VariablesGlobales.TEXT[98];  //97	Despertar
    }
}
