// Stand-in for the 2D Toolkit add-on's button: headless, the host presses it with Press(), which
// sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	public void Press()
	{
		if (targetObject == null || string.IsNullOrEmpty(messageName))
		{
			Debug.Log("button " + name + ": no target or message");
			return;
		}
		targetObject.SendMessage(messageName);
	}
}
