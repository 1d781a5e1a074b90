using UnityEngine;

/// <summary>
/// Jitters the camera while enabled and shake is above zero.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float shake;
}
