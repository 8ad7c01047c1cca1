using UnityEngine;
using UnityEngine.UI;

public class GoToScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadScene()
	{
		// Loads the scene at build index 1 in the build settings.
		Application.LoadLevel(1);
	}
}
