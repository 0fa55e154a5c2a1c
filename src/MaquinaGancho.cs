/*
 * Runs a coin-operated claw machine: a paid play charges in-game currency, animates a bar and a
 * hook through a sequence of Unity coroutines, and may hand out a random prize object. MetesMoneda
 * starts every stage in the same frame. The first three stages are chained by the barraEnSuDestino
 * and ganchoEnSuDestino flags, while the return stages just wait a fixed number of seconds counted
 * from the coin. When the hook finishes descending, CogePeluche rolls for a prize and attaches it
 * to the grab point; once the bar is back, SoltarPeluche detaches it so physics drops it. ACTIVADO
 * blocks new coins until ReiniciaMaquina clears it two seconds after the drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MaquinaGancho : MonoBehaviour
{
    public GameObject barraGancho, embellecedor, gancho, peluchePrefab;

    /// <summary>
    /// Its sign sets the direction of every movement, since each stage multiplies Time.deltaTime by
    /// velocidad or by -velocidad.
    /// </summary>
    public float velocidad = -1;

    public float velocidadEscaladoCable = 2;

    public Transform PuntoCogerPeluche;

    /// <summary>
    /// Set by MueveBarraGancho when the bar stops; MueveGancho and BajaGancho wait on it.
    /// </summary>
    private bool barraEnSuDestino;

    private bool ganchoEnSuDestino;

    /// <summary>
    /// Captured in Start, so the return stages aim for wherever the bar and hook sat when the scene
    /// began.
    /// </summary>
    public Vector3 posicionInicialBarraGancho;

    public Vector3 posicionInicialGancho;

    private bool peluche;

    /// <summary>
    /// True from a paid coin until ReiniciaMaquina resets it, which makes MetesMoneda refuse
    /// overlapping plays.
    /// </summary>
    public bool ACTIVADO = false;

    private void Start()
    {
        posicionInicialBarraGancho = barraGancho.transform.localPosition;
        posicionInicialGancho = gancho.transform.localPosition;
        ACTIVADO = false;
    }

    public int ItemsRango = 1;

    /// <summary>
    /// Holds the last spawned prize, so SoltarPeluche and ReiniciaMaquina act on the same object
    /// that CogePeluche created.
    /// </summary>
    public Devdog.InventoryPro.InventoryItemBase peluchePref;

    public bool MetesMoneda()
    {
        if (ACTIVADO) return false;
        Debug.Log("Has metido una moneda");
        int precio = 20;
        // Currency 1 at price 20 is checked before anything is removed, so a failed check leaves
        // the balance unchanged.
        bool dineroSuficiente = Devdog.InventoryPro.InventoryManager.CanRemoveCurrency
            (1, precio, true);
        if (!dineroSuficiente)
        {
            moduloscomunes.MuestraMensajeInfoDineroInsuficiente();
            return false;
        }
        else
        {
            Devdog.InventoryPro.InventoryManager.RemoveCurrency
                (1, precio);
            moduloscomunes.PlaySoundMonedas();
            ACTIVADO = true;
            barraEnSuDestino = false;
            ganchoEnSuDestino = false;
            // The bar's z target is drawn from -0.3 to -0.05 and the hook's x target from 0.0 to
            // 0.3, so each play stops at a different spot.
            float objetivo = UnityEngine.Random.Range(-0.3f, -0.05f);
            float objetivo2 = UnityEngine.Random.Range(0.0f, 0.3f);
            Debug.Log(objetivo);
            Debug.Log(objetivo2);
            // These coroutines run side by side. SubeGancho starts its climb at 5 s, the hook
            // returns at 6 s and the bar at 7 s, whether or not the descent has finished by then.
            StartCoroutine(MueveBarraGancho(objetivo));
            StartCoroutine(MueveGancho(objetivo2));
            StartCoroutine(BajaGancho());

            StartCoroutine(SubeGancho());

            StartCoroutine(MueveGanchoPosicionInicial());
            StartCoroutine(MueveBarraGanchoPosicionInicial());

            return true;
        }
    }

    public IEnumerator MueveBarraGancho(float n)
    {
        while (barraGancho.transform.localPosition.z > n)
        {
            Vector3 movimiento = new Vector3(0, 0, Time.deltaTime * -velocidad);
            barraGancho.transform.Translate(movimiento, Space.Self);
            yield return null;
        }

        barraEnSuDestino = true;
    }

    public IEnumerator MueveGancho(float n)
    {
        yield return new WaitWhile(() => !barraEnSuDestino);
        while (gancho.transform.localPosition.x > n)
        {
            Vector3 movimiento = new Vector3(Time.deltaTime * velocidad, 0, 0);
            gancho.transform.Translate(movimiento, Space.Self);
            embellecedor.transform.Translate(movimiento, Space.Self);
            yield return null;
        }

        ganchoEnSuDestino = true;
    }

    public IEnumerator BajaGancho()
    {
        yield return new WaitWhile(() => !barraEnSuDestino);
        yield return new WaitWhile(() => !ganchoEnSuDestino);

        // The hook descends until its local y reaches 0.7, a fixed depth regardless of where a
        // prize lies.
        while (gancho.transform.localPosition.y < .7)
        {
            Vector3 movimiento = new Vector3(0, (Time.deltaTime * velocidad), 0);
            gancho.transform.Translate(movimiento, Space.Self);
            yield return null;
        }

        CogePeluche();
    }

    public IEnumerator SubeGancho()
    {
        yield return new WaitForSeconds(5);
        while (gancho.transform.localPosition.y > posicionInicialGancho.y)
        {
            Vector3 movimiento = new Vector3(0, (Time.deltaTime * -velocidad), 0);
            gancho.transform.Translate(movimiento, Space.Self);
            yield return null;
        }
    }

    public IEnumerator MueveGanchoPosicionInicial()
    {
        yield return new WaitForSeconds(6);
        Debug.Log("gancho.transform.position.x: " + gancho.transform.position.x);
        Debug.Log("posicionInicialGancho.x: " + posicionInicialGancho.x);
        while (gancho.transform.localPosition.x < posicionInicialGancho.x)
        {
            Vector3 movimiento = new Vector3(Time.deltaTime * -velocidad, 0, 0);
            gancho.transform.Translate(movimiento, Space.Self);
            embellecedor.transform.Translate(movimiento, Space.Self);
            yield return null;
        }
    }

    public IEnumerator MueveBarraGanchoPosicionInicial()
    {
        yield return new WaitForSeconds(7);
        while (barraGancho.transform.localPosition.z < posicionInicialBarraGancho.z)
        {
            Vector3 movimiento = new Vector3(0, 0, Time.deltaTime * velocidad);
            barraGancho.transform.Translate(movimiento, Space.Self);
            yield return null;
        }

        SoltarPeluche();
    }

    public void CogePeluche()
    {
        // An int Random.Range excludes its upper bound, so prob is 0, 1 or 2 and a prize appears
        // on one play in three.
        var prob = Random.Range(0, 3);
        if (prob == 0)
        {
            int rnd;
            if (ItemsRango == 1)
            {
                // This draws database indices 512 to 526; the other branch draws 527 to 541.
                rnd = Random.Range(512, 527);
            }
            else
            {
                rnd = Random.Range(527, 542);
            }

            var itemBase = Devdog.InventoryPro.ItemManager.database.items[rnd];
            this.peluchePref = Instantiate(itemBase, PuntoCogerPeluche.transform.position, Quaternion.identity);
            // While kinematic, the prize ignores gravity and follows PuntoCogerPeluche once it is
            // parented below.
            peluchePref.GetComponent<Rigidbody>().isKinematic = true;
            peluchePref.GetComponent<SphereCollider>().radius = 0.01f;
            peluchePref.transform.SetParent(PuntoCogerPeluche);
        }
        else
        {
            moduloscomunes.PlaySoundFailed();
        }
    }

    public void SoltarPeluche()
    {
        StartCoroutine(ReiniciaMaquina());
        // On a failed roll nothing is spawned in this play, so peluchePref is still the earlier
        // prize or null.
        if (peluchePref != null)
        {
            peluchePref.transform.SetParent(null);
            peluchePref.GetComponent<Rigidbody>().isKinematic = false;
            Debug.Log("suelta el peluche");
        }
    }

    private IEnumerator ReiniciaMaquina()
    {
        // The shrunken 0.01 collider is restored to 0.4 only after this delay, once the prize has
        // had time to fall.
        yield return new WaitForSeconds(2f);
        ACTIVADO = false;
        if (peluchePref != null)
        {
            peluchePref.GetComponent<SphereCollider>().radius = .4f;
        }
    }
}
