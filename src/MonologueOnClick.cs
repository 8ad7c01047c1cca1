/*
 * Lets a clickable character speak its list of lines, one per click, through the shared Monologue
 * text and its Typewriter. A hover bubble shows only while lines remain.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MonologueOnClick : MonoBehaviour {
	public int upTo;
	public string textToSend = "This text will be sent to Monologue...";
	public List<string> monologues = new List<string>();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton()
	{
		GetComponent<Animator>().SetTrigger(Animator.StringToHash("Talk"));
		if(upTo < monologues.Count)
		{

			string t = monologues[upTo];
			GameObject.Find("Monologue").GetComponent<Text>().text = t;
			GameObject.Find("Monologue").GetComponent<Typewriter>().StartCoroutine("WriteLetters");
			upTo ++;
		}

		// Reached on the click that shows the last line and on every later click; with an empty
		// list the first click already turns the character red.
		if(upTo == monologues.Count)
		{
			transform.FindChild("Symmetry").GetComponent<Renderer>().material.color = Color.red;

			GameObject.Find("BubbleManager").GetComponent<BubbleManager>().HideBubble();
		}

	}

	void OnMouseEnter()
	{
		if(upTo < monologues.Count)
		{
			GameObject.Find("BubbleManager").GetComponent<BubbleManager>().ShowBubbleAt(transform.position);
			// Calls a JavaScript function in the hosting web page.
			Application.ExternalCall("HoverClicky");
		}
	}

	void OnMouseOver()
	{
		GameObject.Find("BubbleManager").GetComponent<BubbleManager>().UpdateBubblePos(transform.position);
	}

	void OnMouseExit()
	{
		GameObject.Find("BubbleManager").GetComponent<BubbleManager>().HideBubble();
		Application.ExternalCall("NoMoreHover");
	}
}
