/*
 * Saves the chosen steering mode, shows the loading screen and starts loading the offroad, night
 * or day scene based on stored flags. It then copies AllScore into AllScoreTemp.
 */
using UnityEngine;

using UnityEngine.UI;


public class SteerSelect : MonoBehaviour {


	public GameObject Loading;
	
	public string LevelNameDay;
	public string LevelNameNight;

	public string LevelNameOffroad;



	public void SelectSteer(int id)

	{


		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("Steer", id);

		Loading.SetActive (true);


		// Offroad takes priority over Night, and each flag counts only when it equals 3.
		if(PlayerPrefs.GetInt("Offroad") == 3)
		{
		
			Application.LoadLevelAsync (LevelNameOffroad);
			
			gameObject.SetActive (false);
		}
		else
		{
		
			if(PlayerPrefs.GetInt("Night") != 3)
			{
				
				Application.LoadLevelAsync (LevelNameDay);
				
			}
			else
			{
				
				Application.LoadLevelAsync (LevelNameNight);
				

			}
			gameObject.SetActive (false);
		}


		

		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("AllScoreTemp", SecPlayerPrefs.SecurePlayerPrefs.GetInt ("AllScore"));

	}


}
