// Stand-in for the Standard Assets image effects: behaviours to switch on and off, no renderer.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
	public class Antialiasing : MonoBehaviour {
	}

	public class VignetteAndChromaticAberration : MonoBehaviour {
	}

	public class BloomOptimized : MonoBehaviour {
	}
}
