/*
 * Toggles a pause menu with the UI Cancel input action, freezing scaled time and audio while the
 * menu is open. When the menu closes, settings are saved and applied if the CommonManager reports
 * that the settings option was selected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class MenuManagerPAU : MonoBehaviour
{
    public PAUInputActions playerControls;

    public InputAction menu;
    public GameObject pauseMenu;
    public GameObject settingsMenu;
    public bool isPaused;
    public bool optionSelectedIsSettings;
    private CommonManager commonManager;

    private void Awake()
    {
        // Created in Awake because OnEnable, which runs after Awake, reads UI.Cancel from it.
        playerControls = new PAUInputActions();
        commonManager = GameObject.FindObjectOfType<CommonManager>();
    }

    private void OnEnable()
    {
        Debug.Log("Entra en OnEnable al pulsar ESC");
        menu = playerControls.UI.Cancel;
        menu.Enable();
        menu.performed += Pause;
    }

    private void OnDisable()
    {
        // Unsubscribing here stops a re-enable from adding a second Pause handler.
        menu.performed -= Pause;
        menu.Disable();
    }

    public void Pause(InputAction.CallbackContext context)
    {
        isPaused = !isPaused;

        if (isPaused)
        {
            ActivateMenu();
        }
        else
        {
            DeactivateMenu();
        }
    }

    public void ActivateMenu()
    {
        Time.timeScale = 0;
        AudioListener.pause = true;
        pauseMenu.SetActive(true);

        if (optionSelectedIsSettings)
        {
            Debug.Log("llega a ActivateSettingsMenu");
            ActivateSettingsMenu();
        }

    }

    public void DeactivateMenu()
    {
        // Scaled time must resume before DeactivateSettingsMenu runs, since its 0.1 s
        // WaitForSeconds would not elapse at timeScale 0. isPaused is cleared so that, after a
        // menu closed by a button, the next Cancel pauses again.
        Time.timeScale = 1;
        AudioListener.pause = false;
        pauseMenu.SetActive(false);
        DeactivateSettingsMenu();
        isPaused = false;
    }

    public void ActivateSettingsMenu()
    {
        settingsMenu.SetActive(true);

    }

    public void DeactivateSettingsMenu()
    {
        StartCoroutine(CierraMenuSettings());

        if (commonManager.optionSelectedIsSettings)
        {
            commonManager.settingsManager.GetComponent<bl_AllOptionsPro>().SaveOptions();
            commonManager.settingsManager.GetComponent<bl_AllOptionsPro>().AplicaGameQuality();
            commonManager.settingsManager.GetComponent<bl_AllOptionsPro>().ApplyResolution();
        }

        
    }

    private IEnumerator CierraMenuSettings()
    {
        yield return new WaitForSeconds(.1f);
        settingsMenu.SetActive(false);
        Debug.Log("cierra menú setting que está abierto");

    }
}
