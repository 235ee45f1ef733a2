/*
 * Presets the speed toggles from the saved SpeedLevel when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{	
		
		Toggle slow = gameObject.transform.Find("Panel").transform.Find("Speed Panel").transform.Find("SpeedSelectx1").GetComponent<Toggle>();
		Toggle fast = gameObject.transform.Find("Panel").transform.Find("Speed Panel").transform.Find("SpeedSelectx2").GetComponent<Toggle>();
		
		int speed = PlayerPrefs.GetInt ("SpeedLevel");
		// GetInt yields 0 when nothing is saved, so an unset value and 1 both select x1; any other
		// value, such as 2, selects x2.
		if (speed == 1 || speed == 0)
		{
			slow.isOn = true;
		} else
		{
			fast.isOn = true;
		}
		
		Debug.Log (speed);
	}
}
