using UnityEngine;
using UnityEngine.UI;

public class scrollingBackground : MonoBehaviour
{
	public float verticalSpeed = -0.002f;
	public float horizontleSpeed = 0.002f;
	
	RawImage image;
	// Use this for initialization
	void Start ()
	{
		image = GetComponent<RawImage> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
		// Moves per frame, not per second: at 60 fps, 0.002 shifts 0.12 of the texture each
		// second.
		image.uvRect = new Rect (image.uvRect.x + horizontleSpeed, image.uvRect.y + verticalSpeed, image.uvRect.width, image.uvRect.height);
		
	}
}
