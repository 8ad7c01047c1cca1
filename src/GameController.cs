using UnityEngine;

public class GameController : MonoBehaviour {
	private uint gemCount = 0;
	public GameObject endScreen;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void AddGem()
	{
		GameObject.Find ("ScreenFlasher").GetComponent<ScreenFlasher> ().Flash();
		GetComponent<AudioSource>().Play ();
		gemCount ++;
		// The end screen opens on the second gem only; later gems skip it.
		if(gemCount == 2)
		{
			endScreen.SetActive(true);
		}
	}
}
