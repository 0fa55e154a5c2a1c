/*
 * Spawns seasonal resource objects around this generator on a day cycle, and can also hide or show
 * the generator. Start registers the object with moduloscomunes and, after a three-second wait,
 * compares the game day with the last day it spawned. From then on, each call to
 * GeneraRecursoSegunEstacion advances a day counter; when the counter reaches DIASparaREGENERARSE,
 * the season in VariablesGlobales picks the quantity and the four prefabs. Each of the four slots
 * keeps its instances in its own array, and the GeneraRecurso methods refill only entries that are
 * gone or no longer children of this object, placing each on the terrain found by
 * DevuelvePosicionYTerrain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneradorDeRecursos : MonoBehaviour {

	/// <summary>
	/// Number of counted calls to GeneraRecursoSegunEstacion needed per spawn. With 4 the counter
	/// climbs from 0 to 4, so three calls pass with no spawn and the fourth one spawns.
	/// </summary>
	public int DIASparaREGENERARSE=4; //4 dias para regenerar
	/// <summary>
	/// When true, spawned instances get a random rotation on all three axes; when false, they only
	/// get a random turn about the vertical axis.
	/// </summary>
	public bool rotarecursosaleatoriamente=true;

	/// <summary>
	/// Game day of the last spawn. It starts at -1 so no real day matches it, and the coroutine
	/// started in Start skips spawning when it already equals the current day.
	/// </summary>
	public int ULTIMODIAGENERADO=-1;
	/// <summary>
	/// Count of calls since the last spawn; GeneraRecursoSegunEstacion adds one per call and resets
	/// it to 0 when it spawns.
	/// </summary>
	private int DIAdegeneracion;


    /// <summary>
    /// One array per resource slot (1 to 4). Each is resized to the season's quantity on every
    /// spawn, so instances from earlier spawns stay tracked here.
    /// </summary>
    public GameObject[] Prefab;
    public GameObject[] Prefab2;
    public GameObject[] Prefab3;
    public GameObject[] Prefab4;

    private AudioSource sonido;
    private GameObject objetosonido;
    private AudioClip audioclipsonido;

    /// <summary>
    /// Prefab for slot 1 in each season, matched to ESTACIONGAME 1 to 4 as spring, summer, fall and
    /// winter. A null entry skips that slot for that season. The groups ending in 2, 3 and 4 feed
    /// slots 2 to 4 the same way.
    /// </summary>
    public GameObject recursoSpring;
    public GameObject recursoSummer;
    public GameObject recursoFall;
    public GameObject recursoWinter;

    public GameObject recursoSpring2;
    public GameObject recursoSummer2;
    public GameObject recursoFall2;
    public GameObject recursoWinter2;

    public GameObject recursoSpring3;
    public GameObject recursoSummer3;
    public GameObject recursoFall3;
    public GameObject recursoWinter3;

	public GameObject recursoSpring4;
	public GameObject recursoSummer4;
	public GameObject recursoFall4;
	public GameObject recursoWinter4;

    /// <summary>
    /// Instances per slot for each season. This is both the loop count and the new length of all
    /// four arrays at spawn time, so with 3 a slot holds at most 3 tracked instances.
    /// </summary>
    public int cantidadrecursoSpring=1;
    public int cantidadrecursoSummer=1;
    public int cantidadrecursoFall=1;
    public int cantidadrecursoWinter=1;

    private int CANTIDAD;

    /// <summary>
    /// Half-width of the square spawn area around the generator for slots 1 to 4. Random.Range with
    /// ints excludes the maximum, so 5 gives whole offsets from -5 to 4 on each horizontal axis.
    /// </summary>
    public int areadespawn1 = 5;
    public int areadespawn2 = 5;
    public int areadespawn3 = 5;
    public int areadespawn4 = 5;

	/// <summary>
	/// Registers with moduloscomunes first, then runs the day check as a coroutine, so it happens
	/// three seconds later without blocking Start.
	/// </summary>
	void Start () {
        moduloscomunes.AddMatrizGeneradoresdeRecursos(this.gameObject);
        StartCoroutine(CompruebasiAlcargarGeneraRecursos());
    }

    private IEnumerator CompruebasiAlcargarGeneraRecursos()
    {
        // WaitForSeconds counts scaled time, so the check is delayed further while the time scale
        // is below 1 and does not run while it is 0.
        yield return new WaitForSeconds(3f);

		// Only a day other than the last spawn day is considered, so reaching this check again on
		// the same day does not spawn twice.
		if (ULTIMODIAGENERADO != VariablesGlobales.DIAGAME)
		{
            // Days 0 to 3 only seed the counter with the day number. From day 4 on, the counter
            // also starts at the day and the call below adds one, so with DIASparaREGENERARSE at 4
            // or less it spawns at once: day 6 sets 6, the call makes it 7, and 7 >= 4 spawns.
            if (VariablesGlobales.DIAGAME < 4)
            {
                DIAdegeneracion = VariablesGlobales.DIAGAME;
                // Example: on day 1 with DIASparaREGENERARSE at 4, the log reports 3 days.
                Debug.Log("producira recursos dentro de " + (DIASparaREGENERARSE - DIAdegeneracion) + " dias");
            } else
            {
                DIAdegeneracion = VariablesGlobales.DIAGAME; //llega al max dia para producir recurso
                GeneraRecursoSegunEstacion();
            }
		} else
		{
			Debug.Log("ya has spawneado recursos hoy " + this.gameObject.name);
		}
    }

    public void GeneraRecursoSegunEstacion()
    { //llama a la funcion correspondiendo con la estacion
        // The counter rises before the test, so starting from 0 it takes exactly
        // DIASparaREGENERARSE calls to spawn; a value of 1 or less spawns on every call.
        DIAdegeneracion++;
        if (DIAdegeneracion >= DIASparaREGENERARSE)
        {
            Debug.Log("Generador de recursos " + this.gameObject.name + " genera. Dias " + DIAdegeneracion);
            // The reset and the day stamp happen before the season switch, so a season outside 1
            // to 4 still uses up the cycle and records the day while spawning nothing.
            DIAdegeneracion = 0;
            ULTIMODIAGENERADO = VariablesGlobales.DIAGAME;
        } else
        {
            return;
        }

        // ESTACIONGAME chooses the quantity and the four prefabs; every case has the same shape.
        switch (VariablesGlobales.ESTACIONGAME)
        {
            default:
                break;

            case 1: //spring.
                // Resized arrays keep the instances already tracked, so each pass of the loop below
                // fills the next missing slot. A quantity of 0 gives empty arrays and no spawns.
                System.Array.Resize(ref Prefab, cantidadrecursoSpring);
                // When the quantity drops, Array.Resize cuts off trailing entries; those instances
                // stay in the scene but are no longer tracked or refilled.
                System.Array.Resize(ref Prefab2, cantidadrecursoSpring);
                System.Array.Resize(ref Prefab3, cantidadrecursoSpring);
                System.Array.Resize(ref Prefab4, cantidadrecursoSpring);
                // Each pass asks every non-null slot for one more instance. A slot whose entries
                // are all still present just returns, so passes never add past the quantity.
                for (int a = 0; a < cantidadrecursoSpring; a++)
                {
                    if (recursoSpring != null)
                    {
                        GeneraRecurso1(recursoSpring);
                    }

                    if (recursoSpring2 != null)
                    {
                        GeneraRecurso2(recursoSpring2);
                    }

                    if (recursoSpring3 != null)
                    {
                        GeneraRecurso3(recursoSpring3);
                    }

					if (recursoSpring4 != null)
					{
						GeneraRecurso4(recursoSpring4);
					}

				}
                break;

            // Summer, fall and winter repeat the spring case with their own quantity and prefabs.
            case 2: //Summer.
                System.Array.Resize(ref Prefab, cantidadrecursoSummer);
                System.Array.Resize(ref Prefab2, cantidadrecursoSummer);
                System.Array.Resize(ref Prefab3, cantidadrecursoSummer);
                System.Array.Resize(ref Prefab4, cantidadrecursoSummer);
                for (int a = 0; a < cantidadrecursoSummer; a++)
                {
                    if (recursoSummer != null)
                    {
                        GeneraRecurso1(recursoSummer);
                    }

                    if (recursoSummer2 != null)
                    {
                        GeneraRecurso2(recursoSummer2);
                    }

                    if (recursoSummer3 != null)
                    {
                        GeneraRecurso3(recursoSummer3);
                    }

					if (recursoSummer4 != null)
					{
						GeneraRecurso4(recursoSummer4);
					}

				}
                break;

            case 3: //Fall.
                System.Array.Resize(ref Prefab, cantidadrecursoFall);
                System.Array.Resize(ref Prefab2, cantidadrecursoFall);
                System.Array.Resize(ref Prefab3, cantidadrecursoFall);
                System.Array.Resize(ref Prefab4, cantidadrecursoFall);
                for (int a = 0; a < cantidadrecursoFall; a++)
                {
                    if (recursoFall != null)
                    {
                        GeneraRecurso1(recursoFall);
                    }

                    if (recursoFall2 != null)
                    {
                        GeneraRecurso2(recursoFall2);
                    }

                    if (recursoFall3 != null)
                    {
                        GeneraRecurso3(recursoFall3);
                    }

					if (recursoFall4 != null)
					{
						GeneraRecurso4(recursoFall4);
					}

				}
                break;

            case 4: //winter.
                System.Array.Resize(ref Prefab, cantidadrecursoWinter);
                System.Array.Resize(ref Prefab2, cantidadrecursoWinter);
                System.Array.Resize(ref Prefab3, cantidadrecursoWinter);
                System.Array.Resize(ref Prefab4, cantidadrecursoWinter);
                for (int a = 0; a < cantidadrecursoWinter; a++)
                {
                    if (recursoWinter != null)
                    {
                        GeneraRecurso1(recursoWinter);
                    }

                    if (recursoWinter2 != null)
                    {
                        GeneraRecurso2(recursoWinter2);
                    }

                    if (recursoWinter3 != null)
                    {
                        GeneraRecurso3(recursoWinter3);
                    }

					if (recursoWinter4 != null)
					{
						GeneraRecurso4(recursoWinter4);
					}

				}
                break;

        }

    }

    /// <summary>
    /// Fills at most one entry of Prefab per call, the first one that is null, destroyed or no
    /// longer parented to this generator, then returns. If every entry is present, nothing is
    /// spawned.
    /// </summary>
    private void GeneraRecurso1(GameObject tiporecurso)
    {
        for (int a = 0; a < Prefab.Length; a++)
        {
            bool hazlo = false;
            // Unity's == treats a destroyed GameObject as null, so destroyed instances are
            // refilled here.
            if (Prefab[a] == null)
            {
                hazlo = true;
            } //si no existe genera

            if (Prefab[a] != null)
            { //si existe mira si su parent es 
                // An instance moved under another parent counts as gone; its reference is
                // overwritten below and the moved object is left where it is.
                if (Prefab[a].transform.parent != this.gameObject.transform)
                {
                    hazlo = true;
                }
            }

            if (hazlo)
            {
                Prefab[a] = (GameObject)Instantiate(tiporecurso);
                Debug.Log("Genera recurso spring " + tiporecurso.name);
                // Vector3.left times r moves against x, so r = 3 puts the instance 3 units toward
                // negative x. The y stays at the generator's height until the terrain height is
                // applied.
                Prefab[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                if (Mathf.Abs(Prefab[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }

                if (Mathf.Abs(Prefab[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }

                if (Mathf.Abs(Prefab[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }
                // Only instances with a non-kinematic Rigidbody are lifted; kinematic bodies and
                // objects without a Rigidbody sit exactly on the hit point.
                bool subeunpoco = true;
                if (Prefab[a].GetComponent<Rigidbody>() != null)
                {
                    if (Prefab[a].GetComponent<Rigidbody>().isKinematic)
                    {
                        subeunpoco = false;
                    }
                }
                else
                { //si no tiene rigibody no le sube
                    subeunpoco = false;
                }

                float alturaterreno = DevuelvePosicionYTerrain(Prefab[a].transform.position, subeunpoco);
                // A height of NaN means "no terrain below". The new instance is destroyed
                // and the call ends without trying another slot.
                if (float.IsNaN(alturaterreno))
                {
                    // The destroyed instance was never parented to this generator, so the caller's
                    // next pass treats the slot as empty again and retries it at a new random
                    // spot.
                    Destroy(Prefab[a]);
                    return;
                }

                // Only y changes, so the random x and z are kept.
                Prefab[a].transform.position = new Vector3(Prefab[a].transform.position.x, alturaterreno, Prefab[a].transform.position.z);
                if (rotarecursosaleatoriamente)
                {
                    // Integer Random.Range gives whole degrees from 0 to 359.
                    Prefab[a].transform.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                }
                else
                {
                    Prefab[a].transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                }
                // Looks up LevelControl by name on every spawn and passes the instance to its
                // AlineaAlTerreno after position and rotation are set.
                GameObject.Find("LevelControl").GetComponent<moduloscomunes>().AlineaAlTerreno(Prefab[a]);
                // Parenting comes last, and it is what marks the entry as filled for the check at
                // the top of the loop.
                Prefab[a].transform.SetParent(this.gameObject.transform);
                return;
            }
        }
    }

    /// <summary>
    /// Same procedure as GeneraRecurso1, for slot 2, using Prefab2 and areadespawn2 for the first
    /// placement.
    /// </summary>
    private void GeneraRecurso2(GameObject tiporecurso)
    {
        for (int a = 0; a < Prefab2.Length; a++)
        {
            bool hazlo = false;
            if (Prefab2[a] == null)
            {
                hazlo = true;
            } //si no existe genera

            if (Prefab2[a] != null)
            { //si existe mira si su parent es 
                if (Prefab2[a].transform.parent != this.gameObject.transform)
                {
                    hazlo = true;
                }
            }

            if (hazlo)
            {
                Prefab2[a] = (GameObject)Instantiate(tiporecurso);
                Prefab2[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn2, areadespawn2) + Vector3.forward * Random.Range(-areadespawn2, areadespawn2);
                if (Mathf.Abs(Prefab2[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab2[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }

                if (Mathf.Abs(Prefab2[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab2[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }

                if (Mathf.Abs(Prefab2[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab2[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }
                bool subeunpoco = true;
                if (Prefab2[a].GetComponent<Rigidbody>() != null)
                {
                    if (Prefab2[a].GetComponent<Rigidbody>().isKinematic)
                    {
                        subeunpoco = false;
                    }
                }
                else
                { //si no tiene rigibody no le sube
                    subeunpoco = false;
                }

                float alturaterreno = DevuelvePosicionYTerrain(Prefab2[a].transform.position, subeunpoco);
                if (float.IsNaN(alturaterreno))
                {
                    Destroy(Prefab2[a]);
                    return;
                }

                Prefab2[a].transform.position = new Vector3(Prefab2[a].transform.position.x, alturaterreno, Prefab2[a].transform.position.z);
                if (rotarecursosaleatoriamente)
                {
                    Prefab2[a].transform.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                }
                else
                {
                    Prefab2[a].transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                }
                GameObject.Find("LevelControl").GetComponent<moduloscomunes>().AlineaAlTerreno(Prefab2[a]);
                Prefab2[a].transform.SetParent(this.gameObject.transform);
                return;
            }
        }
    }

    /// <summary>
    /// Same procedure as GeneraRecurso1, for slot 3, using Prefab3 and areadespawn3 for the first
    /// placement.
    /// </summary>
    private void GeneraRecurso3(GameObject tiporecurso)
    {
        for (int a = 0; a < Prefab3.Length; a++)
        {
            bool hazlo = false;
            if (Prefab3[a] == null)
            {
                hazlo = true;
            } //si no existe genera

            if (Prefab3[a] != null)
            { //si existe mira si su parent es 
                if (Prefab3[a].transform.parent != this.gameObject.transform)
                {
                    hazlo = true;
                }
            }

            if (hazlo)
            {
                Prefab3[a] = (GameObject)Instantiate(tiporecurso);
                Prefab3[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn3, areadespawn3) + Vector3.forward * Random.Range(-areadespawn3, areadespawn3);
                if (Mathf.Abs(Prefab3[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab3[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }

                if (Mathf.Abs(Prefab3[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab3[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }

                if (Mathf.Abs(Prefab3[a].transform.position.y - this.gameObject.transform.position.y) > 8)
                {
                    Prefab3[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
                }
                bool subeunpoco = true;
                if (Prefab3[a].GetComponent<Rigidbody>() != null)
                {
                    if (Prefab3[a].GetComponent<Rigidbody>().isKinematic)
                    {
                        subeunpoco = false;
                    }
                }
                else
                { //si no tiene rigibody no le sube
                    subeunpoco = false;
                }

                float alturaterreno = DevuelvePosicionYTerrain(Prefab3[a].transform.position, subeunpoco);
                if (float.IsNaN(alturaterreno))
                {
                    Destroy(Prefab3[a]);
                    return;
                }

                Prefab3[a].transform.position = new Vector3(Prefab3[a].transform.position.x, alturaterreno, Prefab3[a].transform.position.z);
                if (rotarecursosaleatoriamente)
                {
                    Prefab3[a].transform.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
                }
                else
                {
                    Prefab3[a].transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
                }
                GameObject.Find("LevelControl").GetComponent<moduloscomunes>().AlineaAlTerreno(Prefab3[a]);
                Prefab3[a].transform.SetParent(this.gameObject.transform);
                return;
            }
        }
    }

	/// <summary>
	/// Same procedure as GeneraRecurso1, for slot 4, using Prefab4 and areadespawn4 for the first
	/// placement.
	/// </summary>
	private void GeneraRecurso4(GameObject tiporecurso)
	{
		for (int a = 0; a < Prefab4.Length; a++)
		{
			bool hazlo = false;
			if (Prefab4[a] == null)
			{
				hazlo = true;
			} //si no existe genera

			if (Prefab4[a] != null)
			{ //si existe mira si su parent es 
				if (Prefab4[a].transform.parent != this.gameObject.transform)
				{
					hazlo = true;
				}
			}

			if (hazlo)
			{
				Prefab4[a] = (GameObject)Instantiate(tiporecurso);
				Prefab4[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn4, areadespawn4) + Vector3.forward * Random.Range(-areadespawn4, areadespawn4);
				if (Mathf.Abs(Prefab4[a].transform.position.y - this.gameObject.transform.position.y) > 8)
				{
					Prefab4[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
				}

				if (Mathf.Abs(Prefab4[a].transform.position.y - this.gameObject.transform.position.y) > 8)
				{
					Prefab4[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
				}

				if (Mathf.Abs(Prefab4[a].transform.position.y - this.gameObject.transform.position.y) > 8)
				{
					Prefab4[a].transform.position = this.transform.position + Vector3.left * Random.Range(-areadespawn1, areadespawn1) + Vector3.forward * Random.Range(-areadespawn1, areadespawn1);
				}
				bool subeunpoco = true;
				if (Prefab4[a].GetComponent<Rigidbody>() != null)
				{
					if (Prefab4[a].GetComponent<Rigidbody>().isKinematic)
					{
						subeunpoco = false;
					}
				}
				else
				{ //si no tiene rigibody no le sube
					subeunpoco = false;
				}

				float alturaterreno = DevuelvePosicionYTerrain(Prefab4[a].transform.position, subeunpoco);
				if (float.IsNaN(alturaterreno))
				{
					Destroy(Prefab4[a]);
					return;
				}

				Prefab4[a].transform.position = new Vector3(Prefab4[a].transform.position.x, alturaterreno, Prefab4[a].transform.position.z);
				if (rotarecursosaleatoriamente)
				{
					Prefab4[a].transform.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
				}
				else
				{
					Prefab4[a].transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
				}
				GameObject.Find("LevelControl").GetComponent<moduloscomunes>().AlineaAlTerreno(Prefab4[a]);
				Prefab4[a].transform.SetParent(this.gameObject.transform);
				return;
			}
		}
	}

	/// <summary>
	/// Casts straight down from 30 units above the position for 100 units, so it reaches ground
	/// from 30 above to 70 below. It returns the ground height, plus 0.2 when lifting, or NaN when
	/// nothing is hit.
	/// </summary>
	private float DevuelvePosicionYTerrain(Vector3 posicion, bool losubeunpoco)
    {
        Vector3 origin = posicion;
        origin = origin + Vector3.up * 30;
        Ray ray = new Ray(origin, Vector3.down);
        RaycastHit hit;

        float miy = posicion.y; //metodo expeditivo por si no lo detecta
        float maxDist = 100f;
        // 1 << 11 is 2048, a mask that selects layer 11 alone, so objects on other layers between
        // the origin and the ground are ignored.
        int myLayerMask = (1 << 11); //11 TERRAIN

        // Example: a position at y 10 over ground at y 4 casts from y 40, hits at 4 and returns 4,
        // or 4.2 when lifting.
        if (Physics.Raycast(ray, out hit, maxDist, myLayerMask))
        {
            if (losubeunpoco)
            {
                miy = hit.point.y + 0.2f;
            } else
            {
                miy = hit.point.y;
            }
            return miy;
        }
        return float.NaN;
    }

    /// <summary>
    /// Index returned by moduloscomunes.CreaObjetoOcultoEnArray; -1 means the object was not
    /// registered as hidden.
    /// </summary>
    private int indiceobjetooculto;

    private Renderer[] currentRenderers; //renderers de este objeto
    private Component[] micolliders;

    //llamados desde UPERWORLDCONTRLO en caso de transición a TPS
    public void OcultaRecurso()
    { //para llamar desde FPS
        // Renderers and colliders are turned off only when registration returns an index of 0 or
        // more.
        indiceobjetooculto = moduloscomunes.CreaObjetoOcultoEnArray(this.gameObject); //esto adminstra los objetos invisibles
        if (indiceobjetooculto > -1)
        {
            SetRendererEnabled(false); //setrenderer solo es util si se utilizan materiales
            if (micolliders != null)
            {
                foreach (Collider micollider in micolliders)
                {
                    micollider.enabled = false;
                }
            }
        }
        // The 3D icon is hidden whether or not registration succeeded; objects without an Icono
        // component skip this step.
        Icono generadorderecursos = this.gameObject.GetComponent<Icono>();
        if (generadorderecursos != null)
        {
            generadorderecursos.OcultaIcono3d();
        }
    }

    /// <summary>
    /// Re-enables renderers and colliders without checking indiceobjetooculto and without restoring
    /// the icon hidden by OcultaRecurso.
    /// </summary>
    public void MuestraRecurso()
    {
        SetRendererEnabled(true);
        if (micolliders != null)
        {
            foreach (Collider micollider in micolliders)
            {
                micollider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Applies one enabled flag to every entry of currentRenderers; both OcultaRecurso and
    /// MuestraRecurso go through it.
    /// </summary>
    private void SetRendererEnabled(bool enableRenderer)
    {
        for (var i = 0; i < currentRenderers.Length; i++)
        {
            currentRenderers[i].enabled = enableRenderer;
        }
    }
}
