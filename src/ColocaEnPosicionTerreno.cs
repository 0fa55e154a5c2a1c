/*
 * Snaps the object onto the terrain once at start, keeping x and z and setting y to the terrain
 * height from moduloscomunes plus 0.002.
 */
using UnityEngine;







public class ColocaEnPosicionTerreno : MonoBehaviour
{

	void Start()
    {

        Debug.Log("posicion actual: " + gameObject.transform.position);

        float poscionalt = moduloscomunes.DevuelvePosicionYTerrain(gameObject.transform.position, false);

        gameObject.transform.position = new Vector3(gameObject.transform.position.x, poscionalt+.002f, gameObject.transform.position.z);
        Debug.Log("corregida altura: " + gameObject.transform.position);

	}








}
