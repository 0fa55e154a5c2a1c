/*
 * Picks a random list material for the particle renderer on each enable; an empty list throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomMaterialSelector : MonoBehaviour
{
    public List<Material> materials = new List<Material>();

    void OnEnable()
    {
        int randomInt = Random.Range(0, materials.Count);
        GetComponent<ParticleSystemRenderer>().material = materials[randomInt];
    }
}
