using UnityEngine;

using Steamworks;

public class SteamScript : MonoBehaviour
{

    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;

    public bool RequestedStats;
    public bool activacionusuarioystats = false;

    /// <summary>
    /// Does nothing unless VERSIONPARASTEAM is set. Otherwise this object is registered as
    /// STEAMmanager. Steam setup then runs only if SteamManager is already initialized.
    /// </summary>
    void OnEnable () {

        if ( !VariablesGlobales.VERSIONPARASTEAM ) {
            return ;
        }

        Debug.Log ( "guardo este objeto como SteamManager" ) ;
        VariablesGlobales.STEAMmanager = this.gameObject ;

        if ( SteamManager.Initialized ) {
            VariablesGlobales.STEAMINICIALIZADO = true ;
            Debug.Log ( "Steam inicializado" ) ;

            //para que salga el recuadro de Steam al usar shift-tab
            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);

            
                //conseguimos el nombre de usuario de Steam
                if ( !activacionusuarioystats ) {
                    Debug.Log ( "intenta conseguir Steam username" ) ;
                    VariablesGlobales.STEAMUSERNAME = SteamFriends.GetPersonaName();
                    Debug.Log ( "Steam username: " + VariablesGlobales.STEAMUSERNAME ) ;

                    SteamAPI.RunCallbacks();

                    SteamUserStats.StoreStats () ;

                    // Set after the first run, so a later re-enable does not fetch the name or
                    // store stats again.
                    activacionusuarioystats = true;
                }
                

                Debug.Log ( "completado OnEnable Steam inicializado" ) ;
        } else {
            Debug.Log ( "Steam no se ha inicializado" ) ;
        }
    }

    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        if (pCallback.m_bActive != 0)
        {
            Debug.Log("Steam Overlay has been activated");
        }
        else
        {
            Debug.Log("Steam Overlay has been closed");
        }
    }

    void Start()
    {
        if ( !VariablesGlobales.VERSIONPARASTEAM ) {
            Debug.Log ( "VERSION NO PARA STEAM----SE DESTRUYE SCRIPT STEAMSCRIPT.cs----------------------" );
            // Removes only this component, not its GameObject. OnEnable has already returned early
            // for the same flag.
            Destroy(this);
            return;
        }

        if ( SteamManager.Initialized ) {
            Debug.Log ( "Ejecuta Start en SteamScript" ) ;
        }
    }

    void Update()
    {
        //comprueba si están cargados los stats
        //una vez están cargados no hace falta hacerlo nunca más
        //doing the function RequestCurrentStats every frame to see if the stats have been
        //recieved will slow your game down, it is better to only call it once when you need stat info.

                if (!RequestedStats)
		{
			// Is Steam Loaded? if no, can't get stats, obviously
			if (!SteamManager.Initialized)
			{
				// Without Steam, marks the stats as requested so it stops trying. The stats are
				// then never loaded.
				RequestedStats = true;
				return;
			}

			// If yes, request our stats
			bool bSuccess = SteamUserStats.RequestCurrentStats ();

			// This function should only return false if we weren't logged in, and we already checked that.
			// But handle it being false again anyway, just ask again later.
			RequestedStats = bSuccess;

			if (RequestedStats)
				Debug.Log ( "cargados Steam Stats and Achievements--------------" ) ;
		}
    }

    /// <summary>
    /// num is padded to two digits, so 7 becomes "NEW_ACHIEVEMENT_07" and 12 becomes
    /// "NEW_ACHIEVEMENT_12". Any exception is logged and not rethrown.
    /// </summary>
    public void ActivaAchievementSteam ( int num ) {
        try {
            if ( VariablesGlobales.VERSIONPARASTEAM ) {
                if ( VariablesGlobales.STEAMINICIALIZADO ) {

                    string nums = "";
                    if ( num < 10 ) {
                        nums = "0" + num.ToString();
                    } else {
                        nums = num.ToString();
                    }

                    if( SteamManager.Initialized ) {
                        //NEW_ACHIEVEMENT_01
                        string idAchievement = "NEW_ACHIEVEMENT_" + nums;
                        bool unlocked = true;
                        // found only tells whether the ID exists. The returned unlocked state is
                        // not consulted before setting.
                        bool found = SteamUserStats.GetAchievement(idAchievement, out unlocked);
                        Debug.Log ( found + " achievement " + idAchievement ) ;
                        if ( found )
                        {
                                SteamUserStats.SetAchievement(idAchievement);
                                
                                //tell steamwork to store data
                                SteamUserStats.StoreStats();

                                bool DUMMY = true;
                                Debug.Log ( "ACHIEVEMENT CONSEGUIDO: " + idAchievement + ": " + SteamUserStats.GetAchievement(idAchievement, out DUMMY) );
                        }
                    } else {
                        Debug.Log ( "Steam no está inicializado" ) ;
                    }
                } else {
                    Debug.Log ( "no comprueba achievements porque Steam no está inicializado" ) ;
                }

                
            }
        }
        catch ( System.Exception e ) {
            Debug.Log ( "ERROR COMPROBANDO ACHIEVEMENT "  + num) ;
            Debug.LogException ( e ) ;
        }
    }
}
