using UnityEngine;
using UnityEngine.UI;

public class SendMessageToMonologue : MonoBehaviour {
	public string textToSend = "Boo!";
	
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
			GameObject.Find("Monologue").GetComponent<Text>().text = textToSend;
			// Runs on the Typewriter, so destroying this object next doesn't stop the writing.
			GameObject.Find("Monologue").GetComponent<Typewriter>().StartCoroutine("WriteLetters");
			Destroy(this.gameObject);
		}

	}
}
