/*
 * Simulates one growing plot. The plant scales up while crecimientobase is below 100. After that
 * its fruit children grow with GradodeMadurez until it reaches 1 and the plot is ready to harvest.
 * Each Crecimiento call is one tick, and growth speed is a base rate times Fertilizante times
 * hidratacion, both of which decay slightly each tick down to floors. Start finds the fruit
 * objects and runs one first tick through InicializaHuerto and PreparaSuelo. While the player is
 * in the trigger, OnGUI shows a centred panel that reads action buttons with cooldowns.
 */
using UnityEngine;


public class Huerto : MonoBehaviour {
	
	public string TIPOPLANTACION;
	public bool NECESITAMADURACIONARBOL;

	public bool NOCREADOPORPLAYER;
	public bool CARGADO;
	[Space(10)]
	[Header("0% árbol recien plantado - 100% árbol adulto crecido")]
	
	[Tooltip("0% árbol recien plantado - 100% árbol adulto crecido")]
	[Range(0,100)]
	public float crecimientobase=100;
	[Range(0,100)]
	public float hidratacion=0.2f;
	private float HidratacionCantidadPerdida=0.001f;
	private float hidratacionMINIMO=0.05f;
	
	private float escalafinalbase;
	public float escalabase;
	public float escalainicialfrutos=1.0f;
	
	public int riegopermanente;

	private GameObject fruto1;
	private GameObject fruto2;
	private GameObject fruto3;
	private GameObject fruto4;
	private GameObject fruto5;
	private float velocidaddecrecimientobase=3.0f;
	public float velocidaddecrecimiento;
	private float factordecrecimiento=1.0f;
	
	/// <summary>
	/// Becomes 1 when GradodeMadurez reaches factordecrecimiento; it freezes fruit growth and
	/// switches the panel to harvest input.
	/// </summary>
	public int ListoparalaSiega;
	public float GradodeMadurez;
	
	/// <summary>
	/// Multiplies growth speed and production; loses 0.001 per tick, floored at 0.5, and is
	/// measured against a maximum of 4.
	/// </summary>
	public float Fertilizante=2.8f;
	private float FertilizanteCantidadPerdida=0.001f;
	private float FertilizanteMINIMO=0.5f;
	private float FertilizanteMAXIMO=4.0f;
	private string Producto;
	public float gradofertilizacion;
	
	public int ProduccionHuertoBase=50;
	public int ProduccionHuertoActual;
	private int ProduccionHuertoMaxima;
	
	private float pausahidratar;
	private float pausafertilizar;
	
	
	[Space(10)]
	[Header("Window Layout Options")]
	
	public string WindowTitle="";
	[Tooltip("This is the window Box's size. It will be mid screen. Add or reduce the X and Y to move the box in Pixels. ")]
	public Rect BoxSize = new Rect(0, 0, 220, 420);
	
	/// <summary>
	/// One panel button: its label, its action, its rect and a scene name for the LoadAScene
	/// option.
	/// </summary>
	[System.Serializable]
	public struct buttons
	{
		public enum onPressFunction { CloseWindow, LoadAScene, };
		public string Name;
		public onPressFunction OnPressFunction;
		public Rect ButtonSize;
		[Tooltip("This LoadSceneName must be a scene in File > Build Setting > Scenes in build. It will fail if LoadSceneName is spelt wrong or its not Added to the build")]
		public string LoadSceneName;
		
		public buttons(string name,onPressFunction function,Rect buttonSize,string SceneName)
		{
			Name=name;
			OnPressFunction=function;
			ButtonSize=buttonSize;
			LoadSceneName=SceneName;
		}
	}
	
	public buttons[] ButtonsOptions = new buttons[] {new buttons("Enter",buttons.onPressFunction.LoadAScene,new Rect(10,60,80,30),"Inside"),
		new buttons("Not Yet",buttons.onPressFunction.CloseWindow,new Rect(110,60,80,30),"")};
	
	[Header("Toggle for the gui on off")]
	[Space(10)]
	public bool GuiOn;
	[Space(10)]
	public GUISkin customSkin;
	public Texture2D icon;
	private GUIStyle guiStyleGreen;

	
	public GameObject malashierbas;
	public GameObject arado;
	
	public Material regado;
	public Material noregado;
	public GameObject planta;
	private int estadoTerreno; //0-Seco 1-Regado
	//---------------------------------------------------------
	void Start () {

		 guiStyleGreen= new GUIStyle();
		// fruto1 to fruto3 must exist as direct children, or reading .gameObject from a null Find
		// result throws; fruto4 and fruto5 are optional and stay null when absent.
		fruto1=transform.Find("fruto1").gameObject;
		fruto2=transform.Find("fruto2").gameObject;
		fruto3=transform.Find("fruto3").gameObject;
		if (transform.Find("fruto4")!=null)
		{fruto4=transform.Find("fruto4").gameObject;}
		if (transform.Find("fruto5")!=null)
		{fruto5=transform.Find("fruto5").gameObject;}

		ListoparalaSiega=0;
		escalafinalbase=1.0f;

		InicializaHuerto();
	}

	public void CreaNuevoHuertoenArray()
	{

	}

public void InicializaHuerto()
	{
		
		//**********************
		
		if (!CARGADO)
		{
			
			escalafinalbase=1.0f;
			
			PreparaSuelo();

			if (NOCREADOPORPLAYER)
			{
				CreaNuevoHuertoenArray();
			}

		}
		else
		{CreaNuevoHuertoenArray();}
		//**********************
		
		
		
	}
	
	
	
	public void PreparaSuelo()
	{
		
		// Harvest state is reset before one production, growth and fruit step runs.
		ListoparalaSiega=0;
		GradodeMadurez=0.0f;
		
		CalculaProduccionHuertoActual();
		// With crecimientobase at 100, Crecimiento already calls CrecimientoFrutos, so maturity
		// advances twice here.
		Crecimiento();
		CrecimientoFrutos();
		
		
	}
	
	
	
	private void CalculaProduccionHuertoActual()
	{
		// E.g. base 50 and Fertilizante 2.8 give 140 now and 50 * 4 = 200 at most, and
		// gradofertilizacion 2.8 * 100 / 4 = 70 percent.
		ProduccionHuertoActual=Mathf.RoundToInt(ProduccionHuertoBase*Fertilizante);
		ProduccionHuertoMaxima=Mathf.RoundToInt(ProduccionHuertoBase*FertilizanteMAXIMO);
		
		gradofertilizacion=Fertilizante*100/FertilizanteMAXIMO;
	}
	
	
	
	
	
	
	public void CrecimientoFrutos()
	{
		 // Once ready, maturity and fruit scale stop changing.
		 if (ListoparalaSiega == 1)
		{
			return;
		}

		// Velocidad final de crecimiento
		velocidaddecrecimiento=velocidaddecrecimientobase*Fertilizante*hidratacion;

		// With the defaults, 3 * 2.8 * 0.2 = 1.68 gives 0.00168 maturity per tick, so reaching 1
		// takes about 600 ticks, more as fertilizer and hydration decay.
		float valordecrecimiento=0.001f*velocidaddecrecimiento;

		// grado de madure
		GradodeMadurez+=valordecrecimiento;

		// Maturity is capped at factordecrecimiento, which is 1.
		if (GradodeMadurez>=factordecrecimiento)
		{
			GradodeMadurez=factordecrecimiento;
			ListoparalaSiega=1;
		}

		// crecimiento de frutos cuando terminan el proceso de crecimiento de árbol
		if (fruto1!=null)
		{Crece(fruto1);}
		
		if (fruto2!=null)
		{Crece(fruto2);}

		if (fruto3!=null)
		{Crece(fruto3);}

		if (fruto4!=null)
		{Crece(fruto4);}

		if (fruto5!=null)
		{Crece(fruto5);}
	}
			
			
	public void Crecimiento()
	{
		if (crecimientobase<100.0f)
		{
			//Velocidad final de crecimiento
			velocidaddecrecimiento=velocidaddecrecimientobase*Fertilizante*hidratacion;
			
			// Each tick adds the whole speed, e.g. 1.68 percent with the defaults, so the last
			// step can pass 100 and scale slightly above escalafinalbase.
			crecimientobase+=velocidaddecrecimiento;
			
			// E.g. crecimientobase 50 with escalafinalbase 1 scales the whole object to 0.5.
			escalabase=escalafinalbase*crecimientobase/100.0f;
			
			// en Unity el árbol crece gradualmente
			this.transform.localScale=new Vector3(escalabase,escalabase,escalabase);
		}
		else // si árbol terminado, iniciar crecimiento de frutos
		{
			CrecimientoFrutos();
		}
		
		// fertilizante
		
		Fertilizante-=FertilizanteCantidadPerdida;
		
		// The floors keep growth speed above zero: at worst 3 * 0.5 * 0.05 = 0.075.
		if (Fertilizante < FertilizanteMINIMO)
		{
			Fertilizante=FertilizanteMINIMO;
		}
		
		CalculaProduccionHuertoActual();

		// hidratacion
		
		if (riegopermanente==0)
		{

			hidratacion-=HidratacionCantidadPerdida;

			if (hidratacion < hidratacionMINIMO)
			{
				hidratacion=hidratacionMINIMO;
			}
		}
		
		
		
	}
	
	
	
	
	public void Crece(GameObject fruto)
	{
		float escalainicialfruta=0;
		
		// Carrot plots start fruit at scale 1, any other type at 2.
		switch(TIPOPLANTACION)
		{
		case "ZANAHORIAS":
			escalainicialfruta=1.0f;
			break;
		default:
			escalainicialfruta=2.0f;
			break;
		}
		
		// Sets an absolute uniform scale of base plus escalainicialfrutos * GradodeMadurez, e.g.
		// 2.0 for carrots and 3.0 otherwise at full maturity with the default 1.0.
		fruto.transform.localScale=new Vector3(escalainicialfruta+escalainicialfrutos*GradodeMadurez,escalainicialfruta+escalainicialfrutos*GradodeMadurez,escalainicialfruta+escalainicialfrutos*GradodeMadurez);
	}
	
	
	
	
	public void SiegaProducto()
	{

	}


	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			GuiOn = true;
		}
	}
	
	/// <summary>
	/// Any collider leaving hides the panel, Player or not.
	/// </summary>
	void OnTriggerExit()
	{
		GuiOn = false;
	}

	
	
	void OnGUI()
	{
		if (GuiOn){
			//Use Skin it is set
			if(customSkin != null) GUI.skin = customSkin;
			//Making a mid screen box
			GUI.BeginGroup(new Rect( (Screen.width - BoxSize.width)/2, (Screen.height - BoxSize.height) /2,BoxSize.width,BoxSize.height));
			
			
			//making the box
			GUI.Box(BoxSize, new GUIContent("", icon));
			
			int bordeizq=10;
			
			
			GUI.Label(new Rect(bordeizq,90, BoxSize.width -bordeizq*2  , 30), Producto);
			if (crecimientobase<100.0f)
			{
				guiStyleGreen.normal.textColor=Color.red;
			}else
			{
				guiStyleGreen.normal.textColor=Color.green;}
			
			
			guiStyleGreen.normal.textColor=Color.white;
			
			if (ListoparalaSiega==0)
			{
				if (pausahidratar >0)
				{
					// OnGUI can run several times per frame, so these countdowns can drop by more
					// than one frame's time each frame.
					pausahidratar-=Time.deltaTime;
				}else
				{
					guiStyleGreen.normal.textColor=Color.green;
					if (Input.GetButton("Action4"))
					{
						// Action4 starts a 5-second cooldown on this input.
						pausahidratar=5;
					}
				}
				
			}
			
			if (ListoparalaSiega==0)
			{
				
				if (pausafertilizar >0)
				{
					pausafertilizar-=Time.deltaTime;
				}else
				{
					guiStyleGreen.normal.textColor=Color.green;
					if (Input.GetButton("Action1"))
					{
						// Action1 starts its own 5-second cooldown while the plot is still
						// growing.
						pausafertilizar=5;
						
					}
				}
			}
			
			if (ListoparalaSiega==1)
			{
				guiStyleGreen.normal.textColor=Color.green;
				// Once ready, Action1 harvests with no cooldown, on every OnGUI call while it is
				// held.
				if (Input.GetButton("Action1"))
				{
					SiegaProducto();
				}
			}
			
			
			GUI.EndGroup();
		}
	}
}
