/*
 * Writes a menu's title and its return label from VariablesGlobales.TEXT each time
 * ActualizaDatosMenu runs, checking whether a controller is active before setting the second
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuObjetosPerdidos : MonoBehaviour
{
    [SerializeField]
    public Text texto1;
    [SerializeField]
    public Text texto2;

  public void ActualizaDatosMenu()
    {
        texto1.text = VariablesGlobales.TEXT[431]; //Objetos Perdidos
        if(VariablesGlobales.CONTROLLERACTIVADO)
        {
            texto2.text = VariablesGlobales.TEXT[52]; //Volver
        }
        else
        {
            texto2.text = VariablesGlobales.TEXT[52]; //Volver
        }
    }
}
