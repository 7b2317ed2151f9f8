using UnityEngine;

[System.Serializable]
public class CameraSmoothFollow_Script : MonoBehaviour
{
    [System.NonSerialized]
    public static float distance;
    [System.NonSerialized]
    public static float height;
    public float damping;
    
    public CameraSmoothFollow_Script () {
        damping = 3f;
    }
    
    public virtual void Start () {
        // Every race starts in the near chase view, where PlayerCar_Script's camera button cycle
        // begins.
        distance = 25;
        height = 8;
    }
    
    /// <summary>
    /// Moves part of the way each frame toward the point distance behind and height above the
    /// active player car, then looks at the car.
    /// </summary>
    public virtual void LateUpdate () {
        Transform target = ((PlayerCar_Script) Object.FindObjectOfType(typeof(PlayerCar_Script))).transform;
        Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
        float step = System.Math.Min(damping * Time.deltaTime, 1f);
        transform.position = transform.position + (wantedPosition - transform.position) * step;
        transform.LookAt(target);
    }
    
    public virtual void Main () {
    }
    
}
