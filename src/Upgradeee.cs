using UnityEngine;
using UnityEngine.UI;

public class Upgradeee : MonoBehaviour {
	public Text Engine, Speed, Fual;
	/// <summary>
	/// Shows the selected car's upgrade levels, from the keys UpgradeLoader reads.
	/// </summary>
	public void LoadUpgrade () {
		int id = SecPlayerPrefs.SecurePlayerPrefs.GetInt("CarID");
		Engine.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("Engine" + id).ToString();
		Speed.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("Speed" + id).ToString();
		Fual.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fual" + id).ToString();
	}
}
