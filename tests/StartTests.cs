using System.Linq;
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
        EngineHost.RunSeconds(2.9f);
        Assert.Equal(Scenes.Splash, SceneManager.GetActiveScene().name);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(Scenes.Menu, SceneManager.GetActiveScene().name);
        Assert.Equal("TEXT 100", Object.FindObjectOfType<MenuPrincipal>().textoplay.text);
    }

    [Fact]
    public void Start_SlotOneStartsANewGameOnTheFarm()
    {
        EngineHost.LoadScene(0);
        foreach (var line in new[] { "200", "click Slot1", "60" }) Player.Run(line);
        Assert.Equal(Scenes.Farm, SceneManager.GetActiveScene().name);
        Assert.Equal(1, VariablesGlobales.IDPARTIDA);
        Assert.True(VariablesGlobales.NUEVAPARTIDA);
        Assert.Equal("TEXT 113", VariablesGlobales.VENTANAcomprarGallinaWindowCOMPRA.GetComponent<Text>().text);
    }
}
