/*
 * Shows an explanation panel for one of fourteen topics chosen by a numeric button id. Each id
 * loads a picture by name from Resources into the Image, and takes one entry of
 * VariablesGlobales.TEXT for the Text. Each of these entries has its literal backslash-n pairs
 * turned into line breaks. The entry then passes through
 * moduloscomunes.SustituyeEtiquetasTextoCarta with empty strings and zeros as its extra arguments.
 * Nothing is cached, so every call loads the sprite again.
 */
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.UI;


public class ActualizaMenuInfoWindowPause : MonoBehaviour
{
    //VARIABLES
    public Text explicacion;
    /// <summary>
    /// Receives the sprite for the chosen topic; the explicacion Text above receives its text.
    /// </summary>
    public Image imagen;

    /// <summary>
    /// Valid ids run from 1 to 14. Any other value matches no case and leaves the image and text as
    /// they were. Each id maps to its own TEXT index, for example 1 to 51 and 2 to 418, so the
    /// order of the ids says nothing about the order of the text table.
    /// </summary>
    public void ActualizaDatosMenuInfoWindowPause(int idboton)
    {
        switch (idboton)
        {
            case 1://MAILBOX
                // Resources.Load returns null when no Sprite of that name sits under a Resources
                // folder, which would leave the Image without a sprite.
                imagen.sprite = Resources.Load<Sprite>("buzon");
                // The C# literal "\\n" is a backslash followed by n. Replacing it first turns
                // escaped line breaks in the stored entry into real newlines before the tag
                // substitution runs.
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[51].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 2://SHIPPING BIN
                imagen.sprite = Resources.Load<Sprite>("Shipping bin");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[418].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 3://CROPS AND WEEDS
                imagen.sprite = Resources.Load<Sprite>("regar cultivos");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[48].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 4://HARVESTING CROPS
                imagen.sprite = Resources.Load<Sprite>("harvesting crops");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[417].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 5://DUDACOIN
                imagen.sprite = Resources.Load<Sprite>("dudacoin");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[415].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 6://EVENTS
                imagen.sprite = Resources.Load<Sprite>("events");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[423].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 7://FISHING
                imagen.sprite = Resources.Load<Sprite>("cana");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[321].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 8://TOOLS
                imagen.sprite = Resources.Load<Sprite>("Tools");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[421].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 9://RESTAURANTS
                imagen.sprite = Resources.Load<Sprite>("restaurant");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[45].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 10://STORES
                imagen.sprite = Resources.Load<Sprite>("supermarket");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[47].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 11://PETS
                imagen.sprite = Resources.Load<Sprite>("Pets");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[419].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 12://FARM ANIMALS
                imagen.sprite = Resources.Load<Sprite>("Farm animals");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[416].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 13://VEHICLES
                imagen.sprite = Resources.Load<Sprite>("Vehicles");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[420].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
            case 14://LOST ITEMS
                imagen.sprite = Resources.Load<Sprite>("lost items");
                explicacion.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[422].Replace("\\n", "\n"), "", 0, "", 0, 0);
                break;
        }
    }
}
