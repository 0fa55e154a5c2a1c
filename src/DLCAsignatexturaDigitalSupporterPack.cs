/*
 * Runs the shared DLC check at start and logs that no texture is applied here. The gender flag,
 * target object and both materials are not read by this code.
 */
using UnityEngine;

public class DLCAsignatexturaDigitalSupporterPack : MonoBehaviour
{
    public bool ESHOMBRE = true;
    public GameObject objetoatexturizar;
    public Material texturaHombre;
    public Material texturaMujer;

    public void Start() {
        moduloscomunes.CompruebaDLCs();
        Debug.Log("DLC detectado pero no se asigna textura si no se hace desde el editor de personaje");


    }
}
