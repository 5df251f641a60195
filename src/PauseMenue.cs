/*
 * Escape or the Pause button freezes time and shows the pause menu. The buttons resume, reload the
 * current scene, or load LevelName in the background, each resetting timeScale to 1 first.
 */
using UnityEngine;

public class PauseMenue : MonoBehaviour {
	public GameObject PauseMenu;
	public GameObject Loadinnn;
	public string LevelName;
	/// <summary>
	/// Adds 10000 to the stored AllScore only; no on-screen text changes.
	/// </summary>
	public void AddScore () {
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore")+10000);
	}
	void Update () {
		if (CFInput.GetButtonDown("Pause"))
			Pause();
		if(Input.GetKeyDown(KeyCode.Escape))
			Pause();
		}
	public void Pause () {
		AndroidNativeFunctions.VibrateCancel();
		Time.timeScale = 0;
		PauseMenu.SetActive(true);
	}
	public void Con () {
		Time.timeScale = 1;
		PauseMenu.SetActive(true);
		PauseMenu.SetActive(false);
	}
	public void Retry () {
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
		PauseMenu.SetActive(false);
	}
	public void Exit () {
		Time.timeScale = 1;
		Application.LoadLevelAsync(LevelName);
		PauseMenu.SetActive(false);
		Loadinnn.SetActive(true);
	}
}
