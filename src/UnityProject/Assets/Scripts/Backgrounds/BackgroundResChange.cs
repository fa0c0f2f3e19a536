using UnityEngine;

/// <summary>
/// At 960×640, with orthographicSize 10 and a 30-wide plane, WidthRatio is 2·10·1.5/30 = 1.
/// </summary>
public class BackgroundResChange : MonoBehaviour
{
	// the camera's visible width over the background plane's
	public float WidthRatio => 2 * Camera.main.orthographicSize * Camera.main.aspect / renderer.bounds.size.x;
}
