/*
 * Raises the elevador object while VariablesGlobales.m_MangueraPulsada is set and lowers it
 * otherwise, but only when this object has a CarController. Limits are checked before each step,
 * so it can pass topey or its start height by one frame's movement: at speed 20 and 60 frames per
 * second, about 0.33 units.
 */
using UnityEngine;

public class ToroMecanicoElevador : MonoBehaviour
{
    public GameObject elevador;
    public float topey = 1.4f;
    public float speed = 20.0f;
    float yinicial;
    UnityStandardAssets.Vehicles.Car.CarController mivehiculo;
    void Start()
    {
        mivehiculo = this.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>();
        yinicial = elevador.transform.position.y;
    }

    // Update is called once per frame
    void Update ()
    {
        if (mivehiculo != null)
        {
            if (VariablesGlobales.m_MangueraPulsada)
            {
                ElevaElevador();
            }
            else
            {
                BajaElevador();
            }
        }
    }

    void ElevaElevador()
    {
        if (elevador.transform.position.y < topey)
        {
            elevador.transform.Translate(Vector3.up * Time.deltaTime * speed);
        }
    }

    void BajaElevador()
    {
        if (elevador.transform.position.y > yinicial)
        {
            elevador.transform.Translate(Vector3.up * Time.deltaTime * -speed);
        }
    }
}
