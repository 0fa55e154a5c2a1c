/*
 * Drives a male character editor. Start saves the original local positions of every moustache, eye
 * and eyebrow variant and the two eyebrow pivot rotations, hides every part, then shows variant 0
 * of each category. Each category keeps its visible part in a single-object field such as cabello
 * or ojoI, and cycled parts also keep an index; the next and previous methods swap the visible
 * variant and carry its colour over, and the colour methods paint the visible part from the
 * clicked UI swatch. Position and rotation tweaks move the visible part and keep a step counter
 * per adjustment, bounded by TOPEMOVIMIENTOS. CreaPersonajeAleatorio rebuilds the face at random,
 * putting parts back at their saved positions before applying random offsets, and writes the
 * chosen indices and offsets into the same fields the buttons use. Start must run before any other
 * call, since it fills the saved positions and the visible-part fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.UI;
using Devdog.General;
using UnityEngine.EventSystems;


public class EditordePersonajeMALE : MonoBehaviour {
    /// <summary>
    /// Each array holds the interchangeable variants of one part; Start shows element 0 of every
    /// array, so each needs at least one element.
    /// </summary>
    public GameObject[] cuerpos;
    public GameObject[] caras;
    public GameObject[] cabellos;
    public GameObject[] bigotes;
    public GameObject[] barbas;
    /// <summary>
    /// Left and right eye arrays are parallel: one index selects both sides, so ojosD must be at
    /// least as long as ojosI, because OcultaPartes and the eye methods index it by ojosI's length.
    /// </summary>
    public GameObject[] ojosI;
    public GameObject[] ojosD;
    /// <summary>
    /// Left and right eyebrow arrays are parallel in the same way, with cejasD indexed by cejasI's
    /// length.
    /// </summary>
    public GameObject[] cejasI;
    public GameObject[] cejasD;
    public GameObject[] sombreros;
    public GameObject[] gafas;
    /// <summary>
    /// The visible variant of each category; the colour and movement methods act on these, and the
    /// cycling methods read their colour before replacing them.
    /// </summary>
    public GameObject cuerpo;
    public GameObject cara;
    public GameObject cabello;
    public GameObject bigote;
    public GameObject barba;
    public GameObject ojoI;
    public GameObject ojoD;
    public GameObject cejaI;
    public GameObject cejaD;
    public GameObject sombrero;
    public GameObject gafa;
    /// <summary>
    /// Pivots the eyebrows turn around; RotaCejas and CreaPersonajeAleatorio rotate these, not the
    /// eyebrow objects themselves.
    /// </summary>
    public GameObject EJEcejaI;
    public GameObject EJEcejaD;
    /// <summary>
    /// Local positions saved in Start, one per variant, so randomising can put a part back before
    /// offsetting it instead of stacking offsets on earlier ones.
    /// </summary>
    private Vector3[] POScejasI;
    private Vector3[] POScejasD;
    /// <summary>
    /// Pivot rotations saved in Start for the same reset before random rotation.
    /// </summary>
    private Quaternion ROTEJEcejaI;
    private Quaternion ROTEJEcejaD;
    private Vector3[] POSbigotes;
    private Vector3[] POSojosI;
    private Vector3[] POSojosD;
    /// <summary>
    /// Indices start at 0 to match the parts Start activates; CreaPersonajeAleatorio stores the
    /// moustache, eye and brow indices it draws, so cycling after randomising steps from those.
    /// </summary>
    private int IDcaras = 0;
    private int IDcabellos = 0;
    private int IDbigotes = 0;
    private int IDbarbas = 0;
    private int IDojos = 0;
    private int IDcejas = 0;
    private int IDsombreros = 0;
    private int IDgafas = 0;
    /// <summary>
    /// Scratch index shared by all cycling methods, holding the variant to hide after the new one
    /// is shown.
    /// </summary>
    private int oldID;
    /// <summary>
    /// Signed step counters, one per adjustment, kept between -TOPEMOVIMIENTOS and TOPEMOVIMIENTOS;
    /// they count accepted calls, not distance, since each call moves by whatever amount it is
    /// given.
    /// </summary>
    private int TOPbigote = 0;
    private int TOPbarba = 0;
    private int TOPojos = 0;
    private int TOPSEPARACIONojos = 0;
    private int TOPcejas = 0;
    private int TOPSEPARACIONcejas = 0;
    private int TOPROTACIONcejas = 0;
    /// <summary>
    /// Limit for every step counter: with 5, the buttons can take a counter anywhere from -5 to 5,
    /// eleven positions.
    /// </summary>
    private int TOPEMOVIMIENTOS = 5;

    public GameObject POSITION1;
    public GameObject POSITION2;
    public GameObject PROTAGONISTA;


    /// <summary>
    /// Turns the protagonist 5 degrees about its local Y axis; RotaDerecha turns the same amount
    /// the other way.
    /// </summary>
    public void RotaIzquierda(GameObject buttonGameObject = null)
    {
        PROTAGONISTA.transform.Rotate(0f, 5f, 0f);
    }

    public void RotaDerecha(GameObject buttonGameObject = null)
    {
        PROTAGONISTA.transform.Rotate(0f, -5f, 0f);
    }

    void Start() {
        // Hiding everything first leaves only the variant-0 parts shown below visible, whatever
        // was enabled in the scene.
        OcultaPartes();
        POScejasI = new Vector3[cejasI.Length];
        POScejasD = new Vector3[cejasD.Length];
        // Rest positions are read before anything moves, since every later Translate changes
        // localPosition for good.
        for (int i = 0; i < cejasI.Length; i++) POScejasI[i] = cejasI[i].transform.localPosition;
        for (int i = 0; i < cejasD.Length; i++) POScejasD[i] = cejasD[i].transform.localPosition;
        ROTEJEcejaI = EJEcejaI.transform.localRotation;
        ROTEJEcejaD = EJEcejaD.transform.localRotation;
        POSbigotes = new Vector3[bigotes.Length];
        POSojosI = new Vector3[ojosI.Length];
        POSojosD = new Vector3[ojosD.Length];
        for (int i = 0; i < bigotes.Length; i++) POSbigotes[i] = bigotes[i].transform.localPosition;
        for (int i = 0; i < ojosI.Length; i++) POSojosI[i] = ojosI[i].transform.localPosition;
        for (int i = 0; i < ojosD.Length; i++) POSojosD[i] = ojosD[i].transform.localPosition;
        //cuerpo
        cuerpo = cuerpos[0];
        cuerpo.SetActive(true);
        //cabeza
        cara = caras[0];
        cara.SetActive(true);
        //cabello
        cabello = cabellos[0];
        cabello.SetActive(true);
        //bigote
        bigote = bigotes[0];
        bigote.SetActive(true);
        //barba
        barba = barbas[0];
        barba.SetActive(true);
        //ojos
        ojoI = ojosI[0];
        ojoI.SetActive(true);
        ojoD = ojosD[0];
        ojoD.SetActive(true);
        //cejas
        cejaI = cejasI[0];
        cejaI.SetActive(true);
        cejaD = cejasD[0];
        cejaD.SetActive(true);
        //sombrero
        sombrero = sombreros[0];
        sombrero.SetActive(true);
        //gafa
        gafa = gafas[0];
        gafa.SetActive(true);
    }

    /// <summary>
    /// Moves the main camera to POSITION1's world position; only the position changes, so the
    /// camera keeps its current rotation.
    /// </summary>
    public void CamaraCuerpo()
    {
        Camera.main.transform.position = POSITION1.transform.position;
    }

    /// <summary>
    /// Same for POSITION2, again leaving the rotation as it is.
    /// </summary>
    public void CamaraCara()
    {
        Camera.main.transform.position = POSITION2.transform.position;
    }

    /// <summary>
    /// Turns the protagonist about its local Y axis by rotacion degrees; RotaIzquierda and
    /// RotaDerecha do this with 5 and -5.
    /// </summary>
    public void CamaraRota(float rotacion)
    {
        PROTAGONISTA.transform.Rotate(0f, rotacion, 0f);
    }

    /// <summary>
    /// Body, face and hair stay at variant 0, while moustache, beard, eyes, eyebrows, hat and
    /// glasses are drawn at random; hair, moustache, beard and eyebrows share one random colour,
    /// and the eyes get a second one.
    /// </summary>
    public void CreaPersonajeAleatorio()
    {
        OcultaPartes();
        //cuerpo
        cuerpo = cuerpos[0];
        cuerpo.SetActive(true);
        //cabeza
        cara = caras[0];
        cara.SetActive(true);
        // The float overload of Random.Range includes both ends, so each channel lies between 0
        // and 1.
        float r = Random.Range(0f, 1f);
        float g = Random.Range(0f, 1f);
        float b = Random.Range(0f, 1f);
        Color rgb = new Color(r, g, b);
        //cabello
        cabello = cabellos[0];
        cabello.SetActive(true);
        // Reading .material gives this renderer its own material instance, so the colour change
        // affects only this part.
        cabello.GetComponent<Renderer>().material.color = rgb;
        //bigote
        int idbigote = Random.Range(0, bigotes.Length);
        bigote = bigotes[idbigote];
        IDbigotes = idbigote;
        bigote.SetActive(true);
        bigote.GetComponent<Renderer>().material.color = rgb;
        // Going back to the saved position first keeps repeated randomising from piling offsets
        // onto each other.
        bigote.transform.localPosition = POSbigotes[idbigote];
        // Integer range again excludes the top, giving -5 to 4. The part moves that many steps of
        // 0.003 from its stored position, for example 3 * 0.003 = 0.009, and the counter keeps
        // the drawn value, so the buttons' limits still hold.
        TOPbigote = Random.Range(-TOPEMOVIMIENTOS, TOPEMOVIMIENTOS);
        bigote.transform.Translate(Vector3.up * TOPbigote * 0.003f);
        //barba
        int idbarba = Random.Range(0, barbas.Length);
        barba = barbas[idbarba];
        barba.SetActive(true);
        barba.GetComponent<Renderer>().material.color = rgb;
        //ojos
        int idojos = Random.Range(0, ojosI.Length);
        ojoI = ojosI[idojos];
        IDojos = idojos;
        ojoI.SetActive(true);
        ojoD = ojosD[idojos];
        ojoD.SetActive(true);
        // Both eyes go back to their saved positions, then get a vertical offset and a separation
        // offset. With TOPSEPARACIONojos = 2, the left eye moves 0.006 along its local left and
        // the right eye 0.006 along its local right; a negative value moves them the opposite way.
        ojoI.transform.localPosition = POSojosI[idojos];
        ojoD.transform.localPosition = POSojosD[idojos];
        TOPojos = Random.Range(-TOPEMOVIMIENTOS, TOPEMOVIMIENTOS);
        ojoI.transform.Translate(Vector3.up * TOPojos * 0.003f);
        ojoD.transform.Translate(Vector3.up * TOPojos * 0.003f);
        TOPSEPARACIONojos = Random.Range(-TOPEMOVIMIENTOS, TOPEMOVIMIENTOS);
        ojoI.transform.Translate(Vector3.left * TOPSEPARACIONojos * 0.003f);
        ojoD.transform.Translate(Vector3.right * TOPSEPARACIONojos * 0.003f);
        r = Random.Range(0f, 1f);
        g = Random.Range(0f, 1f);
        b = Random.Range(0f, 1f);
        // A second colour, drawn independently of the hair colour, for the eyes.
        Color rgbojos = new Color(r, g, b);
        ojoI.GetComponent<Renderer>().material.color = rgbojos;
        ojoD.GetComponent<Renderer>().material.color = rgbojos;
        //cejas
        int idcejas = Random.Range(0, cejasI.Length);
        cejaI = cejasI[idcejas];
        IDcejas = idcejas;
        cejaI.SetActive(true);
        cejaD = cejasD[idcejas];
        cejaD.SetActive(true);
        cejaI.GetComponent<Renderer>().material.color = rgb;
        cejaD.GetComponent<Renderer>().material.color = rgb;
        // Positions and pivot rotations come back from the values saved in Start before the
        // offsets below.
        cejaI.transform.localPosition = POScejasI[idcejas];
        cejaD.transform.localPosition = POScejasD[idcejas];
        EJEcejaI.transform.localRotation = ROTEJEcejaI;
        EJEcejaD.transform.localRotation = ROTEJEcejaD;
        TOPcejas = Random.Range(-TOPEMOVIMIENTOS, TOPEMOVIMIENTOS);
        cejaI.transform.Translate(Vector3.up * TOPcejas * 0.003f);
        cejaD.transform.Translate(Vector3.up * TOPcejas * 0.003f);
        TOPSEPARACIONcejas = Random.Range(-TOPEMOVIMIENTOS, TOPEMOVIMIENTOS);
        cejaI.transform.Translate(Vector3.left * TOPSEPARACIONcejas * 0.003f);
        cejaD.transform.Translate(Vector3.right * TOPSEPARACIONcejas * 0.003f);
        // Each rotation step is 5 degrees about the world Z axis, mirrored between sides: with 3,
        // the left pivot turns 15 degrees about forward and the right one 15 degrees about back,
        // which is -15 about forward.
        TOPROTACIONcejas = Random.Range(-TOPEMOVIMIENTOS, TOPEMOVIMIENTOS);
        EJEcejaI.transform.Rotate(Vector3.forward * TOPROTACIONcejas * 5, Space.World);
        EJEcejaD.transform.Rotate(Vector3.back * TOPROTACIONcejas * 5, Space.World);
        //sombrero
        int idsombrero = Random.Range(0, sombreros.Length);
        sombrero = sombreros[idsombrero];
        sombrero.SetActive(true);
        int idgafa = Random.Range(0, gafas.Length);
        gafa = gafas[idgafa];
        gafa.SetActive(true);
    }

    /// <summary>
    /// Deactivates every variant in every category; the paired eye and eyebrow loops index the
    /// right-hand array by the left-hand array's length.
    /// </summary>
    void OcultaPartes()
    {
        for (int i = 0; i < cuerpos.Length; i++) cuerpos[i].SetActive(false);
        for (int i = 0; i < caras.Length; i++) caras[i].SetActive(false);
        for (int i = 0; i < cabellos.Length; i++) cabellos[i].SetActive(false);
        for (int i = 0; i < bigotes.Length; i++) bigotes[i].SetActive(false);
        for (int i = 0; i < barbas.Length; i++) barbas[i].SetActive(false);
        for (int i = 0; i < ojosI.Length; i++)
        {
            ojosI[i].SetActive(false);
            ojosD[i].SetActive(false);
        }
        for (int i = 0; i < cejasI.Length; i++)
        {
            cejasI[i].SetActive(false);
            cejasD[i].SetActive(false);
        }
        for (int i = 0; i < sombreros.Length; i++) sombreros[i].SetActive(false);
        for (int i = 0; i < gafas.Length; i++) gafas[i].SetActive(false);
    }

    /// <summary>
    /// Cycles the hair forward, wrapping from the last variant to 0. The new variant is shown and
    /// coloured from cabello while cabello still points at the old part, and cabello is reassigned
    /// last; reading the colour after reassigning would copy the new part's own colour instead.
    /// </summary>
    public void ActualizaCabelloMas()
    {
        oldID = IDcabellos;
        IDcabellos++;
        if (IDcabellos == cabellos.Length) IDcabellos = 0;
        cabellos[IDcabellos].SetActive(true);
        cabellos[IDcabellos].GetComponent<Renderer>().material.color = cabello.GetComponent<Renderer>().material.color;
        cabellos[oldID].SetActive(false);
        cabello = cabellos[IDcabellos];
    }

    /// <summary>
    /// Reverse of ActualizaCabelloMas, wrapping from 0 to the last variant: with 4 variants, index
    /// 0 becomes 3.
    /// </summary>
    public void ActualizaCabelloMenos()
    {
        oldID = IDcabellos;
        IDcabellos--;
        if (IDcabellos < 0) IDcabellos = cabellos.Length - 1;
        cabellos[IDcabellos].SetActive(true);
        cabellos[IDcabellos].GetComponent<Renderer>().material.color = cabello.GetComponent<Renderer>().material.color;
        cabellos[oldID].SetActive(false);
        cabello = cabellos[IDcabellos];
    }

    /// <summary>
    /// Cycles the moustache forward in the same order as the hair: show, copy colour, hide old,
    /// reassign.
    /// </summary>
    public void ActualizaBigoteMas()
    {
        oldID = IDbigotes;
        IDbigotes++;
        if (IDbigotes == bigotes.Length) IDbigotes = 0;
        bigotes[IDbigotes].SetActive(true);
        bigotes[IDbigotes].GetComponent<Renderer>().material.color = bigote.GetComponent<Renderer>().material.color;
        bigotes[oldID].SetActive(false);
        bigote = bigotes[IDbigotes];
    }

    /// <summary>
    /// Reverse direction, wrapping from 0 to the last moustache.
    /// </summary>
    public void ActualizaBigoteMenos()
    {
        oldID = IDbigotes;
        IDbigotes--;
        if (IDbigotes < 0) IDbigotes = bigotes.Length - 1;
        bigotes[IDbigotes].SetActive(true);
        bigotes[IDbigotes].GetComponent<Renderer>().material.color = bigote.GetComponent<Renderer>().material.color;
        bigotes[oldID].SetActive(false);
        bigote = bigotes[IDbigotes];
    }

    /// <summary>
    /// Cycles both eyebrows together; both new sides take the left eyebrow's colour, read before
    /// cejaI is reassigned.
    /// </summary>
    public void ActualizaCejaMas()
    {
        oldID = IDcejas;
        IDcejas++;
        if (IDcejas == cejasI.Length) IDcejas = 0;
        cejasI[IDcejas].SetActive(true);
        cejasD[IDcejas].SetActive(true);
        cejasI[IDcejas].GetComponent<Renderer>().material.color = cejaI.GetComponent<Renderer>().material.color;
        cejasD[IDcejas].GetComponent<Renderer>().material.color = cejaI.GetComponent<Renderer>().material.color;
        cejasI[oldID].SetActive(false);
        cejasD[oldID].SetActive(false);
        cejaI = cejasI[IDcejas];
        cejaD = cejasD[IDcejas];
    }

    /// <summary>
    /// Reverse direction for both eyebrows, wrapping from 0 to the last pair.
    /// </summary>
    public void ActualizaCejaMenos()
    {
        oldID = IDcejas;
        IDcejas--;
        if (IDcejas < 0) IDcejas = cejasI.Length - 1;
        cejasI[IDcejas].SetActive(true);
        cejasD[IDcejas].SetActive(true);
        cejasI[IDcejas].GetComponent<Renderer>().material.color = cejaI.GetComponent<Renderer>().material.color;
        cejasD[IDcejas].GetComponent<Renderer>().material.color = cejaI.GetComponent<Renderer>().material.color;
        cejasI[oldID].SetActive(false);
        cejasD[oldID].SetActive(false);
        cejaI = cejasI[IDcejas];
        cejaD = cejasD[IDcejas];
    }

    /// <summary>
    /// Eyes cycle like the eyebrows, with both new sides taking the left eye's colour.
    /// </summary>
    public void ActualizaOjoMas()
    {
        oldID = IDojos;
        IDojos++;
        if (IDojos == ojosI.Length) IDojos = 0;
        ojosI[IDojos].SetActive(true);
        ojosD[IDojos].SetActive(true);
        ojosI[IDojos].GetComponent<Renderer>().material.color = ojoI.GetComponent<Renderer>().material.color;
        ojosD[IDojos].GetComponent<Renderer>().material.color = ojoI.GetComponent<Renderer>().material.color;
        ojosI[oldID].SetActive(false);
        ojosD[oldID].SetActive(false);
        ojoI = ojosI[IDojos];
        ojoD = ojosD[IDojos];
    }

    public void ActualizaOjoMenos()
    {
        oldID = IDojos;
        IDojos--;
        if (IDojos < 0) IDojos = ojosI.Length - 1;
        ojosI[IDojos].SetActive(true);
        ojosD[IDojos].SetActive(true);
        ojosI[IDojos].GetComponent<Renderer>().material.color = ojoI.GetComponent<Renderer>().material.color;
        ojosD[IDojos].GetComponent<Renderer>().material.color = ojoI.GetComponent<Renderer>().material.color;
        ojosI[oldID].SetActive(false);
        ojosD[oldID].SetActive(false);
        ojoI = ojosI[IDojos];
        ojoD = ojosD[IDojos];
    }

    /// <summary>
    /// Paints the face with the colour of the Image on the UI object the EventSystem has selected,
    /// so it is meant to be called from a click on a swatch that carries an Image; with no
    /// selection or no Image, the lookup throws.
    /// </summary>
    public void ActualizaColorCara()
    {
        cara.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
    }

    public void ActualizaColorCabello()
    {
        cabello.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
    }

    public void ActualizaColorBigote()
    {
        bigote.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
    }

    public void ActualizaColorBarba()
    {
        barba.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
    }

    /// <summary>
    /// Both eyes get the same swatch colour, read once for each side.
    /// </summary>
    public void ActualizaColorOjos()
    {
        ojoI.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
        ojoD.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
    }

    public void ActualizaColorCejas()
    {
        cejaI.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
        cejaD.GetComponent<Renderer>().material.color = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color;
    }

    /// <summary>
    /// Moves the moustache along its local up by mov only while the counter allows it: a positive
    /// mov counts up, any other value counts down, and a call at the limit does nothing. From 4
    /// with mov = 0.003, one call reaches 5 and moves 0.003, and the next call is ignored.
    /// </summary>
    public void SubeBajaBigote(float mov)
    {
        if (mov > 0)
        {
            if (TOPbigote < TOPEMOVIMIENTOS)
            {
                TOPbigote++;
                bigote.transform.Translate(Vector3.up * mov);
            }
        }
        else
        {
            if (TOPbigote > -TOPEMOVIMIENTOS)
            {
                TOPbigote--;
                bigote.transform.Translate(Vector3.up * mov);
            }
        }
    }

    /// <summary>
    /// The same bounded stepping for both eyebrows, counted in TOPcejas.
    /// </summary>
    public void SubeBajaCejas(float mov)
    {
        if (mov > 0)
        {
            if (TOPcejas < TOPEMOVIMIENTOS)
            {
                TOPcejas++;
                cejaI.transform.Translate(Vector3.up * mov);
                cejaD.transform.Translate(Vector3.up * mov);
            }

        }
        else
        {
            if (TOPcejas > -TOPEMOVIMIENTOS)
            {
                TOPcejas--;
                cejaI.transform.Translate(Vector3.up * mov);
                cejaD.transform.Translate(Vector3.up * mov);
            }
        }
    }

    /// <summary>
    /// The same bounded stepping for both eyes, counted in TOPojos.
    /// </summary>
    public void SubeBajaOjos(float mov)
    {
        if (mov > 0)
        {
            if (TOPojos < TOPEMOVIMIENTOS)
            {
                TOPojos++;
                ojoI.transform.Translate(Vector3.up * mov);
                ojoD.transform.Translate(Vector3.up * mov);
            }
        }
        else
        {
            if (TOPojos > -TOPEMOVIMIENTOS)
            {
                TOPojos--;
                ojoI.transform.Translate(Vector3.up * mov);
                ojoD.transform.Translate(Vector3.up * mov);
            }
        }
    }

    /// <summary>
    /// Moves the eyes apart or together, counted in TOPSEPARACIONojos: the left eye moves along its
    /// local left and the right eye along its local right by mov, so a negative mov reverses both.
    /// </summary>
    public void SeparaJuntaOjos(float mov)
    {
        if (mov > 0)
        {
            if (TOPSEPARACIONojos < TOPEMOVIMIENTOS)
            {
                TOPSEPARACIONojos++;
                ojoI.transform.Translate(Vector3.left * mov);
                ojoD.transform.Translate(Vector3.right * mov);
            }
        }
        else
        {
            if (TOPSEPARACIONojos > -TOPEMOVIMIENTOS)
            {
                TOPSEPARACIONojos--;
                ojoI.transform.Translate(Vector3.left * mov);
                ojoD.transform.Translate(Vector3.right * mov);
            }
        }
    }

    /// <summary>
    /// The same mirrored separation for the eyebrows, counted in TOPSEPARACIONcejas.
    /// </summary>
    public void SeparaJuntaCejas(float mov)
    {
        if (mov > 0)
        {
            if (TOPSEPARACIONcejas < TOPEMOVIMIENTOS)
            {
                TOPSEPARACIONcejas++;
                cejaI.transform.Translate(Vector3.left * mov);
                cejaD.transform.Translate(Vector3.right * mov);
            }
        }
        else
        {
            if (TOPSEPARACIONcejas > -TOPEMOVIMIENTOS)
            {
                TOPSEPARACIONcejas--;
                cejaI.transform.Translate(Vector3.left * mov);
                cejaD.transform.Translate(Vector3.right * mov);
            }
        }
    }

    /// <summary>
    /// Turns the eyebrow pivots by mov degrees about world Z, mirrored as in
    /// CreaPersonajeAleatorio; the counter limits the number of steps, not the total angle.
    /// </summary>
    public void RotaCejas(float mov)
    {
        if (mov > 0)
        {
            if (TOPROTACIONcejas < TOPEMOVIMIENTOS)
            {
                TOPROTACIONcejas++;
                EJEcejaI.transform.Rotate(Vector3.forward * mov, Space.World);
                EJEcejaD.transform.Rotate(Vector3.back * mov, Space.World);
            }
        }
        else
        {
            if (TOPROTACIONcejas > -TOPEMOVIMIENTOS)
            {
                TOPROTACIONcejas--;
                EJEcejaI.transform.Rotate(Vector3.forward * mov, Space.World);
                EJEcejaD.transform.Rotate(Vector3.back * mov, Space.World);
            }
        }
    }



}
