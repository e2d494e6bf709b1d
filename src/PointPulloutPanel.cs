using UnityEngine;

public class PointPulloutPanel : MonoBehaviour
{
	public bool shown;

	void Start()
	{
		gameObject.SetActive(shown);
	}

	public void Show()
	{
		shown = true;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		shown = false;
		gameObject.SetActive(false);
	}
}
