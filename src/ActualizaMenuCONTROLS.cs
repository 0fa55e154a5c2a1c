/*
 * Shows the controls-help panel that matches the current input device (PC, PlayStation, Switch or
 * Xbox) and hides the other three. ActualizaDatosMenu picks the panel from the global controller
 * flags and ControllerManager. It activates and shows that panel's UIWindow, then hides any other
 * panel whose window reports itself visible. With a nonzero argument it also starts a Show
 * coroutine, which shows the window at once and checks it again half a second later. All four
 * panel references must be assigned, since every path reads all four.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuCONTROLS : MonoBehaviour
{
    /// <summary>
    /// Panel for keyboard and mouse, also used as the fallback for any controller type not matched
    /// below; each of the four panels needs a Devdog UIWindow component.
    /// </summary>
    public GameObject menuPC;

    public GameObject menuXBOX;

    public GameObject menuPLAY;

    public GameObject menuSWITCH;

    /// <summary>
    /// The var argument only decides whether a delayed re-show coroutine also runs; with the
    /// default 0 the panel is shown once, synchronously. Example: ActualizaDatosMenu(1) with a
    /// PlayStation pad starts ShowPLAY and then shows menuPLAY directly, so Show is called twice in
    /// the same frame.
    /// </summary>
    public void ActualizaDatosMenu(int var = 0)
    {
        string tipomando = "";
        // The PC panel is chosen here only when no controller is flagged active and no controller
        // name is stored; if either one is set, control goes to ControllerManager instead.
        if (!VariablesGlobales.CONTROLLERACTIVADO && VariablesGlobales.MANDOCONECTADOACTUALMENTE == "")
        {
            Debug.Log("muestra menu PC");
            if (var != 0)
            {
                // StartCoroutine runs ShowPC up to its first yield immediately, so its Show call
                // happens before the SetActive below; the rest resumes after the 0.5 second wait.
                StartCoroutine(ShowPC());
            }

            menuPC.SetActive(value: true);
            menuPC.GetComponent<Devdog.General.UI.UIWindow>().Show();
            
            // Each Hide is guarded by isVisible, so it is only called on windows that are
            // currently showing; the other panels' GameObjects stay active.
            if (menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
            {
                menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            }
            if (menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
            {
                menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            }
            if (menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
            {
                menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            }
        }
        else
        {
            // The returned string is compared against exact upper-case names; any other value,
            // including one that differs only in case, falls to the default branch.
            tipomando = ControllerManager.DevuelveTipodeMandoConectado();
            Debug.Log("mando: " + tipomando);
            switch (tipomando)
            {
                case "PLAYSTATION":
                    {
                        Debug.Log("muestra menu PLAY");
                        if (var != 0)
                        {
                            StartCoroutine(ShowPLAY());
                        }

                        menuPLAY.SetActive(value: true);

                        menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Show();
                        if (menuPC.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuPC.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        break;
                    }
                case "SWITCH":
                    {
                        Debug.Log("muestra menu SWITCH");
                        if (var != 0)
                        {
                            StartCoroutine(ShowSWITCH());
                        }

                        menuSWITCH.SetActive(value: true);

                        menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Show();
                        if (menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuPC.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuPC.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        break;
                    }
                case "XBOX":
                    {
                        Debug.Log("muestra menu XBOX");
                        if (var != 0)
                        {
                            StartCoroutine(ShowXBOX());
                        }

                        menuXBOX.SetActive(value: true);
                     
                        menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Show();
                        if (menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuPC.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuPC.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        break;
                    }
                // An explicit NULL result and any unrecognised type both show the PC panel, the
                // same outcome as the no-controller branch above.
                case "NULL":
                default:
                    {
                        Debug.Log("muestra menu PC");
                        if (var != 0)
                        {
                            StartCoroutine(ShowPC());

                        }

                        menuPC.SetActive(value: true);

                        menuPC.GetComponent<Devdog.General.UI.UIWindow>().Show();
                        if (menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        if (menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
                        {
                            menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Shows the window immediately and waits half a second of scaled game time (WaitForSeconds
    /// follows Time.timeScale). It then reactivates the GameObject and calls Show again only if the
    /// window still is not visible.
    /// </summary>
    private IEnumerator ShowPC()
    {
       
       menuPC.GetComponent<Devdog.General.UI.UIWindow>().Show();
        Debug.Log("llega a menuPC " + menuPC.GetComponent<Devdog.General.UI.UIWindow>().isVisible);
        yield return new WaitForSeconds(0.5f);
        Debug.Log("muestra menu PC");
        menuPC.SetActive(value: true);
        if (!menuPC.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
        {
            menuPC.GetComponent<Devdog.General.UI.UIWindow>().Show();
        }
    }

    /// <summary>
    /// Runs the same show, wait and re-check sequence as ShowPC, for the PlayStation panel.
    /// </summary>
    private IEnumerator ShowPLAY()
    {
       
       menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Show();
        Debug.Log("llega a menuPLAY " + menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().isVisible);
        yield return new WaitForSeconds(0.5f);
        menuPLAY.SetActive(value: true);
        if (!menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
        {
            menuPLAY.GetComponent<Devdog.General.UI.UIWindow>().Show();
        }
    }

    /// <summary>
    /// Runs the same show, wait and re-check sequence as ShowPC, for the Switch panel.
    /// </summary>
    private IEnumerator ShowSWITCH()
    {
        
        menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Show();
        Debug.Log("llega a menu SWITCH " + menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().isVisible);
        yield return new WaitForSeconds(0.5f);
        menuSWITCH.SetActive(value: true);
        if (!menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
        {
            menuSWITCH.GetComponent<Devdog.General.UI.UIWindow>().Show();
        }
    }

    /// <summary>
    /// Unlike the other three, this calls Show unconditionally after the wait, does not reactivate
    /// the GameObject, and then pauses the game through moduloscomunes.PauseGame.
    /// </summary>
    private IEnumerator ShowXBOX()
    {
        Debug.Log("llega a menu XBOX " + menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().isVisible);
       
        menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Show();

        Debug.Log("llega a menu XBOX " + menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().isVisible);

        yield return new WaitForSeconds(0.5f);
        Debug.Log("muestra menu XBOX");


        menuXBOX.GetComponent<Devdog.General.UI.UIWindow>().Show();
       
        moduloscomunes.PauseGame();
    }

}
