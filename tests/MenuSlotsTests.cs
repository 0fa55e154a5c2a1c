/*
 * Drives the main menu's slot handling against the per-test data folder. Saves are written through
 * the game's own save routines, then the slot panel, slot choice, deletion and backup rotation are
 * run and checked against files under Resources/save and Resources/savebackup. SaveGame leaves the
 * slot, farm, player and day statics set, so later steps in the same test start from them. In
 * these tests slot 2's backups sit in folders 21 to 29 and slot 1's in folder 11, with 21 the
 * newest.
 */
using System.IO;
using Devdog.InventoryPro;
using Lean.Gui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs A2-A6: the main menu comes up, language, save slots, deleting a saved game, backups.</summary>
public class MenuSlotsTests : GameTest
{
    string Save => DataPath + "/Resources/save/";
    /// <summary>
    /// The trailing slash lets callers append a file name directly, as in Backup(21) +
    /// "02-CONFIGbinary".
    /// </summary>
    string Backup(int n) => DataPath + "/Resources/savebackup/" + n + "/";

    /// <summary>A saved game in the slot: the game's own write of the slot's CONFIG record (binary, or the older text one).</summary>
    static void SaveGame(int slot, string farm, int day, bool text = false)
    {
        // The save code reads the protagonist's stats, so a disabled character must exist while
        // the write runs. It is destroyed right after, so repeated calls in one test do not leave
        // several Player objects behind.
        var hero = SavedCharacter(new GameObject("Player"));
        // These statics pick the slot and fill the record, and they stay set after the call.
        VariablesGlobales.IDPARTIDA = slot;
        VariablesGlobales.FARMNAME = farm;
        VariablesGlobales.PLAYERNAME = "Ana";
        VariablesGlobales.DIAGAME = day;
        // The text form lets A4 check that the slot panel reads both record formats.
        if (text) moduloscomunes.GuardaVariablesGlobales();
        else moduloscomunes.GuardaVariablesGlobalesBinary();
        Object.DestroyImmediate(hero.gameObject);
    }

    /// <summary>The main menu scene with its slot panel (player's Scenes.BuildMenu).</summary>
    static MainMenuGeneralManager SlotsMenu()
    {
        EngineHost.LoadScene(1);
        return Object.FindObjectOfType<MainMenuGeneralManager>();
    }

    /// <summary>
    /// Slots are numbered from 1, so s - 1 indexes the three slot buttons. An s outside 1 to 3
    /// throws IndexOutOfRangeException.
    /// </summary>
    static CargaTextoBotonPlayLoad Slot(MainMenuGeneralManager m, int s) =>
        new[] { m.gameSlots1, m.gameSlots2, m.gameSlots3 }[s - 1].GetComponent<CargaTextoBotonPlayLoad>();

    [Fact]
    public void A2_MainMenuComesUp()
    {
        EngineHost.LoadScene(1);
        EngineHost.Step(2);

        var menu = Object.FindObjectOfType<MenuPrincipal>();
        var manager = Object.FindObjectOfType<MainMenuGeneralManager>();
        Assert.True(VariablesGlobales.MENUPRINCIPALACTIVADO);
        Assert.False(VariablesGlobales.DLCDSP);
        Assert.False(Cursor.visible);
        Assert.Equal("TEXT 100", menu.textoplay.text);
        Assert.Equal("TEXT 481", manager.botonconfirmar.text);
        Assert.True(manager.FLAGingles.activeSelf);
        Assert.True(manager.commonManager.isMainMenuScene && manager.commonManager.optionSelectedIsMainMenu);
        Assert.Same(manager.commonManager.gameObject, VariablesGlobales.objetocommonmanager);
        // Writing any key must create 00-FBPP.txt in the temporary folder's save directory, which
        // shows FBPP stores into this test's data folder.
        FBPP.SetString("k", "v");
        Assert.True(File.Exists(Save + "00-FBPP.txt"));
    }

    [Fact]
    public void A3_LanguageFromTheSystemThenChosenAndKept()
    {
        // The system language is set before the scene loads, since it is read when the menu
        // starts. Spanish gives IDIOMA 1.
        EngineHost.SystemLanguage = SystemLanguage.Spanish;
        EngineHost.LoadScene(1);
        EngineHost.Step(1);
        var menu = Object.FindObjectOfType<MenuPrincipal>();
        Assert.Equal(1, VariablesGlobales.IDIOMA);
        Assert.Equal("TEXTO 100", menu.textoplay.text);
        Assert.Equal("TEXTO 2863", Object.FindObjectOfType<ActualizaMenuTEXTOINICIAL>().texto.text);

        Object.FindObjectOfType<moduloscomunes>().CargarTextosporIdioma(0);
        menu.ActualizaTextosMenuPrincipal();
        Assert.Equal("TEXT 100", menu.textoplay.text);

        // The system language is still Spanish, yet the reload keeps the chosen language 0.
        EngineHost.LoadScene(1);
        EngineHost.Step(1);
        Assert.Equal(0, VariablesGlobales.IDIOMA);
        Assert.Equal("TEXT 100", Object.FindObjectOfType<MenuPrincipal>().textoplay.text);

        // Item names and descriptions load with the texts, here through CargaTextosIdiomas.
        Object.FindObjectOfType<CargaTextosIdiomas>().CargarTextosporIdioma(1);
        Assert.Equal("TEXTO 100", VariablesGlobales.TEXT[100]);
        Assert.Equal("OBJETO 3", VariablesGlobales.itemname[3]);
        Assert.Equal("DESC OBJETO 3", VariablesGlobales.itemdesc[3]);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void A4_SlotsShowTheSavesAndPickNewOrContinue(bool olderTextSave)
    {
        var menu = SlotsMenu();
        // The save is written after the menu loads, so the panel must read it when it is
        // activated.
        SaveGame(2, "Sunny Farm", 12, olderTextSave);
        // This leaves a player file in slot 3 with no CONFIG record. Choosing slot 3 must start a
        // new game and delete this file.
        File.WriteAllText(Save + "03-Playerbinary", "left from an unfinished game");

        menu.ActivateGameSlotsMenu();

        Assert.True(menu.gameSlotsMenu.activeSelf);
        Assert.Equal("Sunny Farm", Slot(menu, 2).textofarmname.text);
        Assert.StartsWith(VariablesGlobales.TEXT[44] + " ", Slot(menu, 2).texto.text);
        Assert.Equal("--", Slot(menu, 1).textofarmname.text);
        // Directory.GetFiles throws if folder 21 does not exist, so this also checks that slot 2
        // was backed up. It then needs the same file count as slot 2's save files.
        Assert.Equal(Directory.GetFiles(Save, "02-*").Length, Directory.GetFiles(Backup(21)).Length);

        var game = GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>();
        // A slot with a saved record continues (NUEVAPARTIDA false). Slot 3 starts a new game.
        game.EligeNumerodePartida(2);
        Assert.Equal(2, VariablesGlobales.IDPARTIDA);
        Assert.False(VariablesGlobales.NUEVAPARTIDA);
        game.EligeNumerodePartida(3);
        Assert.True(VariablesGlobales.NUEVAPARTIDA);
        Assert.False(File.Exists(Save + "03-Playerbinary"));
    }

    [Fact]
    public void A5_DeleteASavedGame()
    {
        var menu = SlotsMenu();
        SaveGame(1, "Old Farm", 3);
        SaveGame(2, "Sunny Farm", 12);
        // Slot 2's keys in the quest and inventory stores carry its 02 prefix, and deleting the
        // slot must remove them.
        FBPP.SetString("02_QUEST_SYSTEM_PRO_QUEST_STATES_0", "1:1:");
        FBPP.SetString("02-InventoryPro_Collection_inventorywindowplayer", "5x1");
        menu.ActivateGameSlotsMenu();

        menu.ActivateDeleteSavedGameMessage(2);
        // BorrarPartida takes no slot; it runs after the prompt was opened for slot 2. The checks
        // below show that only slot 2's files, backup and keys go, while slot 1 and backup 11
        // stay.
        moduloscomunes.BorrarPartida();
        Slot(menu, 2).ActualizaTextoBotonTrasBorrado();
        menu.DeactivateDeleteSavedGameMessage();

        Assert.Empty(Directory.GetFiles(Save, "02-*"));
        Assert.False(Directory.Exists(Backup(21)));
        Assert.False(FBPP.HasKey("02_QUEST_SYSTEM_PRO_QUEST_STATES_0"));
        Assert.False(FBPP.HasKey("02-InventoryPro_Collection_inventorywindowplayer"));
        Assert.Equal("--", Slot(menu, 2).textofarmname.text);
        Assert.False(menu.deleteSavedGameMessage.activeSelf);
        Assert.True(File.Exists(Save + "01-CONFIGbinary"));
        Assert.True(Directory.Exists(Backup(11)));
    }

    /// <summary>The farm's save collections that the backup rotation copies (CargaSkillBar finds them in the farm).</summary>
    static void FarmCollections()
    {
        // The backup rotation reaches the inventory, skill bar and quest window through these
        // statics, each carrying its save component.
        VariablesGlobales.COLECCIONINVENTARIO = Scenes.Make("Canvas/InventoryWindowPlayer").AddComponent<InventoryUI>();
        VariablesGlobales.COLECCIONINVENTARIO.gameObject.AddComponent<PlayerPrefsCollectionSaverLoader>();
        VariablesGlobales.COLECCIONSKILLBAR = Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
        VariablesGlobales.COLECCIONSKILLBAR.gameObject.AddComponent<PlayerPrefsCollectionSaverLoader>();
        VariablesGlobales.VENTANAQUEST = Scenes.Make("Canvas/DetailedQuestWindow_PFB");
        VariablesGlobales.VENTANAQUEST.AddComponent<Devdog.QuestSystemPro.SaveLoadManager>();
    }

    [Fact]
    public void A6_BackupsRotateAndRestore()
    {
        var menu = SlotsMenu();
        FarmCollections();
        const string bag = "02-InventoryPro_Collection_inventorywindowplayer";
        // There are two save and backup rounds, with the bag key changed between them, so the
        // first copy is pushed from folder 21 to 22.
        SaveGame(2, "Day Five", 5);
        FBPP.SetString(bag, "day5");
        moduloscomunes.GuardarPartidaBackups();
        SaveGame(2, "Day Six", 6);
        FBPP.SetString(bag, "day6");
        moduloscomunes.GuardarPartidaBackups();

        menu.ActualizaTextoBotonSlotPrincipal(2);
        var slot = Slot(menu, 2);
        Assert.Equal("Day Six", slot.slotbackup1.GetComponent<CargaTextoBotonPlayLoadBackup>().textofarmname.text);
        Assert.Equal("Day Five", slot.slotbackup2.GetComponent<CargaTextoBotonPlayLoadBackup>().textofarmname.text);
        Assert.True(slot.slotbackup2.activeSelf);
        // Only two backups exist, so the third backup button stays hidden.
        Assert.False(slot.slotbackup3.activeSelf);

        var daySix = File.ReadAllBytes(Backup(21) + "02-CONFIGbinary");
        // Choosing 21 restores the newest backup into slot 2's save files and leaves the backup
        // unchanged.
        GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().EligeNumerodePartida(21);
        Assert.Equal(daySix, File.ReadAllBytes(Save + "02-CONFIGbinary"));
        Assert.Equal(daySix, File.ReadAllBytes(Backup(21) + "02-CONFIGbinary"));
        var dayFive = File.ReadAllBytes(Backup(22) + "02-CONFIGbinary");
        // Choosing 22 continues slot 2 (IDPARTIDA 2). It copies day five into both the save and
        // folder 21, and brings back the bag key's day5 value.
        GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().EligeNumerodePartida(22);
        Assert.Equal(2, VariablesGlobales.IDPARTIDA);
        Assert.False(VariablesGlobales.NUEVAPARTIDA);
        Assert.Equal(dayFive, File.ReadAllBytes(Save + "02-CONFIGbinary"));
        Assert.Equal(dayFive, File.ReadAllBytes(Backup(21) + "02-CONFIGbinary"));
        Assert.Equal("day5", FBPP.GetString(bag, ""));
    }

    [Fact]
    public void Backups_KeepNineOfTheSlotAndDropTheOldest()
    {
        FarmCollections();
        // There are nine full backups of slot 2, 21 to 29, with "backup 1" newest, plus one backup
        // of slot 1.
        for (int n = 1; n <= 9; n++)
        {
            Directory.CreateDirectory(Backup(20 + n));
            File.WriteAllText(Backup(20 + n) + "02-CONFIGbinary", "backup " + n);
        }
        Directory.CreateDirectory(Backup(11));
        File.WriteAllText(Backup(11) + "01-CONFIGbinary", "slot 1");
        SaveGame(2, "Now", 7);

        // One rotation shifts each folder down by one: folder 22 gets "backup 1" and folder 29
        // gets "backup 8". The old "backup 9" is dropped, folder 21 takes the current save, and
        // slot 1's folder stays as it was.
        moduloscomunes.GuardarPartidaBackups();

        for (int n = 2; n <= 9; n++)
            Assert.Equal("backup " + (n - 1), File.ReadAllText(Backup(20 + n) + "02-CONFIGbinary"));
        Assert.Equal(File.ReadAllBytes(Save + "02-CONFIGbinary"), File.ReadAllBytes(Backup(21) + "02-CONFIGbinary"));
        Assert.Equal("slot 1", File.ReadAllText(Backup(11) + "01-CONFIGbinary"));
    }
}
