using UnityEngine;

public class CursorLock : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			//When the player clicks the screen, lock the cursor
			Screen.lockCursor = true;
			// Locks the cursor through both lock properties on every left click.
			Cursor.lockState = CursorLockMode.Locked;
		}
	}
}
