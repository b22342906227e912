// Stands in for Unity's asset types: ScriptableObject, TextAsset and blank art (Sprite, Texture, AudioClip, ...).
using System;
using System.Text;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Serialization.CreateInstance(type); }
	}

	public class TextAsset : Object
	{
		private readonly byte[] m_Bytes;
		private string m_Text;

		public TextAsset() : this("") { }

		public TextAsset(string text)
		{
			m_Text = text ?? "";
			m_Bytes = Encoding.UTF8.GetBytes(m_Text);
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text
		{
			get
			{
				if (m_Text == null)
				{
					int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
					m_Text = Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
				}
				return m_Text;
			}
		}

		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; } = 100;
		public virtual int height { get; set; } = 100;
	}

	public class Texture2D : Texture
	{
		private Texture2D() { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	// A blank sprite: no pixels, a 100x100 rect.
	public class Sprite : Object
	{
		public Rect rect { get; internal set; } = new Rect(0f, 0f, 100f, 100f);
		public Texture2D texture { get; internal set; }
	}

	// A silent clip.
	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	public class Material : Object
	{
	}

	public class Font : Object
	{
	}
}
