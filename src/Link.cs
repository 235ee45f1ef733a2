/*
 * Places a link sprite midway between two points at z -0.5, rotated to their direction and
 * parented under LetterTrack; SetColor tints it.
 */
using UnityEngine;

public class Link : MonoBehaviour {
	private int initialRotation = 90;
	private int angledRotation = 31;

	public void PositionLink(Vector3 position1, Vector3 position2){
		Vector3 placement = Vector3.Lerp(position1, position2, 0.5f);

		Vector3 heading = position1 - position2;
		float distance = heading.magnitude;
		Vector3 direction = heading / distance;
		placement.z = -0.5f;

		// Vertical pairs keep 90 degrees. Otherwise the angle is 31 when the direction's x and y
		// share a sign or y is 0, and -31 when they differ, e.g. (1,-1) gives -31. Rotate adds to
		// the current angle.
		int rotation = initialRotation;
		if (direction.x != 0) {
			rotation = angledRotation;
			if (direction.y > 0) {
				rotation = angledRotation * -1;
				if(direction.x > 0){
					rotation = angledRotation;
				}
			}

			if (direction.x > 0 && direction.y < 0) {
				rotation = angledRotation * -1;
			}
		} 

		gameObject.transform.Rotate(new Vector3(0, 0, rotation)); 
		gameObject.transform.position = placement;
		gameObject.transform.parent = GameObject.Find ("LetterTrack").transform;
	}


	public void SetColor(Color32 color){
		gameObject.GetComponentInChildren<SpriteRenderer> ().color = color;
	}

}
