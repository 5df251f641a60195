/*
 * In Awake, sets the scene's lighting from the Night flag. Night turns the sun off, shows Cload,
 * and uses AmbiantColor with the night skybox and road material. Day restores the sun, an ambient
 * intensity of 1 and the day assets. Fog follows the Fog flag either way.
 */
using UnityEngine;

public class Nightloadeee : MonoBehaviour {
	public Light Sun;
	public Material SkyBoxNight, SkyBoxDay;
	public Material RoadDay,RoadNight;
	public float AmbiantColor;
	public GameObject Cload,Road;
	void Awake() {
		if(PlayerPrefs.GetInt("Night") == 3) {
			Sun.enabled = false;
			Cload.SetActive(true);
			RenderSettings.ambientIntensity = AmbiantColor;
			RenderSettings.skybox = SkyBoxNight;
			if(PlayerPrefs.GetInt("Fog") == 3)
				RenderSettings.fog = true;
			else
				RenderSettings.fog = false;
			Road.GetComponent<Renderer>().material = RoadNight;
		}
		else {
			Sun.enabled = true;
			Cload.SetActive(false);
			RenderSettings.ambientIntensity = 1;
			RenderSettings.skybox = SkyBoxDay;
			if(PlayerPrefs.GetInt("Fog") == 3)
				RenderSettings.fog = true;
			else
				RenderSettings.fog = false;
			Road.GetComponent<Renderer>().material = RoadDay;
		}
	}
}
