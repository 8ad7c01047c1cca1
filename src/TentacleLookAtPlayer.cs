using UnityEngine;

public class TentacleLookAtPlayer : MonoBehaviour {
	public Transform player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		Quaternion lookRot = Quaternion.LookRotation(player.position - transform.position);
		// Closes 1% of the gap each frame, so the turn rate follows frame rate.
		transform.rotation = Quaternion.Lerp(transform.rotation, lookRot, 0.01f);
	}
}
