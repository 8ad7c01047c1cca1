using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class VoiceText : MonoBehaviour {
	List<VoiceData> voices = new List<VoiceData>();
	// Use this for initialization
	void Start () {
		GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
		// Levels 2 to 15 each get one line, and several levels share the same text.
		AddNewVoice (2, "Where are you going?");
		AddNewVoice (3, "Do you know?");
		AddNewVoice (4, "How far does it go?");
		AddNewVoice (5, "You're crazy.");
		AddNewVoice (6, "JUST BANANAS.");
		AddNewVoice (7, "For real peeps?");
		AddNewVoice (8, "are you serious?");
		AddNewVoice (9, "please don't joke.");
		AddNewVoice (10, "Now listen here sonny.");
		AddNewVoice (11, "IMMA GET CHU");
		//add new voices, each time the game level number changes, trigger its voice, based on matching up level to index
		AddNewVoice (12, "Where are you going?");
		AddNewVoice (13, "Where are you going?");
		AddNewVoice (14, "Where are you going?");
		AddNewVoice (15, "Where are you going?");


		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadVoiceForLevel(int level)
	{
		// Only the first matching entry plays; a level with no entry shows nothing.
		foreach(VoiceData vd in voices)
		{
			if(vd.level == level)
			{
				Debug.Log("okay doing");
				StartCoroutine(ShowLine(vd.text));
				break;
			}
		}
	}

	private void AddNewVoice(int level, string text)
	{
		//Generate VoiceData and dump it into voices
		voices.Add(new VoiceData(level, text));
	}
		
	IEnumerator ShowLine(string line)
	{
		Debug.Log (line);
		// Random vertical offset between -35 and 35.
		transform.localPosition = new Vector3(0, Random.value * 70 - 35, 0);
		GetComponent<Text>().text = line;
		GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
		GetComponent<Text>().CrossFadeAlpha(1f, 1f, false);

		// Drifts 15 units right over 3 seconds: the line fades in for 1 second, holds, then fades
		// out from 2 to 3 seconds.
		iTween.MoveBy(gameObject, iTween.Hash("x", 15, "time", 3f, "easeType", "linear"));

		yield return new WaitForSeconds(2);
		GetComponent<Text>().CrossFadeAlpha(0f, 1f, false);
	}
}

/// <summary>
/// Pairs a level number with the line shown for it.
/// </summary>
class VoiceData
{
	public string text;
	public int level;

	public VoiceData(int Level, string Text)
	{
		level = Level;
		text = Text;
	}
}
