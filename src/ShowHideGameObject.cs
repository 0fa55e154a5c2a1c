/*
 * Hides Objeto1 at start, shows it when a collider tagged Player enters this trigger and hides it
 * when one leaves; a null Objeto1 is skipped.
 */
using UnityEngine;

public class ShowHideGameObject : MonoBehaviour
{
    public GameObject Objeto1;
    void Start()
    {
       if ( Objeto1 != null ) {
            Objeto1.SetActive(false);
        } 
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if ( Objeto1 != null ) {
                Objeto1.SetActive(true);
            }
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
           if ( Objeto1 != null ) {
                Objeto1.SetActive(false);
            }
        }
    }
}
