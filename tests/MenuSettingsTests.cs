/*
 * Scripted runs of the menu screens check their settings, gamepad handling, secret codes, pause
 * and exit, the start of a new game and the achievements list. Each test builds a small scene
 * inside EngineHost.Build, with Scenes.Make and Scenes.Wire laying out and linking the objects the
 * scene holds. It then calls the same public methods the menu buttons call, moves time on with
 * Step or RunSeconds, and reads the UI objects and the VariablesGlobales statics. GameTest resets
 * those statics and the engine before each test, so values set in one test don't carry into the
 * next.
 */
using System.IO;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Lean.Gui;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;

public class MenuSettingsTests : GameTest
{
    /// <summary>The main menu with its settings window, as the menu scene holds them.</summary>
    static CommonManager MainMenuWithSettings()
    {
        // Build only runs its callback, so the manager is handed out through this captured local
        // and is read once Build has returned.
        CommonManager common = null;
        EngineHost.Build(() =>
        {
            Scenes.Make("EventSystem").AddComponent<EventSystem>();
            Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            Scenes.Make("MENUPRINCIPAL").AddComponent<moduloscomunes>();
            common = Scenes.Make("CommonManager").AddComponent<CommonManager>();
            var settings = Scenes.Make("SettingsManager").AddComponent<SettingsManager>();
            // The options component sits on the same object as the settings manager, as it does in
            // the menu scene.
            settings.gameObject.AddComponent<bl_AllOptionsPro>();
            // The settings object is linked to the common manager before either is wired, so the
            // wiring of the common manager can find its settings window.
            common.settingsManager = settings.gameObject;
            Scenes.Wire(common);
            Scenes.Wire(settings);
            // The settings window starts closed, so the test can check that ActivateSettingsMenu
            // opens it.
            common.settingsMenu.SetActive(false);
            // Each slider gets a child Text, so code that writes a value label next to its slider
            // has something to write to.
            foreach (var slider in settings.GetComponentsInChildren<Slider>())
                Scenes.Make("Text", slider.transform).AddComponent<Text>();
            var menu = Scenes.Make("MainMenuGeneralManager").AddComponent<MainMenuGeneralManager>();
            menu.commonManager = common;
            Scenes.Wire(menu);
            menu.firstSelectedDeMainMenu.AddComponent<LeanButton>();
            // The loading text also gets a Text child, so any label written under it has a target.
            Scenes.Make("Text", menu.loadingText.transform).AddComponent<Text>();
        });
        // One frame lets the Start methods of the built components run before a test uses them.
        EngineHost.Step(1);
        return common;
    }

    [Fact]
    public void A7_SettingsChangedAndKeptForEveryGame()
    {
        var common = MainMenuWithSettings();
        var settings = common.settingsManager.GetComponent<SettingsManager>();
        // The sound tab's volume sliders and the general tab's day length, wired as in the scene.
        var master = settings.sliderSoundSoundVolume;
        var changer = master.gameObject.AddComponent<VolumeValueChanger>();
        changer.masterMixer = new AudioMixer();
        master.onValueChanged.AddListener(v => changer.AudioListenerVolume());
        var music = settings.sliderSoundMusicVolume.gameObject.AddComponent<SliderPAU>();
        settings.sliderSoundMusicVolume.onValueChanged.AddListener(v => music.AsignarVolumenMusicaaMixer());
        // A day-length label goes under the general tab, so it is shown and hidden with that tab.
        var dayText = Scenes.Make("DayDuration", settings.settingsGeneral.transform);
        dayText.AddComponent<Text>();
        var days = dayText.AddComponent<ShowValueDayDuration>();

        common.ActivateSettingsMenu();
        Assert.True(common.settingsMenu.activeSelf);
        Assert.True(settings.settingsGeneral.activeSelf);
        // With the value 2, the label is expected to read "50 TEXT 3414", and the shared day
        // length becomes 2 at the same moment.
        days.TextUpdate(2);
        Assert.Equal("50 TEXT 3414", days.DurationText.text);
        Assert.Equal(2, VariablesGlobales.DURACIONDIA);

        // Two right presses take the menu from the general tab to the sound tab. The 0.3 s between
        // them lets the first press finish before the second one comes in.
        settings.OnTabRight();
        EngineHost.RunSeconds(0.3f);
        settings.OnTabRight();
        Assert.True(settings.settingsSound.activeSelf);
        Assert.False(settings.settingsGeneral.activeSelf);
        // A frame passes before the sliders are moved, so the sound tab is fully shown when their
        // change events fire.
        EngineHost.Step(1);
        // Setting value raises onValueChanged, which runs the handlers hooked up above. That is
        // how 0.4 reaches VOLUMEGLOBAL.
        master.value = 0.4f;
        settings.sliderSoundMusicVolume.value = 0.5f;
        Assert.Equal(0.4f, VariablesGlobales.VOLUMEGLOBAL);

        // Calling the menu's settings action while the window is open closes it and writes the
        // shared settings file checked next.
        Object.FindObjectOfType<MainMenuGeneralManager>().Settings(default);   // the menu's settings action closes it
        Assert.False(common.settingsMenu.activeSelf);
        Assert.True(File.Exists(Path.Combine(DataPath, "Resources/save/00-CONFIGb")));
        // The volume in memory is overwritten before the shared settings are reloaded. The 0.4
        // seen afterwards can then only have come from the saved file.
        VariablesGlobales.VOLUMEGLOBAL = 1f;
        moduloscomunes.CargadoDeVariablesGlobalesTodaslasPartidas();
        Assert.Equal(0.4f, VariablesGlobales.VOLUMEGLOBAL);
    }

    [Fact]
    public void A8_GamepadPluggedInChosenThenUnplugged()
    {
        // The mouse sensitivity is set before the scene is built, so the controller manager starts
        // with this known value. The rotation values checked later follow from it.
        VariablesGlobales.MOUSESENSITIVITY = 0.75f; // the rotation sensitivity of the shared settings
        CommonManager common = null;
        TecladoControllerManager keyboard = null;
        ActualizaMenuReciclado recycler = null;
        EngineHost.Build(() =>
        {
            Scenes.Make("EventSystem").AddComponent<EventSystem>();
            Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            var selectMenu = Scenes.Make("SelectKeyboardOrGamepadMenu");
            selectMenu.AddComponent<SelectYourControlsManager>();
            common = Scenes.Make("CommonManager").AddComponent<CommonManager>();
            common.selectKeyboardOrGamepadMenu = selectMenu;
            Scenes.Wire(common);
            var manager = Scenes.Make("ControllerManager");
            Scenes.Make("Cursor", manager.transform);
            Scenes.Make("INFOgamepad", manager.transform).AddComponent<UIWindow>();
            manager.AddComponent<ControllerManager>();
            keyboard = Scenes.Make("NameEntry").AddComponent<TecladoControllerManager>();
            Scenes.Wire(keyboard);
            recycler = Scenes.Make("Canvas/RecicladorWindow").AddComponent<ActualizaMenuReciclado>();
            Scenes.Wire(recycler);
        });
        // The 0.3 s of run time let the controller manager check for a pad at start, find none and
        // settle on keyboard and mouse.
        EngineHost.RunSeconds(0.3f);
        // No pad at start: keyboard and mouse, no prompt, no on-screen keyboard.
        Assert.True(common.playerIsUsingKeyboardAndMouse);
        Assert.False(common.selectKeyboardOrGamepadMenu.activeSelf);
        Assert.False(keyboard.teclado.activeSelf);
        // The recycler window is refreshed by hand here, as opening it would do, so its bins match
        // the current input mode.
        recycler.ActualizaDatosMenuReciclado();      // the recycler window shows the mouse's three bins
        Assert.True(recycler.pc1.activeSelf && recycler.pc2.activeSelf && recycler.pc3.activeSelf);
        Assert.False(recycler.controller.activeSelf);

        // Plugging in a pad opens the choice prompt straight away, with no frame in between.
        InputSystem.HostConnectGamepad("XInputControllerWindows");
        Assert.True(common.selectKeyboardOrGamepadMenu.activeSelf);
        Assert.Equal("TEXT 120", common.TextControls.text);
        // The prompt's gamepad button.
        common.EscogesControllerMode();
        common.DeactivateSelectKeyboardOrGamepadMenuNoReturn();
        EngineHost.Step(1);
        Assert.False(common.selectKeyboardOrGamepadMenu.activeSelf);
        Assert.True(VariablesGlobales.CONTROLLERACTIVADO);
        Assert.True(common.playerIsUsingXboxController);
        Assert.False(common.playerIsUsingKeyboardAndMouse);
        Assert.Equal("TEXT 865", VariablesGlobales.INFOgamepad);
        Assert.True(VariablesGlobales.VENTANAINFOgamepad.activeSelf);
        Assert.False(Cursor.visible);
        Assert.True(keyboard.teclado.activeSelf);
        // With a pad, the camera rotation sensitivity is 60 × 1.5 = 90. After the pad is unplugged
        // it falls back to 2 × 1.5 = 3.
        Assert.Equal(60f * 1.5f, VariablesGlobales.SENSIBILIDADROTACIONCAMARA);

        // Unplugging the pad needs one frame before the mode, the notice text and the on-screen
        // keyboard switch back to keyboard and mouse.
        InputSystem.HostDisconnectGamepad();
        EngineHost.Step(1);
        Assert.False(VariablesGlobales.CONTROLLERACTIVADO);
        Assert.True(common.playerIsUsingKeyboardAndMouse);
        Assert.Equal("TEXT 866", VariablesGlobales.INFOgamepad);
        Assert.False(keyboard.teclado.activeSelf);
        Assert.Equal(2f * 1.5f, VariablesGlobales.SENSIBILIDADROTACIONCAMARA);
    }

    /// <summary>
    /// Builds a redeem-code screen with the common module and wires it. A test can then type into
    /// it right away.
    /// </summary>
    static CodigosSecretos RedeemCodes()
    {
        CodigosSecretos codes = null;
        EngineHost.Build(() =>
        {
            Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            codes = Scenes.Make("RedeemCodes").AddComponent<CodigosSecretos>();
            Scenes.Wire(codes);
        });
        return codes;
    }

    static void Type(CodigosSecretos codes, string code)
    {
        // Each character is sent as its own key press, as the on-screen keypad sends them. The
        // result is shown only once the whole string has been typed.
        foreach (var key in code) codes.EscribeCodigoSecreto(key.ToString());
        codes.MuestraResultadoCodigoSecreto();
    }

    [Fact]
    public void A9_SecretCodeUnlocksTheExclusiveOutfit()
    {
        var codes = RedeemCodes();
        // The redeem button is hidden first, so the test can see it come back once the result
        // message clears.
        codes.botonRedeemCode.SetActive(false);
        // The code is cleared before typing, so no earlier digits are held in front of the new
        // ones.
        codes.ReiniciaCodigoSecreto();
        Type(codes, "07111973");
        Assert.Equal("TEXT 860", codes.textoresultadocodigo.text);
        Assert.True(VariablesGlobales.EXCLUSIVEOUTFIT);
        Assert.False(VariablesGlobales.LEGENDARYPETS);
        // 2.1 s is long enough for the result message to clear, the redeem button to return and
        // the keypad to close.
        EngineHost.RunSeconds(2.1f);
        Assert.Equal("", codes.textoresultadocodigo.text);
        Assert.True(codes.botonRedeemCode.activeSelf);
        Assert.False(codes.teclado.activeSelf);
    }

    [Fact]
    public void A9_WrongOrUnresetCodeUnlocksNothing()
    {
        var codes = RedeemCodes();
        codes.ReiniciaCodigoSecreto();
        // A seven-digit entry is rejected with the failure text, and nothing is unlocked.
        Type(codes, "0311973");
        Assert.Equal("TEXT 2860", codes.textoresultadocodigo.text);
        // Digits left from the failed try stay in front of the right code until the code is reset.
        Type(codes, "03071999");
        Assert.Equal("TEXT 2860", codes.textoresultadocodigo.text);
        Assert.False(VariablesGlobales.LEGENDARYPETS);
        codes.ReiniciaCodigoSecreto();
        Type(codes, "03071999");
        Assert.True(VariablesGlobales.LEGENDARYPETS);
    }

    [Fact]
    public void A11_PauseResumeAndExit()
    {
        CommonManager common = null;
        HarvestDaysGeneralManager manager = null;
        EngineHost.Build(() =>
        {
            // Builds the whole farm scene, then wires its common manager and game manager again
            // and closes the pause menu and exit message. Each test step then starts with both
            // closed.
            Scenes.BuildFarm();
            common = Scenes.Scene<CommonManager>("CommonManager");
            Scenes.Wire(common);
            manager = Scenes.Scene<HarvestDaysGeneralManager>("HarvestDaysGeneralManager");
            Scenes.Wire(manager);
            manager.pauseMenu.SetActive(false);
            manager.exitMessage.SetActive(false);
        });
        // A first frame starts the farm's components before the test pauses the game.
        EngineHost.Step(1);
        // Escape while playing (ThirdPersonUserControl hands it on) pauses, a second one resumes.
        manager.PausaHarvestDaysGeneralManager(true);
        Assert.True(manager.pauseMenu.activeSelf);
        Assert.True(common.optionSelectedIsPause);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("TEXT 2856", manager.TextContinue.text);
        manager.PausaHarvestDaysGeneralManager(true);
        Assert.False(manager.pauseMenu.activeSelf);
        Assert.True(common.optionSelectedIsPlay);
        Assert.Equal(1f, Time.timeScale);
        // After the game resumes, 0.3 s pass before the cursor is hidden again.
        EngineHost.RunSeconds(0.3f);
        Assert.True(VariablesGlobales.CURSOROCULTO);
        Assert.False(Cursor.visible);

        // Pause, Exit, then the message's yes button.
        manager.PausaHarvestDaysGeneralManager(true);
        // Exit opens a confirmation message first. ExitGame, the yes button, is what asks the
        // engine to quit.
        manager.ActivateExitMessage();
        Assert.True(manager.exitMessage.activeSelf);
        common.ExitGame();
        Assert.True(EngineHost.QuitRequested);
    }

    /// <summary>
    /// An empty save slot picked in the main menu, then the farm scene with its character menu, intro slides and
    /// character editor (the editor's styles, colours and materials are placeholders of the sizes its ids use).
    /// </summary>
    static HarvestDaysGeneralManager NewGameOnTheFarm(System.Action more = null)
    {
        // Builds only the main menu with its input prompt and controller manager. The scene loaded
        // after the slot is picked brings in the rest.
        EngineHost.Build(() =>
        {
            Scenes.Make("MENUPRINCIPAL").AddComponent<moduloscomunes>();
            Scenes.Make("SelectKeyboardOrGamepadMenu");
            Scenes.Scene<UIWindow>("ControllerManager/INFOgamepad");
            Scenes.Scene<ControllerManager>("ControllerManager");
        });
        // Picks save slot 1. The slot is empty, so the game started is a new one.
        Object.FindObjectOfType<moduloscomunes>().EligeNumerodePartida(1);
        // If extra setup is given, scene 2 is registered again so that it builds the farm and then
        // that extra setup inside the same build.
        if (more != null) EngineHost.RegisterScene(2, Scenes.Farm, () => { Scenes.BuildFarmScene(); more(); });
        EngineHost.LoadScene(2);
        // Two frames let the loaded farm scene start up and open its character menu.
        EngineHost.Step(2);
        return Object.FindObjectOfType<HarvestDaysGeneralManager>();
    }

    [Fact]
    public void A12_NewGameCreatesTheProtagonistAndStartsDayOne()
    {
        var manager = NewGameOnTheFarm();
        Assert.True(manager.characterCustomizationMenu.activeSelf);
        // A cat on the editor's pet tab, the player's name, then Play.
        Object.FindObjectOfType<EditorPersonajeManager>().IdMascotaMas();
        manager.inputfieldTextPlayerName.text = "Ana";
        // Play with a name sets the player and farm names and starts the intro slides. The farm
        // name is the player's name with "'s Farm" after it.
        manager.PlayButtonCharacterCustomizationMenu();
        Assert.Equal("Ana", VariablesGlobales.PLAYERNAME);
        Assert.Equal("Ana's Farm", VariablesGlobales.FARMNAME);
        // The intro's slides, then its end.
        Assert.True(VariablesGlobales.REPRODUCIENDOVIDEO);
        // Ten seconds let the whole intro play out. After that the protagonist exists with its
        // stats and rider, and day 1 has begun.
        EngineHost.RunSeconds(10f);
        Assert.False(VariablesGlobales.REPRODUCIENDOVIDEO);
        Assert.False(manager.characterCustomizationMenu.activeSelf);
        Assert.NotNull(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat);
        Assert.NotNull(VariablesGlobales.protagonistaacaballoHOMBREMUJER);
        Assert.Equal(1, VariablesGlobales.DIAGAME);
        Assert.Equal("Ana's Farm", Object.FindObjectOfType<moduloscomunes>().textoFARMname.text);
    }

    [Fact]
    public void A12_EmptyPlayerNameKeepsTheCharacterMenu()
    {
        var manager = NewGameOnTheFarm();
        Assert.True(manager.characterCustomizationMenu.activeSelf);
        manager.inputfieldTextPlayerName.text = "";
        manager.PlayButtonCharacterCustomizationMenu();
        EngineHost.Step(1);
        Assert.True(Object.FindObjectOfType<CommonManager>().fxError.isPlaying);
        Assert.True(manager.characterCustomizationMenu.activeSelf);
        // An empty name plays the error sound and keeps the menu open. No character is created and
        // no intro starts.
        Assert.Empty(Object.FindObjectsOfType<ThirdPersonCharacter>());
        Assert.False(VariablesGlobales.REPRODUCIENDOVIDEO);
    }

    [Fact]
    public void A10_MoneyAchievementWithoutSteam()
    {
        var manager = NewGameOnTheFarm(() =>
        {
            // The farm build also gets the game's Steam manager and an achievement popup with its
            // updater wired. No Steam client is running, so STEAMINICIALIZADO stays false.
            Scenes.Scene<SteamScript>("SteamManager");
            Scenes.Scene<UIWindow>("Canvas/Achievement");
            Scenes.Wire(Scenes.Scene<ActualizaMenuAchievements>("Canvas/Achievement"));
        });
        manager.inputfieldTextPlayerName.text = "Ana";
        manager.PlayButtonCharacterCustomizationMenu();
        EngineHost.Step(1);
        // Skipping the intro starts the game at once. The 2 s after it let the game start and show
        // its first popups.
        Object.FindObjectOfType<MenuEscogerPersonaje>().SkipVideoIntro();
        EngineHost.RunSeconds(2f);
        Assert.False(VariablesGlobales.STEAMINICIALIZADO);
        var popup = VariablesGlobales.VENTANAachievements;
        // The popup is hidden first, so seeing it open again below proves it was opened by the
        // money achievement.
        popup.GetComponent<UIWindow>().Hide();
        // Two days of 6000 in sales: the running total passes 10000 as the second next day starts.
        VariablesGlobales.DINERODIARIO = 6000f;
        moduloscomunes.IniciaUnNuevoDia();
        Assert.Equal('0', VariablesGlobales.ACHIEVEMENTS[52]);
        VariablesGlobales.DINERODIARIO = 6000f;
        moduloscomunes.IniciaUnNuevoDia();
        Assert.Equal('1', VariablesGlobales.ACHIEVEMENTS[52]);
        Assert.Equal('0', VariablesGlobales.ACHIEVEMENTS[53]);
        EngineHost.RunSeconds(0.5f);
        Assert.True(popup.activeSelf);
        Assert.Equal("TEXT 3249", popup.GetComponent<ActualizaMenuAchievements>().nameachievement.text);

        // The day's save keeps it: on the next launch the main menu's achievements list shows it earned.
        EngineHost.LoadScene(0);
        VariablesGlobales.ACHIEVEMENTS = new string('0', 120);
        VariablesGlobales.MENUPRINCIPALACTIVADO = true;
        // The 3.1 s of run time let the main menu start up and load the save.
        EngineHost.RunSeconds(3.1f);
        var menu = Object.FindObjectOfType<MainMenuGeneralManager>();
        // The achievements list gets 53 lines, each with a label and a "cross" marker, as the
        // menu's list holds them.
        menu.lineasachievements = new GameObject[53];
        for (int i = 0; i < 53; i++)
        {
            menu.lineasachievements[i] = Scenes.Make("Line" + i, menu.AchievementsMenu.transform);
            Scenes.Make("Text", menu.lineasachievements[i].transform).AddComponent<Text>();
            Scenes.Make("cross", menu.lineasachievements[i].transform);
        }
        menu.ActivateAchievementsMenu();
        // Achievement 0 is the first day's.
        Assert.Equal("TEXT 3400 2 / 53", menu.achievementsTitle.text);
        Assert.True(menu.lineasachievements[52].transform.Find("cross").gameObject.activeSelf);
        Assert.False(menu.lineasachievements[51].transform.Find("cross").gameObject.activeSelf);
        // The menu's achievements action closes the list; the credits action opens the credits and closes them.
        menu.Achievements(default);
        Assert.False(menu.AchievementsMenu.activeSelf);
        menu.Credits(default);
        Assert.True(menu.creditsMenu.activeSelf);
        menu.Credits(default);
        Assert.False(menu.creditsMenu.activeSelf);
    }

    [Fact]
    public void A12_ARandomFaceKeepsTheEditorsMoveLimits()
    {
        EditordePersonajeMALE editor = null;
        EngineHost.Build(() =>
        {
            // The editor is built by reflection: each public GameObject[] field gets a single
            // child with a mesh renderer. Code that runs over every part then finds a renderer on
            // each one.
            editor = new GameObject("EditorMALE").AddComponent<EditordePersonajeMALE>();
            foreach (var field in typeof(EditordePersonajeMALE).GetFields())
                if (field.FieldType == typeof(GameObject[]))
                {
                    var part = Scenes.Make(field.Name, editor.transform);
                    part.AddComponent<MeshRenderer>();
                    field.SetValue(editor, new[] { part });
                }
            editor.EJEcejaI = Scenes.Make("EJEcejaI", editor.transform);
            editor.EJEcejaD = Scenes.Make("EJEcejaD", editor.transform);
        });
        // One frame lets the editor start before the random face is made.
        EngineHost.Step(1);

        editor.CreaPersonajeAleatorio();
        // Twelve raises of 0.003 are asked for, but the editor allows at most five steps up. The
        // height stops at 5 × 0.003 = 0.015, checked to four decimals.
        for (int i = 0; i < 12; i++) editor.SubeBajaBigote(0.003f);
        Assert.Equal(5 * 0.003f, editor.bigote.transform.localPosition.y, 4);   // five steps up at most
    }

    [Fact]
    public void A12_SkippingTheIntroStartsTheGameAndHidesTheCursor()
    {
        var manager = NewGameOnTheFarm();
        manager.inputfieldTextPlayerName.text = "Ana";
        manager.PlayButtonCharacterCustomizationMenu();
        EngineHost.Step(1);
        // Skipping the intro creates exactly one protagonist. After 0.5 s the cursor is hidden.
        Object.FindObjectOfType<MenuEscogerPersonaje>().SkipVideoIntro();
        Assert.Single(Object.FindObjectsOfType<ThirdPersonCharacter>());
        EngineHost.RunSeconds(0.5f);
        Assert.True(VariablesGlobales.CURSOROCULTO);
        Assert.False(Cursor.visible);
    }
}
