/*
 * Shared helpers hung on a MonoBehaviour: the class holds inspector references to items, icons,
 * text meshes and scene objects, and its static methods do the cross-cutting work. They map a
 * planted seed ID to its harvest item, size UI text for the active language, and enable or disable
 * every gamepad depending on the auto-detect setting and the platform flags. They also unlock
 * achievements: each milestone check sends the unlock to Steam when that build is active, and
 * always to a local string of '0'/'1' flags in VariablesGlobales.ACHIEVEMENTS. Static methods that
 * need a coroutine borrow the component on THISMODULOSCOMUNES, so that object must be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using DG.Tweening;
using EasyBuildSystem.Features.Runtime.Buildings.Manager;
using EasyBuildSystem.Features.Runtime.Buildings.Part;
using EasyBuildSystem.Runtimes.Internal.Part.Manager;
using FMODUnity;
using Obi;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.InputSystem;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class moduloscomunes : MonoBehaviour
	{
		//recompensatablon
		public InventoryItemBase[] itemsrecompensatablon;
		
		//iconos semillas
		public Texture2D iconorastrillo;
		public Texture2D iconohazada;
		public Texture2D iconoregadera;
		public Texture2D iconoguadaña;
		public Texture2D iconohacha;
		public Texture2D iconopico;
		public Texture2D iconocubodeagua;
		public Texture2D iconosemillaSPRING;
		public Texture2D iconosemillaSUMMER;
		public Texture2D iconosemillaFALL;
		public Texture2D iconosemillaWINTER;
		public Texture2D iconosemillaHIBERNADERO;
		/// <summary>
		/// The seed-to-item lookup below returns the VariablesGlobales fields of the same names,
		/// not these instance fields.
		/// </summary>
		public InventoryItemBase sandia;
		public InventoryItemBase zanahoria;
		public InventoryItemBase tomate;
		public InventoryItemBase calabaza;
		public InventoryItemBase patata;
		public InventoryItemBase rabano;
		public InventoryItemBase brocoli;
		public InventoryItemBase pepino;
		public InventoryItemBase lechuga;
		public InventoryItemBase calabazarallada;
		public InventoryItemBase esparrago;
		public InventoryItemBase manzana;
		public InventoryItemBase albaricoque;
		public InventoryItemBase naranja;
		public InventoryItemBase ciruela;
		public InventoryItemBase dollar;
		public InventoryItemBase penny;
		public InventoryItemBase guano;
		public InventoryItemBase huevopajaro;
		
		public Sprite ICONOTRANSPARENTE;
		
		public Text textoStaminaIncrementada;
		
		public Sprite iconoexclamacion;
		public Sprite iconoinfo;
		
		public Sprite iconoPCdance;
		public Sprite iconoCONTROLLERdance;
		
		public Sprite iconocorazon;
		
		
		/*TEXTOS CON EL NOMBRE DE LA GRANJA EN EL SHOWROOM 3D*/
		
		public TMPro.TextMeshPro textoFARMname;
		public TMPro.TextMeshPro textoFARMname2;
		public TMPro.TextMeshPro textoFARMname3;
		public TMPro.TextMeshPro textoYOURNAME;
		
		public TMPro.TextMeshPro textoCARTELeventos1;
		public TMPro.TextMeshPro textoCARTELeventos2;
		
		
		public  GameObject[] ZonasDescargablesalInicioDia;
		public  MeshRenderer[] RenderersDescargablesalInicioDia;
		
		public  GameObject[] ZonasVisiblesalInicioDia;
		public  MeshRenderer[] RenderersVisiblesalInicioDia;
		public static GameObject camaraprincipal;
		
        /// <summary>
        /// Used by the static methods as the host for their coroutines, through
        /// GetComponent&lt;moduloscomunes&gt;(). It must point at a GameObject that carries this
        /// component before OcultaSkillbarConRetraso or a local achievement unlock runs; otherwise
        /// the GetComponent call on a null reference throws.
        /// </summary>
        public static GameObject THISMODULOSCOMUNES;

        public GameObject SpaceInvaders1;
        public GameObject SpaceInvaders2;

        static string currentCultureName;
		
		public GameObject ampliacioncasa1;
		public GameObject ampliacioncasa2;
		public GameObject ampliacioncasa3;
		public GameObject ocultaampliacioncasa1;
		public GameObject ocultaampliacioncasa2;
		public GameObject ocultaampliacioncasa2BIS;
		public GameObject ocultaampliacioncasa3;
		
		public GameObject objetomovible1;
		public Vector3[] posicionesobjetomovible1;
		public GameObject objetomovible2;
		public Vector3[] posicionesobjetomovible2;

        static DateTime dt;
        static float OLDlodBias;

        public void InitializeUserSaveSystemSwitch ()
        {

        }

		/// <summary>
		/// A static method cannot call StartCoroutine itself because that is a MonoBehaviour
		/// instance method. The coroutine therefore runs on the shared component and stops if that
		/// GameObject is disabled or destroyed.
		/// </summary>
		public static void OcultaSkillbarConRetraso()
		{
			THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaSkillbarConRetrasoCoroutine());
		}

		public static IEnumerator OcultaSkillbarConRetrasoCoroutine()
		{
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the skill bar is
            // never hidden. VENTANASKILLBAR must still be non-null when the wait ends.
            yield return new WaitForSeconds(0.1f);
			VariablesGlobales.VENTANASKILLBAR.SetActive(false);
		}
		
		public static void Escribe(Text campotext, string contenido, int texttamany)
		{
			// Both fontSize and resizeTextMinSize get the same value. With Best Fit on, the text
			// therefore cannot shrink below the requested size.
			campotext.text = contenido;

			// Languages 4 and 6 get one extra point. For example, texttamany 14 becomes 15 and 15
			// when IDIOMA is 4, and stays 14 and 14 for any other language.
			if(VariablesGlobales.IDIOMA == 4 || VariablesGlobales.IDIOMA == 6 ) //ruso :4  chino: 6
			{
				campotext.fontSize = texttamany + 1;
				campotext.resizeTextMinSize = texttamany + 1;
			}
			else
			{
				campotext.fontSize = texttamany;
				campotext.resizeTextMinSize = texttamany;
			}
		}
		
		
		/// <summary>
		/// Maps the seed type stored for a planted crop to the item it yields. IDs 7 and 29–42
		/// return VariablesGlobales fields, while the greenhouse and Happyverse ranges index
		/// ItemManager.database.items at fixed positions, so reordering that database changes the
		/// results. Any other ID is logged and falls back to the same item as ID 34, so callers
		/// never see an unmatched ID as an error.
		/// </summary>
		public static InventoryItemBase DevuelveFrutoSegunSemillaID(uint tipoSemillaPlantada)
		{
			switch(tipoSemillaPlantada)
			{
				case 7:
					return VariablesGlobales.sandia;
				
				case 29:
					return VariablesGlobales.tomate;
				
				case 30:
					return VariablesGlobales.calabaza;
				
				case 31:
					return VariablesGlobales.patata;
				
				case 32:
					return VariablesGlobales.zanahoria;
				
				case 33:
					return VariablesGlobales.manzana;
				
				case 34:
					return VariablesGlobales.rabano;
				
				case 35:
					return VariablesGlobales.albaricoque;
				
				case 36:
					return VariablesGlobales.brocoli;
				
				case 37:
					return VariablesGlobales.pepino;
				
				case 38:
					return VariablesGlobales.naranja;
				
				case 39:
					return VariablesGlobales.lechuga;
				
				case 40:
					return VariablesGlobales.ciruela;
				
				case 41:
					return VariablesGlobales.calabazarallada;
				
				case 42:
					return VariablesGlobales.esparrago;
				
				
				//hibernadero begin
				case 157:
					return ItemManager.database.items[164];

				case 158:
					return ItemManager.database.items[165];

				case 159:
					return ItemManager.database.items[166];

				case 160:
					return ItemManager.database.items[167];

				case 161:
					return ItemManager.database.items[168];

				case 163:
					return ItemManager.database.items[170];
				//hibernadero end
				
				//Happyverse
				case 201:
					return ItemManager.database.items[250];

				case 202:
					return ItemManager.database.items[248];

				case 203:
					return ItemManager.database.items[239];

				case 204:
					return ItemManager.database.items[229];

				case 205:
					return ItemManager.database.items[240];

				case 206:
					return ItemManager.database.items[242];

				case 207:
					return ItemManager.database.items[235];

				case 208:
					return ItemManager.database.items[249];

				case 209:
					return ItemManager.database.items[244];

				case 210:
					return ItemManager.database.items[230];

				case 211:
					return ItemManager.database.items[231];

				case 212:
					return ItemManager.database.items[234];

				case 213:
					return ItemManager.database.items[237];

				case 214:
					return ItemManager.database.items[236];

				case 215:
					return ItemManager.database.items[253];

				case 216:
					return ItemManager.database.items[247];

				case 217:
					return ItemManager.database.items[228];

				case 218:
					return ItemManager.database.items[243];

				case 219:
					return ItemManager.database.items[251];

				case 220:
					return ItemManager.database.items[246];

				case 221:
					return ItemManager.database.items[245];

				case 222:
					return ItemManager.database.items[252];

				case 223:
					return ItemManager.database.items[232];

				case 224:
					return ItemManager.database.items[254];

				case 225:
					return ItemManager.database.items[238];

				case 226:
					return ItemManager.database.items[241];

				case 227:
					return ItemManager.database.items[233];
				//Happyverse
				
				default:
					// Reached for any ID not listed, including the gaps 8–28, 43–156 and 162. The
					// log line is the only sign that the lookup missed.
					Debug.Log("no encontrado tipo de semilla " + tipoSemillaPlantada);
					return VariablesGlobales.rabano;
			}
		}
		
		
		
		//activa o desactiva los mandos conectados según isDetectamondos
		public static bool DeshabilitaControlesConectadosporAutoDetectController()
		{
				// The return value is true only in one case: auto-detect is off and no console
				// flag is set. Then every connected gamepad is disabled and the game is forced
				// into PC mode. With auto-detect on and no console flag, every gamepad is
				// re-enabled and the result is false. When any console flag is set, either branch
				// only logs and falls through to the final false.
				if(VariablesGlobales.AUTODETECTCONTROLLER == false) //desactivado, lo desactiva todo
				{
					Debug.Log("AutoDetectController desactivado");
					
					// The same four-flag console test guards both branches, so console builds
					// never touch device state here.
					if(!VariablesGlobales.VERSIONps5 && !VariablesGlobales.VERSIONsteamdeck && !VariablesGlobales.VERSIONswitch && !VariablesGlobales.VERSIONxbox)
					{
						Debug.Log("esta versión no está corriendo en ninguna consola");
						Debug.Log("anula cualquier comprobación de controles y ejecuta el juego en modo PC");
						Debug.Log("intenta deshabilitar todos los controllers conectados");
						
						// Lists the connected pads, one per line, for the log before they are
						// changed.
						Debug.Log(string.Join("\n", Gamepad.all));
						
						var gamepads = Gamepad.all;
						
						foreach (var gamepad in gamepads)
						{
							Debug.Log("disable gamepad: " + gamepad);
							// A disabled device sends no input until EnableDevice is called on it,
							// which the auto-detect branch below does. Gamepad.all holds only the
							// pads connected right now, so a pad plugged in later is not disabled
							// by this loop.
							InputSystem.DisableDevice(gamepad);
						}
						
						// en este caso no conecta los mandos quizás porque es servidor dedicado
						Debug.Log("configura el modo PC");
						// The PC flag is set before controller mode is switched off.
						// VariablesGlobales.controllermanager must be non-null at this point or
						// the GetComponent call throws.
						VariablesGlobales.VERSIONpc = true;
						VariablesGlobales.controllermanager.GetComponent<ControllerManager>().DesactivaControllerMode();
						
						return true;
					}
					else
					{
						Debug.Log("esta versión está corriendo en alguna consola");
						Debug.Log("VariablesGlobales.VERSIONsteamdeck: " + VariablesGlobales.VERSIONsteamdeck);
						Debug.Log("VariablesGlobales.VERSIONps5: " + VariablesGlobales.VERSIONps5);
						Debug.Log("VariablesGlobales.VERSIONswitch: " + VariablesGlobales.VERSIONswitch);
						Debug.Log("VariablesGlobales.VERSIONxbox: " + VariablesGlobales.VERSIONxbox);
						Debug.Log("NO anula comprobación de controles");
					}
				}
				else //activado
				{
					Debug.Log("AutoDetectController activado");
					if(!VariablesGlobales.VERSIONps5 && !VariablesGlobales.VERSIONsteamdeck && !VariablesGlobales.VERSIONswitch && !VariablesGlobales.VERSIONxbox)
					{
						Debug.Log("esta versión no está corriendo en ninguna consola");
						Debug.Log("anula cualquier comprobación de controles y ejecuta el juego en modo PC");
						Debug.Log("intenta habilitar todos los controllers conectados");
						
						Debug.Log(string.Join("\n", Gamepad.all));
						
						// The detected controller type is used only in the log line that follows.
						string DevuelvemandoConectado = ControllerManager.DevuelveTipodeMandoConectado();
						Debug.Log("mando conectado " + DevuelvemandoConectado);
						
						var gamepads = Gamepad.all;
						
						foreach (var gamepad in gamepads)
						{
							Debug.Log("Enable gamepad: " + gamepad);
							// Re-enabling reverses any earlier DisableDevice from the branch
							// above, so switching the setting back restores the pads.
							InputSystem.EnableDevice(gamepad);
						}
						
						// The result is false even though the pads were just enabled; callers read
						// true only as "forced into PC mode".
						return false;
					}
					else
					{
						Debug.Log("esta versión está corriendo en alguna consola");
						Debug.Log("VariablesGlobales.VERSIONsteamdeck: " + VariablesGlobales.VERSIONsteamdeck);
						Debug.Log("VariablesGlobales.VERSIONps5: " + VariablesGlobales.VERSIONps5);
						Debug.Log("VariablesGlobales.VERSIONswitch: " + VariablesGlobales.VERSIONswitch);
						Debug.Log("VariablesGlobales.VERSIONxbox: " + VariablesGlobales.VERSIONxbox);
						Debug.Log("NO anula comprobación de controles");
					}
					
				}
			
				// Console builds reach this line from either branch after logging their flags.
				return false;
		}
		
		
		public static void GuardaValorAutoDetectController()
		{
			// Copies the live auto-detect value into a second global when the settings menu opens.
			// This method changes nothing else.
			VariablesGlobales.AUTODETECTCONTROLLERALENTRARENSETTINGS = VariablesGlobales.AUTODETECTCONTROLLER;
			Debug.Log("abres menu settings con valor Autodetectcontroller: " + VariablesGlobales.AUTODETECTCONTROLLER);
		}
		
		
		
		
		/// <summary>
		/// Unlocks local achievement num. VariablesGlobales.ACHIEVEMENTS holds one character per
		/// achievement, and only '0' at position num counts as not yet earned. For example, num 12
		/// reads the 13th character; if it is '0', the flag is set, the window label shows
		/// TEXT[3209], and the window is queued. If num is past the end of the string, Substring
		/// throws, and the catch logs it without changing any flag.
		/// </summary>
		public static void ActivaAchievementNOSteam(int num)
		{
			try
			{
                string handleachievement = VariablesGlobales.ACHIEVEMENTS.Substring(num, 1);

                Debug.Log("Achievement " + num + " en VariablesGlobales: " + handleachievement);

                if (handleachievement.Equals("0"))
				{
					Debug.Log("Achievement " + num + " NO conseguido en VariablesGlobales");

                    // The name text index is 3197 plus the achievement number: for example, 0
                    // gives 3197 and 45 gives 3242.
                    int textContentID = 3197 + num;

					// The flag is written before the label and window calls. A repeat call for the
					// same num therefore finds '1' and does nothing, even while the window is
					// still waiting. If a later step throws, the flag stays set but no window
					// appears.
					VariablesGlobales.ACHIEVEMENTS = Cambiar(VariablesGlobales.ACHIEVEMENTS, num, '1');
					
					VariablesGlobales.VENTANAachievements.GetComponent<ActualizaMenuAchievements>().nameachievement.text = VariablesGlobales.TEXT[textContentID];
					
					THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(MuestraVentanaAchievements());
				}
				else
				{
					Debug.Log("Achievement " + num + " ya conseguido en VariablesGlobales");
				}
			}
			catch(Exception e)
			{
				Debug.Log("ERROR COMPROBANDO ACHIEVEMENT " + num);
				
				Debug.LogException(e);
			}
		}
		
		static IEnumerator MuestraVentanaAchievements()
			{
				// WaitUntil checks its condition once per frame. The window appears only once the
				// cursor is hidden, the player is not fishing and is not on a horse, so an unlock
				// earned during any of those states is shown afterwards.
				yield return new WaitUntil (() => VariablesGlobales.CURSOROCULTO && !VariablesGlobales.PLAYERPESCANDO && VariablesGlobales.protagonistamontadoacaballo == null);
			    VariablesGlobales.VENTANAachievements.GetComponent<UIWindow>().Show();
			}
		
		
		
		
		//Achievements DIAS DE JUEGO
		public static void CompruebaACHIEVEMENTdiasdejuego()
		{
			// Day milestones 1, 7, 28, 56, 84, 112, 224, 336, 448 and 560 map to achievements 0
			// through 9 in that order. After day 28 the steps are multiples of 28 up to 112, then
			// steps of 112. The test is exact equality, so the check must run on the milestone day
			// itself; a day that is skipped is never matched later. Steam is called only when the
			// Steam build, its initialisation and its manager are all present.
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(VariablesGlobales.DIAGAME == 1)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(0);
					}
					
					if(VariablesGlobales.DIAGAME == 7)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(1);
					}
						
					if(VariablesGlobales.DIAGAME == 28)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(2);
					}
						
					if(VariablesGlobales.DIAGAME == 56)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(3);
					}
						
					if(VariablesGlobales.DIAGAME == 84)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(4);
					}
						
					if(VariablesGlobales.DIAGAME == 112)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(5);
					}
						
					if(VariablesGlobales.DIAGAME == 224)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(6);
					}
						
					if(VariablesGlobales.DIAGAME == 336)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(7);
					}
						
					if(VariablesGlobales.DIAGAME == 448)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(8);
					}
						
					if(VariablesGlobales.DIAGAME == 560)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(9);
					}
			}
			
			// también para versión gog
			if(VariablesGlobales.DIAGAME == 1)
			{
				// This local chain runs in every build, including Steam builds, so those record
				// the unlock in both places.
				ActivaAchievementNOSteam(0);
			}
			
			if(VariablesGlobales.DIAGAME == 7)
			{
				ActivaAchievementNOSteam(1);
			}
				
			if(VariablesGlobales.DIAGAME == 28)
			{
				ActivaAchievementNOSteam(2);
			}
				
			if(VariablesGlobales.DIAGAME == 56)
			{
				ActivaAchievementNOSteam(3);
			}
				
			if(VariablesGlobales.DIAGAME == 84)
			{
				ActivaAchievementNOSteam(4);
			}
				
			if(VariablesGlobales.DIAGAME == 112)
			{
				ActivaAchievementNOSteam(5);
			}
				
			if(VariablesGlobales.DIAGAME == 224)
			{
				ActivaAchievementNOSteam(6);
			}
				
			if(VariablesGlobales.DIAGAME == 336)
			{
				ActivaAchievementNOSteam(7);
			}
				
			if(VariablesGlobales.DIAGAME == 448)
			{
				ActivaAchievementNOSteam(8);
			}
				
			if(VariablesGlobales.DIAGAME == 560)
			{
				ActivaAchievementNOSteam(9);
			}
		}
		
		
		
		
		
		//Achievements TRABAJO
		public static void CompruebaACHIEVEMENTmadera(int recursorecogido)
		{
			// Wood counts 10, 50, 100, 500, 1000, 5000 and 10000 map to achievements 10 through
			// 16; for example, 500 gives 13. Only exact counts match, so the caller must pass the
			// running total each time it changes. A jump from 49 straight to 51 never fires the 50
			// milestone.
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(recursorecogido == 10)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(10);
					}
					
					if(recursorecogido == 50)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(11);
					}
						
					if(recursorecogido == 100)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(12);
					}
						
					if(recursorecogido == 500)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(13);
					}
						
					if(recursorecogido == 1000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(14);
					}
						
					if(recursorecogido == 5000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(15);
					}
						
					if(recursorecogido == 10000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(16);
					}
			}
			
			//también para versión gog
			if(recursorecogido == 10)
			{
				// The local flags get the same unlock regardless of whether Steam was called
				// above.
				ActivaAchievementNOSteam(10);
			}
				
			if(recursorecogido == 50)
			{
				ActivaAchievementNOSteam(11);
			}
					
			if(recursorecogido == 100)
			{
				ActivaAchievementNOSteam(12);
			}
					
			if(recursorecogido == 500)
			{
				ActivaAchievementNOSteam(13);
			}
					
			if(recursorecogido == 1000)
			{
				ActivaAchievementNOSteam(14);
			}
					
			if(recursorecogido == 5000)
			{
				ActivaAchievementNOSteam(15);
			}
					
			if(recursorecogido == 10000)
			{
				ActivaAchievementNOSteam(16);
			}
		}
		
		
		/// <summary>
		/// Stone uses the same count thresholds as wood but maps them to achievements 17 through
		/// 23; for example, 1000 gives 21. It has the same exact-match rule.
		/// </summary>
		public static void CompruebaACHIEVEMENTroca(int recursorecogido)
		{
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(recursorecogido == 10)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(17);
					}
					
					if(recursorecogido == 50)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(18);
					}
						
					if(recursorecogido == 100)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(19);
					}
						
					if(recursorecogido == 500)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(20);
					}
						
					if(recursorecogido == 1000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(21);
					}
						
					if(recursorecogido == 5000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(22);
					}
						
					if(recursorecogido == 10000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(23);
					}
			}
			
			//también para versión gog
			if(recursorecogido == 10)
			{
				// Mirrors the Steam numbers 17–23 into the local flag string.
				ActivaAchievementNOSteam(17);
			}
				
			if(recursorecogido == 50)
			{
				ActivaAchievementNOSteam(18);
			}
					
			if(recursorecogido == 100)
			{
				ActivaAchievementNOSteam(19);
			}
					
			if(recursorecogido == 500)
			{
				ActivaAchievementNOSteam(20);
			}
					
			if(recursorecogido == 1000)
			{
				ActivaAchievementNOSteam(21);
			}
					
			if(recursorecogido == 5000)
			{
				ActivaAchievementNOSteam(22);
			}
					
			if(recursorecogido == 10000)
			{
				ActivaAchievementNOSteam(23);
			}
		}
		
		
		/// <summary>
		/// Fish counts 1, 10, 50, 100, 250, 500 and 1000 map to achievements 24 through 30. A count
		/// of 1 unlocks on the first catch, and a count of 0 matches nothing.
		/// </summary>
		public static void CompruebaACHIEVEMENTpescados(int recursorecogido)
		{
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(recursorecogido == 1)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(24);
					}
					
					if(recursorecogido == 10)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(25);
					}
						
					if(recursorecogido == 50)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(26);
					}
						
					if(recursorecogido == 100)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(27);
					}
						
					if(recursorecogido == 250)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(28);
					}
						
					if(recursorecogido == 500)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(29);
					}
						
					if(recursorecogido == 1000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(30);
					}
			}
			
			
			//también para versión gog
			if(recursorecogido == 1)
			{
				// Local unlocks for the fish milestones, with the same numbering as Steam.
				ActivaAchievementNOSteam(24);
			}
				
			if(recursorecogido == 10)
			{
				ActivaAchievementNOSteam(25);
			}
					
			if(recursorecogido == 50)
			{
				ActivaAchievementNOSteam(26);
			}
					
			if(recursorecogido == 100)
			{
				ActivaAchievementNOSteam(27);
			}
					
			if(recursorecogido == 250)
			{
				ActivaAchievementNOSteam(28);
			}
					
			if(recursorecogido == 500)
			{
				ActivaAchievementNOSteam(29);
			}
					
			if(recursorecogido == 1000)
			{
				ActivaAchievementNOSteam(30);
			}
		}
		
		
		/// <summary>
		/// Harvest counts 1, 50, 100, 1000, 2500, 5000 and 10000 map to achievements 31 through 37;
		/// for example, 2500 gives 35. Like the others, only exact totals match.
		/// </summary>
		public static void CompruebaACHIEVEMENTharvest(int recursorecogido)
		{
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(recursorecogido == 1)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(31);
					}
					
					if(recursorecogido == 50)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(32);
					}
						
					if(recursorecogido == 100)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(33);
					}
						
					if(recursorecogido == 1000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(34);
					}
						
					if(recursorecogido == 2500)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(35);
					}
						
					if(recursorecogido == 5000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(36);
					}
						
					if(recursorecogido == 10000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(37);
					}
			}
			
			//también para versión gog
			if(recursorecogido == 1)
			{
				// Local unlocks for the harvest milestones.
				ActivaAchievementNOSteam(31);
			}
				
			if(recursorecogido == 50)
			{
				ActivaAchievementNOSteam(32);
			}
					
			if(recursorecogido == 100)
			{
				ActivaAchievementNOSteam(33);
			}
					
			if(recursorecogido == 1000)
			{
				ActivaAchievementNOSteam(34);
			}
					
			if(recursorecogido == 2500)
			{
				ActivaAchievementNOSteam(35);
			}
					
			if(recursorecogido == 5000)
			{
				ActivaAchievementNOSteam(36);
			}
					
			if(recursorecogido == 10000)
			{
				ActivaAchievementNOSteam(37);
			}
		}
		
		
		/// <summary>
		/// Fruit counts use the fish thresholds, 1, 10, 50, 100, 250, 500 and 1000, mapped to
		/// achievements 38 through 44.
		/// </summary>
		public static void CompruebaACHIEVEMENTfrutas(int recursorecogido)
		{
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(recursorecogido == 1)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(38);
					}
					
					if(recursorecogido == 10)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(39);
					}
						
					if(recursorecogido == 50)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(40);
					}
						
					if(recursorecogido == 100)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(41);
					}
						
					if(recursorecogido == 250)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(42);
					}
						
					if(recursorecogido == 500)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(43);
					}
						
					if(recursorecogido == 1000)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(44);
					}
			}
			
			//también para versión gog
			if(recursorecogido == 1)
			{
				// Local unlocks for the fruit milestones.
				ActivaAchievementNOSteam(38);
			}
				
			if(recursorecogido == 10)
			{
				ActivaAchievementNOSteam(39);
			}
					
			if(recursorecogido == 50)
			{
				ActivaAchievementNOSteam(40);
			}
					
			if(recursorecogido == 100)
			{
				ActivaAchievementNOSteam(41);
			}
					
			if(recursorecogido == 250)
			{
				ActivaAchievementNOSteam(42);
			}
					
			if(recursorecogido == 500)
			{
				ActivaAchievementNOSteam(43);
			}
					
			if(recursorecogido == 1000)
			{
				ActivaAchievementNOSteam(44);
			}
					
		}
		
		
		
		/// <summary>
		/// Unlike the counters above, this method matches an item ID rather than a count. IDs 46,
		/// 397, 102, 399, 401, 101 and 49 map to achievements 45 through 51 in that order; for
		/// example, 399 gives 48. Any other ID does nothing. Each call with a listed ID tries the
		/// unlock again, and the local path ignores repeats through its '0' check.
		/// </summary>
		public static void CompruebaACHIEVEMENTrecursosgranja(uint idrecursorecogido)
		{
			if(VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
			{
					if(idrecursorecogido == 46)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(45);
					}
					
					if(idrecursorecogido == 397)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(46);
					}
						
					if(idrecursorecogido == 102)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(47);
					}
						
					if(idrecursorecogido == 399)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(48);
					}
						
					if(idrecursorecogido == 401)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(49);
					}
						
					if(idrecursorecogido == 101)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(50);
					}
						
					if(idrecursorecogido == 49)
					{
						VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(51);
					}
					
			}
			
			//también para versión gog
			if(idrecursorecogido == 46)
			{
				// Local unlocks for the item-based achievements. Their name texts are TEXT[3242]
				// through TEXT[3248].
				ActivaAchievementNOSteam(45);
			}
				
			if(idrecursorecogido == 397)
			{
				ActivaAchievementNOSteam(46);
			}
					
			if(idrecursorecogido == 102)
			{
				ActivaAchievementNOSteam(47);
			}
					
			if(idrecursorecogido == 399)
			{
				ActivaAchievementNOSteam(48);
			}
					
			if(idrecursorecogido == 401)
			{
				ActivaAchievementNOSteam(49);
			}
					
			if(idrecursorecogido == 101)
			{
				ActivaAchievementNOSteam(50);
			}
					
			if(idrecursorecogido == 49)
			{
				ActivaAchievementNOSteam(51);
			}
					
		}
    }
