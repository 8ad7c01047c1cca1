/*
 * Reveals a UI text one character at a time. WriteLetters raises visibleCharacters each frame and
 * marks the vertices dirty, and ModifyVertices then flattens every character quad past that count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class Typewriter : BaseVertexEffect {
	public bool complete = false;
	public float charactersPerSecond = 100;
	public float visibleCharacters = 10;
	public int totalCharacters = 1;

	// Use this for initialization
	void Start () {
	
	}

	public override void ModifyVertices(List<UIVertex> verts)
	{
		if (!IsActive())
		{
			return;
		}
		totalCharacters = verts.Count / 4;
		//for each vertex, UIVertex
		for (int i = 0; i < verts.Count; i++)
		{
			UIVertex tempV = verts[i];

			// Each character has four vertices, so with visibleCharacters 2.5, quads 0 to 2 stay
			// and quads from 3 on have y set to 0.
			if(Mathf.Floor(i / 4) >= visibleCharacters)
			{
				tempV.position.y = 0;
			}

			verts[i] = tempV;
		}
	}

	/// <summary>
	/// Started by name from other scripts. At 100 characters per second a 50-character line
	/// finishes in about half a second, then fades out over 2 s after a 1 s pause.
	/// </summary>
	IEnumerator WriteLetters()
	{
		GetComponent<Text>().CrossFadeAlpha(1f, 0f, false);
		visibleCharacters = 0;
		totalCharacters = GetComponent<Text>().text.Length;
		complete = false;
		GetComponent<AudioSource>().Play();
		while(!complete)
		{

			//Increment visible chars by deltatime * charPerSec
			visibleCharacters += Time.deltaTime * charactersPerSecond;
			GetComponent<Text>().SetVerticesDirty();
			if(visibleCharacters > totalCharacters)
			{
				complete = true;
				GetComponent<AudioSource>().Stop();
				yield return new WaitForSeconds(1);
				GetComponent<Text>().CrossFadeAlpha(0f, 2f, false);
			}

			yield return null;
		}
	}
}
