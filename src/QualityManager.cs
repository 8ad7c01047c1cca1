/*
 * Applies a quality level and sets the main camera's antialiasing, vignette and bloom to match:
 * none at level 0, antialiasing only at 1, all three at 2.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
public class QualityManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetQuality(int qualityLevel)
	{
		QualitySettings.SetQualityLevel(qualityLevel);

		// Tests the level read back from QualitySettings rather than the argument; any other level
		// leaves the three effects as they were.
		if(QualitySettings.GetQualityLevel() == 0)
		{
			Camera.main.GetComponent<Antialiasing>().enabled = false;
			Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = false;
			Camera.main.GetComponent<BloomOptimized>().enabled = false;
		}

		if(QualitySettings.GetQualityLevel() == 1)
		{
			Camera.main.GetComponent<Antialiasing>().enabled = true;
			Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = false;
			Camera.main.GetComponent<BloomOptimized>().enabled = false;
		}

		if(QualitySettings.GetQualityLevel() == 2)
		{
			Camera.main.GetComponent<Antialiasing>().enabled = true;
			Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = true;
			Camera.main.GetComponent<BloomOptimized>().enabled = true;
		}

		Debug.Log("Quality is set to " + QualitySettings.GetQualityLevel().ToString());
	}
}
