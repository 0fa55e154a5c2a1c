/*
 * Tracks a shield value for the object it sits on, shows up to three sets of damage particles
 * according to how much of the shield is left, and breaks the object apart when the value reaches
 * zero. Start takes the starting escudo as the maximum, looks up the particle objects under the
 * parent, then runs AplicaDany at once and again half a second later. Callers lower the value
 * through RestaEscudo, which either schedules a delayed particle refresh through AsignaDany or, at
 * zero or below, calls DestruyeObjeto. DestruyeObjeto switches the particles off, spawns every
 * assigned debris prefab, and then destroys ObjetoaDestruir or, when that is unset, this object.
 * RestituyeEscudo refills the value and lets RestaEscudo trigger destruction again.
 */
using System.Collections;
using UnityEngine;

public class Escudo : MonoBehaviour
{
    // Prefabs para objetos al ser destruidos, se pueden asignar múltiples prefabs
    public GameObject DestruidoPrefab;
    /// <summary>
    /// Slots 1 to 12 are independent: DestruyeObjeto checks each one for null, so any subset may be
    /// filled, and prefab N pairs with DestruidoPrefabTransformN.
    /// </summary>
    public GameObject DestruidoPrefab2;
    public GameObject DestruidoPrefab3;
    public GameObject DestruidoPrefab4;
    public GameObject DestruidoPrefab5;
    public GameObject DestruidoPrefab6;
    public GameObject DestruidoPrefab7;
    public GameObject DestruidoPrefab8;
    public GameObject DestruidoPrefab9;
    public GameObject DestruidoPrefab10;
    public GameObject DestruidoPrefab11;
    public GameObject DestruidoPrefab12;

    // Transformaciones para instanciar los prefabs destruidos en posiciones específicas
    public Transform DestruidoPrefabTransform, DestruidoPrefabTransform2, DestruidoPrefabTransform3, DestruidoPrefabTransform4,
    DestruidoPrefabTransform5, DestruidoPrefabTransform6, DestruidoPrefabTransform7, DestruidoPrefabTransform8,
    DestruidoPrefabTransform9, DestruidoPrefabTransform10, DestruidoPrefabTransform11, DestruidoPrefabTransform12;

    // Objeto asociado al escudo que será destruido
    public GameObject ObjetoaDestruir;

    // Propiedades relacionadas con el escudo
    public int escudo;
    /// <summary>
    /// Integer percentage of escudo over escudomaximo, rewritten by every AplicaDany call; it
    /// rounds down, so 19.9% counts as 19.
    /// </summary>
    private int porcentajeescudo;
    /// <summary>
    /// Public, but Start overwrites it with the starting escudo, so a value set in the inspector
    /// has no effect; RestituyeEscudo refills up to it.
    /// </summary>
    public int escudomaximo;
    /// <summary>
    /// Scratch position reused by every spawn in DestruyeObjeto; nothing reads it between calls.
    /// </summary>
    private Vector3 newpos;

    // Partículas del escudo en diferentes estados de daño
    public GameObject particulasLEVE, particulasMODERADO, particulasGRAVE;
    /// <summary>
    /// All three sets are switched together: AplicaDany gives every set the same state, so sets 2
    /// and 3 only add more objects for the same damage band.
    /// </summary>
    public GameObject particulasLEVE2, particulasMODERADO2, particulasGRAVE2;
    public GameObject particulasLEVE3, particulasMODERADO3, particulasGRAVE3;

    // Indicadores de daño al escudo
    private bool danyLEVE, danyMODERADO, danyGRAVE;
    /// <summary>
    /// Holds only the most recently spawned debris piece, and is used just to set that piece's
    /// scale right after Instantiate.
    /// </summary>
    private GameObject objetoroto;
    // Marca que RestaEscudo ya ha llamado a DestruyeObjeto
    private bool destruido;

    // Método llamado al inicio del script
    public void Start()
    {
        // Runs before the lookups and the first AplicaDany, so the first percentage is 100 for a
        // positive escudo and every particle starts off. If escudo starts at 0, escudomaximo
        // becomes 0 and AplicaDany returns early without touching the particles.
        escudomaximo = escudo;  // Asignar la resistencia máxima del escudo

        // Iniciar la asignación de daño
        StartCoroutine(AsignaDany());

        // Buscar las partículas de daño leve en los padres y deshabilitar si están activas
        if (transform.parent.Find("particulasLEVE") != null)
        {
            // Requires a parent: Find is called on transform.parent directly, so an object at the
            // scene root throws here. Find looks only at the parent's direct children with that
            // exact name. When no such child exists, the field keeps whatever was assigned in the
            // inspector and is not switched off at this point.
            particulasLEVE = transform.parent.Find("particulasLEVE").gameObject;
            if (particulasLEVE != null)
            {
                particulasLEVE.SetActive(false);
            }
            else
            {
                particulasLEVE = this.transform.Find("particulasLEVE").gameObject;
                if (particulasLEVE != null)
                {
                    particulasLEVE.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño moderado
        if (transform.parent.Find("particulasMODERADO") != null)
        {
            // Same lookup as above; when the parent has this child, it replaces any value assigned
            // in the inspector.
            particulasMODERADO = transform.parent.Find("particulasMODERADO").gameObject;
            if (particulasMODERADO != null)
            {
                particulasMODERADO.SetActive(false);
            }
            else
            {
                particulasMODERADO = this.transform.Find("particulasMODERADO").gameObject;
                if (particulasMODERADO != null)
                {
                    particulasMODERADO.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño grave
        if (transform.parent.Find("particulasGRAVE") != null)
        {
            particulasGRAVE = transform.parent.Find("particulasGRAVE").gameObject;
            if (particulasGRAVE != null)
            {
                particulasGRAVE.SetActive(false);
            }
            else
            {
                particulasGRAVE = this.transform.Find("particulasGRAVE").gameObject;
                if (particulasGRAVE != null)
                {
                    particulasGRAVE.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño leve 2
        if (transform.parent.Find("particulasLEVE2") != null)
        {
            // Sets 2 and 3 use the same lookup with their own child names, so nine names in all
            // are searched under the parent.
            particulasLEVE2 = transform.parent.Find("particulasLEVE2").gameObject;
            if (particulasLEVE2 != null)
            {
                particulasLEVE2.SetActive(false);
            }
            else
            {
                particulasLEVE2 = this.transform.Find("particulasLEVE2").gameObject;
                if (particulasLEVE2 != null)
                {
                    particulasLEVE2.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño moderado 2
        if (transform.parent.Find("particulasMODERADO2") != null)
        {
            particulasMODERADO2 = transform.parent.Find("particulasMODERADO2").gameObject;
            if (particulasMODERADO2 != null)
            {
                particulasMODERADO2.SetActive(false);
            }
            else
            {
                particulasMODERADO2 = this.transform.Find("particulasMODERADO2").gameObject;
                if (particulasMODERADO2 != null)
                {
                    particulasMODERADO2.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño grave 2
        if (transform.parent.Find("particulasGRAVE2") != null)
        {
            particulasGRAVE2 = transform.parent.Find("particulasGRAVE2").gameObject;
            if (particulasGRAVE2 != null)
            {
                particulasGRAVE2.SetActive(false);
            }
            else
            {
                particulasGRAVE2 = this.transform.Find("particulasGRAVE2").gameObject;
                if (particulasGRAVE2 != null)
                {
                    particulasGRAVE2.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño leve 3
        if (transform.parent.Find("particulasLEVE3") != null)
        {
            particulasLEVE3 = transform.parent.Find("particulasLEVE3").gameObject;
            if (particulasLEVE3 != null)
            {
                particulasLEVE3.SetActive(false);
            }
            else
            {
                particulasLEVE3 = this.transform.Find("particulasLEVE3").gameObject;
                if (particulasLEVE3 != null)
                {
                    particulasLEVE3.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño moderado 3
        if (transform.parent.Find("particulasMODERADO3") != null)
        {
            particulasMODERADO3 = transform.parent.Find("particulasMODERADO3").gameObject;
            if (particulasMODERADO3 != null)
            {
                particulasMODERADO3.SetActive(false);
            }
            else
            {
                particulasMODERADO3 = this.transform.Find("particulasMODERADO3").gameObject;
                if (particulasMODERADO3 != null)
                {
                    particulasMODERADO3.SetActive(false);
                }
            }
        }

        // Repetir el mismo procedimiento para las partículas de daño grave 3
        if (transform.parent.Find("particulasGRAVE3") != null)
        {
            particulasGRAVE3 = transform.parent.Find("particulasGRAVE3").gameObject;
            if (particulasGRAVE3 != null)
            {
                particulasGRAVE3.SetActive(false);
            }
            else
            {
                particulasGRAVE3 = this.transform.Find("particulasGRAVE3").gameObject;
                if (particulasGRAVE3 != null)
                {
                    particulasGRAVE3.SetActive(false);
                }
            }
        }

        // Asignar el daño directamente al iniciar el script
        AplicaDany();
    }

    // Coroutine que asigna el daño tras un retardo de tiempo
    IEnumerator AsignaDany()
    {
        // Because of this delay, particles lag behind each hit. Every surviving RestaEscudo call
        // starts its own copy, so several hits within half a second queue several refreshes, and
        // each one reads escudo as it is when it runs, not as it was at the hit.
        yield return new WaitForSeconds(0.5f);  // Espera de medio segundo antes de llamar a AplicaDany

        AplicaDany();  // Aplicar el daño
    }

    // Método que controla la activación de partículas basada en el porcentaje de daño del escudo
    public void AplicaDany()
    {
        // Guards the division below; escudomaximo is 0 when Start ran with escudo at 0.
        if (escudomaximo == 0)
        {
            return;  // Evitar operaciones con escudo máximo nulo
        }
        // Integer arithmetic: escudo 7 of a maximum of 40 gives 700 / 40 = 17, which falls in the
        // grave band. escudo * 100 is computed as an int, so an escudo above int.MaxValue / 100
        // wraps around. A negative escudo gives a negative percentage and also lands in the grave
        // band.
        porcentajeescudo = (escudo * 100 / escudomaximo); // Calcular el porcentaje actual del escudo

        // Comprobar el nivel de daño y activar/desactivar partículas correspondientes
        if (porcentajeescudo < 20)
        {
            // Below 20%, only the grave particles show. Each band sets all nine objects
            // explicitly, so moving between bands in either direction never leaves an earlier
            // effect switched on.
            if (particulasLEVE != null) particulasLEVE.SetActive(false);
            if (particulasMODERADO != null) particulasMODERADO.SetActive(false);
            if (particulasGRAVE != null) particulasGRAVE.SetActive(true);

            if (particulasLEVE2 != null) particulasLEVE2.SetActive(false);
            if (particulasMODERADO2 != null) particulasMODERADO2.SetActive(false);
            if (particulasGRAVE2 != null) particulasGRAVE2.SetActive(true);

            if (particulasLEVE3 != null) particulasLEVE3.SetActive(false);
            if (particulasMODERADO3 != null) particulasMODERADO3.SetActive(false);
            if (particulasGRAVE3 != null) particulasGRAVE3.SetActive(true);
        }
        else if (porcentajeescudo < 35)
        {
            // From 20% to 34%, only the moderate particles show; for example, escudo 30 of 100
            // gives 30.
            if (particulasLEVE != null) particulasLEVE.SetActive(false);
            if (particulasMODERADO != null) particulasMODERADO.SetActive(true);
            if (particulasGRAVE != null) particulasGRAVE.SetActive(false);

            if (particulasLEVE2 != null) particulasLEVE2.SetActive(false);
            if (particulasMODERADO2 != null) particulasMODERADO2.SetActive(true);
            if (particulasGRAVE2 != null) particulasGRAVE2.SetActive(false);

            if (particulasLEVE3 != null) particulasLEVE3.SetActive(false);
            if (particulasMODERADO3 != null) particulasMODERADO3.SetActive(true);
            if (particulasGRAVE3 != null) particulasGRAVE3.SetActive(false);
        }
        else if (porcentajeescudo < 50)
        {
            // From 35% to 49%, only the light particles show.
            if (particulasLEVE != null) particulasLEVE.SetActive(true);
            if (particulasMODERADO != null) particulasMODERADO.SetActive(false);
            if (particulasGRAVE != null) particulasGRAVE.SetActive(false);

            if (particulasLEVE2 != null) particulasLEVE2.SetActive(true);
            if (particulasMODERADO2 != null) particulasMODERADO2.SetActive(false);
            if (particulasGRAVE2 != null) particulasGRAVE2.SetActive(false);

            if (particulasLEVE3 != null) particulasLEVE3.SetActive(true);
            if (particulasMODERADO3 != null) particulasMODERADO3.SetActive(false);
            if (particulasGRAVE3 != null) particulasGRAVE3.SetActive(false);
        }
        else
        {
            // At 50% and above, no particles show; this includes a shield raised past its maximum
            // by negative damage.
            if (particulasLEVE != null) particulasLEVE.SetActive(false);
            if (particulasMODERADO != null) particulasMODERADO.SetActive(false);
            if (particulasGRAVE != null) particulasGRAVE.SetActive(false);

            if (particulasLEVE2 != null) particulasLEVE2.SetActive(false);
            if (particulasMODERADO2 != null) particulasMODERADO2.SetActive(false);
            if (particulasGRAVE2 != null) particulasGRAVE2.SetActive(false);

            if (particulasLEVE3 != null) particulasLEVE3.SetActive(false);
            if (particulasMODERADO3 != null) particulasMODERADO3.SetActive(false);
            if (particulasGRAVE3 != null) particulasGRAVE3.SetActive(false);
        }
    }

    // Método para restar la resistencia del escudo
    public void RestaEscudo(int damage)
    {
        // Once destruction has been triggered, further hits are ignored until RestituyeEscudo
        // clears the flag, so hits can never make a surviving component spawn debris twice.
        if (destruido) return;
        // damage has no bounds: a negative value raises escudo, and nothing caps the result at
        // escudomaximo.
        escudo = escudo - damage;  // Reducir la resistencia del escudo
        // Zero counts as destroyed: escudo 10 hit for 10 gives 0, which destroys at once without
        // any particle refresh.
        if (escudo <= 0)
        {
            // Set before DestruyeObjeto. Destroy only takes effect at the end of the frame, so
            // without this flag, further hits in the same frame would trigger destruction again.
            destruido = true;
            DestruyeObjeto();  // Destruir el objeto si el escudo se reduce a cero
        }
        else
        {
            // The particles update half a second from now, not immediately.
            StartCoroutine(AsignaDany());  // Actualizar el daño
        }
    }

    // Método para restablecer el escudo a su máximo
    public void RestituyeEscudo()
    {
        // Does not call AplicaDany, so the particles keep their current state until the next hit's
        // delayed refresh.
        escudo = escudomaximo;  // Restaurar la resistencia del escudo al máximo
        // Re-arms destruction. This matters only when DestruyeObjeto destroyed some other object
        // and this component is still alive.
        destruido = false;
    }

    /// <summary>
    /// Read by DestruyeObjeto: when true, every spawned piece takes this object's localScale rather
    /// than its world scale, because Instantiate here places each piece at the scene root.
    /// </summary>
    public bool escalaobjetoadestruir = true;
    /// <summary>
    /// RestaEscudo calls this once only, as destruido marks the object as destroyed until
    /// RestituyeEscudo.
    /// </summary>
    public void DestruyeObjeto()
    {
        // Desactivar las partículas
        if (particulasLEVE != null) particulasLEVE.SetActive(false);
        // All nine particle objects are switched off before any debris spawns, so none stay
        // visible when they outlive this call, for example when ObjetoaDestruir is some other
        // object.
        if (particulasMODERADO != null) particulasMODERADO.SetActive(false);
        if (particulasGRAVE != null) particulasGRAVE.SetActive(false);
        if (particulasLEVE2 != null) particulasLEVE2.SetActive(false);
        if (particulasMODERADO2 != null) particulasMODERADO2.SetActive(false);
        if (particulasGRAVE2 != null) particulasGRAVE2.SetActive(false);
        if (particulasLEVE3 != null) particulasLEVE3.SetActive(false);
        if (particulasMODERADO3 != null) particulasMODERADO3.SetActive(false);
        if (particulasGRAVE3 != null) particulasGRAVE3.SetActive(false);

        // Generar prefabs de destrucción para cada prefab asignado
        if (DestruidoPrefab != null)
        {
            // The first prefab differs from the others: it takes only the position from its
            // transform and always uses this object's rotation.
            if (DestruidoPrefabTransform != null)
            {
                // Copying the three components gives the same value as the position itself,
                // because Vector3 is a value type.
                newpos = new Vector3(DestruidoPrefabTransform.position.x, DestruidoPrefabTransform.position.y, DestruidoPrefabTransform.position.z);
            }
            else
            {
                // Without a spawn transform, the piece appears at this object's own position.
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
            }
            // Instantiate is called with no parent, so the piece is a scene root and is not
            // removed by the Destroy at the end.
            objetoroto = Instantiate(DestruidoPrefab, newpos, this.transform.rotation);

            if (escalaobjetoadestruir)
            {
                // Overwrites the prefab's own scale with this object's localScale.
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab2
        if (DestruidoPrefab2 != null)
        {
            // Prefabs 2 to 12 follow one pattern: with a spawn transform, the piece takes both its
            // position and its rotation; otherwise it takes this object's position and rotation.
            if (DestruidoPrefabTransform2 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform2.position.x, DestruidoPrefabTransform2.position.y, DestruidoPrefabTransform2.position.z);
                objetoroto = Instantiate(DestruidoPrefab2, newpos, DestruidoPrefabTransform2.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab2, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab3
        if (DestruidoPrefab3 != null)
        {
            if (DestruidoPrefabTransform3 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform3.position.x, DestruidoPrefabTransform3.position.y, DestruidoPrefabTransform3.position.z);
                objetoroto = Instantiate(DestruidoPrefab3, newpos, DestruidoPrefabTransform3.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab3, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab4
        if (DestruidoPrefab4 != null)
        {
            if (DestruidoPrefabTransform4 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform4.position.x, DestruidoPrefabTransform4.position.y, DestruidoPrefabTransform4.position.z);
                objetoroto = Instantiate(DestruidoPrefab4, newpos, DestruidoPrefabTransform4.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab4, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab5
        if (DestruidoPrefab5 != null)
        {
            if (DestruidoPrefabTransform5 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform5.position.x, DestruidoPrefabTransform5.position.y, DestruidoPrefabTransform5.position.z);
                objetoroto = Instantiate(DestruidoPrefab5, newpos, DestruidoPrefabTransform5.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab5, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab6
        if (DestruidoPrefab6 != null)
        {
            if (DestruidoPrefabTransform6 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform6.position.x, DestruidoPrefabTransform6.position.y, DestruidoPrefabTransform6.position.z);
                objetoroto = Instantiate(DestruidoPrefab6, newpos, DestruidoPrefabTransform6.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab6, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab7
        if (DestruidoPrefab7 != null)
        {
            if (DestruidoPrefabTransform7 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform7.position.x, DestruidoPrefabTransform7.position.y, DestruidoPrefabTransform7.position.z);
                objetoroto = Instantiate(DestruidoPrefab7, newpos, DestruidoPrefabTransform7.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab7, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab8
        if (DestruidoPrefab8 != null)
        {
            if (DestruidoPrefabTransform8 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform8.position.x, DestruidoPrefabTransform8.position.y, DestruidoPrefabTransform8.position.z);
                objetoroto = Instantiate(DestruidoPrefab8, newpos, DestruidoPrefabTransform8.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab8, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab9
        if (DestruidoPrefab9 != null)
        {
            if (DestruidoPrefabTransform9 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform9.position.x, DestruidoPrefabTransform9.position.y, DestruidoPrefabTransform9.position.z);
                objetoroto = Instantiate(DestruidoPrefab9, newpos, DestruidoPrefabTransform9.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab9, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab10
        if (DestruidoPrefab10 != null)
        {
            if (DestruidoPrefabTransform10 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform10.position.x, DestruidoPrefabTransform10.position.y, DestruidoPrefabTransform10.position.z);
                objetoroto = Instantiate(DestruidoPrefab10, newpos, DestruidoPrefabTransform10.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab10, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab11
        if (DestruidoPrefab11 != null)
        {
            if (DestruidoPrefabTransform11 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform11.position.x, DestruidoPrefabTransform11.position.y, DestruidoPrefabTransform11.position.z);
                objetoroto = Instantiate(DestruidoPrefab11, newpos, DestruidoPrefabTransform11.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab11, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Repetir para DestruidoPrefab12
        if (DestruidoPrefab12 != null)
        {
            if (DestruidoPrefabTransform12 != null)
            {
                newpos = new Vector3(DestruidoPrefabTransform12.position.x, DestruidoPrefabTransform12.position.y, DestruidoPrefabTransform12.position.z);
                objetoroto = Instantiate(DestruidoPrefab12, newpos, DestruidoPrefabTransform12.rotation);
            }
            else
            {
                newpos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                objetoroto = Instantiate(DestruidoPrefab12, newpos, this.transform.rotation);
            }
            if (escalaobjetoadestruir)
            {
                objetoroto.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
            }
        }

        // Destruir el objeto asociado si es válido o este mismo objeto en caso contrario
        if (ObjetoaDestruir == null)
        {
            // Destroy is deferred to the end of the frame, so the rest of this frame still runs.
            // Destroying the GameObject also removes this component and stops any pending
            // AsignaDany coroutine.
            Destroy(this.gameObject);
        }
        else
        {
            // Only ObjetoaDestruir is destroyed here. Unless it is this object or one of its
            // ancestors, this component stays alive with destruido set, and RestaEscudo ignores it
            // until RestituyeEscudo is called.
            Destroy(ObjetoaDestruir);
        }
    }
}
