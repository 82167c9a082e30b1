// Stand-in for the native dialogs plugin: headless, each dialog or toast is one line on standard
// output.
using UnityEngine;

public class EtceteraAndroid
{
	public static void showProgressDialog(string title, string message)
	{
		Debug.Log("progress: " + title + " | " + message);
	}

	public static void hideProgressDialog()
	{
		Debug.Log("progress: hidden");
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		Debug.Log("alert: " + title + " | " + message + " | " + positiveButton);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("alert: " + title + " | " + message + " | " + positiveButton + " | " + negativeButton);
	}

	public static void showToast(string text, bool useShortDuration)
	{
		Debug.Log("toast: " + text);
	}
}
