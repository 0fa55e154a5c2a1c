using UnityEngine.InputSystem;

/// <summary>
/// The C# wrapper that the Input System generates from the game's input-actions asset (PAU): the
/// UI map with its Cancel action (Escape on the keyboard, the east button on a gamepad).
/// </summary>
public class PAUInputActions
{
    private readonly InputAction m_UI_Cancel;

    public PAUInputActions()
    {
        m_UI_Cancel = new InputAction("Cancel", InputActionType.Button, "<Keyboard>/escape");
        m_UI_Cancel.AddBinding("<Gamepad>/buttonEast");
    }

    public UIActions UI => new UIActions(this);

    public struct UIActions
    {
        private readonly PAUInputActions m_Wrapper;
        public UIActions(PAUInputActions wrapper) { m_Wrapper = wrapper; }
        public InputAction Cancel => m_Wrapper.m_UI_Cancel;
    }
}
