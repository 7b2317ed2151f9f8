using UnityEngine;

[System.Serializable]
public class SoundController_Script : MonoBehaviour
{
    [System.NonSerialized]
    public static float EVolume;
    [System.NonSerialized]
    public static float LVolume;
    public AudioSource engineSound;
    public AudioSource lowEngineSound;
    
    /// <summary>
    /// A race starts with the engine at the effects volume, as the pause menu gives it back.
    /// </summary>
    public virtual void Start () {
        EVolume = StartUpSoundController_Script.buttonSound.volume;
        LVolume = 0;
        engineSound.Play();
        lowEngineSound.Play();
    }
    
    // The pause menu sets the static volumes; the engine sounds follow them every frame.
    public virtual void Update () {
        engineSound.volume = EVolume;
        lowEngineSound.volume = LVolume;
    }
    
    public virtual void Main () {
    }
    
}
