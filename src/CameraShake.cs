using UnityEngine;

/// <summary>
/// Jitters the camera while enabled and shake is above zero. shake is the time left in seconds; it
/// runs down each frame, and at zero the shake disables itself and the camera goes back to where it
/// was when the shake was enabled.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float shake;
	public float shakeAmount = 0.7f;

	Vector3 originalPos;

	void OnEnable() {
		originalPos = transform.localPosition;
	}

	void OnDisable() {
		transform.localPosition = originalPos;
	}

	void Update() {
		if (shake > 0f) {
			transform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeAmount;
			shake -= Time.deltaTime;
		} else {
			shake = 0f;
			enabled = false;
		}
	}
}
