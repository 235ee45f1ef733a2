/*
 * Reacts to the Escape key, which Unity reports for the Android back button, in one of three
 * modes: toggling the in-game menu, closing an open menu or quitting, or closing an open menu or
 * returning to the Home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButton : MonoBehaviour
{

	public bool showMenuOnBack;
	public bool exitOnBack;
	private Canvas menu;


	// Use this for initialization
	void Start ()
	{
		var obj = GameObject.Find("Menu");
		if (obj != null) {
			menu = obj.GetComponent<Canvas> ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// When both flags are set, showMenuOnBack takes precedence over exitOnBack.
			if ( showMenuOnBack ) {
				if (menu != null) {
					toggleMenu ();
				}
			} else if ( exitOnBack ) {
				if (menu != null && menu.enabled) {
					toggleMenu ();
				} else {
					Application.Quit();
				}
			} else {
				if (menu != null && menu.enabled) {
					toggleMenu ();
				} else {
					SceneManager.LoadScene ("Scenes/Home");
				}
			}
		}
	}

	private void toggleMenu () {
		menu.enabled = !menu.enabled;
		if(menu.enabled) {
			Menu.PauseGame();
		} else {
			Menu.ResumeGame ();
		}
	}
}
