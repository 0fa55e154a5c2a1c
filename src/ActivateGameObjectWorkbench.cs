/*
 * Handles a workbench-like object the player can switch on and off, and can also pick up and move
 * as a building piece. While a Player-tagged collider (other than the one named TriggerPlayer) is
 * inside the trigger, a screen-space prompt follows the object and input flags in
 * VariablesGlobales are read. Those flags are cleared as soon as they are seen, so one press acts
 * once even though the trigger fires every step. The primary action toggles Objeto1, its optional
 * companions and an optional UI window. The secondary action gives the object's PieceBehaviour to
 * the builder in Placement mode and hides the original half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;

using UnityEngine.UI;
using TMPro;

public class ActivateGameObjectWorkbench : MonoBehaviour
{
    
    /// <summary>
    /// Start skips all setup for instances created while the global build mode is Edition or
    /// Placement. Those instances are never renamed and keep the active state their prefab had.
    /// </summary>
    void Start ()
    {
        if (VariablesGlobales.modoconstruccion == "Edition" ||
            VariablesGlobales.modoconstruccion == "Placement")
        {
            Debug.Log(gameObject.name + " creado en modo " + VariablesGlobales.modoconstruccion);
            return;
        }

        Debug.Log("se ejecuta start en "+ gameObject.name);
        // RenombraObjeto waits one second before doing anything, so the rename happens after the
        // rest of Start has already run.
        StartCoroutine(RenombraObjeto());
        // Objeto1 is required here. Objeto2 and both particle systems are optional and are checked
        // for null before use.
        if (ActivadoInicialmente)
        {
            Objeto1.SetActive (true);
            if (Objeto2 != null)
                Objeto2.SetActive (true);
            if (Particulas1 != null)
                Particulas1.Play ();
            if (Particulas2 != null)
                Particulas2.Play ();
        }
        else
        {

            Objeto1.SetActive (false);
            if (Objeto2 != null)
                Objeto2.SetActive (false);
            if (Particulas1 != null)
                Particulas1.Stop ();
            if (Particulas2 != null)
                Particulas2.Stop ();

        }
        guiStyleGreen = new GUIStyle ();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;
        // WindowMenu is only looked up when WindowName is set. OnTriggerStay and OnTriggerExit
        // call GetComponent on it whenever AbreWindow is true, so the two settings go together.
        if (WindowName != ""){
            // The search is by hierarchy path: WindowName "Menu" looks for an object named Menu
            // under an object named Canvas.
            string searchstring = "Canvas/" + WindowName;
            WindowMenu = GameObject.Find(searchstring);
        }
        StartCoroutine(Actualizaiconocontroller());

    }

    /// <summary>
    /// Fetches the prompt textures from moduloscomunes after a 0.01 s delay. icon always gets the X
    /// texture. iconB gets the A texture only when textoAccionB is set, so single-action objects
    /// keep whatever iconB they had.
    /// </summary>
    IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);
        this.icon = moduloscomunes.ActualizaIconoSegunController("X");
        if (textoAccionB != "") //campo opcional sirve si hay dos opciones para activar. Si lo está usando pues ponemos predeterminado aunque cambiemos el dispositivo de control.
        {
            this.iconB = moduloscomunes.ActualizaIconoSegunController("A");
        }

    }

    /// <summary>
    /// Renames the object after a one-second delay. The category is the first letter of the
    /// parent's name when there is a parent, otherwise of the object's own name, and only W leads
    /// to a rename. Example: IDPARTIDA 3, idobjeto 17 and a parent named WB1 turn the parent into
    /// 03-17-Workbench-WB1. The shared idobjeto counter is then incremented, so the next renamed
    /// object gets 18.
    /// </summary>
    IEnumerator RenombraObjeto()
    {
        yield return new WaitForSeconds(1);

        //antes de todo comprobamos la categoría
        string categoria = "";
        if (gameObject.transform.parent != null)
        {
            categoria = gameObject.transform.parent.name.Substring(0, 1);
        }
        else
        {
            categoria = gameObject.transform.name.Substring(0, 1);
        }

        if (categoria.Equals("W"))
        {
            Debug.Log("CREA NUEVO " + gameObject.name);
            //pues ahora tenemos que renombrar el objeto
            string miidpartida;
            // Only single-digit ids are padded: 3 becomes 03, while 10 and above are used
            // unchanged.
            if (VariablesGlobales.IDPARTIDA < 10)
            {
                miidpartida = "0"+VariablesGlobales.IDPARTIDA.ToString();
            }
            else
            {
                miidpartida = VariablesGlobales.IDPARTIDA.ToString();
            }

            // When there is a parent, the parent is renamed and this object keeps its own name.
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.parent.name = (miidpartida+"-"+VariablesGlobales.idobjeto+"-Workbench" + "-" + gameObject.transform.parent.name);
            }
            else
            {
                gameObject.name = (miidpartida+"-"+VariablesGlobales.idobjeto+"-Workbench" + "-" + gameObject.name);
            }
            VariablesGlobales.idobjeto++;


        }
        else
        {
            Debug.Log("No renombrado por estar en el escenario "+gameObject.name);
        }

    }

        /// <summary>
        /// Runs every physics step while the player is inside the trigger. It handles at most the
        /// two input flags, then repositions the prompt.
        /// </summary>
        void OnTriggerStay (Collider col)
        {
            if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
            {
                // Secondary action, available only when textoAccionB is set. The flag is cleared
                // before the vehicle and horse check, so a press made while mounted is consumed
                // and ignored.
                if(textoAccionB != "" && VariablesGlobales.m_Fire1Terreno){
                    VariablesGlobales.m_Fire1Terreno = false;
                    if(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null &&
                    VariablesGlobales.protagonistamontadoacaballo == null){
                        // The PieceBehaviour is searched on this object first, then its parents,
                        // then its children. Whichever level is found is selected in the builder.
                        // In the parent case it is the direct parent that is stored as the moving
                        // structure.
                        if(gameObject.GetComponent<PieceBehaviour>() != null){
                            //es me
                            BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponent<PieceBehaviour>());
                            BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);

                            // Resetting the socket state means the placement does not start from a
                            // socket left over from an earlier placement.
                            BuilderBehaviour.Instance.CurrentSocket = null;
                            BuilderBehaviour.Instance.LastSocket = null;
                            BuilderBehaviour.Instance.HasSocket = false;
                            VariablesGlobales.EstructuraEBSenmovimiento = this.gameObject;
                            Debug.Log("detectado pieza este objeto "+VariablesGlobales.EstructuraEBSenmovimiento.name);

                        }
                        else if(gameObject.GetComponentInParent<PieceBehaviour>() != null){
                            //es de mi padre
                            BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponentInParent<PieceBehaviour>());
                            BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);

                            BuilderBehaviour.Instance.CurrentSocket = null;
                            BuilderBehaviour.Instance.LastSocket = null;
                            BuilderBehaviour.Instance.HasSocket = false;
                            VariablesGlobales.EstructuraEBSenmovimiento = gameObject.transform.parent.gameObject;
                            Debug.Log("detectado pieza en parent "+VariablesGlobales.EstructuraEBSenmovimiento.name);
                        }
                        else{
                            //es de mi hijo
                            BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponentInChildren<PieceBehaviour>());
                            BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);

                            BuilderBehaviour.Instance.CurrentSocket = null;
                            BuilderBehaviour.Instance.LastSocket = null;
                            BuilderBehaviour.Instance.HasSocket = false;
                            GameObject mipieza = gameObject.GetComponentInChildren<PieceBehaviour>().gameObject;
                            VariablesGlobales.EstructuraEBSenmovimiento = mipieza;
                            Debug.Log("detectado pieza en hijo "+mipieza.name);

                        }
                        // Marks the move globally, removes the prompt and schedules
                        // OcultaPiezaEBS.
                        VariablesGlobales.moviendoestructuraEBS = true;
                        OcultaIcono3d(); 
                        StartCoroutine(OcultaPiezaEBS());
                    }
                    else{
                        Debug.Log("no actua porque vas montado en vehículo o caballo");
                    }

                }

                // Primary action. Objeto1 and its particles switch together, and a sound prefab is
                // spawned at this position if one is set.
                if (VariablesGlobales.m_Action1)
                {
                    VariablesGlobales.m_Action1 = false;
                    OcultaIcono3d();
                    if (FXsonido != null)
                        Instantiate(FXsonido, transform.position, Quaternion.identity).GetComponent<AudioSource>().Play();
                    if (Objeto1.activeSelf == true)
                    {
                        Objeto1.SetActive(false);
                        if (Particulas1 != null)
                            Particulas1.Stop();
                        if (Particulas2 != null)
                            Particulas2.Stop();

                    }
                    else
                    {
                        Objeto1.SetActive(true);
                        if (Particulas1 != null)
                            Particulas1.Play();
                        if (Particulas2 != null)
                            Particulas2.Play();


                        // The window opens only when Objeto1 switches on. Switching it off here
                        // does not hide the window; only OnTriggerExit does.
                        if (AbreWindow) //hacia la ventana de la instalación caza o colocar lo que esté asociado como arma, demonios, carpintero, etc
                        {
                            WindowMenu.GetComponent<Devdog.General.UI.UIWindow>().Show();
                            ventanaabierta = true;
                            GUION = false;
                        }
                    }
                    // Objeto2 is flipped on its own, so if it starts out of step with Objeto1 it
                    // stays out of step.
                    if (Objeto2 != null)
                    {
                        if (Objeto2.activeSelf == true)
                        {
                            Objeto2.SetActive(false);

                        }
                        else
                        {
                            Objeto2.SetActive(true);

                        }
                    }

                    // BLOQUEADO stays true for 1.5 s, until Desbloquea clears it.
                    BLOQUEADO = true;
                    StartCoroutine (Desbloquea ());
                }
                // Called on every stay step, so the prompt keeps tracking the object's screen
                // position while the camera moves.
                ActualizaIcono3d();
            }


        }

    /// <summary>
    /// After 0.5 s, hides the structure stored for moving. It then asks the first
    /// EliminaCuadradoTerrenoEBS it finds to restore the terrain squares it had hidden, checking
    /// this object's children, then its parents, then the parent's children.
    /// </summary>
    IEnumerator OcultaPiezaEBS(){
        yield return new WaitForSeconds(0.5f);
        VariablesGlobales.EstructuraEBSenmovimiento.SetActive(false);
        Debug.Log("ocultada parte que se va a mover "+gameObject.name);
        if(gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null){
            Debug.Log("muestra cuadradosterreno ocultos");
            gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
        else if(gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>() != null){
            Debug.Log("muestra cuadradosterreno ocultos");
            gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
        else if(gameObject.transform.parent != null){
            if(gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null){
                Debug.Log("muestra cuadradosterreno ocultos");
                gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
            }
        }
    }

    /// <summary>
    /// Entering the trigger refreshes the X icon, builds the prompt and registers this object as
    /// the selected trigger handler. OnTriggerExit clears that registration.
    /// </summary>
    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            GUION = true;
            if (GUION)
            {

                this.icon = moduloscomunes.ActualizaIconoSegunController("X");
                MuestraIcono3d();
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;
                Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: "+ VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

            }

        }
    }

    IEnumerator Desbloquea ()
    {
        yield return new WaitForSeconds (1.5f);
        BLOQUEADO = false;
    }
    /// <summary>
    /// Leaving the trigger removes the prompt. Objeto1 is switched off and the window hidden only
    /// when Objeto1 is on and AbreWindow is set; otherwise Objeto1 keeps its state.
    /// </summary>
    void OnTriggerExit (Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
            GUION = false;
            OcultaIcono3d();
            if (Objeto1 != null)
            {
                if (Objeto1.activeSelf == true && AbreWindow){
                    Objeto1.SetActive(false);
                    WindowMenu.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                    ventanaabierta = false;
                }
            }

        }

    }
    public Rect BoxSize = new Rect (0, 0, 100, 100);
    private float contadoricono = 5f;
    public string textoAccionB = "";

    /// <summary>
    /// Replaces any existing prompt with a new instance from Resources: the double prefab when
    /// textoAccionB is set, otherwise the single one. The instance is parented to canvas3d, and its
    /// children must be named Icono and Text, plus IconoB and TextB in the double prefab. The
    /// textures applied here are the current ones; those loaded by the delayed
    /// Actualizaiconocontroller are applied by later ActualizaIcono3d calls.
    /// </summary>
    void MuestraIcono3d(){

        if (miicono != null)
        {
            Destroy(miicono); //por si hay uno anterior
        }

        StartCoroutine(Actualizaiconocontroller());

        if(textoAccionB != ""){
            miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDaysDoble"), Vector3.zero, Quaternion.identity) as GameObject;
            miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
            miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
            mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
            miiconB = miicono.transform.Find("IconoB").GetComponent<RawImage>();
            mitextoB = miicono.transform.Find("TextB").GetComponent<TextMeshProUGUI>();
            Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
            miicon.GetComponent<RawImage>().texture = (Texture)icon;
            miiconB.GetComponent<RawImage>().texture = (Texture)iconB;
            mitexto.text = "";
            mitextoB.text = "";
        }
        else{
            miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
            miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
            miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
            mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
            Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
            miicon.GetComponent<RawImage>().texture = (Texture)icon;
            mitexto.text = "";
        }


        ActualizaIcono3d();

    }

    /// <summary>
    /// Moves the prompt to the screen point distanciay units above the object and reapplies the
    /// textures and labels. While ACTIVAELEMENTOSPARAGRABAR is set, the prompt is destroyed instead
    /// and stays gone until MuestraIcono3d runs again.
    /// </summary>
    public void ActualizaIcono3d(){
        if(miicono != null){
            if(VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR){
                //estamos en el menú de editar palcas, eliminamos esto
                Destroy(miicono);
                return;
            }
            Vector3 miposicion = Camera.main.WorldToScreenPoint (transform.position+Vector3.up*distanciay);
            if(miicono.transform.position != miposicion){
                miicono.transform.position = miposicion;
            }
            if(textoAccionB != ""){
                miiconB.enabled = true;
                miiconB.GetComponent<RawImage>().texture = (Texture)iconB;
                mitextoB.text = "";
            }
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = (Texture)icon;
            mitexto.text = "";

            // Labels are filled only when icon exists; otherwise both stay empty.
            if (icon != null)
            {
                if (textoAccion != "")
                {
                    // textoAccion is overwritten with a localized entry chosen by keyword, for
                    // example text containing USE becomes TEXT[90]. Each check tests the value
                    // left by the previous one, and the keyword text is gone for later calls.
                    if(textoAccion.Contains("OPEN")){
                        textoAccion = VariablesGlobales.TEXT[70];
                    }
                    if(textoAccion.Contains("ON")){
                        textoAccion = VariablesGlobales.TEXT[72];
                    }
                    if(textoAccion.Contains("USE")){
                        textoAccion = VariablesGlobales.TEXT[90];
                    }
                    mitexto.text = textoAccion;
                }
                if (textoAccionB != "")
                {
                    // The second label is always TEXT[484], whatever textoAccionB contains.
                    mitextoB.text = VariablesGlobales.TEXT[484];
                }
            }
        }
    }

    public void OcultaIcono3d(){


        if(miicono != null){
            Destroy(miicono);
        }
    }

    /// <summary>
    /// Stores the prompt's screen point. A negative z means the point is behind the camera; icon is
    /// then cleared, so the image stays disabled until icon is set again. When GUION is set and no
    /// image exists yet, the prompt is rebuilt.
    /// </summary>
    public void ActualizaIcono(){
        position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
        if (mitexto != null)
        {
            mitexto.text = "";
        }
        if (position.z < 0f)
        {
            icon = null;
            GUION = true;
        }
        if (icon == null)
        {
            miicon.enabled = false;
            return;
        }
        if (GUION && miicon == null)
        {
            MuestraIcono3d();
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = (Texture)icon;
        }
    }

    /// <summary>
    /// X-action texture. Set by Actualizaiconocontroller and OnTriggerEnter, and cleared by
    /// ActualizaIcono when the object is behind the camera.
    /// </summary>
    public Texture2D icon;
    /// <summary>
    /// Vertical world offset above the object's position where the prompt is drawn.
    /// </summary>
    public float distanciay;
    public Vector3 position;
    public bool BLOQUEADO;
    /// <summary>
    /// Set on trigger enter, and cleared on exit and when the window opens.
    /// </summary>
    private bool GUION;
    /// <summary>
    /// Replaced at runtime by a localized entry when it contains OPEN, ON or USE.
    /// </summary>
    public string textoAccion;
    public string textoAccionContraria;
    public bool ActivadoInicialmente;
    public GameObject Objeto1;
    public GameObject Objeto2;
    public ParticleSystem Particulas1;
    public ParticleSystem Particulas2;
    private GUIStyle guiStyleGreen;
    public GUISkin guiSkin;
    public GameObject FXsonido;

    /// <summary>
    /// Requires WindowName so that WindowMenu can be found.
    /// </summary>
    public bool AbreWindow;
    public string WindowName;
    private GameObject WindowMenu;
    public bool ventanaabierta;

    /// <summary>
    /// The prompt instance. miicon, mitexto, miiconB and mitextoB point into it.
    /// </summary>
    private GameObject miicono; 
    private RawImage miicon;
    private TextMeshProUGUI mitexto;

    private GameObject miiconoB; 
    private RawImage miiconB;
    private TextMeshProUGUI mitextoB;
    public Texture2D iconB;



}
