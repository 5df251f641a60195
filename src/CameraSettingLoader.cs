/*
 * Turns the camera's AmplifyColorEffect on only when the stored "Effect" preference equals 3; any
 * other value turns it off.
 */
using UnityEngine;
using SecPlayerPrefs;

public class CameraSettingLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Effect")==3){
		gameObject.GetComponent<AmplifyColorEffect>().enabled=true;
		}else {
			gameObject.GetComponent<AmplifyColorEffect>().enabled=false;
		}
	}
}
