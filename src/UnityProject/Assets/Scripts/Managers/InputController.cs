/*
 * Reads the touch count and the first touch's position from Input.
 */
using UnityEngine;

public class InputController
{
	public int TouchCount => Input.touchCount;
	public Vector3 TouchPosition1 => Input.GetTouch(0).position;
}
