using UnityEngine;

/// <summary>
/// Serializable record of a player's type, name, position, Euler angles and scale per axis, plus a
/// flag and customization string.
/// </summary>
[System.Serializable]
public class SaveData_Player
{
    public string tipoobjeto;
    public string name;
    public float posX;
    public float posY;
    public float posZ;
    public float angleX;
    public float angleY;
    public float angleZ;
    public float escalaX;
    public float escalaY;
    public float escalaZ;
    public bool ERESHOMBRE;
    public string PERSONALIZACIONJUGADOR;
}
