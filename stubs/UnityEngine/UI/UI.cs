// Stand-in for Unity's UnityEngine.UI (Graphic, Text, Image, RawImage, Selectable, Button, Slider, Scrollbar, ScrollRect, InputField, Dropdown, CanvasScaler, Navigation): stores what is set and raises onClick/onValueChanged as Unity does; written from the callers in src.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // The events live beside their component, not in its fields, so Instantiate gives a copy fresh events:
    // listeners added at run time are not copied, as in Unity.
    static class EventOf<TEvent> where TEvent : class, new()
    {
        static readonly ConditionalWeakTable<Component, TEvent> table = new ConditionalWeakTable<Component, TEvent>();
        internal static TEvent Get(Component owner) => table.GetValue(owner, _ => new TEvent());
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform ?? GetComponent<RectTransform>();
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public int resizeTextMinSize { get; set; } = 10;
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
        public virtual void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick => EventOf<ButtonClickedEvent>.Get(this);
        // A click: Unity invokes onClick when an active, enabled button is clicked.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // The pointer button in eventData is ignored here, unlike Unity, which invokes onClick
            // only for the left button and only while the button is interactable.
            if (isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float min, max = 1f, val;
        public SliderEvent onValueChanged => EventOf<SliderEvent>.Get(this);
        public float minValue { get => min; set { min = value; Set(val); } }
        public float maxValue { get => max; set { max = value; Set(val); } }
        public float value { get => val; set => Set(value); }
        void Set(float input)
        {
            float v = Mathf.Clamp(input, min, max);
            if (val == v) return;
            val = v;
            onValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        float val;
        public ScrollEvent onValueChanged => EventOf<ScrollEvent>.Get(this);
        public float value
        {
            get => val;
            set { float v = Mathf.Clamp01(value); if (val == v) return; val = v; onValueChanged.Invoke(v); }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        float vertical = 1f;
        public Scrollbar verticalScrollbar { get; set; }
        public float verticalNormalizedPosition
        {
            get => vertical;
            // The getter returns whatever was last set, unlike Unity, which works the position out
            // from the content's and viewport's bounds.
            set { vertical = value; if (verticalScrollbar != null) verticalScrollbar.value = value; }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string txt = "";
        public OnChangeEvent onValueChanged => EventOf<OnChangeEvent>.Get(this);
        public int characterLimit { get; set; }
        public string text
        {
            get => txt;
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (txt == v) return;
                txt = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public void ClearOptions() { options.Clear(); }
        public void AddOptions(List<OptionData> list) { options.AddRange(list); }
    }

    public class CanvasScaler : UIBehaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }
}
