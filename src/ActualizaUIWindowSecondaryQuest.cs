/*
 * Holds references to the texts and images of a secondary quest window, with questName marked
 * required. Start is empty, and the class itself writes to none of these fields.
 */
using Devdog.General;
using UnityEngine;
using UnityEngine.UI;

public class ActualizaUIWindowSecondaryQuest : MonoBehaviour
{

    [Header("UI Elements")]
    [Required]
    public Text questName;
    public Text questDescription;

    public Text TIP;
    public Text HELPWANTED;

    public GameObject imagennpc;
    public GameObject imagenitem;
    public Text npccantidad;
    public Text npcrecompensa;
    public Text recompensatext;


    protected virtual void Start()
    {



    }








}
