/*
 * Shows the close-button prompt that matches the connected controller whenever this object is
 * enabled. OnEnable hides every prompt first, skips the rest in the character customization menu,
 * and otherwise runs EjecutaEnableBotonCerrar 0.1 s later. For PlayStation, Switch or Xbox,
 * EjecutaEnableBotonCerrar shows the close object with that prompt and the localized entry 71, and
 * hides this object's Image. For a keyboard and mouse it hides the close object and shows the
 * Image instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class OcultaBotonCerrarConController : MonoBehaviour
{

    private CommonManager commonManager;

    void Awake()
    {
        // Looks up the first CommonManager in the scene once; OnEnable and
        // EjecutaEnableBotonCerrar both rely on it.
        commonManager = FindObjectOfType<CommonManager>();
    }
    void OnEnable()
    {
        Debug.Log("ejecuta onenable boton cerrar");

        // Clears every prompt so that one left from an earlier controller type is not shown.
        textocerrarcontrollerXBOX.SetActive(false);
        textocerrarcontrollerPLAY.SetActive(false);
        textocerrarcontrollerSWITCH.SetActive(false);
        objetoclose.SetActive(false);

        if (commonManager.optionSelectedIsCharacterCustomizationMenu)
        {
            Debug.Log("no ejecuta enable BotonCerrarConController por estar en menu principal");
            return;
        }

        StartCoroutine(EnableBotonCerrar());
    }

    IEnumerator EnableBotonCerrar()
    {
        yield return new WaitForSeconds(0.1f);
        EjecutaEnableBotonCerrar();
    }

    public GameObject objetoclose;
    public GameObject textocerrarcontrollerXBOX, textocerrarcontrollerPLAY, textocerrarcontrollerSWITCH;
    public Text textocerrar;
    public void EjecutaEnableBotonCerrar()
    {
        
        string mando = ControllerManager.DevuelveTipodeMandoConectado();
        // With the controller setting off, the keyboard and mouse layout is used whatever device
        // is connected.
        if (VariablesGlobales.CONTROLLERACTIVADO == false)
        {
            mando = "PC";
        }
        Debug.Log("mando " + mando);

        if (!commonManager.optionSelectedIsCharacterCustomizationMenu)
        {
            switch (mando)
            {
                case "PLAYSTATION":
                    objetoclose.SetActive(true);
                    textocerrarcontrollerPLAY.SetActive(true);
                    textocerrar.text = VariablesGlobales.TEXT[71];
                    GetComponent<Image>().enabled = false;
                    break;
                case "SWITCH":
                    objetoclose.SetActive(true);
                    textocerrarcontrollerSWITCH.SetActive(true);
                    textocerrar.text = VariablesGlobales.TEXT[71];
                    GetComponent<Image>().enabled = false;
                    break;
                case "XBOX":
                    objetoclose.SetActive(true);
                    textocerrarcontrollerXBOX.SetActive(true);
                    textocerrar.text = VariablesGlobales.TEXT[71];
                    GetComponent<Image>().enabled = false;
                    break;
                // Any unrecognised controller name also falls here.
                default: //si es PC
                    objetoclose.SetActive(false);
                    textocerrar.text = "";
                    GetComponent<Image>().enabled = true;
                    break;
            }
        }
        else
        {
            textocerrarcontrollerXBOX.SetActive(false);
            textocerrarcontrollerPLAY.SetActive(false);
            textocerrarcontrollerSWITCH.SetActive(false);
            objetoclose.SetActive(false);
        }
    }
}
