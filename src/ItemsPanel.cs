/*
 * Switch for whether a panel shows item counts; it is on by default.
 */
using UnityEngine;

public class ItemsPanel : MonoBehaviour
{
	public bool showCount = true;
}
