// Stand-in for the 2D Toolkit add-on's text mesh: headless, the screen shows what the last
// Commit() set (the text cut at maxChars), read by the host through shownText.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public int maxChars = 255;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	string shown;

	// The text the screen shows; before any Commit, the text cut at maxChars.
	public string shownText
	{
		get { return shown != null ? shown : Cut(); }
	}

	void Awake()
	{
		Commit();
	}

	public void Commit()
	{
		shown = Cut();
	}

	string Cut()
	{
		string t = text != null ? text : "";
		int n = maxChars < 0 ? 0 : maxChars;
		return t.Length > n ? t.Substring(0, n) : t;
	}
}
