/*
 * Shows, moves and hides one spotlight object two units above a given world position; the hover
 * handlers on clickable characters call show on enter, update each frame while over, and hide on
 * exit.
 */
using UnityEngine;

public class BubbleManager : MonoBehaviour {
	public GameObject spotlight;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}

	public void ShowBubbleAt(Vector3 position)
	{
		spotlight.SetActive(true);
		spotlight.transform.position = position + Vector3.up * 2;
	}

	public void UpdateBubblePos(Vector3 position)
	{
		Vector2 thing = Camera.main.WorldToScreenPoint(position + Vector3.up);
		spotlight.transform.position = position + Vector3.up * 2;
	}

	public void HideBubble()
	{
		spotlight.SetActive(false);
	}
}
