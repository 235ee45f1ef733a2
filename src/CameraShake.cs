/*
 * Jitters the object's local position by up to amount on x and y for duration seconds after Shake,
 * then puts it back at the rest point; a Shake during a shake only extends it and keeps the first
 * rest point.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public float duration = 0.3f;
	public float amount = 0.1f;
	Vector3 restPosition;
	float remaining = 0;

	public void Shake () {
		if (remaining <= 0) {
			restPosition = transform.localPosition;
		}
		remaining = duration;
	}

	void Update () {
		if (remaining > 0) {
			remaining -= Time.deltaTime;
			if (remaining > 0) {
				transform.localPosition = restPosition + new Vector3 (Random.Range (-amount, amount), Random.Range (-amount, amount), 0);
			} else {
				transform.localPosition = restPosition;
			}
		}
	}
}
