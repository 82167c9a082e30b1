using UnityEngine;

/********************************************************************************
 * class LoadingTIme                                                            *
 * Captura el tiempo que se demora un nivel en cargar                           *
 ********************************************************************************/
public class LoadingTIme : MonoBehaviour
{
	public tk2dTextMesh text;
	private float timer;
	private void Start ()
	{
		// inicializa el timer a cero
		timer = 0.0f;
	}

	private void FixedUpdate ()
	{
		// suma al timer el tiempo transcurrido
		timer = timer + Time.deltaTime;
		text.text = timer.ToString ();
		text.Commit ();
	}
}
