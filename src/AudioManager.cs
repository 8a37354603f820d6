/*
 * Keeps the sound, volume and vibration settings in PlayerPrefs and reads them afresh on each use,
 * with defaults of on, 0.5 and on. Awake publishes the instance and keeps its object across scene
 * loads. PlaySoundOnce plays a clip through the same object's AudioSource at the saved volume, and
 * only while sound is enabled.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    public static AudioManager Instance { get; private set; }
    public AudioClip ButtonClick;

    public bool SoundEnabled
    { get { return PlayerPrefs.GetInt("SoundEnabled", 1) == 1; } set { PlayerPrefs.SetInt("SoundEnabled", value ? 1 : 0); } }
    public float SoundVolume
    { get { return PlayerPrefs.GetFloat("SoundVolume", 0.5f); } set { PlayerPrefs.SetFloat("SoundVolume", value); } }
    public bool VibrateEnabled
    { get { return PlayerPrefs.GetInt("VibrateEnabled", 1) == 1; } set { PlayerPrefs.SetInt("VibrateEnabled", value ? 1 : 0); } }

    void Awake() {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlaySoundOnce(AudioClip clip) {
        if (SoundEnabled) {
            GetComponent<AudioSource>().PlayOneShot(clip, SoundVolume);
        }
    }
}
