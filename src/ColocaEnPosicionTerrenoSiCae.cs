/*
 * Every two seconds, reads the terrain height under the object. Only if the object has sunk below
 * it is it lifted to that height plus 0.002; objects above are left alone.
 */
using UnityEngine;







public class ColocaEnPosicionTerrenoSiCae : MonoBehaviour
{

    private float contador=0f;

    void Update()
    {

        contador=contador+Time.deltaTime;

        if (contador>2f){

            contador = 0f;

            float poscionalt = moduloscomunes.DevuelvePosicionYTerrain(gameObject.transform.position, false);

            if (gameObject.transform.position.y<poscionalt){

                gameObject.transform.position = new Vector3(gameObject.transform.position.x, poscionalt + .002f, gameObject.transform.position.z);
                Debug.Log("BALL - corregida altura: " + gameObject.transform.position);

            }

        }


	}








}
