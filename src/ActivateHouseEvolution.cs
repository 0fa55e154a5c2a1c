using UnityEngine;

// servirá para ocultar una casa en desarrollo y cuando se supone que se han usado los recursos
public class ActivateHouseEvolution : MonoBehaviour {

    public GameObject FASE0;
    public GameObject FASE1;
    public GameObject FASE2;
    public GameObject FASE3;
    public GameObject FASE4;
    public GameObject FASE5;
    public GameObject FASE6;
    public GameObject FASE7;
    public GameObject FASE8;
    int fase;

    public float retardo = 3f;

    void OnTriggerEnter(Collider col)
    {
       
        if(col.gameObject.tag == "Player")
        {
            // Only one repeating call runs at a time; it is cancelled after the last stage.
            if(!IsInvoking("muestraevolucion"))
                InvokeRepeating("muestraevolucion",0,retardo); 
        }
    }

    void muestraevolucion(){
        switch(fase)
        {
            case 0:
                FASE1.SetActive(true);
                FASE0.SetActive(false);
            break; 
            case 1:
                FASE2.SetActive(true);
                FASE1.SetActive(false);
            break;
            case 2:
                FASE3.SetActive(true);
                FASE2.SetActive(false);
            break;
            case 3:
                FASE4.SetActive(true);
                FASE3.SetActive(false);
            break;
            case 4:
                FASE5.SetActive(true);
                FASE4.SetActive(false);
            break;
            case 5:
                FASE6.SetActive(true);
                FASE5.SetActive(false);
            break;
            case 6:
                FASE7.SetActive(true);
                FASE6.SetActive(false);
            break;
            case 7:
                FASE8.SetActive(true);
                FASE7.SetActive(false);
            break;

        }

        // When fase is 8 or more no case matches, so the repeat is stopped.
        fase++;
        if(fase >= 8)
            CancelInvoke("muestraevolucion");
    }


}
