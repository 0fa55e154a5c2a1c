// Stand-in for the "All Options Pro" settings package (bl_AllOptionsPro, with the methods the game added to its copy):
// the game's own settings code does the work; these calls only let it run. Written from the callers in src.
public class bl_AllOptionsPro : UnityEngine.MonoBehaviour
{
    public void VolumenINITIALIZE() { }
    public void SaveOptions() { }
    public void AplicaGameQuality() { }
    public void ApplyResolution() { }
    public void SetQualityText() { }
    public void ActivaoDesactivaControllersSegunAutoDetectController() { }
}
