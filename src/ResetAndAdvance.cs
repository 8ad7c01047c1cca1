/*
 * Acts as a two-stage goal trigger. A player who enters is returned to the pose saved at Start.
 * The first entry moves the level to its second round, and any later entry stops the music and
 * shows the end screen.
 */
using UnityEngine;

public class ResetAndAdvance : MonoBehaviour {
	public Vector3 originalPlayerPos;
	public Quaternion originalPlayerRot;
	public GameObject player;
	public GameObject endScreen;
	public GameObject otherObject;
	public Material changeMeMat;
	public uint phase = 0;
	public GameObject chestObject;
	public Transform chestPosition2;
	public GameObject round1Triggers;
	public GameObject round2Triggers;
	public AudioSource musicSound;
	public AudioSource burstSound;

	// Use this for initialization
	void Start () {
		originalPlayerPos = player.transform.position;
		originalPlayerRot = player.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject == player)
		{
			player.transform.position = originalPlayerPos;
			player.transform.rotation = originalPlayerRot;
		}
		
		if(phase < 1)
		{
			// This branch and the phase count run for any collider, not only the player;
			// sharedMaterial recolours every renderer that uses that material.
			GameObject.Find("ScreenFlasher").SendMessage("Flash", SendMessageOptions.DontRequireReceiver);
			otherObject.GetComponent<Renderer>().sharedMaterial.color = Color.red;

			Destroy(round1Triggers);
			round2Triggers.SetActive(true);
			chestObject.transform.position = chestPosition2.transform.position;
			burstSound.Play();
		}
		else
		{
			musicSound.Stop();
			endScreen.SetActive(true);
		}
		phase++;
	}
}
