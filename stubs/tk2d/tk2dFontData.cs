// Stand-in for the 2D Toolkit add-on's font data: headless, nothing is drawn, so it holds nothing.
using UnityEngine;

public class tk2dFontData : MonoBehaviour
{
}
