/*
 * Prepares the menu scene. Start checks the stored score, grants first-run values, fixes the
 * screen to 1280x720 at 16:9 and, after StartTime seconds, shows the main menu. The remaining
 * methods are button handlers for exiting, entering a code, loading scenes, showing or hiding
 * objects and shifting rect transforms by preset offsets.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using UnityEngine.UI;

public class MainMen : MonoBehaviour {
	public Text AllScore;
	public Vector3 rect,MainRect;
	public GameObject MainMenueeee;
	//Scaling
	public Camera cam;
	public GameObject HackedMenuE;
	public float StartTime = 3;
	public void OpenU (string name) {
	Application.OpenURL(name);
	}
	/// <summary>
	/// Ends the app by quitting, then killing the current process.
	/// </summary>
	public void DirectExit() {
	Application.Quit();
foreach (ProcessThread thd in Process.GetCurrentProcess().Threads)
{
    thd.Dispose();
}
 
Process.GetCurrentProcess().Kill();
	}
	public void Exut() {
		// Because of the Liked flag, the first exit calls Like on the CafeIntent component and
		// quits normally; every later exit goes through DirectExit.
		if(PlayerPrefs.GetInt("Liked") != 3) {
		PlayerPrefs.SetInt("Liked", 3);
		GetComponent<CafeIntent>().Like("com.iran.fenlaza");
		Application.Quit();
		} else {
			DirectExit();
		}
	}
	public void EnterCheat(InputField val) {
		// A matching code adds 3000000 to AllScore, marks Car0 through Car54 as 3, sets NoAdd and
		// tells the Android plugin to disable itself. Start makes the same plugin call whenever
		// NoAdd is 3.
		if(val.text == "Salavat5") {
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore")+3000000);	
		for(int i=0; i<=54; i++)
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car"+i.ToString(),3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("NoAdd",3);
		AndroidJavaClass cls = new AndroidJavaClass("ir.adad.AdadUnityPlugin");
  cls.CallStatic("setDisabled","true");
		}
	}
	IEnumerator Start () {
		 // A score more than 74000 above AllScoreTemp is reset to 0 and HackedMenuE is shown. For
		 // example, 80000 against 5000 differs by 75000 and triggers the reset.
		 if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore")-SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScoreTemp")>=74000) { 
		 HackedMenuE.SetActive(true);
		 SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", 0);
		 AllScore.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore").ToString();
		 }
		// On a first run both this block and the Runded block below fire, so AllScore ends at
		// 3000, not 3000000.
		if(PlayerPrefs.GetInt("Awarded") != 3)
		{
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", 3000000);	
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car0", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car1", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car2", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car3", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car4", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car5", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car6", 3);
		
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car9", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car7", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car8", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car9", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car10", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car11", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car12", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car13", 3);
		PlayerPrefs.SetInt("Awarded", 3);
		}
		AndroidNativeFunctions.VibrateCancel();
		Screen.SetResolution(1280, 720, true);
		cam.aspect = 16f/9f;
	if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Runded") != 3)
	{
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Runded", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", 3000);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Level0", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Car0", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Automatic", 3);
		SecPlayerPrefs.SecurePlayerPrefs.SetInt("Resolution", 2);
	}
	AllScore.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore").ToString();
			if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("NoAdd") == 3){
		AndroidJavaClass cls = new AndroidJavaClass("ir.adad.AdadUnityPlugin");
  cls.CallStatic("setDisabled","true");
			}
		// The menu appears only after the StartTime wait, which is 3 seconds by default.
		yield return new WaitForSeconds(StartTime);
		MainMenueeee.SetActive(true);
		
	}
	void Update () {
		// Pressing H clears both preference stores, so the next Start runs the first-run blocks
		// again.
		if(Input.GetKeyDown(KeyCode.H)) {
		SecPlayerPrefs.SecurePlayerPrefs.DeleteAll();
		PlayerPrefs.DeleteAll();
			}
	}
	public void SetTrue(GameObject tem) {
		tem.SetActive(true);
	}
	public void SetFalse (GameObject tem) {
		tem.SetActive(false);
	}
	public void LoadLevel (string name) {
		Application.LoadLevel(name);
	}
	public void SetTransform(GameObject tem) {
		tem.GetComponent<RectTransform>().Translate(rect);
	}
	public void SetTransformMain(GameObject tem) {
		tem.GetComponent<RectTransform>().Translate(MainRect);
	}
	
}
