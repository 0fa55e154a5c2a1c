/*
 * Data holder for one side mission, with no behavior of its own. Its public fields hold NPC text,
 * model, image and name, the item and counts to deliver, reward, day limit, and gift and dialogue
 * IDs.
 */
using UnityEngine;
using Devdog.InventoryPro;
using UnityEngine.UI;

public class MISIONSECUNDARIA : MonoBehaviour
{
    public int idMISIONSECUNDARIA = -1;
    public int indiceMATRIZ = -1;

    public bool NPCCREAAFINIDAD = true;

    public string NPCTEXTOMISION;
    public string NPCTEXTOMISION1linea;

    public GameObject NPCOBJETO; //es el model del NPC
    public Image NPCIMAGEN; //imagen del UI del NPC dentro del cuadro de texto
    public string NPCNOMBRE;
    public InventoryItemBase NPCitemaentregar;
    public int NPCNUMERODEITEMS;
    public int NPCNUMERODEITEMSENTREGADOS;   
    public int NPCRECOMPENSA;
    public int NPCDIALIMITE;

    public int IDitemregaloalcumplirmision;
    public int cantidaditemregaloalcumplirmision;
    public int IDdialogoalcumplirmisionsecundaria;
    public int IDTextoMisionSecundaria;

    //CONSTRUCTOR
    public MISIONSECUNDARIA(int id)
    {
        // The constructor only stores the id; every other field keeps its declared default.
        idMISIONSECUNDARIA = id;
    }
}
