using UnityEngine;

// The same rival under the name carsController_Script looks it up by.
[System.Serializable]
public class AI_Script3 : AI_Script
{
}
