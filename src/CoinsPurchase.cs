/*
 * Store button that sells a fixed pack of energy units. Start writes the pack size and price
 * labels. The Purchase coroutine first checks that a web request completes within seven seconds,
 * and only then hands the pack size to SocialMedia.InAppPurchase.
 */
using UnityEngine;
using System.Collections;

public class CoinsPurchase : MonoBehaviour 
{
	public tk2dTextMesh priceText;
	public tk2dTextMesh discribtionText;
	public  int value;
	public float price;
	
	private SocialMedia socialMedia;
	// Use this for initialization
	void Start () 
	{
		discribtionText.text = "Purchase " + value.ToString() + "\nEnergy Units";
		discribtionText.Commit();
		
		priceText.text = price.ToString() + " $";
		priceText.Commit();
		
		socialMedia = new SocialMedia();
	
	}
	
	IEnumerator Purchase()
	{
		float duration = 0;
		float connectionTimeOut = 7.0f;
		string url = "http://www.google.com/";
		
		WWW www = new WWW(url);
		EtceteraAndroid.showProgressDialog("Checking","Checking Internet Connection");
		// Polls once per frame until the request finishes, reports an error, or the summed frame
		// time passes the timeout.
		while (!www.isDone && duration < connectionTimeOut && www.error == null)
		{
		    duration += Time.deltaTime;
			yield return 0;
		}
		// A timeout and a request error both end in the same "No internet connection" alert, and
		// no purchase starts.
		if(www.error != null || duration >= connectionTimeOut)
		{
			EtceteraAndroid.hideProgressDialog();
			EtceteraAndroid.showAlert("Failed","No internet connection","Ok");
		}
		else
		{
			EtceteraAndroid.hideProgressDialog();
			// The pack size is sent as text, e.g. a value of 500 becomes "500".
			socialMedia.InAppPurchase(value.ToString());
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
