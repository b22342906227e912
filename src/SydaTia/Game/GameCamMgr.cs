/*
 * Singleton camera rig that records its starting transform and orthographic size, follows a target
 * on the XZ plane when enabled, resizes the view for the screen aspect or by a tweened ratio, and
 * drives EZCameraShake shakes. SetTargeter and AddCamTarget both replace the single follow target,
 * and following also needs SetFollowState(true). Shakes use one persistent instance that Start and
 * Stop fade in and out, plus independent one-shot shakes.
 */
using Ixberex;
using UnityEngine;
using DG.Tweening;
using EZCameraShake;
using FastMobilePostProcessing;

namespace SydaTia.Game
{
	public class GameCamMgr : TMonoSingleton<GameCamMgr>
	{
		[SerializeField]
		private Transform m_TrsCamTarget;

		[SerializeField]
		private FastMobileBloomDOF m_FastPostCamEff;
		[SerializeField]
		private Vector3 m_Offset = new Vector3(0, 0.5f, -2);
		[SerializeField]
		private float m_SmoothSpeed = 100f;
		[SerializeField]
		private Vector3 m_ShakeCamParams = new Vector3(2, 15, 0.1f);

		
		private bool m_OpenFollow;

		private Camera m_Cam;

		private CameraShaker m_Shaker;
		private CameraShakeInstance m_ShakeInstance;
		
		private Vector3 m_OriginPos;
		private Vector3 m_OriginRotate;		
		private float m_BaseSize;
		
		public float ScreenHeight
		{
			get { return m_ScreenHeight; }
		}
		
		public float ScreenWidth
		{
			get { return m_ScreenWidth; }
		}

	private float m_HeightRatio = 1.0f;
	private float m_WidthRatio = 1.0f;
	
	private Vector3 m_TopDistance = new Vector3(0, 0.687f, 0);
	private Vector3 m_BottomDistance = new Vector3(0, 1.38f, 0);

		public Camera gameplayCamera
		{
			get { return m_Cam; }
		}

		public Vector3 camPosition
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		/// <summary>
		/// Requires a child Camera; the captured position, rotation and size are the baselines for
		/// ResetCam and SmoothCam.
		/// </summary>
		public override void OnSingletonInit()
		{
			m_OriginPos = transform.position;
			m_OriginRotate = transform.eulerAngles;

			m_Cam = GetComponentInChildren<Camera>();
			m_Shaker = GetComponentInChildren<CameraShaker>();

			m_BaseSize = m_Cam.orthographicSize;
			
			Log.i("InitCameraMgr");

			if (m_FastPostCamEff == null)
			{
				m_FastPostCamEff = GetComponentInChildren<FastMobileBloomDOF>();
			}
		}

		private float m_ScreenHeight;
		private float m_ScreenWidth;
		
		/// <summary>
		/// Sets the size from the aspect alone, e.g. 1920x1080 gives 1.778 / 0.2383 ≈ 7.46. It does
		/// not update m_BaseSize, so SmoothCam still scales from the size captured at init.
		/// </summary>
		public void CheckDeviceAspect()
		{
			Log.e("hahaha");
			var baseRatio = 0.23834077f;
			
			gameplayCamera.orthographicSize = Screen.height * 1.0f / Screen.width / baseRatio;
		}

		public void ResetCam()
		{
			transform.position = m_OriginPos;
			transform.eulerAngles = m_OriginRotate;
		}
		
		public void SetFollowState(bool state)
		{
			m_OpenFollow = state;
		}

		/// <summary>
		/// Tracks the target's x and z with y zeroed, then adds m_Offset. Vector3.Lerp clamps t to
		/// 1, so 100 * 0.016 = 1.6 snaps to the target each frame.
		/// </summary>
		private void LateUpdate()
		{
			if (m_TrsCamTarget != null && m_OpenFollow)
			{
				transform.position = Vector3.Lerp(transform.position, new Vector3(m_TrsCamTarget.position.x, 0, m_TrsCamTarget.position.z) + m_Offset, m_SmoothSpeed * Time.deltaTime);
			}
		}

		public void SetTargeter(Transform target)
		{
			m_TrsCamTarget = target;
		}

		/// <summary>
		/// Marks the persistent shake for removal once it goes inactive and drops the reference, so
		/// the next StartShakeCam creates a fresh instance.
		/// </summary>
		protected void CleanCam()
		{
			m_ShakeInstance.DeleteOnInactive = true;
			m_ShakeInstance = null;
		}

		public void AddCamTarget(Transform trsTarget)
		{
			m_TrsCamTarget = trsTarget;
		}

		/// <summary>
		/// The first call creates a shake kept alive while inactive; later calls reuse it,
		/// rescaling magnitude and roughness and fading it back in.
		/// </summary>
		public void StartShakeCam(float magn = 0.1f, float rough = 5f, float fadeInTime = 0.2f)
		{
			if (m_ShakeInstance == null)
			{
				m_ShakeInstance = CameraShaker.Instance.StartShake(magn, rough, fadeInTime);
				m_ShakeInstance.DeleteOnInactive = false;
			}
			else
			{
				m_ShakeInstance.ScaleMagnitude = magn;
				m_ShakeInstance.ScaleRoughness = rough;
				m_ShakeInstance.StartFadeIn(fadeInTime);
			}
		}

		/// <summary>
		/// Only fades out; the instance is kept for reuse.
		/// </summary>
		public void StopShakeCam(float fadeOutTime = 0.2f)
		{
			if (m_ShakeInstance != null)
			{
				m_ShakeInstance.StartFadeOut(fadeOutTime);
			}
		}

		public void SmoothCam(float sizeRate, float duration = 0.3f)
		{
			if (m_Cam != null)
			{
				// Tweens relative to the initial size, e.g. base 5 and rate 1.2 give 6 over 0.3 s.
				m_Cam.DOOrthoSize(m_BaseSize * sizeRate, duration);
			}
		}

		public void ShakeExtraOnce(float magn = 0.1f, float rough = 5f, float fadeTime = 0.2f)
		{
			// One-off shake, separate from the persistent instance, using the shaker's default
			// influences.
			var shake = CameraShaker.Instance.ShakeOnce(magn, rough, fadeTime, fadeTime);
			shake.PositionInfluence = m_Shaker.DefaultPosInfluence;
			shake.RotationInfluence = m_Shaker.DefaultRotInfluence;
		}
	}
}
