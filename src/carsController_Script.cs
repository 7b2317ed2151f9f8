/*
 * Runs the race HUD for one player car against five AI cars, turning each car's lap and checkpoint
 * counters into a finishing position, a lap readout and a wrong-way warning. Start resets all
 * counters, activates the chosen player car, hands it to each AI car and loads the ordered
 * checkpoint list. Each frame, Update converts laps into score offsets, ranks the player against
 * the sorted enemy scores, rebuilds the lap text and checks the player's heading. OnGUI then draws
 * these strings in a fixed 1024x768 layout scaled to the screen.
 */
using System;
using Array = UnityScript.Lang.Array;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class carsController_Script : MonoBehaviour {
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public GameObject[] playerCarArray;
    public GameObject[] enemyCarArray;
    /// <summary>
    /// Holds one progress score per enemy car at indices 0 to 4, and is re-sorted every frame so
    /// that index 4 is always the leading enemy.
    /// </summary>
    public Array positionArray;
    private GameObject[] checkPointsArray;
    [NonSerialized]
    public static int player_lapCount;
    [NonSerialized]
    public static int enemy1_lapCount;
    [NonSerialized]
    public static int enemy2_lapCount;
    [NonSerialized]
    public static int enemy3_lapCount;
    [NonSerialized]
    public static int enemy4_lapCount;
    [NonSerialized]
    public static int enemy5_lapCount;
    /// <summary>
    /// Each check value is its car's lap count converted to a score offset of 135 per lap, set by
    /// manageCarLaps.
    /// </summary>
    public int player_lapCountCheck;
    public int enemy1_lapCountCheck;
    public int enemy2_lapCountCheck;
    public int enemy3_lapCountCheck;
    public int enemy4_lapCountCheck;
    public int enemy5_lapCountCheck;
    [NonSerialized]
    public static int player_checkPoint;
    [NonSerialized]
    public static int enemy1_checkPoint;
    [NonSerialized]
    public static int enemy2_checkPoint;
    [NonSerialized]
    public static int enemy3_checkPoint;
    [NonSerialized]
    public static int enemy4_checkPoint;
    [NonSerialized]
    public static int enemy5_checkPoint;
    /// <summary>
    /// The player's combined score of checkpoint plus lap offset; the enemy equivalents are kept in
    /// positionArray.
    /// </summary>
    public int player_Postion;
    public int enemy1_Postion;
    public int enemy2_Postion;
    public int enemy3_Postion;
    public int enemy4_Postion;
    public int enemy5_Postion;
    private string positionText;
    private string lapText;
    private string wrongWayText;
    public GUIStyle randomTextStyle;
    public GUIStyle speedTextStyle;
    public carsController_Script() {
        this.originalWidth = 1024f;
        this.originalHeight = 768f;
        this.positionArray = new Array();
    }
    public virtual void Start() {
        carsController_Script.player_lapCount = 0;
        carsController_Script.enemy1_lapCount = 0;
        carsController_Script.enemy2_lapCount = 0;
        carsController_Script.enemy3_lapCount = 0;
        carsController_Script.enemy4_lapCount = 0;
        carsController_Script.enemy5_lapCount = 0;
        this.player_lapCountCheck = 0;
        this.enemy1_lapCountCheck = 0;
        this.enemy2_lapCountCheck = 0;
        this.enemy3_lapCountCheck = 0;
        this.enemy4_lapCountCheck = 0;
        this.enemy5_lapCountCheck = 0;
        carsController_Script.player_checkPoint = 0;
        carsController_Script.enemy1_checkPoint = 0;
        carsController_Script.enemy2_checkPoint = 0;
        carsController_Script.enemy3_checkPoint = 0;
        carsController_Script.enemy4_checkPoint = 0;
        carsController_Script.enemy5_checkPoint = 0;
        this.player_Postion = 0;
        this.enemy1_Postion = 0;
        this.enemy2_Postion = 0;
        this.enemy3_Postion = 0;
        this.enemy4_Postion = 0;
        this.enemy5_Postion = 0;
        // SelectedPlayerCar is stored 1-based, so a saved value of 1 activates element 0 of
        // playerCarArray.
        this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1].SetActive(true);
        // Each AI car is found by scene name. Component.SendMessage delivers getPlayerCar to every
        // script on that car's GameObject, passing the active player car.
        GameObject.Find("Enemy_AICar01").GetComponent("AI_Script1").SendMessage("getPlayerCar", this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar02").GetComponent("AI_Script").SendMessage("getPlayerCar", this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar03").GetComponent("AI_Script2").SendMessage("getPlayerCar", this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar04").GetComponent("AI_Script3").SendMessage("getPlayerCar", this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        GameObject.Find("Enemy_AICar05").GetComponent("AI_Script3").SendMessage("getPlayerCar", this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
        this.checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
        // The sorted order matters because wrongWayIndication indexes this array directly by the
        // player's checkpoint number.
        this.checkPointsArray = SortingGO_Script.SortArray(this.checkPointsArray);
    }
    public virtual void Update() {
        // manageCarLaps has to run before displayPositions so that the ranking uses this frame's
        // lap offsets.
        this.manageCarLaps();
        this.displayPositions();
        this.displayLaps();
        this.wrongWayIndication();
    }
    public virtual void manageCarLaps() {
        // Maps laps 0 to 4 onto 0, 135, 270, 405 and 540. A lap count above 4 matches no branch,
        // so the previous offset stays. For example, lap 1 at checkpoint 10 scores 145, which
        // beats lap 0 at checkpoint 120 with a score of 120.
        int playerLaps = carsController_Script.player_lapCount;
        if (playerLaps == 0) this.player_lapCountCheck = 0; else if (playerLaps == 1) this.player_lapCountCheck = 135; else if (playerLaps == 2) this.player_lapCountCheck = 270; else if (playerLaps == 3) this.player_lapCountCheck = 405; else if (playerLaps == 4) this.player_lapCountCheck = 540;
        int enemy1Laps = carsController_Script.enemy1_lapCount;
        if (enemy1Laps == 0) this.enemy1_lapCountCheck = 0; else if (enemy1Laps == 1) this.enemy1_lapCountCheck = 135; else if (enemy1Laps == 2) this.enemy1_lapCountCheck = 270; else if (enemy1Laps == 3) this.enemy1_lapCountCheck = 405; else if (enemy1Laps == 4) this.enemy1_lapCountCheck = 540;
        int enemy2Laps = carsController_Script.enemy2_lapCount;
        if (enemy2Laps == 0) this.enemy2_lapCountCheck = 0; else if (enemy2Laps == 1) this.enemy2_lapCountCheck = 135; else if (enemy2Laps == 2) this.enemy2_lapCountCheck = 270; else if (enemy2Laps == 3) this.enemy2_lapCountCheck = 405; else if (enemy2Laps == 4) this.enemy2_lapCountCheck = 540;
        int enemy3Laps = carsController_Script.enemy3_lapCount;
        if (enemy3Laps == 0) this.enemy3_lapCountCheck = 0; else if (enemy3Laps == 1) this.enemy3_lapCountCheck = 135; else if (enemy3Laps == 2) this.enemy3_lapCountCheck = 270; else if (enemy3Laps == 3) this.enemy3_lapCountCheck = 405; else if (enemy3Laps == 4) this.enemy3_lapCountCheck = 540;
        int enemy4Laps = carsController_Script.enemy4_lapCount;
        if (enemy4Laps == 0) this.enemy4_lapCountCheck = 0; else if (enemy4Laps == 1) this.enemy4_lapCountCheck = 135; else if (enemy4Laps == 2) this.enemy4_lapCountCheck = 270; else if (enemy4Laps == 3) this.enemy4_lapCountCheck = 405; else if (enemy4Laps == 4) this.enemy4_lapCountCheck = 540;
        int enemy5Laps = carsController_Script.enemy5_lapCount;
        if (enemy5Laps == 0) this.enemy5_lapCountCheck = 0; else if (enemy5Laps == 1) this.enemy5_lapCountCheck = 135; else if (enemy5Laps == 2) this.enemy5_lapCountCheck = 270; else if (enemy5Laps == 3) this.enemy5_lapCountCheck = 405; else if (enemy5Laps == 4) this.enemy5_lapCountCheck = 540;
    }
    public virtual void displayLaps() {
        // The total shown after the slash is fixed at 2, whatever the lap count reaches.
        this.lapText = carsController_Script.player_lapCount.ToString() + "/" + "2";
    }
    public virtual void displayPositions() {
        this.player_Postion = carsController_Script.player_checkPoint + this.player_lapCountCheck;
        this.positionArray[0] = carsController_Script.enemy1_checkPoint + this.enemy1_lapCountCheck;
        this.positionArray[1] = carsController_Script.enemy2_checkPoint + this.enemy2_lapCountCheck;
        this.positionArray[2] = carsController_Script.enemy3_checkPoint + this.enemy3_lapCountCheck;
        this.positionArray[3] = carsController_Script.enemy4_checkPoint + this.enemy4_lapCountCheck;
        this.positionArray[4] = carsController_Script.enemy5_checkPoint + this.enemy5_lapCountCheck;
        // After an ascending sort, index 4 holds the highest enemy score and index 0 the lowest.
        // The comparisons below read them in that order.
        this.positionArray.sort();
        int enemyFirst = RuntimeServices.UnboxInt32(this.positionArray[4]);
        int enemySecond = RuntimeServices.UnboxInt32(this.positionArray[3]);
        int enemyThird = RuntimeServices.UnboxInt32(this.positionArray[2]);
        int enemyFourth = RuntimeServices.UnboxInt32(this.positionArray[1]);
        int enemyFifth = RuntimeServices.UnboxInt32(this.positionArray[0]);
        // Every comparison is strict. If the player's score equals an enemy score, no branch
        // matches and positionText keeps its earlier value. For example, with enemy scores 150,
        // 140, 90, 60, 20 and a player score of 100, the player is below 140 and above 90, which
        // gives "3/6".
        if (this.player_Postion > enemyFirst) this.positionText = "1/6";
        if (this.player_Postion < enemyFirst && this.player_Postion > enemySecond) this.positionText = "2/6";
        if (this.player_Postion < enemySecond && this.player_Postion > enemyThird) this.positionText = "3/6";
        if (this.player_Postion < enemyThird && this.player_Postion > enemyFourth) this.positionText = "4/6";
        if (this.player_Postion < enemyFourth && this.player_Postion > enemyFifth) this.positionText = "5/6";
        if (this.player_Postion < enemyFifth) this.positionText = "6/6";
    }
    public virtual void wrongWayIndication() {
        // A negative dot product means the car faces more than 90 degrees away from the forward
        // direction of its current checkpoint. Zero or above clears the message.
        if (!(Vector3.Dot(this.checkPointsArray[carsController_Script.player_checkPoint].transform.forward, this.playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1].transform.forward) >= 0)) this.wrongWayText = "Wrong Way"; else this.wrongWayText = String.Empty;
    }
    public virtual void OnGUI() {
        // Layout is authored in 1024x768 units. On a 2048x1536 screen the scale becomes (2, 2), so
        // the wrong-way label at (380, 160) is drawn at (760, 320).
        this.scale.x = Screen.width / this.originalWidth;
        this.scale.y = Screen.height / this.originalHeight;
        this.scale.z = 1;
        // The previous matrix is saved here and restored at the end so that scaling does not leak
        // into other OnGUI drawing.
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
        GUI.skin = this.skin;
        GUI.skin.button.fontSize = 30;
        GUI.skin.label.fontSize = 40;
        // The wrong-way label is drawn even while paused; only the position and lap labels are
        // hidden.
        GUI.Label(new Rect(380, 160, 300, 50), this.wrongWayText, this.randomTextStyle);
        if (!PauseController_Script.paused) {
            GUI.Label(new Rect(160, 10, 100, 50), this.positionText, this.randomTextStyle);
            GUI.Label(new Rect(910, 80, 100, 50), this.lapText, this.randomTextStyle);
        }
        GUI.matrix = matrix;
    }
    public virtual void Main() {
    }
}
