/*
 * Displays an integer as the text of the assigned Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotWithNumber : MonoBehaviour 
{
		public Text text;

		public void SetNumber(int number)
		{
				text.text = number.ToString ();
		}
}
