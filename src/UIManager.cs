/*
 * Syncs the settings widgets with AudioManager's stored sound and vibration state on start, and
 * handles menu buttons by playing the click sound and loading the named scene. Widgets are looked
 * up by GameObject name, so a scene that lacks one just skips it. Deathmatch goes to
 * GameController instead of loading a scene here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour {
    void Start()
    {
        ChangeToggleState("Toggle_Sound", AudioManager.Instance.SoundEnabled);
        // The volume slider is usable only while sound is on.
        ChangeSliderInteractable("Slider_Sound", AudioManager.Instance.SoundEnabled);
        ChangeSliderValue("Slider_Sound", AudioManager.Instance.SoundVolume);
        ChangeToggleState("Toggle_Vibrate", AudioManager.Instance.VibrateEnabled);
    }
    
    void ChangeToggleState(string Name, bool Value)
    {
        // Find returns null for missing or inactive objects, so a scene need not contain every
        // widget.
        if (GameObject.Find(Name) != null)
        {
            GameObject.Find(Name).GetComponent<Toggle>().isOn = Value;
        }
    }

    void ChangeSliderValue(string Name, float Value)
    {
        if (GameObject.Find(Name) != null)
        {
            GameObject.Find(Name).GetComponent<Slider>().value = Value;
        }
    }

    void ChangeSliderInteractable(string Name, bool Interactable)
    {
        if (GameObject.Find(Name) != null)
        {
            GameObject.Find(Name).GetComponent<Slider>().interactable = Interactable;
        }
    }

    /// <summary>
    /// Shared by the public handlers, which pass the scene name.
    /// </summary>
    void OnButton_ChangeSceneClick(string SceneName)
    {
        AudioManager.Instance.PlaySoundOnce(AudioManager.Instance.ButtonClick);
        SceneManager.LoadScene(SceneName);
    }
    public void OnButton_TournamentClick()
    {
        OnButton_ChangeSceneClick("Standings");
    }

    public void OnButton_LevelClick()
    {
        OnButton_ChangeSceneClick("Level");
    }

    public void OnButton_DeathmatchClick()
    {
        //deathmatch
        GameController.StartDeathmatch();
    }

    public void OnButton_StoreClick()
    {
        OnButton_ChangeSceneClick("Store");
    }

    public void OnButton_SettingsClick()
    {
        OnButton_ChangeSceneClick("Settings");
    }

    public void OnButton_BackClick()
    {
        OnButton_ChangeSceneClick("MainMenu");
    }
}
