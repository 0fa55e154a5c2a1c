/*
 * Builds a scrolling list of NPC affinity cards, one for each non-null entry of
 * VariablesGlobales.NPCs, and fills five gift collections for a chosen NPC.
 * ActualizaListadoAfinidad clears the old entries and creates new ones, then a short coroutine
 * reselects the remembered entry by name when a controller is active. AddNPCINFOregalos parses
 * comma-separated item IDs into each collection and hides the slots left over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Devdog.InventoryPro;
using Devdog.General.UI;

public class ActualizaListadoAfinidadNPC : MonoBehaviour
{

    public GameObject AfinityPrefab;

    public RectTransform container;
    public ScrollRect scrollRect;
    Selectable selectedElement;

    public Text Textoname2;
    public Image ImagenNPC2;

    public Text t1;
    public Text t2;
    public Text t3;
    public Text t4;
    public Text t5;

    /// <summary>
    /// Obj holds the most recently created entry; Objanterior is set to the previous value of Obj
    /// before each new one is added.
    /// </summary>
    private GameObject Obj;
    private GameObject Objanterior;

    public ItemCollectionBase coleccionLeEncantan;
    public ItemCollectionBase coleccionLeGustan;
    public ItemCollectionBase coleccionNoleGustan;
    public ItemCollectionBase coleccionLoOdia;
    public ItemCollectionBase coleccionOtros;

    public UIWindow WindowLeEncantan;
    public UIWindow WindowLeGustan;
    public UIWindow WindowNoleGustan;
    public UIWindow WindowLoOdia;
    public UIWindow WindowOtros;

    public GameObject ContenedorLeEncantan;
    public GameObject ContenedorLeGustan;
    public GameObject ContenedorNoleGustan;
    public GameObject ContenedorLoOdia;
    public GameObject ContenedorOtros;

    public GameObject botonclose;


    public void ActualizaListadoAfinidad()
    {
        // Destroy takes effect at the end of the frame, so the old entries still exist while the
        // new ones are being created.
        CleanNPCINFO();
        CreaListadoNPCparaAfinidad();
        StartCoroutine(SelectNPCparaAfinidad());
    }

    private IEnumerator SelectNPCparaAfinidad()
    {
        // The short wait lets the destroyed entries disappear, so the lookup by name only finds
        // the new ones.
        yield return new WaitForSeconds(0.01f);
        // The selection is skipped when no name is remembered or when no controller is active.
        if (VariablesGlobales.selectedElementAffinity != "" && VariablesGlobales.CONTROLLERACTIVADO)
        {
            EventSystem.current.SetSelectedGameObject(GetSelectedElementAffinity());//primer elemento seleccionado
            Debug.Log("seleccion "+ VariablesGlobales.selectedElementAffinity);
        }
        else
            Debug.Log("VariablesGlobales.selectedElementAffinity es nulo o juegas en PC");
    }

    public GameObject GetSelectedElementAffinity()
    {
        // Returns the first child whose name matches, or null, which clears the selection.
        foreach (Transform child in container.transform)
        {
            if (child.name == VariablesGlobales.selectedElementAffinity)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    public void OcultaoMuestraBotonClose()
    {
        if (VariablesGlobales.CONTROLLERACTIVADO)
            botonclose.SetActive(false);
        else
            botonclose.SetActive(true);
    }

    private void CreaListadoNPCparaAfinidad()
    {
        // i is the NPC slot; null slots are skipped, so the slot numbers in the names can have
        // gaps.
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if (VariablesGlobales.NPCs[i] != null)
            {

                Objanterior = Obj;//Actualizamos el GameObject que reemplazaremos con el siguiente
                
                AddNPCINFO(VariablesGlobales.NPCs[i],i);
            }
        }
    }

    public void CleanNPCINFO()
    {
        foreach (Transform child in container.transform)
            Destroy(child.gameObject);
    }

    public virtual void AddNPCINFO(GameObject NPC,int indice)
    {
        Debug.Log("crea registro NPC en menu afinidad " + NPC.name);

        bool atBottom = false;
        // The list counts as scrolled to the bottom when the scrollbar value is under 0.05; it is
        // snapped back there after the add.
        if (scrollRect != null && scrollRect.verticalScrollbar != null && scrollRect.verticalScrollbar.value < 0.05f)
            atBottom = true;

        GameObject registroLog = Instantiate(AfinityPrefab) as GameObject;
        string micadena="";
        // The slot is zero-padded to two digits, so 7 becomes "07" and 12 stays "12"; 100 or more
        // gives three digits.
        if (indice < 10)
            micadena = "0" + indice.ToString();
        else
            micadena = indice.ToString();
        // The name is the padded slot, then the clone's name, then the NPC name;
        // GetSelectedElementAffinity matches the remembered value against this name.
        registroLog.name = micadena + registroLog.name + NPC.name;
        registroLog.transform.SetParent(container);
        // Each new entry goes first among its siblings, so the highest slot ends up at the top of
        // the list.
        registroLog.transform.SetSiblingIndex(0);
        registroLog.transform.localPosition = Vector3.zero;
        registroLog.transform.localRotation = Quaternion.identity;
        registroLog.transform.localScale = Vector3.one;
        
        // Reset to the end of the list
        RectTransform myRectPosition = GetComponent<RectTransform>();
        if (myRectPosition != null)
            myRectPosition.anchoredPosition = new Vector2(0, -200);

        Obj = registroLog.gameObject;

        if (atBottom)
            scrollRect.verticalNormalizedPosition = 0f;

        registroLog.GetComponent<AffinittyTarjeta>().ActualizaAffinityTarjeta(NPC);

        // While no name is remembered, every new entry is selected in turn, so the last one
        // created, the top one, ends up selected and stored in NPCseleccionadoScroll.
        if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO && VariablesGlobales.selectedElementAffinity == "")//si ya hay uno seleccionado o el juegas con ratón y teclado
        { 
            EventSystem.current.SetSelectedGameObject(registroLog);//selecciona el item
            VariablesGlobales.NPCseleccionadoScroll = registroLog;
        }
    }


    public void SeleccionaNPCencurso()
    {
        Debug.Log("llega a SeleccionaNPCencurso VariablesGlobales.selectedElementAffinity" + VariablesGlobales.selectedElementAffinity);
        if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO)//si ya hay uno seleccionado o el juegas con ratón y teclado
        {
            EventSystem.current.SetSelectedGameObject(GetSelectedElementAffinity());//selecciona el item
        }
    }

    public void SubealIniciodelaLista()
    {
        // Reset to the end of the list
        RectTransform myRectPosition = GetComponent<RectTransform>();
        if (myRectPosition != null)
            myRectPosition.anchoredPosition = new Vector2(0, -200);

    }

    /// <summary>
    /// Each of the five groups runs the same way: reactivate every slot, fill the collection, then
    /// hide the slots beyond the item count. The reactivation is needed because an NPC shown
    /// earlier may have hidden some slots.
    /// </summary>
    public virtual void AddNPCINFOregalos(GameObject NPC)
    {
        int ytoflt=0;
        int marcador = 0;


        WindowLeEncantan.Show();
        WindowLeGustan.Show();
        WindowNoleGustan.Show();
        WindowLoOdia.Show();
        WindowOtros.Show();

        
        foreach (Transform child in ContenedorLeEncantan.transform)
        {
            child.gameObject.SetActive(true);
        }
        // For example, 3 IDs across 8 slots leave children 0–2 active and hide children 3–7.
        ytoflt= RellenaColecciondeRegalos(coleccionLeEncantan, NPC.GetComponent<NPC>().ITEMSqueleencantan);
        marcador = 0;//variable contadora
        foreach (Transform child in ContenedorLeEncantan.transform)
        {
            if (marcador >= ytoflt)
                child.gameObject.SetActive(false);
            marcador = marcador + 1;
        }


        foreach (Transform child in ContenedorLeGustan.transform)
        {
            child.gameObject.SetActive(true);
        }
        ytoflt = RellenaColecciondeRegalos(coleccionLeGustan, NPC.GetComponent<NPC>().ITEMSquetegustan);
        marcador = 0;//variable contadora
        foreach (Transform child in ContenedorLeGustan.transform)
        {
            if (marcador >= ytoflt)
                child.gameObject.SetActive(false);
            marcador = marcador + 1;
        }

        foreach (Transform child in ContenedorNoleGustan.transform)
        {
            child.gameObject.SetActive(true);
        }
        ytoflt = RellenaColecciondeRegalos(coleccionNoleGustan, NPC.GetComponent<NPC>().ITEMSquenolegustan);
        marcador = 0;//variable contadora
        foreach (Transform child in ContenedorNoleGustan.transform)
        {
            if (marcador >= ytoflt)
                child.gameObject.SetActive(false);
            marcador = marcador + 1;
        }
        foreach (Transform child in ContenedorLoOdia.transform)
        {
            child.gameObject.SetActive(true);
        }
        ytoflt = RellenaColecciondeRegalos(coleccionLoOdia, NPC.GetComponent<NPC>().ITEMSqueodias);
        marcador = 0;//variable contadora
        foreach (Transform child in ContenedorLoOdia.transform)
        {
            if (marcador >= ytoflt)
                child.gameObject.SetActive(false);
            marcador = marcador + 1;
        }
        foreach (Transform child in ContenedorOtros.transform)
        {
            child.gameObject.SetActive(true);
        }
        ytoflt = RellenaColecciondeRegalos(coleccionOtros, NPC.GetComponent<NPC>().ITEMSotros);
        marcador = 0;//variable contadora
        foreach (Transform child in ContenedorOtros.transform)
        {
            if (marcador >= ytoflt)
                child.gameObject.SetActive(false);
            marcador = marcador + 1;
        }


    }

    public int RellenaColecciondeRegalos(ItemCollectionBase micoleccion, string texto)
    {

        // The collection is emptied before the null check, so null text leaves it empty, returns 0
        // and hides every slot.
        micoleccion.Clear(true);//borramos lo que tenga la colección
        
        if (texto == null)
        {
            return 0;
        }
        //recorremos el string del idItem para añadir a la colección, un bucle para crear y sin crear para contar
        int yto=  RellenaColeccion(false, micoleccion, texto);
        Debug.Log("total coleccion: " + yto);

        RellenaColeccion(true, micoleccion, texto);

        return yto;
    }

    /// <summary>
    /// Characters are gathered until a comma, and each non-empty piece counts as one ID, so
    /// "12,5,,40" gives 3 IDs (12, 5 and 40). Empty pieces from doubled, leading or trailing commas
    /// are skipped, while a non-numeric piece makes UInt32.Parse throw.
    /// </summary>
    public int RellenaColeccion(bool CreaItem, ItemCollectionBase micoleccion, string texto)
    {
        int contadorcaracteresitem = 0;
        int contadortexto = 0;
        int toflt = 0;
        toflt = texto.Length;
        Debug.Log("longitud texto item: " + toflt + " - " + texto);
        if (toflt != 0)
        {
            while (contadortexto < toflt)
            {
                bool flag = false;
                string varidItem = null;
                string caracter = ",";
                while (!flag && contadortexto < toflt)
                {
                    if (texto[contadortexto] != caracter[0])//compara si el caracter es char si son iguales dll porque no terminas
                    {
                        varidItem = varidItem + texto[contadortexto].ToString();

                        Debug.Log("indiceitem: " + varidItem);
                    }
                    else
                    {
                        flag = true;
                    }
                    contadortexto = contadortexto + 1;
                }
                if (varidItem != null)
                {
                    contadorcaracteresitem = contadorcaracteresitem + 1;
                    if (CreaItem)//Creamos el item
                    {
                        Debug.Log("OK indiceitem: " + varidItem);
                        // Each ID is added with a quantity of 1.
                        micoleccion.AddItembyID(micoleccion, System.UInt32.Parse(varidItem),1);
                    }

                }

            }
        }
        return contadorcaracteresitem;
    }
}
