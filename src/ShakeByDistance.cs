using UnityEngine;

/// <summary>
/// 距离越近，抖动越厉害
/// </summary>
public class ShakeByDistance : MonoBehaviour
{
    private EZCameraShake.CameraShakeInstance _shakeInstance;

    public GameObject Player;

    public float Distance = 10f;

    // Shake one of our objects if it gets close to the player
    private void Start()
    {
        // Starts a continuous shake (magnitude 2, roughness 14) with no fade-in; Update only
        // rescales it and never starts a new one.
        _shakeInstance = EZCameraShake.CameraShaker.Instance.StartShake(2f, 14f, 0f);
    }

    // Dramatically ramp-up the shake based on the proximity to the player.
    // Note that magnitude roughly refers to the distance an object will travel from the center to the edge of its shake area.
    private void Update()
    {
        float distance = Vector3.Distance(Player.transform.position, transform.position);
        // Linear falloff: with Distance 10, a player 4 units away gives scale 0.6; at 10 or more
        // units the scale is 0.
        _shakeInstance.ScaleMagnitude = 1f - Mathf.Clamp01(distance / Distance);
    }
}
