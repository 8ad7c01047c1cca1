/*
 * Each frame after animation, places a screen-space dialogue box above or below the target's
 * screen position and turns its tail to match. It then shifts the box's horizontal pivot so the
 * box stays within this object's rect.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueBubblePositioner : MonoBehaviour {
	public Transform target;
	public RectTransform dialogueBox;
	public RectTransform tail;
	public bool textAbove = true;
	private Transform lastTalker;

	void Start () {
	}
	

	void LateUpdate () {
		//Dynamically decide how to position bubble - keep it on camera probably causes the need for dynamic pivots
		PositionBox();
	}

	public void PositionBox()
	{

		//Fixes animation issues for tail length
		if(lastTalker && lastTalker != target)
		{
			// Flips the side each time the speaker changes; nothing flips on the first frame,
			// while lastTalker is still unset.
			textAbove = !textAbove;
		}

		if(!textAbove)
		{
			// A top pivot makes the box hang down from the point 0.75 units below the target; the
			// tail is turned half a turn.
			dialogueBox.pivot = new Vector2(.5f, 1);
			dialogueBox.position = Camera.main.WorldToScreenPoint(target.position + Vector3.down * .75f);
			tail.localRotation = Quaternion.Euler(0, 0, 180);
		}
		else
		{
			dialogueBox.pivot = new Vector2(.5f, 0);
			dialogueBox.position = Camera.main.WorldToScreenPoint(target.position + Vector3.up * 2.5f);
			tail.localRotation = Quaternion.identity;
		}

		lastTalker = target;

		//Prevent Leaks and determine shifted pivot posiotn 
		ClampBoxPosition();
	}

	private bool FacingLeft()
	{
		Vector2 basePos = Camera.main.WorldToScreenPoint(target.position);
		Vector2 forwardPos = Camera.main.WorldToScreenPoint(target.position + target.forward);
		return forwardPos.x < basePos.x;
	}

	private void ClampBoxPosition()
	{
		RectTransform cameraWindows = GetComponent<RectTransform>();
		// The box rect's edges are measured from its pivot, so these give the range its local
		// position may take; width 100 at pivot 0.5 gives rect.xMin -50, so the lower bound is the
		// window's xMin plus 50.
		float xMin = cameraWindows.rect.xMin - dialogueBox.rect.xMin;
		float xMax = cameraWindows.rect.xMax - dialogueBox.rect.xMax;
		float yMin = cameraWindows.rect.yMin - dialogueBox.rect.yMin;
		float yMax = cameraWindows.rect.yMax - dialogueBox.rect.yMax;
		float cx = Mathf.Clamp(dialogueBox.localPosition.x, xMin, xMax);
		float cy = Mathf.Clamp(dialogueBox.localPosition.y, yMin, yMax);

		//If clamped
		if(cx != dialogueBox.localPosition.x)
		{
			// Moves the pivot, not the position, and PositionBox resets pivot.x each frame.
			// Example: width 100, x 430 clamped to 400 gives pivot.x 0.8, pulling the box 30 units
			// left.
			dialogueBox.pivot = new Vector2(.5f - ((cx - dialogueBox.localPosition.x) / dialogueBox.rect.width), dialogueBox.pivot.y);
		}
	}
}
