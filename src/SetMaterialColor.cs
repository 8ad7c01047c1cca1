using UnityEngine;

public class SetMaterialColor : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Changes the shared material asset, affecting every renderer that uses it.
		GetComponent<Renderer>().sharedMaterial.color = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
