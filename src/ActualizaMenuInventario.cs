/*
 * Drives the player inventory panel. Start caches the scene's CommonManager.
 * ActualizaDatosMenuInventario fills the money, level, unstack-hint and farm-name labels, then
 * shows the hint object matching each active input flag. SeleccionaPrimerItem highlights the first
 * slot in the grid. After 0.1 seconds it gives that slot controller focus and info-box details,
 * but only if a controller is active and the inventory is the only one of the three checked
 * windows open.
 */
using Devdog.InventoryPro;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActualizaMenuInventario : MonoBehaviour
{
    //VARIABLES
    public Text dineroacumuladotext;
    public Text dineroacumulado;
    public Text dinerodia;
    public Text habitantes;
    public Text playerlevel;
    public Text usar;
    public Text unstack;
    public Text farmname;
    //OBJETOS
    public GameObject grid;
    public GameObject unstackPC;
    public GameObject unstackXBOX;
    public GameObject unstackPLAY;
    public GameObject unstackSWITCH;

    /// <summary>
    /// Set in Start. The update method dereferences it without a check, so it throws if called
    /// before Start or when the scene has no CommonManager.
    /// </summary>
    CommonManager commonManager;

    void Start()
    {
        commonManager = FindObjectOfType<CommonManager>();
    }

    //Actualiza el menu
    public void ActualizaDatosMenuInventario()
    {
        dineroacumuladotext.text = VariablesGlobales.TEXT[2];
        dineroacumulado.text = VariablesGlobales.DINEROACUMULADO.ToString();
        dinerodia.text = VariablesGlobales.TEXT[3];
        int playerlevelcustom = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().DevuelvePlayerLevel();
        // Builds the label as TEXT[28] followed by ": " and the level, so level 7 ends in ": 7".
        playerlevel.text = VariablesGlobales.TEXT[28] + ": " + playerlevelcustom;
        unstack.text = VariablesGlobales.TEXT[91].ToUpper()+"\n\n"+ VariablesGlobales.TEXT[1105].ToUpper();
        farmname.text = VariablesGlobales.FARMNAME;
        // All four hints are hidden first, then each flag is tested on its own. Several true flags
        // show several hints; no true flag leaves all four hidden.
        unstackPC.SetActive(false);
        unstackXBOX.SetActive(false);
        unstackPLAY.SetActive(false);
        unstackSWITCH.SetActive(false);
        if (commonManager.playerIsUsingKeyboardAndMouse)
        {
            unstackPC.SetActive(true);
        }
        if (commonManager.playerIsUsingPlayStationController)
        {
            unstackPLAY.SetActive(true);
        }
        if (commonManager.playerIsUsingNintendoSwitchController)
        {
            unstackSWITCH.SetActive(true);
        }
        if (commonManager.playerIsUsingXboxController)
        {
            unstackXBOX.SetActive(true);
        }
    }

    public void SeleccionaPrimerItem()
    { 
        VariablesGlobales.unstack = false;
        if (EventSystem.current != null)
        {
            // Only element 0 is used afterwards. An empty grid makes allChildren[0] throw
            // IndexOutOfRangeException.
            Transform[] allChildren = new Transform[grid.transform.childCount];
            for (int i = 0; i < grid.transform.childCount; i++)
            {
                allChildren[i] = grid.transform.GetChild(i);
            }
            Debug.Log("children "+ allChildren[0].gameObject.name);
            // Plays the Highlighted state on animator layer 1 from its start; the later call in
            // SeleccionaIt uses layer -1 instead.
            allChildren[0].gameObject.GetComponent<Animator>().Play("Highlighted", 1, 0.0f);
            StartCoroutine(SeleccionaIt(allChildren[0].gameObject));
        }
    }

    IEnumerator SeleccionaIt(GameObject children)
    {
        // WaitForSeconds counts scaled time, so with a time scale of zero the coroutine does not
        // resume.
        yield return new WaitForSeconds(0.1f);
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            // The window visibility is read after the delay, so a vendor or unstack window opened
            // in that 0.1 seconds cancels the focus.
            if (!VariablesGlobales.VENTANAVENDOR.GetComponent<Devdog.General.UI.UIWindow>().isVisible && !VariablesGlobales.VENTANAunstack.GetComponent<Devdog.General.UI.UIWindow>().isVisible && VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
            {
                EventSystem.current.SetSelectedGameObject(children);
                children.GetComponent<Button>().Select();
                // The info box is filled only for slots carrying this component, and that path
                // also needs an ItemCollectionSlotUIKeyTrigger on the same object.
                if (children.GetComponent<CursorVisibleEnGameobjectSelectedInGame>() != null)
                {
                    children.GetComponent<CursorVisibleEnGameobjectSelectedInGame>().MuestraCursorEnGameobjectSelected();
                    VariablesGlobales.VENTANAINFOBOX.GetComponent<Devdog.InventoryPro.InfoBoxUI>().HandleInfoBox(children.GetComponent<ItemCollectionSlotUIKeyTrigger>().item);
                    children.GetComponent<Animator>().Play("Highlighted",-1, 0.0f);
                }
            }
        }
    }
}
