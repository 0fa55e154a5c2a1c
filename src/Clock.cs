/*
 * Runs an in-game clock shown on a UI Text. Each frame, Update adds scaled real time to a seconds
 * accumulator and rolls it into minutes and hours. On every new hour it fires scheduled world
 * events: shop doors, NPCs, lights, music, tutorial windows and the end of the day. Start launches
 * delayed coroutines, and CargaDuracionDia sets the speed multiplier from the global day-length
 * setting one second in. isBusy gates Update and is cleared there, and the label text is only
 * rewritten every ACTUALIZACADAXMINUTOS game minutes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{
    public GameObject agujahoras;
    public GameObject agujaminutos;

	public int day = 0;
	public float month = 0;
	public float year = 0;
	
	/// <summary>
	/// Game seconds added per real second. The default is replaced by CargaDuracionDia; for
	/// example, setting 3 with accelerator 1 gives 20, so a game minute lasts 60/20 = 3 real
	/// seconds.
	/// </summary>
	public int multiplicador = 79;
	
	/// <summary>
	/// Update advances time only while this is false. CargaDuracionDia clears it once the
	/// multiplier is in place.
	/// </summary>
	public bool isBusy;
	
	/// <summary>
	/// Together with hours, these set the starting time of 10:15.
	/// </summary>
	public int minutes = 15;
	public int hours = 10;
	
    private Text textd;
	/// <summary>
	/// Game seconds accumulated toward the next minute. A whole minute is taken off each time it
	/// reaches 60, so any surplus carries over.
	/// </summary>
	public float time = 0;
	/// <summary>
	/// Counts hour rollovers and is compared against HORASMAXIMASCICLODIA. Starting at hour 10, the
	/// 20th rollover lands on 6:00, since 30 wraps past 23.
	/// </summary>
	public int horasciclodia = 0;
	/// <summary>
	/// Minutes since the label was last rewritten.
	/// </summary>
	public int contadorminutos = 0;
	
	public int HORASMAXIMASCICLODIA=20;
	public int ACTUALIZACADAXMINUTOS=10;
	
    void Awake()
    {
        // Cached once because Update writes to it, so a Text component must sit on the same
        // GameObject.
        textd = GetComponent<Text>(); 
    }
	
	void Start()
	{
		// The four coroutines run side by side, each waiting its own delay before acting.
		StartCoroutine(ActualizaAperturaPuertas());
		StartCoroutine(MuestraPrimeraInfo());
		StartCoroutine(CompletaCargaEscenaHarvestDays());
		StartCoroutine(CargaDuracionDia());
	}
	
	public void SetDuracionDia()
	{
		// Re-applies the day length after the setting changes, again one second later.
		StartCoroutine(CargaDuracionDia());
	}
	
	/// <summary>
	/// Base multiplier before the time accelerator is applied, kept so Update can recompute the
	/// product when Aceleratiempo2 is raised.
	/// </summary>
	int guardamultiplicador=0;
	
	public IEnumerator CargaDuracionDia()
	{
		yield return new WaitForSeconds(1f);
		multiplicador=ActualizaDuracionDia();
		guardamultiplicador=multiplicador;
		multiplicador*=VariablesGlobales.ACELERADORDETIEMPO;
		Debug.Log("establece duracion dia "+VariablesGlobales.DURACIONDIA+" multiplicador "+multiplicador);
		// Label refresh interval in game minutes; the slowest day setting halves it to 5.
		ACTUALIZACADAXMINUTOS=10;
		if (VariablesGlobales.DURACIONDIA==3)
		{
			ACTUALIZACADAXMINUTOS=5;
		}
		isBusy = false;
	}
	
		/// <summary>
		/// Maps setting 0 to 3 to a multiplier and a matching sun speed of roughly multiplier/20
		/// (40 gives 2, 20 gives 1). Any other value leaves both unchanged but still copies the sun
		/// speed into its saved field and returns the current multiplier.
		/// </summary>
		public int ActualizaDuracionDia()
		{
		switch (VariablesGlobales.DURACIONDIA)
		{
			case 0:
				multiplicador=40;
				VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().aceleraciontiempo=2f;
				break;
			case 1:
				multiplicador=34;
				VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().aceleraciontiempo=1.66f;
				break;
			case 2:
				multiplicador=27;
				VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().aceleraciontiempo=1.33f;
				break;
			case 3:
				multiplicador=20;
				VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().aceleraciontiempo=1f;
				break;
		}
		VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().guardaaceleraciontiempo=VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().aceleraciontiempo;
		Debug.Log("establece duracion dia SOL "+VariablesGlobales.DURACIONDIA+" multiplicador "+multiplicador);
		return multiplicador;
		}
	
	IEnumerator CompletaCargaEscenaHarvestDays()
	{
		yield return new WaitForSeconds(1f);
		// Raised one second after Start, independent of the clock's own state.
		VariablesGlobales.COMPLETADACARGAESCENAPRINCIPAL = true;
		
	}
	
	IEnumerator ActualizaAperturaPuertas()
	{
		yield return new WaitForSeconds(2f);
		// Applies door state for the starting hour, so shops match the time before the first
		// rollover.
		ActualizaAperturaPuertas(hours);
	}

    // Update is called once per frame
    void Update()
    {
		// While paused, nothing advances: neither the accumulator nor the refresh counter.
		if (VariablesGlobales.PAUSAACTIVADA)
			return;
		
		if (VariablesGlobales.Aceleratiempo2)
		{
			// One-shot request: rebuild the multiplier from the saved base and clear the flag so
			// it happens only once.
			multiplicador=guardamultiplicador*VariablesGlobales.ACELERADORDETIEMPO;
			
			VariablesGlobales.Aceleratiempo2=false;
			
		}
		
        if (isBusy == false)
        {
            isBusy = true;
			
			
			// For example, multiplier 40 at 60 fps adds about 0.67 per frame, reaching a minute
			// every 1.5 real seconds.
			time += Time.deltaTime*multiplicador;
			
			if (time >= 60 )
			{
				time -= 60;
				minutes++;
				contadorminutos++;
				
				if (minutes > 59)
				{
					
					hours++;
					horasciclodia++;
					minutes = 0;
					
					// Runs before the wrap below, so on the midnight rollover this and the next
					// call receive hour 24.
					ActualizaAperturaPuertas(hours);
					
					CompruebasimuestraINFO(hours);
					
					// Checked after the increment, so this covers arrivals at hours 1 to 10 plus
					// hour 0 (itself unreachable, since hours is 24 at this point on the midnight
					// rollover).
					if (hours < 11)
					{
						moduloscomunes.DespiertaNPCs();
					}
					
					// Called on every hour change, unlike the hour-specific calls below.
					moduloscomunes.CierraTiendasNPCs();
					
					if (hours == 8)
					{
						moduloscomunes.ApagaTodasLasLuces();
						moduloscomunes.ApagaTodosLosAspersores();
						
					}
					if (hours == 20)
					{
						moduloscomunes.EnciendeTodasLasLuces();
						if (VariablesGlobales.ESTACIONGAME==1)
						{
						moduloscomunes.DetieneEstacionEmisorEstacionenMatriz();
						}
						if (VariablesGlobales.ESTACIONGAME==2)
						{
						moduloscomunes.DetieneEstacionEmisorEstacionenMatriz();
						}
						
					}
					
					if (VariablesGlobales.DIAGAME==1)
					{
					if (hours == 21)
					{
						moduloscomunes.MuestraMensajeInfoBailar();
					}
					}
					
					if (hours==10)
					{
						GameObject.Find("LevelControl").GetComponent<MusicManager>().PlayMusic();
					}
					
					if (hours==16)
					{
						GameObject.Find("LevelControl").GetComponent<MusicManager>().PlayMusic();
	
					}
					
					if (hours==18)
					{
						GameObject.Find("LevelControl").GetComponent<MusicManager>().PlayMusic();
	
					}
					
					
					if (hours == 21)
					{
						moduloscomunes.CambiaAudioAmbienteaNoche();
					}
					
					// Wraps 24 to 0 only after the earlier handlers have already run with 24.
					if (hours > 23)
					{
						hours = 0;
						moduloscomunes.MuestraMensajeInfoAnochece();
					}
					
					if (hours == 1)
					{
						moduloscomunes.MuestraMensajeInfoAnochece();
					}
					
					// An equality test, so the faint and the day summary fire once, when the count
					// reaches the limit exactly.
					if (horasciclodia==HORASMAXIMASCICLODIA)
					{
						moduloscomunes.TeDesmayas(1);
						StartCoroutine(ActivaMenuResumenDia());
					}
					
				}
			} //60 segundos
			
			// Label refresh. In 24-hour mode, minutes below 10 are padded, giving for example 9:05
			// or 14:07, while the branch for hours up to 9 with two-digit minutes writes 09:30.
			if (contadorminutos >= ACTUALIZACADAXMINUTOS)
			{
			contadorminutos=0;
			if (time <= 9f && minutes <= 9 && hours <= 9)
            {
                textd.text =  "" + hours + ":0" + minutes;
				if (!VariablesGlobales.CLOCK24HOURS)
				textd.text =  "" + hours + ":0" + minutes + " AM";
            }
			else if (hours <= 9 && minutes <= 9)
			{
				textd.text =  "" + hours + ":0" + minutes;
				if (!VariablesGlobales.CLOCK24HOURS)
				textd.text =  "" + hours + ":0" + minutes + " AM";
			}
            else if (minutes <= 9)
            {
                textd.text =  "" + hours + ":0" + minutes;
				if (!VariablesGlobales.CLOCK24HOURS)
				{
					if (hours < 12)
					{
					textd.text =  "" + hours + ":0" + minutes + " AM";
					}
					else if (hours==12)
					{
					textd.text =  "" + hours + ":0" + minutes + " PM";
					}
					else
					{
						// In 12-hour mode, hours 13 to 23 are shown minus 12; for example, 15:07
						// becomes "3:07 PM". Hour 12 stays 12 PM and hours below 12 get AM.
						string resto=(hours-12).ToString();
						textd.text =  "" + resto + ":0" + minutes + " PM";
					}
				}		
				
            }
			else if (hours <= 9)
			{
				textd.text =  "0" + hours + ":" + minutes;
				if (!VariablesGlobales.CLOCK24HOURS)
				textd.text =  "" + hours + ":" + minutes + " AM";
			}
            else
            {
                textd.text =  "" + hours + ":" + minutes;
				if (!VariablesGlobales.CLOCK24HOURS)
				{
					if (hours < 12)
					{
					textd.text =  "" + hours + ":" + minutes + " AM";
					}
					else if (hours==12)
					{
					textd.text =  "" + hours + ":" + minutes + " PM";
					}
					else
					{
						string resto=(hours-12).ToString();
						textd.text =  "" + resto + ":" + minutes + " PM";
					}
				}
				
            }
			}
			// Reopens the gate for the next frame's Update.
			isBusy = false;
		}
    }
	
	/// <summary>
	/// Writes fixed leading zeros, so it assumes a one-digit hour and minute; for example, 6 and 0
	/// give "06:00".
	/// </summary>
	public void ActualizaUIClockNuevoDia()
	{
		textd.text =  "0" + hours + ":0" + minutes;
		if (!VariablesGlobales.CLOCK24HOURS)
		textd.text =  "0" + hours + ":0" + minutes + " AM";
	}
	
	/// <summary>
	/// Passes the hour to each registered shop's ActivateDoor. Null slots are counted, not
	/// necessarily consecutively, and the loop stops at the sixth one even before reaching
	/// tiendasconhorariomaximo.
	/// </summary>
	public void ActualizaAperturaPuertas(int hora)
	{
		int topeiteraciones=0;
		for (int i = 0;i<VariablesGlobales.tiendasconhorariomaximo;i++)
		{
			if (VariablesGlobales.tiendasconhorario[i]!=null)
			VariablesGlobales.tiendasconhorario[i].GetComponent<ActivateDoor>().AbreoCierraTienda(hora);
			
			if (VariablesGlobales.tiendasconhorario[i]==null)
			{
				topeiteraciones++;
				
				if (topeiteraciones > 5)
				{
					break;
				}
			}
		}
	}
	
	
	private IEnumerator MuestraInfoWindow(int numeroinfo)
	{
		// Waits until the cursor is hidden, the player is not fishing and no horse is ridden, so a
		// window never opens during those states.
		yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO && !VariablesGlobales.PLAYERPESCANDO && VariablesGlobales.protagonistamontadoacaballo==null);
		int caso = numeroinfo;
		// Numbers 2 to 9 open dedicated windows. Numbers 10 to 19 fill the shared window's title,
		// text and image fields before showing it, and any other number does nothing.
		switch (caso)
		{
			case 2:
				VariablesGlobales.INFOWindow02.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 3:
				VariablesGlobales.INFOWindow03.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 4:
				VariablesGlobales.INFOWindow04.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 5:
				VariablesGlobales.INFOWindow05.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 6:
				VariablesGlobales.INFOWindow06.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 7:
				VariablesGlobales.INFOWindow07.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 8:
				VariablesGlobales.INFOWindow08.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 9:
				VariablesGlobales.INFOWindow09.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 10:
				VariablesGlobales.INFOtitulo = 424;
				VariablesGlobales.INFOtexto = 415;
				VariablesGlobales.INFOimagen = "dudacoin";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 11:
				VariablesGlobales.INFOtitulo = 425;
				VariablesGlobales.INFOtexto = 416;
				VariablesGlobales.INFOimagen = "Farm animals";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 12:
				VariablesGlobales.INFOtitulo = 426;
				VariablesGlobales.INFOtexto = 417;
				VariablesGlobales.INFOimagen = "harvesting crops";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 13:
				VariablesGlobales.INFOtitulo = 427;
				VariablesGlobales.INFOtexto = 418;
				VariablesGlobales.INFOimagen = "Shipping bin";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 14:
				VariablesGlobales.INFOtitulo = 428;
				VariablesGlobales.INFOtexto = 419;
				VariablesGlobales.INFOimagen = "Pets";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 15:
				VariablesGlobales.INFOtitulo = 429;
				VariablesGlobales.INFOtexto = 420;
				VariablesGlobales.INFOimagen = "Vehicles";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 16:
				VariablesGlobales.INFOtitulo = 430;
				VariablesGlobales.INFOtexto = 421;
				VariablesGlobales.INFOimagen = "Tools";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
		    break;
			
			case 17:
				VariablesGlobales.INFOtitulo = 431;
				VariablesGlobales.INFOtexto = 422;
				VariablesGlobales.INFOimagen = "lost items";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 18:
				VariablesGlobales.INFOtitulo = 432;
				VariablesGlobales.INFOtexto = 423;
				VariablesGlobales.INFOimagen = "events";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			case 19:
				VariablesGlobales.INFOtitulo = 436;
				VariablesGlobales.INFOtexto = 434;
				VariablesGlobales.INFOimagen = "Welcome party info";
				VariablesGlobales.INFOWindow.GetComponent<Devdog.General.UI.UIWindow>().Show();
			break;
			
			
		}
	}
	
	
	/// <summary>
	/// Schedule of info windows by game day and hour. Each match starts its own coroutine, so
	/// several can wait at once.
	/// </summary>
	private void CompruebasimuestraINFO(int hora)
	{
		if (VariablesGlobales.DIAGAME==1)
		{
			if (hora==8)
			{
				StartCoroutine(MuestraInfoWindow(2));
			}
			
			if (hora==18)
			{
				StartCoroutine(MuestraInfoWindow(19));
			}
		}
		
		if (VariablesGlobales.DIAGAME==2)
		{
			if (hora==8)
			{
				StartCoroutine(MuestraInfoWindow(5));
			}
			
			if (hora==10)
			{
				StartCoroutine(MuestraInfoWindow(6));
			}
			
			if (hora==12)
			{
				StartCoroutine(MuestraInfoWindow(10));
			}
		}
		
		if (VariablesGlobales.DIAGAME==3)
		{
			if (hora==8)
			{
				StartCoroutine(MuestraInfoWindow(8));
			}
			if (hora==10)
			{
				StartCoroutine(MuestraInfoWindow(11));
			}
		}
		
		if (VariablesGlobales.DIAGAME==4)
		{
			if (hora==7)
			{
				StartCoroutine(MuestraInfoWindow(12));
			}
			if (hora==10)
			{
				StartCoroutine(MuestraInfoWindow(13));
			}
			if (hora==12)
			{
				StartCoroutine(MuestraInfoWindow(14));
			}
			
		}
		
		if (VariablesGlobales.DIAGAME==5)
		{
			if (hora==10)
			{
				StartCoroutine(MuestraInfoWindow(15));
			}
			if (hora==16)
			{
				StartCoroutine(MuestraInfoWindow(16));
			}
			
		}
		
		if (VariablesGlobales.DIAGAME==6)
		{
			if (hora==12)
			{
				StartCoroutine(MuestraInfoWindow(17));
			}
		}
		
		
		if (VariablesGlobales.DIAGAME==7)
		{
			if (hora==10)
			{
				StartCoroutine(MuestraInfoWindow(18));
			}
		}
	}
	
	IEnumerator MuestraPrimeraInfo()
	{
		// Fixed nine-second delay after Start, then only on the first game day.
		yield return new WaitForSeconds(9f);
		if (VariablesGlobales.DIAGAME==1)
		{
		 yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO);
		 VariablesGlobales.INFOWindow01.GetComponent<Devdog.General.UI.UIWindow>().Show();
		}
	}
	
	IEnumerator MuestraSegundaInfo()
	{
		yield return new WaitForSeconds(35f);
		if (VariablesGlobales.DIAGAME==1)
		{
		yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO);
		VariablesGlobales.INFOWindow01b.GetComponent<Devdog.General.UI.UIWindow>().Show();
		}
	}
	
	IEnumerator ActivaMenuResumenDia()
	{
		// Two-second delay between the faint and the day summary menu.
		yield return new WaitForSeconds(2f);
		Debug.Log("finaliza dia por pasar de las 2 de la mañana");
		moduloscomunes.MuestraMenuResumenDia();
	}
	
	private void ActualizaAgujas()
	{
		Vector3 rotacion = agujaminutos.transform.eulerAngles;
		rotacion.z = minutes*6;
		agujaminutos.transform.eulerAngles = -rotacion;
		
		Vector3 rotacion2 = agujahoras.transform.eulerAngles;
		rotacion2.z = hours*30;
		agujahoras.transform.eulerAngles = -rotacion2;
	} 
}
