/*
 * Turns a head bone toward the mouse cursor after animation has posed it. The turn blends in over
 * half a second while the needed local angle is within limits, and blends back out when it is not.
 */
using UnityEngine;

public class HeadLookAt : MonoBehaviour {
	public Transform lookChook; 

	private Quaternion currentRot;
	private Quaternion targetRot;
	private float lookBlend = 0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		currentRot = lookChook.transform.localRotation;

		Vector3 mP = Input.mousePosition;
		// Puts the cursor point at 90% of the head's distance from the camera.
		mP.z = Vector3.Distance(lookChook.transform.position, Camera.main.transform.position) * .9f;
		Vector3 targetPos = Camera.main.ScreenToWorldPoint(mP);
		float clampFactor = 0;
		DrawCross(targetPos);

		Quaternion lookRot = Quaternion.LookRotation((targetPos - lookChook.transform.position), transform.up);
		Debug.DrawLine(lookChook.transform.position, lookChook.transform.position + (targetPos - lookChook.transform.position));
		// Aims the head fully only to read the local angles this would need; the pose is
		// overwritten below.
		lookChook.transform.rotation = lookRot;

		//Decide to start using it
		Vector3 rEA = lookChook.transform.localRotation.eulerAngles;

		//Clean remander values for things pointing straight to up forward down (Clamps to -180, 180)
		while(rEA.x < -180)
		{
			rEA.x += 360;
		}

		while(rEA.x > 180)
		{
			rEA.x -= 360;
		}

		while(rEA.y < -180)
		{
			rEA.y += 360;
		}

		while(rEA.y > 180)
		{
			rEA.y -= 360;
		}

		//Start tracking!
		if(rEA.x < 50 && rEA.x > -70 && rEA.y > -60 && rEA.y < 60)
		{
			// eulerAngles run 0 to 360, so the wrap makes 300 read as -60, which passes the pitch
			// test. Out of range, targetRot keeps its last in-range value while the blend falls.
			targetRot = Quaternion.Euler(rEA);
			lookBlend += Time.deltaTime * 2;
		}
		else
		{
			lookBlend -= Time.deltaTime * 2;
		}

		// At 2 per second the blend goes from 0 to 1 in 0.5 s.
		lookBlend = Mathf.Clamp01(lookBlend);
		currentRot = Quaternion.Slerp(currentRot, targetRot, lookBlend);
		lookChook.transform.localRotation = currentRot;
	}

	void DrawCross(Vector3 point)
	{
		Debug.DrawLine(point - Vector3.forward, point + Vector3.forward);
		Debug.DrawLine(point - Vector3.up, point + Vector3.up);
		Debug.DrawLine(point - Vector3.left, point + Vector3.left);
	}
}
