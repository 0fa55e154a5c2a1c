/*
 * Writes placed structures (chests, beehives, vehicles, craft machines, animal houses,
 * greenhouses) into the shared string array VariablesGlobales.datosficherosave and rebuilds them
 * from it. Save methods put a type tag in slot 0, call SaveNameandTransform, then write their own
 * fields from slot 11 upward. Load methods read the same slots back: they instantiate a Resources
 * prefab or find an existing scene object, usually set CARGADO, call LoadNameandTransform, restore
 * fields and hide any "preview" child. Many loads run through short-delay coroutines started on
 * THISMODULOSCOMUNES, so the shared array must still hold the right record when each delayed load
 * actually runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using TMPro;
using Devdog.InventoryPro;
using Devdog.General;
using UnityEngine.AI;
using System;
using UnityEngine.SceneManagement;



public partial class moduloscomunes : MonoBehaviour
{

	/// <summary>
	/// Rebuilds a chest from the current record. Slot 11 holds its colour string, which is applied
	/// one second later by PintaChest.
	/// </summary>
	public static void LoadCHEST()
	{
		Debug.Log("Load CHEST");
		GameObject tmpobj = (GameObject)Instantiate(Resources.Load("Chest")) as GameObject;
		if (tmpobj != null)
		{
			// CARGADO is set on the child Chest component before the name and transform from the
			// record are applied.
			tmpobj.GetComponentInChildren<Chest>().CARGADO = true;

			LoadNameandTransform(tmpobj, false);

			// Child 0 and the item collection take their names from the root name just restored by
			// LoadNameandTransform. For example, root "Chest12" gives child "Chest12" and
			// collection "Chest12t".
			tmpobj.transform.GetChild(0).gameObject.name = tmpobj.name;
			tmpobj.GetComponentInChildren<ItemCollectionBase>().collectionName = tmpobj.name + "t";

			CopiaColeccionChestaColeccionChestTemporal(tmpobj.name);
			Debug.Log(tmpobj.name + " - " + tmpobj.GetComponentInChildren<ItemCollectionBase>());

			RemovePreviewFromEBS(tmpobj);

			// The method is static, so the coroutine is started on the THISMODULOSCOMUNES
			// instance, which must exist when a chest is loaded.
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(PintaChest(tmpobj, VariablesGlobales.datosficherosave[11]));

			Debug.Log("cargada coleccion " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO Chest: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");

	}

	/// <summary>
	/// Waits one second, then parses the colour with ColorUtility.TryParseHtmlString, which accepts
	/// forms such as "#FF0000", "#FF000080" or "red". If parsing fails, the colour is only logged
	/// and the object keeps its current colour.
	/// </summary>
	static IEnumerator PintaChest(GameObject objeto, string coloret)
	{
		yield return new WaitForSeconds(1.0f);
		Debug.Log("color de chest: " + coloret);
		Color convertido;
		if (ColorUtility.TryParseHtmlString(coloret, out convertido))
		{
			objeto.GetComponent<ColoreaObjeto>().CambiaColorObjeto(convertido);
		}
		else { Debug.Log("color chest no convertido " + convertido); }
	}

	/// <summary>
	/// Transform.Find with a plain name searches direct children only. A matching "preview" child
	/// is deactivated, not destroyed, and an object without one is left unchanged.
	/// </summary>
	public static void RemovePreviewFromEBS(GameObject objeto)
	{
		//ELIMINA LOS PREVIEWS DE EBS
		Transform hijoACoger = objeto.transform.Find("preview");
		if (hijoACoger != null)
		{
			hijoACoger.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Slot 11 holds the bee count and slot 12 the production percentage. LoadBEEHIVE reads both
	/// back with FloatParseConComa.
	/// </summary>
	public static void SaveBEEHIVE(GameObject objeto)
	{
		VariablesGlobales.datosficherosave[0] = "BEEHIVE";
		SaveNameandTransform(objeto);
		VariablesGlobales.datosficherosave[11] = objeto.GetComponentInChildren<ColmenadeAbejasTrigger>().abejas.ToString();
		VariablesGlobales.datosficherosave[12] = objeto.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion.ToString();
		Debug.Log("guardado Beehive " + objeto.name);

	}

	/// <summary>
	/// The 0.01 s delay means LoadBEEHIVE reads datosficherosave when the coroutine resumes, not
	/// when it was started.
	/// </summary>
	static IEnumerator CoroutineLoadBEEHIVE()
	{
		yield return new WaitForSeconds(0.01f);
		LoadBEEHIVE();
	}

	public static void LoadBEEHIVE()
	{
		Debug.Log("Load BEEHIVE");
		GameObject tmpobj = (GameObject)Instantiate(Resources.Load("Beehive")) as GameObject;
		if (tmpobj != null)
		{
			tmpobj.GetComponentInChildren<ColmenadeAbejasTrigger>().CARGADO = true;

			LoadNameandTransform(tmpobj, false);

			tmpobj.transform.GetChild(0).gameObject.name = tmpobj.name;
			// Both values are written to the ColmenadeAbejasTrigger found in the children, the
			// same component the save reads from.
			tmpobj.GetComponentInChildren<ColmenadeAbejasTrigger>().abejas = FloatParseConComa(VariablesGlobales.datosficherosave[11]);
			tmpobj.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion = FloatParseConComa(VariablesGlobales.datosficherosave[12]);

			RemovePreviewFromEBS(tmpobj);

			Debug.Log("cargado BEEHIVE " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO BEEHIVE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}

	/// <summary>
	/// Defers LoadVehicle by 0.01 s. Only the name is captured; the other slots are read from the
	/// shared array when the delay ends.
	/// </summary>
	static IEnumerator CoroutineLoadVehicle(string nombrevehicle)
	{
		yield return new WaitForSeconds(0.01f);
		LoadVehicle(nombrevehicle);
	}

	/// <summary>
	/// Picks the prefab by substring tests on the saved vehicle name. For example, "ATV_02Rosa_4"
	/// and "QuadPink1" both load "ATV_02Rosa", and "PickUp3" loads "Pickup". If no test matches,
	/// tmpobj stays null and only the error is logged.
	/// </summary>
	public static void LoadVehicle(string nombrevehicle)
	{
		Debug.Log("Load VEHICLE: " + nombrevehicle);

		GameObject tmpobj = null;

		// The tests are separate ifs, not else-ifs, so a name matching several of them
		// instantiates a prefab for each, and tmpobj ends up as the last one.
		if (nombrevehicle.Contains("Pickup") || nombrevehicle.Contains("PickUp"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("Pickup")) as GameObject;
		}

		if (nombrevehicle.Contains("Arador"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("TractorArador")) as GameObject;
		}

		if (nombrevehicle.Contains("Harvester"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("Harvester")) as GameObject;
		}

		if (nombrevehicle.Contains("Sembrador"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("TractorSembrador")) as GameObject;
		}

		if (nombrevehicle.Contains("Regador"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("TractorRegador")) as GameObject;
		}

		if (nombrevehicle.Contains("Four-wheel"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("Four-wheel drive")) as GameObject;
		}

		if (nombrevehicle.Contains("Fertilizador"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("TractorFertilizador")) as GameObject;
		}

		if (nombrevehicle.Contains("QuadGreen") || nombrevehicle.Contains("ATV_02Green"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("ATV_02Green")) as GameObject;
		}

		if (nombrevehicle.Contains("QuadPink") || nombrevehicle.Contains("ATV_02Rosa"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("ATV_02Rosa")) as GameObject;
		}
		if (nombrevehicle.Contains("CyberCar"))
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("CyberCar")) as GameObject;
		}

		if (tmpobj != null)
		{

			LoadNameandTransform(tmpobj, false);
			// Slot 11 is the plate text. It goes to textocartel and, when assigned, to
			// textocartel2. Vehicles without a Cartel in their hierarchy skip this step.
			if (tmpobj.GetComponentInChildren<Cartel>() != null)
			{
				tmpobj.GetComponentInChildren<Cartel>().textocartel.text = VariablesGlobales.datosficherosave[11];
				if (tmpobj.GetComponentInChildren<Cartel>().textocartel2 != null)
				{
					tmpobj.GetComponentInChildren<Cartel>().textocartel2.text = VariablesGlobales.datosficherosave[11];
				}
				Debug.Log("vehiculo con matrícula: " + VariablesGlobales.datosficherosave[11]);
			}
			else
			{
				Debug.Log("vehiculo no tiene matrícula");
			}

			// CarTrigger is looked up on the root only. Slots 13 (seed id) and 14 (seed count) are
			// parsed only when non-empty, so such records keep the prefab defaults. Int32.Parse
			// throws on any non-numeric text.
			if (tmpobj.GetComponent<CarTrigger>() != null)
			{
				if (VariablesGlobales.datosficherosave[13] != null && VariablesGlobales.datosficherosave[13] != "")
				{ tmpobj.GetComponent<CarTrigger>().idSEMILLA = Int32.Parse(VariablesGlobales.datosficherosave[13]); }

				if (VariablesGlobales.datosficherosave[14] != null && VariablesGlobales.datosficherosave[14] != "") { tmpobj.GetComponent<CarTrigger>().cantidadSEMILLAS = Int32.Parse(VariablesGlobales.datosficherosave[14]); }
			}

			Debug.Log("cargado VEHICLE " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO VEHICLE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}

	/// <summary>
	/// Waits three seconds before loading. The machine must already exist in the scene with the
	/// CraftMachine tag by then, because LoadCraftMachine only searches and never instantiates.
	/// </summary>
	static IEnumerator CoroutineLoadCraftMachine(string filename)
	{
		Debug.Log("Intento de cargar CraftMachine " + filename);
		yield return new WaitForSeconds(3.0f);
		Debug.Log("Intento de cargar CraftMachine " + filename);
		LoadCraftMachine(filename);
	}

	/// <summary>
	/// Spawns the finished item of a craft machine record. Returns true only when the item is
	/// created. Slot 12 is the item id ("0" means none) and slot 11 the crafting day.
	/// </summary>
	public static bool LoadItemCrafteadoenCraftMachine()
	{
		string idItem = VariablesGlobales.datosficherosave[12];
		Debug.Log("Load item crafteado en CraftMachine id: " + idItem);
		if (idItem == "0")
		{
			Debug.Log("No crea item crafteado en CaftMachine id: " + idItem);
			return false;
		}

		int diacheck = Int32.Parse(VariablesGlobales.datosficherosave[11]);
		Debug.Log("dia de crafteo " + diacheck + " hoy es dia " + VariablesGlobales.DIAGAME);
		bool crear = false;
		//Se comprobará si el fichero tiene algo un dia de diferencia con hoy, En ese caso se carga
		if (diacheck == VariablesGlobales.DIAGAME)
		{
			crear = true;
		}
		if (diacheck == (VariablesGlobales.DIAGAME - 1))
		{
			crear = true;
		}

		if (!crear)
		{
			Debug.Log("item no cargado porque no es de fecha de hoy ni ayer. Se borrará");
			return false;
		}

		// The parsed id indexes ItemManager.database.items directly, so it must be a valid index
		// into that list.
		InventoryItemBase itempProducido = ItemManager.database.items[Int32.Parse(VariablesGlobales.datosficherosave[12])];

		GameObject miHarina = (GameObject)Instantiate(itempProducido).gameObject;
		// Slots 2 to 4 give the item's x, y and z world position.
		miHarina.transform.position = new Vector3(FloatParseConComa(VariablesGlobales.datosficherosave[2]), FloatParseConComa(VariablesGlobales.datosficherosave[3]), FloatParseConComa(VariablesGlobales.datosficherosave[4]));
		Debug.Log("carga item para recoger: " + itempProducido.name);
		// Also instantiates the EliminaItemZonaCero prefab at the world origin each time an item
		// is spawned.
		Instantiate(Resources.Load("EliminaItemZonaCero"), Vector3.zero, Quaternion.identity);
		return true;
	}

	public static void LoadCraftMachine(string MIfilename)
	{
		// GetFiles treats MIfilename as a search pattern in the documents folder. Each matching
		// file is read through CargaString into linesFromfile, then copied into datosficherosave.
		var info = new DirectoryInfo(pathForDocumentsFile(""));
		var fileInfo = info.GetFiles(MIfilename);

		foreach (var file in fileInfo)
		{
			Debug.Log("localiza fichero: " + file.Name + " igual que " + MIfilename);
			bool cargados = CargaString(file.FullName);
			Debug.Log("resultado carga " + file.Name + ": " + cargados);
			if (cargados == true)
			{


				// Copies indices 0 through camposmaximosficherosave - 2. The last slot keeps
				// whatever it held before.
				for (int i = 0; i < VariablesGlobales.camposmaximosficherosave - 1; i++)
				{
					VariablesGlobales.datosficherosave[i] = VariablesGlobales.linesFromfile[i];
				}


				string TIPOOBJETO = VariablesGlobales.datosficherosave[1];
				Debug.Log("Load CRAFT MACHINE: " + TIPOOBJETO);

				string MINOMBREbuscado = VariablesGlobales.datosficherosave[1];

				GameObject tmpobj = null;

				//BUSCO EN ESCENARIO OBJETOS YA EXISTENTES
				foreach (GameObject obje in GameObject.FindGameObjectsWithTag("CraftMachine"))
				{
					if (obje.name.Contains(MINOMBREbuscado)) { tmpobj = obje; }
				}

				if (tmpobj != null)
				{
					tmpobj.GetComponent<CraftMachine>().CARGADO = true;

					LoadNameandTransform(tmpobj, false);

					// Slot 11 is the recipe name, 12 the amount and 13 the remaining crafting
					// time. Slots 14 (total time) and 15 (item id) are optional.
					string NombreItemReceta = VariablesGlobales.datosficherosave[11];
					tmpobj.GetComponent<CraftMachine>().NombreItemReceta = NombreItemReceta;
					int amount = Int32.Parse(VariablesGlobales.datosficherosave[12]);
					tmpobj.GetComponent<CraftMachine>().amount = amount;
					float CraftingRemainingTime = FloatParseConComa(VariablesGlobales.datosficherosave[13]);
					tmpobj.GetComponent<CraftMachine>().CraftingRemainingTime = CraftingRemainingTime;

					// Example: remaining time 30 with slot 14 empty passes 30 as the total; with
					// slot 14 "120" the total becomes 120.
					float currenttime = CraftingRemainingTime;
					//AÑADIDO PARA CAMPO TIEMPOT TOTAL. EN CASO DE QUE VALOR ES VACIO, SE ASGINA UGUAL A TIEMPO RESTANTE.
					if (VariablesGlobales.datosficherosave[14] != "" && VariablesGlobales.datosficherosave[14] != null)
					{
						currenttime = FloatParseConComa(VariablesGlobales.datosficherosave[14]);
						tmpobj.GetComponent<CraftMachine>().tiempototal = currenttime;
					}

					if (VariablesGlobales.datosficherosave[15] != "" && VariablesGlobales.datosficherosave[15] != null)
					{
						// The item id is stored both on the machine and globally. The crafting
						// icon is the texture of that item's icon in the database, so the id must
						// be a valid index.
						tmpobj.GetComponent<CraftMachine>().IDitemcrafting = uint.Parse(VariablesGlobales.datosficherosave[15]);
						VariablesGlobales.IDitemcrafting = uint.Parse(VariablesGlobales.datosficherosave[15]);

						//Asigana el icono del crafteo entre el Item de la BBDD
						tmpobj.GetComponent<CraftMachine>().itemcrafteando = ItemManager.database.items[(int)tmpobj.GetComponent<CraftMachine>().IDitemcrafting].icon.texture;
						VariablesGlobales.iconoitemcrafting = ItemManager.database.items[(int)tmpobj.GetComponent<CraftMachine>().IDitemcrafting].icon.texture;
						Debug.Log("icono item " + ItemManager.database.items[(int)tmpobj.GetComponent<CraftMachine>().IDitemcrafting].icon.texture);
					}

					RemovePreviewFromEBS(tmpobj);

					// Only machines with time left restart crafting. Finished or idle machines
					// keep their restored fields and start nothing.
					if (CraftingRemainingTime > 0)
					{
						THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ArrancaProcesoCraftMachine(NombreItemReceta, CraftingRemainingTime, amount, tmpobj, currenttime));
					}

					Debug.Log("cargado CRAFT MACHINE " + tmpobj.name);
				}
				else Debug.Log("ERROR CARGANDO CRAFT MACHINE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");
			}
			else Debug.Log("ERROR CARGANDO CRAFT MACHINE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");
		}
	}

	/// <summary>
	/// After four seconds, queues the saved blueprint on the global progress container for the
	/// current player's inventory using the remaining time. It then starts the machine's own
	/// process with both remaining and total time. progressContainerGlobal and
	/// PlayerManager.instance.currentPlayer must be set by then.
	/// </summary>
	static IEnumerator ArrancaProcesoCraftMachine(string NombreItemReceta, float CraftingRemainingTime, int amount, GameObject maquina, float tiempototal)
	{
		yield return new WaitForSeconds(4f);
		Debug.Log("intenta iniciar proceso de crafting guardado");
		Debug.Log("NombreItemReceta " + NombreItemReceta);
		Debug.Log("CraftingRemainingTime " + CraftingRemainingTime);
		Debug.Log("VariablesGlobales.progressContainerGlobal " + VariablesGlobales.progressContainerGlobal);
		Debug.Log("PlayerManager.instance.currentPlayer.inventoryPlayer " + PlayerManager.instance.currentPlayer.inventoryPlayer);

		VariablesGlobales.progressContainerGlobal.AddBlueprintToCraftingQueueSaved(maquina, PlayerManager.instance.currentPlayer.inventoryPlayer, NombreItemReceta, amount, null, null, CraftingRemainingTime);
		maquina.GetComponent<CraftMachine>().IniciaProcesodeCrafting(NombreItemReceta, amount, CraftingRemainingTime, tiempototal, true);


	}



	/// <summary>
	/// Slot 11 is the sign text, 12 the food and 13 the water contents. Slot 14 is the bool
	/// INICIALMENTEenESCENARIO, written as "True" or "False", which LoadDOGHOUSE compares against
	/// "True".
	/// </summary>
	public static void SaveDOGHOUSE(GameObject objeto)
	{
		VariablesGlobales.datosficherosave[0] = "DOGHOUSE";
		SaveNameandTransform(objeto);
		VariablesGlobales.datosficherosave[11] = objeto.GetComponent<Cartel>().textocartel.text;
		VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Gallinero>().comederocontenido.ToString();
		VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Gallinero>().bebederocontenido.ToString();
		VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Gallinero>().INICIALMENTEenESCENARIO.ToString();
		Debug.Log("guardado DOGHOUSE " + objeto.name);

	}

	/// <summary>
	/// Defers LoadDOGHOUSE by 0.01 s; the record is read from the shared array when the delay ends.
	/// </summary>
	static IEnumerator CoroutineLoadDOGHOUSE()
	{

		yield return new WaitForSeconds(0.01f);
		LoadDOGHOUSE();

	}
	/// <summary>
	/// A record marked "True" in slot 14 reuses the scene object "TUDog house". It gets no CARGADO
	/// flag and no saved transform, only sign, food and water. Any other value instantiates "Dog
	/// house" and restores its name and transform. If the scene object is missing, only an error is
	/// logged.
	/// </summary>
	public static void LoadDOGHOUSE()
	{
		Debug.Log("Load DOGHOUSE");
		GameObject tmpobj = null;
		if (VariablesGlobales.datosficherosave[14] == "True")
		{
			tmpobj = GameObject.Find("TUDog house");
		}
		else
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("Dog house")) as GameObject;
			tmpobj.GetComponent<Gallinero>().CARGADO = true;
			LoadNameandTransform(tmpobj, false);
			tmpobj.transform.GetChild(0).gameObject.name = tmpobj.name;
		}

		if (tmpobj != null)
		{

			tmpobj.GetComponent<Cartel>().textocartel.text = VariablesGlobales.datosficherosave[11];
			tmpobj.GetComponent<Gallinero>().comederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[12]);
			tmpobj.GetComponent<Gallinero>().bebederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[13]);

			Debug.Log("cargado DOGHOUSE " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO DOGHOUSE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}

	/// <summary>
	/// Same slot layout as SaveDOGHOUSE, with the "CATHOUSE" tag.
	/// </summary>
	public static void SaveCATHOUSE(GameObject objeto)
	{
		VariablesGlobales.datosficherosave[0] = "CATHOUSE";
		SaveNameandTransform(objeto);
		VariablesGlobales.datosficherosave[11] = objeto.GetComponent<Cartel>().textocartel.text;
		VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Gallinero>().comederocontenido.ToString();
		VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Gallinero>().bebederocontenido.ToString();
		VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Gallinero>().INICIALMENTEenESCENARIO.ToString();
		Debug.Log("guardado CATHOUSE " + objeto.name);

	}

	static IEnumerator CoroutineLoadCATHOUSE()
	{

		yield return new WaitForSeconds(0.01f);
		LoadCATHOUSE();

	}
	/// <summary>
	/// Mirrors LoadDOGHOUSE: "True" in slot 14 uses the scene object "TUCat house", and any other
	/// value instantiates "Cat house".
	/// </summary>
	public static void LoadCATHOUSE()
	{
		Debug.Log("Load CATHOUSE");
		GameObject tmpobj = null;
		if (VariablesGlobales.datosficherosave[14] == "True")
		{
			tmpobj = GameObject.Find("TUCat house");
		}
		else
		{
			tmpobj = (GameObject)Instantiate(Resources.Load("Cat house")) as GameObject;
			tmpobj.GetComponent<Gallinero>().CARGADO = true;
			LoadNameandTransform(tmpobj, false);
			tmpobj.transform.GetChild(0).gameObject.name = tmpobj.name;
		}

		if (tmpobj != null)
		{

			tmpobj.GetComponent<Cartel>().textocartel.text = VariablesGlobales.datosficherosave[11];
			tmpobj.GetComponent<Gallinero>().comederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[12]);
			tmpobj.GetComponent<Gallinero>().bebederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[13]);

			Debug.Log("cargado CATHOUSE " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO CATHOUSE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}

	/// <summary>
	/// Food and water are read from the Alimentador on the comedero and bebedero objects, while
	/// LoadHENHOUSE writes them back into Gallinero's comederocontenido and bebederocontenido. Slot
	/// 14 holds the HABITANTES count.
	/// </summary>
	public static void SaveHENHOUSE(GameObject objeto)
	{
		VariablesGlobales.datosficherosave[0] = "HENHOUSE";
		SaveNameandTransform(objeto);
		VariablesGlobales.datosficherosave[11] = objeto.GetComponent<Cartel>().textocartel.text;
		VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido.ToString();
		VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido.ToString();

		VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Gallinero>().HABITANTES.ToString();
		Debug.Log("guardado HENHOUSE " + objeto.name);

	}

	static IEnumerator CoroutineLoadHENHOUSE()
	{

		yield return new WaitForSeconds(0.01f);
		LoadHENHOUSE();

	}

	/// <summary>
	/// Picks the prefab from slot 1. A name containing both "Large" and "Small" instantiates both
	/// prefabs and keeps the Small one; a name with neither logs an error. Slot 11 is parsed as the
	/// integer IDobjeto.
	/// </summary>
	public static void LoadHibernadero()
	{
		Debug.Log("Load HIBERNADERO");
		GameObject tmpobj = null;

		if (VariablesGlobales.datosficherosave[1].Contains("Large")) { tmpobj = (GameObject)Instantiate(Resources.Load("HibernaderoLarge_81")) as GameObject; }
		if (VariablesGlobales.datosficherosave[1].Contains("Small")) { tmpobj = (GameObject)Instantiate(Resources.Load("HibernaderoSmall_80")) as GameObject; }


		if (tmpobj != null)
		{
			tmpobj.GetComponent<Hibernadero>().CARGADO = true;
			LoadNameandTransform(tmpobj, false);
			tmpobj.GetComponent<Hibernadero>().IDobjeto = Int32.Parse(VariablesGlobales.datosficherosave[11]);

			Debug.Log("cargado Hibernadero " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO Hibernadero: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}

	/// <summary>
	/// The sign text goes to a Cartel in the children. HABITANTES is restored only when slot 14 is
	/// non-empty, so otherwise the prefab default stays.
	/// </summary>
	public static void LoadHENHOUSE()
	{
		Debug.Log("Load HENHOUSE");
		GameObject tmpobj = (GameObject)Instantiate(Resources.Load("Hen house")) as GameObject;
		if (tmpobj != null)
		{
			tmpobj.GetComponent<Gallinero>().CARGADO = true;

			LoadNameandTransform(tmpobj, false);

			tmpobj.GetComponentInChildren<Cartel>().textocartel.text = VariablesGlobales.datosficherosave[11];
			tmpobj.GetComponent<Gallinero>().comederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[12]);
			tmpobj.GetComponent<Gallinero>().bebederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[13]);
			Debug.Log("-" + VariablesGlobales.datosficherosave[14] + "-");
			if (VariablesGlobales.datosficherosave[14] != null && VariablesGlobales.datosficherosave[14] != "") { tmpobj.GetComponent<Gallinero>().HABITANTES = Int32.Parse(VariablesGlobales.datosficherosave[14]); }


			Debug.Log("cargado HENHOUSE " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO HENHOUSE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}


	/// <summary>
	/// Extends the hen house layout: slot 14 is HABITANTES, and slots 15 and 16 are the feeder and
	/// drinker expansion flags written as "True" or "False".
	/// </summary>
	public static void SaveCOOP(GameObject objeto)
	{
		VariablesGlobales.datosficherosave[0] = "COOP";
		SaveNameandTransform(objeto);
		VariablesGlobales.datosficherosave[11] = objeto.GetComponentInChildren<Cartel>().textocartel.text;
		VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Gallinero>().comederocontenido.ToString();
		VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Gallinero>().bebederocontenido.ToString();

		VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Gallinero>().HABITANTES.ToString();
		VariablesGlobales.datosficherosave[15] = objeto.GetComponent<Gallinero>().AMPLIACIONCOMEDERO.ToString();
		VariablesGlobales.datosficherosave[16] = objeto.GetComponent<Gallinero>().AMPLIACIONBEBEDERO.ToString();
		Debug.Log("guardado COOP " + objeto.name);

	}

	/// <summary>
	/// Defers LoadCOOP by 0.01 s, reading the shared array afterwards.
	/// </summary>
	static IEnumerator CoroutineLoadCOOP()
	{

		yield return new WaitForSeconds(0.01f);
		LoadCOOP();

	}

	public static void LoadCOOP()
	{
		Debug.Log("Load COOP");
		GameObject tmpobj = (GameObject)Instantiate(Resources.Load("Coop")) as GameObject;
		if (tmpobj != null)
		{
			tmpobj.GetComponent<Gallinero>().CARGADO = true;

			LoadNameandTransform(tmpobj, false);

			tmpobj.GetComponent<Gallinero>().comederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[12]);
			tmpobj.GetComponent<Gallinero>().bebederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[13]);
			if (VariablesGlobales.datosficherosave[14] != null && VariablesGlobales.datosficherosave[14] != "") { tmpobj.GetComponent<Gallinero>().HABITANTES = Int32.Parse(VariablesGlobales.datosficherosave[14]); }
			if (VariablesGlobales.datosficherosave[15] != null && VariablesGlobales.datosficherosave[15] != "")
			{
				// Exactly "True" gives true and any other non-empty text gives false. An empty
				// slot leaves the prefab default.
				if (VariablesGlobales.datosficherosave[15] == "True") { tmpobj.GetComponent<Gallinero>().AMPLIACIONCOMEDERO = true; } else { tmpobj.GetComponent<Gallinero>().AMPLIACIONCOMEDERO = false; }
				Debug.Log(tmpobj.name + " ampliacion comedero: " + VariablesGlobales.datosficherosave[15]);
			}
			if (VariablesGlobales.datosficherosave[16] != null && VariablesGlobales.datosficherosave[16] != "")
			{
				if (VariablesGlobales.datosficherosave[16] == "True") { tmpobj.GetComponent<Gallinero>().AMPLIACIONBEBEDERO = true; } else { tmpobj.GetComponent<Gallinero>().AMPLIACIONBEBEDERO = false; }
				Debug.Log(tmpobj.name + " ampliacion bebedero: " + VariablesGlobales.datosficherosave[16]);
			}
			// Food and water are set directly above and also passed again, freshly parsed, to
			// ActualizaContenidoGallinero as a coroutine on THISMODULOSCOMUNES.
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActualizaContenidoGallinero(tmpobj, FloatParseConComa(VariablesGlobales.datosficherosave[12]), FloatParseConComa(VariablesGlobales.datosficherosave[13])));

			// Both sign texts are set without a null check, so the Coop prefab needs a Cartel in
			// its children with textocartel2 assigned.
			tmpobj.GetComponentInChildren<Cartel>().textocartel.text = VariablesGlobales.datosficherosave[11];
			tmpobj.GetComponentInChildren<Cartel>().textocartel2.text = VariablesGlobales.datosficherosave[11];

			Debug.Log("cargado COOP " + tmpobj.name);
		}
		else Debug.Log("ERROR CARGANDO COOP: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");


	}

	/// <summary>
	/// Same slot layout as SaveCOOP under the "BARN" tag. The stored food and water values are also
	/// logged.
	/// </summary>
	public static void SaveBARN(GameObject objeto)
	{
		VariablesGlobales.datosficherosave[0] = "BARN";
		SaveNameandTransform(objeto);
		VariablesGlobales.datosficherosave[11] = objeto.GetComponentInChildren<Cartel>().textocartel.text;
		VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Gallinero>().comederocontenido.ToString();
		VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Gallinero>().bebederocontenido.ToString();
		Debug.Log("Guarda grano BARN: " + VariablesGlobales.datosficherosave[12]);
		Debug.Log("Guarda agua BARN: " + VariablesGlobales.datosficherosave[13]);

		VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Gallinero>().HABITANTES.ToString();
		VariablesGlobales.datosficherosave[15] = objeto.GetComponent<Gallinero>().AMPLIACIONCOMEDERO.ToString();
		VariablesGlobales.datosficherosave[16] = objeto.GetComponent<Gallinero>().AMPLIACIONBEBEDERO.ToString();
		Debug.Log("guardado BARN " + objeto.name);

	}

	/// <summary>
	/// Defers LoadBARN by 0.01 s, so the shared array must still hold the barn record when it
	/// resumes.
	/// </summary>
	static IEnumerator CoroutineLoadBARN()
	{

		yield return new WaitForSeconds(0.01f);
		LoadBARN();

	}
}
