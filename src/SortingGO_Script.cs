using UnityEngine;

[System.Serializable]
public class SortingGO_Script : MonoBehaviour
{
    
    /// <summary>
    /// Sorts the given array in place, ascending by name parsed as an integer, and returns the same
    /// array; equal values are swapped only when strictly greater.
    /// </summary>
    public static GameObject[] SortArray (GameObject[] arrToSort) {
        GameObject[] objArray = arrToSort;
        for (int i = 0; i < objArray.Length; i++) {
            for (int j = i + 1; j < objArray.Length; j++) {
                if (UnityScript.Lang.UnityBuiltins.parseInt((objArray[i].gameObject.name).ToString()) > UnityScript.Lang.UnityBuiltins.parseInt((objArray[j].gameObject.name).ToString())) {
                    GameObject tempGO = objArray[i];
                    objArray[i] = objArray[j];
                    objArray[j] = tempGO;
                }
            }
        }
        return objArray;
    }
    
    public virtual void Main () {
    }
    
}
