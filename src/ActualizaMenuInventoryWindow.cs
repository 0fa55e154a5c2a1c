/*
 * Runs a six-tab inventory header. Start records each tab's resting local height and caches
 * CommonManager. ActualizaDatos writes the tab captions and shows at most one controller hint.
 * SubirBoton first lowers every tab and turns every caption black, then tweens the chosen tab 10
 * units above its resting height and colours one caption green. All tweens use SetUpdate(true), so
 * they animate even while Time.timeScale is zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class ActualizaMenuInventoryWindow : MonoBehaviour
{
    //VARIABLES
    public Text Button1;
    public Text Button2;
    public Text Button3;
    public Text Button4;
    public Text Button5;
    public Text Button6;
    public GameObject pestania1;
    public GameObject pestania2;
    public GameObject pestania3;
    public GameObject pestania4;
    public GameObject pestania5;
    public GameObject pestania6;
    //Guardan altura iniciales
    float Ypestania1;
    float Ypestania2;
    float Ypestania3;
    float Ypestania4;
    float Ypestania5;
    float Ypestania6;

    /// <summary>
    /// Only controller hints exist; keyboard and mouse input shows none of them.
    /// </summary>
    public GameObject infoXBOX;
    public GameObject infoPLAY;
    public GameObject infoSWITCH;


    CommonManager commonManager;

    /// <summary>
    /// Start must run before SubirBoton or ActualizaDatos. Until then the heights are 0, so tabs
    /// would move to 0 or 10, and commonManager is null.
    /// </summary>
    void Start()
    {
        commonManager = FindObjectOfType<CommonManager>();
        Ypestania1 = pestania1.transform.localPosition.y;
        Ypestania2 = pestania2.transform.localPosition.y;
        Ypestania3 = pestania3.transform.localPosition.y;
        Ypestania4 = pestania4.transform.localPosition.y;
        Ypestania5 = pestania5.transform.localPosition.y;
        Ypestania6 = pestania6.transform.localPosition.y;
    }

    public void ActualizaDatos()
    {
        Button1.text = VariablesGlobales.TEXT[35];
        Button2.text = VariablesGlobales.TEXT[36];
        Button3.text = VariablesGlobales.TEXT[37];
        Button4.text = VariablesGlobales.TEXT[38];
        Button5.text = VariablesGlobales.TEXT[39];
        Button6.text = VariablesGlobales.TEXT[127];

        // When CONTROLLERACTIVADO is false, all three hints are hidden whatever device is in use.
        // When it is true, the flags are tested in else-if order with keyboard first, so a true
        // keyboard flag hides all three even if a controller flag is also set. If no flag is true,
        // the hints keep their previous state.
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            if (commonManager.playerIsUsingKeyboardAndMouse)
            {
                infoXBOX.SetActive(false);
                infoPLAY.SetActive(false);
                infoSWITCH.SetActive(false);

            }
           else if (commonManager.playerIsUsingPlayStationController)
            {
                infoXBOX.SetActive(false);
                infoPLAY.SetActive(true);
                infoSWITCH.SetActive(false);
            }
            else if (commonManager.playerIsUsingNintendoSwitchController)
            {
                infoXBOX.SetActive(false);
                infoPLAY.SetActive(false);
                infoSWITCH.SetActive(true);
            }
            else if (commonManager.playerIsUsingXboxController)
            {
                infoXBOX.SetActive(true);
                infoPLAY.SetActive(false);
                infoSWITCH.SetActive(false);
            }
        }
        else
        {
            infoXBOX.SetActive(false);
            infoPLAY.SetActive(false);
            infoSWITCH.SetActive(false);
        }
    }

    /// <summary>
    /// Resets every caption to black and tweens each tab to its recorded height over 0.4 seconds,
    /// keeping its current x. The tweens run on unscaled time because of SetUpdate(true).
    /// </summary>
    private void BajarBotones()
    {
        Button1.color = Color.black;
        Button2.color = Color.black;
        Button3.color = Color.black;
        Button4.color = Color.black;
        Button5.color = Color.black;
        Button6.color = Color.black;
        pestania1.transform.DOLocalMove(new Vector2(pestania1.transform.localPosition.x, Ypestania1), 0.4f, false).SetUpdate(true);
        pestania2.transform.DOLocalMove(new Vector2(pestania2.transform.localPosition.x, Ypestania2), 0.4f, false).SetUpdate(true);
        pestania3.transform.DOLocalMove(new Vector2(pestania3.transform.localPosition.x, Ypestania3), 0.4f, false).SetUpdate(true);
        pestania4.transform.DOLocalMove(new Vector2(pestania4.transform.localPosition.x, Ypestania4), 0.4f, false).SetUpdate(true);
        pestania5.transform.DOLocalMove(new Vector2(pestania5.transform.localPosition.x, Ypestania5), 0.4f, false).SetUpdate(true);
        pestania6.transform.DOLocalMove(new Vector2(pestania6.transform.localPosition.x, Ypestania6), 0.4f, false).SetUpdate(true);
    }

    /// <summary>
    /// Calls BajarBotones first so that only the chosen tab ends up raised. The raised target is
    /// the resting height plus 10: a tab resting at -20 moves to -10. Values outside 1 to 6 match
    /// no case and leave all tabs lowered and all captions black.
    /// </summary>
    public void SubirBoton(int pestania)
    {
        BajarBotones();
        // TryParseHtmlString converts "#5CB85C" into this colour. If parsing failed, the caption
        // would stay black from BajarBotones.
        Color verde;
        switch(pestania)
        {
            // The tab and its caption do not always share a number. Tab 1 colours Button1, tab 2
            // Button3, tab 3 Button4, tab 4 Button2, tab 5 Button6 and tab 6 Button5.
            case 1:
                pestania1.transform.DOLocalMove(new Vector2(pestania1.transform.localPosition.x, Ypestania1+10), 0.4f, false).SetUpdate(true);
                if (ColorUtility.TryParseHtmlString("#5CB85C", out verde))
                {
                    Button1.color = verde;
                }
                break;
            case 2:
                pestania2.transform.DOLocalMove(new Vector2(pestania2.transform.localPosition.x, Ypestania2 + 10), 0.4f, false).SetUpdate(true);
                if (ColorUtility.TryParseHtmlString("#5CB85C", out verde))
                {
                    Button3.color = verde;
                }
                break;
            case 3:
                pestania3.transform.DOLocalMove(new Vector2(pestania3.transform.localPosition.x, Ypestania3 + 10), 0.4f, false).SetUpdate(true);
                if (ColorUtility.TryParseHtmlString("#5CB85C", out verde))
                {
                    Button4.color = verde;
                }
                break;
            case 4:
                pestania4.transform.DOLocalMove(new Vector2(pestania4.transform.localPosition.x, Ypestania4 + 10), 0.4f, false).SetUpdate(true);
                if (ColorUtility.TryParseHtmlString("#5CB85C", out verde))
                {
                    Button2.color = verde;
                }
                break;
            case 5:
                pestania5.transform.DOLocalMove(new Vector2(pestania5.transform.localPosition.x, Ypestania5 + 10), 0.4f, false).SetUpdate(true);
                if (ColorUtility.TryParseHtmlString("#5CB85C", out verde))
                {
                    Button6.color = verde;
                }
                break;
            case 6:
                pestania6.transform.DOLocalMove(new Vector2(pestania6.transform.localPosition.x, Ypestania6 + 10), 0.4f, false).SetUpdate(true);
                if (ColorUtility.TryParseHtmlString("#5CB85C", out verde))
                {
                    Button5.color = verde;
                }
                break;
        }
    }
}
