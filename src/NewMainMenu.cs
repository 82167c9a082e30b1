/*
 * Main menu panel. Start points each button at the GUI camera by message name, so CameraMovement's
 * handlers run. The exit button and Escape open a single MessageSure whose yes answer calls Close,
 * which quits the application.
 */
using UnityEngine;

public class NewMainMenu : MonoBehaviour {


		tk2dCameraAnchor anchor;
		Camera cam2d;

		public tk2dButton Play;
		public tk2dButton Store;
		public tk2dButton Options;
		public tk2dButton Achievements;
		public tk2dButton exit;
		public tk2dButton stats;

		public GameObject Message;
		GameObject sureMsg;
		
		// Use this for initialization
		void Start () 
		{
			Camera cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
			
			anchor = gameObject.GetComponent<tk2dCameraAnchor>();
			anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
			anchor.mainCamera = cam2d;
			// Starts 500 up and eases to zero in Update.
			anchor.offset.y = 500;
		
			Play.targetObject = cam2d.gameObject;
			Play.messageName = "setPlayMenu";

			Store.targetObject = cam2d.gameObject;
			Store.messageName = "setStoreMenu";
		
			Options.targetObject = cam2d.gameObject;
			Options.messageName = "setOptionsMenu";
		
			Achievements.targetObject = cam2d.gameObject;
			Achievements.messageName = "setAchievementsMenu";

			exit.targetObject = gameObject;
			exit.messageName = "AskToClose";

			stats.targetObject = cam2d.gameObject;
			stats.messageName = "setStatistics";

		}
		
		// Update is called once per frame
		void Update () 
		{
			anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5);

		}
		
		void StartHide()
		{
			transform.position = new Vector3(0, 0, 300 );
			Destroy(gameObject, 0.7f);
		}
		
		
		void Close()
		{
			Application.Quit();
		}
		
		void AskToClose()
		{
			// A destroyed dialog compares equal to null in Unity, so once the confirmation closes
			// itself a new one can open. Repeated presses while it is open do nothing.
			if(sureMsg == null)
			{
				sureMsg = Instantiate(Message, Vector3.forward * 130, Quaternion.identity) as GameObject;
				// Configured before the dialog's Start runs. Only the yes answer is wired, so no
				// just closes it.
				sureMsg.GetComponent<MessageSure>().setReciver(gameObject, "Close");
			}
		}
		
		void LateUpdate()
		{
			if (Input.GetKeyDown(KeyCode.Escape))				
			{
				AskToClose();				
			}
		}
		
	
}
