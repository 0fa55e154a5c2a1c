/*
 * Builds a mine level at runtime from prefabs loaded by name through Resources. A level number
 * picks a scenario model, a passage count and a maximum passage length. A central module is placed
 * at POSICIONMINAS, some of its door children are chosen at random, and each chosen door starts a
 * chain of passage modules. The end door of every passage then gets either the single lift or a
 * closed-door prefab. When LoGuarda is true, each choice is written in order into
 * VariablesGlobales.datosficherosave, and the array is saved under a name built from the level.
 */
using System;
using UnityEngine;

public class GeneradordeMinas : MonoBehaviour
{
	/// <summary>
	/// Sizes the three door arrays before any generation, because the Inicializa methods and every
	/// later lookup index them up to MAXIMOnumerodepasadizos. Then it publishes this component
	/// through VariablesGlobales so other scripts can reach it.
	/// </summary>
	private void Start()
	{
		this.puertasfinales = new GameObject[this.MAXIMOnumerodepasadizos];
		this.puertasabiertas = new GameObject[this.MAXIMOnumerodepasadizos];
		this.PUERTAS = new GameObject[this.MAXIMOnumerodepasadizos];
		this.InicializaMatrizpuertasabiertas();
		this.InicializaMatrizpuertas();
		this.InicializaMatrizpuertasfinales();
		VariablesGlobales.GENERADORMINAS = base.gameObject.GetComponent<GeneradordeMinas>();
	}

	/// <summary>
	/// Blanks every shared save field from index 0 up to camposmaximosficherosave, so entries left
	/// over from an earlier level do not stay behind after a shorter one.
	/// </summary>
	public static void ReiniciaMatrizSave()
	{
		for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++)
		{
			VariablesGlobales.datosficherosave[i] = "";
		}
	}

	/// <summary>
	/// Runs the whole build in a fixed order: central module, door search, door choice, passages,
	/// then closing the passages. Each step reads arrays filled by the step before. indicesave is
	/// reset here, so the scenario model always lands in save slot 0, and each later write moves
	/// one slot forward first.
	/// </summary>
	private void GeneraNiveldeMinas(int nivel, bool LoGuarda = true)
	{
		this.InicializaMatrizpuertasabiertas();
		this.InicializaMatrizpuertas();
		this.indicesave = 0;
		// Example: nivel 12 falls in the 10 to 14 band, giving scenario model 3, two passages and
		// up to two modules per passage. Any level from 30 upward uses model 7.
		if (nivel < 5)
		{
			this.modelodeescenario = 1;
			this.numerodepasadizos = 2;
			this.longitudmaximadepasadizos = 1;
		}
		else if (nivel >= 5 && nivel < 10)
		{
			this.modelodeescenario = 2;
			this.numerodepasadizos = 2;
			this.longitudmaximadepasadizos = 2;
		}
		else if (nivel >= 10 && nivel < 15)
		{
			this.modelodeescenario = 3;
			this.numerodepasadizos = 2;
			this.longitudmaximadepasadizos = 2;
		}
		else if (nivel >= 15 && nivel < 20)
		{
			this.modelodeescenario = 4;
			this.numerodepasadizos = 3;
			this.longitudmaximadepasadizos = 2;
		}
		else if (nivel >= 20 && nivel < 25)
		{
			this.modelodeescenario = 5;
			this.numerodepasadizos = 3;
			this.longitudmaximadepasadizos = 3;
		}
		else if (nivel >= 25 && nivel < 30)
		{
			this.modelodeescenario = 6;
			this.numerodepasadizos = 3;
			this.longitudmaximadepasadizos = 4;
		}
		else
		{
			this.modelodeescenario = 7;
			this.numerodepasadizos = 4;
			this.longitudmaximadepasadizos = 15;
		}
		this.MODULOCENTRAL = this.ColocaModuloCentral(this.modelodeescenario);
		if (LoGuarda)
		{
			VariablesGlobales.datosficherosave[this.indicesave] = this.modelodeescenario.ToString();
		}
		this.BuscaPuertasModuloCentral(this.MODULOCENTRAL);
		this.SeleccionaPuertasPasadizos(this.numerodepasadizos);
		for (int i = 0; i < this.puertasabiertas.Length; i++)
		{
			if (this.puertasabiertas[i] != null)
			{
				this.GeneraPasadizo(this.puertasabiertas[i], nivel, LoGuarda);
				Debug.Log("genera pasadizo en puerta " + this.puertasabiertas[i].name);
			}
		}
		this.CierraPasadizosyColocaAscensor(LoGuarda);
		if (LoGuarda)
		{
			string str = "";
			// Pads the level to three digits for the file name: 7 gives "NIVELMINA007", 42 gives
			// "NIVELMINA042", and 150 gives "NIVELMINA150".
			if (nivel > 99)
			{
				str = nivel.ToString();
			}
			else if (nivel > 9)
			{
				str = "0" + nivel.ToString();
			}
			else
			{
				str = "00" + nivel.ToString();
			}
			moduloscomunes.GuardaFicheroSave("NIVELMINA" + str);
		}
	}

	/// <summary>
	/// Looks only at direct children of the module, since enumerating a Transform yields its
	/// immediate children. It stores each child whose name contains "PUERTA" in PUERTAS from index
	/// 0 with no gaps, and SeleccionaPuertasPasadizos depends on that.
	/// </summary>
	private void BuscaPuertasModuloCentral(GameObject modulito)
	{
		int num = 0;
		foreach (object obj in modulito.transform)
		{
			Transform transform = (Transform)obj;
			if (transform.name.Contains("PUERTA"))
			{
				this.PUERTAS[num] = transform.gameObject;
				Debug.Log(string.Concat(new object[]
				{
					"Puerta modulo central: ",
					transform.gameObject.name,
					" id: ",
					num
				}));
				num++;
			}
		}
	}

	/// <summary>
	/// Every case loads the same prefab. The result is stored in MODULOCENTRAL and also returned,
	/// and the caller assigns it to the same field again.
	/// </summary>
	public GameObject ColocaModuloCentral(int modelodeescenario)
	{
		switch (modelodeescenario)
		{
		case 1:
			this.MODULOCENTRAL = (UnityEngine.Object.Instantiate(Resources.Load("MODULOCENTRALTIPO1")) as GameObject);
			break;
		case 2:
			this.MODULOCENTRAL = (UnityEngine.Object.Instantiate(Resources.Load("MODULOCENTRALTIPO1")) as GameObject);
			break;
		default:
			this.MODULOCENTRAL = (UnityEngine.Object.Instantiate(Resources.Load("MODULOCENTRALTIPO1")) as GameObject);
			break;
		}
		this.MODULOCENTRAL.transform.position = this.POSICIONMINAS;
		Debug.Log(this.MODULOCENTRAL.name + " posicionado en " + this.POSICIONMINAS);
		return this.MODULOCENTRAL;
	}

	private void CargarNivelMinas(int nivel)
	{
	}

	/// <summary>
	/// Counts the filled end doors and draws the lift index with Random.Range, whose int upper
	/// bound is exclusive. With three end doors the index is 0, 1 or 2. Because Addpuertafinal
	/// fills puertasfinales from the front, that index always matches a filled slot.
	/// </summary>
	private void CierraPasadizosyColocaAscensor(bool LoGuarda)
	{
		int num = 0;
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			if (this.puertasfinales[i] != null)
			{
				num++;
			}
		}
		int num2 = UnityEngine.Random.Range(0, num);
		if (LoGuarda)
		{
			this.indicesave++;
			string str = "";
			// Pads to two digits, so 3 is saved as "ASCENSOR 03".
			if (num2 > 9)
			{
				str = num2.ToString();
			}
			else
			{
				str = "0" + num2.ToString();
			}
			VariablesGlobales.datosficherosave[this.indicesave] = "ASCENSOR " + str;
		}
		for (int j = 0; j < this.MAXIMOnumerodepasadizos; j++)
		{
			if (this.puertasfinales[j] != null)
			{
				// Exactly one end door gets the lift, and every other one gets a closed door, each
				// copying the end door's position and rotation.
				if (j == num2)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("ASCENSORANIVELINFERIOR")) as GameObject;
					gameObject.transform.position = this.puertasfinales[j].transform.position;
					gameObject.transform.rotation = this.puertasfinales[j].transform.rotation;
				}
				else
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("PUERTACERRADAMINAS")) as GameObject;
					gameObject2.transform.position = this.puertasfinales[j].transform.position;
					gameObject2.transform.rotation = this.puertasfinales[j].transform.rotation;
				}
			}
		}
	}

	/// <summary>
	/// Writes "PUERTADESALIDA" plus the door name, then one prefab name per module that was kept,
	/// then "PUERTAFINAL". This records the passage as a run of consecutive save slots.
	/// </summary>
	private void GeneraPasadizo(GameObject puertainicial, int nivel, bool LoGuarda = true)
	{
		Debug.Log("Genera pasadizo en puerta " + puertainicial.name);
		int num = 0;
		Vector3 vector = puertainicial.transform.position;
		Quaternion rotation = puertainicial.transform.rotation;
		GameObject gameObject = null;
		if (LoGuarda)
		{
			this.indicesave++;
			VariablesGlobales.datosficherosave[this.indicesave] = "PUERTADESALIDA " + puertainicial.name;
		}
		Debug.Log("longitudmaximadepasadizos " + this.longitudmaximadepasadizos);
		// Chains modules: each new module is placed at the running position and rotation, then
		// that pair is moved to the module's first MODULOMINAS door so the next module attaches
		// there.
		while (num < this.longitudmaximadepasadizos)
		{
			GameObject gameObject2 = this.SeleccionaModuloPasadizo();
			gameObject2.transform.position = vector;
			gameObject2.transform.rotation = rotation;
			vector = gameObject2.GetComponent<MODULOMINAS>().PUERTAS[0].transform.position;
			rotation = gameObject2.GetComponent<MODULOMINAS>().PUERTAS[0].transform.rotation;
			num++;
			Debug.Log("modulo colocado " + gameObject2.name);
			// When the new module reports a collision, the counter is set to the maximum to end
			// the loop, and the module is destroyed. The end door then stays the one from the last
			// module that was kept.
			if (gameObject2.GetComponent<MODULOMINAS>().COLISIONA)
			{
				num = this.longitudmaximadepasadizos;
				Debug.Log("destruye modulo por colision: " + gameObject2.name);
				global::UnityEngine.Object.Destroy(gameObject2);
				gameObject2 = null;
			}
			if (gameObject2 != null)
			{
				// The end door is the first transform named exactly "PUERTA" in the module's
				// hierarchy. Enemies and minerals are created for the level only in modules that
				// are kept.
				gameObject = this.GetChildWithName(gameObject2, "PUERTA").gameObject;
				gameObject2.GetComponent<MODULOMINAS>().CreaEnemigos(nivel);
				gameObject2.GetComponent<MODULOMINAS>().CreaMinerales(nivel);
				if (LoGuarda)
				{
					this.indicesave++;
					VariablesGlobales.datosficherosave[this.indicesave] = this.modelomoduloescogido;
				}
			}
		}
		this.Addpuertafinal(gameObject, puertainicial.name);
		if (LoGuarda)
		{
			this.indicesave++;
			VariablesGlobales.datosficherosave[this.indicesave] = "PUERTAFINAL";
		}
	}

	/// <summary>
	/// Searches the object and all its descendants, the object itself included, and returns the
	/// first exact name match. It returns null when nothing matches.
	/// </summary>
	private Transform GetChildWithName(GameObject go, string childName)
	{
		Transform result = null;
		foreach (Transform transform in go.GetComponentsInChildren<Transform>())
		{
			if (transform.name == childName)
			{
				result = transform;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Picks one of three variants for the current scenario model with Random.Range(0, 3). It
	/// stores the prefab name in modelomoduloescogido so GeneraPasadizo can save it, then
	/// instantiates the prefab and activates its MODULOMINAS.
	/// </summary>
	private GameObject SeleccionaModuloPasadizo()
	{
		GameObject gameObject = null;
		int num = 0;
		switch (this.modelodeescenario)
		{
		case 1:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO1_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO1_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO1_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		case 2:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO2_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO2_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO2_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		case 3:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO3_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO3_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO3_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		case 4:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO4_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO4_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO4_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		case 5:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO5_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO5_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO5_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		case 6:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO6_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO6_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO6_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		case 7:
			num = UnityEngine.Random.Range(0, 3);
			switch (num)
			{
			case 0:
				this.modelomoduloescogido = "MODULOTIPO7_03";
				break;
			case 1:
				this.modelomoduloescogido = "MODULOTIPO7_09";
				break;
			case 2:
				this.modelomoduloescogido = "MODULOTIPO7_10";
				break;
			}
			gameObject = (UnityEngine.Object.Instantiate(Resources.Load(this.modelomoduloescogido)) as GameObject);
			break;
		}
		gameObject.GetComponent<MODULOMINAS>().ActivaModulo();
		return gameObject;
	}

	/// <summary>
	/// Draws random indices among the first num2 slots of PUERTAS, where the central module's doors
	/// sit with no gaps. It keeps drawing until totalpasadizos different doors have been added, and
	/// a draw that repeats an earlier door is simply redrawn.
	/// </summary>
	private void SeleccionaPuertasPasadizos(int totalpasadizos)
	{
		int num = 0;
		int num2 = 0;
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			if (this.PUERTAS[i] != null)
			{
				num2++;
			}
		}
		Debug.Log(string.Concat(new object[]
		{
			"puertas disponibles ",
			num2,
			" - escogerá ",
			totalpasadizos
		}));
		while (num < totalpasadizos)
		{
			int num3 = UnityEngine.Random.Range(0, num2);
			if (this.EstaPuertaNoEstaSeleccionada(this.PUERTAS[num3]))
			{
				Debug.Log(string.Concat(new object[]
				{
					"intenta añadir puerta escogida id. ",
					num3,
					"- name: ",
					this.PUERTAS[num3].name
				}));
				this.Addpuertaabierta(this.PUERTAS[num3]);
				num++;
				Debug.Log(string.Concat(new object[]
				{
					num,
					": puerta escogida ",
					this.PUERTAS[num3].name
				}));
			}
		}
	}

	/// <summary>
	/// Returns true when the door is not yet in puertasabiertas. Slots are filled from the front,
	/// so the first null ends the chosen doors and means no match was found.
	/// </summary>
	private bool EstaPuertaNoEstaSeleccionada(GameObject puertecita)
	{
		for (int i = 0; i < this.puertasabiertas.Length; i++)
		{
			if (this.puertasabiertas[i] == null)
			{
				return true;
			}
			if (this.puertasabiertas[i] == puertecita)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Puts the door in the first empty slot. The pasadizo text is used only in the log.
	/// </summary>
	private void Addpuertafinal(GameObject puerta, string pasadizo)
	{
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			if (this.puertasfinales[i] == null)
			{
				this.puertasfinales[i] = puerta;
				Debug.Log(string.Concat(new object[]
				{
					"añade puerta final del pasadizo ",
					pasadizo,
					" id: ",
					i
				}));
				return;
			}
		}
	}

	/// <summary>
	/// Puts the door in the first empty slot and keeps puertasabiertas free of gaps, as
	/// EstaPuertaNoEstaSeleccionada requires.
	/// </summary>
	private void Addpuertaabierta(GameObject puerta)
	{
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			Debug.Log(string.Concat(new object[]
			{
				"puerta abierta ",
				i,
				" ",
				this.puertasabiertas[i]
			}));
			if (this.puertasabiertas[i] == null)
			{
				Debug.Log(string.Concat(new object[]
				{
					"puerta abierta añadida ",
					puerta,
					" en indice puertasabiertas ",
					i
				}));
				this.puertasabiertas[i] = puerta;
				Debug.Log(string.Concat(new object[]
				{
					"puerta abierta añadida ",
					puerta.name,
					" - ",
					this.puertasabiertas[i].name
				}));
				return;
			}
		}
	}

	private void InicializaMatrizpuertasfinales()
	{
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			this.puertasfinales[i] = null;
		}
	}

	private void InicializaMatrizpuertasabiertas()
	{
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			this.puertasabiertas[i] = null;
		}
	}

	private void InicializaMatrizpuertas()
	{
		for (int i = 0; i < this.MAXIMOnumerodepasadizos; i++)
		{
			this.PUERTAS[i] = null;
		}
	}

	/// <summary>
	/// World position where the central module is placed, set from the Inspector.
	/// </summary>
	public Vector3 POSICIONMINAS;

	/// <summary>
	/// Door children of the central module, filled from index 0 by BuscaPuertasModuloCentral.
	/// </summary>
	private GameObject[] PUERTAS;

	private GameObject MODULOCENTRAL;

	/// <summary>
	/// Central-module doors chosen as passage starts.
	/// </summary>
	private GameObject[] puertasabiertas;

	/// <summary>
	/// End door of each generated passage, where the lift or a closed door is placed.
	/// </summary>
	private GameObject[] puertasfinales;

	private int numerodepasadizos = 1;

	/// <summary>
	/// Size of all three door arrays.
	/// </summary>
	private int MAXIMOnumerodepasadizos = 10;

	private int longitudmaximadepasadizos = 2;

	private int modelodeescenario = 1;

	private string modelomoduloescogido;

	/// <summary>
	/// Index of the last save slot written during the current build.
	/// </summary>
	private int indicesave;

	public GameObject SpaceInvaders1;

	public GameObject SpaceInvaders2;

	public GameObject camaraprincipal;
}
