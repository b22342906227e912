// Stands in for Unity's inspector/serialization attributes.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped in this stub, unlike Unity, whose HeaderAttribute keeps it in
		/// its public header field.
		/// </summary>
		public HeaderAttribute(string header) { }
	}
}
