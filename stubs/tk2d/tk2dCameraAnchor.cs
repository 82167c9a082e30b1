// Stand-in for the 2D Toolkit add-on's camera anchor: headless, it keeps its cameras and offset
// as data and moves nothing.
using UnityEngine;

public class tk2dCameraAnchor : MonoBehaviour
{
	public Vector2 offset;
	public tk2dCamera tk2dCamera;
	public Camera mainCamera;
}
