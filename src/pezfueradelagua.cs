/*
 * Makes a rigidbody flop: after 2 seconds, and then every 5 to 7 seconds, it gets a random upward
 * impulse and spin while ACTIVADO is set. Once it sinks more than 0.5 below the shared surface
 * height, it is clamped there and DEADORNO stops both.
 */
using UnityEngine;

public class pezfueradelagua : MonoBehaviour
{
Rigidbody rb;
public bool ACTIVADO;
public bool DEADORNO;
// Use this for initialization
void Start ()
	{
rb = GetComponent<Rigidbody>();
float frecuencia = Random.Range(5, 8);
InvokeRepeating("Seretuerce", 2f, frecuencia);
	}

// Update is called once per frame
void Update ()
	{
if (DEADORNO == true)
		{
return;
		}
if (transform.position.y < VariablesGlobales.posicionsuperficie.y - 0.5f)
		{
transform.position = new Vector3(transform.position.x, VariablesGlobales.posicionsuperficie.y - 0.5f, transform.position.z);
DEADORNO = true;
ACTIVADO = false;
		}
	}
void Seretuerce()
    {
if (ACTIVADO == true&&DEADORNO==false)
    {
rb.AddForce(Vector3.up * (float)Random.Range(1, 5) + Vector3.left * Random.Range(-0.5f,0.5f)+ Vector3.forward * Random.Range(-0.5f, 0.5f), ForceMode.Impulse);
rb.AddTorque((Vector3.up * Random.Range(-1, 1))+ Vector3.left * Random.Range(-0.5f, 0.5f) + Vector3.forward * Random.Range(-0.5f, 0.5f), ForceMode.Impulse);
    }
    }

}
