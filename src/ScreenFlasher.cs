using UnityEngine;
using UnityEngine.UI;

public class ScreenFlasher : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Flash()
	{
		Image image = GetComponent<Image>();
		image.enabled = true;
		// Jumps to full opacity, then fades out over three seconds.
		image.CrossFadeAlpha(1f, 0f, false);
		image.CrossFadeAlpha(0f, 3f, false);
	}
}
