/*
 * While Space is held, spawns the prefab gruposdehortalizas[tipohortaliza] at this position every
 * retraso seconds and throws it toward negative x and upward with an impulse.
 */
using UnityEngine;

public class InstanciaHortalizas : MonoBehaviour
{
    public GameObject[] gruposdehortalizas;
    public float retraso=0.05f;
    public int tipohortaliza;
    float ret;
    Vector3 m_NewForce;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            ret -= Time.deltaTime;
            // The countdown spaces the spawns, so a retraso of 0.05 gives about twenty per second.
            if (ret < 0)
            {
                ret = retraso;
                GameObject vaca = Instantiate(gruposdehortalizas[tipohortaliza], this.transform.position, Quaternion.identity);

                m_NewForce = new Vector3(Random.Range(-3f, -2f), 1f, 0f);
                vaca.GetComponent<Rigidbody>().AddForce(m_NewForce, ForceMode.Impulse);


            }

        }
    }
}
