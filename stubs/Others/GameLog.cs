// Stand-in for the in-game log console asset (GameLog): its search input, result text and message list, as Search.cs uses them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameLog : MonoBehaviour
{
    public class Entry
    {
        public string message;
        public Entry(string message) { this.message = message; }
    }

    public static GameLog data;
    public static List<Entry> messages = new List<Entry>();

    public InputField String2Find_Input;
    public Text page2Text;

    void Awake() { data = this; }
}
