// Stand-in for the PiUI radial-menu asset (PiUIManager, PiUI, PiUI.PiData, PiUI.TransitionType): stores the menus'
// slices and open state; nothing is drawn. Written from the callers in src.
using UnityEngine;
using UnityEngine.Events;

public class PiUI : MonoBehaviour
{
    public enum TransitionType { Fan, SlideRight }

    public class PiData
    {
        public string sliceLabel;
        public bool isInteractable = true;
        public bool hoverFunctions;
        public UnityEvent onSlicePressed;
        public UnityEvent onHoverEnter;
        public UnityEvent onHoverExit;
    }

    public PiData[] piData;
    public bool equalSlices;
    public float iconDistance;
    public bool syncColors;
    public TransitionType openTransition;
    public TransitionType closeTransition;
    public bool openedMenu;
}

// The menus are the PiUI components under this object, each known by its GameObject's name.
public class PiUIManager : MonoBehaviour
{
    public PiUI GetPiUIOf(string menuName)
    {
        foreach (var pi in GetComponentsInChildren<PiUI>(true))
            if (pi.gameObject.name == menuName) return pi;
        return null;
    }

    public bool PiOpened(string menuName)
    {
        var pi = GetPiUIOf(menuName);
        return pi != null && pi.openedMenu;
    }

    // Opens a closed menu and closes an open one (at the given screen position; nothing is drawn).
    public void ChangeMenuState(string menuName, Vector2 pos = default)
    {
        var pi = GetPiUIOf(menuName);
        if (pi != null) pi.openedMenu = !pi.openedMenu;
    }

    public void RegeneratePiMenu(string menuName, Vector2 pos = default) { }
}
