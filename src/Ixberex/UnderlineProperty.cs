/*
 * Holds the colour, position, size and pivot of one underline.
 */
using UnityEngine;
using Log = Ixberex.Log;

namespace Ixberex
{
	internal class UnderlineProperty
	{
		public Color _color;
		public Vector3 _position;
		public float _width;
		public float _height;
		public Vector2 _pivot;
	}
}
