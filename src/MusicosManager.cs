/*
 * Runs a musician's playing state off the game clock. Update turns on the Animator flag
 * "tocandomusica" when the game hour equals horadeinicio and turns it off at exactly
 * horadefin:minutofin. The AudioSource starts and stops with the animation only when
 * ACTIVADORDEMUSICA is set.
 */
using UnityEngine;

public class MusicosManager : MonoBehaviour
{

    public int horadeinicio;
    public int horadefin;
    public int minutofin;

    private Animator animator;
    bool ACTIVADO;
    public bool ACTIVADORDEMUSICA;

    public AudioSource micancion;


    void Start()
    {
        animator = gameObject.GetComponent<Animator>();

        DesactivaAnimacionTocar();
    }

    void DesactivaAnimacionTocar()
    {
        animator.SetBool("tocandomusica" , false );
        if (ACTIVADORDEMUSICA)
        {
            micancion.Stop();
        }
    }

    void ActivaAnimacionTocar()
    {
        animator.SetBool("tocandomusica", true );
        if (ACTIVADORDEMUSICA)
        {
            micancion.Play();
        }
    }




    void Update()
    {

      // ACTIVADO records the current phase, so the start branch runs once rather than every frame.
      // The stop test needs both hour and minute to match, while the start test checks the hour
      // alone.
      if (ACTIVADO == false)
      {
        if (VariablesGlobales.HORAGAME == horadeinicio)
        {

        ACTIVADO = true;
        ActivaAnimacionTocar();
            
        }
      }
      else
      {
        if (VariablesGlobales.HORAGAME == horadefin && VariablesGlobales.MINUTOSGAME == minutofin )
        {
            ACTIVADO = false;
            DesactivaAnimacionTocar();
        }
      }

    }
}
