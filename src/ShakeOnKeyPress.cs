using UnityEngine;

/// <summary>
/// 点击抖动
/// </summary>
public class ShakeOnKeyPress : MonoBehaviour
{
    public float Magnitude = 2f;
    public float Roughness = 10f;
    public float FadeOutTime = 5f;

    void Update()
    {
        // Shake the camera by a preset value when I press the left shift key
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // One-off shake with no fade-in that fades out over FadeOutTime seconds; each key
            // press adds a separate shake.
            EZCameraShake.CameraShaker.Instance.ShakeOnce(Magnitude, Roughness, 0f, FadeOutTime);
        }
    }
}
