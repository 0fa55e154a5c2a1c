/*
 * Runs the game from its splash scene. A1 checks that the splash hands over to the menu near three
 * seconds. The longer test plays a new game on slot 1 into day two through Player.Run command
 * lines. It then resets engine and statics on the same data folder and checks that slot 1
 * continues with the same day, name and money.
 */
using Console = System.Console;
using System.IO;
using System.Linq;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void A1_SplashLoadsTheMainMenuAfterItsTime()
    {
        EngineHost.LoadScene(0);
        // 2.9 seconds keeps the splash and 0.2 more (3.1 in all) reaches the menu, which brackets
        // the switch.
        EngineHost.RunSeconds(2.9f);
        Assert.Equal(Scenes.Splash, SceneManager.GetActiveScene().name);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(Scenes.Menu, SceneManager.GetActiveScene().name);
        Assert.Equal("TEXT 100", Object.FindObjectOfType<MenuPrincipal>().textoplay.text);
    }

    [Fact]
    public void Start_ANewGamePlaysIntoDayTwoAndASecondRunContinuesIt()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // Output is captured and restored even if the run throws. Any captured line containing
        // "Exception" fails the test.
        Console.SetOut(output);
        try { NewGameThenContinue(); }
        finally { Console.SetOut(console); }
        foreach (var line in output.ToString().Split('\n')) Assert.DoesNotContain("Exception", line);
    }

    void NewGameThenContinue()
    {
        EngineHost.LoadScene(0);
        foreach (var line in new[] { "200", "click Play", "click Slot1", "120", "type inputfieldTextPlayerName Ana", "click PlayCharacter", "3000" })
            Player.Run(line);
        Assert.Equal(Scenes.Farm, SceneManager.GetActiveScene().name);
        Assert.Equal("Ana", VariablesGlobales.PLAYERNAME);
        InventoryManager.AddCurrency(1, 500); // the day's earnings
        Player.Run("200000");
        Assert.Equal(2, VariablesGlobales.DIAGAME);
        Assert.True(File.Exists(Path.Combine(DataPath, "Resources/save/01-CONFIGbinary")));
        float money = InventoryManager.GetCurrencyCount(1);
        // Of the 500 added, a fine between 25 and 50 is taken.
        Assert.InRange(money, 450, 475); // less the faint's fine

        // A second run of the program on the same data folder continues slot 1.
        Restart();
        Scenes.Register();
        EngineHost.LoadScene(0);
        foreach (var line in new[] { "200", "click Play", "click Slot1", "600" }) Player.Run(line);
        Assert.False(VariablesGlobales.NUEVAPARTIDA);
        Assert.Equal(2, VariablesGlobales.DIAGAME);
        Assert.Equal("Ana", VariablesGlobales.PLAYERNAME);
        Assert.Equal(money, InventoryManager.GetCurrencyCount(1));
    }
}
