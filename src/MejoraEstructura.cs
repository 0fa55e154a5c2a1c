/*
 * Buys an upgrade for the Gallinero reached through the active trigger object. It checks currency
 * id 1 and up to three item costs, removes them, then applies the upgrade. Every check runs before
 * anything is removed, so a failed purchase takes nothing and shows a message in the purchase
 * window. A resource id of -1 marks an unused cost slot.
 */
using UnityEngine;
using Devdog.InventoryPro;

public class MejoraEstructura : MonoBehaviour
{

    public int tipoestructura;
    public int precio;
    public int recurso1;
    public int recurso2;
    public int recurso3;
    public int cantidadrecurso1;
    public int cantidadrecurso2;
    public int cantidadrecurso3;
 

    public bool ComprarMejoraEstructura()
    {
        // Currency id 1 must cover precio before any item cost is looked at.
        if (!InventoryManager.CanRemoveCurrency((uint)1, precio, true))
        {
            moduloscomunes.PlaySoundFailed();
            VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<ActualizaMenuComprarMejoraEstructura>().MuestraMensajeDineroInsuficiente();
            Debug.Log("dinero insuficiente para comprar MEJORA");
            return false;
        }
     
        // A cost counts as missing only when neither the inventory nor the skillbar alone holds
        // the full amount. Stock that is split across both is not added together. Costs 2 and 3
        // are checked only inside the branch for cost 1.
        if (recurso1 > -1)
        {
            uint unidsrecurso1 = InventoryManager.GetItemCount((uint)recurso1, false);
            uint canalslot1 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso1);
            if (unidsrecurso1 < cantidadrecurso1 && canalslot1 < cantidadrecurso1)
            {
                VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<ActualizaMenuComprarMejoraEstructura>()
                 .MuestraMensajeRecursosInsuficientes();
                moduloscomunes.PlaySoundFailed();
                return false;
            }

            if (recurso2 > -1)
            {
                uint unidsrecurso2 = InventoryManager.GetItemCount((uint)recurso2, false);
                uint canalslot2 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso2);
                if (unidsrecurso2 < cantidadrecurso2 && canalslot2 < cantidadrecurso2)
                {
                    VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<ActualizaMenuComprarMejoraEstructura>()
                     .MuestraMensajeRecursosInsuficientes();
                    moduloscomunes.PlaySoundFailed();
                    return false;
                }

                if (recurso3 > -1)
                {
                    uint unidsrecurso3 = InventoryManager.GetItemCount((uint)recurso3, false);
                    uint canalslot3 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso3);
                    if (unidsrecurso3 < cantidadrecurso3 && canalslot3 < cantidadrecurso3)
                    {
                        VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<ActualizaMenuComprarMejoraEstructura>()
                         .MuestraMensajeRecursosInsuficientes();
                        moduloscomunes.PlaySoundFailed();
                        return false;
                    }
                }
            }
        }

        // Each cost comes wholly from one place: the inventory if it holds enough, otherwise the
        // skillbar. For example, needing 4 with 2 in the inventory and 5 on the skillbar removes
        // all 4 from the skillbar.
        if (recurso1 > -1)
        {
            uint unidsrecurso1 = InventoryManager.GetItemCount((uint)recurso1, false);
            if (unidsrecurso1 >= cantidadrecurso1) InventoryManager.RemoveItem((uint)recurso1, (uint)cantidadrecurso1, false);
            else VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)recurso1, (uint)cantidadrecurso1);
        }
        if (recurso2 > -1)
        {
            uint unidsrecurso2 = InventoryManager.GetItemCount((uint)recurso2, false);
            if (unidsrecurso2 >= cantidadrecurso2) InventoryManager.RemoveItem((uint)recurso2, (uint)cantidadrecurso2, false);
            else VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)recurso2, (uint)cantidadrecurso2);
        }
        if (recurso3 > -1)
        {
            uint unidsrecurso3 = InventoryManager.GetItemCount((uint)recurso3, false);
            if (unidsrecurso3 >= cantidadrecurso3) InventoryManager.RemoveItem((uint)recurso3, (uint)cantidadrecurso3, false);
            else VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)recurso3, (uint)cantidadrecurso3);
        }
        // Currency is taken last, after the items, and is followed by the coin sound and the
        // success message.
        InventoryManager.RemoveCurrency((uint)1, precio);
        moduloscomunes.PlaySoundMonedas();
        VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<ActualizaMenuComprarMejoraEstructura>().MuestraMensajeComprasMejoraEstructura();

        ConstruyeMejora();
        return true;
    }

    /// <summary>
    /// Type 1 sets AMPLIACIONCOMEDERO and type 2 sets AMPLIACIONBEBEDERO; any other value sets
    /// neither, but the refresh call still runs. This needs
    /// VariablesGlobales.ActivaTriggerGameObject to sit under a Gallinero.
    /// </summary>
    public void ConstruyeMejora()
    {
        if (tipoestructura == 1) VariablesGlobales.ActivaTriggerGameObject.GetComponentInParent<Gallinero>().AMPLIACIONCOMEDERO = true;

        if (tipoestructura == 2) VariablesGlobales.ActivaTriggerGameObject.GetComponentInParent<Gallinero>().AMPLIACIONBEBEDERO = true;


        VariablesGlobales.ActivaTriggerGameObject.GetComponentInParent<Gallinero>().ActualizaAmpliacionesComederoyBebedero();
    }



}
