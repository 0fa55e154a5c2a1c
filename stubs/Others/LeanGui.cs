// Stand-in for Lean GUI (Lean.Gui.LeanButton): remembers that it was selected; written from the callers in src.
namespace Lean.Gui
{
    public class LeanButton : UnityEngine.MonoBehaviour
    {
        public bool selected;
        public void Select() { selected = true; }
    }
}
