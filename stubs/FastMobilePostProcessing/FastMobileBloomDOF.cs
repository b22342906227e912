// Stand-in for Fast Mobile Post Processing (FastMobilePostProcessing.FastMobileBloomDOF): a camera's bloom and
// depth-of-field effect; nothing is drawn, so it holds nothing.
using UnityEngine;

namespace FastMobilePostProcessing
{
	public class FastMobileBloomDOF : MonoBehaviour
	{
	}
}
