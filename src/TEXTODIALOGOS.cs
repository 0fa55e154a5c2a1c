/// <summary>
/// Ids of action prompts in VariablesGlobales.TEXT, used as (int)TEXTODIALOGOS.X.
/// </summary>
public enum TEXTODIALOGOS
{
    ON = 72,        // "Turn On Light", the id every other "ON" prompt shows (ActivaTrigger, ActivateGameObject, INFOascensor ...)
    SIT_DOWN = 75   // no other code shows this prompt: the first free id after SLEEP (74) among the action prompts
}
