using UnityEngine;

public class RotatoPotato : MonoBehaviour {
	private bool dragging = false;
	private Vector3 startDragPoint; 
	private Vector3 originalRot;
	private Vector3 originalPos;
	private float rotatoSensitivity = .25f;
	private float transformSensitivity = .1f;
	private float scaleSensitivity = .01f;
	private float rotatoScrollSensitivity = .5f;
	private float yMax = 30;
	private float yMin = -10;
	private float scaleMin = .2f;
	private float scaleMax = 3f;
	private float asymptote = 6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			dragging = true;
			startDragPoint = Input.mousePosition;
			// Rotation and position are stored at press time and the drag adds offsets to them, so
			// drags never accumulate.
			originalRot = transform.localRotation.eulerAngles;
			originalPos = transform.localPosition;
		}

		if(dragging)
		{
			Vector3 diffPoint = Input.mousePosition - startDragPoint;
			// A quarter degree per pixel sideways, a tenth of a unit down per pixel upward; a
			// 100px drag gives 25° or 10 units.
			transform.localRotation = Quaternion.Euler(originalRot + (Vector3.up * rotatoSensitivity * diffPoint.x));

			transform.localPosition = originalPos - Vector3.up * transformSensitivity * diffPoint.y;
		}
		//Start drag if you click down
		
		//While dragging, modify rotation
		
		//If let go / click up, stop dragging
		if(Input.GetMouseButtonUp(0))
		{
			dragging = false;
		}
		
		//Control scale with Mouse Scroll
		float sx = transform.localScale.x;
		// Scroll is capped at 3 per frame, then the scale is kept between 0.2 and 3.
		sx -= Mathf.Clamp(Input.mouseScrollDelta.y, -3f, 3f) * scaleSensitivity;
		sx = Mathf.Clamp(sx, scaleMin, scaleMax);
		transform.localScale = Vector3.one * sx;
		
		//Keep vertical position within limits
		float clampYPos = Mathf.Clamp(transform.localPosition.y, yMin, yMax);
		// Also forces x and z to zero every frame.
		transform.localPosition = new Vector3(0, clampYPos, 0);
		
		//Rotate horizontally
		transform.Rotate(0, Input.mouseScrollDelta.x * rotatoScrollSensitivity, 0);
	}
}
