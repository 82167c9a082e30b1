/*
 * Kerning amount for character c0 followed by c1.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontKerning
{
	public int c0;
	public int c1;
	public float amount;
}
