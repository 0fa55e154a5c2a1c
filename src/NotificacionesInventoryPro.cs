using Devdog.General;
using Devdog.InventoryPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds Inventory Pro notice messages ahead of use, so later calls skip the setup cost.
/// </summary>
public class NotificacionesInventoryPro : MonoBehaviour
{

    //CREAR NOTIFICACIONES PRESCRITAS PARA QUE AL LLAMARLAS DESDE CUALQUER LUGAR SE HAGAN EN 1 MILISEGUNDO (AHORRANDONOS TODO EL PROCESO DE NOTIFICACIONPERSONALIZADA )
    //Y PODAMOS TENER POR EJ DISPONIBLE EL TEXTO DE "esta cosecha todavia no está lista" LAS 24 HORAS LISTO PARA CUANDO SE LLAME



    void Start()
    {

        StartCoroutine(carganotif());

    }


    IEnumerator carganotif()
    {

        // The delay lets other scripts' Start run before any notice object is created.
        yield return new WaitForSeconds(1.5f);

        Debug.Log("notificaciones personalizadas cargadas");

        Color colorrojito;
        // If parsing fails, the out color is left at its default, and later messages use that
        // color.
        ColorUtility.TryParseHtmlString("#d9534f", out colorrojito);

        // The objects are not kept. Order and duration only matter inside the notice system's own
        // handling of new messages.
        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, colorrojito);

        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.white);

        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, colorrojito);

        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.blue);

        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.yellow);

        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, colorrojito);

        new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, colorrojito);

        new InventoryNoticeMessage("", "", NoticeDuration.SuperExtraLong, colorrojito);

        new InventoryNoticeMessage("", "", NoticeDuration.SuperExtraLong, Color.black);

        Debug.Log("notificaciones personalizadas cargadas con exito");

    }


}
