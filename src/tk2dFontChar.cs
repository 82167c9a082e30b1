/*
 * Glyph data for a font: quad corners, UV corners and advance.
 */
using UnityEngine;
					
		

[System.Serializable]
public class tk2dFontChar
{
	public Vector3 p0, p1;
	public Vector3 uv0, uv1;
	public bool flipped;
	public Vector2[] gradientUv;
	public float advance;
}
