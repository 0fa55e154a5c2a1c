// Stand-in for Devdog General's UI windows (Devdog.General.UI: UIWindow, UIWindowPage): a window is shown by activating
// its GameObject (so OnEnable/OnDisable of the scripts on it run, as the game expects) and hidden by deactivating it
// (see Hide); written from the callers in src.
using System;
using System.Collections;
using UnityEngine;

namespace Devdog.General.UI
{
    public class UIWindow : MonoBehaviour
    {
        // A window starts hidden (its GameObject stays as the host made it, so GameObject.Find still finds it).
        public bool isVisible { get; protected set; }
        public event Action OnShow;
        public event Action OnHide;

        public virtual void Show()
        {
            if (!gameObject.activeSelf) gameObject.SetActive(true);
            isVisible = true;
            OnShow?.Invoke();
        }

        // A hidden window goes inactive at the end of the frame, once the coroutines its scripts started have ended
        // (the mission hand-in takes the items a moment after the quest it completes has hidden the window).
        public virtual void Hide()
        {
            isVisible = false;
            OnHide?.Invoke();
            if (gameObject.activeInHierarchy) StartCoroutine(Deactivate());
            else if (gameObject.activeSelf) gameObject.SetActive(false);
        }

        IEnumerator Deactivate()
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitWhile(() => Engine.Running(gameObject, this));
            if (!isVisible) gameObject.SetActive(false);
        }

        // The game's addition: hides every visible page below this window; true when one was hidden.
        public bool HideAllPages(float delay)
        {
            bool any = false;
            foreach (var page in GetComponentsInChildren<UIWindowPage>(true))
            {
                if (page == this || !page.isVisible) continue;
                page.Hide();
                any = true;
            }
            return any;
        }
    }

    public class UIWindowPage : UIWindow { }
}
