/*
 * Shows the dismount-horse prompt: two localized texts, plus the controller icon for "X", which is
 * read from VariablesGlobales.SpriteCargado right after ActualizaIconoSegunController is asked for
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ActualizaMenuDesmontarCaballo : MonoBehaviour
{
	public Text texto1;
	public Text texto2;
    public Sprite icon;
    public Image miicono;

    public void ActualizaDatosMenu()
    {
        texto1.text = VariablesGlobales.TEXT[58];
        texto2.text = VariablesGlobales.TEXT[59];
        moduloscomunes.ActualizaIconoSegunController("X");
        miicono.sprite = VariablesGlobales.SpriteCargado;
    }
}
