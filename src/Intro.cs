/*
 * Runs the opening: mutes audio, flies the camera in while a fader clears, waits for a click or
 * scroll, raises the master volume and starts the music, then shows two credit lines in turn.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Intro : MonoBehaviour {
	public GameObject fader;
	public GameObject credits;

	// Use this for initialization
	void Start () {
		fader.SetActive(true);
		AudioListener.volume = 0;
		StartCoroutine("IntroPlay");
	}

	IEnumerator IntroPlay()
	{
		credits.GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
		iTween.MoveFrom(Camera.main.gameObject, iTween.Hash("y", 90f, "z", -120f, "time", 5f, "islocal", true));
		fader.GetComponent<Image>().CrossFadeAlpha(0f, 5f, false);
		//Wait for mouse
		while(!Input.GetMouseButtonDown(0) && Input.mouseScrollDelta.magnitude == 0)
		{
			yield return null;
		}
		//Fade in music
		while(AudioListener.volume < 1)
		{
			// Adds a third of the frame time each frame, so the volume reaches 1 after about three
			// seconds; the next line trims any overshoot.
			AudioListener.volume += Time.deltaTime / 3;
			yield return null;
		}
		AudioListener.volume = 1;
		GameObject.Find ("CameraObj").GetComponent<AudioSource>().Play ();
		//Wait 5 seconds
		yield return new WaitForSeconds(5);
		//Remove fader
		fader.SetActive(false);
		//Show credits line by line
		credits.SetActive (true);
		credits.GetComponent<Text>().text = "A short by Jordan Avery";
		// Each credit line fades to half opacity over 2 s, holds, then fades out over 2 s.
		credits.GetComponent<Text>().CrossFadeAlpha(0.5f, 2f, false);
		yield return new WaitForSeconds(5);
		credits.GetComponent<Text>().CrossFadeAlpha(0f, 2f, false);
		yield return new WaitForSeconds(3);
		credits.GetComponent<Text>().text = "with audio by Casey Morgan.";
		credits.GetComponent<Text>().CrossFadeAlpha(0.5f, 2f, false);
		yield return new WaitForSeconds(5);
		credits.GetComponent<Text>().CrossFadeAlpha(0f, 2f, false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
