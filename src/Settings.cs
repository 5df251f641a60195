/*
 * Keeps graphics and feedback options in step between UI toggles and stored preferences. Each
 * toggle is stored in PlayerPrefs as 3 when on and 0 when off. Start reads those keys into the
 * toggles, and one Set method per toggle writes its state back. The resolution choice 0, 1 or 2 is
 * kept in SecPlayerPrefs and shown in ResuState as a label, and choosing a quality level quits the
 * application.
 */
using UnityEngine;

using UnityEngine.UI;


public class Settings : MonoBehaviour {

	public Toggle Vibrate;
	public Toggle Effect;
	public Toggle Grass3D;
	public Toggle Fog;
	public Toggle Snow;

	public Text ResuState;

	public Text MusicVal;
	public Text AmbiantVal;




	void Start () 

	{

	
		// Any stored value other than 3, including an absent key read as 0, leaves the toggle off.
		if (PlayerPrefs.GetInt("Vibrate") == 3) 
		{
			Vibrate.isOn = true;
		} 
		else 
		{
			Vibrate.isOn = false;
		}



		if (PlayerPrefs.GetInt("Effect") == 3) 
		{
			Effect.isOn = true;
		} 
		else 
		{
			Effect.isOn = false;
		}
		if (PlayerPrefs.GetInt("Fog") == 3) 
		{
			Fog.isOn = true;
		} 
		else 
		{
			Fog.isOn = false;
		}
		if (PlayerPrefs.GetInt("Grass3D") == 3) 
		{
			Grass3D.isOn = true;
		} 
		else 
		{
			Grass3D.isOn = false;
		}
		if (PlayerPrefs.GetInt("Snow") == 3) 
		{
			Snow.isOn = true;
		} 
		else 
		{
			Snow.isOn = false;
		}
		// Values other than 0, 1 or 2 leave ResuState with the text set in the scene.
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt("Resolution") == 0) 
		{
			ResuState.text = "400";
		} 
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt("Resolution") == 1) 
		{
			ResuState.text = "500";
		}
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt("Resolution") == 2) 
		{
			ResuState.text = "720P HD";
		}

	




		
	}
	

	public void SetEffect()

	{
		if (Effect.isOn) 
		{
			PlayerPrefs.SetInt("Effect", 3);
		} 
		else 
		{
			PlayerPrefs.SetInt("Effect", 0);
		}

	}

	public void SetVibrate()
	
	{
		if (Vibrate.isOn) 
		{
			PlayerPrefs.SetInt("Vibrate", 3);
		} 
		else 
		{
			PlayerPrefs.SetInt("Vibrate", 0);
		}
		
	}

	public void SetFog()
	
	{
		if (Fog.isOn) 
		{
			PlayerPrefs.SetInt("Fog", 3);
		} 
		else 
		{
			PlayerPrefs.SetInt("Fog", 0);
		}
		
	}

	public void SetSnow()
	
	{
		if (Snow.isOn) 
		{
			PlayerPrefs.SetInt("Snow", 3);
		} 
		else 
		{
			PlayerPrefs.SetInt("Snow", 0);
		}
		
	}

	public void SetGrass3D()
	
	{
		if (Grass3D.isOn) 
		{
			PlayerPrefs.SetInt("Grass3D", 3);
		} 
		else 
		{
			PlayerPrefs.SetInt("Grass3D", 0);
		}
		
	}

	public void SetGraphicGFX(int id)
	
	{


		// The true argument applies expensive changes such as anti-aliasing immediately.
		QualitySettings.SetQualityLevel (id, true);

		// The application exits straight after the quality level is set.
		Application.Quit ();

		
	}

	public void SetResulation(int id)

	{
		// The id is saved before the label is updated and uses the same 0, 1, 2 mapping as Start;
		// any other id is saved but leaves the label unchanged.
		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("Resolution", id);
		
		if (id == 0) 
		{
			ResuState.text = "400";
		} 
		if (id == 1) 
		{
			ResuState.text = "500";
		}
		if (id == 2) 
		{
			ResuState.text = "720P HD";
		}
		
	}


}
