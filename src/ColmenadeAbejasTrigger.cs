/*
 * Runs a beehive that turns real elapsed time into a production percentage and, each time it
 * passes 100, spawns a crafted item at SalidaItem and starts again from zero. Progress is advanced
 * by UpdateDesdeUltimaInteraccion, which is called from Start, from a five-second repeating call
 * and on every trigger-stay step. While the player stands in the trigger, a screen-space icon
 * follows the hive. With the action input, the hive is handed to the Easy Build System for
 * relocation. Its name and progress are parked in VariablesGlobales so that RenombraObjeto on the
 * newly placed copy can restore them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using Devdog.General.UI;
using Devdog.InventoryPro;

using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.Demo;

//Easy Build System
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;
using EasyBuildSystem.Features.Scripts.Core.Base.Placer;
using EasyBuildSystem.Features.Scripts.Core.Base.Socket;

public class ColmenadeAbejasTrigger : MonoBehaviour {

	/// <summary>
	/// Percentage points gained per real second. It stays zero unless Start gets past its early
	/// return, and in that case production adds nothing.
	/// </summary>
	float PRODUCCIONxSEGUNDO;
	/// <summary>
	/// Seconds for one full cycle: 72000 / 18.75 = 3840, so a batch takes 64 minutes of elapsed
	/// time.
	/// </summary>
	float TIEMPODEPRODUCCION = 20f * 3600f / 18.75f;
	/// <summary>
	/// When true, RenombraObjeto leaves the object's name and progress as they are instead of
	/// treating it as new or moved.
	/// </summary>
	public bool CARGADO = false;

	public ParticleSystem emisorabejas;
	private ParticleSystem.EmissionModule emissionModuleabejas;
	public AudioSource Audioabejas;

	public float abejas = 0;
	public float abejasmaximas=1000f;

	public InventoryItemBase itemmiel;

	float porcentajeproduccionporsegundoporabeja=0.000001F;
	public float porcentajeproduccion=0f;

	/// <summary>
	/// Timestamp of the last progress update; the next update adds the time passed since then.
	/// </summary>
	public System.DateTime tiempoultimacercania;

	//------GUI---------------
	private bool guiON = false;
	/// <summary>
	/// Set for half a second after an item spawns, so CreasMiel cannot create another one in that
	/// window.
	/// </summary>
	private bool BLOQUEADO= false;
	/// <summary>
	/// Height above the hive, in world units, at which the icon is anchored on screen.
	/// </summary>
	public float distanciay;
	public Rect BoxSize = new Rect(0, 0, 100, 100);
	public Texture2D icon;
	public Vector3 position;
	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
	GUIStyle guiStyleGreen;
	float crecimientoporsegundo=1f;

	private Text cantidaditem;
	private float contadoricono = 0f;

	public string textoAccion;
	public string textoAccionContraria;
	/// <summary>
	/// A non-empty value turns on the controller variant: the two-slot icon prefab, iconB and the
	/// relocate action in OnTriggerStay.
	/// </summary>
	public string textoAccionB="";

	private GameObject miicono;
	private RawImage miicon;
	private TMPro.TextMeshProUGUI mitexto;

    //creacion
    public GameObject SalidaItem;
    /// <summary>
    /// Key into ItemManager.database.items for the item spawned at the end of each cycle.
    /// </summary>
    public uint IDitemcrafting;

	//iconos controller
	private GameObject miiconoB;
	private RawImage miiconB;
	private TMPro.TextMeshProUGUI mitextoB;
	public Texture2D iconB;

	
	void OnEnable()
    {
        StartCoroutine(Actualizaiconocontroller());

	}


    /// <summary>
    /// Waits 0.01 s before swapping iconB for the controller glyph. ActualizaIcono3d reapplies
    /// iconB every step, so the new texture also reaches an icon created just before.
    /// </summary>
    IEnumerator Actualizaiconocontroller()
    {

        yield return new WaitForSeconds(0.01f);

		if (textoAccionB != ""){

			iconB = moduloscomunes.ActualizaIconoSegunController("A");
		}

    }

    void Start () {

		//si el objeto ha sido creado en modo edición, ahí acaba aquí el script
        if (VariablesGlobales.modoconstruccion=="Edition" || VariablesGlobales.modoconstruccion=="Placement") {
            Debug.Log("Beehive creado en modo " + VariablesGlobales.modoconstruccion);
            return;
        }

        Debug.Log("se ejecuta start en beehive. CARGADO= " + CARGADO);

		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;

		// Starts the clock now, so a freshly started hive counts from zero elapsed time rather
		// than from DateTime's default value.
		tiempoultimacercania = System.DateTime.Now;

		if (emisorabejas != null) { 

			emissionModuleabejas = emisorabejas.emission;

		}

		//cantidad de producto por segundo durante todo el tiempo de produccion
		PRODUCCIONxSEGUNDO = 100f / TIEMPODEPRODUCCION;
			
		UpdateDesdeUltimaInteraccion();

        StartCoroutine(RenombraObjeto());

		// Keeps production advancing while the player is away; OnTriggerStay also advances it when
		// the player is nearby.
		InvokeRepeating("CompruebaProduccion",5f,5f);

    }


	void CompruebaProduccion()
    {
		UpdateDesdeUltimaInteraccion();
    }


    /// <summary>
    /// After a one-second delay, names this hive and its parent in one of three ways. A loaded hive
    /// keeps its name, a relocated hive takes the stored name and progress, and any other hive gets
    /// a unique prefix. Every branch except the loaded one needs a parent transform.
    /// </summary>
    private IEnumerator RenombraObjeto(){

		yield return new WaitForSeconds(1f);

        if (CARGADO)
        {

            Debug.Log("CREA Beehive CARGADO" + gameObject.name);

        }else{

			// A non-empty stored name means a hive was picked up in OnTriggerStay, so this
			// instance is treated as its placed copy.
			if (VariablesGlobales.COLMENAmovidaNOMBRE!=""){
				
				Debug.Log("DETECTA y CREA Beehive MOVIDO"+ gameObject.name);

				//comprueba que es un siguiente movimiento y no el primero, ya que si no, salva mal el progreso
				if (gameObject.transform.parent.gameObject.name.Contains("Clone")){

					Debug.Log("detecta beehive movido");
                    Debug.Log("cambia el nombre: " + gameObject.transform.parent.gameObject.name);

					if (VariablesGlobales.COLMENAmovidaNOMBRE!=""){
						gameObject.name = VariablesGlobales.COLMENAmovidaNOMBRE;
                        gameObject.transform.parent.gameObject.name = VariablesGlobales.COLMENAmovidaNOMBRE;
						Debug.Log("a: " + gameObject.transform.parent.gameObject.name);
					}


				}


				gameObject.name = VariablesGlobales.COLMENAmovidaNOMBRE;
				gameObject.transform.parent.gameObject.name = VariablesGlobales.COLMENAmovidaNOMBRE;
 				Debug.Log("cambia el nombre: " + gameObject.transform.parent.gameObject.name);

				
				// Restores the progress saved at pickup. The stored name is then cleared so that
				// later hives are named as new.
				porcentajeproduccion = VariablesGlobales.COLMENAmovidaPROGRESO;

				Debug.Log("Restaura progreso en colmena movida "+ VariablesGlobales.COLMENAmovidaNOMBRE + " a "+porcentajeproduccion);

				VariablesGlobales.COLMENAmovida = null;
				VariablesGlobales.COLMENAmovidaNOMBRE = "";
				Debug.Log("reinicial varialbe COLMENAmovida a null");
				
			}else{



					Debug.Log("CREA Beehive NUEVO " + gameObject.name);

					string ceros = "";

					// Pads the game id to two digits. For example, id 3 with idobjeto 12 turns
					// Beehive into 03-12-Beehive; an id of 10 or more is used as is.
					if (VariablesGlobales.IDPARTIDA < 10)
					{

						ceros = "0" + VariablesGlobales.IDPARTIDA;


					}else{

						ceros = VariablesGlobales.IDPARTIDA+"";

					}

					gameObject.name = ceros+"-" + VariablesGlobales.idobjeto + "-" + gameObject.name;

					// Advances the shared counter so the next object gets a different middle
					// number.
					VariablesGlobales.idobjeto = VariablesGlobales.idobjeto + 1;

					//actualiza también nombre en objeto padre
					gameObject.transform.parent.gameObject.name = gameObject.name;

				



			}



		}

    }




    /// <summary>
    /// Runs each physics step while a collider tagged Player, other than TriggerPlayer, is inside.
    /// It updates production and the icon, and on the action input starts relocation.
    /// </summary>
    void OnTriggerStay (Collider col){

        if (col.gameObject.tag == "Player")
        {

			if (col.gameObject.name!="TriggerPlayer"){

				if (VariablesGlobales.m_Action1 == true)
					VariablesGlobales.m_Action1 = false;


				UpdateDesdeUltimaInteraccion();

				ActualizaIcono3d();

				if (textoAccionB!=""){

					// The fire flag is consumed before the riding check, so a press made while on
					// a vehicle or horse is dropped rather than kept.
					if (VariablesGlobales.m_Fire1Terreno==true){

						VariablesGlobales.m_Fire1Terreno=false;

						if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.protagonistamontadoacaballo==null){


							// The piece is looked up on this object, then its parents, then its
							// children. The one found is given to the builder in placement mode
							// with sockets cleared, and it is stored as the structure being moved.
							if (gameObject.GetComponent<PieceBehaviour>()!=null){

								BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponent<PieceBehaviour>());
								BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
								BuilderBehaviour.Instance.CurrentSocket = null;
								BuilderBehaviour.Instance.LastSocket = null;
								BuilderBehaviour.Instance.HasSocket = false;

								VariablesGlobales.EstructuraEBSenmovimiento = gameObject;
								Debug.Log("detectado pieza este objeto " + VariablesGlobales.EstructuraEBSenmovimiento.name);

							}else if (gameObject.GetComponentInParent<PieceBehaviour>()!=null){

								BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponentInParent<PieceBehaviour>());
								BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
								BuilderBehaviour.Instance.CurrentSocket = null;
								BuilderBehaviour.Instance.LastSocket = null;
								BuilderBehaviour.Instance.HasSocket = false;
								// Records the direct parent, which need not be the object holding
								// the PieceBehaviour found further up.
								VariablesGlobales.EstructuraEBSenmovimiento = gameObject.transform.parent.gameObject;
								Debug.Log("detectado pieza en parent " + VariablesGlobales.EstructuraEBSenmovimiento.name);

							}else{

								BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponentInChildren<PieceBehaviour>());
								BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
								BuilderBehaviour.Instance.CurrentSocket = null;
								BuilderBehaviour.Instance.LastSocket = null;
								BuilderBehaviour.Instance.HasSocket = false;

								GameObject laestructuraafectada = gameObject.GetComponentInChildren<PieceBehaviour>().gameObject;
								VariablesGlobales.EstructuraEBSenmovimiento = laestructuraafectada;

								Debug.Log("detectado pieza en hijo " + laestructuraafectada.name);

							}
						


							//guarda el porcentaje de producción
							VariablesGlobales.COLMENAmovidaPROGRESO = gameObject.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion;

                            VariablesGlobales.COLMENAmovida = gameObject;
                            VariablesGlobales.COLMENAmovidaNOMBRE = gameObject.name;

							Debug.Log("guarda producción colmena "+gameObject.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion);


							VariablesGlobales.moviendoestructuraEBS = true;

							OcultaIcono3d();

							StartCoroutine(OcultaPiezaEBS());

						}else{

							Debug.Log("no actua porque vas montado en vehículo o caballo");

						}



					}


				}


			}
			
        }

        
    }





	/// <summary>
	/// Replaces any existing icon with a fresh one from Resources, picking the two-slot prefab when
	/// textoAccionB is set. The prefab needs children named Icono and Text, plus IconoB and TextB
	/// for the two-slot version.
	/// </summary>
	void MuestraIcono3d()
	{
			
			
			//destruye icono si estuviera creado
			if (miicono!=null){
				Destroy(miicono);
			}

			StartCoroutine(Actualizaiconocontroller());

			if (textoAccionB != ""){

				miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDaysDoble"), Vector3.zero, Quaternion.identity) as GameObject;
				miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);					
				miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
				mitexto = miicono.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();

				miiconB = miicono.transform.Find("IconoB").GetComponent<RawImage>();
				mitextoB = miicono.transform.Find("TextB").GetComponent<TMPro.TextMeshProUGUI>();



				Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

				miicon.GetComponent<RawImage>().texture=icon;
				miiconB.GetComponent<RawImage>().texture=iconB;
				mitexto.text = "";
				mitextoB.text = "";


			}else{

				miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
				miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);					
				miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
				mitexto = miicono.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();

				Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

				miicon.GetComponent<RawImage>().texture=icon;
				mitexto.text = "";


			}


			ActualizaIcono3d();

	}


    /// <summary>
    /// After 0.5 s, hides the structure stored in OnTriggerStay. It then asks the first
    /// EliminaCuadradoTerrenoEBS found in the children, the parents or the parent's children to
    /// restore the terrain squares.
    /// </summary>
    private IEnumerator OcultaPiezaEBS()
    {

        yield return new WaitForSeconds(0.5f);

		VariablesGlobales.EstructuraEBSenmovimiento.SetActive(false);
        Debug.Log("ocultada parte que se va a mover " + gameObject.name);

		if (gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>()!=null){
			Debug.Log("muestra cuadradosterreno ocultos");
			gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
		}else if (gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>()!=null){

			Debug.Log("muestra cuadradosterreno ocultos");
			gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();

		}else if (gameObject.transform.parent!=null && gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>()!=null){

			Debug.Log("muestra cuadradosterreno ocultos");
			gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();

		}


    }



	/// <summary>
	/// Positions and fills the icon. It does nothing when no icon exists and removes the icon while
	/// ACTIVAELEMENTOSPARAGRABAR is set.
	/// </summary>
	public void ActualizaIcono3d()
	{

				if (miicono!=null){


					//si estás en modo construcciones, el icono se ocultará
					if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
					{
						Destroy(miicono);
						return;
					}


					// Projects a point distanciay above the hive through the main camera, so a
					// camera tagged MainCamera must exist.
					Vector3 screenPos = Camera.main.WorldToScreenPoint (transform.position + Vector3.up * distanciay);

					if (miicono.transform.position != screenPos)
						miicono.transform.position = screenPos;


					//para modo controller
					if (textoAccionB != ""){

						miiconB.enabled=true;
						miiconB.GetComponent<RawImage>().texture=iconB;
						mitextoB.text=VariablesGlobales.TEXT[484];//controller

					}



					// Shows the percentage only strictly between 0 and 100, rounded to whole
					// numbers: 37.6 shows as 38%. At 0 the text is blank.
					if (porcentajeproduccion>0f && porcentajeproduccion<100f) {

						miicon.enabled=true;
						miicon.GetComponent<RawImage>().texture=icon;
						mitexto.text=string.Format("{0:N0}%",  porcentajeproduccion);

					}else{

						
						miicon.enabled=true;
						miicon.GetComponent<RawImage>().texture=icon;
						mitexto.text="";
					}

				}
	}


	public void OcultaIcono3d()
	{

		if (miicono!=null){
			Destroy(miicono);
		}

	}




	/// <summary>
	/// Adds elapsed seconds times the rate to the percentage and restarts the clock. For example,
	/// from 0, 3900 s gives about 101.6, which resets to 0 and spawns one item. Any surplus and
	/// extra cycles in that gap are dropped, and exactly 100 does not trigger a spawn.
	/// </summary>
	public void UpdateDesdeUltimaInteraccion() {

		//coje la fecha actual y la compara con la fecha anterior guardada en la variable
		//guarda la fecha actual en la variable

		System.TimeSpan ts = System.DateTime.Now - tiempoultimacercania;

		double unidadesdetiempo = ts.TotalSeconds;

		if (unidadesdetiempo > 10f){
            Debug.Log("segundos que han pasado: " + unidadesdetiempo);
		}

		tiempoultimacercania = System.DateTime.Now;
		//cada segundo realas "PRODUCCIONxSEGUNDO",  en nuestro caso 100/TIEMPODEPRODUCCION
		porcentajeproduccion = porcentajeproduccion + ((float) unidadesdetiempo * PRODUCCIONxSEGUNDO);

		if (porcentajeproduccion > 100f){

			porcentajeproduccion = 0f;
			CreasMiel();

		}

    }




	/// <summary>
	/// Spawns the database item half a unit above SalidaItem, locks for 0.5 s, creates an
	/// EliminaItemZonaCero instance at the origin and saves the item through moduloscomunes. While
	/// locked, a finished cycle yields no item but the percentage still resets.
	/// </summary>
	void CreasMiel(){

		if (BLOQUEADO==false){

			//calculos de offset
			Vector3 vector3 = SalidaItem.transform.position;

			Quaternion quaternion = SalidaItem.transform.rotation;

			InventoryItemBase item1 = ItemManager.database.items[IDitemcrafting];

			InventoryItemBase itemObject = Instantiate(item1) as InventoryItemBase;
			itemObject.transform.position = vector3+Vector3.up*0.5F;
			
			Debug.Log("genera item para recoger: "+item1.name);

			BloqueaTemporalmenteMaquina();
			Instantiate(Resources.Load("EliminaItemZonaCero"), Vector3.zero, Quaternion.identity);
			moduloscomunes.SaveItemCrafteadoenCraftMachine(itemObject);

		}

	}


	public void BloqueaTemporalmenteMaquina(){

		BLOQUEADO=true;
		StartCoroutine(DesbloqueaMaquina());
	}


	IEnumerator DesbloqueaMaquina(){
		
		yield return new WaitForSeconds(0.5f);

		BLOQUEADO=false;

	}


	/// <summary>
	/// Puts itemmiel in the skill bar collection when it fits, otherwise in the inventory, then
	/// resets progress and the clock.
	/// </summary>
	void RecogesMiel(){

		//comprueba si se puede añadir el objeto
		if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(itemmiel)) {

			//añadelo al inventario
			VariablesGlobales.COLECCIONSKILLBAR.AddItem(itemmiel);

		}else{
			
			InventoryManager.AddItem (itemmiel);									

		}

		//reinicia el valor porcentajeproduccion
		porcentajeproduccion = 0f;

		tiempoultimacercania = System.DateTime.Now;

	}




    void OnTriggerEnter (Collider col){

        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {

            guiON = true;			

			//EasyBuildSystem - VariablesGlobales
			if (guiON){
				
				MuestraIcono3d();	

				//captura usado en modo eliminar
				VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = gameObject;
				 Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: "+VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER );


			}


				

        }

    }

    void OnTriggerExit (Collider col){

        if (col.gameObject.tag == "Player")
        {


			if (col.gameObject.name!="TriggerPlayer"){

            	guiON = false;

				OcultaIcono3d();

				// Requires VENTANANombreCartelWindow to carry a UIWindow; the window is hidden
				// only if it is showing.
				if (VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible == true)
					VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().Hide();

				//EasyBuildSystem
				if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER == gameObject){
					VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
					Debug.Log("sales de trigger " + gameObject.name);
				}

			}

        }

    }

}
