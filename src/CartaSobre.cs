/*
 * Runs one envelope or box button in the mailbox. ActualizaSobreCarta stores the letter's array
 * index and sets the label, the read check mark, the sprite and the tint. EnviaDatosCartaaMenu
 * marks the button as read and hands the stored index to moduloscomunes.LeerCartaBuzon. When a
 * controller is active, it also keeps the button selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Resources = UnityEngine.Resources;

public class CartaSobre : MonoBehaviour
{
    public Text Textoname;
    public Image Imagen;
    public GameObject check1;
    public int indicematriz;

    private void Start()
    {
    }

    public void EnviaDatosCartaaMenu()
    {
        // The check mark is shown right away when the letter is opened, matching the state
        // ActualizaSobreCarta gives to letters that have already been read.
        check1.SetActive(true);
        moduloscomunes.LeerCartaBuzon(indicematriz);
        if (VariablesGlobales.CONTROLLERACTIVADO && EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO)
        {
            // Reselecting this button keeps controller navigation anchored on it after the letter
            // opens.
            EventSystem.current.SetSelectedGameObject(base.gameObject);
            Debug.Log("selecciona sobre");
        }
    }

    public void ActualizaSobreCarta(string remitente, bool leida, int indice, Color colorsobre, bool esunsobre, bool esunacaja)
    {
        indicematriz = indice;
        // Both branches set the same label. Only the check mark depends on the read state.
        if (leida)
        {
            Textoname.text = remitente;
            check1.SetActive(true);
        }
        else
        {
            Textoname.text = remitente;
            check1.SetActive(false);
        }
        if (esunsobre) Imagen.sprite = Resources.Load<Sprite>("sobre");
        // The box sprite is assigned after the envelope sprite, so when both flags are true the
        // box wins.
        if (esunacaja) Imagen.sprite = Resources.Load<Sprite>("iconoCAJACARTON");
        Imagen.color = colorsobre;
    }
}
