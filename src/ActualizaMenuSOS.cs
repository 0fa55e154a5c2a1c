/*
 * Builds a scrollable list of the player's own vehicles and charges a fee to move a chosen vehicle
 * to one of four fixed recovery spots. ActualizaListadoSOS empties the container and calls
 * CreaListadoVehiculos, which hands each qualifying tagged vehicle to AddINFOVehiculos to create a
 * SOSDatosBoton entry. ActivarServicioSOS finds the vehicle named in nombrevehiculoparabusquedas,
 * relocates it, takes the money and shows a message. Each message coroutine ends by rebuilding the
 * list. posicionrecuperacion is kept between calls, so successive recoveries rotate through the
 * spots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Obi;
using TMPro;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Devdog.InventoryPro;
using Devdog.General;
using Devdog.General.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.CrossPlatformInput;

public class ActualizaMenuSOS: MonoBehaviour{
	
	/// <summary>
	/// Template for each list entry. AddINFOVehiculos reads its SOSDatosBoton component without a
	/// null check, so the prefab must carry one.
	/// </summary>
	public GameObject VehiculoPrefab;
	public RectTransform container;
	public ScrollRect scrollRect;
	public Text title;
	public Text title2;
	public Text botontextHIRE;
	public GameObject BotonHire;
	public GameObject BotonPulsado;
	public Text modelonombre;
	public GameObject mensajeBOX;
	public GameObject imagenOK;
	public GameObject imagenFailed;
	public Text mensaje;
	private int indicelistado = 0;
	private GameObject[] vehiculos;
	/// <summary>
	/// Name that ActivarServicioSOS passes to GameObject.Find. It must hold the chosen vehicle's
	/// name before that call, or the service only logs a miss.
	/// </summary>
	public string nombrevehiculoparabusquedas;
	public int precioservicioSOS = 50; 
	/// <summary>
	/// Index of the next recovery spot, kept in 0 to 3. The spot is z = 48 - index * 12, so z is
	/// 48, 36, 24 or 12, at x -4 and y 0.
	/// </summary>
	private int posicionrecuperacion=0;

	
	public void Start(){
		
	}


	/// <summary>
	/// The list is emptied before it is rebuilt, so entries never pile up across refreshes. The
	/// message box is hidden last. OcultaMensaje calls this method after each message, so the list
	/// then shows the current vehicle state.
	/// </summary>
	public void ActualizaListadoSOS(){
		
		title.text = VariablesGlobales.TEXT[2823];
		title2.text = VariablesGlobales.TEXT[2826];
		botontextHIRE.text = VariablesGlobales.TEXT[2828];
		modelonombre.text = "---";

		indicelistado = 0;
		BotonHire.SetActive(false);

		// BORRA TODAS LAS ENTRADAS DE LA LISTA
		CleanINFO();

		// CREA LISTADO DE VEHÍCULOS ACTUALIZADADO
		CreaListadoVehiculos();
		mensajeBOX.SetActive(false);
	}

	void CreaListadoVehiculos(){
        vehiculos = GameObject.FindGameObjectsWithTag("Vehiculo");
        // The first pass only counts vehicles that are not scooters and whose CarTrigger marks
        // them as the player's. The second pass repeats the same three tests to build the entries.
        int totalvehiculosactualesplayer = 0;
		for (int i = 0; i < vehiculos.Length; i++){
			if (vehiculos[i].name.Contains("Scooter") == false) {
				if (vehiculos[i].GetComponent<CarTrigger>() != null) {
					if (vehiculos[i].GetComponent<CarTrigger>().ESVEHICULODEPLAYER) {
						totalvehiculosactualesplayer++;
					}
				}
			}
		}
		// With no qualifying vehicle, the list stays empty because CleanINFO already ran, and only
		// the failure sound plays.
		if (totalvehiculosactualesplayer == 0) {
			Debug.Log("no tienes vehículos");
			// solo sonido
			moduloscomunes.PlaySoundFailed();
			return;
		} else {
			for (int i = 0; i < vehiculos.Length; i++){
				if (vehiculos[i].name.Contains("Scooter") == false) {
					if (vehiculos[i].GetComponent<CarTrigger>() != null) {
						if (vehiculos[i].GetComponent<CarTrigger>().ESVEHICULODEPLAYER) {
							//añadir elemento actualizado a la lista
							AddINFOVehiculos(vehiculos[i]);
						}
					}
				}
			}
		}
    }

	public void CleanINFO(){
		foreach (Transform childTransform in container){
			Destroy(childTransform.gameObject);
		}
	}

	public virtual void AddINFOVehiculos(GameObject vehiculito){
		Debug.Log("crea registro vehiculo en escenario");
		bool needsToScroll = false;
		// This check runs before the new entry changes the content size. A scrollbar value under
		// 0.05 means the view sits at the bottom, so it is snapped back there afterwards.
		if (scrollRect != null && scrollRect.verticalScrollbar != null && scrollRect.verticalScrollbar.value < 0.05f)
		{
			needsToScroll = true;
		}
		GameObject itemGO = UnityEngine.Object.Instantiate(VehiculoPrefab);
		indicelistado++;
		
		itemGO.name = vehiculito.name;
		itemGO.transform.SetParent(container);
		// Index 0 puts the newest entry first, so entries appear in the reverse of the tag search
		// order.
		itemGO.transform.SetSiblingIndex(0);
		itemGO.transform.localPosition = Vector3.zero;
		itemGO.transform.localRotation = Quaternion.identity;
		itemGO.transform.localScale = Vector3.one;
		RectTransform itemGOrectTransform = base.transform.GetComponent<RectTransform>();
		if (needsToScroll){
			scrollRect.verticalNormalizedPosition = 0.0f;
		}

		// ACTUALIZAR EL BOTON QUE TENEMOS CREADO PARA ESTE VEHICULO
		SOSDatosBoton tandata = itemGO.GetComponent<SOSDatosBoton>();

		string nombrevehi = vehiculito.name;
		Debug.Log("nombre vehiculo: " + nombrevehi);
		tandata.nombrevehiculoparabusquedas = nombrevehi;
		if (vehiculito.activeInHierarchy) {
			tandata.ImagenGrua.SetActive(false);
		} else {
			tandata.ImagenGrua.SetActive(true);
		}
		

		// The name checks are independent ifs, so when a name matches several patterns, the last
		// matching block sets the final icon and label. A name that matches none keeps the
		// prefab's own sprite and text.
		if (nombrevehi.Contains("Pickup") || nombrevehi.Contains("PickUp")){
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("PickupICO");
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[453];
		}
		if (nombrevehi.Contains("Arador")){
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[599];
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("TractorICO");
		}
		if (nombrevehi.Contains("Harvester")){
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[457];
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("HarvesterICO");
		}
		if (nombrevehi.Contains("Sembrador")){
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[597];
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("TractorSembradorICO");
		}
		if (nombrevehi.Contains("Regador")){
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[601];
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("TractorRegadorICO");
		}
		if (nombrevehi.Contains("Fertilizador")){
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[2890];
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("TractorFertilizadorICO");
		}
		if (nombrevehi.Contains("Four-wheel")){
			tandata.DatosVehiculo.text = VariablesGlobales.TEXT[579];
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("Four-wheelICO");
		}
		if (nombrevehi.Contains("ATV_02Green") || nombrevehi.Contains("QuadG")){
			tandata.DatosVehiculo.text = "QUAD";
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("QuadGreenICO");
		}
		if (nombrevehi.Contains("ATV_02Rosa") || nombrevehi.Contains("QuadP")){
			tandata.DatosVehiculo.text = "QUAD";
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("QuadPinkICO");
		}
		if (nombrevehi.Contains("CyberCar")) {
			tandata.DatosVehiculo.text = "Cyber car";
			tandata.ImagenVehiculo.sprite = Resources.Load<Sprite>("CyberCarICO");
		}
		// The plate text comes from the first Cartel in the vehicle's children. Without one, a
		// dash placeholder is shown.
		if (vehiculito.GetComponentInChildren<Cartel>() != null) {
			string matr = vehiculito.GetComponentInChildren<Cartel>().textocartel.text;
			tandata.Matricula.text = matr;
			Debug.Log("vehiculo con matricula " + matr);
		} else {
			tandata.Matricula.text = "-----";
			Debug.Log("vehiculo sin matricula");
		}

		// PONE EN EL PRIMER BOTON DE LA LISTA PARA EL CONTROLADOR
		if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO) {
			EventSystem.current.SetSelectedGameObject(itemGO); 
			Debug.Log("seleccionado boton " + vehiculito.name);
		}
	}

	public void SeleccionBotonHire(){
		// PONE EN EL PRIMER BOTON PARA EL CONTROLADOR
		EventSystem.current.SetSelectedGameObject(BotonHire); 
	}

	

	/// <summary>
	/// Money is checked first but removed only after the vehicle has been found and moved, so a
	/// name that finds nothing costs nothing.
	/// </summary>
	public void ActivarServicioSOS(){
		bool dineroassistencia = Devdog.InventoryPro.InventoryManager.CanRemoveCurrency(1, (float)precioservicioSOS, true);
        if (!dineroassistencia){
            moduloscomunes.PlaySoundFailed();
			MuestraMensajeDineroInsuficiente();
			Debug.Log("dinero insuficiente para comprar servicio");						
			return;
        }
		GameObject vehi = GameObject.Find(nombrevehiculoparabusquedas);
        if (vehi != null){
			Debug.Log("encontrado vehiculo" + nombrevehiculoparabusquedas);
            // The vehicle must carry both CarTrigger and CarController. Its particles are stopped
            // and its water flag cleared before it is moved.
            vehi.GetComponent<CarTrigger>().DetieneParticulasVehiculo();
            vehi.GetComponent<CarController>().ENELAGUA = false;
			// The vehicle is placed at the current spot and the counter advances, wrapping from 3
			// to 0. Up to three collision checks then each advance the counter again and move the
			// vehicle; after the third it stays put. Example: counter 2 places it at z 24 and
			// leaves 3; if that spot collides, the counter wraps to 0 and the vehicle moves to z
			// 48.
			vehi.transform.position = new Vector3 (-4, 0 , 48-(posicionrecuperacion*12));
			posicionrecuperacion++;
			if (posicionrecuperacion > 3) {
				posicionrecuperacion = 0;
			}
			if (moduloscomunes.DetectaColisionenPuntodeAparicion(vehi,2f)){
				posicionrecuperacion++;
				if (posicionrecuperacion > 3) {
					posicionrecuperacion = 0;
				}
				vehi.transform.position = new Vector3 (-4, 0 , 48-(posicionrecuperacion*12));	
			}
			if (moduloscomunes.DetectaColisionenPuntodeAparicion(vehi,2f)){
				posicionrecuperacion++;
				if (posicionrecuperacion > 3) {
					posicionrecuperacion = 0;
				}
				vehi.transform.position = new Vector3 (-4, 0 , 48-(posicionrecuperacion*12));	
			}
			if (moduloscomunes.DetectaColisionenPuntodeAparicion(vehi,2f)){
				posicionrecuperacion++;
				if (posicionrecuperacion > 3) {
					posicionrecuperacion = 0;
				}
				vehi.transform.position = new Vector3 (-4, 0 , 48-(posicionrecuperacion*12));	
			}
			vehi.transform.eulerAngles = new Vector3(0,0,0);	

			moduloscomunes.CreaAnimalCompradoenMatrizyLoOculta(vehi,true);

			Devdog.InventoryPro.InventoryManager.RemoveCurrency(1, (float)precioservicioSOS);

			moduloscomunes.PlaySoundMonedas();
			MuestraMensajeServicioActivado();
			// BotonPulsado must carry SOSDatosBoton. Its ImagenGrua is shown at once; the rebuild
			// after the 5 second message then recreates all entries.
			BotonPulsado.GetComponent<SOSDatosBoton>().ImagenGrua.SetActive(true);


		} else {
			Debug.Log("NO encontrado vehiculo" + nombrevehiculoparabusquedas);
		}
	}

	/// <summary>
	/// The failure icon is shown without setting mensaje, so the box keeps its last text. The box
	/// hides at 2 s and the SOS window at 2.1 s, just after it.
	/// </summary>
	public void MuestraMensajeNoTienesVehiculos(){
		// sonido de error
		moduloscomunes.PlaySoundFailed();
		imagenOK.SetActive(false);
		imagenFailed.SetActive(true);
		// mensaje a pantalla
		mensajeBOX.SetActive(true);
		// programar ocultar el mensaje
		StartCoroutine(OcultaMensaje(2f));
		// ocultar el menu también y salir...
		StartCoroutine(OcultaMenu(2.1f));
	}

	public void MuestraMensajeDineroInsuficiente(){
		// mensaje a pantalla
		mensajeBOX.SetActive(true);
		imagenOK.SetActive(false);
		imagenFailed.SetActive(true);
		mensaje.text = VariablesGlobales.TEXT[759];
		// programar ocultar el mensaje
		StartCoroutine(OcultaMensaje(2f));
	}

	public void MuestraMensajeServicioActivado(){
		// mensaje a pantalla
		mensajeBOX.SetActive(true);
		imagenOK.SetActive(true);
		imagenFailed.SetActive(false);
		mensaje.text = VariablesGlobales.TEXT[113];
		// programar ocultar el mensaje
		StartCoroutine(OcultaMensaje(5f));

	}

	/// <summary>
	/// Hides the box after tiempo seconds, then rebuilds the whole list through
	/// ActualizaListadoSOS.
	/// </summary>
	IEnumerator OcultaMensaje(float tiempo){
		yield return new WaitForSeconds(tiempo);
		mensajeBOX.SetActive(false);
		ActualizaListadoSOS();

	}

	/// <summary>
	/// VariablesGlobales.VENTANASOS must hold a UIWindow for Hide to be reached.
	/// </summary>
	IEnumerator OcultaMenu(float tiempo){
		yield return new WaitForSeconds(tiempo);
		VariablesGlobales.VENTANASOS.GetComponent<UIWindow>().Hide();
	}

}
