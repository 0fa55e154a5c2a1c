using UnityEngine;
using UnityEngine.SceneManagement; 
/// <summary>
/// Rotates the sun pivot to drive game time, sun, moon, dusk light, ambient colour and skybox
/// exposure; 15 degrees equal one game hour.
/// </summary>
public class sunrotation : MonoBehaviour {
public int horainicial;
public int minutoinicial;
public float retrasaanochecer=0.01f; //Para que no anochezca tan tarde
public float aceleraciontiempo = 4f; 



public bool MODIFICARENDERSETTINGS=true;
public bool DAY=true;
float rot=0.083f; //velocidad a la que rota el sol...
public Flare flareObject;
public Flare guardaflare;
float minimaluznoche=0.3f;

/// <summary>
/// 15 degrees per hour and 0.25 per minute: 0 degrees is 6:00, 90 is 12:00 and 180 is 18:00.
/// </summary>
int gradosporhora=15;
float gradosporminuto=0.25f; //esto es la key, cada 24 minutos (1 hora)....
public float densidadmaxima = 1.3f; //lo asigno para el inspector, no modificar en codigo
float densidadminima=0.01f; //lo asigno para el inspector, no modificar en codigo
float rotacionminimaparadensidadmaxima = 40f; //lo asigno para el inspector, no modificar en codigo
float rotacionminimaparadensidadminima = 140f; //lo asigno para el inspector, no modificar en codigo
public float intensidadmaximasol = 1.3f; //lo asigno para el inspector, no modificar en codigo
Light sol;
Light soltrasero;
Light moonlight;
Light atardecerlight; 
float maximaluzMoon = 0.7f; //lo asigno para el inspector, no modificar en codigo
float minimaluzMoon = 0.2f; //lo asigno para el inspector, no modificar en codigo
UnityEngine.GameObject sun; 
UnityEngine.GameObject moon;
UnityEngine.GameObject objetosol;
UnityEngine.GameObject atardecer;
public float rotaciontotal;
public float rotacionframe;
public float ambientvalue; //intensidad roja al atardecer..
int horascompletas;
public float densidadactual;
public Light volumetriccameralighting;
public float intensidadmaximaenvironmentlight;
float intensidadenvironmentlight;
float luzalpasaranoche;
public float guardaaceleraciontiempo=0f;
Color fogcolorinicial; 
float cr;
float cg;
float cb;
	// Use this for initialization
	void Start () {
	VariablesGlobales.LUZSOLAR=gameObject;
	objetosol=transform.Find("sol").gameObject; 
	sol = objetosol.transform.GetComponent<Light>();
	moon = transform.Find("moon").gameObject; 
	moonlight = moon.transform.GetComponent<Light>(); 
	atardecer = UnityEngine.GameObject.Find("atardecer").gameObject;
	atardecerlight = atardecer.GetComponent<Light>(); 
	intensidadmaximasol = 1.3f;
	guardaflare = (Flare)flareObject;
	sol.flare = (Flare)flareObject;
	moon.SetActive(false);

		atardecer.SetActive (false); 

	volumetriccameralighting=sol;
	ambientvalue = intensidadmaximasol;
		guardaaceleraciontiempo=aceleraciontiempo;
		// The base speed is kept in guardaaceleraciontiempo so a later change to the global
		// multiplier rescales from it, not from the already scaled value.
		aceleraciontiempo=aceleraciontiempo*VariablesGlobales.ACELERADORDETIEMPO; //La podemos variar desde la carga de partida (cuando entramos al mar debemos aumentar de 6 a 12 (store))
		fogcolorinicial=RenderSettings.fogColor; 
	}

// Rotación del sol definida por el usuario (acelera el tiempo y en función de índices, fija la rotación a grados) 
public void AjustaHora (int hora, int minuto)
	{
	Debug.Log ("Orden de ajustar hora: " + hora + " - " + minuto); 
	if (hora>=18||hora<6)
		{
		DAY=false;
		// At night the angle counts back down from 180: 20:30 gives 180 - 30 - 7.5 = 142.5, and
		// 3:00 gives 90 - 45 = 45.
		if (hora>=18) {rotaciontotal=180-(hora-18)*gradosporhora-minuto*gradosporminuto;}
		else {rotaciontotal=90-(hora)*gradosporhora-minuto*gradosporminuto;}
		}
	else
		{
		DAY=true;
		rotaciontotal=(hora-6)*gradosporhora+minuto*gradosporminuto;
		densidadactual=0;
		}
		VariablesGlobales.HORAGAME=hora; //Esta variable actualizará la del tiempo de salida para contar xx horas y aumentar personajes..
		VariablesGlobales.MINUTOSGAME=minuto; //Esta variable actualizará la del tiempo de salida para contar xx horas y aumentar personajes..
	transform.eulerAngles = new Vector3(rotaciontotal, 0f, 0f); 
	Debug.Log ("---------- AJUSTE DE HORA --------------");
	Debug.Log ("HORA AJUSTADA A: " + hora + ":" + minuto + " - "+rotaciontotal);
	Debug.Log ("---------- AJUSTE DE HORA --------------");
	if (objetosol==null)
	{
	objetosol=transform.Find("sol").gameObject;
		}

	if(DAY==true)

	{
	objetosol.SetActive (true);
		}
	else
	{
	if (moon==null)
	{
	moon=transform.Find("moon").gameObject;
		}
	moon.SetActive (true);
	objetosol.GetComponent<Light>().flare = null;
		}
	}
	// Update is called once per frame
	void FixedUpdate () {
	if (VariablesGlobales.Aceleratiempo==true)
		{
		aceleraciontiempo=guardaaceleraciontiempo*VariablesGlobales.ACELERADORDETIEMPO;
		VariablesGlobales.Aceleratiempo=false;
		}

	//Cuando volvamos a apartar del agua, reactiva la luz solar a mediodía, además de quitar la niebla
		if (VariablesGlobales.SALEOTRAVEZELSOL==true)
		{
			VariablesGlobales.SALEOTRAVEZELSOL = false;
			DAY = true; 
			rotaciontotal = 0; //amanecer (6:00)
			objetosol.SetActive (true);
			sol.flare = guardaflare;
			moonlight.intensity = maximaluzMoon; 
			moon.SetActive (false);
			atardecer.SetActive (false);
			RenderSettings.fog = false; //manual
		}

	if (VariablesGlobales.protagonista==null)
	{
	return;
	}


	// The rig follows the player on X and Z so lights and shadows stay centred on them.
	transform.position=new Vector3 (VariablesGlobales.protagonista.transform.position.x, transform.position.y, VariablesGlobales.protagonista.transform.position.z);
	// retrasaanochecer is subtracted every step, so if the scaled rotation is smaller the angle
	// moves backwards and time runs in reverse.
	rotacionframe=rot*Time.deltaTime*aceleraciontiempo-retrasaanochecer;
	if (DAY == true) {
		rotaciontotal+=rotacionframe;
	transform.eulerAngles = new Vector3(rotaciontotal, 0f, 0f);

	horascompletas=(int)rotaciontotal/gradosporhora;
	VariablesGlobales.HORAGAME = 6 + horascompletas;
			// Example: rotaciontotal 37.5 gives 2 full hours (8:00) and (37.5 - 30) / 0.25 = 30
			// minutes, so 8:30.
			VariablesGlobales.MINUTOSGAME = (int)((rotaciontotal - (horascompletas * gradosporhora))/gradosporminuto);
			if (rotaciontotal < 90f) {

				if (rotaciontotal < 20f) {
					// During the first 20 degrees sun, ambient and colour ramp up linearly from
					// dawn: at 0 the sun is 0.7 below maximum, at 20 it reaches maximum, minus the
					// weather penalty CLIMA.
					ambientvalue = intensidadmaximasol - (0.7f - ((rotaciontotal * 0.7f) / 20f))-(VariablesGlobales.CLIMA*1f);
					sol.intensity = ambientvalue; //miramos flare y ambiente
					//renderizado final!!!

					if (volumetriccameralighting != null) {
						intensidadenvironmentlight = intensidadmaximaenvironmentlight - (0.2f - ((rotaciontotal * 0.2f) / 20f))-(VariablesGlobales.CLIMA*1f);
						RenderSettings.ambientIntensity = intensidadenvironmentlight;
					}
					if (MODIFICARENDERSETTINGS == true) {

						float rv = VariablesGlobales.COLORBASEr - (1f - ((rotaciontotal * 1f) / 20f)); float gv = VariablesGlobales.COLORBASEg - (1f - ((rotaciontotal * 1f) / 20f)); float bv = VariablesGlobales.COLORBASEb - (0.5f - ((rotaciontotal * 0.5f) / 20f));
						RenderSettings.ambientLight = new Color(rv, gv, bv, 0.0f); RenderSettings.skybox.SetFloat("_Exposure", ambientvalue);
						DynamicGI.UpdateEnvironment();
					}

				}


				else

				{
					
					ambientvalue = intensidadmaximasol-(VariablesGlobales.CLIMA*1f);
					sol.intensity = ambientvalue;
					if (volumetriccameralighting != null) {
						intensidadenvironmentlight = intensidadmaximaenvironmentlight-(VariablesGlobales.CLIMA*1f);
						RenderSettings.ambientIntensity = intensidadenvironmentlight;
					}
					if (ambientvalue > intensidadmaximasol)
						{
						RenderSettings.skybox.SetFloat("_Exposure", 1f);
						}
					else
						{
						RenderSettings.skybox.SetFloat("_Exposure", ambientvalue);
						}
					DynamicGI.UpdateEnvironment();
					float subcolor;
					subcolor=VariablesGlobales.CLIMA*0.3f;
						RenderSettings.ambientLight = new Color(VariablesGlobales.COLORBASEr-(subcolor), VariablesGlobales.COLORBASEg-(subcolor), VariablesGlobales.COLORBASEb-(subcolor*0.5f), 0.0f);
				}
			}
			else {
				ambientvalue = intensidadmaximasol-(VariablesGlobales.CLIMA*1f);
				sol.intensity = ambientvalue;

				if (volumetriccameralighting != null) {
					densidadactual = densidadmaxima-(VariablesGlobales.CLIMA*1f);
				if (volumetriccameralighting != null) {
					intensidadenvironmentlight = intensidadmaximaenvironmentlight-(VariablesGlobales.CLIMA*1f);
					RenderSettings.ambientIntensity = intensidadenvironmentlight;
						}
					}

				if (ambientvalue > intensidadmaximasol) {
					RenderSettings.skybox.SetFloat("_Exposure", intensidadmaximasol);
				}
				else {
					RenderSettings.skybox.SetFloat("_Exposure", ambientvalue);
				}
				DynamicGI.UpdateEnvironment();
				float subcolor;
				subcolor=VariablesGlobales.CLIMA*0.3f;
				RenderSettings.ambientLight = new Color(VariablesGlobales.COLORBASEr-(subcolor), VariablesGlobales.COLORBASEg-(subcolor), VariablesGlobales.COLORBASEb-(subcolor*0.5f), 0.0f);

			}
		// Past 180 the night branch takes over; luzalpasaranoche keeps the last day intensity as
		// the upper bound for night light.
		if(rotaciontotal>180)
		{
		luzalpasaranoche=ambientvalue;
		DAY=false;
		moon.SetActive (true);
		}
		if (rotaciontotal > 180) 
		{
			sol.flare = null;
		}
		if(rotaciontotal>120)
		{
				atardecer.SetActive (true);
		}
		}
	else {

			rotaciontotal-=rotacionframe;
			if (rotaciontotal < 0f)
			{
				rotaciontotal = 0f;
				DAY = true;
				sol.flare = guardaflare;
				moonlight.intensity = maximaluzMoon;
				moon.SetActive (false);
				atardecer.SetActive (false);
			}
	transform.eulerAngles = new Vector3(rotaciontotal, 0f, 0f);

	horascompletas=(int)((180-rotaciontotal)/gradosporhora);
	VariablesGlobales.HORAGAME = 18 + horascompletas;
			// Night hours above 23 wrap past midnight, e.g. angle 75 gives 18 + 7 = 25, shown as
			// 1.
			if (VariablesGlobales.HORAGAME > 23) { VariablesGlobales.HORAGAME = VariablesGlobales.HORAGAME - 24;}
			VariablesGlobales.MINUTOSGAME = (int)((180 - rotaciontotal- (horascompletas * gradosporhora))/gradosporminuto) ;


			if (MODIFICARENDERSETTINGS == true) //ponemos los renderSettings incluso con la niebla de los squares y trasparencias..
				{
				if (rotaciontotal < 150f)
					{
							float reduccion = 0.1f; // reducción de los tres colores (pasa de 1,1,0.5)
                            // Ambient colour darkens a little each step by time, floored at 0.1
                            // per channel, and skybox exposure follows half the red channel.
                            float oscuridad = 0.01f * Time.deltaTime * VariablesGlobales.ACELERADORDETIEMPO; //reinicio de iluminación: focus mapfinal
							float colorr = RenderSettings.ambientLight.r; colorr = colorr - oscuridad;
							if (colorr < reduccion) { colorr = reduccion; }
							float colorg = RenderSettings.ambientLight.g; colorg = colorg - oscuridad;
							if (colorg < reduccion) { colorg = reduccion; }
							float colorb = RenderSettings.ambientLight.b; colorb = colorb - oscuridad;
							if (colorb < reduccion) { colorb = reduccion; }
							RenderSettings.ambientLight = new Color(colorr, colorg, colorb, 0.0f);
							RenderSettings.skybox.SetFloat("_Exposure", colorr * 0.5f);
                    }
				}


			ambientvalue=minimaluznoche;
			sol.intensity = ambientvalue;
			if(rotaciontotal<110f) //Empezamos a apagar luz de mediatarde y encender de la noche	
			{

				float diferencia=0.01f*VariablesGlobales.ACELERADORDETIEMPO;
				atardecerlight.intensity=atardecerlight.intensity-diferencia;
				if (atardecerlight.intensity<=0)
				{
				atardecer.SetActive(false);
				}
				if (moonlight.intensity > minimaluzMoon) 
				{
				float diferencia2=0.001f*VariablesGlobales.ACELERADORDETIEMPO;
				moonlight.intensity=moonlight.intensity-diferencia2; 
				}
			}
			if(rotaciontotal<150f)
			{
			RenderSettings.fog=false;
			// Night sun intensity scales with how far the angle is above 90, then is clamped
			// between minimaluznoche and the dusk value.
			ambientvalue=minimaluznoche+((rotaciontotal-90)*intensidadmaximasol/160f);  //Anochecemos
			}
			else
			{
			ambientvalue=minimaluznoche+((rotaciontotal-90)*intensidadmaximasol/90f);  //Anochecemos
			}
			if (ambientvalue > luzalpasaranoche) {ambientvalue=luzalpasaranoche;}  //cuando está lanzándose al mar, evitamos que el sol aumente intensidad
			if (ambientvalue < minimaluznoche) {ambientvalue=minimaluznoche;}  //si nos lanzamos después de la media noche (0 a 4 horas), evitamos tener más sol de las 4 horas
			sol.intensity = ambientvalue;
			if (volumetriccameralighting != null) {
					densidadactual = densidadminima;
					volumetriccameralighting.intensity= densidadactual;
				}
			}

	}
}
