/*
 * Plays an intro slideshow. Awake finds the video and character canvases, fills nine slide texts
 * from the global text table, shows slide 0 and caches the AudioSource. Update moves to the next
 * slide every 9 seconds. After the last slide, or when Escape is pressed, Finished stops the
 * music, hides the video canvas, starts the male or female character and hides the cursor after a
 * delay. IniciaMusicaVideo starts the audio and picks the skip prompt that matches the input
 * device. The canvas and audio fields are static, so the static Finished and FinalizaMusicaVideo
 * can reach them.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ActualizaVideoIntroImagenes : MonoBehaviour
{

    public Text[] textos;

    public GameObject[] diapositiva;
    /// <summary>
    /// Index into diapositiva; it starts at 0 and goes up by one each time a slide period ends.
    /// </summary>
    public int diapositivaactual = 0;
    /// <summary>
    /// Seconds each slide stays on screen.
    /// </summary>
    float tiempodevisionpordiapositiva = 9; // tiempo para que cambie la diapositiva
    /// <summary>
    /// Seconds spent on the current slide; set back to 0 at each slide change.
    /// </summary>
    float contador = 0;
    /// <summary>
    /// Static and assigned in Awake, so every instance shares the value and the last Awake to run
    /// sets it.
    /// </summary>
    static GameObject canvasvideoimagenes;
    static GameObject canvaspersonaje;
    static AudioSource miaudio;
    public Text botonsquip;

    public bool iniciado = false; // indica que el video ya ha comenzado, para poder poner el botón skip
    public GameObject botonPC;
    public GameObject botonXBOX;
    public GameObject botonPLAY;
    public GameObject botonSWITCH;
    public GameObject logoingles;
    public GameObject logochino;

    private void Awake()
    {
        // GameObject.Find only returns active objects, so the canvas must be active when Awake
        // runs for it to be found.
        canvasvideoimagenes = GameObject.Find("3DCanvasVideoIntro");
        canvaspersonaje = GameObject.Find("CharacterCustomizationMenu");
        ActualizaTextosDiapositivas();
        MuestraDiapositivaActual();
        // The AudioSource must be on this same GameObject. It is stored statically so
        // FinalizaMusicaVideo can stop it without an instance.
        miaudio = GetComponent<AudioSource>();
        // The skip label is optional; when it is assigned, it takes entry 3040 of the global text
        // table.
        if (botonsquip != null)
        {
            botonsquip.text = VariablesGlobales.TEXT[3040];
        }
    }

    public void IniciaMusicaVideo()
    {
        miaudio.Play();
        iniciado = true;
        // selecciona boton para cerrar el video
        botonPC.SetActive(false);
        botonXBOX.SetActive(false);
        botonPLAY.SetActive(false);
        botonSWITCH.SetActive(false);
        // With no controller the PC prompt is shown. Otherwise the controller type string picks
        // the prompt, and any string it does not recognise falls back to the PC prompt.
        if (VariablesGlobales.CONTROLLERACTIVADO == false)
        {
            botonPC.SetActive(true);
        }
        else
        {
            string m = ControllerManager.DevuelveTipodeMandoConectado();
            UnityEngine.Debug.Log("mando: " + m);
            switch (m)
            {
                case "PLAYSTATION":
                    UnityEngine.Debug.Log("muestra menu PLAY");
                    botonPLAY.SetActive(true);
                    break;
                case "SWITCH":
                    UnityEngine.Debug.Log("muestra menu SWITCH");
                    botonSWITCH.SetActive(true);
                    break;
                case "XBOX":
                    UnityEngine.Debug.Log("muestra menu XBOX");
                    botonXBOX.SetActive(true);
                    break;
                default:
                    UnityEngine.Debug.Log("muestra menu PC");
                    botonPC.SetActive(true);
                    break;
            }
        }

        // selecciona logo ingles o chino, segun el idioma
        if (VariablesGlobales.IDIOMA != 4)
        {
            logoingles.SetActive(true);
            logochino.SetActive(false);
        }
        else
        {
            logoingles.SetActive(false);
            logochino.SetActive(true);
        }

    }

    public static void FinalizaMusicaVideo()
    {
        // Relies on the static AudioSource, so Awake must have run on some instance first.
        miaudio.Stop();
    }

    /// <summary>
    /// Fills textos[0] to textos[8] from text entries 440 to 448 in order and replaces the [PUEBLO]
    /// placeholder with a fixed village name. textos must hold at least nine elements.
    /// </summary>
    void ActualizaTextosDiapositivas()
    {
        string texto = "";
        texto = VariablesGlobales.TEXT[440];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[0].text = texto;
        texto = VariablesGlobales.TEXT[441];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[1].text = texto;
        texto = VariablesGlobales.TEXT[442];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[2].text = texto;
        texto = VariablesGlobales.TEXT[443];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[3].text = texto;
        texto = VariablesGlobales.TEXT[444];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[4].text = texto;
        texto = VariablesGlobales.TEXT[445];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[5].text = texto;
        texto = VariablesGlobales.TEXT[446];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[6].text = texto;
        texto = VariablesGlobales.TEXT[447];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[7].text = texto;
        texto = VariablesGlobales.TEXT[448];
        if (texto.Contains("[PUEBLO]"))
        {
            texto = texto.Replace("[PUEBLO]", "Duda's Village");
        }
        textos[8].text = texto;
    }

    private void Update()
    {
        // The slideshow only advances while DESACTIVASELECCIONDEPERSONAJE is false; otherwise the
        // video canvas is hidden every frame.
        if (VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE == false)
        {
            contador = contador + Time.deltaTime;
            if (contador >= tiempodevisionpordiapositiva)
            {
                contador = 0;
                // Example with 5 slides: at the end of the fifth 9-second period diapositivaactual
                // becomes 5, which equals Length, so Finished runs instead of indexing past the
                // last slide.
                diapositivaactual = diapositivaactual + 1;
                if (diapositivaactual == diapositiva.Length)
                {

                    // finaliza video de presentacion
                    Finished();
                }
                else
                {
                    MuestraDiapositivaActual();
                }
            }

            // Escape skips straight to the end from any slide.
            if (Input.GetKey(KeyCode.Escape))
            {
                Finished();
            }
        }
        else
        {
            canvasvideoimagenes.SetActive(false);
        }
    }

    /// <summary>
    /// Non-static entry point to Finished, for places that need an instance method, such as a UI
    /// event.
    /// </summary>
    public void FinishVideo()
    {
        Finished();
    }

    /// <summary>
    /// Uses the static canvas and audio. ERESHOMBRE chooses between IniciaHombre and IniciaMujer
    /// before the cursor is hidden.
    /// </summary>
    public static void Finished()
    {
        UnityEngine.Debug.Log("finaliza presentacion");
        FinalizaMusicaVideo();
        canvasvideoimagenes.SetActive(false);
        if (VariablesGlobales.ERESHOMBRE == true)
        {
            moduloscomunes.IniciaHombre();
        }
        else
        {
            moduloscomunes.IniciaMujer();
        }
        moduloscomunes.OcultaCursorConRetardo();
    }

    void OcultaTodaslasDiapositivas()
    {
        for (int x = 0; x < diapositiva.Length; x++)
        {
            diapositiva[x].SetActive(false);
        }
    }

    /// <summary>
    /// Hides every slide and then shows the current one, so only one slide is visible at a time.
    /// diapositivaactual must be less than diapositiva.Length.
    /// </summary>
    void MuestraDiapositivaActual()
    {
        OcultaTodaslasDiapositivas();
        diapositiva[diapositivaactual].SetActive(true);
    }
}
