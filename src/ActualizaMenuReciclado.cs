using UnityEngine;

using UnityEngine.UI;
using Devdog.InventoryPro.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Devdog.General.UI;
using UnityEngine.Events;


/// <summary>
/// Fills the recycling menu text and shows the controls panel for the current input device.
/// </summary>
public class ActualizaMenuReciclado : MonoBehaviour
{
    public UnityEngine.UI.Text textoDIAdelRECICLADO;
    public UnityEngine.UI.Text titulo;
    public GameObject pc1;
    public GameObject pc2;
    public GameObject pc3;
    public GameObject controller;
    
    private CommonManager commonManager;
    void Start()
    {
        commonManager = FindObjectOfType<CommonManager>();
    }    
    public void ActualizaDatosMenuReciclado()
    {
        // Texts come from the shared VariablesGlobales.TEXT table by index, so reordering that
        // table changes what appears here.
        titulo.text = VariablesGlobales.TEXT[112];
        if(VariablesGlobales.DIADELRECICLADO)
        {
            textoDIAdelRECICLADO.text = VariablesGlobales.TEXT[34];
        }
        else
        {
            textoDIAdelRECICLADO.text = "";
        }
        // All panels are hidden first so a device change between openings never leaves two panels
        // showing.
        pc1.SetActive(false);
        pc2.SetActive(false);           
        pc3.SetActive(false);           
        controller.SetActive(false);

        // Keyboard and mouse get the three PC panels, whose drop zones record themselves when
        // enabled; each controller gets the controller panel, stored in DragItemWindowOpen. If no
        // flag is set, the panels stay hidden and DragItemWindowOpen keeps its old value.
        if (commonManager.playerIsUsingKeyboardAndMouse)
        {
            pc1.SetActive(true);
            pc2.SetActive(true);
            pc3.SetActive(true);
        }
        if (commonManager.playerIsUsingPlayStationController)
        {
            controller.SetActive(true);
            VariablesGlobales.DragItemWindowOpen = controller;

        }
        if (commonManager.playerIsUsingNintendoSwitchController)
        {
            controller.SetActive(true);
            VariablesGlobales.DragItemWindowOpen = controller;

        }
        if (commonManager.playerIsUsingXboxController)
        {
            controller.SetActive(true);
            VariablesGlobales.DragItemWindowOpen = controller;
        }
        Debug.Log("DragItemWindowOpen " + VariablesGlobales.DragItemWindowOpen);
    }
}
