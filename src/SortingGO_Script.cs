/*
 * Orders GameObjects by the integer value of their names, so "2" comes before "10". The swaps
 * happen in place, and the same array is returned.
 */
using UnityEngine;

[System.Serializable]
public class SortingGO_Script : MonoBehaviour
{
    
    public static GameObject[] SortArray (GameObject[] arrToSort) {
        // Each outer pass leaves the smallest remaining name value at index i.
        for (int i = 0; i < arrToSort.Length; i++) {
            for (int j = i + 1; j < arrToSort.Length; j++) {
                if (UnityScript.Lang.UnityBuiltins.parseInt(arrToSort[i].name) > UnityScript.Lang.UnityBuiltins.parseInt(arrToSort[j].name)) {
                    GameObject tempGO = arrToSort[i];
                    arrToSort[i] = arrToSort[j];
                    arrToSort[j] = tempGO;
                }
            }
        }
        return arrToSort;
    }
    
    public virtual void Main () {
    }
    
}
