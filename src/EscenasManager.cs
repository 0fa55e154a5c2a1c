/*
 * Loads scenes by build index: 1 for LoadMainMenuScene, 2 for LoadHarvestDaysScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscenasManager : MonoBehaviour
{
    public void LoadMainMenuScene()
    {
        SceneManager.LoadScene(1);
    }

    public void LoadHarvestDaysScene()
    {
        SceneManager.LoadScene(2);
    }
}
