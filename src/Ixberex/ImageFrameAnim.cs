using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/// <summary>
	/// 序列帧动画
	/// Shows m_Frames one after another on the Image of its object, m_FrameTime seconds each.
	/// </summary>
	public class ImageFrameAnim : MonoBehaviour
	{
		[SerializeField]
		private Sprite[]    m_Frames;
		[SerializeField]
		private float       m_FrameTime = 0.1f;

		private Image       m_Image;
		private bool        m_IsPlaying;
		private bool        m_IsLoop;
		private float       m_Time;

		/// <summary>
		/// Starts from the first frame; without loop it stops on the last one.
		/// </summary>
		public void Play(bool loop)
		{
			m_Image = GetComponent<Image>();
			m_IsLoop = loop;
			m_IsPlaying = m_Image != null && m_Frames != null && m_Frames.Length > 0;
			m_Time = 0;
			if (m_IsPlaying)
			{
				m_Image.sprite = m_Frames[0];
			}
		}

		private void Update()
		{
			if (!m_IsPlaying)
			{
				return;
			}
			m_Time += Time.deltaTime;
			int frame = (int)(m_Time / m_FrameTime);
			if (frame >= m_Frames.Length)
			{
				if (!m_IsLoop)
				{
					m_IsPlaying = false;
					frame = m_Frames.Length - 1;
				}
				else
				{
					frame %= m_Frames.Length;
				}
			}
			m_Image.sprite = m_Frames[frame];
		}
	}
}
