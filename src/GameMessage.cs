/*
 * Writes a message, given as text or as a GlobalText id, into the Text of the GameMessage that
 * last ran Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMessage : MonoBehaviour
{
	static GameMessage instance;

	public Text text;

	void Awake()
	{
		instance = this;
	}

	public static void ShowSt(int id)
	{
		ShowSt(GlobalText.GetText(id));
	}

	public static void ShowSt(string message)
	{
		instance.text.text = message;
	}
}
