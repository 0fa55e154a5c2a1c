/*
 * Writes to page2Text the hexadecimal indices, joined by " / ", of GameLog messages containing the
 * search input.
 */
using UnityEngine;

public static class Search {

  private static string text;

  public static void Find() {
    string s = "";
    text = GameLog.data.String2Find_Input.text;
    for (int i = 0; i < GameLog.messages.Count; i++) {
      if (GameLog.messages[i].message.Contains(text)) {
        s += i.ToString("X") + " / ";
      }
    }
    GameLog.data.page2Text.text = s;
  }
}
