/*
 * Lets the player pick up a hose tied by a rope to a base, aim and spray it, then drop it and have
 * it reeled back. AgarralaManguera parents the hose under the character's hose holder. Update then
 * pins it there each frame, grows or shrinks the rope with the distance to basemanguera, and runs
 * water, animation and sound while VariablesGlobales.m_MangueraPulsada is set. Action1 or straying
 * past longitudMAXIMAmanguera returns it to its original parent, after which RecogeManguera brings
 * it back to its start pose while reeling the rope in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class HoseController : MonoBehaviour
{

    public bool CONTROLADOPORPLAYER;
    public Obi.ObiRopeCursor cursor;
    public Obi.ObiRope rope;
    public GameObject manguera;
    /// <summary>
    /// Replaced in AgarralaManguera by the hose's new parent, which ActualizaRotacionManguera then
    /// rotates.
    /// </summary>
    public GameObject mangueramodel; //Manguera capgem
    public float speed=20;
    /// <summary>
    /// Measured in ActualizaLongitudManguera; Update's release check reads the value left by the
    /// previous frame.
    /// </summary>
    public float distanciaabasemanguera;
    /// <summary>
    /// Trails distanciaabasemanguera by at most 0.1; see ActualizaLongitudManguera.
    /// </summary>
    public float olddistance;
    public float longitudminimamanguera = 3.5f;
    public float longitudMAXIMAmanguera = 15;

    public GameObject basemanguera;
    public bool recogermanguera;
    public float longitudmanguera;
    public GameObject manibela1;
    public GameObject manibela2;
    public Collider colider;
    public UnityStandardAssets.Effects.Hose hosescript;
    /// <summary>
    /// Spray power, eased toward maxPower while the hose is pressed; it starts at 0 and keeps its
    /// last value between presses.
    /// </summary>
    private float m_Power;
    public float maxPower = 10.0f;
    public float minPower = 2.5f;
    public float changeSpeed = 5.0f;
    
    private Transform myparent;

    /// <summary>
    /// Start pose captured in Awake, before any reparenting; RecogeManguera returns the hose to it.
    /// </summary>
    private Vector3 posicioninicial;
    private Quaternion rotacioninicial;

    // rotacion manguera
    private float inputH;
    private float inputV;
    public float rotationSpeed = 10.0f;
    public float dampingTime = 0.2f;
    private Quaternion m_OriginalRotation;
    /// <summary>
    /// Full aiming range in degrees per axis, split evenly either side of rotationInitialRange.
    /// </summary>
    public Vector2 rotationRange = new Vector3(70, 70);
    public Vector2 rotationInitialRange = new Vector3(0, 0);
    private Vector3 m_TargetAngles;
    private Vector3 m_FollowAngles;
    private Vector3 m_FollowVelocity;


    AudioSource miaudiosource;
    void Awake()
    {
        manguera = this.gameObject;
        colider = this.gameObject.GetComponent<Collider>() as Collider;
        myparent = this.gameObject.transform.parent;
        posicioninicial = manguera.transform.position;
        rotacioninicial = manguera.transform.rotation;
        
    }


    void Start()
    {
        miaudiosource = GetComponent<AudioSource>();

    }

    void ActualizaRotacionManguera()
    {
        inputH = VariablesGlobales.horizontal;
        inputV = VariablesGlobales.vertical;

        // Wrapping the target into -180..180 shifts the follow angle by the same 360, so
        // SmoothDamp does not swing the long way round.
        if (m_TargetAngles.y > 180)
        {
            m_TargetAngles.y -= 360;
            m_FollowAngles.y -= 360;
        }
        if (m_TargetAngles.x > 180)
        {
            m_TargetAngles.x -= 360;
            m_FollowAngles.x -= 360;
        }
        if (m_TargetAngles.y < -180)
        {
            m_TargetAngles.y += 360;
            m_FollowAngles.y += 360;
        }
        if (m_TargetAngles.x < -180)
        {
            m_TargetAngles.x += 360;
            m_FollowAngles.x += 360;
        }

        // Input is added per frame without Time.deltaTime and is 20 times larger with a
        // controller. E.g. rotationSpeed 10 and inputH 0.5 add 5 degrees a frame, or 100 with a
        // controller, before clamping.
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            m_TargetAngles.y += inputH * rotationSpeed*20;
            m_TargetAngles.x += inputV * rotationSpeed*20;
        }
        else
        {
            m_TargetAngles.y += inputH * rotationSpeed;
            m_TargetAngles.x += inputV * rotationSpeed;
        }

        // Clamped to half the range each side of the initial offset, e.g. 70 gives -35..35 around
        // it.
        m_TargetAngles.y = Mathf.Clamp(m_TargetAngles.y - rotationInitialRange.y, -rotationRange.y * 0.5f, rotationRange.y * 0.5f);
        m_TargetAngles.y += rotationInitialRange.y;

        m_TargetAngles.x = Mathf.Clamp(m_TargetAngles.x - rotationInitialRange.x, -rotationRange.x * 0.5f, rotationRange.x * 0.5f);
        m_TargetAngles.x += rotationInitialRange.x;

        // SmoothDamp eases the shown angles toward the target over about dampingTime seconds;
        // pitch is negated when applied on top of m_OriginalRotation.
        m_FollowAngles = Vector3.SmoothDamp(m_FollowAngles, m_TargetAngles, ref m_FollowVelocity, dampingTime);
        mangueramodel.transform.localRotation = m_OriginalRotation * Quaternion.Euler(-m_FollowAngles.x, m_FollowAngles.y, 0);



    }

    void Update()
    {
        if (VariablesGlobales.PAUSAACTIVADA)
        {        return;        }

        if (CONTROLADOPORPLAYER)
        {
            // While held, the hose's local pose and scale relative to the character's holder are
            // forced every frame.
            manguera.transform.localPosition = new Vector3(0, 0, 0);
            manguera.transform.localScale= new Vector3(0.0007f, 0.000533414f, 0.0007f);
            manguera.transform.localRotation = new Quaternion(0, 0, 0, 0);
            longitudmanguera = rope.restLength;
            // Release uses the distance left by the previous frame's ActualizaLongitudManguera
            // call.
            if (VariablesGlobales.m_Action1 || distanciaabasemanguera > longitudMAXIMAmanguera)
            {
                VariablesGlobales.PERSONAJECONMANGUERA = false;
                VariablesGlobales.m_Action1 = false;

                // Undoes AgarralaManguera: scale and holder rotation are restored, the hose goes
                // back to its Awake parent, and the collider is re-enabled for the next pickup.
                // Reeling then starts through recogermanguera.
                manguera.transform.localScale = new Vector3(0.21f,0.21f , 0.21f);
                mangueramodel.transform.localRotation = m_OriginalRotation;
                manguera.transform.SetParent(myparent);
                CONTROLADOPORPLAYER = false;
                recogermanguera = true;
                colider.enabled = true;

                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regandomanguera", false);
                hosescript.DetieneManguera();
                miaudiosource.Stop();
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().manguera.SetActive(false);
            }
            
            // Length still updates once more on the release frame.
            ActualizaLongitudManguera(1.0f);
            // Checked again because the release branch above may have cleared it this frame.
            if (CONTROLADOPORPLAYER)
            {
                ActualizaActivacionAguaManguera();
            }
        }
        else
        {
            if (recogermanguera)
            {
                // RecogeManguera compares this freshly read length against the minimum.
                longitudmanguera = rope.restLength;
                RecogeManguera();
            }
        }
    }


    public void ActualizaActivacionAguaManguera()
    {
        if (VariablesGlobales.m_MangueraPulsada)//true
        {
            if (!VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("regandomanguera"))
            {
                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regandomanguera", true);
            }
            // Los cambios de poder con la manguera no se comparten en multijugador. Se crea nuevas variables en lugar de reutilizar las existentes en el script HOSE. Si las reutilizo por el servidor se igualan y hay errores
            m_Power = Mathf.Lerp(m_Power, VariablesGlobales.m_MangueraPulsada ? maxPower : minPower, Time.deltaTime * changeSpeed);
            // Aiming only updates while water runs.
            ActualizaRotacionManguera();

            hosescript.UpdateManguera(m_Power);

            if (!miaudiosource.isPlaying)
            {
                miaudiosource.Play();
            }
        }
        else
        {
            // Stopping happens on the first frame after the press ends, since the animator bool is
            // cleared here.
            if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("regandomanguera"))
            {
                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regandomanguera", false);
                hosescript.DetieneManguera();
                miaudiosource.Stop();
            }
        }
        
    }


    /// <summary>
    /// Sprays with the current power, then after 3 s clears m_Fire1, the watering animation flag
    /// and the spray.
    /// </summary>
    IEnumerator ChorroActivado()
    {
        hosescript.UpdateManguera(m_Power);

        yield return new WaitForSeconds(3);
        VariablesGlobales.m_Fire1 = false;
        
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("regandomanguera"))
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regandomanguera", false);
        }

        hosescript.DetieneManguera();

    }

    /// <summary>
    /// Must run before Update treats the hose as held: it records the holder as mangueramodel and
    /// its rotation as m_OriginalRotation, which aiming builds on and release restores. The
    /// collider stays disabled until release.
    /// </summary>
    public void AgarralaManguera()
    {
        VariablesGlobales.PERSONAJECONMANGUERA = true;
        CONTROLADOPORPLAYER = true;
        colider.enabled=false;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ocultarHerramientas();
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().manguera.SetActive(true);
        manguera.transform.SetParent(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().manguera.transform);
        manguera.transform.localRotation = new Quaternion(0, 0, 0, 0);

        mangueramodel = manguera.transform.parent.gameObject;
        m_OriginalRotation = mangueramodel.transform.localRotation;
    }



    public void ActualizaLongitudManguera(float velocidadlongitud=1.0f)
    {
        
        // The 0.1 dead band: the rope grows only while the distance is more than 0.1 above
        // olddistance, and shrinks only while it is more than 0.1 below it and above the minimum. The rate is
        // velocidadlongitud per second, e.g. 1.0 at 60 fps is about 0.017 per frame.
        distanciaabasemanguera = Vector3.Distance(basemanguera.transform.position, manguera.transform.position);
        if (distanciaabasemanguera> olddistance+0.1f )
        {
            // This method sets no upper length limit; Update's release at longitudMAXIMAmanguera
            // bounds it.
            cursor.ChangeLength(rope.restLength + velocidadlongitud * Time.deltaTime);          
            // The cranks turn in the direction of the length change.
            RotaManibelas(velocidadlongitud);
        }
        if (distanciaabasemanguera+ 0.1f < olddistance && rope.restLength > longitudminimamanguera)
        {
            cursor.ChangeLength(rope.restLength - velocidadlongitud * Time.deltaTime);
            RotaManibelas(-velocidadlongitud);
        }
        // Kept within 0.1 of the current distance, so the rope keeps moving while the distance keeps
        // changing in one direction.
        olddistance = Mathf.Clamp(olddistance, distanciaabasemanguera - 0.1f, distanciaabasemanguera + 0.1f);
        
    }

    /// <summary>
    /// The two cranks turn opposite ways about local z at vel * 200 degrees per second, e.g. vel 1
    /// at 60 fps is about 3.3 degrees a frame.
    /// </summary>
    public void RotaManibelas(float vel)
    {
        manibela1.transform.Rotate(0,0,vel*200 * Time.deltaTime);
        manibela2.transform.Rotate(0, 0,- vel*200 * Time.deltaTime);
    }

    public void RecogeManguera()
    {
        // First phase: while more than 0.5 from the start, the hose moves there at speed units per
        // second and the shrinking distance shortens the rope at that same rate. The last 0.5 is
        // not closed.
        if (Vector3.Distance(manguera.transform.position,posicioninicial)>0.5f)
        {
            float step = speed * Time.deltaTime;
            manguera.transform.position = Vector3.MoveTowards(manguera.transform.position, posicioninicial, step);
            ActualizaLongitudManguera(speed);

            manguera.transform.rotation = rotacioninicial;
        }
        else
        {
            // Second phase: reels in at 1 unit per second until the length read in Update reaches
            // the minimum, then ends reeling.
            if (longitudmanguera > longitudminimamanguera)
            {
                cursor.ChangeLength(rope.restLength - 1.0f * Time.deltaTime);
                RotaManibelas(-1.0f);
            }
            else
            {
                recogermanguera = false;
            }
        }

    }
}
