/*
 * Moves a platform between two marker objects using a four-value state in estado: 0 rests at the
 * lower marker, 1 rises, 2 rests at the upper marker, 3 descends. A Player-tagged collider inside
 * the trigger gets a screen-space icon built from a Resources prefab. Pressing the action input
 * while estado is 0 or 2 calls ActivarAscensor, which picks the direction, tilts palanca and
 * starts the AudioSource. Update then moves plataforma each frame, spins gearI and gearD and
 * scrolls the rope textures until the target marker is crossed. Entering and leaving the trigger
 * set and clear the global VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.
 */
using DHDM;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class INFOascensor : MonoBehaviour
{
    private AudioSource misonido;

    private float heightinicial;


    /// <summary>
    /// Set true on trigger entry and false on exit or activation; ActualizaIcono reads it to decide
    /// whether to rebuild the icon.
    /// </summary>
    bool guiON;

    /// <summary>
    /// Replaced by moduloscomunes.ActualizaIconoSegunController("X") shortly after Start and on
    /// every trigger entry, so an inspector value only lasts until then.
    /// </summary>
    public Texture2D icon;

    public Texture2D icon2;



    /// <summary>
    /// The object Update translates; its world y is compared against the two markers to decide when
    /// to stop.
    /// </summary>
    public GameObject plataforma;


    /// <summary>
    /// Tilted to -35 degrees on X when rising and to 35 degrees when descending.
    /// </summary>
    public GameObject palanca;

    /// <summary>
    /// Rising stops on the first frame where plataforma's world y is no longer below this marker's
    /// y.
    /// </summary>
    public GameObject topesuperior;


    public GameObject topeinferior;


    /// <summary>
    /// Units per second, applied through Translate in plataforma's local space; with 2 at 60 frames
    /// per second each frame moves about 0.033.
    /// </summary>
    public float velocidad;

    /// <summary>
    /// Halves only the descent speed; ascent always uses the full velocidad.
    /// </summary>
    public bool mitadvelocidaddebajada;


    /// <summary>
    /// 0 idle at bottom, 1 rising, 2 idle at top, 3 descending; only ActivarAscensor and Update
    /// change it.
    /// </summary>
    public int estado;

    /// <summary>
    /// Gate for all movement in Update; true from ActivarAscensor until the descent reaches
    /// topeinferior, and still true while resting at the top.
    /// </summary>
    public bool ACTIVADO;

    /// <summary>
    /// Optional; rotated about local X at rotaciongear degrees per second, opposite in sign to
    /// gearD, with both signs swapped on descent.
    /// </summary>
    public GameObject gearI;


    public GameObject gearD;


    /// <summary>
    /// Optional rope whose material's main texture offset is scrolled while the platform moves.
    /// </summary>
    public GameObject cuerda1;


    public GameObject cuerda2;


    /// <summary>
    /// Cached in Start only when cuerda1 is assigned; Update checks cuerda1 before using it.
    /// </summary>
    private Renderer cuerda1T;

    private Renderer cuerda2T;


    public bool GEARSasociadosPLATAFORMA;


    public bool gearorientadofront;

    /// <summary>
    /// Multiplied by Time.time, so the offset is absolute rather than accumulated; 0.25 at t = 10
    /// gives an offset of 2.5.
    /// </summary>
    public float scrollspeed = 0.25f;
    /// <summary>
    /// Gear spin in degrees per second.
    /// </summary>
    float rotaciongear = 80f;

    private float contadorretraso;


    // variables de posición del texto del 3d
    public float distanciay;
    /// <summary>
    /// Last screen point computed by ActualizaIcono; a negative z means the point lies behind the
    /// camera.
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// Label under the icon; when it contains "ON" it is overwritten with
    /// VariablesGlobales.TEXT[72], and the replacement is stored back into the field.
    /// </summary>
    public string textoAccion;

    public string textoAccionContraria;
    /// <summary>
    /// Icon instance parented to the global 3D canvas; at most one exists per component because
    /// MuestraIcono3d destroys the previous one first.
    /// </summary>
    private GameObject miicono;
    private RawImage miicon;
    private TextMeshProUGUI mitexto;
    private bool BLOQUEADO;

    /// <summary>
    /// Caches the rope renderers and detaches both markers. While a marker is parented under
    /// plataforma it moves with it, so the y comparisons in Update would never be met.
    /// SetParent(null) keeps their world positions.
    /// </summary>
    void Start()
    {

        StartCoroutine(Actualizaiconocontroller());

        if (cuerda1 != null)
        {
            cuerda1T = cuerda1.GetComponent<Renderer>();

        }

        if (cuerda2 != null)
        {
            cuerda2T = cuerda2.GetComponent<Renderer>();
        }


        //desasocia tope superior e inferior de la plataforma y del ascensor para evitar fallos
        topesuperior.transform.SetParent(null);
        topeinferior.transform.SetParent(null);


    }

    /// <summary>
    /// Refreshes icon once, 0.01 seconds after Start, from the controller-dependent lookup.
    /// </summary>
    IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);

        icon = moduloscomunes.ActualizaIconoSegunController("X");


    }


    /// <summary>
    /// From estado 0 it starts rising; any other value starts a descent. The callers in this
    /// document only call it at 0 or 2. The sound started here is stopped by Update at either end.
    /// </summary>
    public void ActivarAscensor()
    {

        ACTIVADO = true;
        if (estado == 0)
        {
            estado = 1;

            palanca.transform.eulerAngles = new Vector3(-35f, 90f, 0f);
        }
        else
        {
            estado = 3;

            palanca.transform.eulerAngles = new Vector3(35f, 90f, 0f);
        }


        GetComponent<AudioSource>().Play();

    }









    /// <summary>
    /// Only Player-tagged colliders not named "TriggerPlayer" count. Builds the icon and registers
    /// this object as the globally selected handler.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {

            guiON = true;

            if (guiON)
            {

                icon = moduloscomunes.ActualizaIconoSegunController("X");

                MuestraIcono3d();

                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;


                Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);


            }






        }
    }


    /// <summary>
    /// Hides the icon and sets the global handler to null without checking which object it
    /// currently points to.
    /// </summary>
    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {

            guiON = false;

            OcultaIcono3d();
            VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
        }

    }


    /// <summary>
    /// Runs each physics step while the player is inside. It keeps the icon positioned and consumes
    /// the action flag. The flag is cleared even while estado is 1 or 3, so a press during travel
    /// is dropped.
    /// </summary>
    void OnTriggerStay(Collider col)
    {


        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            ActualizaIcono3d();

            if (VariablesGlobales.m_Action1)
            {

                VariablesGlobales.m_Action1 = false;


                if ((estado == 0 || estado == 2))
                {

                    ActivarAscensor();
                    OcultaIcono3d();

                    guiON = false;



                }

                guiON = false;

            }

        }





    }


    #region ICONOS 3D

    /// <summary>
    /// Builds the icon from the "IconoEstructuraEBSHarvestDays" prefab and locates its "Icono" and
    /// "Text" children. It then positions it at once through ActualizaIcono3d.
    /// </summary>
    private void MuestraIcono3d()
    {

        if (miicono != null)
        {
            Destroy(miicono);
        }


        miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);

        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();

        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();



        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

        miicon.GetComponent<RawImage>().texture = icon;




        mitexto.text = "";



        ActualizaIcono3d();




    }



    /// <summary>
    /// Does nothing until MuestraIcono3d has built the icon. While recording mode is on or the
    /// cursor is visible it destroys the icon instead of updating it, and only a later trigger
    /// entry rebuilds it.
    /// </summary>
    public void ActualizaIcono3d()
    {


        if (miicono != null)
        {


            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                Destroy(miicono);

                return;
            }


            //este if hace que desaparezcan los iconos cuando se sale del OCULTAR CURSOR

            if (VariablesGlobales.CURSOROCULTO == false)
            {
                Destroy(miicono);

                return;
            }


            // Local variable shadowing the position field, so the field is left unchanged here.
            Vector3 position = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);

            if (miicono.transform.position != position)
                miicono.transform.position = position;





            miicon.enabled = true;

            miicon.GetComponent<RawImage>().texture = icon;




            mitexto.text = "";


            // The label is only filled when an icon texture exists and textoAccion is non-empty;
            // otherwise it stays blank.
            if (icon != null)
            {
                if (textoAccion != "")
                {


                    if (textoAccion.Contains("ON"))
                        textoAccion = VariablesGlobales.TEXT[72];


                    mitexto.text = textoAccion;



                }
            }


        }

    }





    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }

    }
    #endregion


    #region ICONO GUI


    /// <summary>
    /// Projects into the position field. When the point is behind the camera, icon becomes null and
    /// the image is hidden. With an icon, it only rebuilds the 3D icon when guiON is set and miicon
    /// is missing.
    /// </summary>
    public void ActualizaIcono()
    {

        position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position + Vector3.up * distanciay);

        if (mitexto != null)
        {
            mitexto.text = "";
        }

        if (position.z < 0)
        {

            icon = null;
            guiON = true;

        }
        if (icon == null)
        {
            miicon.enabled = false;
            return;


        }

        if (guiON && miicon == null)
        {
            MuestraIcono3d();

            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
        }


    }




    #endregion



    /// <summary>
    /// Counts contadorretraso down while positive. It then advances whichever movement state is
    /// active, and each frame moves, spins and scrolls together.
    /// </summary>
    void Update()
    {

        if (ACTIVADO)
        {

            if (contadorretraso > 0)
            {
                contadorretraso -= Time.deltaTime;
            }


            if (estado == 1)
            {
                // The check runs before the step, so the platform can end slightly past the
                // marker. At y 9.98 with marker 10 and a 0.033 step it reaches 10.013, and the
                // next frame stops.
                if (plataforma.transform.position.y < topesuperior.transform.position.y)

                {

                    plataforma.transform.Translate(Vector3.up * Time.deltaTime * velocidad);

                    if (gearI != null)
                    {
                        gearI.transform.Rotate(-rotaciongear * Time.deltaTime, 0f, 0f);

                    }

                    if (gearD != null)
                    {
                        gearD.transform.Rotate(rotaciongear * Time.deltaTime, 0f, 0f);
                    }

                    //Desplazamiento de la cuerda
                    float offset = Time.time * scrollspeed;


                    if (cuerda1 != null)
                    {
                        cuerda1T.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
                    }


                    if (cuerda2 != null)
                    {

                        cuerda2T.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
                    }


                }
                else
                {

                    // Reaching the top leaves ACTIVADO true; estado 2 just stops movement until
                    // the next activation.
                    GetComponent<AudioSource>().Stop();
                    estado = 2;

                }

            }


            if (estado == 3)
            {

                // Same crossing rule as the ascent, mirrored against the lower marker.
                if (plataforma.transform.position.y > topeinferior.transform.position.y)
                {



                    if (mitadvelocidaddebajada)
                    {
                        // With velocidad 2 the descent runs at 1 unit per second.
                        plataforma.transform.Translate(Vector3.down * Time.deltaTime * velocidad * 0.5f);
                    }
                    else
                    {
                        plataforma.transform.Translate(Vector3.down * Time.deltaTime * velocidad);

                    }


                    // Gear signs are the reverse of the ascent.
                    if (gearI != null)
                    {
                        gearI.transform.Rotate(rotaciongear * Time.deltaTime, 0f, 0f);
                    }

                    if (gearD != null)
                    {
                        gearD.transform.Rotate(-rotaciongear * Time.deltaTime, 0f, 0f);

                    }


                    //Desplazamiento de la cuerda
                    float offset = Time.time * scrollspeed;

                    if (cuerda1 != null)
                    {
                        cuerda1T.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
                    }


                    //al otro lado de la rueda la cuerda consume por lo que va al reves
                    if (cuerda2 != null)
                    {

                        cuerda2T.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
                    }



                }
                else
                {
                    // Only the bottom end clears ACTIVADO, returning the elevator to its idle
                    // start state.
                    ACTIVADO = false;

                    GetComponent<AudioSource>().Stop();
                    estado = 0;

                }


            }

        }

    }




}
