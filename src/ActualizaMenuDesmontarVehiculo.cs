/*
 * Shows the leave-vehicle prompt with four uppercase texts and three controller icons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActualizaMenuDesmontarVehiculo : MonoBehaviour
{
	public Text texto1;
	public Text texto2;
    public Text texto2b;
    public Text texto3;
    public Image miicono;
    public Image miicono2;
    public Image miicono3;
    public Image miiconovehiculo;

    public void ActualizaDatosMenu()
    {
        texto1.text = VariablesGlobales.TEXT[81].ToUpper();
        // SpriteCargado is one shared field, so each icon is copied right after its own
        // ActualizaIconoSegunController call ("X", then "S", then "W"). Reordering these pairs
        // would give an Image the sprite for the wrong key.
        moduloscomunes.ActualizaIconoSegunController("X");
        miicono.sprite = VariablesGlobales.SpriteCargado;

        texto3.text = VariablesGlobales.TEXT[3042].ToUpper();

        texto2.text = VariablesGlobales.TEXT[3044].ToUpper();
        texto2b.text = VariablesGlobales.TEXT[3045].ToUpper();

        moduloscomunes.ActualizaIconoSegunController("S");
        miicono2.sprite = VariablesGlobales.SpriteCargado;

        moduloscomunes.ActualizaIconoSegunController("W");
        miicono3.sprite = VariablesGlobales.SpriteCargado;
    }
}
