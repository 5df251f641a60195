/*
 * Race-mode level picker. On start it shows the stored score, hides the lock of each level whose
 * "Level"+i key is 3, and restores the night toggle. Picking an unlocked level opens the upgrade
 * screen, stores the choice under LevelRaceID with the night setting, and hides this panel. A
 * separate handler stores a lap count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectRace : MonoBehaviour {

	public Text AllScore;
	public GameObject[] Locks;
	public GameObject Shop;
	public GameObject UpgradeSelect;
	public Upgradeee upgrade;
	int Price;
	public Toggle night;
	
	// Use this for initialization
	void Start () {
		AllScore.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore").ToString();
		
		// The lock icons here read the "Level"+i keys, as SelectLevel does.
		for(int i=0; i<Locks.Length; i++)
			if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Level"+i.ToString())==3)
				Locks[i].SetActive(false);
			// The toggle mirrors the stored Night flag, which SelectLevel writes back as 3 or 0.
			if(PlayerPrefs.GetInt("Night")==3){
			night.isOn = true;
			} else {
			night.isOn = false;
			}
	}
	
	public void SetCarVal (int val) {
		Price = val;
	}
	/// <summary>
	/// Only a level whose "Level"+id is 3 responds. A locked one does nothing.
	/// </summary>
	public void SelectLevel (int id) {
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Level"+id.ToString())==3) {
			UpgradeSelect.SetActive(true);
			upgrade.LoadUpgrade();
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("LevelRaceID", id);
			if(night.isOn)
			PlayerPrefs.SetInt("Night", 3);
			else
			PlayerPrefs.SetInt("Night", 0);
			gameObject.SetActive(false);
		}

	}
		/// <summary>
		/// Maps button ids to the stored Lap count: ids 1 to 6 give 3 to 8 laps and id 7 gives 3
		/// again. Any other id leaves Lap unchanged.
		/// </summary>
		public void SelectLevelState (int id) {
if(id==1)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 3);

if(id==2)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 4);

if(id==3)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 5);

if(id==4)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 6);

if(id==5)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 7);

if(id==6)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 8);

if(id==7)
SecPlayerPrefs.SecurePlayerPrefs.SetInt("Lap", 3);
	}
	
}
