/*
 * Switches a light object and a rotator's flag by in-game hour. The switch turns on when HORAGAME
 * equals horadeinicio and off when it equals horadefin. Only exact hour matches trigger either
 * change.
 */
using UnityEngine;

public class FocoManager : MonoBehaviour

{
    public int horadeinicio;
    public int horadefin;

    /// <summary>
    /// Tracks the current state so each switch fires once, not on every frame of the matching hour.
    /// </summary>
    bool ACTIVADO;
    float contador;
    public GameObject mihazdeluz;

    public Aura2API.SinRotationOffset miscriptrotador;


    void Start()
    {
        // Start always forces the light off. A scene that begins between the two hours stays dark
        // until horadeinicio comes round again.
        ACTIVADO = false;
        DesactivaMovimientoyLuz();
        
    }

    void DesactivaMovimientoyLuz()
    {
        mihazdeluz.SetActive(false);
        miscriptrotador.ACTIVADO = false;
        

    }
    void ActivaMovimientoyLuz()
    {
        mihazdeluz.SetActive(true);
        miscriptrotador.ACTIVADO = true;
    }
    // Update is called once per frame
    void Update()
    {
         if (!ACTIVADO)
        {
            if (VariablesGlobales.HORAGAME == horadeinicio)
            {
                ACTIVADO = true;
                ActivaMovimientoyLuz();
            }
        }
        else
        {
            if (VariablesGlobales.HORAGAME == horadefin)
            {
                ACTIVADO=false;
                DesactivaMovimientoyLuz();
            }
        }
    }

   
}
