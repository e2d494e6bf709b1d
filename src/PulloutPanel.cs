/*
 * Shows or hides its object and records the state in pulledOut; Start applies the state set in the
 * inspector.
 */
using UnityEngine;

public class PulloutPanel : MonoBehaviour
{
	public bool pulledOut;

	void Start()
	{
		gameObject.SetActive(pulledOut);
	}

	public void PullOut()
	{
		pulledOut = true;
		gameObject.SetActive(true);
	}

	public void PuttIn()
	{
		pulledOut = false;
		gameObject.SetActive(false);
	}
}
