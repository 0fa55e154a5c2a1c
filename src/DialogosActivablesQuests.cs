/*
 * Holds a quest-dialogue array assigned in the Inspector and has no behaviour of its own.
 */
using UnityEngine;
using Devdog.QuestSystemPro.Dialogue;

public class DialogosActivablesQuests : MonoBehaviour
{
    [SerializeField]
    public Dialogue[] DialogoQuest;
    



}
