/*
 * Runs the in-game mailbox and several fixed-size object registries, all held in static arrays on
 * VariablesGlobales. ActualizaDatosBuzonDiario turns pending flags, random rolls and the calendar
 * into letter resource names and hands them to CreaCartasenBuzonito. That method staggers them
 * through coroutines into CreaCartaenBuzon, which instantiates the prefab, stamps it with an id
 * and date, opens the mailbox, and records it in the live CARTAS slots and in the CARTASGUARDADAS
 * archive. EliminaCartasLeidas purges read letters, and letters and archive are written to
 * per-game save files whose names start with the two-digit game id. The cloud, tree, emitter and
 * roof registries share one pattern: null every slot, insert into the first null slot, then call a
 * component method on each filled slot.
 */
using UnityEngine;
using Devdog.InventoryPro;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class moduloscomunes : MonoBehaviour {


#region MODULOS COMUNES

	/// <summary>
  	/// CONTROLES SETUP
  	/// </summary>
	public static void ActualizaDatosBuzonDiario() {

		// Everything up to the end of this block is skipped while DIAGAME is 1 or less; the
		// scooter, fainting and calendar letters below are not gated by it.
		if (VariablesGlobales.DIAGAME>1) {			


			// A pending lost-item letter creates the letter and pays RECOMPENSAOBJETOSPERDIDOS
			// into currency 1, then clears the flag so one flag setting pays once.
			if (VariablesGlobales.RECIBIRCARTADEMICHAEL>0) {
				
				CreaCartasenBuzonito ("cartaObjetoPerdido", "", "", "", "");

				Debug.Log ("crea carta de Michael por objeto perdido");

				InventoryManager.AddCurrency (1, (float) VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS);
				Debug.Log ("suma recompensa objeto perdido: " +	VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS);

				VariablesGlobales.RECIBIRCARTADEMICHAEL = 0;
			}

			// RECIBIRCARTADEMARCUS picks one of two letters: 1 for the plot-bought letter, 2 for
			// the plot-built one; either is reset to 0 once sent, and any other value is left
			// untouched.
			if (VariablesGlobales.RECIBIRCARTADEMARCUS == 1) {				
				CreaCartasenBuzonito ("cartaParcelaComprada", "", "", "", "");
				VariablesGlobales.RECIBIRCARTADEMARCUS = 0;
			}

			if (VariablesGlobales.RECIBIRCARTADEMARCUS == 2) {				
				CreaCartasenBuzonito ("cartaParcelaConstruida", "", "", "", "");
				VariablesGlobales.RECIBIRCARTADEMARCUS = 0;
			}



			// At most one random NPC letter per call: each branch rolls a fresh Range(0,4), which
			// is 0 with chance 1/4, and a later branch runs only when earlier rolls failed. So a
			// plain letter comes with chance 1/4, a gift letter 3/4·1/4 = 3/16, a side-quest
			// letter 9/64, and nothing 27/64.
			if (UnityEngine.Random.Range(0,4)==0) {				
				string cartanpcaleatoria = DevuelveCartaAleatoriaNPC();
				CreaCartasenBuzonito ( cartanpcaleatoria,"" , "", "", "");
			} else
			if (UnityEngine.Random.Range(0,4)==0) {
				// Passed as the second argument, so it is created after a two-second delay, later
				// than the zero-delay letters queued elsewhere in this method.
				string cartanpcregaloaleatoria = DevuelveCartaAleatoriaNPCregalo ();
				CreaCartasenBuzonito ("", cartanpcregaloaleatoria, "", "", "");
			}else
			if (UnityEngine.Random.Range(0,4)==0) {
				string cartanpcmisionsecundariaaleatoria = DevuelveCartaAleatoriaNPCmisionsecundaria ();
				CreaCartasenBuzonito ("",cartanpcmisionsecundariaaleatoria, "", "", "");
			} 

		}

		// One letter per setting of the flag, which is cleared right after.
		if (VariablesGlobales.GENERACARTAPORSCOOTER) {

			Debug.Log ("Genera carta por no aparcar scooter");
			CreaCartasenBuzonito ("carta007scooter", "", "", "", "");
			VariablesGlobales.GENERACARTAPORSCOOTER = false;
		}

		// Values 1 and 2 pick the plain or the exhaustion variant; any positive value, including
		// ones above 2 that send nothing, is reset to 0.
		if (VariablesGlobales.GENERACARTAPORDESMAYO>0) {
			
			Debug.Log ("llega a generar carta por desmayo");
			if (VariablesGlobales.GENERACARTAPORDESMAYO==1) {
				CreaCartasenBuzonito ("carta006desmayo", "", "", "", "");
			}
			if (VariablesGlobales.GENERACARTAPORDESMAYO==2) {
				CreaCartasenBuzonito ("carta006desmayocansancio", "", "", "", "");
			}
			VariablesGlobales.GENERACARTAPORDESMAYO = 0;
		} else {
			Debug.Log ("no se genera carta por desmayo");		
		}



		//CARTAS SPECIFIC QUEST
		if (VariablesGlobales.DIAMESGAME==7 && VariablesGlobales.YEARGAME==1) {
			// Only the day 7 letter checks the year; the day 9 and day 23 letters check neither
			// year nor season, so they arrive on those days of every season and year.
			CreaCartasenBuzonito ("cartaNPCPeterDia07StreetMarket", "", "", "", "");
		}
		if (VariablesGlobales.DIAMESGAME==9) {
			CreaCartasenBuzonito ("cartaNPCPeterDia09StreetMarket", "", "", "", "");
		}
		if (VariablesGlobales.DIAMESGAME==23) {
			CreaCartasenBuzonito ("cartaNPCPeterDia23ArtisanMarket", "", "", "", "");
		}

		// First-year script: ESTACIONGAME 1 to 4 picks the season and DIAMESGAME the day; days
		// with no case or an empty case get no scripted letter, and other season values match
		// nothing.
		if (VariablesGlobales.YEARGAME==1) { //primer ano!!!			

			switch (VariablesGlobales.ESTACIONGAME) {
			case 1:		

				switch (VariablesGlobales.DIAMESGAME) {
				case 1:	CreaCartasenBuzonito ("cartaNPCPeterDia01Primavera", "", "", "", "");
					break;
				case 2:
					//CARTA SOLO ESTA VACIA PORQUE VAN A DARTE LAS GRACIAS
						break;
				case 3:	CreaCartasenBuzonito ("cartaNPCRachelDia03Primavera", "", "", "", "");					
					break;
				case 4:	CreaCartasenBuzonito ("cartaNPCEvaDia04Primavera", "", "", "", "");
					break;
				case 5:	CreaCartasenBuzonito ("cartaNPCAnneDia05Primavera", "", "", "", "");
					break;
				// Two letters on this day: the second slot makes Sean's letter appear two seconds
				// after Marcus's.
				case 6:	CreaCartasenBuzonito ("cartaNPCMarcusDia06Primavera", "cartaNPCSeanDia06Primavera", "", "", "");
					break;
				case 7:
					//CARTA SOLO ESTA VACIA PORQUE TIENE CARTITA CON Q ACTIVA QUEST
					break;
				case 8:	CreaCartasenBuzonito ("cartaNPCmisionprincipalMarcusDia08Primavera", "", "", "", "");
					break;
				case 9:
					//CARTA SOLO ESTA VACIA PORQUE TIENE CARTITA CON Q ACTIVA QUEST
					break;
				case 12:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaMaryDia12Primavera", "", "", "", "");
					break;
				case 17:	CreaCartasenBuzonito ("cartaNPCmisionprincipalAnneDia17Primavera", "", "", "", "");
					break;
				case 28:
					CreaCartasenBuzonito ("cartaNPCMatthewDia28Primavera", "", "", "", "");
					break;

				}

				break;
			case 2:

				switch (VariablesGlobales.DIAMESGAME) {
				case 4:	CreaCartasenBuzonito ("cartaNPCEvaDia04Verano", "", "", "", "");
					break;
				case 5:
					break;
				case 6:	CreaCartasenBuzonito ("cartaNPCSeanDia06Verano", "", "", "", "");
					break;
				case 7:
					break;
				case 8:
					CreaCartasenBuzonito ("cartaNPCmisionsecundariaKikoDia08Verano", "", "", "", "");		
					break;
				case 12:
					CreaCartasenBuzonito ("cartaNPCmisionsecundariaSarahDia12Verano", "", "", "", "");
					break;
				case 28:
					CreaCartasenBuzonito ("cartaNPCMatthewDia28Verano", "", "", "", "");						
					break;

				}

				break;
			case 3:

				switch (VariablesGlobales.DIAMESGAME) {
				case 2:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaMaryDia02Fall", "", "", "", "");
					break;
				case 3:
					break;
				case 4:	CreaCartasenBuzonito ("cartaNPCEvaDia04Fall", "", "", "", "");
					break;
				case 5:
					break;
				case 6:	CreaCartasenBuzonito ("cartaNPCSeanDia06Fall", "", "", "", "");
					break;
				case 12:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaAnneDia12Fall", "" , "", "", "");
					break;
				case 17:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaMichaelDia17Fall", "" , "", "", "");
					break;
				case 22:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaEvaDia22Fall", "" , "", "", "");
					break;
				case 28:
					CreaCartasenBuzonito ("cartaNPCMatthewDia28Fall", "", "", "", "");						
					break;

				}

				break;
			case 4:

				switch (VariablesGlobales.DIAMESGAME) {
				case 4:	CreaCartasenBuzonito ("cartaNPCEvaDia04Invierno", "", "", "", "");
					break;
				case 5:
					break;
				case 6:	CreaCartasenBuzonito ("cartaNPCSeanDia06Invierno", "", "", "", "");
					break;
				case 7:
					break;
				case 8:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaSeanDia08Invierno", "", "", "", "");
					break;
				case 12:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaLydiaDia12Invierno", "" , "", "", "");
					break;
				case 22:	CreaCartasenBuzonito ("cartaNPCmisionsecundariaMatthewDia22Invierno", "" , "", "", "");
					break;
				case 28:
					CreaCartasenBuzonito ("cartaNPCMatthewDia28Invierno", "", "", "", "");						
					break;

				}

				break;
			}

		}




	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// </summary>
	private static void CreaCartasenBuzonito(string carta1, string carta2, string carta3, string carta4, string carta5) {

		// Each non-empty name gets its own coroutine delayed 0, 2, 4, 6 or 8 seconds by slot, so
		// letters from one call appear one after another; empty slots are skipped but keep their
		// delay, e.g. only slot 3 filled still waits 4 seconds.
		if (carta1!="") {
			// Coroutines need a MonoBehaviour instance, so the static method runs them on the
			// moduloscomunes component of THISMODULOSCOMUNES, which must be set first.
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine (CreaCartitaenBuzonito (carta1, 0.0f));
			}
				
		if (carta2!="") {
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine (CreaCartitaenBuzonito (carta2, 2.0f));
			}
		if (carta3!="") {
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine (CreaCartitaenBuzonito (carta3, 4.0f));
			}
		if (carta4!="") {
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine (CreaCartitaenBuzonito (carta4, 6.0f));
			}	
		if (carta5!="") {
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine (CreaCartitaenBuzonito (carta5, 8.0f));
			}	

	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// </summary>
	static IEnumerator CreaCartitaenBuzonito(string carta, float segundos) {

		// Even with 0 seconds the yield suspends until a later frame, so no letter is created
		// before CreaCartasenBuzonito returns.
		yield return new WaitForSeconds (segundos);
		CreaCartaenBuzon (carta);
	}



	/// <summary>
  	/// CONTROLES SETUP
  	/// </summary>
	public static void LeerCartaBuzon(int indicematriz) {
			
		// Hands the CARTAS slot index to the letter window's ActualizaMenuCarta component, then
		// plays the letter sound.
		VariablesGlobales.VENTANAcarta.GetComponent<ActualizaMenuCarta> ().ReflejaInfoCartaenMenu (indicematriz);
		PlaySoundCarta ();
	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// este metodo se llama desde el close de la ventana de Menu de carta, usa el campo de la variable global por eficienciad
  	/// </summary>
	public static void EliminaCartaLeida(int a) {

		

		// The name matches the one GuardaCARTA writes: two-digit game id, "-ATRAC", letter id,
		// ".txt"; game 3 and letter 15 give "03-ATRAC15.txt". Slot a must be filled, since the id
		// is read from it.
		string cartabinaria = DevuelvePartida2Digitos () + "-ATRAC" + VariablesGlobales.CARTAS [a].GetComponent<Carta> ().idCARTA.ToString () + ".txt";
		Debug.Log ("carta: " + cartabinaria);
		cartabinaria = pathForDocumentsFile (cartabinaria);
		Debug.Log ("carta: " + cartabinaria);

		// A missing file is not an error; the object is removed either way.
		if (System.IO.File.Exists (cartabinaria)) {			
			System.IO.File.Delete (cartabinaria);
			Debug.Log ("borra fichero de carta guardada porque ya se ha leido: " + cartabinaria);
		}		

		// Clearing the slot at once lets CreaCartaenMatriz reuse it, since Destroy only removes
		// the object at the end of the frame.
		Destroy (VariablesGlobales.CARTAS[a]);
		VariablesGlobales.CARTAS [a] = null;
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// </summary>
	public static void EliminaCartasLeidas() {
		Carta cartita = null;
		// Counts letters that stay in the mailbox; if it is still zero after the loop, the mailbox
		// is closed.
		int tengomascartastodavia = 0;
		// Per letter: unread ones stay; read ones go if they carry no gift (iditemregalo1 of 0 or
		// less) or their items were collected; read gift letters with items uncollected stay until
		// DIAGAME exceeds dialeida+2, so a letter read on day 10 is kept through day 12 and
		// removed on day 13.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTAS; i++) {
			
			if (VariablesGlobales.CARTAS[i]!=null) {
				cartita = VariablesGlobales.CARTAS [i].GetComponent<Carta> ();

				//SI LA CARTA ESTA LEIDA 

				if (cartita.LEIDA==true) {

					//y el objeto no lo has recibido
					if (cartita.itemsrecogidos==false) {

						//y la carta trae un regalo
						if (cartita.iditemregalo1>0) {

							//comprueba que han pasado 2 dias y elimina
							if (VariablesGlobales.DIAGAME > (cartita.dialeida+2)) {
								//ELIMINA CARTA PORQUE YA HA PASADO MAS TIEMPO
								EliminaCartaLeida (i);
							 
							} else {
								//NO HAY PASADO MAS TIEMPO => NO ELIMINA  
								tengomascartastodavia = tengomascartastodavia + 1;
							}
						} else {

							//ELIMINA CARTA SI ES UNA NORMAL Y YA ESTÁ LEIDA 
							EliminaCartaLeida (i);
						}

					} else {
						
						//ELIMINA CARTA SI EL OBJETO DE LA CARTA YA SE HA ENTREGADO
						EliminaCartaLeida (i);
					}
					
				} else {					
					tengomascartastodavia = tengomascartastodavia + 1;
				}
			}
		}

		//SI LLEGA A COMPROBAR TODAS LAS CARTAS Y NO TIENE NINGUNA SIN LEE SE VA
		if (tengomascartastodavia == 0) {

			// Runs only when no letter was kept; a read gift letter still in its grace days counts
			// as kept and holds the mailbox open.
			VariablesGlobales.BUZON.SetActive (false);
			VariablesGlobales.BUZONOBJETO.GetComponent<Buzon>().CierraBuzon();

		}
	}



	/// <summary>
  	/// CONTROLES SETUP
  	/// </summary>
	public static GameObject CreaCartaenBuzon(string carta) {

		Debug.Log ("crea carta nueva: " + carta);

		// An empty or null name yields null without touching the mailbox, which lets callers pass
		// blank slots.
		if (carta == "" || carta == null) {
			return null;
		} else {

			// The name must be a prefab loadable through Resources, and the new object must carry
			// a Carta component, as every step below reads it.
			GameObject cartita = Instantiate (Resources.Load (carta)) as GameObject;

			cartita.GetComponent<Carta> ().nombredelrecurso = carta;
			// Ids come from a global counter, so each letter created gets the next number; the id
			// later names its save files.
			cartita.GetComponent<Carta> ().idCARTA = VariablesGlobales.idCARTA;
			VariablesGlobales.idCARTA = VariablesGlobales.idCARTA + 1;


			cartita.transform.rotation = new Quaternion (0f, 0f, 0f, 0f);
			// Gift packages spawn 1 to 1.8 units further along z from BUZONNUEVACARTA; other
			// letters are jittered by at most 0.1 on x and z. Both rise 0.1 to 0.3 on y.
			if (carta == "cartaNPCpaqueteconregalo") {
				cartita.transform.position = new Vector3 (VariablesGlobales.BUZONNUEVACARTA.transform.position.x + UnityEngine.Random.Range (-0.1f, 0.1f), VariablesGlobales.BUZONNUEVACARTA.transform.position.y + UnityEngine.Random.Range (0.1f, 0.3f), VariablesGlobales.BUZONNUEVACARTA.transform.position.z + UnityEngine.Random.Range (1f, 1.8f));
			} else {
				cartita.transform.position = new Vector3 (VariablesGlobales.BUZONNUEVACARTA.transform.position.x + UnityEngine.Random.Range (-0.1f, 0.1f), VariablesGlobales.BUZONNUEVACARTA.transform.position.y + UnityEngine.Random.Range (0.1f, 0.3f), VariablesGlobales.BUZONNUEVACARTA.transform.position.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			}

			// Stamps the current calendar on the letter: day of month, weekday name, season name
			// and year.
			cartita.GetComponent<Carta> ().diarecepcion = VariablesGlobales.DIAMESGAME;

			string diasemana = DevuelveDiadelaSemana (VariablesGlobales.DIASEMANAGAME);
			cartita.GetComponent<Carta> ().diasemanarecepcion = diasemana;

			string estacion = DevuelveEstacion ();
			cartita.GetComponent<Carta> ().estacionrecepcion = estacion;

			cartita.GetComponent<Carta> ().yearcarta = VariablesGlobales.YEARGAME;

			// Creating any letter shows and opens the mailbox, the reverse of what
			// EliminaCartasLeidas does when it finds nothing left.
			VariablesGlobales.BUZON.SetActive (true);
			VariablesGlobales.BUZONOBJETO.GetComponent<Buzon>().AbreBuzon();

			// Stored in the first free CARTAS slot; when all MAXIMOCARTAS slots are taken the
			// object exists in the scene but is not tracked, saved or purged.
			moduloscomunes.CreaCartaenMatriz (cartita);

			// Archive label, e.g. sender Eva on day 4 of year 1 gives "Eva: 4, <season name> (1)";
			// it is stored beside the resource name in CARTASGUARDADAS.
			string restacartita = cartita.GetComponent<Carta> ().remitente + ": " + VariablesGlobales.DIAMESGAME + ", " + estacion + " (" + VariablesGlobales.YEARGAME + ")";
			CreaCartaenMatrizCartasGuardadas (carta, restacartita);

			return cartita;
		}

	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// INICIALIZA MATRIZ DE NUBES
  	/// </summary>
	public static void InicializaMatrizNubes() {		

		// Nulls every cloud slot; CreaNubeenMatriz then fills them and ActualizaNubesenMatriz
		// walks them.
		for (int i = 0; i < VariablesGlobales.MAXIMONUBES; i++) {			

			VariablesGlobales.NUBES [i] = null;
		}		
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// CREA NUBE EN MATRIZ 
  	/// </summary>
	public static void CreaNubeenMatriz(GameObject nubecita) {
		// Takes the first null slot; with all MAXIMONUBES slots filled the cloud is not
		// registered, and the same object can be registered twice since no check is made.
		for (int i = 0; i < VariablesGlobales.MAXIMONUBES; i++) {

			if (VariablesGlobales.NUBES [i] == null) {				
				VariablesGlobales.NUBES [i] = nubecita;
				break;
			}
		}
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// ACTUALIZA MATRIZ DE NUBES
  	/// </summary>
	public static void ActualizaNubesenMatriz() {
		// Every registered cloud needs an ActualizaNubes component; slots holding destroyed
		// objects compare equal to null in Unity and are skipped.
		for (int i = 0; i < VariablesGlobales.MAXIMONUBES; i++) {

			if (VariablesGlobales.NUBES [i] != null) {				
				VariablesGlobales.NUBES [i].GetComponent<ActualizaNubes>().ActualizaSegunLluvia ();				
			}
		}
	
	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// INICIALIZA MATRIZ DE ARBOLESESTACIONES
  	/// </summary>
	public static void InicializaMatrizArbolesEstaciones() {		

		// Same slot pattern as the clouds, for objects driven by ActualizaEstacion.
		for (int i = 0; i < VariablesGlobales.MAXIMOARBOLESESTACIONES; i++) {			

			VariablesGlobales.ARBOLESESTACIONES [i] = null;
		}		
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// CREA ARBOLESTACION EN MATRIZ 
  	/// </summary>
	public static void CreaArbolEstacionenMatriz(GameObject arbol) {
		// First null slot wins; a full array drops the tree.
		for (int i = 0; i < VariablesGlobales.MAXIMOARBOLESESTACIONES; i++) {

			if (VariablesGlobales.ARBOLESESTACIONES [i] == null) {				
				VariablesGlobales.ARBOLESESTACIONES [i] = arbol;
				break;
			}
		}
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// ACTUALIZA MATRIZ DE ARBOLES
  	/// </summary>
	public static void ActualizaEstacionArbolEstacionenMatriz() {
		for (int i = 0; i < VariablesGlobales.MAXIMOARBOLESESTACIONES; i++) {

			if (VariablesGlobales.ARBOLESESTACIONES [i] != null) {	
				
				// One log line per registered tree before it is switched.
				Debug.Log ("arbol: " + VariablesGlobales.ARBOLESESTACIONES [i].name);
				VariablesGlobales.ARBOLESESTACIONES [i].GetComponent<ActualizaEstacion>().CambiaEstacion ();				
			}
		}

	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// INICIALIZA MATRIZ DE EMISORESESTACIONES
  	/// </summary>
	public static void InicializaMatrizEmisoresEstaciones() {		

		// Emitter slots follow the same reset, insert and walk pattern, shared by the season
		// switch and the stop pass below.
		for (int i = 0; i < VariablesGlobales.MAXIMOEMISORESESTACIONES; i++) {			

			VariablesGlobales.EMISORESESTACIONES [i] = null;
		}		
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// CREA EMISORESTACION EN MATRIZ 
  	/// </summary>
	public static void CreaEmisorEstacionenMatriz(GameObject emisor) {
		// First null slot wins; a full array drops the emitter.
		for (int i = 0; i < VariablesGlobales.MAXIMOEMISORESESTACIONES; i++) {

			if (VariablesGlobales.EMISORESESTACIONES [i] == null) {				
				VariablesGlobales.EMISORESESTACIONES [i] = emisor;
				break;
			}
		}
	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// ACTUALIZA MATRIZ DE EMISORES
  	/// </summary>
	public static void ActualizaEstacionEmisorEstacionenMatriz() {
		for (int i = 0; i < VariablesGlobales.MAXIMOEMISORESESTACIONES; i++) {

			if (VariablesGlobales.EMISORESESTACIONES [i] != null) {				
				VariablesGlobales.EMISORESESTACIONES [i].GetComponent<ActualizaEstacionEmisor>().CambiaEstacion ();				
			}
		}

	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// ACTUALIZA MATRIZ DE EMISORES PARA DETENER EMISORES
  	/// </summary>
	public static void DetieneEstacionEmisorEstacionenMatriz() {
		for (int i = 0; i < VariablesGlobales.MAXIMOEMISORESESTACIONES; i++) {

			if (VariablesGlobales.EMISORESESTACIONES [i] != null) {				
				// Stops every registered emitter through the same ActualizaEstacionEmisor
				// component used for the season switch.
				VariablesGlobales.EMISORESESTACIONES [i].GetComponent<ActualizaEstacionEmisor>().DetieneEmisores ();				
			}
		}

	}



	///TEJADOS 
	///
	/// <summary>
  	/// CONTROLES SETUP
  	/// INICIALIZA MATRIZ DE TEJADOSESTACIONES
  	/// </summary>
	public static void InicializaMatrizTejadosEstaciones() {		

		// Same slot pattern for roofs, which are shown and hidden as a group below.
		for (int i = 0; i < VariablesGlobales.MAXIMOTEJADOSESTACIONES; i++) {			

			VariablesGlobales.TEJADOSESTACIONES [i] = null;
		}		
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// CREA TEJADOESTACION EN MATRIZ 
  	/// </summary>
	public static void CreaTejadoEstacionenMatriz(GameObject tejado) {
		// First null slot wins; a full array drops the roof.
		for (int i = 0; i < VariablesGlobales.MAXIMOTEJADOSESTACIONES; i++) {

			if (VariablesGlobales.TEJADOSESTACIONES [i] == null) {				
				VariablesGlobales.TEJADOSESTACIONES [i] = tejado;
				break;
			}
		}
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// MUESTRA MATRIZ DE TEJADOS
  	/// </summary>
	public static void MuestraTejadosEstacionesenMatriz() {
		// Roofs are activated at once and again by a coroutine two seconds later.
		for (int i = 0; i < VariablesGlobales.MAXIMOTEJADOSESTACIONES; i++) {

			if (VariablesGlobales.TEJADOSESTACIONES [i] != null) {				
				VariablesGlobales.TEJADOSESTACIONES [i].SetActive(true);			
			}
		}

		// The delayed pass sets every registered roof active again, so a roof turned off within
		// those two seconds, for example by OcultaTejadosEstacionesenMatriz, comes back on.
		THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine (MuestraTejadosEstacionesConRetardo());
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// MUESTRA MATRIZ DE TEJADOS CON RETARDO PARA QUE DE TIEMPO A LAS ANIMACIONES
  	/// </summary>
	static IEnumerator MuestraTejadosEstacionesConRetardo() {

		yield return new WaitForSeconds (2.0f);

		for (int i = 0; i < VariablesGlobales.MAXIMOTEJADOSESTACIONES; i++) {

			if (VariablesGlobales.TEJADOSESTACIONES [i] != null) {				
				VariablesGlobales.TEJADOSESTACIONES [i].SetActive (true);			
			}
		}
	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// OCULTA MATRIZ DE TEJADOS
  	/// </summary>
	public static void OcultaTejadosEstacionesenMatriz() {
		// Deactivates roofs but keeps them in their slots, so they can be shown again later.
		for (int i = 0; i < VariablesGlobales.MAXIMOTEJADOSESTACIONES; i++) {

			if (VariablesGlobales.TEJADOSESTACIONES [i] != null) {				
				VariablesGlobales.TEJADOSESTACIONES [i].SetActive(false);			
			}
		}

	}




	/// CARTAS PARA ACTUALIZAR
	/// <summary>
  	/// CONTROLES SETUP
  	/// INICIALIZA MATRIZ DE CARTAS
  	/// </summary>
	public static void InicializaMatrizCartas() {		

		// Only clears the references; letter objects already in the scene are not destroyed.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTAS; i++) {			

			VariablesGlobales.CARTAS [i] = null;
		}		
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// CREA CARTA EN MATRIZ 
  	/// </summary>
	public static void CreaCartaenMatriz(GameObject nuevacarta) {
		// First free slot; filled by CreaCartaenBuzon and freed by EliminaCartaLeida.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTAS; i++) {

			if (VariablesGlobales.CARTAS [i] == null) {				
				VariablesGlobales.CARTAS [i] = nuevacarta;
				break;
			}
		}
	}
	/// <summary>
  	/// CONTROLES SETUP
  	/// SAVE CARTAS EN MATRIZ 
  	/// </summary>
	public static void GuardaMatrizCARTAS() {

		// Writes one binary file per live letter; empty slots are skipped.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTAS; i++) {

			if (VariablesGlobales.CARTAS [i] != null) {					
				GuardaCARTABinary (VariablesGlobales.CARTAS [i]);				
			}
		}
	}



	/// <summary>
  	/// CONTROLES SETUP
  	/// INICIALIZA MATRIZ DE CARTASGUARDADAS
  	/// </summary>
	public static void InicializaMatrizCartasGuardadas() {		

		// The archive is a two-column string table: column 0 holds the resource name, column 1 the
		// sender-and-date label, and an empty column 0 marks a free row.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTASGUARDADAS; i++) {			

			VariablesGlobales.CARTASGUARDADAS [i,0] = "";
			VariablesGlobales.CARTASGUARDADAS [i,1] = "";
		}		
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// CREA CARTAS EN MATRIZ 
  	/// </summary>
	public static void CreaCartaenMatrizCartasGuardadas(string nombrecarta, string fechayremitente) {
		
		// Fills the first row whose name is empty. An empty name writes blanks into that row,
		// leaving it free, so blank records from a save take no space; with no free row the entry
		// is dropped.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTASGUARDADAS; i++) {

			if (VariablesGlobales.CARTASGUARDADAS [i,0] == "") {				
				VariablesGlobales.CARTASGUARDADAS [i,0] = nombrecarta;
				VariablesGlobales.CARTASGUARDADAS [i,1] = fechayremitente;
				break;
			}
		}
	}






	// SAVES Y LOADS
	//SAVING CARTAS START

	/// <summary>
  	/// CONTROLES SETUP
  	/// pasar idpartida a 2 digitos
  	/// </summary>
	public static string DevuelvePartida2Digitos() {

		// Pads game ids below 10 with a leading zero: 3 gives "03", 12 stays "12"; the save file
		// names start with this.
		if (VariablesGlobales.IDPARTIDA < 10) {

			return "0" + VariablesGlobales.IDPARTIDA;
		} else {
			return "" + VariablesGlobales.IDPARTIDA;
		}
		
		
	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// BORRA CARTAGUARDADA
  	/// </summary>
	public static void BorraCARTAGUARDADA(string carta) {
		// Clears only the first row whose name matches, so a letter archived twice needs two
		// calls.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTASGUARDADAS; i++) {
			
			if (VariablesGlobales.CARTASGUARDADAS [i,0].Equals (carta)) {

				VariablesGlobales.CARTASGUARDADAS [i,0] = "";
				VariablesGlobales.CARTASGUARDADAS [i,1] = "";
				break;
			}
		}

	}


	/// <summary>
  	/// CONTROLES SETUP
  	/// GUARDA CARTASGUARDADAS  EN LISTA Y lo llama el boton guardar del menu select
  	/// </summary>
	public static void GuardaCARTASGUARDADAS() {

		// The shared datosficherosave buffer, also filled by GuardaCARTA, is passed through
		// ReiniciaMatrizSave before this save writes into it.
		ReiniciaMatrizSave();
		string filetext = "";
		string fileNAME = DevuelvePartida2Digitos () + "-ATRACSAVED.txt";

		// Field 0 tags the file; LoadCARTASGUARDADAS skips it.
		VariablesGlobales.datosficherosave [0] = "ATRACSAVED";

		int posicion = 1;
		// Row i goes to fields 2i+1 and 2i+2 (row 0 to 1 and 2, row 5 to 11 and 12); the last two
		// archive rows are not written.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTASGUARDADAS-2; i++) {

			//Aqui sé poner la variable directamente para guardar en vez de bajarla a un campo
			VariablesGlobales.datosficherosave [posicion] = VariablesGlobales.CARTASGUARDADAS[i,0];
			VariablesGlobales.datosficherosave [posicion+1] = VariablesGlobales.CARTASGUARDADAS[i,1];

			posicion = posicion + 2;
		}

		// Only the first camposmaximosficherosave fields reach the file, one per line, so rows
		// whose fields lie past that count are not saved, and a value containing a line break
		// would split into two lines.
		for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++) {
			filetext = filetext + VariablesGlobales.datosficherosave [i] + "\n";			
		}
		// Written as "NN-ATRACSAVED.txt", NN being the two-digit game id.
		EscribeStringTexto (fileNAME, filetext);

		Debug.Log (fileNAME + ": " + filetext);
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// LOAD CARTASGUARDADAS- INFO DE FICHERO SAVE EN MATRIZ
  	/// </summary>
	static IEnumerator CoroutineLoadCARTASGUARDADAS() {

		// Waits 0.01 seconds, which also defers the load to a later frame, before calling
		// LoadCARTASGUARDADAS.
		yield return new WaitForSeconds (0.01f);

		LoadCARTASGUARDADAS();
	}

	//para distinguir Load dentro de moduloscomunes
	/// <summary>
  	/// CONTROLES SETUP
  	/// LOAD CARTAS- INFO DE FICHERO SAVE EN MATRIZ
  	/// </summary>
	public static void LoadCARTASGUARDADAS() {
		// Expects datosficherosave to already hold the fields of an ATRACSAVED file in the layout
		// GuardaCARTASGUARDADAS writes.
		Debug.Log ("Load cartas guardadas  "+ VariablesGlobales.datosficherosave [0]);

		//0 SALTADO PORQUE TODOS LOS FICHEROS TIENEN ESTE INDICE PARA IDENTIFICARSE
		int posicion = 1;
		// Reads pairs from fields 1 and 2 onward, mirroring the save loop; rows only go into free
		// archive rows, so entries already present stay and loaded ones are added after them, and
		// calling InicializaMatrizCartasGuardadas first avoids duplicates.
		for (int i = 0; i < VariablesGlobales.MAXIMOCARTASGUARDADAS-2; i++) {

			//Aqui sé poner la variable directamente para guardar en vez de bajarla a un campo
			 CreaCartaenMatrizCartasGuardadas (VariablesGlobales.datosficherosave [posicion], VariablesGlobales.datosficherosave [posicion+1]);

			posicion = posicion + 2;
		}
	}


	//SAVING CARTAS START

	/// <summary>
  	/// CONTROLES SETUP
  	/// GUARDA CARTA- INFO DE GAMEOBJECT EN FICHERO 
  	/// </summary>

	public static void GuardaCARTABinary(GameObject objeto) {

		// Initial capacity only; a MemoryStream made with a capacity grows as needed, so a record
		// longer than 100 bytes still fits.
		int bytes_header = 100;
		// This name has no game-id prefix or extension; GuardaFicheroSaveBinary receives it as is.
		string theFile = "ATRAC" + objeto.GetComponent<Carta>().idCARTA;
        Debug.Log("intenta guardar fichero binario: " + theFile);

		byte[] bytes;

		System.IO.MemoryStream _memStream = new System.IO.MemoryStream(bytes_header);
		
		using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(_memStream)){


			// The order below is the file layout: tag, the Carta fields, then the filler;
			// BinaryWriter writes strings length-prefixed and bools as one byte, so a reader has
			// to take them in exactly this order and type.
			writer.Write("ATRAC");

			Carta CARTITA = objeto.GetComponent<Carta>();
			writer.Write(CARTITA.nombredelrecurso);		
			writer.Write(CARTITA.LEIDA);
			writer.Write(CARTITA.dialeida);
			writer.Write(CARTITA.diarecepcion);
			writer.Write(CARTITA.yearcarta);
			writer.Write(CARTITA.diasemanarecepcion);
			writer.Write(CARTITA.estacionrecepcion);		
			writer.Write(CARTITA.idTextoCarta);		
			writer.Write(CARTITA.remitente);
			writer.Write(CARTITA.tipocarta);
			writer.Write(CARTITA.idquestqueactiva);
			writer.Write(CARTITA.itemsrecogidos);

			writer.Write(CARTITA.idCARTA);
			writer.Write(CARTITA.IDitemregaloalcumplirmision);
			writer.Write(CARTITA.cantidaditemregaloalcumplirmision);

			writer.Write(CARTITA.IDdialogoalcumplirmisionsecundaria);
			writer.Write(CARTITA.idTextoMisionSecundaria);

			writer.Write(CARTITA.NPCNUMERODEITEMS);
			writer.Write(CARTITA.NPCRECOMPENSA);
			writer.Write(CARTITA.NPCDIASDEPLAZO);
			// A letter with no item to deliver writes the int 0 in the item id's place.
			if (CARTITA.NPCitemaentregar != null) {
				
			writer.Write(CARTITA.NPCitemaentregar.ID);
			} else {
				writer.Write(0);
			}
		
			// Fixed filler ends every record: four strings "-", four int zeros, four float zeros
			// and four false bools.
			string campovacia = "-";
			int ceroentero = 0;
			float ceroflotante = 0;
			bool booleano = false;
			writer.Write(campovacia); 
			writer.Write(campovacia); 
			writer.Write(campovacia); 
			writer.Write(campovacia);			

			writer.Write(ceroentero); 
			writer.Write(ceroentero); 
			writer.Write(ceroentero); 
			writer.Write(ceroentero);

			writer.Write(ceroflotante);
			writer.Write(ceroflotante);
			writer.Write(ceroflotante);
			writer.Write(ceroflotante);


			writer.Write(booleano); 
			writer.Write(booleano); 
			writer.Write(booleano); 
			writer.Write(booleano);

			// GetBuffer returns the stream's whole internal array, which can be longer than the
			// bytes written, so the stream itself and the header size are passed along with it.
			bytes = _memStream.GetBuffer();

		    Debug.Log("guardado fichero binario: " + theFile);
			// Saved inside the using block, before the writer is disposed and closes the stream.
			GuardaFicheroSaveBinary (theFile, bytes, _memStream, bytes_header);
		}
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// GUARDA CARTA- INFO DE GAMEOBJECT EN FICHERO 
  	/// </summary>
	public static void GuardaCARTA(GameObject CARTITA) {	

		// Text form of a letter save, written to the same file name EliminaCartaLeida deletes.
		ReiniciaMatrizSave();
		string filetext = "";
		string fileNAME = DevuelvePartida2Digitos () + "-ATRAC" + CARTITA.GetComponent<Carta> ().idCARTA.ToString () + ".txt";

		// Field 0 tags the file as a single letter.
		VariablesGlobales.datosficherosave [0] = "ATRAC";
		Carta cartita = CARTITA.GetComponent<Carta> ();

		// Fields 1 to 21 follow the binary record's order without the filler; bools are saved as
		// "True" or "False", and a missing delivery item as "0".
		VariablesGlobales.datosficherosave [1] = cartita.nombredelrecurso;
		VariablesGlobales.datosficherosave [2] = cartita.LEIDA.ToString ();
		VariablesGlobales.datosficherosave [3] = cartita.dialeida.ToString ();
		VariablesGlobales.datosficherosave [4] = cartita.diarecepcion.ToString ();
		VariablesGlobales.datosficherosave [5] = cartita.yearcarta.ToString ();
		VariablesGlobales.datosficherosave [6] = cartita.diasemanarecepcion;
		VariablesGlobales.datosficherosave [7] = cartita.estacionrecepcion;
		VariablesGlobales.datosficherosave [8] = cartita.idTextoCarta.ToString ();
		VariablesGlobales.datosficherosave [9] = cartita.remitente;
		VariablesGlobales.datosficherosave [10] = cartita.tipocarta.ToString ();
		VariablesGlobales.datosficherosave [11] = cartita.idquestqueactiva.ToString ();
		VariablesGlobales.datosficherosave [12] = cartita.itemsrecogidos.ToString ();
		VariablesGlobales.datosficherosave [13] = cartita.idCARTA.ToString ();
		VariablesGlobales.datosficherosave [14] = cartita.IDitemregaloalcumplirmision.ToString ();
		VariablesGlobales.datosficherosave [15] = cartita.cantidaditemregaloalcumplirmision.ToString ();
		VariablesGlobales.datosficherosave [16] = cartita.IDdialogoalcumplirmisionsecundaria.ToString ();
		VariablesGlobales.datosficherosave [17] = cartita.idTextoMisionSecundaria.ToString ();

		VariablesGlobales.datosficherosave [18] = cartita.NPCNUMERODEITEMS.ToString();
		VariablesGlobales.datosficherosave [19] = cartita.NPCRECOMPENSA.ToString ();
		VariablesGlobales.datosficherosave [20] = cartita.NPCDIASDEPLAZO.ToString ();
		VariablesGlobales.datosficherosave [21] = cartita.NPCitemaentregar != null ? cartita.NPCitemaentregar.ID.ToString () : "0";


		// All camposmaximosficherosave fields are written one per line, so positions past 21 carry
		// whatever the shared buffer holds, and a text field with a line break would shift every
		// later field.
		for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++) {
			filetext = filetext + VariablesGlobales.datosficherosave [i] + "\n";			
		}
		EscribeStringTexto (fileNAME, filetext);

		Debug.Log (fileNAME + ": " + filetext);
	}

	/// <summary>
  	/// CONTROLES SETUP
  	/// LOAD CARTA- INFO DE FICHERO SAVE EN GAMEOBJECT
  	/// </summary>
	static IEnumerator CoroutineLoadCARTA() {

		// Same 0.01-second deferral as the archive loader, here before LoadCARTA.
		yield return new WaitForSeconds (0.01f);

		LoadCARTA();
	}

#endregion MODULOS COMUNES
}
