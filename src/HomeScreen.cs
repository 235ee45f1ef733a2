/*
 * Reveals the Home Menu's Score Board button once games-service sign-in reports success; on
 * failure the button is left as it is.
 */
using UnityEngine;
using dataStorage;


public class HomeScreen : MonoBehaviour
{

	private GameObject scoreBoardButton;

	// Use this for initialization
	void Start ()
	{
		scoreBoardButton = GameObject.Find ("Home Menu").transform.Find("Score Board").gameObject;
		DataStorage.signIn(delegate(bool success) {
			if ( success ) {
				scoreBoardButton.SetActive(true);
			}
		});
		

	}
	

}
