/*
 * Handles an answer to an on-screen question. It echoes the pick in the response text and leaves
 * only the matching option visible. It then fades the question out, fades the response in, fades
 * the screen to the fader and loads the next scene, about six seconds in all (1 + 1 + 3 + 1).
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class QuestionController : MonoBehaviour {
	public RawImage fader;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PickAnswer(string picked)
	{
		GameObject option1 = GameObject.Find("Option 1");
		GameObject option2 = GameObject.Find("Option 2");
		GameObject option3 = GameObject.Find("Option 3");
		GameObject.Find("Response").GetComponent<Text>().text = "Is " + picked + " really so scary?";

		// Only these three strings change which options are visible; any other pick leaves all
		// options as they were.
		if(picked == "getting old")
		{
			option1.SetActive(true);
			option2.SetActive(false);
			option3.SetActive(false);
		}
		if(picked == "being different")
		{
			option1.SetActive(false);
			option2.SetActive(true);
			option3.SetActive(false);
		}
		if(picked == "being indecisive")
		{
			option1.SetActive(false);
			option2.SetActive(false);
			option3.SetActive(true);
		}



		StartCoroutine(Respond());
	}

	public IEnumerator Respond()
	{
		yield return new WaitForSeconds(1);
		// GameObject.Find returns only active objects, so the options hidden above come back null
		// here, hence the checks.
		GameObject option1 = GameObject.Find("Option 1");
		GameObject option2 = GameObject.Find("Option 2");
		GameObject option3 = GameObject.Find("Option 3");
		
		if(option1)
		{
			option1.SetActive(false);
		}
		if(option2)
		{
			option2.SetActive(false);
		}
		if(option3)
		{
			option3.SetActive(false);
		}
		
		
		GameObject response = GameObject.Find("Response");
		GameObject.Find("Question").GetComponent<Text>().CrossFadeAlpha(0f, 1f, false);
		yield return new WaitForSeconds(1);
		response.GetComponent<Text>().enabled = true;
		response.GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
		response.GetComponent<Text>().CrossFadeAlpha(1f, 1f, false);
		
		yield return new WaitForSeconds(3);
		fader.enabled = true;
		fader.CrossFadeAlpha(0f, 0f, true);
		fader.CrossFadeAlpha(1f, 1f, true);
		//Wait for x seconds
		StartCoroutine(LoadLevelAfterSeconds(3, 1));
		
	}

	/// <summary>
	/// Called with seconds 1, so the scene named testingGround loads one second after the fade
	/// starts.
	/// </summary>
	IEnumerator LoadLevelAfterSeconds(int index, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Application.LoadLevel("testingGround");
	}
}
