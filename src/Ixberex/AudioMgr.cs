using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 音频管理器
	/// Background music and sound effects by name, with the two switches kept in PlayerPrefs. The
	/// engine stand-in has no audio output, so playing logs what plays.
	/// </summary>
	public class AudioMgr : TMonoSingleton<AudioMgr>
	{
		private const string SOUND_ENABLE_KEY = "AudioMgr_SoundEnable";
		private const string MUSIC_ENABLE_KEY = "AudioMgr_MusicEnable";

		private int     m_BgID;
		private string  m_BgName;

		public bool isSoundEnable
		{
			get { return PlayerPrefs.GetInt(SOUND_ENABLE_KEY, 1) == 1; }
			set
			{
				PlayerPrefs.SetInt(SOUND_ENABLE_KEY, value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Turning music off stops the background music; turning it on plays it again.
		/// </summary>
		public bool isMusicEnable
		{
			get { return PlayerPrefs.GetInt(MUSIC_ENABLE_KEY, 1) == 1; }
			set
			{
				if (value == isMusicEnable)
				{
					return;
				}
				PlayerPrefs.SetInt(MUSIC_ENABLE_KEY, value ? 1 : 0);
				PlayerPrefs.Save();
				if (m_BgName != null)
				{
					Log.i(value ? "PlayBg:{0}" : "StopBg:{0}", m_BgName);
				}
			}
		}

		/// <summary>
		/// Replaces the background music; returns its id for SetVolume.
		/// </summary>
		public int PlayBg(string name)
		{
			m_BgName = name;
			if (isMusicEnable)
			{
				Log.i("PlayBg:{0}", name);
			}
			return ++m_BgID;
		}

		public void SetVolume(int id, float volume)
		{
			if (id == m_BgID)
			{
				Log.i("BgVolume:{0} {1}", m_BgName, volume);
			}
		}

		public void PlaySound(string name, bool loop = false)
		{
			if (!isSoundEnable)
			{
				return;
			}
			Log.i(loop ? "PlaySound(loop):{0}" : "PlaySound:{0}", name);
		}
	}
}
