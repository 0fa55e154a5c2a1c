/*
 * Runs one crafting station in the scene. A craft started through IniciaProcesodeCrafting is timed
 * by a per-frame countdown coroutine. When the countdown reaches zero, the finished item either
 * goes into the player's inventory or skill bar, or is spawned at an output point, and the
 * machine's fields are reset to idle. Player trigger callbacks drive interaction: entering shows a
 * screen-space icon, staying keeps it updated and reads the shared input flags in
 * VariablesGlobales to open the crafting window or hand the machine to the building system to be
 * moved, and leaving hides it. A hinged lid, particle systems, a rotating part, audio and an
 * optional shake follow the craft's state, and VariablesGlobales must hold the crafted item's icon
 * and ID before a craft starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Devdog.InventoryPro;

using TMPro;

using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Grid;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;

public class CraftMachine : MonoBehaviour
{
    public CraftingCategory startCraftingCategory;

    /// <summary>
    /// True when the machine was restored from a save; RenombraCraftMachine then leaves the
    /// object's name as it is.
    /// </summary>
    public bool CARGADO=false;


    public string NombreItemReceta;
    public int amount; // The amount of items to craft
    public float CraftingRemainingTime; // The time it takes to finish crafting this recipe


  public float tiempototal = 0.0f; // tiempo máximo de crafting de ese item
   public Texture2D itemcrafteando; // icono del item que se está crafteando
     /// <summary>
     /// Index into ItemManager.database.items for the item produced when the countdown ends; it is
     /// copied from VariablesGlobales when a craft starts.
     /// </summary>
     public uint IDitemcrafting;
     public Texture2D icon; // icono del botón

    /// <summary>
    /// Set while a Player collider is inside the trigger; ActualizaIcono only recreates the icon
    /// while this is true.
    /// </summary>
    public bool guiON = false;

    /// <summary>
    /// Chooses where a finished item goes: false adds it to the inventory or skill bar, true spawns
    /// it at SalidaItem.
    /// </summary>
    public bool CreaItemEnEscenario = true;

    private float contadoricono = 5f;
    /// <summary>
    /// Height above the anchor position at which the screen icon is placed.
    /// </summary>
    public float distanciay;
    public Vector3 position;

    /// <summary>
    /// Label shown under the icon while idle; ActualizaIcono3d overwrites it in place with the
    /// localized text, so later calls test the replaced string.
    /// </summary>
    public string textoAccion;
    public string textoAccionContraria;

    GUIStyle guiStyleGreen;

    GameObject miicono;
    RawImage miicon;
    TextMeshProUGUI mitexto;

    /// <summary>
    /// While true, a countdown that ends with CreaItemEnEscenario set spawns no item;
    /// BloqueaTemporalmenteMaquina holds it for half a second after each spawn.
    /// </summary>
    public bool BLOQUEADO=false;

    /// <summary>
    /// Its position, raised 0.5 units, is where items made in the scene appear.
    /// </summary>
    public GameObject SalidaItem;
    public GameObject BisagraTapa;
    public GameObject ParteMovible;

    /// <summary>
    /// Lid state; each lid coroutine loops only while this holds the value it is moving away from,
    /// so flipping it ends a running animation on its next frame.
    /// </summary>
    private bool CERRADO=true;
    /// <summary>
    /// Lid angle in degrees, tracked by the coroutines from 0 when closed to about -90 when open,
    /// instead of being read back from the transform.
    /// </summary>
    private float anguloZ;

    /// <summary>
    /// Lid rotation speed in degrees per second; a full 90-degree swing takes about 1.8 seconds.
    /// </summary>
    private float velocidad = 50f;

    /// <summary>
    /// Captured in Start and used as the icon anchor, so the icon stays put while the shake moves
    /// the transform.
    /// </summary>
    private Vector3 posicionoriginal;

    public ParticleSystem particulas1;
    public ParticleSystem particulas2;
    public ParticleSystem particulas3;
    public ParticleSystem particulas4;

    /// <summary>
    /// When true, each craft started also starts shakeGameObjectCOR.
    /// </summary>
    public bool vibracion = false;
    private float contadorvibracion = 0f;
   
    private AudioSource miaudio;

    /// <summary>
    /// A non-empty value switches to the two-button icon prefab and enables the pick-up action in
    /// OnTriggerStay.
    /// </summary>
    public string textoAccionB = "";
    GameObject miiconoBobjeto;
    GameObject mibackgroundB;
    GameObject mibackground2B;
    RawImage miiconB;
    TextMeshProUGUI mitextoB;
    public Texture2D iconB;
    /// <summary>
    /// True while the player is in range of a machine with a recipe loaded; it blocks opening the
    /// crafting window and moving the machine, and hides the second button.
    /// </summary>
    public bool OCUPADA = false;
    /// <summary>
    /// Handle of the running countdown, kept so ArrancaContador can stop it before starting
    /// another.
    /// </summary>
    private Coroutine contador;

    /// <summary>
    /// Unity stops a behaviour's coroutines when its GameObject is deactivated, so on re-enable a
    /// craft with time left resumes its countdown, while an idle machine has its effects stopped
    /// and its rotating part parked.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(Actualizaiconocontroller());

        if(!(CraftingRemainingTime > 0f))
        {
            if (particulas1 != null)
            {
                particulas1.Stop();
            }
            if (particulas2 != null)
            {
                particulas2.Stop();
            }
            if (particulas3 != null)
            {
                particulas3.Stop();
            }
            if (particulas4 != null)
            {
                particulas4.Stop();
            }

            if (ParteMovible != null)
            {
                ParteMovible.GetComponent<RotateGameObject>().anglez = 0f;
            }
        }
        else
        {
            ArrancaContador();
        }
    }

    /// <summary>
    /// Starts the countdown, stopping the one already running, so only one counts at a time.
    /// </summary>
    private void ArrancaContador()
    {
        if (contador != null)
        {
            StopCoroutine(contador);
        }
        contador = StartCoroutine(IniciaContador());
    }

    /// <summary>
    /// Waits a short moment before asking moduloscomunes for the controller-dependent button
    /// textures; the second texture is fetched only when a second action is configured.
    /// </summary>
    IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
        if (this.textoAccionB != "")
        {
            iconB = moduloscomunes.ActualizaIconoSegunController("A");
        }
    }

    /// <summary>
    /// Runs the closing animation only from the open state; anguloZ is reset to -90 so CerrandoTapa
    /// counts up to 0.
    /// </summary>
    public void CierraTapa()
    {
        if (!CERRADO)
        {
            anguloZ = -90f;
            StartCoroutine(CerrandoTapa());
        }
    }

    /// <summary>
    /// Mirror of CierraTapa: starting from closed, anguloZ is reset to 0 and AbriendoTapa counts
    /// down past -90.
    /// </summary>
    public void AbreTapa()
    {
        if(CERRADO)
        {
            anguloZ = 0f;
            StartCoroutine(AbriendoTapa());
        }
    }

    IEnumerator AbriendoTapa()
    {
        while (CERRADO)
        {
            var angle = velocidad * Time.deltaTime;
            anguloZ -= angle;

            BisagraTapa.transform.Rotate(0, 0, -angle, Space.Self);

            // Opening stops once the angle passes -90; the last frame's step can overshoot
            // slightly, and no snap is applied on this side.
            if (anguloZ < -90f)
            {
                CERRADO = false;
            }

            yield return null;
        }
        yield return new WaitWhile(() => CERRADO == true);
    }

    IEnumerator CerrandoTapa()
    {
        while (!CERRADO)
        {
            var angle = velocidad * Time.deltaTime;
            anguloZ += angle;
            BisagraTapa.transform.Rotate(0, 0, angle, Space.Self);

            if (anguloZ >= 0f)
            {
                // Closing snaps the hinge to zero local rotation, removing any overshoot
                // accumulated from the per-frame steps.
                CERRADO = true;
                BisagraTapa.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            }

            yield return null;
        }
        yield return new WaitWhile(() => CERRADO == false);
    }

    //inicia el crafteo
    public void IniciaProcesodeCrafting(string NombreReceta,int cantidad, float tiempo, float tiempototalcraft,bool cargado=false)
    {
        // Starts a craft: tiempo is the time left and tiempototalcraft the full duration, the pair
        // the icon's percentage is computed from. Effects start first, then state is stored and
        // the countdown begins.
        if (particulas1!=null)
        {
            Debug.Log("arranca partículas craftmachine");
            particulas1.Play();
        }
        if (particulas2 != null)
        {
            particulas2.Play();
        }
        if (particulas3 != null)
        {
            particulas3.Play();
        }
        if (particulas4 != null)
        {
            particulas4.Play();
        }
        if (ParteMovible != null)
        {
            ParteMovible.GetComponent<RotateGameObject>().anglez = 2f;
        }

        NombreItemReceta = NombreReceta;
        amount = cantidad;
        CraftingRemainingTime = tiempo;
        tiempototal = tiempototalcraft;

        // The item's icon and ID are read from VariablesGlobales rather than from the parameters,
        // so the caller must set both before this call.
        itemcrafteando = VariablesGlobales.iconoitemcrafting;
        IDitemcrafting = VariablesGlobales.IDitemcrafting;

        if (miaudio!=null)
        {
            miaudio.Play();
        }
        
        // A craft already counting is replaced, not added to.
        ArrancaContador();

        if (BisagraTapa != null)
        {
            // Forcing CERRADO to false makes CierraTapa run the full closing swing from -90
            // whatever the lid's current state, and ends an opening animation still in progress.
            CERRADO = false; 
            CierraTapa();
        }
       
        // With cargado true the on-screen icon is not created.
        if (cargado==false) //false por defecto
        {
            MuestraIcono3d();
        }
        else
        {
            Debug.Log("arranca proceso de craft machine sin mostrar icono - cargado de partida");
        }

        // Example: with 5 seconds left, the machine shakes at full strength for 4.8 seconds; the
        // fade then begins and is cut off about 0.2 seconds later, when the countdown reaches
        // zero.
        if(vibracion)
        {
            StartCoroutine(shakeGameObjectCOR(this.gameObject, this.CraftingRemainingTime, this.CraftingRemainingTime - 0.2f)); //-0.2f para que acabe algo antes la vibración
        }

        StartCoroutine(Actualizaiconocontroller());
    }

    private IEnumerator IniciaContador()
    {
        // Counts CraftingRemainingTime down by each frame's delta time, so the field holds the
        // time left; it usually ends a little below zero before the reset below writes exactly 0f.
        Debug.Log("inicia cuenta de crafteo de " + this.NombreItemReceta + ": " + this.CraftingRemainingTime);
        while (this.CraftingRemainingTime > 0f)
        {
            this.CraftingRemainingTime -= Time.deltaTime;           
            yield return null;
        }
        Debug.Log("contador de crafting acabado");
        
        //modifica item creado a lo que sea para tal
        if(CreaItemEnEscenario==false)
        {
            
            // The database is indexed directly by IDitemcrafting, so the ID must be a valid index.
            InventoryItemBase itemabuscar = ItemManager.database.items[(int)this.IDitemcrafting];
            // The inventory is tried first and the skill bar second. While neither has room, the
            // machine keeps the item: it stays busy and counts one more second, which a save and
            // a re-enable resume like any craft.
            if (!InventoryManager.CanAddItem(itemabuscar) && !VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(itemabuscar))
            {
                this.CraftingRemainingTime = 1f;
                contador = StartCoroutine(IniciaContador());
                yield break;
            }
            if (InventoryManager.CanAddItem(itemabuscar) == true || VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(itemabuscar)==true)
            {
               
                // The inventory takes priority; the skill bar gets the item only when the
                // inventory has no room.
                if (InventoryManager.CanAddItem(itemabuscar)==true)
                {
                    InventoryManager.AddItem(itemabuscar);
                }
                else
                {
                    VariablesGlobales.COLECCIONSKILLBAR.AddItem(itemabuscar,null,true,true);
                }

                moduloscomunes.MuestraMensajeRecogidaItembyID(itemabuscar.ID);
                Debug.Log("creado item " + itemabuscar.name);

                

            }
        }//crea el item en escenario
        else if(CreaItemEnEscenario == true && BLOQUEADO==false)
        { 
            // Spawns a copy of the database item 0.5 units above the output point, then blocks the
            // machine for half a second.
            Vector3 RandomPos = SalidaItem.transform.position;
            Quaternion RandomRot = SalidaItem.transform.rotation;
            InventoryItemBase itemabuscar = ItemManager.database.items[(int)this.IDitemcrafting];
            

            InventoryItemBase itemescenario = Instantiate(itemabuscar);
            itemescenario.transform.position=RandomPos + Vector3.up * 0.5f;

            Debug.Log("genera item para recoger: "+ itemabuscar.name);
            BloqueaTemporalmenteMaquina();

            Instantiate(Resources.Load("EliminaItemZonaCero"), Vector3.zero, Quaternion.identity);

            moduloscomunes.SaveItemCrafteadoenCraftMachine(itemescenario);

        }

        // Resetting to idle: the empty recipe name and the exact 0f are what OnTriggerEnter and
        // OnTriggerStay test to treat the machine as free.
        this.NombreItemReceta="";
        this.OCUPADA=false;
        this.amount=0;
        this.CraftingRemainingTime=0f;

        if (particulas1 != null)
        {
            particulas1.Stop();
        }
        if (particulas2 != null)
        {
            particulas2.Stop();
        }
        if (particulas3 != null)
        {
            particulas3.Stop();
        }
        if (particulas4 != null)
        {
            particulas4.Stop();
        }
        if (miaudio != null)
        {
            miaudio.Stop();
        }
        if (ParteMovible != null)
        {
            ParteMovible.GetComponent<RotateGameObject>().anglez = 0f;
        }
    }

    /// <summary>
    /// Sets BLOQUEADO and clears it again after 0.5 seconds through DesbloqueaMaquina.
    /// </summary>
    public void BloqueaTemporalmenteMaquina()
    {
        BLOQUEADO = true;
        StartCoroutine(DesbloqueaMaquina());
    }

    IEnumerator DesbloqueaMaquina()
    {
        yield return new WaitForSeconds(0.5f);
        BLOQUEADO = false;
    }

    void Start()
    {
        // In Edition or Placement build mode, setup is skipped entirely, leaving posicionoriginal
        // at zero and miaudio unset.
        if (VariablesGlobales.modoconstruccion == "Edition" || VariablesGlobales.modoconstruccion == "Placement")
        {
            Debug.Log("Craft machine creado en modo " + VariablesGlobales.modoconstruccion);
            return;
        }

        Debug.Log("se ejecuta start en Craft machine");
        // Renaming runs a second later, so it sees CARGADO as it stands at that point.
        StartCoroutine(RenombraCraftMachine());

        if (!(CraftingRemainingTime > 0f))
        {
            if (particulas1 != null)
            {
                particulas1.Stop();
            }
            if (particulas2 != null)
            {
                particulas2.Stop();
            }
            if (particulas3 != null)
            {
                particulas3.Stop();
            }
            if (particulas4 != null)
            {
                particulas4.Stop();
            }

            if (ParteMovible != null)
            {
                ParteMovible.GetComponent<RotateGameObject>().anglez = 0f;
            }
        }

        StartCoroutine(Actualizaiconocontroller());

        posicionoriginal = this.gameObject.transform.position;

        // The AudioSource is optional; without one the craft runs silently.
        if (this.gameObject.GetComponent<AudioSource>() != null)
        {
            miaudio = this.gameObject.GetComponent<AudioSource>();
        }
    }

    private IEnumerator RenombraCraftMachine()
    {
        yield return new WaitForSeconds(1.0f);

        if (CARGADO == true)
        {
            Debug.Log("Craft machine CARGADO " + this.gameObject.name);
        }
        else
        {
            // A name that already contains CraftMachine is left alone, which also keeps an already
            // renamed machine from being renamed twice.
            if (this.gameObject.name.Contains("CraftMachine"))
            {
                Debug.Log("Craft machine no renombrado por estar en el escenario " + this.gameObject.name);
                yield break;
            }

            Debug.Log("CREA Craft machine NUEVO " + this.gameObject.name);

            //ordena el código en orden de partida
            string num = "";
            // Pads the game ID to two digits. Example: IDPARTIDA 3, idobjeto 17 and the name Forge
            // give "03-17-CraftMachine-Forge", and idobjeto then advances so the next object gets
            // a new number.
            if (VariablesGlobales.IDPARTIDA < 10)
            {
                num = "0" + VariablesGlobales.IDPARTIDA.ToString();
            }
            else
            {
                num = VariablesGlobales.IDPARTIDA.ToString();
            }

            this.gameObject.name = num + "-" + VariablesGlobales.idobjeto + "-CraftMachine-" + this.gameObject.name;
            VariablesGlobales.idobjeto = VariablesGlobales.idobjeto + 1;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Only Player-tagged colliders other than the one named TriggerPlayer count. On entry the
        // three input flags are cleared, so a press still pending from before does not fire the
        // machine's actions in OnTriggerStay.
        if (col.gameObject.tag == "Player")
        {
            if (col.gameObject.name == "TriggerPlayer")
            {
                return;
            }

            //al entrar
            if (VariablesGlobales.m_Fire1 == true)
            {
                Debug.Log("m_Fire1 anulado");
                VariablesGlobales.m_Fire1 = false;
            }

            if (VariablesGlobales.m_Action1 == true)
            {
                Debug.Log("m_Action1 anulado");
                VariablesGlobales.m_Action1 = false;
            }

            if(VariablesGlobales.m_Fire1Terreno == true)
            {
                Debug.Log("m_Action1 anulado");
                VariablesGlobales.m_Fire1Terreno = false;
            }

            guiON = true;

            if (guiON == true)
            {
                //si está ocupado que no pinte nada
                if(this.gameObject.transform.GetComponent<CraftMachine>() != null && this.gameObject.transform.GetComponent<CraftMachine>().NombreItemReceta != "")
                {
                    // The busy flag is derived from the recipe name, which IniciaContador clears
                    // when the craft finishes.
                    OCUPADA = true;
                }

                icon = moduloscomunes.ActualizaIconoSegunController("X");

                MuestraIcono3d();

                // Registers this machine as the selected interaction target; OnTriggerExit clears
                // it only if it still points here.
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;

                Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {
            if (col.gameObject.name == "TriggerPlayer")
            {
                return;
            }
            OCUPADA = false;

            VariablesGlobales.currentCraftMachine = null;
            //sales de la zona
            guiON = false;
            OcultaIcono3d();
            StartCoroutine(Seaseguradeborraricono());

            Debug.Log("sales de trigger " + this.gameObject.name + " y oculta icono");
            if (VariablesGlobales.VENTANANombreCartelWindow.GetComponent<Devdog.General.UI.UIWindow>().isVisible == true)
            {
                VariablesGlobales.VENTANANombreCartelWindow.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            }
            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER == this.gameObject)
            {
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
                Debug.Log("sales de trigger " + this.gameObject.name);
            }

            // The lid closes on exit only when no craft is running; starting a craft already
            // closes it.
            if(BisagraTapa!=null && this.CraftingRemainingTime==0f)
            {
                CierraTapa();
            }
        }
    }

    IEnumerator Seaseguradeborraricono()
    {
        yield return new WaitForSeconds(1.1f);
        OcultaIcono3d();
    }

    IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(1f);
        BLOQUEADO = false;
    }


    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (col.gameObject.name == "TriggerPlayer")
            {
                return;
            }
            // Runs every physics step the player stays inside, moving the icon and refreshing its
            // texture and text.
            ActualizaIcono3d();


            // The second button's parts are hidden while the machine is busy, matching the rule
            // that a loaded machine cannot be moved.
            if(OCUPADA == true && textoAccionB != "" && miiconoBobjeto!=null)
            {
                miiconoBobjeto.SetActive(false);
                mibackgroundB.SetActive(false);
                mibackground2B.SetActive(false);
                mitextoB.text = "";
            }


            if (VariablesGlobales.m_Action1 == true)
            {
                // The press is consumed even when the window cannot open, so pressing while busy
                // does nothing.
                VariablesGlobales.m_Action1 = false;

                // The exact zero comparison matches an idle machine because the end of the
                // countdown writes 0f.
                if(OCUPADA==false && CraftingRemainingTime==0f)
                {
                    //abrir ventana de crafting
                    VariablesGlobales.currentCraftMachine = this.gameObject;

                    OcultaIcono3d();
                    if (BisagraTapa != null)
                    {
                        AbreTapa();
                    }

                    // The crafting window is pointed at startCraftingCategory before it is shown.
                    VariablesGlobales.VENTANACRAFTINGMACHINE.GetComponent<Devdog.InventoryPro.CraftingWindowStandardUI>().SetCraftingCategory(startCraftingCategory);


                    VariablesGlobales.VENTANACRAFTINGMACHINE.GetComponent<Devdog.General.UI.UIWindow>().Show();
                }
            }


            //Pulsación de botón de recoger estructuras
            if (textoAccionB != "" && VariablesGlobales.m_Fire1Terreno == true)
            {
                VariablesGlobales.m_Fire1Terreno = false;

                if (OCUPADA == false) //si no tiene nada cargado puede moverla
                {
                    // Moving is refused while the player rides a vehicle or a horse.
                    if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.protagonistamontadoacaballo == null)
                    {

                        // The PieceBehaviour is searched for on this object, then its parents,
                        // then its children. The parent branch stores the immediate parent as the
                        // moving structure, and the child branch requires a PieceBehaviour below
                        // this object.
                        if (this.gameObject.GetComponent<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>() != null)
                        {
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.SelectPrefab(this.gameObject.GetComponent<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>());
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.ChangeMode(EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums.BuildMode.Placement, false);
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.CurrentSocket = null;
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.LastSocket = null;
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.HasSocket = false;
                            VariablesGlobales.EstructuraEBSenmovimiento = this.gameObject;
                            Debug.Log("detectado pieza este objeto " + VariablesGlobales.EstructuraEBSenmovimiento.name);
                        }
                        else if (this.gameObject.GetComponentInParent<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>() != null)
                        {
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.SelectPrefab(this.gameObject.GetComponentInParent<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>());
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.ChangeMode(EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums.BuildMode.Placement, false);
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.CurrentSocket = null;
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.LastSocket = null;
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.HasSocket = false;
                            VariablesGlobales.EstructuraEBSenmovimiento = this.gameObject.transform.parent.gameObject;
                            Debug.Log("detectado pieza en parent " + VariablesGlobales.EstructuraEBSenmovimiento.name);
                        }
                        else
                        {
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.SelectPrefab(this.gameObject.GetComponentInChildren<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>());
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.ChangeMode(EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums.BuildMode.Placement, false);
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.CurrentSocket = null;
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.LastSocket = null;
                            EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour.Instance.HasSocket = false;
                            GameObject laparte = this.gameObject.GetComponentInChildren<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>().gameObject;
                            VariablesGlobales.EstructuraEBSenmovimiento = laparte;
                            Debug.Log("detectado pieza en hijo " + laparte.name);
                        }
                        VariablesGlobales.moviendoestructuraEBS = true;

                        OcultaIcono3d();

                        // The piece is hidden half a second later in OcultaPiezaEBS, after
                        // placement mode has taken over.
                        StartCoroutine(OcultaPiezaEBS());
                    }
                    else
                    {
                        Debug.Log("no actua porque vas montado en vehículo o caballo");
                    }
                }

            }
        }
    }

    IEnumerator OcultaPiezaEBS()
    {
        // After half a second the moving structure is deactivated. Terrain squares hidden by an
        // EliminaCuadradoTerrenoEBS found on a child, a parent or a sibling are then restored,
        // using only the first match found.
        yield return new WaitForSeconds(0.5f);
        VariablesGlobales.EstructuraEBSenmovimiento.SetActive(false);
        Debug.Log("ocultada parte que se va a mover " + this.gameObject.name);

        //muestra cuadradosterreno ocultos
        if (this.gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            this.gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
        else if (this.gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            this.gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
        else if (this.gameObject.transform.parent != null && this.gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            this.gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
    }


    private void MuestraIcono3d()
    {
        // Any previous icon is destroyed first, so the machine keeps at most one.
        if (miicono != null)
        {
            Destroy(miicono);
        }

        // The texture refresh runs 0.01 seconds later, so the textures assigned below use whatever
        // icon and iconB hold now; later ActualizaIcono3d calls pick up the refreshed ones.
        StartCoroutine(Actualizaiconocontroller());

        // The two-button prefab is used when textoAccionB is set; its children are looked up by
        // name, so the prefab must contain Icono, Text, IconoB, TextB, BackgroundB and
        // Background2B.
        if (textoAccionB != "")
        {
            miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDaysDoble"), Vector3.zero, new Quaternion(0.0f, 0.0f, 0.0f, 1)) as GameObject;


            miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
            miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
            mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();

            miiconB = miicono.transform.Find("IconoB").GetComponent<RawImage>();
            mitextoB = miicono.transform.Find("TextB").GetComponent<TextMeshProUGUI>();
            miiconoBobjeto = miicono.transform.Find("IconoB").gameObject;
            mibackgroundB = miicono.transform.Find("BackgroundB").gameObject;
            mibackground2B= miicono.transform.Find("Background2B").gameObject;

            Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

            miicon.GetComponent<RawImage>().texture = icon;
            miiconB.GetComponent<RawImage>().texture = iconB;

            mitexto.text = "";
            mitextoB.text = "";

        }
        else
        {
            miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, new Quaternion(0.0f, 0.0f, 0.0f, 1)) as GameObject;
            miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
            miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
            mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();


            Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

            miicon.GetComponent<RawImage>().texture = icon;
            mitexto.text = "";
        }

        ActualizaIcono3d();
    }

    /// <summary>
    /// Positions and fills the icon. It does nothing when no icon exists, and while
    /// ACTIVAELEMENTOSPARAGRABAR is set it destroys the icon instead.
    /// </summary>
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {

            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR == true)
            {
                Destroy(miicono);
                return;
            }

            // Projects the anchor point through Camera.main into screen space on each call.
            Vector3 posicion = Camera.main.WorldToScreenPoint(posicionoriginal + Vector3.up * distanciay);


                if (miicono.transform.position != posicion)
                {
                    miicono.transform.position = posicion;
                }


            if(textoAccionB != "")
            {
                miiconB.enabled = true;
                miiconB.GetComponent<RawImage>().texture = iconB;
                mitextoB.text = VariablesGlobales.TEXT[484];
            }

            if (this.CraftingRemainingTime>0f)
            {
                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = this.itemcrafteando;

                // Progress is elapsed time over total time: with tiempototal 10 and 2.5 seconds
                // left, 100 - 25 = 75, shown as "75%"; tiempototal must be positive for a
                // meaningful figure.
                float porcentaje = 100- (this.CraftingRemainingTime * 100 / this.tiempototal);

                mitexto.text = porcentaje.ToString("F0") + "%";
            }
            else
            {

                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = this.icon;
                mitexto.text = "";
                // The idle label appears only when an icon texture and a label both exist; OPEN
                // and USE labels are swapped for localized text.
                if (this.icon != null && textoAccion != "")
                {
                    if (textoAccion.Contains("OPEN"))
                    {
                        textoAccion = VariablesGlobales.TEXT[70]; // OPEN               
                    }
                    if (textoAccion.Contains("USE"))
                    {
                        textoAccion = VariablesGlobales.TEXT[90]; // USE               
                    }
                    mitexto.text = textoAccion;

                }
            }
        }
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame; OcultaIcono3ddoble then destroys whatever
    /// miicono refers to 0.4 seconds later as a second pass.
    /// </summary>
    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
            StartCoroutine(OcultaIcono3ddoble());
        }
    }

    IEnumerator OcultaIcono3ddoble()
    {
        yield return new WaitForSeconds(0.4f);
        if (miicono != null)
        {
            Destroy(miicono);
        }
    }

    public void ActualizaIcono()
    {
        // Unlike ActualizaIcono3d, this uses the live transform rather than posicionoriginal. A
        // point behind the camera, with negative z, clears icon, so the icon is then disabled.
        position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position + Vector3.up * distanciay);

        if (mitexto != null)
        {
            mitexto.text = "";
        }

        if (position.z < 0f)
        {
            icon = null;
            guiON = true;
        }

        //oculta icono
        if (icon == null)
        {
            miicon.enabled = false;
            return;
        }

        // If the icon object is gone and the player is in range, the icon is recreated.
        if (guiON == true && miicon == null)
        {
            MuestraIcono3d();
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
        }
    }

     /// <summary>
     /// Shakes objectToShake around its starting pose in two phases. The first uses full amplitude,
     /// 0.01 units and up to 0.05 degrees, until decreasePoint seconds. The second fades linearly
     /// toward zero over up to decreasePoint seconds and stops early once the craft's remaining
     /// time is no longer positive. The starting pose is then restored.
     /// </summary>
     public IEnumerator shakeGameObjectCOR(
        GameObject objectToShake,
        float totalShakeDuration,
        float decreasePoint,
        bool objectIs2D = false,
        float retraso = 0.0f) //retraso en segundos
    {
        yield return new WaitForSeconds(retraso);

        // When decreasePoint is not below totalShakeDuration there is no fade phase, and nothing
        // is shaken.
        if (decreasePoint >= totalShakeDuration)
        {
            yield break;
        }

        Transform objTransform = objectToShake.transform;
        Vector3 defaultPos = objTransform.position;
        Quaternion defaultRot = objTransform.rotation;
        float shakeAmount = 0.01f;
        float shakeAngle = 0.05f;
        float counter = 0.0f;

        while (counter < totalShakeDuration)
        {
            counter += Time.deltaTime;
            shakeAmount = 0.01f;
            shakeAngle = 0.05f;

            
                // The first phase uses the fixed amplitudes and the 3D axis for every object.
                objTransform.position = defaultPos + Random.insideUnitSphere * shakeAmount;
                objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-0.05f, 0.05f), new Vector3(1f, 1f, 1f));
            

            yield return null;

            if (counter >= decreasePoint)
            {
                // The counter restarts at zero so that counter / decreasePoint runs from 0 to 1
                // across the fade. For example, decreasePoint 4.8 with 0.2 seconds left cuts the
                // fade at about 4 percent of the way.
                counter = 0f;
                while (counter <= decreasePoint)
                {
                    if (!(CraftingRemainingTime>0f))
                    {
                        break;
                    }
                    counter += Time.deltaTime;
                    shakeAmount = Mathf.Lerp(0.01f, 0f, counter / decreasePoint);
                    shakeAngle = Mathf.Lerp(0.05f, 0f, counter / decreasePoint);
                    if (objectIs2D)
                    {

                        Vector3 offset = defaultPos + Random.insideUnitSphere * shakeAmount;
                        // 2D objects keep their z position and only rotate around the z axis.
                        offset.z = defaultPos.z;
                        objTransform.position = offset;
                        objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-shakeAngle, shakeAngle), new Vector3(0f, 0f, 1f));
                    }
                    else
                    {
                        objTransform.position = defaultPos + Random.insideUnitSphere * shakeAmount;
                        objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-shakeAngle, shakeAngle), new Vector3(1f, 1f, 1f));
                    }

                    yield return null;
                }
                // After the fade the outer loop ends too, so the shake never runs past both
                // phases.
                break;

            }
        }

        // Restores the pose captured when shaking began.
        objTransform.position = defaultPos;
        objTransform.rotation = defaultRot;
    }

}
