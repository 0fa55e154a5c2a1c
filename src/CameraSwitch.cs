using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Will switch between enabling and disabling GameObjects. 
/// We used this to show how to swap different Cameras on and off to not only show, but easily switch between active Cameras.
/// You can use the same approach for GameObjects and Components. 
/// </summary>
public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects; // GameObjects to be switched on and off.
    public Text text;
    int m_CurrentActiveObject;
    void OnEnable()
    {
        // Sets only the label; objects keep their scene-set active state until NextCamera.
        text.text = objects[m_CurrentActiveObject].name;
    }
    
    public void NextCamera()
    {
        // Wraps to the first object after the last, e.g. with 3 objects index 2 goes to 0.
        int nextActiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextActiveObject);
        }
        m_CurrentActiveObject = nextActiveObject;

        text.text = objects[m_CurrentActiveObject].name;
    }
}
