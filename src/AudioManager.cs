/*
 * Connects two UI sliders to exposed parameters of an audio mixer and stores their values in
 * PlayerPrefs. On start it restores the saved levels if a music level exists; otherwise it pushes
 * the sliders' current values into the mixer. SaveVolume writes both slider values, and CancelSave
 * reloads the stored ones, which discards any unsaved slider changes.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    [SerializeField] private Slider bmgSlider, sfxSlider;
    [SerializeField] private AudioMixer audioMixer;

    private void Start()
    {
        // Only the music key is checked, since SaveVolume always writes both keys together.
        if (PlayerPrefs.HasKey("musicVolume"))
        {
            LoadVolume();
        }
        else
        {
            SetMusicVolume();
            SetSFXVolume();
        }
    }

    public void SetMusicVolume()
    {
        // The slider value goes to the mixer unchanged, so the slider's range must be in the mixer
        // parameter's units, the same units as the -80 used for muting.
        float volume = bmgSlider.value;
        audioMixer.SetFloat("bgmSound", volume);
    }

    public void SetSFXVolume()
    {
        float volume = sfxSlider.value;
        audioMixer.SetFloat("sfxSound", volume);
    }

    private void LoadVolume()
    {
        bmgSlider.value = PlayerPrefs.GetFloat("musicVolume");
        sfxSlider.value = PlayerPrefs.GetFloat("sfxVolume");

        SetSFXVolume();
        SetMusicVolume();
    }

    public void MuteBgm()
    {
        // The slider is also set to -80, so a later SaveVolume stores the muted level.
        audioMixer.SetFloat("bgmSound", -80f);
        bmgSlider.value = -80f;
    }

    public void MuteSfx()
    {
        audioMixer.SetFloat("sfxSound",-80f);
        sfxSlider.value = -80f;
    }


    public void CancelSave()
    {
        LoadVolume();
    }

    public void SaveVolume()
    {
        PlayerPrefs.SetFloat("musicVolume",bmgSlider.value);
        PlayerPrefs.SetFloat("sfxVolume",sfxSlider.value);
    }
}
