/*
 * Serializable message record with a title, body text and a URL.
 */
using UnityEngine;

[System.Serializable]
public class GaiaMessages
{
        public string title;
        public string bodyContent;
        public string url;
}
