/*
 * Plays idle animations at random: starts the current animator state at a random point in its
 * cycle, fires the scratch trigger, then every two to twelve seconds fires scratch or look-around
 * with equal odds.
 */
using UnityEngine;
using System.Collections;

public class BlobPersonAnimation : MonoBehaviour {
	private Animator anim;
	int scratchHash = Animator.StringToHash("Scratch");
	int lookHash = Animator.StringToHash("LookAround");
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.Play(0, -1, Random.value);
		anim.SetTrigger(scratchHash);
		StartCoroutine("AnimRandom");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator AnimRandom()
	{
		while(true)
		{
				yield return new WaitForSeconds(Random.value * 10 + 2);
				if(Random.value > .5f)
				{
					anim.SetTrigger(scratchHash);
				}
				else
				{
					anim.SetTrigger(lookHash);
				}
		}
	}
}
