/*
 * Names the transform and colour properties a tween can target.
 */
using UnityEngine;


	public enum LeanProp{
		position, localPosition, x, y, z, localX, localY, localZ, scale, color
	}
