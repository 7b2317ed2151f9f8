/*
 * Draws the main menu on a 1024x768 design canvas scaled to the screen and sends its three buttons
 * to the garage scene, the sound settings scene or an external store page. The pause menu sets the
 * static isFromGamePlay flag when leaving a race. Start then uses that flag once to switch the
 * shared sound controller back to menu music.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuController_Script : MonoBehaviour
{
    private float originalWidth;  // you screen width in pixel
    private float originalHeight; // you screen height in pixel
    private Vector3 scale;
    public GUISkin skin;
    public StartUpSoundController_Script startUpSoundController;
    /// <summary>
    /// The field is static, so the value set before this scene loads is still there when Start
    /// runs.
    /// </summary>
    [System.NonSerialized]
    public static bool isFromGamePlay;
    public GUIStyle bgLayerStyle;
    public GUIStyle playButtonSyle;
    public GUIStyle moreGamesButtonSyle;
    public GUIStyle settingsButtonSyle;
    
    public MainMenuController_Script () {
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    
    static MainMenuController_Script () {
        isFromGamePlay = false;
    }
    
    public virtual void Start () {
        startUpSoundController = (StartUpSoundController_Script) Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        // The flag is cleared right after use, so later visits to the menu from other scenes keep
        // whatever music is already playing.
        if (isFromGamePlay) {
            startUpSoundController.SendMessage("setMenuBGMusic");
            isFromGamePlay = false;
        }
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
        GUI.skin.label.fontSize = 30;
        GUI.Box(new Rect(0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
        // The buttons are stacked 100 design pixels apart at x 750. Each plays the button sound
        // through the controller found in Start.
        if (GUI.Button(new Rect(750, 250, 250, 100), string.Empty, playButtonSyle)) {
            startUpSoundController.SendMessage("playButtonSound");
            Application.LoadLevel("carGarageScene");
        }
        if (GUI.Button(new Rect(750, 350, 250, 100), string.Empty, settingsButtonSyle)) {
            startUpSoundController.SendMessage("playButtonSound");
            Application.LoadLevel("settingsSoundMenu");
        }
        if (GUI.Button(new Rect(750, 450, 250, 100), string.Empty, moreGamesButtonSyle)) {
            startUpSoundController.SendMessage("playButtonSound");
            Application.OpenURL("https://play.google.com/store/apps/developer?id=PrireTor+GameStudio");
        }
        GUI.matrix = svMat; // restore matrix
    }
    
    public virtual void Main () {
    }
    
}
