/*
 * On start, tells a scene object found by name to show or hide its banner, per IsShowAd.
 */
using UnityEngine;

[System.Serializable]
public class Ads : MonoBehaviour {
  public Ads() {
    IsShowAd = true;
  }

  public bool IsShowAd;
  public void Start() {
    // GameObject.Find returns null when no active object has this name.
    if (IsShowAd) GameObject.Find("AdmobMIRETRAObject").SendMessage("showBanner");
    else GameObject.Find("AdmobMIRETRAObject").SendMessage("hideBanner");
  }

  public void Update() {}
}
