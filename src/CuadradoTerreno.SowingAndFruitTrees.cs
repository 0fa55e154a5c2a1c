using UnityEngine;

public partial class CuadradoTerreno : MonoBehaviour
{
    public void sembrarTerreno(uint tipoSemilla, uint diasnecesariosparamadurar, uint diasnecesariosparamadurarfruto){

        // A locked plot ignores the call entirely, so no seed is taken and no sound is played.
        if (bloqueado){
            return;
        }
        bool puedeplantarestasemilla = moduloscomunes.SePuedePlantarEstaSemilla(tipoSemilla);
        if (ESUNHIBERNADERO){
            if (!puedeplantarestasemilla){
                Debug.Log("puedes plantar esta semilla fuera de estación porque es un hibernadero");
            }
            puedeplantarestasemilla = true;
        }

        // An out-of-season seed returns here before any state changes or any seed is removed.
        if (!puedeplantarestasemilla){
            moduloscomunes.MuestraMensajeInfoSemillaFueradeTemporada();
            moduloscomunes.PlaySoundFailed();
            return;
        }
        Debug.Log("1");
        StartCoroutine(bloquearCuadradoTerreno(1.5f));

        ThirdPersonCharacter.protagonista.transform.LookAt(centro.transform);//con la animacion en libre no funciona el lookat
        // This keeps the state from before it is overwritten with 3, and it is updated again below
        // if the soil was already watered.
        ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = estadoTerreno;//lo guardo por si puede seguir sembrando luego
        estadoTerreno = 3;
        tipoSemillaPlantada = tipoSemilla;
        Debug.Log("2");
        plantarSemilla(tipoSemillaPlantada);//la instancio,la posiciono y todo
        plantaCreciendo();
        Debug.Log("3");

        ThirdPersonCharacter.protagonista.GetComponent<Animator>().SetTrigger("sembrar");

        StartCoroutine(ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().DesactivaAnimatorSembrar());
        // Watering is detected only by the material name containing "Regado", so renaming that
        // material changes the resulting state.
        if (aradorendered.sharedMaterial.name.Contains("Regado")){
            estadoTerreno = 4;
            ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = estadoTerreno;
            Debug.Log("Has plantado en un terreno que ya estaba regado y no hace falta que lo riegues de nuevo");
        }else{
            Debug.Log("Has plantado en un terreno que no estaba regado");
        }
        if (!VariablesGlobales.SEMILLAMISTERIOSASELECCIONADA){
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(tipoSemilla, 1);
        }else{
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(12, 1);//12 es la id de las semillas misteriosas
        }
        Debug.Log("has sembrado el terreno con semilla " + tipoSemilla);
        //se pueden plantar o no depende de si es temporada segun el tipo de semilla
        // si puedes plantar pierdes una semilla de tu inventario

        if (fertilizanteTerreno == 1){
            DIASDECRECIMIENTO = 0;//en funcion de si le has puesto fertilizante no ha de crecer mas
        }
        DIASNECESARIOSPARASEGAR = VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA;
        DIASNECESARIOSPARAMADURARFRUTO = VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO;

        // CreaUnaFruta measures tree age from this day.
        DIADEPLANTACION = VariablesGlobales.DIAGAME;//guardo el dia en que he plantado la semilla en este terreno que es el paso del tiempo en dias;
        DIAULTIMODECRECIMIENTO = VariablesGlobales.DIAGAME;//guardo el dia en que he plantado el ultimo crecimiento de la plantaen este terreno que es el paso del tiempo en dias;
        if (centro != null){
            centro.GetComponent<IconoFertilizante>().ActualizaIcono();
        }

        moduloscomunes.IntentaCumplirTaskenMisionInicial("Plant");
        moduloscomunes.CompruebaSiRecibesGusanos();
    }


    public void MuestraFrutosArbol(){
        if (fruto1 != null){
            fruto1.SetActive(true);
        }
        if (fruto2 != null){
            fruto2.SetActive(true);
        }
        if (fruto3 != null){
            fruto3.SetActive(true);
        }
        if (fruto4 != null){
            fruto4.SetActive(true);
        }
        if (fruto5 != null){
            fruto5.SetActive(true);
        }
        if (fruto6 != null){
            fruto6.SetActive(true);
        }
    }
    public void OcultaFrutosArbol(){
        if (fruto1 != null){
            fruto1.SetActive(false);
        }
        if (fruto2 != null){
            fruto2.SetActive(false);
        }
        if (fruto3 != null){
            fruto3.SetActive(false);
        }
        if (fruto4 != null){
            fruto4.SetActive(false);
        }
        if (fruto5 != null){
            fruto5.SetActive(false);
        }
        if (fruto6 != null){
            fruto6.SetActive(false);
        }
    }

    public Transform FindDeepChild (GameObject miobjeto, string nombrechild)
    {
        // GetComponentsInChildren includes the root itself and skips inactive objects by default,
        // so fruits hidden by OcultaFrutosArbol are not found. The first name match wins.
        Transform[] childs = miobjeto.transform.GetComponentsInChildren<Transform> ();
        foreach (Transform trans in childs) {
            if (trans.name == nombrechild) {
                return trans;
            }
        }
        return null;
    }

    public void InicializaArbolFrutal(){

        estadoTerreno = 4;

        ESUNARBOLFRUTAL = true;
        if (ESUNARBOLFRUTAL){
            // A fruit field is only assigned when the child exists, so a missing child leaves its
            // previous value in place.
            if (FindDeepChild(vegetal1, "fruto1") != null){
                fruto1 = FindDeepChild(vegetal1, "fruto1").gameObject;
            }
            if (FindDeepChild(vegetal1, "fruto2") != null){
                fruto2 = FindDeepChild(vegetal1, "fruto2").gameObject;
            }
            if (FindDeepChild(vegetal1, "fruto3") != null){
                fruto3 = FindDeepChild(vegetal1, "fruto3").gameObject;
            }
            if (FindDeepChild(vegetal1, "fruto4") != null){
                fruto4 = FindDeepChild(vegetal1, "fruto4").gameObject;
            }
            if (FindDeepChild(vegetal1, "fruto5") != null){
                fruto5 = FindDeepChild(vegetal1, "fruto5").gameObject;
            }
            if (FindDeepChild(vegetal1, "fruto6") != null){
                fruto6 = FindDeepChild(vegetal1, "fruto6").gameObject;
            }
            // madurezFruto is left unchanged when the tree is not grown.
            if (ARBOLFRUTALCRECIDO){
                madurezFruto = 1;//frutos al 100
            }

            OcultaPlantas();//los arboles frutales no tienen tallo y planta como en los demas cultivos

        }        
    }

    public void CreaUnaFruta(){

        // This resets the global that sembrarTerreno copies into DIASNECESARIOSPARAMADURARFRUTO,
        // so a later sowing copies 0 unless something sets it again.
        VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO = 0; //es para que no metamos varios arboles juntos

        int diasvidaarbol = VariablesGlobales.DIAGAME - DIADEPLANTACION;
        // Integer division by 112 plus one gives the fruit count: 0 to 111 days of age gives 1,
        // 112 to 223 gives 2, and 336 or more is capped at 4. A negative age of -112 or below
        // gives 0 fruits.
        int numerodecreacionesivar = diasvidaarbol / 112;//siempre se produce una y cada 112 dias de vida una mas
        numerodecreacionesivar += 1;
        if (numerodecreacionesivar > 4){
            numerodecreacionesivar = 4;//como maximo produce 4 frutos
        }
        Debug.Log("Arbol de " + diasvidaarbol + " produce " + numerodecreacionesivar + " frutas");
        for (int i = 0; i < numerodecreacionesivar; i++){
            Devdog.InventoryPro.InventoryItemBase miitem;
            miitem = Instantiate(fruta);

            // The int overload of Random.Range excludes its upper bound, so 0 to 5 maps onto the
            // six cases. Several fruits can land on the same point.
            switch (Random.Range(0, 6)){
                case 0:
                    miitem.transform.position = pos1.transform.position + Vector3.up * 2;
                    break;
                case 1:
                    miitem.transform.position = pos2.transform.position + Vector3.up * 2;
                    break;
                case 2:
                    miitem.transform.position = pos3.transform.position + Vector3.up * 2;
                    break;
                case 3:
                    miitem.transform.position = pos4.transform.position + Vector3.up * 2;
                    break;
                case 4:
                    miitem.transform.position = pos5.transform.position + Vector3.up * 2;
                    break;
                case 5:
                    miitem.transform.position = pos6.transform.position + Vector3.up * 2;
                    break;                                                           
            }
        }


    }

}
