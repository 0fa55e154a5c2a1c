using UnityEngine;
using UnityEngine.UI;

public class KeyButton : MonoBehaviour
{
    private Button myButton;
    public KeyCode triggerKeyCode;

    // Start is called before the first frame update
    void Start()
    {
        myButton = GetComponent<Button>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // The KeyCode name is used as an Input Manager button name. A button with exactly that
        // name must be set up, or Unity throws.
        if (Input.GetButtonDown(triggerKeyCode.ToString()))
        {
            myButton.onClick.Invoke();
        }
    }
}
