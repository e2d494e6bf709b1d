/*
 * Context menu that fills one text entry per acceptor, up to the number of entries, next to a
 * screen position, and passes a press on to the matching acceptor. ObjectForContext holds the
 * context only while the menu is open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RootMenu : MonoBehaviour
{
	public static RootMenu instance;

	public List<Text> entries;
	public float sideOffset = 100f;
	IList<IMenuAcceptor> acceptors = new List<IMenuAcceptor>();

	public object ObjectForContext { get; private set; }

	void Awake()
	{
		instance = this;
	}

	public void Show(IList<IMenuAcceptor> _acceptors, bool leftOnScreen, Vector3 position, object context)
	{
		acceptors = _acceptors;
		ObjectForContext = context;
		for (int i = 0; i < entries.Count; i++)
		{
			entries[i].gameObject.SetActive(i < acceptors.Count);
			if (i < acceptors.Count)
			{
				entries[i].text = GlobalText.GetText(acceptors[i].textId);
			}
		}
		// x shifts by -sideOffset when leftOnScreen and by +sideOffset otherwise, so 300 becomes
		// 200 or 400.
		transform.position = position + new Vector3(leftOnScreen ? -sideOffset : sideOffset, 0f, 0f);
		GetComponent<PointPulloutPanel>().Show();
	}

	public void OnEntryPressed(int index)
	{
		IMenuAcceptor acceptor = acceptors[index];
		// Hiding comes first, so ObjectForContext is already null while the acceptor runs, and the
		// acceptor may reopen the menu.
		Hide();
		acceptor.OnButtonPressed();
	}

	public void Hide()
	{
		ObjectForContext = null;
		GetComponent<PointPulloutPanel>().Hide();
	}
}
