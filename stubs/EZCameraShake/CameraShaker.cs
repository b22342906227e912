// Stand-in for EZ Camera Shake (EZCameraShake.CameraShaker): the camera's shaker, reachable as Instance once
// awake. Nothing is drawn, so the camera is not moved: a shake is only its settings.
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;

		public Vector3 DefaultPosInfluence = new Vector3(0.1f, 0.1f, 0.1f);
		public Vector3 DefaultRotInfluence = new Vector3(1f, 1f, 1f);

		private void Awake()
		{
			Instance = this;
		}

		// A shake that fades in and then out by itself.
		public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			return StartShake(magnitude, roughness, fadeInTime);
		}

		// A shake that goes on until it is faded out.
		public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
		{
			CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness);
			shake.PositionInfluence = DefaultPosInfluence;
			shake.RotationInfluence = DefaultRotInfluence;
			return shake;
		}
	}
}
