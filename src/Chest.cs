/*
 * Starts a storage container and gives a new one a unique collection name. Outside the Edition and
 * Placement build modes, Start finds the child ItemCollectionBase. If it still has the default
 * name "MyCollection" and is not marked CARGADO, it is renamed to "<two-digit
 * slot>-<idobjeto>-chest", the shared idobjeto counter is advanced, and both this object and its
 * parent take that name. The container is then published as the current container in
 * VariablesGlobales and given its slot count.
 */
using Devdog.InventoryPro;
using UnityEngine;

public class Chest : MonoBehaviour
{
    public uint EspaciosenContenedor = 10;
    public ItemCollectionBase _collection;
    public bool CARGADO;

    private void Start()
    {
        // Containers placed or edited in build mode skip all setup, including naming and the
        // global publishing.
        if (VariablesGlobales.modoconstruccion == "Edition" || VariablesGlobales.modoconstruccion == "Placement")
        {
            Debug.Log("Container creado en modo " + VariablesGlobales.modoconstruccion);
            return;
        }
        Debug.Log("se ejecuta start en container");
        _collection = GetComponentInChildren<ItemCollectionBase>();
        // A collection that already has its own name, or is marked as loaded, keeps that name, so
        // reloading a saved container does not use up a new id.
        if (_collection.collectionName != "MyCollection" || CARGADO)
            Debug.Log("CREA Chest CARGADO " + _collection + " - " + _collection.collectionName + " y coleccion temporal ");
        else
        {
            Debug.Log("CREA Chest NUEVO " + _collection + " - " + _collection.collectionName);
            var text = "";
            // The slot number is zero-padded to two digits. For example, with IDPARTIDA 3 and
            // idobjeto 17 the name is "03-17-chest", and idobjeto becomes 18.
            if (VariablesGlobales.IDPARTIDA < 10)
                text = "0" + VariablesGlobales.IDPARTIDA;
            else
                text = VariablesGlobales.IDPARTIDA.ToString();
            _collection.collectionName = text + "-" + VariablesGlobales.idobjeto + "-chest";
            VariablesGlobales.idobjeto++;
            // The object must have a parent, and both objects are renamed so the name can be used
            // to find the container again.
            gameObject.transform.parent.gameObject.name = _collection.collectionName;
            gameObject.name = _collection.collectionName;
        }
        // Each container that runs Start overwrites these globals, so the last one started is the
        // one they describe.
        VariablesGlobales.COLECCIONCONTAINER = _collection;
        VariablesGlobales.COLECCIONCONTAINERNAME = _collection.collectionName;
        Debug.Log(_collection.collectionName);
        Debug.Log(_collection);
        // EspaciosenContenedor defaults to 10 and becomes both the collection's initial size and
        // the published size.
        _collection.initialCollectionSize = EspaciosenContenedor;
        VariablesGlobales.COLECCIONCONTAINERSIZE = EspaciosenContenedor;
        Debug.Log("CONTENEDOR " + _collection.collectionName + " con nº slots: " + VariablesGlobales.COLECCIONCONTAINERSIZE);
        Debug.Log("slots vacios: " + _collection.GetEmptySlotsCount());
    }

    public void SaveEnColeccionTemporal()
    {
    }
}
