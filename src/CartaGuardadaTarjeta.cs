/*
 * Represents one entry in the saved-letters list, holding the letter's Resources path and a
 * date-and-sender label. Deleting passes that path to moduloscomunes. Viewing opens the info
 * window, creates a temporary copy of the letter prefab to read its Carta data, writes the
 * substituted text into the window, and destroys the copy.
 */
using Devdog.General.UI;
using UnityEngine;
using UnityEngine.UI;
using Resources = UnityEngine.Resources;

public class CartaGuardadaTarjeta : MonoBehaviour
{
    public Text Textoname;
    public string cartaresource;

    public void ActualizaCartaGuardadaTarjeta(string carta, string fechayremit)
    {
        // The stored path is what both BorraCarta and MuestraVentanaInfoCartaGuardada later use.
        cartaresource = carta;
        Textoname.text = fechayremit;
    }

    public void BorraCarta() { moduloscomunes.BorraCARTAGUARDADA(cartaresource); }

    public void MuestraVentanaInfoCartaGuardada()
    {
        moduloscomunes.PlaySoundCarta();
        VariablesGlobales.VENTANAinfoCARTAGUARDADA.GetComponent<UIWindow>().Show();
        var resource = cartaresource;
        Debug.Log("carga carta guardada: " + resource);
        // The window has already been shown at this point, so an entry with no path opens it
        // without changing its text.
        if (resource == "" || resource == null) return;
        var original = Instantiate(Resources.Load(resource)) as GameObject;
        if (original != null)
        {
            var component = original.GetComponent<Carta>();
            var idTextoCarta = component.idTextoCarta;
            // The letter text is looked up in the current language table, so the same saved letter
            // is shown in whichever language is active.
            var str2 = VariablesGlobales.TEXT[idTextoCarta];
            component.textocarta1linea = str2;
            var nPCitemaentregarName = "";
            if (component.NPCitemaentregar != null) nPCitemaentregarName = component.NPCitemaentregar.name;
            // The sender, item count, item name, reward and days allowed are substituted into the
            // letter's text before it is displayed.
            var str3 = moduloscomunes.SustituyeEtiquetasTextoCarta(str2, component.remitente, component.NPCNUMERODEITEMS, nPCitemaentregarName, component.NPCRECOMPENSA, component.NPCDIASDEPLAZO);
            VariablesGlobales.VENTANAinfoCARTAGUARDADA.GetComponent<Text>().text = str3;
            // The copy exists only to read its fields, so the value written into textocarta1linea
            // is discarded with it.
            Destroy(original);
        }
    }
}
