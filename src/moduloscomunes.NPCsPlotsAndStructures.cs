/*
 * Keeps shared world state for NPCs, house expansions, bought vehicles, structure upgrades and
 * land plots, mostly in fixed-size arrays in VariablesGlobales. Registration methods put a
 * GameObject in the first null slot and drop it silently when the array is full; later passes walk
 * every non-null slot to reset positions, rebuild plots, add up rent or place horses. Purchases
 * check currency through InventoryManager before anything is spawned or changed, and take the
 * money only after the other checks pass. Plots are saved one per file, as a binary record or as a
 * newline-separated text record built in the shared datosficherosave array, and LoadPARCELA reads
 * from that same array, so it must be filled before the call.
 */
using UnityEngine;
using System.Collections;
using System;
using FIMSpace.FLook;
using System.IO;
using Devdog.InventoryPro;
using Devdog.General;
using Devdog.QuestSystemPro;

public partial class moduloscomunes : MonoBehaviour {

//#################################################
//##                   NPCs                      ##
//#################################################

public static void CreaNPCenMatriz(GameObject npc)
	{
	// Stores the NPC in the first empty slot of NPCs. When all MAXIMONPCS slots are taken the NPC
	// is not stored and nothing is logged. Passing the same object twice fills two slots.
	int i;
	for(i=0;i<VariablesGlobales.MAXIMONPCS;i++)
		{	
		if(VariablesGlobales.NPCs[i]==null)
			{
			VariablesGlobales.NPCs[i]=npc;
			// The log reads the NPC component, so npc must carry one; otherwise this throws after
			// the slot is already filled.
			Debug.Log("Crea NPC en matriz: "+npc.GetComponent<NPC>().nombre);
			return;
			}
		}
	}



public static void ActualizaPosicionInicialNPC()
	{
	// Each stored NPC is reset to its start position. The look-at coroutine is started on the
	// THISMODULOSCOMUNES instance because a static method has no MonoBehaviour of its own to run
	// it.
	int i;
	for(i=0;i<VariablesGlobales.MAXIMONPCS;i++)
		{	
		if(VariablesGlobales.NPCs[i]!=null)
			{
			VariablesGlobales.NPCs[i].GetComponent<NPC>().ReiniciaPosicionInicialNPC();
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(EnfocaMiradaenPlayer(VariablesGlobales.NPCs[i]));
			}
		}
	}

public static void ActualizaPosicionInicialNPCVehiculo()
	{
	int i;
	// Vehicles are found by the "Vehiculo" tag, not through an array. Only those with a
	// WaypointCharacter whose ERESunCOCHE is true are reset.
	var postit= GameObject.FindGameObjectsWithTag("Vehiculo");
	for(i=0;i<postit.Length;i++)
		{
		if(postit[i].GetComponent<WaypointCharacter>()!=null && postit[i].GetComponent<WaypointCharacter>().ERESunCOCHE==true)
			{
			Debug.Log("Inicializado vehiculo npc: "+postit[i].name);
			// The NavMeshAgent stays off while the car is stopped and moved to its start-of-day
			// spot, and the waypoint index is reset only after the agent is back on.
			postit[i].GetComponent<WaypointCharacter>().GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=false;
			postit[i].GetComponent<WaypointCharacter>().DetieneTrayectoriaparaReinicioCoche();
			postit[i].GetComponent<WaypointCharacter>().ColocaenPosicionInicioDia();	
			postit[i].GetComponent<WaypointCharacter>().MuestraConductor(false);
			postit[i].GetComponent<WaypointCharacter>().GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
			postit[i].GetComponent<WaypointCharacter>().ReiniciacurrentWaypointIndex();
			Debug.Log("reinicializado vehiculo npc completo");
			}

		}
	
	}

static IEnumerator EnfocaMiradaenPlayer(GameObject esteNPC)
{
// Waits frame by frame until protagonista exists, so NPCs set up before the player still get the
// player as look target.
yield return new WaitWhile(() => VariablesGlobales.protagonista == null);//espera a que aparezca el player en la escena
	// NPCs without an FLookAnimator are skipped.
	if(esteNPC.GetComponent<FLookAnimator>()!=null)
		{
		esteNPC.GetComponent<FIMSpace.FLook.FLookAnimator>().SetLookTarget(VariablesGlobales.protagonista.transform);
		}
}


public static void ActualizaMatrizNPCRegalos()
	{
	int i;
	// semana starts at 20 and grows by 20 only when an NPC's ReiniciaSemanadeRegalos returns true.
	// Example: slot 0 gets 20 and returns true, slot 1 gets 40 and returns false, slot 2 also gets
	// 40.
	float semana=20f;
	for(i=0;i<VariablesGlobales.MAXIMONPCS;i++)
		{	
		if(VariablesGlobales.NPCs[i]!=null && VariablesGlobales.NPCs[i].GetComponent<NPC>().ReiniciaSemanadeRegalos(semana))
			{
			semana+=20f;
			}
		}
	}

public static int DevuelveRegaloAleatorioNPC()
{
int [] coleccionids={10,11,15,17,18,20,22,23,25,28,31,32,34,36,37,39,42,46,48,49};
// Random.Range with int bounds excludes the upper bound, so the index is 0 to 19 and each of the
// 20 ids is equally likely.
int randomIndex = UnityEngine.Random.Range(0, coleccionids.Length);
return coleccionids[randomIndex];
}

public static GameObject DevuelveNPCAleatorioConocidoParaMision(int afinidadminima=0,bool controlarmisionactivada=false)
	{
	// The minimum affinity is divided by the full scale, PUNTOSPORCORAZON times NUMERODECORAZONES,
	// before it is compared with afinidad. The default 0 lets every known NPC through.
	float afinidadmin=afinidadminima/(VariablesGlobales.PUNTOSPORCORAZON*VariablesGlobales.NUMERODECORAZONES);
	// Two passes with the same filter: the first counts candidates, the second returns the
	// randomIndex-th one. Both filters must stay identical, or the second pass can run out and
	// return null.
	int canditadosids=0;
	int i;
	for(i=0;i<VariablesGlobales.MAXIMONPCS;i++)
		{
		if(VariablesGlobales.NPCs[i]!=null && VariablesGlobales.NPCs[i].GetComponent<NPC>().conocido==true && VariablesGlobales.NPCs[i].GetComponent<NPC>().afinidad>=afinidadmin)
			{
			if(controlarmisionactivada)
				{
				// With controlarmisionactivada set, NPCs with either a side or a main mission
				// active are not candidates.
				if(VariablesGlobales.NPCs[i].GetComponent<NPC>().MISIONACTIVADA==false && VariablesGlobales.NPCs[i].GetComponent<NPC>().MISIONPRINCIPALACTIVADA==false)
					{
					canditadosids ++;
					}
				}
			else
				{
				canditadosids ++;
				}
			}
		}
	
	Debug.Log("numero de NPCs conocidos: "+canditadosids);
	// No known NPC meets the filter.
	if(canditadosids==0) return null;	
	// Example: 3 candidates give randomIndex 0, 1 or 2, and the second pass returns when contador
	// reaches it.
	int randomIndex = UnityEngine.Random.Range(0, canditadosids);
	int contador=0;
	for(i=0;i<VariablesGlobales.MAXIMONPCS;i++)
		{
		if(VariablesGlobales.NPCs[i]!=null && VariablesGlobales.NPCs[i].GetComponent<NPC>().conocido==true && VariablesGlobales.NPCs[i].GetComponent<NPC>().afinidad>=afinidadmin)
			{
			if(controlarmisionactivada)
				{
				if(VariablesGlobales.NPCs[i].GetComponent<NPC>().MISIONACTIVADA==false && VariablesGlobales.NPCs[i].GetComponent<NPC>().MISIONPRINCIPALACTIVADA==false)
					{
					// Returns the NPC component's NPCobjecto, not the array slot object itself.
					if(contador==randomIndex) return VariablesGlobales.NPCs[i].GetComponent<NPC>().NPCobjecto;
					contador ++;
					}
				}
			else
				{
				if(contador==randomIndex) return VariablesGlobales.NPCs[i].GetComponent<NPC>().NPCobjecto;
				contador ++;
				}
			}
		}
	
	// Reached only when the second pass counts fewer candidates than the first.
	return null;
	}



//#################################################
//##                    CASA                     ##
//#################################################


public void MuestraAmpliacionCasa()
	{
	// AMPLI "0" or "C" shows no expansion, "U" shows one, "D" two and "T" three. Each state sets
	// all seven objects and skips any missing reference. Any other value changes nothing.
	if(VariablesGlobales.AMPLI=="0" || VariablesGlobales.AMPLI=="C")
		{//normal
		if(ampliacioncasa1!=null) ampliacioncasa1.SetActive(false);
		if(ampliacioncasa2!=null) ampliacioncasa2.SetActive(false);
		if(ampliacioncasa3!=null) ampliacioncasa3.SetActive(false);
		if(ocultaampliacioncasa2BIS!=null) ocultaampliacioncasa2BIS.SetActive(true);
		if(ocultaampliacioncasa1!=null) ocultaampliacioncasa1.SetActive(true);
		if(ocultaampliacioncasa2!=null) ocultaampliacioncasa2.SetActive(false);
		if(ocultaampliacioncasa3!=null) ocultaampliacioncasa3.SetActive(true);
		return;
		}
	if(VariablesGlobales.AMPLI=="U")
		{//ampliacion1 completa
		if(ampliacioncasa1!=null) ampliacioncasa1.SetActive(true);
		if(ampliacioncasa2!=null) ampliacioncasa2.SetActive(false);
		if(ampliacioncasa3!=null) ampliacioncasa3.SetActive(false);
		if(ocultaampliacioncasa2BIS!=null) ocultaampliacioncasa2BIS.SetActive(false);
		if(ocultaampliacioncasa1!=null) ocultaampliacioncasa1.SetActive(false);
		if(ocultaampliacioncasa2!=null) ocultaampliacioncasa2.SetActive(true);
		if(ocultaampliacioncasa3!=null) ocultaampliacioncasa3.SetActive(true);
		return;
		}
	if(VariablesGlobales.AMPLI=="D")
		{//ampliacion1-2 completas
		if(ampliacioncasa1!=null) ampliacioncasa1.SetActive(true);
		if(ampliacioncasa2!=null) ampliacioncasa2.SetActive(true);
		if(ampliacioncasa3!=null) ampliacioncasa3.SetActive(false);
		if(ocultaampliacioncasa2BIS!=null) ocultaampliacioncasa2BIS.SetActive(false);
		if(ocultaampliacioncasa1!=null) ocultaampliacioncasa1.SetActive(false);
		if(ocultaampliacioncasa2!=null) ocultaampliacioncasa2.SetActive(false);
		if(ocultaampliacioncasa3!=null) ocultaampliacioncasa3.SetActive(true);
		return;
		}
	if(VariablesGlobales.AMPLI=="T")
		{//ampliacion1-2-3 completas
		if(ampliacioncasa1!=null) ampliacioncasa1.SetActive(true);
		if(ampliacioncasa2!=null) ampliacioncasa2.SetActive(true);
		if(ampliacioncasa3!=null) ampliacioncasa3.SetActive(true);
		if(ocultaampliacioncasa2BIS!=null) ocultaampliacioncasa2BIS.SetActive(false);
		if(ocultaampliacioncasa1!=null) ocultaampliacioncasa1.SetActive(false);
		if(ocultaampliacioncasa2!=null) ocultaampliacioncasa2.SetActive(false);
		if(ocultaampliacioncasa3!=null) ocultaampliacioncasa3.SetActive(false);
		return;	
		}
	}




public static bool ComprarAmpliacion(int recurso1, int cantidadrecurso1)
	{
	// Money is only checked here, not taken; it is removed together with the materials below. When
	// recurso1 is negative only the money is charged.
	if(InventoryManager.CanRemoveCurrency(1,VariablesGlobales.AMPLIACIONPRECIO,true)==false)
		{
		//no puede comprar la ampliacion (no tiene dinero)
		PlaySoundFailed();
		Debug.Log("dinero insuficiente para comprar ampliacion");
		return false;
		}

	// Taking items and money only in this branch means a material shortfall returns false with
	// nothing removed.
	if(recurso1>-1)
		{	
		if(InventoryManager.GetItemCount((uint)recurso1,true)>=cantidadrecurso1)
			{
			InventoryManager.RemoveItem((uint)recurso1,(uint)cantidadrecurso1,true);
			InventoryManager.RemoveCurrency(1,VariablesGlobales.AMPLIACIONPRECIO);
			PlaySoundMonedas();
			// The log shows AMPLIACIONMODELOID plus one.
			Debug.Log("comprado completo de AMPLIACION "+(VariablesGlobales.AMPLIACIONMODELOID+1));
			}
		else
			{
			//no tiene los materiales necesarios
			PlaySoundFailed();
			return false;
			}
		}
	else
		{
		InventoryManager.RemoveCurrency(1,VariablesGlobales.AMPLIACIONPRECIO);
		PlaySoundMonedas();
		}
	return true;
	}



public static void ComprarVehiculo()
	{
	// Only one vehicle can be bought while the daily counter is above zero.
	if(VariablesGlobales.VEHICULOScompradosHOY>0)
		{
		VariablesGlobales.VENTANACOMPRARVEHICULO.GetComponent<ActualizaMenuComprarVehiculo>().MuestraMensajeNoPuedesComprarMasVehiculosHoy();
		PlaySoundFailed();
		return;
		}	
	
	if(InventoryManager.CanRemoveCurrency(1,VariablesGlobales.VEHICULOPRECIO,true)==false)
		{
		//no puede comprar el vehiculo (no tiene dinero)
		VariablesGlobales.VENTANACOMPRARVEHICULO.GetComponent<ActualizaMenuComprarVehiculo>().MuestraMensajeNoDineroCompraVehiculo();
		PlaySoundFailed();
		return;
		}

	GameObject nuevovehiculo=null;
	// Spawn spots share the static positionzvehiculonuevo. Each use steps z back 8 and wraps to 40
	// below 10, so starting from 40 the spots run 40, 32, 24, 16, then back to 40.
	Vector3 posicion=new Vector3(-4.0f,0,positionzvehiculonuevo);
	positionzvehiculonuevo-=8.0f;
	if(positionzvehiculonuevo<10.0f)positionzvehiculonuevo=40f;

	// Ids 0 to 9 each load a prefab from Resources and give it a fixed base name that
	// RenombraVehiculoNuevo then prefixes.
	switch(VariablesGlobales.VEHICULOMODELOID)
		{
		case 0:
			nuevovehiculo= Instantiate(Resources.Load("Pickup")) as GameObject;
			nuevovehiculo.name="PickUp";
		break;

		case 1:
			nuevovehiculo= Instantiate(Resources.Load("TractorArador")) as GameObject;
			nuevovehiculo.name="TractorArador";
		break;

		case 2:
			nuevovehiculo= Instantiate(Resources.Load("Harvester")) as GameObject;
			nuevovehiculo.name="Harvester";
		break;

		case 3:
			nuevovehiculo= Instantiate(Resources.Load("TractorSembrador")) as GameObject;
			nuevovehiculo.name="TractorSembrador";
		break;

		case 4:
			nuevovehiculo= Instantiate(Resources.Load("TractorRegador")) as GameObject;
			nuevovehiculo.name="TractorRegador";
		break;

		case 5:
			nuevovehiculo= Instantiate(Resources.Load("TractorFertilizador")) as GameObject;
			nuevovehiculo.name="TractorFertilizador";
		break;

		case 6:
			nuevovehiculo= Instantiate(Resources.Load("Four-wheel drive")) as GameObject;
			nuevovehiculo.name="Four-wheel";
		break;

		case 7:
			nuevovehiculo= Instantiate(Resources.Load("ATV_02Green")) as GameObject;
			nuevovehiculo.name="QuadGreen";
		break;

		case 8:
			nuevovehiculo= Instantiate(Resources.Load("ATV_02Rosa")) as GameObject;
			nuevovehiculo.name="QuadPink";
		break;

		case 9:
			nuevovehiculo= Instantiate(Resources.Load("CyberCar")) as GameObject;
			nuevovehiculo.name="CyberCar";
		break;
		}	

	// Renaming comes before registering, so the array holds the prefixed name.
	RenombraVehiculoNuevo(nuevovehiculo);
	nuevovehiculo.transform.position=posicion;//evita que aparezca en el suelo mientras lo creas en la matriz
	CreaAnimalCompradoenMatrizyLoOculta(nuevovehiculo,true);
	
	// Money is taken and the daily counter raised once the vehicle exists, before the spawn spot
	// is checked for overlaps.
	InventoryManager.RemoveCurrency(1,VariablesGlobales.VEHICULOPRECIO);
	PlaySoundMonedas();
	VariablesGlobales.VENTANACOMPRARVEHICULO.GetComponent<ActualizaMenuComprarVehiculo>().MuestraMensajeVehiculoComprado();
	VariablesGlobales.VEHICULOScompradosHOY++;
	
	// Up to three retries, each moving the vehicle to the next spot in the 8-unit cycle. If the
	// third spot is also blocked the vehicle stays there.
	if(DetectaColisionenPuntodeAparicion(nuevovehiculo,2.0f))//si hay colisión cambia la posición el nuevo vehículo
		{///para que no aparezca encima de otro
		positionzvehiculonuevo-=8.0f;
		if(positionzvehiculonuevo<10.0f)positionzvehiculonuevo=40f;
		nuevovehiculo.transform.position=new Vector3(-4.0f,0,positionzvehiculonuevo);
		}
	if(DetectaColisionenPuntodeAparicion(nuevovehiculo,2.0f))//si hay colisión cambia la posición el nuevo vehículo
		{///para que no aparezca encima de otro
		positionzvehiculonuevo-=8.0f;
		if(positionzvehiculonuevo<10.0f)positionzvehiculonuevo=40f;
		nuevovehiculo.transform.position=new Vector3(-4.0f,0,positionzvehiculonuevo);
		}
	if(DetectaColisionenPuntodeAparicion(nuevovehiculo,2.0f))//si hay colisión cambia la posición el nuevo vehículo
		{///para que no aparezca encima de otro
		positionzvehiculonuevo-=8.0f;
		if(positionzvehiculonuevo<10.0f)positionzvehiculonuevo=40f;
		nuevovehiculo.transform.position=new Vector3(-4.0f,0,positionzvehiculonuevo);
		}
	Debug.Log("comprado completo de vehiculo "+nuevovehiculo.name);
	}


public static void RenombraVehiculoNuevo(GameObject mivehiculo)
	{		
	//evitar duplicidad si compra varias veces el mismo vehiculo
	string myidpartida="";
	// The game id is padded to two characters, e.g. 7 gives "07" and 12 gives "12". A new name
	// looks like "07-<idobjeto>-PickUp", and idobjeto goes up by one for every rename.
	if(VariablesGlobales.IDPARTIDA<10)
		{
		myidpartida="0"+VariablesGlobales.IDPARTIDA.ToString();
		}
	else
		{
		myidpartida=""+VariablesGlobales.IDPARTIDA;
		}	
	// A name that already starts with the game id is left alone, so repeated calls do not stack
	// prefixes. Substring(0,2) throws on names shorter than two characters.
	if(mivehiculo.name.Substring(0,2)!=myidpartida)
		{
		mivehiculo.name=myidpartida+"-"+VariablesGlobales.idobjeto+"-"+mivehiculo.name;
		VariablesGlobales.idobjeto++;
		Debug.Log("Renombrado vehiculo comprado: "+mivehiculo.name);
		}
	else
		{
		Debug.Log("evita duplicidad de vehiculo "+mivehiculo.name);
		}
	}


//#################################################
//##                ESTRUCTURAS                  ##
//#################################################

public static void ComprarMejoraEstructura()
	{
	// The MejoraEstructura on the active trigger object does the purchase. This only logs the
	// result.
	if(VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().ComprarMejoraEstructura())
		{
		Debug.Log("comprada mejora "+VariablesGlobales.ActivaTriggerGameObject.name);
		}
	else
		{
		Debug.Log("NO puedes comprar mejora "+VariablesGlobales.ActivaTriggerGameObject.name);
		}	

	}	



//#################################################
//##                 PARCELAS                    ##
//#################################################

public static void ComprarParcela()
	{
	// The selected trigger object becomes PARCELAactiva before buying, so it stays set even when
	// the purchase fails. The coin sound plays only on success.
	VariablesGlobales.PARCELAactiva=VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
	if(VariablesGlobales.PARCELAactiva.GetComponent<Parcela>().ComprarParcela())
		{
		PlaySoundMonedas();
		Debug.Log("comprada parcela "+VariablesGlobales.PARCELAactiva.name);
		}
	else
		{
		Debug.Log("NO puedes comprar parcela "+VariablesGlobales.PARCELAactiva.name);
		}	
	}	



//#################################################
//##     F I C H E R O S                         ##
//#################################################


void InicializaMatrizPARCELAS()
	{
	int i;
	// Clears every plot slot so CreaPARCELAenMatriz starts filling from index 0.
	for(i=0;i<VariablesGlobales.MAXIMOPARCELAS;i++)VariablesGlobales.PARCELAS[i]=null;
	}



public static void CreaPARCELAenMatriz(GameObject parcela)
	{
	// Same first-free-slot rule as the NPC array: a full array drops the plot without a log.
	int i;
	for(i=0;i<VariablesGlobales.MAXIMOPARCELAS;i++)
		{	
		if(VariablesGlobales.PARCELAS[i]==null)
			{
			VariablesGlobales.PARCELAS[i]=parcela;
			Debug.Log("Crea PARCELA en matriz: "+parcela.GetComponent<Parcela>().PARCELAobjecto.name);
			return;
			}
		}
	}


public static void ActualizaPARCELAS()
	{
	int i;
	for(i=0;i<VariablesGlobales.MAXIMOPARCELAS;i++)
		{	
		// Plots with ESTADO of 0 or more are rebuilt; negative states such as -1 are skipped.
		if(VariablesGlobales.PARCELAS[i]!=null && VariablesGlobales.PARCELAS[i].GetComponent<Parcela>().ESTADO>=0)
			{
			VariablesGlobales.PARCELAS[i].GetComponent<Parcela>().ConstruyeParcela();
			}
		}
	}


public static int DevuelveAlquilerPARCELAS()
	{
	int i,sumaalquiler=0;
	for(i=0;i<VariablesGlobales.MAXIMOPARCELAS;i++)
		{	
		// Only plots in state 8 add rent. Example: two plots in state 8 earning 150 each return
		// 300.
		if(VariablesGlobales.PARCELAS[i]!=null && VariablesGlobales.PARCELAS[i].GetComponent<Parcela>().ESTADO==8)
			{
			sumaalquiler+=VariablesGlobales.PARCELAS[i].GetComponent<Parcela>().beneficiosalquiler;
			}
		}
	return sumaalquiler;
	}



public static void GuardaMatrizPARCELAS()
	{
	int i;
	for(i=0;i<VariablesGlobales.MAXIMOPARCELAS;i++)
		{	
		if(VariablesGlobales.PARCELAS[i]!=null)
			{
			GuardaPARCELABinary(VariablesGlobales.PARCELAS[i]);
			}
		}
	}

/// <summary>
/// Writes a fixed sequence: the "ALECRAP" header, the two-character plot id, ESTADO, MODELOcasa,
/// diaultimopago, idmodelocasa, beneficiosalquiler, then four "-" strings, four int zeros, four
/// float zeros and four false bools as spare fields. A reader must take them back in the same order
/// and types.
/// </summary>
public static void GuardaPARCELABinary(GameObject objeto)
	{
	byte[] bytes;
	// 100 is only the starting capacity; MemoryStream grows past it as needed.
	int bufferSize = 100;
	MemoryStream bStream = new MemoryStream(bufferSize);
	// The file name and the stored id both use the first two characters of the object's name.
	string filename="ALECRAP"+objeto.name.Substring(0,2);
	Debug.Log("intenta guardar fichero binario: "+filename);
	using (var writer = new BinaryWriter(bStream))
		{
		writer.Write("ALECRAP");
		writer.Write(objeto.name.Substring(0,2));
		writer.Write(objeto.GetComponent<Parcela>().ESTADO);
		writer.Write(objeto.GetComponent<Parcela>().MODELOcasa);
  	        writer.Write(objeto.GetComponent<Parcela>().diaultimopago);
		writer.Write(objeto.GetComponent<Parcela>().idmodelocasa);
		writer.Write(objeto.GetComponent<Parcela>().beneficiosalquiler);

		string textresguardo="-";
		int intresguardo=0;
		float floatresguardo=0;
		bool boolresguardo=false;
		writer.Write(textresguardo);///resguardos
		writer.Write(textresguardo);///resguardos
		writer.Write(textresguardo);///resguardos
		writer.Write(textresguardo);///resguardos
		writer.Write(intresguardo);///resguardos
		writer.Write(intresguardo);///resguardos
		writer.Write(intresguardo);///resguardos
		writer.Write(intresguardo);///resguardos

		writer.Write(floatresguardo);///resguardos
		writer.Write(floatresguardo);///resguardos
		writer.Write(floatresguardo);///resguardos
		writer.Write(floatresguardo);///resguardos

		writer.Write(boolresguardo);///resguardos
		writer.Write(boolresguardo);///resguardos
		writer.Write(boolresguardo);///resguardos
		writer.Write(boolresguardo);///resguardos


		// GetBuffer returns the whole backing array, which can be longer than the bytes written,
		// so the stream and buffer size are passed along too.
		bytes = bStream.GetBuffer();
		Debug.Log("guardado fichero binario: "+filename);
		GuardaFicheroSaveBinary(filename,bytes,bStream,bufferSize);

		bStream.Close();
		}
	}

	

public static void GuardaPARCELA(GameObject PARCELITA)
	{
	// The shared save array is reset first; fields 0 to 6 are set here and any later field up to
	// camposmaximosficherosave keeps its reset value.
	ReiniciaMatrizSave();

	//Esta función graba los datos de la parcela
	string mitexto="";
	string nombrefichero1="";
	string numeroficheroid="";

	if(VariablesGlobales.IDPARTIDA<10)
		{
		numeroficheroid="0"+VariablesGlobales.IDPARTIDA.ToString();
		}
	else
		{
		numeroficheroid=""+VariablesGlobales.IDPARTIDA;
		}
	// Example: game 3 and a plot named "05..." give "03-ALECRAP05.txt".
	nombrefichero1=numeroficheroid+"-ALECRAP"+PARCELITA.name.Substring(0,2)+".txt";

	VariablesGlobales.datosficherosave[0]="ALECRAP";
	VariablesGlobales.datosficherosave[1]=PARCELITA.name.Substring(0,2);
	VariablesGlobales.datosficherosave[2]=PARCELITA.GetComponent<Parcela>().ESTADO.ToString();
	VariablesGlobales.datosficherosave[3]=PARCELITA.GetComponent<Parcela>().MODELOcasa;
	VariablesGlobales.datosficherosave[4]=PARCELITA.GetComponent<Parcela>().diaultimopago.ToString();
	VariablesGlobales.datosficherosave[5]=PARCELITA.GetComponent<Parcela>().idmodelocasa.ToString();
	VariablesGlobales.datosficherosave[6]=PARCELITA.GetComponent<Parcela>().beneficiosalquiler.ToString();

	// One field per line, in the index order that LoadPARCELA reads back.
	for(int i=0;i<VariablesGlobales.camposmaximosficherosave;i++)
		{
		mitexto+=VariablesGlobales.datosficherosave[i].ToString()+"\n";
		}
	
	EscribeStringTexto(nombrefichero1,mitexto);
	Debug.Log(nombrefichero1+": "+mitexto);	
	}
	

public static void LoadPARCELA()
	{
	GameObject parcela;
	// The scene object is found by name, e.g. id "05" looks up "05PARCELAENVENTA".
	string clave1=VariablesGlobales.datosficherosave[1]+"PARCELAENVENTA";
	Debug.Log("intenta cargar PARCELA "+clave1);
	parcela=GameObject.Find(clave1);
	if(parcela!=null)
		{
		// int.Parse throws if a stored field is not a number.
		parcela.GetComponent<Parcela>().ESTADO=int.Parse(VariablesGlobales.datosficherosave[2]);
		parcela.GetComponent<Parcela>().MODELOcasa=VariablesGlobales.datosficherosave[3];
		parcela.GetComponent<Parcela>().diaultimopago=int.Parse(VariablesGlobales.datosficherosave[4]);
		parcela.GetComponent<Parcela>().idmodelocasa=int.Parse(VariablesGlobales.datosficherosave[5]);
		// A record without a rent value gets 150 when the plot is in any state above -1; a plot at
		// -1 keeps its current rent.
		if(VariablesGlobales.datosficherosave[6]!="" && VariablesGlobales.datosficherosave[6]!=null)
			{
			parcela.GetComponent<Parcela>().beneficiosalquiler=int.Parse(VariablesGlobales.datosficherosave[6]);
			}
		else
			{
			if(parcela.GetComponent<Parcela>().ESTADO>-1)
				{
				parcela.GetComponent<Parcela>().beneficiosalquiler=150;
				}
			}


		if(parcela.GetComponent<Parcela>().ESTADO>-1)
			{
			// ESTADO is lowered by one before ConstruyeParcela, so a stored 3 is rebuilt from 2.
			parcela.GetComponent<Parcela>().ESTADO=parcela.GetComponent<Parcela>().ESTADO-1;
			parcela.GetComponent<Parcela>().ConstruyeParcela();
			}
		Debug.Log("cargada Parcela "+parcela.name);
		return;
		}
	else
		{
		// A plot missing from the scene is only logged; nothing is created for it.
		Debug.Log("ERROR CARGANDO Parcela: "+VariablesGlobales.datosficherosave[1]+" ------------------------------------");
		}

	}
	

//--------------------

public static void CambiaColorCofre(int idcolor)
	{
	// Ids 0 to 18 pick a colour; any other id leaves white.
	Color micolor=Color.white;
	switch(idcolor)
		{	
		case 0://azul
			micolor=new Color(0.4f,0.6f,0.9f,1f);
		break;

		case 1://rosa
			micolor=new Color(0.95f,0.5f,0.5f,1f);
		break;

		case 2://rojo
			micolor=new Color(0.85f,0.3f,0.3f,1f);
		break;

		case 3://rojo intenso
			micolor=new Color(0.87f,0.07f,0.07f,1f);
		break;

		case 4://naranja claro
			micolor=new Color(0.95f,0.78f,0.45f,1f);
		break;

		case 5://natural
			// The three-argument constructor leaves alpha at 1, like the other cases.
			micolor=new Color(0.66f,0.423f,0.221f);
		break;

		case 6://magenta
			micolor=new Color(0.95f,0.6f,0.8f,1f);
		break;

		case 7://fucsia
			micolor=new Color(0.95f,0.4f,0.8f,1f);
		break;

		case 8://magenta intenso
			micolor=new Color(1f,0f,0.8f,1f);
		break;

		case 9://purpura
			micolor=new Color(0.62f,0.35f,0.9f,1f);
		break;

		case 10://indigo
			micolor=new Color(0.5f,0.45f,0.95f,1f);
		break;

		case 11://cyan
			micolor=new Color(0.65f,0.98f,0.95f,1f);
		break;	

		case 12://verde oscuro
			micolor=new Color(0.26f,0.55f,0.32f,1f);
		break;

		case 13://verde claro
			micolor=new Color(0.6f,0.95f,0.5f,1f);
		break;

		case 14://limon
			micolor=new Color(0.8f,0.96f,0.55f,1f);
		break;

		case 15://negro
			micolor=new Color(0f,0f,0f,1f);
		break;

		case 16://gris oscuro
			micolor=new Color(0.6f,0.6f,0.6f,1f);
		break;

		case 17://gris claro
			micolor=new Color(0.75f,0.75f,0.75f,1f);
		break;

		case 18://blanco
			micolor=new Color(1f,1f,1f,1f);
		break;

		}
	// The colour goes to the ColoreaObjeto on the parent of the selected trigger object, which
	// must have one.
	VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponent<ColoreaObjeto>().CambiaColorObjeto(micolor);		
	}





//#################################################
//##                ESTRUCTURAS                  ##
//#################################################

void InicializaMatrizEstructuras()
	{
	int i;
	// estructuras and estructurastipo are parallel: the same index links an object to its type
	// string.
	for(i=0;i<VariablesGlobales.maximasestructurasposibles;i++)
		{
		VariablesGlobales.estructuras[i]=null;
		VariablesGlobales.estructurastipo[i]="";
		}
	}




public static void CreaEstructuraenMatriz(GameObject estruct, string tipoestruct)
	{
	int i;
	// Both arrays are written at the same index so the pair stays in step; a full array drops the
	// structure.
	for(i=0;i<VariablesGlobales.maximasestructurasposibles;i++)
		{	
		if(VariablesGlobales.estructuras[i]==null)
			{
			VariablesGlobales.estructuras[i]=estruct;
			VariablesGlobales.estructurastipo[i]=tipoestruct;
			Debug.Log("Crea estructura en matriz "+estruct+" - "+tipoestruct);
			return;
			}
		}
	}




public static void LiberaSlotsEstructuras()
	{
	int i;
	for(i=0;i<VariablesGlobales.maximasestructurasposibles;i++)
		{	
		// Every structure with a Gallinero, including its feeder and drinker Alimentador when set,
		// has its slots and sub-slots reinitialised.
		if(VariablesGlobales.estructuras[i]!=null && VariablesGlobales.estructuras[i].GetComponent<Gallinero>()!=null)
			{
			VariablesGlobales.estructuras[i].GetComponent<Gallinero>().InicializaSlotsySubSlots();

			if(VariablesGlobales.estructuras[i].GetComponent<Gallinero>().comedero!=null)
				{
				VariablesGlobales.estructuras[i].GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().InicializaSlotsySubSlots();
				}
			
			if(VariablesGlobales.estructuras[i].GetComponent<Gallinero>().bebedero!=null)
				{
				VariablesGlobales.estructuras[i].GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().InicializaSlotsySubSlots();
				}
			}
		}
	}




public static void PosicionaCaballosenEstablos()
	{
	int i;
	for(i=0;i<VariablesGlobales.maximasestructurasposibles;i++)
		{	
		// The type must equal "STABLE" exactly, and that structure must carry a Gallinero
		// component.
		if(VariablesGlobales.estructuras[i]!=null && VariablesGlobales.estructurastipo[i]=="STABLE")
			{
			Debug.Log("encuentra establo - mira si tiene un caballo");
			VariablesGlobales.estructuras[i].GetComponent<Gallinero>().PosicionaCaballoenEstablo();
			}
		}
	}




}
