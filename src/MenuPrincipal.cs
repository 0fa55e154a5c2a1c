/*
 * Drives the main menu. Awake hides and locks the cursor, sets the main-menu flag and loads the
 * globals shared by all saves. Start checks DLCs and fills the labels from the global text table.
 * Button handlers switch the visible panel, load scenes by name and open external web pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using Steamworks;



public class MenuPrincipal : MonoBehaviour
{
    [SerializeField] private GameObject BLOQUE1;
    [SerializeField] private GameObject BLOQUE2;
    [SerializeField] private GameObject BLOQUE3;
    [SerializeField] private GameObject CREDITS;
    private GameObject SETTINGS;

    public Text textoplay;
    public Text textosettings;
    public Text textocredits;
    public Text textoexit;
    public Text textoloading;
    public Text textoachievements;
    public Text textoDEMO1;
    public Text textoDEMO2;
    public Text textoDISCORD;
    public GameObject botontextoDEMO;


    void Awake()
    {
        // Awake runs before Start, so this loading finishes before ActualizaTextosMenuPrincipal
        // reads the text table.
        UnityEngine.Cursor.visible = false;

        Cursor.lockState = CursorLockMode.Locked;
        Debug.Log("oculto el cursor");
        VariablesGlobales.MENUPRINCIPALACTIVADO = true;
        moduloscomunes.CargadoDeVariablesGlobalesTodaslasPartidas();
    }

    private void SaveSwitchFileInit()
    {
    }

    void Start()
    {
        moduloscomunes.CompruebaDLCs();
        ActualizaTextosMenuPrincipal();
    }

    public void ActualizaTextosMenuPrincipal()
    {
        textoplay.text = VariablesGlobales.TEXT[100];
        textosettings.text = VariablesGlobales.TEXT[101];
        textocredits.text = VariablesGlobales.TEXT[102];
        textoexit.text = VariablesGlobales.TEXT[103];
        textoloading.text = VariablesGlobales.TEXT[104] + "...";
        textoachievements.text = VariablesGlobales.TEXT[3165].ToUpper();

        // The demo labels are optional and skipped when unassigned. botontextoDEMO must be
        // assigned, because non-playtest builds always hide it.
        if (VariablesGlobales.VersionSTEAMPLAYTEST)
        {
            if (textoDEMO1 != null)
            {
                textoDEMO1.text = VariablesGlobales.TEXT[449];
            }
             if (textoDEMO2 != null)
            {
                                textoDEMO2.text = VariablesGlobales.TEXT[450];
            }
        }
        else
        {
            botontextoDEMO.SetActive(false);
        }

        if (textoDISCORD != null)
        {
            textoDISCORD.text = VariablesGlobales.TEXT[2864].ToUpper();
        }
    }

    public void LoadLevel(string escena)
    {
        // LoadScene in its default single mode replaces the current scene.
        SceneManager.LoadScene(escena);
    }

    public void MenuPlay()
    {
        // Shows only BLOQUE2; RetrocedeaMenuPlay goes back to BLOQUE1. Both hide BLOQUE3 and
        // CREDITS.
        BLOQUE1.SetActive(false);
        BLOQUE2.SetActive(true);
        BLOQUE3.SetActive(false);
        CREDITS.SetActive(false);
    }

    public void RetrocedeaMenuPlay()
    {
        BLOQUE1.SetActive(true);
        BLOQUE2.SetActive(false);
        BLOQUE3.SetActive(false);
        CREDITS.SetActive(false);
    }

    /// <summary>
    /// Each link method opens a fixed page in the system browser through Application.OpenURL.
    /// </summary>
    public static void Twitter()
    {
        Application.OpenURL("https://twitter.com/examplegame");
    }

    public static void Youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public static void Steam()
    {
        Application.OpenURL("https://store.steampowered.com/app/STEAM_APP_ID/");
    }

    public static void KickStarter()
    {
        Application.OpenURL("https://www.kickstarter.com/projects/examplestudio/example-project");
    }

    
    public static void HarvestDaysWeb()
    {
        Application.OpenURL("https://game.example/");
    }

    public static void HarvestDaysDiscord()
    {
        Application.OpenURL("https://discord.com/invite/EXAMPLE_INVITE");
    }
}
