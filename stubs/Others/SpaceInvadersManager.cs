// Stand-in for the Space Invaders mini-game's manager (SpaceInvadersManager): its panels, as the callers in src use them.
using UnityEngine;

public class SpaceInvadersManager : MonoBehaviour
{
    public static SpaceInvadersManager Instance;

    public GameObject gameContainer;
    public GameObject inGameUI;
    public GameObject mainMenuPanel;
    public GameObject pauseMenuPanel;

    void Awake() { Instance = this; }
}
