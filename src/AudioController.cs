using UnityEngine;

public class AudioController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Affects only this object's AudioSource; SetAudio mutes all sound through the listener.
	/// </summary>
	public void SetMusic(bool toState)
	{
		if(toState)
		{
			GetComponent<AudioSource>().volume = 1;
		}
		else
		{
			GetComponent<AudioSource>().volume = 0;
		}
	}

	public void SetAudio(bool toState)
	{
		if(toState)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
}
