/*
 * Drives the player's car and draws its race HUD. Update turns the average front-wheel rpm into an
 * engine rpm, picks a gear with ShiftGears and applies torque scaled by speedFactor. OnGUI's race,
 * reverse and brake buttons set speedFactor and drag once Timer_Script.startRace is true.
 * Checkpoint triggers advance the checkpoint and lap counters kept in carsController_Script, and
 * the race end saves any level unlock to PlayerPrefs. The static disableControls flag is shared
 * with the pause menu, which hides the driving buttons while it is set.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    /// <summary>
    /// GearRatio is indexed by CurrentGear. It must hold at least one entry and no zero ratio,
    /// because torque is divided by it.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque;
    public float MaxEngineRPM;
    public float MinEngineRPM;
    /// <summary>
    /// speedFactor multiplies motor torque. OnGUI sets it to 1 while the race button is held, 0
    /// when it is released and -1 while reverse is held.
    /// </summary>
    public float speedFactor;
    public float throttle;
    private float EngineRPM;
    /// <summary>
    /// Checkpoints are found by tag and put in numeric name order, so an array index is the
    /// checkpoint's place on the lap.
    /// </summary>
    private GameObject[] checkPointsArray;
    [System.NonSerialized]
    public static bool disableControls;
    [System.NonSerialized]
    public static int packageBarWidth = 500;
    private float originalWidth;  // you screen width in pixel
    private float originalHeight; // you screen height in pixel
    private Vector3 scale;
    public GUISkin skin;
    public bool offRoad;
    public int speedoMeter;
    public GameObject carFollowSoundGO;
    public Transform[] checkpointsArray;
    public StartUpSoundController_Script startUpSoundController;
    private int cameraCounter;
    public Texture bgLayertopTexture;
    public Texture bgLayerbottomTexture;
    public GUIStyle raceButtonStyle;
    public GUIStyle brakeButtonStyle;
    public GUIStyle reverseButtonStyle;
    public GUIStyle resetButtonStyle;
    public GUIStyle cameraButtontStyle;
    public GUIStyle speedTextStyle;
    
    public PlayerCar_Script () {
        EngineTorque = 600f;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
        throttle = 10f;
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    
    static PlayerCar_Script () {
        packageBarWidth = 500;
    }
    
    public virtual void Start () {
        assignCenterOfMassToSelectedCar();
        checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
        checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
        startUpSoundController = (StartUpSoundController_Script) Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        startUpSoundController.SendMessage("setGamePlayBGMusic");
        carFollowSoundGO = GameObject.Find("StartUpController");
        cameraCounter = 0;
        // The front camera starts off, so the main camera is used until the camera button cycles
        // to the front camera.
        GameObject.Find("FrontCamera").camera.enabled = false;
    }
    
    public virtual void Update () {
        // Drag is cleared every frame. The brake button in OnGUI sets it to 4 only on frames while
        // it is held, so braking ends when the button is released.
        rigidbody.drag = 0;
        // For example, wheels at 400 and 600 rpm in a gear with ratio 3 give an engine rpm of
        // 1500.
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
        ShiftGears();
        // Torque is divided by the ratio. With 600 torque and ratio 3, full throttle gives 200 per
        // wheel and reverse gives -200.
        FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedFactor;
        FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedFactor;
        // Phones steer by tilt. Elsewhere the Horizontal axis, whose range is -1 to 1, gives up to
        // 10 degrees each way.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            FrontLeftWheel.steerAngle = 10 * Input.acceleration.x;
            FrontRightWheel.steerAngle = 10 * Input.acceleration.x;
        }
        else {
            FrontLeftWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
            FrontRightWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
        }
        // Speed is truncated to an int, so 10 m/s shows as 12.
        speedoMeter = (int) (rigidbody.velocity.magnitude * 1.2f);
        // Keeps the StartUpController object at the car's position every frame.
        carFollowSoundGO.transform.position = transform.position;
    }
    
    /// <summary>
    /// Gear choice uses only the left wheel's rpm, while EngineRPM averages both wheels. Above
    /// MaxEngineRPM it takes the first gear from index 0 that keeps rpm under the max. Below
    /// MinEngineRPM it scans down from the last gear for the first that keeps rpm over the min.
    /// With ratios {4,3,2,1}, a left rpm of 800 in gear 0 gives 3200 and moves to gear 1 (2400). A
    /// left rpm of 300 in gear 3 drops to gear 0 (1200). If no gear fits, the current gear stays.
    /// </summary>
    public virtual void ShiftGears () {
        int AppropriateGear = 0;
        if (EngineRPM >= MaxEngineRPM) {
            AppropriateGear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++) {
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
        if (EngineRPM <= MinEngineRPM) {
            AppropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--) {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM) {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }
    
    public virtual void OnGUI () {
        scale.x = (Screen.width / originalWidth); // calculate hor scale
        scale.y = (Screen.height / originalHeight); // calculate vert scale
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        // substitute matrix - only scale is altered from standard
        GUI.skin = skin;
        GUI.skin.button.fontSize = 30;
        GUI.skin.label.fontSize = 40;
        GUI.DrawTexture(new Rect(-6, -7, 1040, 150), bgLayertopTexture); 
        if (!disableControls) {
            // RepeatButton is true on every frame the button is held. Before the race starts,
            // speedFactor is left unchanged.
            if (GUI.RepeatButton(new Rect(685, 670, 370, 100), string.Empty, raceButtonStyle)) {
                if (Timer_Script.startRace) {
                    speedFactor = 1;
                }
            }
            else {
                if (Timer_Script.startRace) {
                    speedFactor = 0;
                }
            }
            if (GUI.RepeatButton(new Rect(-10, 674, 1100, 100), string.Empty, brakeButtonStyle) && Timer_Script.startRace) {
                rigidbody.drag = 4;
            }
            // Reverse is checked after the race button, so holding it overrides the 0 set while
            // the race button is up.
            if (GUI.RepeatButton(new Rect(0, 570, 370, 100), string.Empty, reverseButtonStyle) && Timer_Script.startRace) {
                speedFactor = -1;
            }
            if (GUI.Button(new Rect(885, 125, 150, 150), string.Empty, cameraButtontStyle)) {
                // The camera button steps through three views: a far chase view (distance 40,
                // height 12), then the front camera, then back to the main camera at distance 25
                // and height 8.
                if (cameraCounter == 0) {
                    CameraSmoothFollow_Script.distance = 40;
                    CameraSmoothFollow_Script.height = 12;
                    cameraCounter = 1;
                }
                else if (cameraCounter == 1) {
                    GameObject.Find("FrontCamera").camera.enabled = true;
                    GameObject.Find("Main Camera").camera.enabled = false;
                    cameraCounter = 2;
                }
                else if (cameraCounter == 2) {
                    GameObject.Find("FrontCamera").camera.enabled = false;
                    GameObject.Find("Main Camera").camera.enabled = true;
                    CameraSmoothFollow_Script.distance = 25;
                    CameraSmoothFollow_Script.height = 8;
                    cameraCounter = 0;
                }
            }
        }
        // The speed label is drawn even while controls are disabled, for example while paused.
        GUI.Label(new Rect(430, 13, 100, 50), speedoMeter.ToString(), speedTextStyle);
        GUI.matrix = svMat; // restore matrix
    }
    
    /// <summary>
    /// Counts a checkpoint only when it is the next one in sorted order; checkpoint 0 after the last
    /// one counts a lap, and the HUD's total of 2 laps finishes the race.
    /// </summary>
    public virtual void OnTriggerEnter (Collider other) {
        // A checkpoint hit out of order, or hit again, changes nothing.
        int index = System.Array.IndexOf(checkPointsArray, other.gameObject);
        if (index == carsController_Script.player_checkPoint + 1) {
            carsController_Script.player_checkPoint = index;
        }
        else if (index == 0 && carsController_Script.player_checkPoint == checkPointsArray.Length - 1) {
            carsController_Script.player_checkPoint = 0;
            carsController_Script.player_lapCount++;
            if (carsController_Script.player_lapCount == 2) {
                finishRace();
            }
        }
    }
    
    /// <summary>
    /// Takes the race clock as the player's time, ranks the six cars by time and unlocks the next
    /// level as the level screen's popups say: 3rd or better in level 1, 2nd or better in level 2,
    /// 1st in level 3.
    /// </summary>
    public virtual void finishRace () {
        // The clock is copied before ranking so the player's entry can be found by an exact float
        // match.
        Timer_Script.player_Timer = Timer_Script.timer;
        Timer_Script.assignTimersToEachCar();
        Timer_Script.setPositionsAccordingToTime();
        // place becomes the 1-based position of the first time equal to the player's. For times
        // [50.2, 53.9, 57.0] and a player time of 53.9, it stops at 2.
        int place = 1;
        while ((float) Timer_Script.timePositionArray[place - 1] != Timer_Script.player_Timer) {
            place++;
        }
        // Level 4 has no branch, so finishing it unlocks nothing.
        int level = PlayerPrefs.GetInt("LevelNumer");
        if (level == 1 && place <= 3) {
            PlayerPrefs.SetInt("UnlockedLevel2", 1);
        }
        else if (level == 2 && place <= 2) {
            PlayerPrefs.SetInt("UnlockedLevel3", 1);
        }
        else if (level == 3 && place == 1) {
            PlayerPrefs.SetInt("UnlockedLevel4", 1);
        }
    }
    
    public virtual void assignCenterOfMassToSelectedCar () {
        // Each of the six car choices gets its own center of mass; any other value leaves the
        // center of mass unchanged.
        int selectedCar = PlayerPrefs.GetInt("SelectedPlayerCar");
        if (selectedCar == 1) {
            rigidbody.centerOfMass = new Vector3(0.03f, 0, 0);
        }
        else if (selectedCar == 2) {
            rigidbody.centerOfMass = new Vector3(-0.038f, 0.1f, 0);
        }
        else if (selectedCar == 3) {
            rigidbody.centerOfMass = new Vector3(0.03f, 0.1f, 0);
        }
        else if (selectedCar == 4) {
            rigidbody.centerOfMass = new Vector3(-0.085f, 0.1f, 0);
        }
        else if (selectedCar == 5) {
            rigidbody.centerOfMass = new Vector3(-0.052f, 0.1f, 0);
        }
        else if (selectedCar == 6) {
            rigidbody.centerOfMass = new Vector3(0.03f, 0, 0);
        }
    }
    
    public virtual void Main () {
    }
    
}
