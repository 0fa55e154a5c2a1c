/*
 * Makes VR keyboard buttons report their visible label. Each Key finds its child "Text" label on
 * Awake and raises OnKeyClicked with the label's current text when its Button is clicked. CapsLock
 * and ShiftKey do nothing in the base class: Alphabet changes its letter case, and Shift swaps its
 * main label with an optional "Subscript" label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VRKeyboard.Utils
{
    public class Key : MonoBehaviour
    {
        protected Text key;

        public delegate void OnKeyClickedHandler(string key);
        public event OnKeyClickedHandler OnKeyClicked;

        public virtual void Awake()
        {
            key = transform.Find("Text").GetComponent<Text>();
            // The lambda reads key.text at click time, so case or shift changes made later are
            // reported.
            GetComponent<Button>().onClick.AddListener(() => OnKeyClicked(key.text));
        }

        public virtual void CapsLock(bool isUppercase)
        {
        }

        public virtual void ShiftKey()
        {
        }
    }

    public class Alphabet : Key
    {
        public override void CapsLock(bool isUppercase)
        {
            if (isUppercase)
                key.text = key.text.ToUpper();
            else
                key.text = key.text.ToLower();
        }
    }

    public class Number : Key { }

    public class Symbol : Key { }

    public class Shift : Key
    {
        private Text subscript;

        public override void Awake()
        {
            base.Awake();
            if (transform.Find("Subscript") != null)
                subscript = transform.Find("Subscript").GetComponent<Text>();
        }

        public override void ShiftKey()
        {
            if (subscript == null)
                return;
            // Swapping both ways means a second call restores the original label.
            string text = key.text;
            key.text = subscript.text;
            subscript.text = text;
        }
    }
}
