/*
 * Turns an egg from its full model to its damaged one the first time the player enters its
 * trigger, playing two particle effects and launching six ESPORA objects loaded from Resources
 * upward. Clear only swaps the models back and leaves abierto set.
 */
using UnityEngine;
using System.Collections;

public class EnemigoEggController : MonoBehaviour
{
    [SerializeField] private GameObject _full;
    [SerializeField] private GameObject _damaged;
    [SerializeField] private ParticleSystem _particleSystem;
    [SerializeField] private ParticleSystem _particleSystemExpl;

    private bool abierto;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (abierto == false){Destroy();}            
        }
    }

    public void Clear()
    {
        _full.gameObject.SetActive(true);
        _damaged.gameObject.SetActive(false);
    }

    public void Destroy()
    {
        _full.gameObject.SetActive(false);
        _damaged.gameObject.SetActive(true);
        _particleSystem.Play();
        _particleSystemExpl.Play();
        StartCoroutine(ApagaFuego());
        abierto = true;
        //spawn esporas
        for (int i = 0; i < 6; i++)
        {
            Vector3 spawn = new Vector3(transform.position.x + Random.Range(-2f, 2f), transform.position.y + Random.Range(0.5f, 1f), transform.position.z + Random.Range(-2f, 2f));
            GameObject Bloc1 = Instantiate(Resources.Load("ESPORA"), spawn, Quaternion.identity) as GameObject;
            Bloc1.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-3f, 3f), Random.Range(10, 20), Random.Range(-3f, 3f)), ForceMode.Impulse);
            // With two arguments this resolves to UnityEngine.Object.Destroy rather than the
            // parameterless Destroy above, removing each spore after 6 seconds.
            Destroy(Bloc1, 2 * 3);
        }
    }

    private IEnumerator ApagaFuego()
    {
        // Only the explosion system is stopped; _particleSystem keeps its own settings.
        yield return new WaitForSeconds(15);
        _particleSystemExpl.Stop();
    }
}
