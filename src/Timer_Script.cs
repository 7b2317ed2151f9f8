/*
 * Runs a race's on-screen clock: a countdown, then an elapsed race timer, then a standings table.
 * Update advances either the countdown or the race timer, depending on the shared startRace flag.
 * OnGUI draws everything and sets startRace once the countdown falls below one. Code elsewhere
 * fills player_Timer and then calls assignTimersToEachCar and setPositionsAccordingToTime in that
 * order. That order matters because the standings table reads the sorted timePositionArray and the
 * time-to-name table as soon as player_Timer is positive.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Timer_Script : MonoBehaviour
{
    float originalWidth;
    float originalHeight;
    Vector3 scale;
    public GUISkin skin;

    /// <summary>
    /// Sets the reference resolution that all the hard-coded GUI rectangles below are laid out in.
    /// </summary>
    public Timer_Script()
    {
        originalWidth = 1024;
        originalHeight = 768;
    }
    [NonSerialized]
    public static int displayMinutes;
    [NonSerialized]
    public static int displaySeconds;
    [NonSerialized]
    public static int displayFractionSeconds;
    [NonSerialized]
    public static String timerText;
    [NonSerialized]
    public static float timer;
    public String countDownText;
    public float countDown;
    [NonSerialized]
    public static Hashtable hashTemp = new Hashtable();
    [NonSerialized]
    public static float player_Timer;
    [NonSerialized]
    public static float enemy1_Timer;
    [NonSerialized]
    public static float enemy2_Timer;
    [NonSerialized]
    public static float enemy3_Timer;
    [NonSerialized]
    public static float enemy4_Timer;
    [NonSerialized]
    public static float enemy5_Timer;
    [NonSerialized]
    public static UnityScript.Lang.Array timePositionArray = new UnityScript.Lang.Array();
    public GUIStyle timerStyle;
    [NonSerialized]
    public static bool startRace;
    public void Start()
    {
        // Static fields keep their values across scene loads, so every race-wide value is reset
        // here; timeScale 1 resumes play if a previous scene stopped time.
        Timer_Script.hashTemp.Clear();
        Timer_Script.timer = 0;
        this.countDown = 4;
        Time.timeScale = 1;
        Timer_Script.startRace = false;
        Timer_Script.player_Timer = 0;
        Timer_Script.enemy1_Timer = 0;
        Timer_Script.enemy2_Timer = 0;
        Timer_Script.enemy3_Timer = 0;
        Timer_Script.enemy4_Timer = 0;
        Timer_Script.enemy5_Timer = 0;
    }

    public void Update()
    {
        // After startRace is set, countDown stops changing and stays below 1, so OnGUI keeps
        // taking the race branch.
        if (Timer_Script.startRace)
            Timer_Script.timer += Time.deltaTime;
        else
            this.countDown -= Time.deltaTime;
    }

    public void OnGUI()
    {
        // Scales 1024x768 layout to the real screen, e.g. 1920x1080 gives 1.875 by 1.40625; the
        // saved matrix is restored at the end so other GUI code is unaffected.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin = this.skin;
        GUI.skin.button.fontSize = 30;
        GUI.skin.label.fontSize = 40;
        // Starting at 4, the countdown shows 04 for the first frame, then 03, 02 and 01; below 1
        // it shows GO only until the race timer reaches one second.
        Timer_Script.displaySeconds = (int)(this.countDown % 60);
        if (this.countDown < 1)
        {
            if (Timer_Script.timer < 1)
            {
                this.countDownText = "GO";
                GUI.Label(new Rect(480, 160, 150, 300), this.countDownText, this.timerStyle);
            }
            Timer_Script.startRace = true;
        }
        else
        {
            this.countDownText = string.Format("{0:00}", Timer_Script.displaySeconds);
            GUI.Label(new Rect(480, 160, 150, 300), this.countDownText, this.timerStyle);
        }
        if (Timer_Script.startRace)
            GUI.Label(new Rect(900, 30, 300, 300), setTimeFormatforDisplay(Timer_Script.timer), this.timerStyle);
        else
            GUI.Label(new Rect(900, 30, 300, 300), "00:00:00", this.timerStyle);
        // Once the player has finished, the standings list the six names by time, fastest first.
        if (Timer_Script.player_Timer > 0)
        {
            for (int i = 0; i < 6; i++)
            {
                float time = (float)Timer_Script.timePositionArray[i];
                GUI.Label(new Rect(350, 250 + 60 * i, 400, 60), (i + 1) + ". " + Timer_Script.hashTemp[time] + " " + setTimeFormatforDisplay(time), this.timerStyle);
            }
        }
            GUI.matrix = svMat;
    }
    /// <summary>
    /// Gives a projected time to each enemy with no recorded time: the player's time plus 100 minus
    /// its checkpoint count. For example, a player at 90 s and an enemy at checkpoint 70 gives 120
    /// s. Times that are already non-zero are kept.
    /// </summary>
    public static void assignTimersToEachCar() {
        if (Timer_Script.enemy1_Timer == 0)
            Timer_Script.enemy1_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy1_checkPoint);
        if (Timer_Script.enemy2_Timer == 0)
            Timer_Script.enemy2_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy2_checkPoint);
        if (Timer_Script.enemy3_Timer == 0)
            Timer_Script.enemy3_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy3_checkPoint);
        if (Timer_Script.enemy4_Timer == 0)
            Timer_Script.enemy4_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy4_checkPoint);
        if (Timer_Script.enemy5_Timer == 0)
            Timer_Script.enemy5_Timer = Timer_Script.player_Timer + (100 - carsController_Script.enemy5_checkPoint);
    }
    /// <summary>
    /// Copies the six times into the array, labels each time in hashTemp, then sorts the array
    /// ascending. The Remove before each Add stops Add from throwing when a key is repeated.
    /// </summary>
    public static void setPositionsAccordingToTime() {
        Timer_Script.timePositionArray[0] = Timer_Script.player_Timer;
        Timer_Script.timePositionArray[1] = Timer_Script.enemy1_Timer;
        Timer_Script.timePositionArray[2] = Timer_Script.enemy2_Timer;
        Timer_Script.timePositionArray[3] = Timer_Script.enemy3_Timer;
        Timer_Script.timePositionArray[4] = Timer_Script.enemy4_Timer;
        Timer_Script.timePositionArray[5] = Timer_Script.enemy5_Timer;
        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[0]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[0], "Mira");

        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[1]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[1], "Tessa");

        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[2]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[2], "Lena");

        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[3]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[3], "Nora");

        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[4]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[4], "Yara");

        Timer_Script.hashTemp.Remove(Timer_Script.timePositionArray[5]);
        Timer_Script.hashTemp.Add(Timer_Script.timePositionArray[5], "Ivy");
        Timer_Script.timePositionArray.sort();
    }

    /// <summary>
    /// Formats seconds as minutes:seconds:hundredths, e.g. 75.456 gives 01:15:45. It also
    /// overwrites the shared display fields as a side effect.
    /// </summary>
    public static String setTimeFormatforDisplay(float timeInSeconds)
    {
        Timer_Script.displayMinutes = (int)(timeInSeconds / 60);
        Timer_Script.displaySeconds = (int)(timeInSeconds % 60);
        Timer_Script.displayFractionSeconds = (int)(timeInSeconds * 100 % 100);
        Timer_Script.timerText = string.Format("{0:00}:{1:00}:{2:00}",
            Timer_Script.displayMinutes, Timer_Script.displaySeconds, Timer_Script.displayFractionSeconds);

        return Timer_Script.timerText;
    }

    public void Main() { }
}
