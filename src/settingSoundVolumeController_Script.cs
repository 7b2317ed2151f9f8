/*
 * Shows a settings screen with separate music and effects volume levels. Each level is an integer
 * from 0 to 8 that picks a texture from hudTexture and is saved in PlayerPrefs. Start restores the
 * saved levels, or uses defaults of 3 and 6, and finds the sound controller. OnGUI draws the
 * scaled screen. Each plus or minus press plays a click, moves the level within its bounds, then
 * tells the sound controller to change the actual volume.
 */
using System;
using UnityEngine;
[Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour {
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public StartUpSoundController_Script startUpSoundController;
    /// <summary>
    /// The levels are used directly as indices, so this array needs at least 9 textures, for
    /// indices 0 to 8.
    /// </summary>
    public Texture[] hudTexture;
    private Texture soundHud;
    private Texture fxHud;
    public GUIStyle bgLayerStyle;
    public GUIStyle plusButtonStyle;
    public GUIStyle minusButtonStyle;
    public GUIStyle backButtonStyle;
    public int soundCounter;
    public int fxCounter;
    public settingSoundVolumeController_Script() {
        this.originalWidth = 1024f;
        this.originalHeight = 768f;
        this.soundCounter = 3;
        this.fxCounter = 6;
    }
    public virtual void Start() {
        if (PlayerPrefs.HasKey("soundHud")) {
            // A stored value is used without a range check, so it must already lie within
            // hudTexture's bounds.
            this.soundHud = this.hudTexture[PlayerPrefs.GetInt("soundHud")];
            this.soundCounter = PlayerPrefs.GetInt("soundHud");
        } else {
            this.soundHud = this.hudTexture[3];
            this.soundCounter = 3;
        }
        if (PlayerPrefs.HasKey("fxHud")) {
            this.fxHud = this.hudTexture[PlayerPrefs.GetInt("fxHud")];
            this.fxCounter = PlayerPrefs.GetInt("fxHud");
        } else {
            this.fxHud = this.hudTexture[6];
            this.fxCounter = 6;
        }
        // The message-based button and volume calls in OnGUI all go through this object, which is
        // found by type at start.
        this.startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        AppTrackerAndroid.loadModuleToCache("inapp");
        Screen.orientation = ScreenOrientation.AutoRotation;
        AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");
    }
    public virtual void OnGUI() {
        this.scale.x = Screen.width / this.originalWidth;
        this.scale.y = Screen.height / this.originalHeight;
        this.scale.z = 1;
        Matrix4x4 matrix = GUI.matrix;
        GUI.skin = this.skin;
        // The layout is scaled from a 1024x768 design to the current screen, and the saved matrix
        // is restored at the end of OnGUI.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
        GUI.skin.label.fontSize = 30;
        GUI.Box(new Rect(0, 0, this.originalWidth, this.originalHeight), String.Empty, this.bgLayerStyle);
        if (GUI.Button(new Rect(20, 660, 180, 80), String.Empty, this.backButtonStyle)) {
            this.startUpSoundController.SendMessage("playButtonSound");
            Application.LoadLevel("mainMenuScene");
            AppTrackerAndroid.loadModule("inapp");
        }
        GUI.DrawTexture(new Rect(70, 330, 150, 168), this.soundHud);
        if (GUI.Button(new Rect(210, 400, 57, 57), String.Empty, this.plusButtonStyle)) {
            this.startUpSoundController.SendMessage("playButtonSound");
            // The level update stops at its bound, but soundVolumeInc is still sent when the level
            // is already 8, and likewise for the other three buttons at their limits.
            this.soundProgressInc();
            this.startUpSoundController.SendMessage("soundVolumeInc");
        }
        if (GUI.Button(new Rect(18, 400, 57, 57), String.Empty, this.minusButtonStyle)) {
            this.startUpSoundController.SendMessage("playButtonSound");
            this.soundProgressDec();
            this.startUpSoundController.SendMessage("soundVolumeDec");
        }
        GUI.DrawTexture(new Rect(410, 330, 150, 168), this.fxHud);
        if (GUI.Button(new Rect(555, 400, 57, 57), String.Empty, this.plusButtonStyle)) {
            this.startUpSoundController.SendMessage("playButtonSound");
            this.FXProgressInc();
            this.startUpSoundController.SendMessage("FXVolumeInc");
        }
        if (GUI.Button(new Rect(350, 400, 57, 57), String.Empty, this.minusButtonStyle)) {
            this.startUpSoundController.SendMessage("playButtonSound");
            this.FXProgressDec();
            this.startUpSoundController.SendMessage("FXVolumeDec");
        }
        GUI.matrix = matrix;
    }
    public virtual void soundProgressInc() {
        // A new level is saved to PlayerPrefs immediately, so Start on a later visit shows the
        // same texture. For example, a level of 3 becomes 4 and selects hudTexture[4].
        if (this.soundCounter < 8) {
            this.soundCounter++;
            PlayerPrefs.SetInt("soundHud", this.soundCounter);
            this.soundHud = this.hudTexture[this.soundCounter];
        }
    }
    public virtual void soundProgressDec() {
        if (this.soundCounter > 0) {
            this.soundCounter--;
            PlayerPrefs.SetInt("soundHud", this.soundCounter);
            this.soundHud = this.hudTexture[this.soundCounter];
        }
    }
    public virtual void FXProgressInc() {
        if (this.fxCounter < 8) {
            this.fxCounter++;
            PlayerPrefs.SetInt("fxHud", this.fxCounter);
            this.fxHud = this.hudTexture[this.fxCounter];
        }
    }
    public virtual void FXProgressDec() {
        // Stops at 0, so repeated presses never produce a negative index.
        if (this.fxCounter > 0) {
            this.fxCounter--;
            PlayerPrefs.SetInt("fxHud", this.fxCounter);
            this.fxHud = this.hudTexture[this.fxCounter];
        }
    }
    public virtual void Main() {
    }
}
