/*
 * Maps the level number saved under "LevelNumer" to its race scene name and loads that scene
 * asynchronously, so this scene stays on screen while loading runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour
{
    private string loadLevel;
    
    public virtual IEnumerator Start () {
        int LevelNum = PlayerPrefs.GetInt("LevelNumer");
        // Only the values 1 to 4 pick a scene; any other value leaves loadLevel unset.
        if (LevelNum == 1) {
            loadLevel = "gamePlayScene 1";
        }
        else if (LevelNum == 2) {
            loadLevel = "gamePlayScene 2";
        }
        else if (LevelNum == 3) {
            loadLevel = "gamePlayScene 3";
        }
        else if (LevelNum == 4) {
            loadLevel = "gamePlayScene 4";
        }
        AsyncOperation async = Application.LoadLevelAsync(loadLevel);
        yield return async;
    }
    
    public virtual void Main () {
    }
    
}
