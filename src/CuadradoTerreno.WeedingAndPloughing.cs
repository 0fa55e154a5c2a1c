/*
 * Handles three player actions on a terrain square of the partial CuadradoTerreno class. Two
 * coroutines lock the square, turn the player toward centro and wait; they then change the
 * square's objects or state, play one of three random sound prefabs and report a mission task.
 * Finally, by a tool level read from VariablesGlobales, they instantiate extra tool prefabs on
 * neighbouring cells spaced distanciaentreterrenos apart. ararTerreno relies on aradoTerreno for
 * the move from estadoTerreno 1 to 2. SiembrasTerreno moves the square to 3 and restarts its
 * growth counters from global values, and GeneraHumaredaTerreno spawns a named effect at centro
 * and six marker points.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
public partial class CuadradoTerreno : MonoBehaviour
{
    /// <summary>
    /// Coroutine: calling it only builds the iterator, and nothing runs until it is passed to
    /// StartCoroutine. Its work is split over at least two frames. The lock, the obstacle check and
    /// the turn happen at once; everything from QuitadoDeMalasHierbas on runs after the half-second
    /// wait. It never reads estadoTerreno, so what happens depends only on BLOQUEADOPORPIEDRA and
    /// the rake level.
    /// </summary>
    public System.Collections.IEnumerator quitarMalasHierbas()
    {
        // The lock runs as its own coroutine and is not awaited, so it runs alongside this one for
        // its one-second argument. It is started before the obstacle check, so it also runs when
        // the method stops at the check below.
        StartCoroutine(bloquearCuadradoTerreno(1f));
        // An obstacle on the square ends the coroutine here, before the turn, the wait, the state
        // update, the sound, the task report and every neighbour spawn.
        if (BLOQUEADOPORPIEDRA)
        {
            Debug.Log("no quitas malas hierbas porque hay un obstaculo en el terreno");
            yield break;
        }
        // Rotates the player's transform at once so its forward axis points at the square's
        // centre. This happens before the wait, so the turn comes before any visible change on the
        // square.
        VariablesGlobales.protagonista.transform.LookAt(centro.transform);

       
       
        // Suspends for half a second of scaled game time. Everything below runs on a later frame,
        // while the one-second lock started above is still active.
        yield return new WaitForSeconds(0.5f);

        // Called with true. It runs before the sound and the neighbour spawns, so those follow the
        // square's own update.
        QuitadoDeMalasHierbas(true);

        // The int overload of Random.Range excludes its upper bound, so n is 0, 1 or 2 and exactly
        // one case below runs. For example, n = 2 plays the third sound prefab.
        int n = Random.Range(0, 3);

        switch (n)
        {
            // Each case instantiates its prefab at centro, casts the result to GameObject and
            // plays its AudioSource at once. The prefab needs an AudioSource component for Play to
            // succeed, and nothing here destroys the instance afterwards.
            case 0:
                ((GameObject)Instantiate(Resources.Load("FX Arar 1"), centro.transform.position, Quaternion.identity)).GetComponent<AudioSource>().Play(); break;
            case 1:
                ((GameObject)Instantiate(Resources.Load("FX Arar 2"), centro.transform.position, Quaternion.identity)).GetComponent<AudioSource>().Play(); break;
            case 2:
                ((GameObject)Instantiate(Resources.Load("FX Arar 3"), centro.transform.position, Quaternion.identity)).GetComponent<AudioSource>().Play(); break;

        }

        // The Clean task is reported on every pass that got past the obstacle check, whatever the
        // rake level, and after the sound has started.
        moduloscomunes.IntentaCumplirTaskenMisionInicial("Clean");

        // The rake level decides how many extra cells are touched. With d =
        // distanciaentreterrenos, each spawn keeps the centre's y and shifts x and z by whole
        // multiples of d, so every spawn lands on this square's grid. Level 1 and any unlisted
        // value, such as 0 or 6, spawn nothing, because the switch has no default.
        int tiporastrillo = VariablesGlobales.NIVELrastrillo;

        switch (tiporastrillo)
        {

            // Level 1 affects only this square.
            case 1:
                break;
            // Level 2 spawns two cells straight ahead along +z. Example: centre (10, 0, 10) and d
            // = 2 give cells at (10, 0, 12) and (10, 0, 14).
            case 2:
                Vector3 localización2alladoarriba1 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                // Each Instantiate loads the prefab by name again and uses Quaternion.identity.
                // Every spawned cell therefore has no rotation, whatever this square's rotation
                // is.
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoarriba1, Quaternion.identity);

                Vector3 localización3alladoarriba2 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3alladoarriba2, Quaternion.identity);
                break;
            // Level 3 extends the same column to four cells ahead, at z + d, 2d, 3d and 4d, with x
            // unchanged. With d = 2 and centre z = 10 that gives z = 12, 14, 16 and 18.
            case 3:
                Vector3 localización2alladoarriba13T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoarriba13T, Quaternion.identity);

                Vector3 localización3alladoarriba23T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3alladoarriba23T, Quaternion.identity);

                Vector3 localizacion4Y5ALLADOARRIBA3T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacion4Y5ALLADOARRIBA3T, Quaternion.identity);

                Vector3 localizacion4Y5ALLADOARRIBA43T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacion4Y5ALLADOARRIBA43T, Quaternion.identity);
                break;
            // Level 4 covers a block three cells wide (x - d, x, x + d) and three rows deep (z, z
            // + d, z + 2d), leaving out the centre, which is this square itself: eight spawns in
            // all. Row z gets only its left and right cells.
            case 4:
                //Alladoarriba1
                Vector3 localización2alladoarriba = new Vector3(centro.transform.position.x,
                                                        centro.transform.position.y,
                                                        centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoarriba, Quaternion.identity);

                //Aladoarriba1derecha
                Vector3 localización2alladoarribaderecha = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoarribaderecha, Quaternion.identity);

                //Aladoarriba1izquierda
                Vector3 localización2alladoarribaizquierda = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoarribaizquierda, Quaternion.identity);

                //Alladoizquierda0

                Vector3 localización2alladoizquierda = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoizquierda, Quaternion.identity);

                //Aladoderecha0
                Vector3 localización2alladoderecha= new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoderecha, Quaternion.identity);

                //Aladoizquierda0arriba
                Vector3 localización3alladoIZQUIERDAARRIBA = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos*2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3alladoIZQUIERDAARRIBA, Quaternion.identity);

                //Aladoriba0arriba
                Vector3 localización3alladoARRIBA = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos*2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3alladoARRIBA, Quaternion.identity);


                //Aladoderecha0arriba
                Vector3 localización3alladoderecharriba= new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos*2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3alladoderecharriba, Quaternion.identity);
                break;

            // Level 5 covers the same three columns over six rows, z through z + 5d, again without
            // the centre. Row z gets 2 cells and each of rows 1 to 5 gets 3, so 17 spawns. The
            // rows are not created in order: row 5d comes before rows 2d, 3d and 4d.
            case 5:
                //Aladoarriba1
                Vector3 localización2arriba65 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2arriba65, Quaternion.identity);

                //Aladoarriba1derecha
                Vector3 localización3arribaderechaB6 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3arribaderechaB6, Quaternion.identity);

                //Aladoarriba1izquierda
                Vector3 localización3arribaIZQ7 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3arribaIZQ7, Quaternion.identity);

                //Alladoizquierda0

                Vector3 locaizacionIZQ8 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), locaizacionIZQ8, Quaternion.identity);

                //Aladoderecha0
                Vector3 locaizacionderecha9DER = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), locaizacionderecha9DER, Quaternion.identity);

                // This starts the top row, at z + 5d. Rows 2d to 4d follow in mixed order, and the
                // middle cell of row 3d is created last.
                Vector3 localización2alladoIZQUIERDAARRIBA10IZQA = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 5);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización2alladoIZQUIERDAARRIBA10IZQA, Quaternion.identity);

                Vector3 localización3alladoderecharriba13W= new Vector3(centro.transform.position.x,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 5);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localización3alladoderecharriba13W, Quaternion.identity);

                Vector3 localizacionderechaarriba = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 5);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacionderechaarriba, Quaternion.identity);

                Vector3 localizacionARRIBA2centro = new Vector3(centro.transform.position.x,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacionARRIBA2centro, Quaternion.identity);

                Vector3 localizacionARRIBA2derecha = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacionARRIBA2derecha, Quaternion.identity);

                Vector3 localizacionARRIBA2izquierda = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacionARRIBA2izquierda, Quaternion.identity);


                //ARRIBA DE LOS ARRIBAS
                Vector3 localizacionARRIBADEARRIBA = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), localizacionARRIBADEARRIBA, Quaternion.identity);

                Vector3 LOCARIBADEARRIBAizqD = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), LOCARIBADEARRIBAizqD, Quaternion.identity);


                Vector3 LOCARIBADEARRIBAARRIBA14 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), LOCARIBADEARRIBAARRIBA14, Quaternion.identity);

                Vector3 LOCARIBADEARRIBAZ15 = new Vector3(centro.transform.position.x,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos* 4);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), LOCARIBADEARRIBAZ15, Quaternion.identity);

                Vector3 LOCARIBADEARRIBA15 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), LOCARIBADEARRIBA15, Quaternion.identity);

                Vector3 LOCARIBADEARRIBA16 = new Vector3(centro.transform.position.x,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoRastrillo"), LOCARIBADEARRIBA16, Quaternion.identity);
                break;
        }
    }

    /// <summary>
    /// Instantiates the prefab named nombre seven times: once at centro and once at each of pos1 to
    /// pos6. The name is loaded from Resources for every copy. The instances are neither stored nor
    /// removed here.
    /// </summary>
    void GeneraHumaredaTerreno(string nombre)
    {
        Instantiate(Resources.Load(nombre), centro.transform.position, Quaternion.identity);

        // The six pos fields must all be assigned. Each gets one copy at its world position at the
        // moment of the call.
        Instantiate(Resources.Load(nombre), pos1.transform.position, Quaternion.identity);
        Instantiate(Resources.Load(nombre), pos2.transform.position, Quaternion.identity);
        Instantiate(Resources.Load(nombre), pos3.transform.position, Quaternion.identity);
        Instantiate(Resources.Load(nombre), pos4.transform.position, Quaternion.identity);
        Instantiate(Resources.Load(nombre), pos5.transform.position, Quaternion.identity);
        Instantiate(Resources.Load(nombre), pos6.transform.position, Quaternion.identity);

    }


    /// <summary>
    /// Moves the square from estadoTerreno 1 to 2 and returns true. In any other state it changes
    /// nothing and returns false. It does no waiting, locking or sound, so ararTerreno adds those
    /// around it.
    /// </summary>
    public bool aradoTerreno()
    {
        if (estadoTerreno == 1)
        {
            // Resets inactividad to the diassinmalashierbas value each time the square is ploughed
            // from state 1.
            inactividad = diassinmalashierbas;
            estadoTerreno = 2;
            // Swaps the visible objects: malashierbas is hidden and arado shown. The arado
            // renderer then gets the noregado material.
            malashierbas.SetActive(false);
            arado.SetActive(true);
            aradorendered.material = noregado;

            // The Humo effect appears at all seven points of GeneraHumaredaTerreno, only on a real
            // state change and never on the false branch.
            GeneraHumaredaTerreno("Humo"); 
          
            return true;
        }
        else
        {

            // Any estadoTerreno other than 1 leaves every field, object and material as it was.
            return false;
        }

    }


    /// <summary>
    /// Coroutine for ploughing: calling it only builds the iterator, and nothing runs until
    /// StartCoroutine. Unlike quitarMalasHierbas it has no obstacle check. The 6.0 farming
    /// experience is granted first, before any lock, wait or state test, so it is added even when
    /// the square is not in state 1.
    /// </summary>
    public System.Collections.IEnumerator ararTerreno()
    {

        //Esperaunpocoantesdeararlaauténtica 

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.ChangeExperience(6.0f, true);

        // Starts the one-second lock in parallel without waiting for it, after the experience has
        // been granted.
        StartCoroutine(bloquearCuadradoTerreno(1f));

        VariablesGlobales.protagonista.transform.LookAt(centro.transform);

        // Waits 0.4 s of scaled time, a shorter delay than the half second in quitarMalasHierbas,
        // before the character's field and the square's state change.
        yield return new WaitForSeconds(0.4f);
        // The character's own estadoterreno is set to 2 before aradoTerreno runs, and whatever
        // that call returns.
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = 2;


        // The bool result is not read. The sound, icon refresh, task reports, global flag and
        // neighbour spawns below run even when the square was not in state 1 and nothing changed.
        aradoTerreno();



        // Same choice as in quitarMalasHierbas: n is 0, 1 or 2, and the three cases use the same
        // three sound prefab names.
        int n = Random.Range(0, 3);

        switch (n)
        {
            case 0:
                ((GameObject)Instantiate(Resources.Load("FX Arar 1"), centro.transform.position, Quaternion.identity)).GetComponent<AudioSource>().Play(); break;
            case 1:
                ((GameObject)Instantiate(Resources.Load("FX Arar 2"), centro.transform.position, Quaternion.identity)).GetComponent<AudioSource>().Play(); break;
            case 2:
                ((GameObject)Instantiate(Resources.Load("FX Arar 3"), centro.transform.position, Quaternion.identity)).GetComponent<AudioSource>().Play(); break;

        }

        if (centro != null)
        {
            // Refreshes the IconoFertilizante component on centro after aradoTerreno has run, so
            // the refresh comes after the state change.
            centro.GetComponent<IconoFertilizante>().ActualizaIcono();
        }

        // Reports the Plough task and then runs CompruebaSiRecibesGusanos, in that order, on every
        // pass of this coroutine.
        moduloscomunes.IntentaCumplirTaskenMisionInicial("Plough");
        moduloscomunes.CompruebaSiRecibesGusanos();

        // REGADOSCAMPOSHOY lives in VariablesGlobales, not on the square. Ploughing any one square
        // clears it for all of them.
        VariablesGlobales.REGADOSCAMPOSHOY = false;

        // The hoe level uses the same cell layouts as the rake levels above but spawns
        // CuadradoTerrenoAzada. Level 2 adds two cells ahead, level 3 four, level 4 eight in a 3 ×
        // 3 block and level 5 seventeen over 3 × 6. Level 1 and unlisted values spawn nothing.
        int tipohazada = VariablesGlobales.NIVELhazada;

        switch (tipohazada)
        {

            // Level 1 ploughs only this square.
            case 1:
                break;
            // Level 2 places cells at z + d and z + 2d in this square's column. With d = 2 and
            // centre (4, 0, 6) they sit at (4, 0, 8) and (4, 0, 10).
            case 2:
                Vector3 alladoderecha1 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                // Like the rake spawns, every hoe cell keeps the centre's y and uses
                // Quaternion.identity, with the prefab loaded by name for each copy.
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecha1, Quaternion.identity);
                Vector3 alladoarriba2 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba2, Quaternion.identity);
                break;

            // Level 3 fills the same column at z + d through z + 4d, one spawn per step, so four
            // cells.
            case 3:
                Vector3 alladoderecha1_3T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecha1_3T, Quaternion.identity);
                Vector3 alladoarriba2_3T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba2_3T, Quaternion.identity);

                Vector3 alladoderecha45_3T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecha45_3T, Quaternion.identity);
                Vector3 alladoarriba456_3T = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba456_3T, Quaternion.identity);
                break;

            // Level 4 fills columns x - d, x and x + d over rows z, z + d and z + 2d, leaving out
            // the centre. For centre (0, 0, 0) and d = 1 the cells are (±1, 0, 0), (-1 to 1, 0, 1)
            // and (-1 to 1, 0, 2).
            case 4:
                //Alladoarriba1
                Vector3 alladoarriba1 = new Vector3(centro.transform.position.x,
                                                        centro.transform.position.y,
                                                        centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba1, Quaternion.identity);

                //Aladoarriba1derecha
                Vector3 alladoarribaderecha = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribaderecha, Quaternion.identity);

                //Aladoarriba1izquierda
                Vector3 alladoarribaizquierda = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribaizquierda, Quaternion.identity);

                //Alladoizquierda0

                Vector3 alladoizquierda = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoizquierda, Quaternion.identity);

                //Aladoderecha0

                Vector3 alladoderecha = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecha, Quaternion.identity);

                //Aladoizquierda0arriba
                Vector3 alladoIZQUIERDAARRIBA = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoIZQUIERDAARRIBA, Quaternion.identity);

                Vector3 alladoarriba = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba, Quaternion.identity);
                //AladoderechaSHIFTB
                Vector3 alladoderecharriba = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecharriba, Quaternion.identity);
                break;

            // Level 5 fills the three columns over rows z to z + 5d without the centre, 17 spawns.
            // Rows d and z come first, then row 5d, then rows 2d, 3d and 4d, with the middle cell
            // of row 3d last.
            case 5:
                //Aladoarriba1
                Vector3 alladoarriba65 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba65, Quaternion.identity);

                //Aladoarriba1derecha
                Vector3 alladoarribaderecha66 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribaderecha66, Quaternion.identity);

                //Aladoarriba1izquierda
                Vector3 alladoarribaizquierda67 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribaizquierda67, Quaternion.identity);

                //Alladoizquierda0

                Vector3 alladoizquierda68 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoizquierda68, Quaternion.identity);

                //Aladoderecha0
                Vector3 alladoderecha69 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecha69, Quaternion.identity);

                // The top row sits at z + 5d. With d = 2 and centre z = 10 it is at z = 20.
                Vector3 alladoIZQUIERDAARRIBA70 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 5);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoIZQUIERDAARRIBA70, Quaternion.identity);

                Vector3 alladoarriba71 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 5);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba71, Quaternion.identity);

                Vector3 alladoderecharriba72 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 5);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecharriba72, Quaternion.identity);

                Vector3 alladoarriba73 = new Vector3(centro.transform.position.x,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarriba73, Quaternion.identity);

                Vector3 alladoderecharriba74 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoderecharriba74, Quaternion.identity);

                Vector3 alladoIZQUIERDAARRIBA74 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                          centro.transform.position.y,
                                                          centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 2);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoIZQUIERDAARRIBA74, Quaternion.identity);

                //ARRIBA DE LOS ARRIBAS
                Vector3 alladoarribadelosariiba75 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                                         centro.transform.position.y,
                                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribadelosariiba75, Quaternion.identity);

                Vector3 alladoarribadelosariibaizqD = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribadelosariibaizqD, Quaternion.identity);


                Vector3 alladoarribadelosariibaarriba80 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribadelosariibaarriba80, Quaternion.identity);

                Vector3 alladoarribadelosariibaz = new Vector3(centro.transform.position.x,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribadelosariibaz, Quaternion.identity);

                Vector3 alladoarribadelosariibader = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 4);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribadelosariibader, Quaternion.identity);

                Vector3 alladoarribadelosariibarriba = new Vector3(centro.transform.position.x,
                                         centro.transform.position.y,
                                         centro.transform.position.z + VariablesGlobales.distanciaentreterrenos * 3);
                Instantiate(Resources.Load("CuadradoTerrenoAzada"), alladoarribadelosariibarriba, Quaternion.identity);
                break;

        }


    }
    /// <summary>
    /// Sows the square with tipoSemilla. It does not check estadoTerreno, so the caller decides
    /// when sowing is allowed. It always ends in state 3, with the planting and growth days set to
    /// the current game day.
    /// </summary>
    public void SiembrasTerreno(uint tipoSemilla)
    {

        // The smoke is spawned first, at centro and the six pos markers, before any field changes.
        GeneraHumaredaTerreno("Humo");

        // The seed type is stored and estadoTerreno set to 3 before plantarSemilla and
        // plantaCreciendo run, so both calls run with those fields already set.
        tipoSemillaPlantada = tipoSemilla;
        estadoTerreno = 3;
        plantarSemilla(tipoSemilla);
        plantaCreciendo();
        // Only a fertilizanteTerreno value of exactly 1 resets DIASDECRECIMIENTO to 0. Any other
        // value leaves that counter as it was before sowing.
        if (fertilizanteTerreno == 1)
        {
            DIASDECRECIMIENTO = 0;
        }
        // The days needed to reap and to ripen fruit are taken from VariablesGlobales each time
        // the square is sown.
        DIASNECESARIOSPARASEGAR =  VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA;
        DIASNECESARIOSPARAMADURARFRUTO = VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO;
        // The planting day and the last growth day both get the current DIAGAME, so they are equal
        // right after sowing.
        DIADEPLANTACION = VariablesGlobales.DIAGAME;
        DIAULTIMODECRECIMIENTO = VariablesGlobales.DIAGAME;



    }
}
