/*
 * Drives the main menu scene's panels (game slots, achievements, credits, delete-save
 * confirmation) and fills its localized labels. Which panel is open is tracked only by the
 * optionSelectedIs flags on the shared commonManager, so open, close, back and focus methods must
 * keep those flags in step with the panels' active state. Start looks up that manager, then fills
 * every label from VariablesGlobales.TEXT. Opening the game slots panel refreshes each slot button
 * and, for each slot that reports data, makes a one-time backup copy of its save files. Button
 * highlight tweens are DOTween scale animations.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = System.Random;
using Cursor = UnityEngine.Cursor;
using DG.Tweening;
using EasyBuildSystem.Features.Runtime.Buildings.Manager;
using UnityEngine.SceneManagement;
using Lean.Gui;
using UnityEngine.XR;
using UnityEngine.UIElements;
using UnityEngine.EventSystems;
using System.IO;
using UnityEngine.Playables;
using PWCommon5;
using PstClrNmsp;

public class MainMenuGeneralManager : MonoBehaviour

{
	private PAUInputActions playerControls;
	private InputAction menu;


	public GameObject mainMenu;
	public GameObject gameSlotsMenu;
	public GameObject settingsMenu;
	public GameObject creditsMenu;
	public GameObject AchievementsMenu;
	public GameObject loadingText;
	public GameObject backToMainMenuButton;
	public GameObject gameslotsTabs;

	public GameObject settingsManager;
	public GameObject deleteSavedGameMessage;

	/// <summary>
	/// Objects given focus when each panel opens. The main menu, game slots, controls and credits
	/// targets need a LeanButton, the achievements one a Scrollbar, and the delete-message one is
	/// set straight on the EventSystem.
	/// </summary>
	public GameObject firstSelectedDeMainMenu;
	public GameObject firstSelectedDeGameSlotsMenu;
	public GameObject firstSelectedDeDeleteSavedGameMessage;
	public GameObject firstSelectedDeControls;
	public GameObject firstSelectedDeCredits;
	public GameObject firstSelectedDeAchievements;

	public CommonManager commonManager;

	public GameObject logoingles;
	public GameObject logochino;
	public Text botonconfirmar;
	public Text botoncancelar;
	public Text estasseguro;
	public Text TextInvertAxis;
	public Text TextRotationSensitivity;
	public Text TextFullscreen;
	public Text TextScreenResolution;
	public Text TextGameQuality;
	public Text TextVSyncCount;
	public Text TextBrightness;
	public Text TextLanguage;

	public Text TextMusicVolume;
	public Text TextSoundVolume;
	public Text TextAmbientVolume;
	public Text TextFootstepsVolume;

	/// <summary>
	/// Language flags: ActualizaTextosMenuSettings shows exactly one of these for IDIOMA values 0
	/// to 6 and none for any other value.
	/// </summary>
	public GameObject FLAGingles;
	public GameObject FLAGchino;
	public GameObject FLAGaleman;
	public GameObject FLAGspanish;
	public GameObject FLAGcatalan;
	public GameObject FLAGfrances;
	public GameObject FLAGjapones;

	public Text TextPestanaGeneral;
	public Text TextPestanaGraphics;
	public Text TextPestanaSound;
	public Text TextPestanaControls;

	public Text TextAutoDetectController;
	public Text TextLockCamera;
	public Text TextModoEpilecticos;
	public Text TextDayDuration;
	public Text TextDuration;

	/// <summary>
	/// Slot 1, 2 and 3 buttons. Each must carry a CargaTextoBotonPlayLoad, which
	/// ActualizaTextoBoton calls.
	/// </summary>
	public GameObject gameSlots1;
	public GameObject gameSlots2;
	public GameObject gameSlots3;

	public Text InfoEAVersion;

	public Text RedeemCodes;

	public GameObject keyescPC;
	public GameObject keyescPLAY;
	public GameObject keyescXBOX;
	public GameObject keyescSWITCH;
	public Text TkeyescPC;
	public Text TkeyescPLAY;
	public Text TkeyescXBOX;
	public Text TkeyescSWITCH;
	/// <summary>
	/// Achievement rows, read in array order. The row that is the Nth one holding a "Text" child
	/// reads the Nth character of VariablesGlobales.ACHIEVEMENTS.
	/// </summary>
	public GameObject[] lineasachievements;
	public Text achievementsTitle;
	public GameObject selectedAchievementsMenu;

	public Text developertext;
	public Text publishertext;
	public Text developerstitle;
	public Text backerstext;

	int slotseleccionado = -1;

	/// <summary>
	/// Runs before Start, so these scene flags go to the inspector-assigned commonManager
	/// reference.
	/// </summary>
	private void Awake()
	{
		playerControls = new PAUInputActions();
		commonManager.isMainMenuScene = true;
		commonManager.isHarvestDaysScene = false;
	}

	// Start is called before the first frame update
	void Start()
	{
		// Replaces the inspector reference with the first CommonManager found in the scene; every
		// later call in this class uses this instance.
		commonManager = GameObject.FindObjectOfType<CommonManager>();
		commonManager.optionSelectedIsMainMenu = true;
		// Must run after commonManager is set, because ActualizaBotonesEscapeOptions reads its
		// input-device flags.
		ActualizaTextosMenuSettings();
	}

	void OnEnable()
	{
		Debug.Log("Entra en OnEnable al pulsar ESC");
	}

	void OnDisable()
	{
	}

	public void Settings(InputAction.CallbackContext context)
	{
		// Toggle: a second press of the same action closes the settings panel instead of opening
		// it again. The open and close methods set the flag themselves.
		if (!commonManager.optionSelectedIsSettings)
		{
			Debug.Log("llega a ActivateSettingsMenu");
			commonManager.ActivateSettingsMenu();
		}
		else
		{
			commonManager.DeactivateSettingsMenu();
		}
	}

	public void Achievements(InputAction.CallbackContext context)
	{
		Debug.Log("llega a Achievements");
		// Same toggle as Settings: DeactivateAchievementsMenu closes the panel only while its flag
		// is still set.
		if (!commonManager.optionSelectedIsAchievements)
		{
			ActivateAchievementsMenu();
		}
		else
		{
			DeactivateAchievementsMenu();
		}
	}

	public void Credits(InputAction.CallbackContext context)
	{
		// Same toggle as Settings.
		if (!commonManager.optionSelectedIsCredits)
		{
			ActivateCreditsMenu();
		}
		else
		{
			DeactivateCreditsMenu();
		}
	}

	//Button Play
	public void ActivateGameSlotsMenu()
	{
		// Play button: swaps the main menu for the slot panel, focuses its first button, then
		// refreshes each slot's button. Any slot whose refresh returns true (logged as having
		// saved data) gets a backup check.
		Debug.Log("llega a ActivateGameSlotsMenu");
		commonManager.optionSelectedIsGameSlots = true;
		commonManager.optionSelectedIsMainMenu = false;

		gameSlotsMenu.SetActive(true);
		mainMenu.SetActive(false);
		FirstSelectedDeGameSlotsMenu();

		bool savegameslot1 = ActualizaTextoBoton(1);
		bool savegameslot2 = ActualizaTextoBoton(2);
		bool savegameslot3 = ActualizaTextoBoton(3);
		if (savegameslot1)
		{
			CompruebaExistenciadeBackupoLoCrea(1);
		}
		if (savegameslot2)
		{
			CompruebaExistenciadeBackupoLoCrea(2);
		}
		if (savegameslot3)
		{
			CompruebaExistenciadeBackupoLoCrea(3);
		}
	}

	/// <summary>
	/// Backs up a slot once. If the slot's backup folder already exists it returns at once;
	/// otherwise it creates the folder and copies the matching files from the save folder. Example:
	/// slot 2 uses savebackup/21/ and copies save files whose names start with "02".
	/// </summary>
	private void CompruebaExistenciadeBackupoLoCrea(int slot)
	{
		Debug.Log("Inicia comprobación de existencia de backup de partida " + slot);

		// Overwrites the shared global path with Application.dataPath before building both paths
		// from it.
		VariablesGlobales.PATHMASTER = Application.dataPath;
		string path = VariablesGlobales.PATHMASTER + "/Resources/save/";
		string pathbackup = "";
		// Only 1, 2 and 3 have a backup path; ActivateGameSlotsMenu passes only these.
		switch (slot)
		{
			case 1:
				pathbackup = VariablesGlobales.PATHMASTER + "/Resources/savebackup/11/";
				break;
			case 2:
				pathbackup = VariablesGlobales.PATHMASTER + "/Resources/savebackup/21/";
				break;
			case 3:
				pathbackup = VariablesGlobales.PATHMASTER + "/Resources/savebackup/31/";
				break;
		}

		// The folder's presence alone marks the backup as done, even if it is empty, so the copy
		// below never refreshes an existing backup.
		if (System.IO.Directory.Exists(pathbackup))
		{
			Debug.Log("SÍ existe backup de partida " + slot);
			return;
		}
		else
		{
			// Created even when there is no save folder to copy from, so that case also counts as
			// backed up on later calls.
			System.IO.Directory.CreateDirectory(pathbackup);
			Debug.Log("no existe todavía backup de partida " + slot);
		}

		if (System.IO.Directory.Exists(path))
		{
			DirectoryInfo dir = new DirectoryInfo(path);
			// GetFiles lists only the top level of the save folder. File.Copy without overwrite
			// cannot collide here because the target folder was just created.
			foreach (FileInfo fic in dir.GetFiles("*.*"))
			{
				// Files whose names contain "autocloud" are never copied to the backup.
				if (!fic.Name.Contains("autocloud"))
				{
					// Save files are expected to start with a two-digit slot number, so "01..."
					// matches slot 1. A name shorter than 2 characters or a non-numeric prefix
					// is skipped.
					int prefijonumero;
					if (fic.Name.Length >= 2 && int.TryParse(fic.Name.Substring(0, 2), out prefijonumero) && prefijonumero == slot)
					{
						Debug.Log("copia fichero: " + fic.FullName);
						Debug.Log("a fichero: " + pathbackup + fic.Name);
						System.IO.File.Copy(fic.FullName, pathbackup + fic.Name);
					}
				}
			}
			Debug.Log("Finaliza guardado de backup de partida " + slot);
		}
	}

	/// <summary>
	/// Discards the bool result, giving a void entry point that takes only the slot number.
	/// </summary>
	public void ActualizaTextoBotonSlotPrincipal(int slot)
	{
		ActualizaTextoBoton(slot);
	}

	/// <summary>
	/// Refreshes one slot button and returns that component's result. A slot outside 1 to 3 still
	/// hides every slot's backup buttons and returns false.
	/// </summary>
	public bool ActualizaTextoBoton(int slot)
	{
		//INICIALIZA LOS BOTONES DE BACKUP DE PARTIDA ANTES DE VOLVER A SU COMPROBACIÓN, PARA NO DEJAR DE PULSAR AL PASAR DE UNA PARTIDA A OTRA
		gameSlots1.GetComponent<CargaTextoBotonPlayLoad>().OcultaBotonesBackup();
		gameSlots2.GetComponent<CargaTextoBotonPlayLoad>().OcultaBotonesBackup();
		gameSlots3.GetComponent<CargaTextoBotonPlayLoad>().OcultaBotonesBackup();

		bool resultado = false;
		switch (slot)
		{
			case 1:
				resultado = gameSlots1.GetComponent<CargaTextoBotonPlayLoad>().ActualizaTextoBoton();
				break;
			case 2:
				resultado = gameSlots2.GetComponent<CargaTextoBotonPlayLoad>().ActualizaTextoBoton();
				break;
			case 3:
				resultado = gameSlots3.GetComponent<CargaTextoBotonPlayLoad>().ActualizaTextoBoton();
				break;
		}
		Debug.Log("existen datos de partida " + slot + ": " + resultado);

		return resultado;
	}


	/// <summary>
	/// Acts only while its flag is set, so CloseAllMenusOnScreen can call it without checking
	/// whether the panel is open. Other panel Deactivate methods follow the same pattern.
	/// </summary>
	public void DeactivateGameSlotsMenu()
	{
		Debug.Log("llega a DeactivateGameSlotsMenu");
		if (commonManager.optionSelectedIsGameSlots)
		{
			commonManager.optionSelectedIsGameSlots = false;
			commonManager.optionSelectedIsMainMenu = true;

			gameSlotsMenu.SetActive(false);
			mainMenu.SetActive(true);
		}
	}

	/// <summary>
	/// Enters the loading state. Setting isLoadingScene makes CloseAllMenusOnScreen ignore back
	/// presses, and nothing in this class clears it. The label is refilled here because the
	/// language may have changed since Start.
	/// </summary>
	public void MuestraLoadingTextYOcultaElResto()
	{
		commonManager.optionSelectedIsGameSlots = false;
		commonManager.isLoadingScene = true;
		loadingText.GetComponentInChildren<Text>().text = VariablesGlobales.TEXT[3038];// "Loading";
		loadingText.SetActive(true);
		backToMainMenuButton.SetActive(false);
		gameslotsTabs.SetActive(false);
		Cursor.visible = false;
	}

	/// <summary>
	/// Unlike game slots, the main menu object stays active and this panel is shown over it. Rows
	/// are filled before focusing. This selection runs after the one InicializaAchievementsMenu may
	/// make, so this one stands.
	/// </summary>
	public void ActivateAchievementsMenu()
	{
		Debug.Log("llega a ActivateAchievementsMenu");
		commonManager.optionSelectedIsAchievements = true;
		commonManager.optionSelectedIsMainMenu = false;

		AchievementsMenu.SetActive(true);

		InicializaAchievementsMenu();

		EventSystem.current.SetSelectedGameObject(firstSelectedDeAchievements);
	}

	public void DeactivateAchievementsMenu()
	{
		Debug.Log("llega a DeactivateAchievementsMenu");

		if (commonManager.optionSelectedIsAchievements)
		{
			commonManager.optionSelectedIsAchievements = false;
			commonManager.optionSelectedIsMainMenu = true;

			AchievementsMenu.SetActive(false);
		}
	}

	/// <summary>
	/// Shown over the main menu like achievements. Focus goes through the EventSystem here, not
	/// LeanButton.Select.
	/// </summary>
	public void ActivateCreditsMenu()
	{
		commonManager.optionSelectedIsCredits = true;
		commonManager.optionSelectedIsMainMenu = false;

		creditsMenu.SetActive(true);
		EventSystem.current.SetSelectedGameObject(firstSelectedDeCredits);
	}

	public void DeactivateCreditsMenu()
	{
		if (commonManager.optionSelectedIsCredits)
		{
			commonManager.optionSelectedIsCredits = false;
			commonManager.optionSelectedIsMainMenu = true;

			creditsMenu.SetActive(false);
		}
	}

	/// <summary>
	/// Clears both the game slots and main menu flags, so
	/// SeleccionaBotonPorDefectoSegunOpcionMainMenu focuses only the message. The slot is kept in a
	/// global; this class never reads it back.
	/// </summary>
	public void ActivateDeleteSavedGameMessage(int slot)
	{
		commonManager.optionSelectedIsDeleteSavedGameMessage = true;
		commonManager.optionSelectedIsGameSlots = false;
		commonManager.optionSelectedIsMainMenu = false;

		deleteSavedGameMessage.SetActive(true);
		FirstSelectedDeDeleteSavedGameMessage();

		VariablesGlobales.slotpartidaseleccionado = slot;
	}

	/// <summary>
	/// Goes back one level to the slot panel, not to the main menu, restoring the game slots flag.
	/// </summary>
	public void DeactivateDeleteSavedGameMessage()
	{
		if (commonManager.optionSelectedIsDeleteSavedGameMessage)
		{
			commonManager.optionSelectedIsDeleteSavedGameMessage = false;
			commonManager.optionSelectedIsGameSlots = true;
			commonManager.optionSelectedIsMainMenu = false;

			deleteSavedGameMessage.SetActive(false);
			FirstSelectedDeGameSlotsMenu();
		}
	}

	public void Exit()
	{
		Debug.Log("Quit");
		Application.Quit();
	}

	/// <summary>
	/// Back handler with priority. An open delete message closes back to the slots panel. During
	/// loading nothing happens. Otherwise every panel is closed, and each Deactivate changes only
	/// the panel whose flag is set. Both closing paths refocus and play the back sound.
	/// </summary>
	public void CloseAllMenusOnScreen(InputAction.CallbackContext context)
	{
		Debug.Log("LLega a CloseAllMenusOnScreen en MainMenuGeneralManager");

		if (commonManager.optionSelectedIsDeleteSavedGameMessage)
		{
			DeactivateDeleteSavedGameMessage();
			FirstSelectedDeGameSlotsMenu();
			commonManager.PlayFXBack();
		}
		else
		{
			if (commonManager.isLoadingScene)
			{
				Debug.Log("No hacer nada al pulsar B o ESC si está cargando escena");
			}
			else
			{
				Debug.Log("LLega a desactivar todos los menus");
				commonManager.DeactivateSettingsMenu();
				DeactivateCreditsMenu();
				DeactivateAchievementsMenu();
				DeactivateGameSlotsMenu();

				FirstSelectedDeMainMenu();
				commonManager.PlayFXBack();
			}
		}
	}

	/// <summary>
	/// Independent checks, so if several flags were set each focus call runs and the last one wins.
	/// The normal open methods clear the competing flags, so usually only one fires.
	/// </summary>
	public void SeleccionaBotonPorDefectoSegunOpcionMainMenu()
	{
		if (commonManager.optionSelectedIsMainMenu)
		{
			FirstSelectedDeMainMenu();
		}
		if (commonManager.optionSelectedIsAchievements)
		{
			FirstSelectedDeAchievements();
		}
		if (commonManager.optionSelectedIsCredits)
		{
			FirstSelectedDeCredits();
		}
		if (commonManager.optionSelectedIsGameSlots)
		{
			FirstSelectedDeGameSlotsMenu();
		}
		if (commonManager.optionSelectedIsDeleteSavedGameMessage)
		{
			FirstSelectedDeDeleteSavedGameMessage();
		}
	}

	public void FirstSelectedDeMainMenu()
	{
		Debug.Log("llega a FirstSelectedDeMainMenu");
		firstSelectedDeMainMenu.GetComponent<LeanButton>().Select();
		Debug.Log("sale de FirstSelectedDeMainMenu");
	}

	public void FirstSelectedDeGameSlotsMenu()
	{
		Debug.Log("llega a FirstSelectedDeGameSlotsMenu");
		firstSelectedDeGameSlotsMenu.GetComponent<LeanButton>().Select();
		Debug.Log("sale de FirstSelectedDeGameSlotsMenu");
	}


	public void FirstSelectedDeDeleteSavedGameMessage()
	{
		EventSystem.current.SetSelectedGameObject(firstSelectedDeDeleteSavedGameMessage);
	}

	public void FirstSelectedDeControls()
	{
		Debug.Log("llega a FirstSelectedDeControls");
		firstSelectedDeControls.GetComponent<LeanButton>().Select();
	}

	public void FirstSelectedDeCredits()
	{
		Debug.Log("llega a FirstSelectedDeCredits");
		firstSelectedDeCredits.GetComponent<LeanButton>().Select();
		Debug.Log("sale de FirstSelectedDeCredits");
	}

	public void FirstSelectedDeAchievements()
	{
		Debug.Log("llega a FirstSelectedDeAchievements");
		firstSelectedDeAchievements.GetComponent<Scrollbar>().Select();
		Debug.Log("sale de FirstSelectedDeAchievements");
	}

	/// <summary>
	/// Scale helpers tween over 0.5 s: select enlarges (1.2, 1.33 or 2.25 for the delete X) and
	/// deselect returns to 1.
	/// </summary>
	public void SeleccionBotonEscalaUnoTreintaitres(GameObject go)
	{
		go.transform.DOScale(1.33f, 0.5f);
	}

	public void SeleccionBoton(GameObject go)
	{
		go.transform.DOScale(1.2f, 0.5f);

	}

	public void DeSeleccionBoton(GameObject go)
	{
		go.transform.DOScale(1.0f, 0.5f);
	}

	public void SeleccionBotonXDeleteSaveGame(GameObject go)
	{
		go.transform.DOScale(2.25f, 0.5f);

	}

	public void DeSeleccionBotonXDeleteSaveGame(GameObject go)
	{
		go.transform.DOScale(1.0f, 0.5f);
	}

	/// <summary>
	/// Rewrites every label from VariablesGlobales.TEXT for the current IDIOMA; calling it again
	/// refreshes all of them.
	/// </summary>
	public void ActualizaTextosMenuSettings()
	{
		botonconfirmar.text = VariablesGlobales.TEXT[481].ToUpper();
		botoncancelar.text = VariablesGlobales.TEXT[483].ToUpper();
		estasseguro.text = VariablesGlobales.TEXT[2858].ToUpper();  //se cambia con carteles a deleteSavedGameMessage

		// Language 4 swaps which logo object is shown; every other value shows the default one.
		if (VariablesGlobales.IDIOMA == 4)
		{
			logoingles.SetActive(false);
			logochino.SetActive(true);
		}
		else
		{
			logoingles.SetActive(true);
			logochino.SetActive(false);
		}
		// All flags are hidden first so a previous language's flag never stays visible.
		FLAGingles.SetActive(false); FLAGchino.SetActive(false); FLAGaleman.SetActive(false);
		FLAGspanish.SetActive(false); FLAGcatalan.SetActive(false); FLAGfrances.SetActive(false); FLAGjapones.SetActive(false);
		switch (VariablesGlobales.IDIOMA)
		{
			case (int)0:
				FLAGingles.SetActive(true);
				break;
			case (int)1:
				FLAGspanish.SetActive(true);
				break;
			case (int)2:
				FLAGaleman.SetActive(true);
				break;
			case (int)3:
				FLAGcatalan.SetActive(true);
				break;
			case (int)4:
				FLAGchino.SetActive(true);
				break;
			case (int)5:
				FLAGfrances.SetActive(true);
				break;
			case (int)6:
				FLAGjapones.SetActive(true);
				break;
		}

		TextInvertAxis.text = VariablesGlobales.TEXT[957].ToUpper(); //"INVERT AXIS";
		TextRotationSensitivity.text = VariablesGlobales.TEXT[958].ToUpper(); //"ROTATION SENSITIVITY";

		TextFullscreen.text = VariablesGlobales.TEXT[258].ToUpper(); //"FULLSCREEN";
		TextScreenResolution.text = VariablesGlobales.TEXT[260].ToUpper(); //"SCREEN RESOLUTION";
		TextGameQuality.text = VariablesGlobales.TEXT[259].ToUpper(); //"GAME QUALITY";
		TextVSyncCount.text = VariablesGlobales.TEXT[264].ToUpper(); //"VSYNC COUNT";
		TextBrightness.text = VariablesGlobales.TEXT[272].ToUpper(); //"BRIGHTNESS";

		TextMusicVolume.text = VariablesGlobales.TEXT[903].ToUpper(); //"MUSIC VOLUME";
		TextSoundVolume.text = VariablesGlobales.TEXT[904].ToUpper(); //"SFX VOLUME";
		TextAmbientVolume.text = VariablesGlobales.TEXT[905].ToUpper(); //"AMBIENT VOLUME";
		TextFootstepsVolume.text = VariablesGlobales.TEXT[906].ToUpper(); //"FOOTSTEPS VOLUME";

		TextAutoDetectController.text = VariablesGlobales.TEXT[891].ToUpper() + " (" + VariablesGlobales.TEXT[890].ToUpper() + ")";
		TextLockCamera.text = VariablesGlobales.TEXT[3412].ToUpper(); //"Lock Camera behind Player";
		TextModoEpilecticos.text = VariablesGlobales.TEXT[922].ToUpper(); //"Modo Para Epilécticos";
		TextDayDuration.text = VariablesGlobales.TEXT[3413].ToUpper(); //"Day duration: ";
		// Duration is 30 plus 10 per DURACIONDIA step. Example: DURACIONDIA 3 gives "60 " followed
		// by TEXT[3414].
		TextDuration.text = (30 + VariablesGlobales.DURACIONDIA * 10) + " " + VariablesGlobales.TEXT[3414].ToUpper(); //minutes

		TextPestanaGeneral.text = VariablesGlobales.TEXT[885].ToUpper(); // " GENERAL: ".ToUpper();
		// Tab texts are shared entries that carry a colon; the tabs show them without it.
		TextPestanaGeneral.text = TextPestanaGeneral.text.Replace(":", "");
		TextPestanaGraphics.text = VariablesGlobales.TEXT[910].ToUpper(); // " GRAPHICS: ".ToUpper();
		TextPestanaGraphics.text = TextPestanaGraphics.text.Replace(":", "");
		TextPestanaSound.text = VariablesGlobales.TEXT[902].ToUpper(); //" SOUND: ".ToUpper();
		TextPestanaSound.text = TextPestanaSound.text.Replace(":", "");
		TextPestanaControls.text = VariablesGlobales.TEXT[924].ToUpper(); //" CONTROLS: ".ToUpper();
		TextPestanaControls.text = TextPestanaControls.text.Replace(":", "");

		// Optional labels: if left unset in the inspector they are skipped.
		if (InfoEAVersion != null)
		{
			// The playtest flag is checked before the debug flag, so a build with both shows " -
			// DEMO".
			if (VariablesGlobales.VersionSTEAMPLAYTEST)
			{
				InfoEAVersion.text = VariablesGlobales.TEXT[2861] + "\n" + VariablesGlobales.VERSION + " - DEMO";
			}
			else if (VariablesGlobales.DEBUGVERSION)
			{
				InfoEAVersion.text = VariablesGlobales.TEXT[2861] + "\n" + VariablesGlobales.VERSION + " GodMode";
			}
			else
			{
				InfoEAVersion.text = VariablesGlobales.TEXT[2861] + "\n" + VariablesGlobales.VERSION;
			}
		}

		if (RedeemCodes != null)
		{
			RedeemCodes.text = VariablesGlobales.TEXT[857].ToUpper(); //"REDEEM CODES";
		}

		ActualizaBotonesEscapeOptions();

		loadingText.GetComponentInChildren<Text>().text = VariablesGlobales.TEXT[3038];

		developertext.text = VariablesGlobales.TEXT[3415];
		publishertext.text = VariablesGlobales.TEXT[3416];
		developerstitle.text = VariablesGlobales.TEXT[3417];  //"CREDITS\n\nDeveloper Credits";
		backerstext.text = VariablesGlobales.TEXT[3418]; //"Backers Credits"
	}

	/// <summary>
	/// Sets the back hint text on all four platform icons, then shows one icon. The chain is
	/// checked in order: keyboard, then a generic gamepad (which shows the Xbox icon), then Xbox,
	/// PlayStation and Switch, where either the device flag or the build flag matches. If none
	/// match, the icons keep their previous visibility.
	/// </summary>
	private void ActualizaBotonesEscapeOptions()
	{
		if (TextPestanaGeneral != null)
		{
			TextPestanaGeneral.text = VariablesGlobales.TEXT[885].ToUpper(); // " GENERAL: ".ToUpper();
			TextPestanaGeneral.text = TextPestanaGeneral.text.Replace(":", "");
			TextPestanaGraphics.text = VariablesGlobales.TEXT[910].ToUpper(); // " GRAPHICS: ".ToUpper();
			TextPestanaGraphics.text = TextPestanaGraphics.text.Replace(":", "");
			TextPestanaSound.text = VariablesGlobales.TEXT[902].ToUpper(); //" SOUND: ".ToUpper();
			TextPestanaSound.text = TextPestanaSound.text.Replace(":", "");
			TextPestanaControls.text = VariablesGlobales.TEXT[924].ToUpper(); //" CONTROLS: ".ToUpper();
			TextPestanaControls.text = TextPestanaControls.text.Replace(":", "");
		}
		if (TkeyescPC != null)
		{
			TkeyescPC.text = VariablesGlobales.TEXT[71].ToUpper();//" BACK".ToUpper();
			TkeyescPLAY.text = VariablesGlobales.TEXT[71].ToUpper();//" BACK".ToUpper();
			TkeyescXBOX.text = VariablesGlobales.TEXT[71].ToUpper();//" BACK".ToUpper();
			TkeyescSWITCH.text = VariablesGlobales.TEXT[71].ToUpper();//" BACK".ToUpper();

			if (commonManager.playerIsUsingKeyboardAndMouse) { keyescPC.SetActive(true); keyescPLAY.SetActive(false); keyescXBOX.SetActive(false); keyescSWITCH.SetActive(false); }
			else if (commonManager.playerIsUsingGenericGamepad)
			{
				keyescPC.SetActive(false); keyescPLAY.SetActive(false); keyescXBOX.SetActive(true); keyescSWITCH.SetActive(false);
			}
			else if (commonManager.playerIsUsingXboxController || VariablesGlobales.VERSIONxbox) { keyescPC.SetActive(false); keyescPLAY.SetActive(false); keyescXBOX.SetActive(true); keyescSWITCH.SetActive(false); }
			else if (commonManager.playerIsUsingPlayStationController || VariablesGlobales.VERSIONps5) { keyescPC.SetActive(false); keyescPLAY.SetActive(true); keyescXBOX.SetActive(false); keyescSWITCH.SetActive(false); }
			else if (commonManager.playerIsUsingNintendoSwitchController || VariablesGlobales.VERSIONswitch) { keyescPC.SetActive(false); keyescPLAY.SetActive(false); keyescXBOX.SetActive(false); keyescSWITCH.SetActive(true); }
		}
	}

	/// <summary>
	/// Fills achievement rows from the ACHIEVEMENTS string, one character per row with a "Text"
	/// child. "0" hides the row's cross; any other character shows it and counts as obtained. The
	/// string must be at least as long as the number of rows read, or Substring throws.
	/// </summary>
	public void InicializaAchievementsMenu()
	{
		//ACHIEVEMENTSCONSEGUIDOS
		int desdeachievement = 0;
		int conseguidos = 0;
		foreach (GameObject lineaach in lineasachievements)
		{
			string achievementconseguido = "";
			achievementconseguido = VariablesGlobales.ACHIEVEMENTS.Substring(desdeachievement, 1);

			Transform cruz = lineaach.transform.Find("cross");
			Transform descrip = lineaach.transform.Find("Text");
			if (descrip != null)
			{
				// Label and description use two parallel text blocks. Example: the third text row
				// (index 2) shows TEXT[3199] uppercased, ": ", then TEXT[3300].
				int indicerespectomarcadordetexto = 3197 + desdeachievement;
				int indiceelementotextoachievement = 3298 + desdeachievement;
				descrip.gameObject.GetComponent<Text>().text = VariablesGlobales.TEXT[indicerespectomarcadordetexto].ToUpper() + ": " + VariablesGlobales.TEXT[indiceelementotextoachievement];
				// The index advances only on rows with a "Text" child, so a row without one shares
				// its character with the next row.
				desdeachievement++;
			}
			if (achievementconseguido.Equals("0"))
			{
				if (cruz != null) { cruz.gameObject.SetActive(false); }
			}
			else
			{
				Debug.Log("Achievement " + desdeachievement + " ya conseguido en VariablesGlobales");
				conseguidos++;
				if (cruz != null) { cruz.gameObject.SetActive(true); }
			}
		}
		// The total is the count of rows with text. Example: 12 such rows with 3 non-"0"
		// characters gives TEXT[3400] followed by " 3 / 12".
		achievementsTitle.text = VariablesGlobales.TEXT[3400] + " " + conseguidos + " / " + desdeachievement;
		// When a controller is active the scrollbar gets focus for gamepad scrolling;
		// ActivateAchievementsMenu then replaces that selection with its own.
		if (VariablesGlobales.CONTROLLERACTIVADO)
		{
			EventSystem.current.SetSelectedGameObject(selectedAchievementsMenu);
			Debug.Log("seleccion Achievements scrollbar");
		}
	}
}
