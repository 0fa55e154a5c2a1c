/*
 * Sets two UI labels from the global TEXT table and the current new-mission name when
 * ActualizaDatosMenu runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuNewQuest : MonoBehaviour
{
    [SerializeField]
    public Text texto1;
    [SerializeField]
    public Text texto2;

  public void ActualizaDatosMenu()
    {
        texto1.text =  VariablesGlobales.TEXT[95]; ; //"Nueva Misión";
        texto2.text = VariablesGlobales.NOMBREnuevamision;
    }
}
