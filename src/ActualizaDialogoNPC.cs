/*
 * Fills the NPC dialogue panel from globals (name, portrait and animated text) and shows the close
 * hint that matches the current input device. The device flags come from a CommonManager found
 * once in Start. Keyboard and mouse get the PC hint and the clickable close button; each gamepad
 * type gets the controller label and its own button icon.
 */
using UnityEngine;
using DevdogUI = Devdog.QuestSystemPro.UI;
using UnityEngine.UI;

public class ActualizaDialogoNPC : MonoBehaviour
{
    public Text dialogotext;
    public Image imagennpc;
    public Text nombrenpc;
    public GameObject objetotext;

    public GameObject pcclose;
    public GameObject playclose;
    public GameObject xboxclose;
    public GameObject switchclose;
    public Text close; //para los mandos self
    public Text closepc; //para el pc
    public GameObject botonclose;

    /// <summary>
    /// Found in Start and read on every refresh, so ActualizaMenuDialogoNPC has to run after Start.
    /// </summary>
    private CommonManager commonManager;

    // Start is called before the first frame update
    void Start()
    {
        // Find the CommonManager in the scene
        commonManager = FindObjectOfType<CommonManager>();
    }
    public void ActualizaMenuDialogoNPC()
    {
        nombrenpc.text = VariablesGlobales.NPCNOMBRE;
        imagennpc.sprite = VariablesGlobales.NPCIMAGEN;

        // The text is handed to the ITextAnimator on objetotext, which animates it in instead of
        // having it assigned directly.
        objetotext.GetComponent< DevdogUI.ITextAnimator>().AnimateText(VariablesGlobales.NPCTEXTODIALOGO);


        // The flags are tested in order and the first true one wins; if none is true, the hint
        // objects keep whatever state they had before.
        if (commonManager.playerIsUsingKeyboardAndMouse)
        {
            close.text = "";
            playclose.SetActive(false);
            xboxclose.SetActive(false);
            switchclose.SetActive(false);
            // Both labels use TEXT[71]: close serves controllers and closepc serves PC, and
            // whichever is not in use is blanked.
            closepc.text = VariablesGlobales.TEXT[71];
            pcclose.SetActive(true);
            botonclose.SetActive(true);
        }
        else if (commonManager.playerIsUsingGenericGamepad )
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(false);
            xboxclose.SetActive(true);
            switchclose.SetActive(false);
            closepc.text = "";
            pcclose.SetActive(false);
            botonclose.SetActive(false);
        }
        else if (commonManager.playerIsUsingXboxController)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(false);
            xboxclose.SetActive(true);
            switchclose.SetActive(false);
            closepc.text = "";
            pcclose.SetActive(false);
            botonclose.SetActive(false);
        }
        else if (commonManager.playerIsUsingPlayStationController)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(true);
            xboxclose.SetActive(false);
            switchclose.SetActive(false);
            closepc.text = "";
            pcclose.SetActive(false);
            botonclose.SetActive(false);
        }
        else if (commonManager.playerIsUsingNintendoSwitchController)
        {
            close.text = VariablesGlobales.TEXT[71];
            playclose.SetActive(false);
            xboxclose.SetActive(false);
            switchclose.SetActive(true);
            closepc.text = "";
            pcclose.SetActive(false);
            botonclose.SetActive(false);
        }
    }
}
