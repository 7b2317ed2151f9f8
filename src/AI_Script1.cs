using UnityEngine;

// The same rival under the name carsController_Script looks it up by.
[System.Serializable]
public class AI_Script1 : AI_Script
{
}
