using UnityEngine;

[System.Serializable]
public class AI_Script : MonoBehaviour
{
    public GameObject playerCar;
    public float speed;
    public int checkPoint;
    public int lapCount;
    private GameObject[] checkPointsArray;
    private bool finished;
    
    public AI_Script () {
        speed = 20f;
    }
    
    public virtual void Start () {
        checkPointsArray = SortingGO_Script.SortArray(GameObject.FindGameObjectsWithTag("checkPoints"));
        checkPoint = 0;
        lapCount = 0;
        finished = false;
    }
    
    // carsController_Script hands every rival the selected player car.
    public virtual void getPlayerCar (GameObject car) {
        playerCar = car;
    }
    
    /// <summary>
    /// Once the race has started, drives toward the next checkpoint in sorted order at its own
    /// speed; reaching checkpoint 0 after the last one counts a lap, and lap 2 ends its race.
    /// Time.deltaTime is 0 while paused, so the rival stands still then.
    /// </summary>
    public virtual void Update () {
        if (Timer_Script.startRace && !finished) {
            Vector3 target = checkPointsArray[(checkPoint + 1) % checkPointsArray.Length].transform.position;
            Vector3 toTarget = target - transform.position;
            float step = speed * Time.deltaTime;
            if (step < toTarget.magnitude) {
                transform.position = transform.position + toTarget * (step / toTarget.magnitude);
            }
            else {
                transform.position = target;
                checkPoint = (checkPoint + 1) % checkPointsArray.Length;
                if (checkPoint == 0) {
                    lapCount++;
                }
                finished = (lapCount == 2);
                reportProgress();
            }
        }
    }
    
    /// <summary>
    /// Writes this rival's checkpoint and lap for the race HUD, and its finish time once done. The
    /// rival's number ends its object's name: Enemy_AICar03 is enemy 3.
    /// </summary>
    public virtual void reportProgress () {
        int enemy = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(name.Length - 2));
        if (enemy == 1) {
            carsController_Script.enemy1_checkPoint = checkPoint;
            carsController_Script.enemy1_lapCount = lapCount;
            if (finished) Timer_Script.enemy1_Timer = Timer_Script.timer;
        }
        else if (enemy == 2) {
            carsController_Script.enemy2_checkPoint = checkPoint;
            carsController_Script.enemy2_lapCount = lapCount;
            if (finished) Timer_Script.enemy2_Timer = Timer_Script.timer;
        }
        else if (enemy == 3) {
            carsController_Script.enemy3_checkPoint = checkPoint;
            carsController_Script.enemy3_lapCount = lapCount;
            if (finished) Timer_Script.enemy3_Timer = Timer_Script.timer;
        }
        else if (enemy == 4) {
            carsController_Script.enemy4_checkPoint = checkPoint;
            carsController_Script.enemy4_lapCount = lapCount;
            if (finished) Timer_Script.enemy4_Timer = Timer_Script.timer;
        }
        else if (enemy == 5) {
            carsController_Script.enemy5_checkPoint = checkPoint;
            carsController_Script.enemy5_lapCount = lapCount;
            if (finished) Timer_Script.enemy5_Timer = Timer_Script.timer;
        }
    }
    
    public virtual void Main () {
    }
    
}
