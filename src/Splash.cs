/*
 * Waits t seconds after start, then begins loading the scene called name asynchronously.
 */
using UnityEngine;
using SecPlayerPrefs;

using System.Collections;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
	public float t;

	public string name = "MainMen";
	// Use this for initialization
	IEnumerator Start()
	{
		
		yield return new WaitForSeconds(t);
		SceneManager.LoadSceneAsync(name);
	}
}
