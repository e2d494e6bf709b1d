/*
 * Holds a static instance and activates each warning icon exactly when the workshop at the same
 * list index has its item ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllWorkshops : MonoBehaviour
{
	public static AllWorkshops instance;

	public List<Workshop> workshops;
	public List<GameObject> warningIcons;

	void Awake()
	{
		instance = this;
	}

	public void UpdateWarningIcons()
	{
		for (int i = 0; i < workshops.Count; i++)
		{
			warningIcons[i].SetActive(workshops[i].itemIsReady);
		}
	}
}
