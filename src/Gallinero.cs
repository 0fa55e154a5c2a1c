/*
 * Manages an animal structure such as a coop or stable. At Start it sizes the resident array,
 * finds its food and water container children, collects its slot and subslot children, and names
 * itself if it is new. It then looks up its exit and entry points and applies the pipe upgrades.
 * Residents take the first free entry of mishabitantes, up to CAPACIDADMAXIMA. Mothers get slots
 * and eggs get subslots, picked at random by BuscaSitioDondeDormir and returned by LiberaSlot,
 * with parallel bool arrays tracking which are taken. Food and water levels are pushed to the
 * containers' Alimentador components by a delayed coroutine and read back as percentages by
 * CalculaPorcentajesComidaBebida.
 */
using UnityEngine;
using System.Collections;

public class Gallinero : MonoBehaviour
{
	public string tipoestructura; //FO4R, FO4C, FE
	public bool INICIALMENTEenESCENARIOENTIENDA;
	public bool INICIALMENTEenESCENARIO;
	public bool CARGADO;

	/// <summary>
	/// Sets the length of mishabitantes only when DimensionaMatrizMisHabitantes runs, so a later
	/// change does not resize the array.
	/// </summary>
	public int CAPACIDADMAXIMA=5;

	public int HABITANTES; //en las gallinas sera el numero de madres sentadas en nidos

	public Transform[] slots; //slots donde los animales duermen o se sientan
	public Transform[] subslots;//debajo de los slots. 2 cria y 3 huevo eclosiona en cria o bosteando

	/// <summary>
	/// Parallel to slots: index i is true while slots[i] has been handed out; subslotsocupados does
	/// the same for subslots.
	/// </summary>
	public bool[] slotsocupados; 
	public bool[] subslotsocupados;

	public GameObject comedero;
	public GameObject bebedero;

	public float comederocontenido = 100;
	public float bebederocontenido = 100;

	public float comederocontenidomaximo=100;
	public float bebederocontenidomaximo=100;

	public float comederoporcentajecontenido;
	public float bebederoporcentajecontenido;

	public bool AMPLIACIONCOMEDERO;
	public bool AMPLIACIONBEBEDERO;

	public Collider ampliacioncomederocollider;
    public Collider ampliacionbebederocollider;

    public GameObject comederotuberia;
	public GameObject bebederotuberia;

	public string nombrecaballo="";
	public string MICABALLO="";

	public GameObject[] mishabitantes;

	public GameObject[] EspaciosTransitables; //pasillos

	public Transform puntodesalida;
	public Transform puntodeentrada;


	// Start is called before the first frame update
	void Start()
	{
		DimensionaMatrizMisHabitantes();

		BuscaComederoyBebedero();

		BuscaSlotsySubSlots();
		InicializaSlotsySubSlots();

		if (CARGADO)
		{
			Debug.Log("CREA "+tipoestructura+" CARGADO "+this.gameObject.name);

			StartCoroutine(Actualizaindicadores());
		}
		else
		{
			Debug.Log("CREA Gallinero NUEVO " + this.gameObject.name);

			string numeropartida="";

			// The game id is padded to two digits. With IDPARTIDA 7, idobjeto 42 and
			// tipoestructura "FE", the name becomes "07-42-FE", and the counter then goes up so
			// the next new structure gets a different number.
			if(VariablesGlobales.IDPARTIDA<10)
			{
				numeropartida="0"+VariablesGlobales.IDPARTIDA;
			}
			else
			{
				numeropartida=VariablesGlobales.IDPARTIDA.ToString();
			}

			this.gameObject.name=numeropartida+"-"+VariablesGlobales.idobjeto+"-"+tipoestructura;
			VariablesGlobales.idobjeto++;
		}

		// Find looks only at direct children and gives null when the name is absent.
		puntodesalida=this.gameObject.transform.Find("PUNTODESALIDA1");
		puntodeentrada=this.gameObject.transform.Find("PUNTODEENTRADA1");

		ActualizaAmpliacionesComederoyBebedero();
		
	}

	public void DimensionaMatrizMisHabitantes()
	{
		// Creates a new empty array, so any residents assigned earlier are no longer referenced.
		mishabitantes=new GameObject[CAPACIDADMAXIMA];
		Debug.Log("estructura dimensionada a capacidad: "+CAPACIDADMAXIMA);
	}

	public void AsignaAnimalaEstaEstructura(GameObject residentenuevo)
	{
		// Fills the first null entry; when every entry is taken, the animal is not stored and
		// nothing reports it. HABITANTES is raised only when it is 0, so here it goes from 0 to 1
		// at most.
		for(int i=0;i<CAPACIDADMAXIMA;i++)
		{
			Debug.Log("indice estructura: "+i);
			if(mishabitantes[i]==null)
			{
				mishabitantes[i]=residentenuevo;
				Debug.Log(i+" asignado a "+this.gameObject.name+" el animal "+residentenuevo.name);
				if(HABITANTES==0)
				{
					HABITANTES++;
				}

				return; //sale
			}
		}
	}

	public void DesAsignaAnimalaEstaEstructura(GameObject residentevendido)
	{
		for (int i = 0; i < CAPACIDADMAXIMA; i++)
		{
			Debug.Log("indice estructura: " + i);
			// Only the first matching entry is cleared; an animal that is not stored leaves the
			// array unchanged.
			if (mishabitantes[i] != null)
			{
				if(mishabitantes[i]==residentevendido)
				{
					Debug.Log(i + " desasignado a el animal " + residentevendido.name);
					mishabitantes[i] = null;
					return; //sale
				}
			}
		}
	}

	//used, called from start for both new and loaded
	public void ActualizaAmpliacionesComederoyBebedero()
	{
		// Structures without a pipe object skip the upgrade step. With the upgrade, the content is
		// reset to 100 and the upgrade collider is turned off; without it, the pipe is hidden and
		// the collider is turned on.
		if(comederotuberia!=null) //todos salvo nidos
		{
			if(AMPLIACIONCOMEDERO)
			{
				comederotuberia.SetActive(true);

				comederocontenido = 100;
				ampliacioncomederocollider.enabled=false; //este deshabilitar es global de la estructura

				Debug.Log(this.gameObject.name+" tiene amplicación comedero");
			}
			else
			{
				comederotuberia.SetActive(false);
					

				ampliacioncomederocollider.enabled = true; //este habilitar es global de la estructura

				Debug.Log(this.gameObject.name + " NO tiene amplicación comedero");
			}
		}

		if (bebederotuberia != null) //todos salvo nidos
		{
			if (AMPLIACIONBEBEDERO)
			{
				bebederotuberia.SetActive(true);

				bebederocontenido = 100;
				ampliacionbebederocollider.enabled = false; //este deshabilitar es global de la estructura

				Debug.Log(this.gameObject.name + " tiene amplicación bebedero");
			}
			else
			{
				bebederotuberia.SetActive(false);

				ampliacionbebederocollider.enabled = true; //este habilitar es global de la estructura

				Debug.Log(this.gameObject.name + " NO tiene amplicación bebedero");
			}
		}

		StartCoroutine(Actualizaindicadores());

	}

	//used, called from savesystem
	public void ActualizaContenidoGallinero(float comida, float agua)
	{
		comederocontenido = comida;
		bebederocontenido = agua;
		
		StartCoroutine(Actualizaindicadores());

	}

	public void PosicionaCaballoenEstablo()
	{
		if (nombrecaballo!= ""&& nombrecaballo!=null)
		{
			Debug.Log("intenta localizar caballo: "+nombrecaballo);

			//nombrecaballo es "#caballo-"+idx (unico)
			GameObject mycaballo=GameObject.Find(nombrecaballo);
			if(mycaballo!=null)
			{
				Debug.Log("encuentra caballo y lo posiciona en el establo");
				mycaballo.transform.position = this.transform.position;

				Debug.Log("asigna caballo en su establo");
				// The horse always takes index 0, so mishabitantes must already be sized by Start.
				mishabitantes[0] = mycaballo;

				if(mycaballo.GetComponent<CABALLOscript>()!=null)
				{
					mycaballo.GetComponent<CABALLOscript>().CaballoCrece();
					mycaballo.GetComponent<CABALLOscript>().migallinero=this.gameObject;
				}
			}

		}
	}

	IEnumerator Actualizaindicadores()
	{
		// The fields are read after the one-second wait, so a value changed during that second is
		// the one written into Alimentador.
		yield return new WaitForSeconds(1);

		if (comedero!=null)
		{
			comedero.GetComponent<Alimentador>().contenido = comederocontenido;
			comedero.GetComponent<Alimentador>().CalculaPorcentajes();
		}
		if(bebedero!=null)
		{
			bebedero.GetComponent<Alimentador>().contenido = bebederocontenido;
			bebedero.GetComponent<Alimentador>().CalculaPorcentajes();
		}

	}


	private void BuscaComederoyBebedero()
	{
		foreach (Transform T in this.transform)
		{
			// When several children match, the last one found in child order is kept.
			if(T.name.Contains("Food container")) //uso contains pq cuando es instaciado pone (clone) al final del nombre
			{
				comedero = T.gameObject;
			}
			if (T.name.Contains("Water container"))
			{
				bebedero = T.gameObject;
			}
		}
	}

	private void BuscaSlotsySubSlots()
	{
		int cuantosslot=0;
		int cuantosslotsub=0;

		foreach (Transform T in this.transform)
		{

			// Names need at least five characters so that Substring(0, 5) does not throw.
			if(T.name.Length>4)
			{
				if(T.name.Substring(0, 5)=="Dslot")
				{
					cuantosslot++;
				}
				else if(T.name.Substring(0, 5) == "Dsubs")
				{
					cuantosslotsub++;
				}
			}

		}

		// The first pass counts and the second fills, so each array has exactly one entry per
		// matching child, in child order, with every occupancy flag false.
		slots=new Transform[cuantosslot];
		subslots=new Transform[cuantosslotsub];
		slotsocupados = new bool[cuantosslot];
		subslotsocupados =new bool[cuantosslotsub];

		int x = 0;
		int y = 0;
		foreach (Transform T in this.transform)
		{
			if (T.name.Length > 4)
			{
				if (T.name.Substring(0, 5) == "Dslot")
				{
					slots[x] = T;
					x++;
				}
				else if (T.name.Substring(0, 5) == "Dsubs")
				{
					subslots[y] = T;
					y++;
				}
			}
		}
	}

	public void InicializaSlotsySubSlots()
	{
		// Arrays just built by BuscaSlotsySubSlots are already all false, so this reset matters
		// when it is called again later.
		for (int i = 0; i < slotsocupados.Length; i++) { slotsocupados[i] = false; }
		for (int i = 0; i < subslotsocupados.Length; i++) { subslotsocupados[i] = false; }

	}

	public Transform BuscaSitioDondeDormir(bool madre=true, bool esmascota = false)
	{
		if(esmascota)
		{
			// The pet gets slots[0] without marking it taken, so the slot can also be given to a
			// mother; with no slots at all this indexing throws.
			return slots[0]; //la gallina mascota tmb usa el slot 0
		}

		if (madre)
		{

			int poolsdisponibles = 0;
			for (int i = 0; i < slotsocupados.Length; i++)
			{ if (slotsocupados[i] == false) { poolsdisponibles++; } }

			Debug.Log("nidos gallinero libres: "+poolsdisponibles);

			if (poolsdisponibles > 0)
			{

				// The integer Random.Range excludes its upper bound. For flags
				// [true,false,true,false] there are 2 free slots; a roll of 1 skips the first free
				// slot, index 1, and returns index 3 after marking it taken.
				int cuentageneral = Random.Range(0, poolsdisponibles);
				Debug.Log("elige nido gallinero libre: " + cuentageneral+" de "+ slotsocupados.Length);

				int numerodisponible = 0;
				for (int i = 0; i < slotsocupados.Length; i++)
				{
					if (slotsocupados[i] == false)
					{
						if (numerodisponible == cuentageneral)
						{
							slotsocupados[i] = true;
							return slots[i];
						}
						else
						{
							numerodisponible++;
						}
					}
				}
			}

		}
		else 
		{
			//sitio del huevo embrion

			int poolsdisponibles = 0;
			for (int i = 0; i < subslotsocupados.Length; i++) { if (subslotsocupados[i] == false) { poolsdisponibles++; } }

			Debug.Log("nidos gallinero libres: " + poolsdisponibles);

			if (poolsdisponibles > 0)
			{

				int cuentageneral = Random.Range(0, poolsdisponibles);
				Debug.Log("elige nido gallinero libre: " + cuentageneral + " de " + subslotsocupados.Length);

				int numerodisponible = 0;
				for (int i = 0; i < subslotsocupados.Length; i++)
				{
					if (subslotsocupados[i] == false)
					{
						if (numerodisponible == cuentageneral)
						{
							subslotsocupados[i] = true;
							return subslots[i];
						}
						else
						{
							numerodisponible++;
						}
					}
				}

			}

		}
		
		// Reached when no slot of the requested kind is free.
		return null;
	}

	public void LiberaSlot(bool madre, Transform transformocupado)
	{
		if(madre)
		{
			// Compares transforms by reference and frees every taken slot that matches; a
			// transform not in the array changes nothing.
			for (int i = 0; i < slotsocupados.Length; i++)
			{
				if (slotsocupados[i] == true)
				{
					if (slots[i] == transformocupado)
					{
						slotsocupados[i] = false;
					}
				}
			}
		}
        else
        {
			for (int i = 0; i < subslotsocupados.Length; i++)
			{
				if (subslotsocupados[i] == true)
				{
					if (subslots[i] == transformocupado)
					{
						subslotsocupados[i] = false;
					}
				}
			}
		}
	}

	public void CalculaPorcentajesComidaBebida()
	{
		if (comedero != null)
		{
			comederoporcentajecontenido = comedero.GetComponent<Alimentador>().DevuelvePorcentajeContenido();
		}

		if (bebedero != null)
		{
			bebederoporcentajecontenido = bebedero.GetComponent<Alimentador>().DevuelvePorcentajeContenido();
		}
	}
}
