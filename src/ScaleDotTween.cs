/*
 * Hides an object at start and grows it back to its initial scale over 0.8 s when any collider
 * enters the trigger, shrinking it again on exit unless desescala is off.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleDotTween : MonoBehaviour {

    private Vector3 _originalScale;
    private Vector3 _scaleTo;
    public bool desescala=true;
    public GameObject objetoaescalar;

    private void Start()
    {
        if(objetoaescalar == null)
        {
            objetoaescalar = this.gameObject;
        }
        _originalScale = objetoaescalar.transform.localScale;

        float multiplicastamanix = 0f;
        // With zero added, the target equals the starting scale: (1,2,1) stays (1,2,1).
        _scaleTo = new Vector3(objetoaescalar.transform.localScale.x + multiplicastamanix, objetoaescalar.transform.localScale.y + multiplicastamanix, objetoaescalar.transform.localScale.z + multiplicastamanix);

        // Must follow the reads above, otherwise the target would be zero.
        objetoaescalar.transform.localScale = Vector3.zero;
    }

    private void OnTriggerEnter(Collider col)
    {
        OnScale();
    }

    void OnScale()
    {
        objetoaescalar.transform.DOScale(_scaleTo, .8f).SetEase(Ease.InOutSine);
    }

    private void OnTriggerExit(Collider col)
    {
        if (desescala)
        {
            objetoaescalar.transform.DOScale(Vector3.zero, .8f);
        }
    }

}
