/*
 * Fills the player tab labels from the global text table and stores the typed player name.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEscogerPersonajePAU : MonoBehaviour
{
    public Text textoplayer;
    public Text textoskipprologue;
    public Text textoplay;
    public Text textoplayername;



    private void Start()
    {
        ActualizaPestanaPlayer();
    }

    public void ActualizaPestanaPlayer()
    {
        textoplayer.text = VariablesGlobales.TEXT[320];
        textoskipprologue.text = VariablesGlobales.TEXT[3040];
        textoplay.text = VariablesGlobales.TEXT[100];
    }

    public void ActualizaPlayerName()
    {
        Debug.Log("nombre del player: " + textoplayername.text);
        // The typed name becomes both the player name and the pet name, and then the labels
        // refresh.
        VariablesGlobales.PLAYERNAME = textoplayername.text;
        VariablesGlobales.NOMBREMASCOTA = textoplayername.text;
        ActualizaPestanaPlayer();
    }

}
