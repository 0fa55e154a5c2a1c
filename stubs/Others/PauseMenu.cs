// Stand-in for Standard Assets' PauseMenu component: stores whether the menu is on. Written from the callers in src.
public class PauseMenu : UnityEngine.MonoBehaviour
{
    public bool menuOn;
    public void MenuOff() { menuOn = false; }
}
