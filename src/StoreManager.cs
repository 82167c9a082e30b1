/*
 * Holds the coin balance as static state shared by every store tile, which calls PurchaseOperaton
 * or AddToCurrency. Those calls only set static flags. Update on the live instance then plays
 * sounds, refreshes the label and runs the short-of-coins animation. Start docks the panel to the
 * GUI camera and loads the balance and the fully-upgraded count from preferences.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	
	public static int CurrencyVal;
	public static bool SetCurrency;
	public tk2dTextMesh Currency;
	public tk2dSprite Currencybar;
	public Transform background;
	public tk2dButton btn_back;
	tk2dCameraAnchor anchor;
	public MenuSlider slider;
	static bool currencyAlert;
	static bool purchased;
	static bool IsPoor;
	public AudioClip bought;
	public AudioClip poor;
	Camera cam2d;
	
	public static int NumberOfFullyUpgradedItems;
	
	// Use this for initialization
	void Start () {
		purchased = IsPoor =  false;
		currencyAlert = false;
		cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
		anchor = gameObject.GetComponent<tk2dCameraAnchor>();
		anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
		anchor.mainCamera = cam2d;
		transform.parent = cam2d.transform;
		btn_back.targetObject = cam2d.gameObject;
		btn_back.messageName = "setBackToMain";
		// The panel starts 1000 units up, and Update eases this offset toward zero each frame so
		// the panel slides in.
		anchor.offset.y = 1000;
		if(PlayerPrefs.HasKey("Currency")) {
			CurrencyVal = PlayerPrefs.GetInt("Currency");
		}
		else {
			CurrencyVal = 0;
		}
		Currency.text = CurrencyVal.ToString();
		Currency.Commit();
		if(PlayerPrefs.HasKey("ItemsUpgraded")) {
			NumberOfFullyUpgradedItems = PlayerPrefs.GetInt("ItemsUpgraded");
		}
		else {
			NumberOfFullyUpgradedItems = 0;
		}
	}
	
	public static void AddToCurrency(int val){
		CurrencyVal += val;
		PlayerPrefs.SetInt("Currency",CurrencyVal);
		SetCurrency = true;
	}
	
	public static bool PurchaseOperaton(int price) {
		// A price equal to the balance succeeds and leaves zero. The balance is saved at once, but
		// the label waits for Update.
		if(price <= CurrencyVal) {
			CurrencyVal -= price;
			SetCurrency = true;
			purchased = true;
			PlayerPrefs.SetInt("Currency",CurrencyVal);
			return true;
		}
		else {
			currencyAlert = true;	
			IsPoor = true;
			return false;
		}
	}
	
	float t;
	
	void CurrencyAlert() {
		// Eases the slider toward y = 3300. Once it is within 3 units, the alert ends and the bar
		// is reset to white.
		slider.transform.localPosition =  Vector3.Lerp(slider.transform.localPosition, new Vector3(slider.transform.localPosition.x, 3300, slider.transform.localPosition.z), Time.smoothDeltaTime * 5);
		if(Mathf.Abs(slider.transform.localPosition.y - 3300) < 3){
			t = 0;
			Currencybar.color = Color.white;
			print(slider.transform.position.y);
			currencyAlert = false;
		}
		else {
			t += Time.deltaTime;
			// For the first half second the bar moves toward red, then it eases back to white
			// until the slider arrives.
			if(t < 0.5f) {
				Currencybar.color = Color.Lerp(Currencybar.color, Color.red, t);
			}
			else if(t >= 0.5f){
				Currencybar.color = Color.Lerp(Currencybar.color, Color.white, Time.smoothDeltaTime * 5);
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if(purchased){
			if(Options.Sound)audio.PlayOneShot(bought);
			purchased = false;
		}
		if(IsPoor){
			if(Options.Sound)audio.PlayOneShot(poor);
			IsPoor = false;
		}
		if(currencyAlert)CurrencyAlert();
		if(SetCurrency) {
			Currency.text = CurrencyVal.ToString();
			Currency.Commit();
			SetCurrency = false;
		}

		anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5);	
	}
	
	void StartHide() {
		transform.position = new Vector3(0,0, 325);//not to cause a jump up before destroying
		Destroy(gameObject, 0.5f);
	}
	
	void LateUpdate(){
		// Escape sends the same message the back button sends to the GUI camera.
		if(Input.GetKeyDown(KeyCode.Escape)){
			cam2d.SendMessage("setBackToMain");
		}
	}
}
