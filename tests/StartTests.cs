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
}
