/*
 * Shows the in-race pause button and, once paused, a full-screen menu to resume, restart or return
 * to the main menu. The static paused flag works with PlayerCar_Script.disableControls: the pause
 * button is drawn only while controls are enabled, and pausing disables them and zeroes
 * SoundController_Script's EVolume and LVolume. Each menu button only sets a flag. That flag is
 * acted on later in the same OnGUI pass, which restores time scale, controls and EVolume before
 * resuming or loading a scene.
 */
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour
{
    private float originalWidth;  // you screen width in pixel
    private float originalHeight; // you screen height in pixel
    private Vector3 scale;
    public GUISkin skin;
    [System.NonSerialized]
    public static bool paused;
    public bool resumed;
    public bool restarted;
    public bool called_mainMenu;
    public StartUpSoundController_Script startUpSoundController;
    public GUIStyle pauseButtonStyle;
    public GUIStyle bgLayerStyle;
    public GUIStyle resumeButtonSyle;
    public GUIStyle replayGamesButtonSyle;
    public GUIStyle mainMenuButtonSyle;
    public Texture pauseTexture;
    
    public PauseController_Script () {
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    
    static PauseController_Script () {
        paused = false;
    }
    
    public virtual void Start () {
        startUpSoundController = (StartUpSoundController_Script) Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        paused = false;
        AppTrackerAndroid.loadModuleToCache("inapp");
        Screen.orientation = ScreenOrientation.AutoRotation;
        AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");
    }
    
    public virtual void Update () {
    }
    
    public virtual void OnGUI () {
        scale.x = (Screen.width / originalWidth); // calculate hor scale
        scale.y = (Screen.height / originalHeight); // calculate vert scale
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        GUI.skin.button.fontSize = 20;
        if (paused) {
            // Time scale is forced to 0 on every OnGUI call while paused, which freezes time-based
            // updates. Every exit path below sets it back to 1.
            Time.timeScale = 0;
            GUI.Box(new Rect(0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
            GUI.DrawTexture(new Rect(650, 90, 272, 30), pauseTexture);
            if (GUI.Button(new Rect(250, 200, 250, 100), string.Empty, resumeButtonSyle)) {
                resumed = true;
            }
            if (GUI.Button(new Rect(250, 300, 250, 100), string.Empty, replayGamesButtonSyle)) {
                restarted = true;
            }
            if (GUI.Button(new Rect(250, 400, 250, 100), string.Empty, mainMenuButtonSyle)) {
                called_mainMenu = true;
            }
            // EVolume is set back to the button sound's volume, while LVolume stays 0.
            if (resumed) {
                startUpSoundController.SendMessage("playButtonSound");
                Time.timeScale = 1;
                PlayerCar_Script.disableControls = false;
                resumed = false;
                paused = false;
                SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
                SoundController_Script.LVolume = 0;
                GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("showInterstitial");
            }
            if (restarted) {
                startUpSoundController.SendMessage("playButtonSound");
                Time.timeScale = 1;
                PlayerCar_Script.disableControls = false;
                // Reloading loadingScene replays the same race, because "LevelNumer" is still
                // saved from the level screen.
                Application.LoadLevel("loadingScene");
                restarted = false;
                paused = false;
                SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
                SoundController_Script.LVolume = 0;
            }
            if (called_mainMenu) {
                // This is set before the scene load so the main menu's Start sees it and switches
                // to menu music.
                MainMenuController_Script.isFromGamePlay = true;
                startUpSoundController.SendMessage("playButtonSound");
                Time.timeScale = 1;
                PlayerCar_Script.disableControls = false;
                Application.LoadLevel("mainMenuScene");
                called_mainMenu = false;
                paused = false;
                SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
                SoundController_Script.LVolume = 0;
                GameObject.Find("AdmobVNTISInterstitialObject").SendMessage("showInterstitial");
            }
        }
        else {
            // The pause button appears only while PlayerCar_Script.disableControls is false.
            if (!PlayerCar_Script.disableControls) {
                if (GUI.Button(new Rect(5, 75, 75, 80), string.Empty, pauseButtonStyle)) {
                    // Both volumes go to 0 before the button sound plays. The paused state takes
                    // effect on the next OnGUI call, where time scale drops to 0.
                    SoundController_Script.EVolume = 0;
                    SoundController_Script.LVolume = 0;
                    startUpSoundController.SendMessage("playButtonSound");
                    paused = true;
                    PlayerCar_Script.disableControls = true;
                    AppTrackerAndroid.loadModule("inapp");
                }
            }
        }
        GUI.matrix = svMat; // restore matrix
    }
    
    public virtual void Main () {
    }
    
}
