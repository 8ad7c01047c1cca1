/*
 * Jostles a rigidbody with a random push each frame; every three to five seconds it turns to a
 * random heading, jumps and is kicked forward.
 */
using UnityEngine;
using System.Collections;

public class spideroo : MonoBehaviour {
	private Animator anim;
	int jumpHash = Animator.StringToHash("Jumpang");
	// Use this for initialization
	void Start () {
		// The coroutine waits at least three seconds before using anim, so assigning anim after
		// starting it is enough.
		StartCoroutine("JumpySpider");
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		GetComponent<Rigidbody>().AddForce(Random.onUnitSphere * 20 * Time.deltaTime * 60);
	}
	
	IEnumerator JumpySpider()
	{
		while(true)
		{

			yield return new WaitForSeconds(3 + Random.value * 2);
			transform.localRotation = Quaternion.Euler(0, Random.Range(0, 360), 0);

			anim.SetTrigger(jumpHash);
			GetComponent<Rigidbody>().AddForce(transform.forward * 3, ForceMode.Impulse);
		}
	}
}
