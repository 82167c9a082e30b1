/*
 * Serializable pair of Vector2 limits, min and max, both starting at zero.
 */
using UnityEngine;
using System;

[Serializable]
public class Boundray
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
