/*
 * Drives one NPC card in the affinity list. ActualizaAffinityTarjeta copies the NPC's portrait.
 * For a known NPC it also copies the name, the affinity fill and three checkmarks: the two weekly
 * gift flags and the talked-today flag. An unknown NPC gets a placeholder name, an empty bar and
 * market category icons instead. MuestraVentanaInfoNPC first records the selected UI element. If
 * the info window is hidden, it then hides the affinity container, shows the window and fills the
 * ActualizaListadoAfinidadNPC panel from this card.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AffinittyTarjeta : MonoBehaviour
{
    public Text Textoname;
    public Image ImagenNPC;
    public Image ImagenAfinidad;
    public GameObject check1;
    public GameObject check2;
    public GameObject check3;
    /// <summary>
    /// The NPC last passed to ActualizaAffinityTarjeta. MuestraVentanaInfoNPC forwards it, so the
    /// card must be filled before the window is opened from it.
    /// </summary>
    public GameObject tarjetaaffinityNPC;
    public GameObject categoriaartisanmarket;
    public GameObject categoriastreetmarket;

    public void ActualizaAffinityTarjeta(GameObject NPC)
    {
        tarjetaaffinityNPC = NPC;
        NPC miNPC = NPC.GetComponent<NPC>();
        ImagenNPC.sprite = miNPC.imagen;
        // Both category icons start off and are turned on only for unknown NPCs, so a known NPC
        // never shows them.
        categoriaartisanmarket.SetActive(false);
        categoriastreetmarket.SetActive(false);

        
        if (NPC.GetComponent<NPC>().conocido == true)
        {
            Textoname.text = miNPC.nombre;
            // Image.fillAmount works on a 0 to 1 range, so an afinidad of 0.5 fills half the bar.
            ImagenAfinidad.fillAmount = miNPC.afinidad;
            
            if (miNPC.regalosemanal1 == true)
            {
                check1.SetActive(true);
            }
            else
            {
                check1.SetActive(false);
            }
            if (miNPC.regalosemanal2 == true)
            {
                check2.SetActive(true);
            }
            else
            {
                check2.SetActive(false);
            }
            if (miNPC.HASHABLADOHOY == true)
            {
                check3.SetActive(true);
            }
            else
            {
                check3.SetActive(false);
            }
        }
        else
        {
            Textoname.text = "----";
            ImagenAfinidad.fillAmount = 0;
            check1.SetActive(false);
            check2.SetActive(false);
            check3.SetActive(false);
            // Both checks use Contains on the category string, so a category that names both
            // markets shows both icons.
            if (NPC.GetComponent<NPC>().categoria.Contains("artisanmarket") == true)
            {
                categoriaartisanmarket.SetActive(true);
            }
            if (NPC.GetComponent<NPC>().categoria.Contains("streetmarket") == true)
            {
                categoriastreetmarket.SetActive(true);
            }
        }
    }

    public void MuestraVentanaInfoNPC() {

        GuardaSelectedNPC();
        // The panel is only filled and shown while the window is hidden, so clicking again while
        // it is open changes nothing but the saved selection.
        if (!VariablesGlobales.VENTANAinfoNPC.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
        {
            VariablesGlobales.VENTANAaffinityContainer.SetActive(false);
            VariablesGlobales.VENTANAinfoNPC.GetComponent<Devdog.General.UI.UIWindow>().Show();
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().Textoname2.text = Textoname.text;
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().ImagenNPC2.sprite = ImagenNPC.sprite;
            // Labels t1 to t5 take text entries 287 to 291 in that order.
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().t1.text = VariablesGlobales.TEXT[287];
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().t2.text = VariablesGlobales.TEXT[288];
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().t3.text = VariablesGlobales.TEXT[289];
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().t4.text = VariablesGlobales.TEXT[290];
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().t5.text = VariablesGlobales.TEXT[291];
            VariablesGlobales.VENTANAAFFINITY.GetComponent<ActualizaListadoAfinidadNPC>().AddNPCINFOregalos(tarjetaaffinityNPC);
        }
    }

    public void GuardaSelectedNPC() {
        // Checks that something is selected before reading its Selectable. With no selection, or
        // no Selectable on it, the stored name keeps its previous value, and that value is what
        // gets logged.
        Selectable seleccionado = EventSystem.current.currentSelectedGameObject ? EventSystem.current.currentSelectedGameObject.GetComponent<Selectable>() : null;
        if (seleccionado != null)
        {
            VariablesGlobales.selectedElementAffinity = seleccionado.gameObject.name;
        }
		Debug.Log("guarda npc affinity VariablesGlobales.selectedElementAffinity: "+ VariablesGlobales.selectedElementAffinity);
    }
}
