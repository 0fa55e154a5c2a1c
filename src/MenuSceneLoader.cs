using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Attached to a UI Manager to enable the 'Menu' button to bring the Menu Canvas back.
/// </summary>
public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;   // The Menu which contains the buttons to Load Scenes.
 
    GameObject m_Go;
    /// <summary>
    /// Make sure that the Menu has been instantiated.
    /// </summary>
    void Awake()
    {
        // m_Go is still null in Awake, so each loader makes exactly one copy of menuUI.
        if (m_Go == null)
        {
            m_Go = Instantiate(menuUI);
        }
    }
}
