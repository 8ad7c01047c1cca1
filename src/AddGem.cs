using UnityEngine;

public class AddGem : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider c)
	{
		if(c.CompareTag("Player"))
		{
			// The scene needs an active object named GameController with that component.
			GameObject.Find("GameController").GetComponent<GameController>().AddGem();
			Destroy(this.gameObject);
		}
	}
}
