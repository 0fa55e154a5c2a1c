/*
 * Sets up a mine module by scanning its child objects for an anchor, doors, enemy spawners,
 * mineral spawn points and object spawn points, then uses those lists to populate the module.
 * ActivaModulo must run first, because OcultaObjetos, CreaEnemigos and CreaMinerales walk all
 * maximomatriz slots of the arrays it builds. Enemies are created from Resources prefabs named
 * after each spawner, and mineral points get "HIERRO" below level 10. A trigger contact raises
 * COLISIONA.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;


public class MODULOMINAS : MonoBehaviour
{
    public bool COLISIONA;
	public GameObject ANCLAJE;
    /// <summary>
    /// Fixed capacity for every list built by ActivaModulo; each kind can hold up to 50 entries,
    /// and unused slots stay null.
    /// </summary>
    private int maximomatriz = 50;
    public GameObject[] PUERTAS;
    public GameObject[] SPAWNERENEMIGOS;
    public GameObject[] SPAWNMINERALES;
    public  GameObject[] SPAWNOBJETOS;

    /// <summary>
    /// Rebuilds all four arrays from scratch, so calling it again drops earlier results. The search
    /// goes only two levels deep: direct children, then their children.
    /// </summary>
    public void ActivaModulo()
    {
        Debug.Log("Ejecuta ActivaModulo en MODULO");
        PUERTAS = new GameObject[maximomatriz];
        SPAWNERENEMIGOS = new GameObject[maximomatriz];
        SPAWNMINERALES = new GameObject[maximomatriz];
        SPAWNOBJETOS = new GameObject[maximomatriz];

        //anclaje
        foreach (Transform Hijo in this.transform)
        {

            if (Hijo.name.Equals("ANCLAJE"))
            {
                ANCLAJE = Hijo.gameObject;
            }
            else
            {
                foreach (Transform Hijo2 in Hijo)
                {
                    if (Hijo2.name.Equals("ANCLAJE"))
                    {
                        ANCLAJE = Hijo2.gameObject;
                    }
                }
            }
        }

        int CONTADORPUERTAS = 0;

        foreach (Transform Hijo in this.transform)
        {

            // Direct children match when the name contains "PUERTA", but grandchildren match only
            // on the exact name. This same rule applies to the enemy, mineral and object scans
            // below.
            if (Hijo.name.Contains("PUERTA"))
            {
                PUERTAS[CONTADORPUERTAS] = Hijo.gameObject;
                Debug.Log("PUERTA " + Hijo.gameObject.name + " encontrada en " + this.gameObject.name);
                CONTADORPUERTAS++;

            }
            else
            {
                foreach (Transform Hijo2 in Hijo)
                {
                    if (Hijo2.name.Equals("PUERTA"))
                    {
                        PUERTAS[CONTADORPUERTAS] = Hijo2.gameObject;
                        Debug.Log("PUERTA " + Hijo2.gameObject.name + " encontrada en " + this.gameObject.name);
                        CONTADORPUERTAS++;
                    }

                }
            }
        }

        int CONTADORENEMIGOS = 0;

        foreach (Transform Hijo in this.transform)
        {

            if (Hijo.name.Contains("ENEMIGO"))
            {
                SPAWNERENEMIGOS[CONTADORENEMIGOS] = Hijo.gameObject;
                Debug.Log("ENEMIGO " + Hijo.gameObject.name + " encontrado " + CONTADORENEMIGOS);
                CONTADORENEMIGOS++;

            }
            else
            {
                foreach (Transform Hijo2 in Hijo)
                {
                    if (Hijo2.name.Equals("ENEMIGO"))
                    {
                        SPAWNERENEMIGOS[CONTADORENEMIGOS] = Hijo2.gameObject;
                        Debug.Log("ENEMIGO " + Hijo2.gameObject.name + " encontrado " + CONTADORENEMIGOS);
                        CONTADORENEMIGOS++;
                    }

                }
            }
        }

        int CONTADORMINERALES = 0;

        foreach (Transform Hijo in this.transform)
        {

            if (Hijo.name.Contains("MINERAL"))
            {
                SPAWNMINERALES[CONTADORMINERALES] = Hijo.gameObject;
                CONTADORMINERALES++;

            }
            else
            {
                foreach (Transform Hijo2 in Hijo)
                {
                    if (Hijo2.name.Equals("MINERAL"))
                    {
                        SPAWNMINERALES[CONTADORMINERALES] = Hijo2.gameObject;
                        CONTADORMINERALES++;
                    }

                }
            }
        }
        int CONTADOROBJETOS = 0;


        foreach (Transform Hijo in this.transform)
        {

            if (Hijo.name.Contains("OBJETO"))
            {
                SPAWNOBJETOS[CONTADOROBJETOS] = Hijo.gameObject;
                CONTADOROBJETOS++;

            }
            else
            {
                foreach (Transform Hijo2 in Hijo)
                {
                    if (Hijo2.name.Equals("OBJETO"))
                    {
                        SPAWNOBJETOS[CONTADOROBJETOS] = Hijo2.gameObject;
                        CONTADOROBJETOS++;
                    }

                }
            }
        }

    }

    public void OcultaObjetos()
    {


    // Reads all 50 slots and skips the null gaps after the last filled one.
    for (int i = 0; i < maximomatriz; i++)
        {
            if (SPAWNOBJETOS[i]!=null)
            {
                // The int overload excludes the upper bound, so R is 0 or 1 and each object has
                // even odds of being hidden.
                int R = Random.Range(0, 2);
                if (R==0)
                {
                    SPAWNOBJETOS[i].SetActive(false);
                }
            
            }
        }

    }

    /// <summary>
    /// Spawns at most nivelminas * 3 enemies, taking spawners in array order. For example, level 2
    /// stops after the sixth. With a level of 0 or less, the count never equals the limit, so every
    /// spawner is used.
    /// </summary>
    public void CreaEnemigos(int nivelminas)
    {
        int CONTADORENEMIGOS = nivelminas * 3;
        int CONTADORCREADOSENEMIGOS = 0;
        for (int i = 0; i < maximomatriz; i++)
        {
            if (SPAWNERENEMIGOS[i]!=null)
            {
                Debug.Log("Crea enemigo "+ SPAWNERENEMIGOS[i].name);
                // The spawner's own name is the Resources path of the prefab, so each spawner
                // needs a matching prefab name.
                Instantiate(Resources.Load(SPAWNERENEMIGOS[i].name), SPAWNERENEMIGOS[i].transform.position, Quaternion.identity);
                CONTADORCREADOSENEMIGOS++;
                if (CONTADORCREADOSENEMIGOS== CONTADORENEMIGOS)
                {
                    return;
                }
            }
        }
    }


    public void CreaMinerales(int nivelminas)
    {
        // Counts the filled slots so the loop below can stop at the last spawn point instead of
        // scanning the rest.
        int MAXIMOMINERALES = 0;
        for (int i = 0; i < maximomatriz; i++)
        {
            if (SPAWNMINERALES[i] != null)
            {
                MAXIMOMINERALES += 1;
            }
        }
        int CONTADORMINERALES = MAXIMOMINERALES;
        int CONTADORCREADOSMINERALES = 0;
        for (int i = 0; i < maximomatriz; i++)
        {
            if (SPAWNMINERALES[i] != null)
            {
                Debug.Log("encuentra minerales");
                // From level 10 up nothing is instantiated, but the point is still counted toward
                // the stop.
                if (nivelminas<10)
                {
                    int R = Random.Range(0, 1);
                        Instantiate(Resources.Load("HIERRO"), SPAWNMINERALES[i].transform.position, Quaternion.identity);
                }
                else
                {

                }
                CONTADORCREADOSMINERALES++;
                if (CONTADORCREADOSMINERALES == CONTADORMINERALES)
                {
                    return;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Set on any trigger contact, whatever the other object's tag. Nothing in this class
        // clears it.
        COLISIONA = true;
        other.gameObject.CompareTag("Player");
    }

    private void OnTriggerExit(Collider other)
    {
        other.gameObject.CompareTag("Player");
    }
}
