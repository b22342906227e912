/*
 * MonoBehaviour with a single private bool field and no behaviour.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class GameplayRoot : MonoBehaviour
	{
		private bool m_IsGame;
	}
}
