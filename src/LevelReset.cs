using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Attach to a UI Text. Whenever you click on the text, the current scene is reloaded. 
/// </summary>
public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData data)
    {
        // Reloads the first loaded scene, not necessarily the active one.
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }
}
