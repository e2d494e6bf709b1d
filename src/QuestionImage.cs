/*
 * Show activates the object and raises the animator's shown flag; Hide only lowers the flag.
 */
using UnityEngine;

public class QuestionImage : MonoBehaviour {
	public Animator animator;

	public void Show () {
		gameObject.SetActive (true);
		animator.SetBool("shown", true);
	}

	public void Hide()
	{
		animator.SetBool("shown", false);
	}
}
