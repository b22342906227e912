// Stand-in for EZ Camera Shake (EZCameraShake.CameraShakeInstance): one shake's settings (the stand-in
// moves no camera, so fading changes nothing seen).
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShakeInstance
	{
		public float Magnitude;
		public float Roughness;
		public Vector3 PositionInfluence;
		public Vector3 RotationInfluence;
		public bool DeleteOnInactive = true;
		public float ScaleMagnitude = 1f;
		public float ScaleRoughness = 1f;

		public CameraShakeInstance(float magnitude, float roughness)
		{
			Magnitude = magnitude;
			Roughness = roughness;
		}

		public void StartFadeIn(float fadeInTime)
		{
		}

		public void StartFadeOut(float fadeOutTime)
		{
		}
	}
}
