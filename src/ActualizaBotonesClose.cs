/*
 * Matches the close-button prompt to the input device that CommonManager reports. The flags are
 * tested in order, so the first true one wins. Keyboard and mouse shows the PC button(s) and puts
 * localized TEXT[71] in closepc. Each gamepad clears closepc, puts the text in close and shows a
 * single button image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaBotonesClose : MonoBehaviour
{
    public GameObject pcclose;
    public GameObject playclose;
    public GameObject xboxclose;
    public GameObject switchclose;
    public Text close;
    public Text closepc;
    /// <summary>
    /// Optional second PC element, shown and hidden along with pcclose.
    /// </summary>
    public GameObject pcclose2;

    private CommonManager commonManager;

    void Start()
    {
        commonManager = FindObjectOfType<CommonManager>();
    }

    /// <summary>
    /// Nothing in this class calls this method, so the buttons change only when it is invoked. If
    /// Start found no CommonManager, the one on VariablesGlobales.objetocommonmanager is used.
    /// </summary>
    public void ActualizaBotonesCerrar()
    {
        if (commonManager == null)
        {
            commonManager = VariablesGlobales.objetocommonmanager.GetComponent<CommonManager>();
        }
        if (commonManager.playerIsUsingKeyboardAndMouse)
        {
            close.text = "";
            playclose.SetActive(false);
            xboxclose.SetActive(false);
            switchclose.SetActive(false);
            closepc.text = VariablesGlobales.TEXT[71];
            pcclose.SetActive(true);
            if(pcclose2 != null){
                pcclose2.SetActive(true);
            }

        }
        else if (commonManager.playerIsUsingGenericGamepad)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(false);
            xboxclose.SetActive(true);
            switchclose.SetActive(false);
            closepc.text = "";
            pcclose.SetActive(false);
            if(pcclose2 != null){
                pcclose2.SetActive(false);
            }
        }
        else if (commonManager.playerIsUsingXboxController)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(false);
            xboxclose.SetActive(true);
            switchclose.SetActive(false);
            closepc.text = "";
            pcclose.SetActive(false);
            if(pcclose2 != null){
                pcclose2.SetActive(false);
            }
        }
        else if (commonManager.playerIsUsingPlayStationController)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(true);
            xboxclose.SetActive(false);
            switchclose.SetActive(false);
            closepc.text = "";
            pcclose.SetActive(false);
            if(pcclose2 != null){
                pcclose2.SetActive(false);
            }
        }
        else if (commonManager.playerIsUsingNintendoSwitchController)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(false);
            xboxclose.SetActive(false);
            switchclose.SetActive(true);
            closepc.text = "";
            pcclose.SetActive(false);
            if(pcclose2 != null){
                pcclose2.SetActive(false);
            }
        }
    }
}
