using UnityEngine;

/// <summary>
/// 触发抖动
/// </summary>
public class ShakeOnTrigger : MonoBehaviour
{
    private EZCameraShake.CameraShakeInstance _shakeInstance;

    // Start the camera shaking, but with a 0 magnitude.  0 means "not at all".
    // In other words, the camera will not be shaking at all...but the shake is active.
    void Start()
    {
        _shakeInstance = EZCameraShake.CameraShaker.Instance.StartShake(2f, 15f, 2f);
        // Fade out at once so the shake exists but stays silent until the player enters.
        _shakeInstance.StartFadeOut(0);
        _shakeInstance.DeleteOnInactive = false;
    }

    /// <summary>
    /// Raised when another collider enters the trigger.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            // Fades in over one second on entry; exit fades back out over three seconds.
            _shakeInstance.StartFadeIn(1f);
        }
    }

    void OnTriggerExit(Collider Other)
    {
        if (Other.CompareTag("Player"))
        {
            _shakeInstance.StartFadeOut(3f);
        }
    }
}
