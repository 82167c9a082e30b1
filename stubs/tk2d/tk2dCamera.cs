// Stand-in for the 2D Toolkit add-on's GUI camera component: headless, it only marks the camera.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
}
