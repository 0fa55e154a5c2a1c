// Stand-in for Unity's UI drag-and-drop sample component DragMe: src only checks that it is present.
public class DragMe : UnityEngine.MonoBehaviour { }
