/*
 * When the object starts, plays the Animator state named in animation; this needs an Animator on
 * the same object.
 */
using UnityEngine;

public class playanimation : MonoBehaviour {

	public string animation;
	private Animator anim;
	void Start () {
		anim = GetComponent<Animator>();
		anim.Play(animation);
	}
}
