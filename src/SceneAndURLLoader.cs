using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Attached to the Pause Menu and enables :
/// - Buttons to switch scenes.
/// - URL's to be opened or pointed to a website.
/// </summary>
public class SceneAndURLLoader : MonoBehaviour
{

    PauseMenu m_PauseMenu;

    void Awake()
    {
        // A PauseMenu must exist on this object or a child, or SceneLoad throws.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }
    
    // Scene Switching.
    public void SceneLoad(string sceneName)
    {
        // The menu goes off before the scene is replaced.
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }

    // Point to a webpage.
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
