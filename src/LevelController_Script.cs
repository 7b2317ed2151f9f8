/*
 * Draws the level-select screen on a 1024x768 design canvas scaled to the real screen. Start makes
 * sure the three unlock flags exist in PlayerPrefs, with 0 as the locked default. OnGUI reads
 * these flags every frame to decide whether a level button starts the race or opens a popup that
 * says how to unlock it. Choosing an open level stores its number under "LevelNumer" and loads
 * loadingScene, which reads that key to pick the race scene. PlayerCar_Script.finishRace sets the
 * flags to 1.
 */
using UnityEngine;

[System.Serializable]
public class LevelController_Script : MonoBehaviour
{
    private float originalWidth;  // you screen width in pixel
    private float originalHeight; // you screen height in pixel
    private Vector3 scale;
    public GUISkin skin;
    public Texture lockLevelTexture;
    public Texture popUpBGTexture;
    private int level1_Race;
    private int level2_Race;
    private int level3_Race;
    private int level4_Race;
    /// <summary>
    /// There is one flag per locked level. While any of them is true, the four level buttons are
    /// hidden and only that popup and the back button respond.
    /// </summary>
    private bool displayPopUp1;
    private bool displayPopUp2;
    private bool displayPopUp3;
    public GUIStyle bgLayerStyle;
    public GUIStyle labelStyle;
    public GUIStyle levelButtonsStyle01;
    public GUIStyle levelButtonsStyle02;
    public GUIStyle levelButtonsStyle03;
    public GUIStyle levelButtonsStyle04;
    public GUIStyle crossButtonStyle;
    public GUIStyle backButtonStyle;
    public StartUpSoundController_Script startUpSoundController;
    
    /// <summary>
    /// The 1024x768 design size is the coordinate space that every Rect in OnGUI is written in.
    /// </summary>
    public LevelController_Script () {
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    
    public virtual void Start () {
        startUpSoundController = (StartUpSoundController_Script) Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        // Keys are written only when missing, so an unlock saved in an earlier session is never
        // reset to 0 here.
        if (PlayerPrefs.HasKey("UnlockedLevel2")) {
            Debug.Log("hasKey");
        }
        else {
            PlayerPrefs.SetInt("UnlockedLevel2", 0);
        }
        if (PlayerPrefs.HasKey("UnlockedLevel3")) {
            Debug.Log("hasKey");
        }
        else {
            PlayerPrefs.SetInt("UnlockedLevel3", 0);
        }
        if (PlayerPrefs.HasKey("UnlockedLevel4")) {
            Debug.Log("hasKey");
        }
        else {
            PlayerPrefs.SetInt("UnlockedLevel4", 0);
        }
        displayPopUp1 = false;
        displayPopUp2 = false;
        displayPopUp3 = false;
        AppTrackerAndroid.loadModuleToCache("inapp");
        Screen.orientation = ScreenOrientation.AutoRotation;
        AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");
    }
    
    public virtual void Update () {
    }
    
    public virtual void OnGUI () {
        // The scale maps design pixels to screen pixels. For example, a 2048x1536 screen gives 2
        // on both axes, while a 1280x720 screen gives 1.25 by 0.9375 and stretches the layout.
        scale.x = (Screen.width / originalWidth); // calculate hor scale
        scale.y = (Screen.height / originalHeight); // calculate vert scale
        scale.z = 1;
        // The previous matrix is restored at the end of OnGUI so GUI drawn outside this method is
        // not left scaled.
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        GUI.skin.label.fontSize = 30;
        GUI.Box(new Rect(0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
        if (!displayPopUp1 && !displayPopUp2 && !displayPopUp3) { 
            // Level 1 has no unlock check, so it can always be started.
            if (GUI.Button(new Rect(30, 180, 290, 230), string.Empty, levelButtonsStyle01)) {
                PlayerPrefs.SetInt("LevelNumer", 1);
                Application.LoadLevel("loadingScene");
                startUpSoundController.SendMessage("playButtonSound");
            }
            if (GUI.Button(new Rect(331, 180, 315, 230), string.Empty, levelButtonsStyle02)) {
                startUpSoundController.SendMessage("playButtonSound");
                // GetInt would return 0 for a missing key, but Start has already created all three
                // keys.
                if (PlayerPrefs.GetInt("UnlockedLevel2") == 1) {
                    PlayerPrefs.SetInt("LevelNumer", 2);
                    Application.LoadLevel("loadingScene");
                }
                else {
                    displayPopUp1 = true;
                }
            }
            if (GUI.Button(new Rect(30, 440, 290, 230), string.Empty, levelButtonsStyle03)) {
                startUpSoundController.SendMessage("playButtonSound");
                if (PlayerPrefs.GetInt("UnlockedLevel3") == 1) {
                    PlayerPrefs.SetInt("LevelNumer", 3);
                    Application.LoadLevel("loadingScene");
                }
                else {
                    displayPopUp2 = true;
                }
            }
            if (GUI.Button(new Rect(331, 445, 315, 230), string.Empty, levelButtonsStyle04)) {
                startUpSoundController.SendMessage("playButtonSound");
                if (PlayerPrefs.GetInt("UnlockedLevel4") == 1) {
                    PlayerPrefs.SetInt("LevelNumer", 4);
                    Application.LoadLevel("loadingScene");
                }
                else {
                    displayPopUp3 = true;
                }
            }
        }
        // The back button sits outside the popup check, so it works even while a popup is shown.
        if (GUI.Button(new Rect(20, 680, 150, 60), string.Empty, backButtonStyle)) {
            startUpSoundController.SendMessage("playButtonSound");
            Application.LoadLevel("carGarageScene");
            AppTrackerAndroid.loadModule("inapp");
        }
        // Lock overlays are drawn after the buttons so they sit on top, using the same Rects as
        // buttons 2 to 4. They show whether or not a popup is open.
        if (PlayerPrefs.GetInt("UnlockedLevel2") == 0) {
            GUI.DrawTexture(new Rect(331, 180, 315, 230), lockLevelTexture);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel3") == 0) {
            GUI.DrawTexture(new Rect(30, 440, 290, 230), lockLevelTexture);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel4") == 0) {
            GUI.DrawTexture(new Rect(331, 445, 315, 230), lockLevelTexture);
        }
        // Each popup covers a full-width band. Only its own cross button clears its flag, which
        // brings the level buttons back on the next OnGUI call.
        if (displayPopUp1) {
            GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
            GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\nCross Finish Line atleast 3rd in Level 1", labelStyle);
            if (GUI.Button(new Rect(795, 265, 68, 68), string.Empty, crossButtonStyle)) {
                displayPopUp1 = false;
            }
        }
        if (displayPopUp2) {
            GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
            GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\nCross Finish Line atleast 2nd in Level 2", labelStyle);
            if (GUI.Button(new Rect(795, 265, 68, 68), string.Empty, crossButtonStyle)) {
                displayPopUp2 = false;
            }
        }
        if (displayPopUp3) {
            GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
            GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\nCross Finish Line 1st in Level 3", labelStyle);
            if (GUI.Button(new Rect(795, 265, 68, 68), string.Empty, crossButtonStyle)) {
                displayPopUp3 = false;
            }
        }
        GUI.matrix = svMat; // restore matrix
    }
    
    public virtual void Main () {
    }
    
}
