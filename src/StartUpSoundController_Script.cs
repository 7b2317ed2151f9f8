using UnityEngine;

[System.Serializable]
public class StartUpSoundController_Script : MonoBehaviour
{
    public AudioSource menuBGMusic;
    public AudioSource gamePlayBGMusic;
    public AudioSource buttonSoundSource;
    [System.NonSerialized]
    public static AudioSource buttonSound;
    public float soundVolume;
    public float FXVolume;
    private float volumeStep;
    
    public StartUpSoundController_Script () {
        // One step for each of the settings screen's HUD levels 0 to 8.
        volumeStep = 1f / 8;
    }
    
    /// <summary>
    /// Keeps this object across level loads and takes the volumes from the HUD levels saved by the
    /// settings screen, with the same defaults 3 and 6; menu music plays from the start.
    /// </summary>
    public virtual void Start () {
        DontDestroyOnLoad(gameObject);
        buttonSound = buttonSoundSource;
        soundVolume = (PlayerPrefs.HasKey("soundHud") ? PlayerPrefs.GetInt("soundHud") : 3) * volumeStep;
        FXVolume = (PlayerPrefs.HasKey("fxHud") ? PlayerPrefs.GetInt("fxHud") : 6) * volumeStep;
        applyVolumes();
        menuBGMusic.Play();
    }
    
    public virtual void playButtonSound () {
        buttonSound.Play();
    }
    
    public virtual void setMenuBGMusic () {
        gamePlayBGMusic.Stop();
        menuBGMusic.Play();
    }
    
    public virtual void setGamePlayBGMusic () {
        menuBGMusic.Stop();
        gamePlayBGMusic.Play();
    }
    
    // The settings screen sends these even when its HUD level is at a limit, so the volumes stay
    // within 0 to 1 here.
    public virtual void soundVolumeInc () {
        soundVolume = System.Math.Min(soundVolume + volumeStep, 1f);
        applyVolumes();
    }
    
    public virtual void soundVolumeDec () {
        soundVolume = System.Math.Max(soundVolume - volumeStep, 0f);
        applyVolumes();
    }
    
    public virtual void FXVolumeInc () {
        FXVolume = System.Math.Min(FXVolume + volumeStep, 1f);
        applyVolumes();
    }
    
    public virtual void FXVolumeDec () {
        FXVolume = System.Math.Max(FXVolume - volumeStep, 0f);
        applyVolumes();
    }
    
    public virtual void applyVolumes () {
        menuBGMusic.volume = soundVolume;
        gamePlayBGMusic.volume = soundVolume;
        buttonSound.volume = FXVolume;
    }
    
    public virtual void Main () {
    }
    
}
