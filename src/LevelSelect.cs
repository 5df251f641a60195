using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Level picker. The value 3 under a "LevelN" key marks level N as bought; any other value means it
/// is locked.
/// </summary>
public class LevelSelect : MonoBehaviour {

	public Text AllScore;
	public GameObject[] Locks;
	public GameObject Shop;
	public GameObject UpgradeSelect;
	public Upgradeee upgrade;
	public GameObject SnowLevelS;
	public GameObject Arrow;
	int Price;
	public Toggle night,offroad;
	
	IEnumerator First_Arrow () {
		yield return new WaitForSeconds(7);
		Arrow.SetActive(false);
		PlayerPrefs.SetInt("First___Arrow", 3);
	}
	void Start () {
		AllScore.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore").ToString();
		
		// Locks[i] pairs with the key "Level"+i, so the array order must match the level ids.
		for(int i=0; i<Locks.Length; i++)
			if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Level"+i.ToString())==3)
				Locks[i].SetActive(false);
				
		if(PlayerPrefs.GetInt("Night")==3){
		night.isOn = true;
		} else {
		night.isOn = false;
		}
		
		// Offroad on hides SnowLevelS. SetOffroad keeps this in step when the toggle changes.
		if(PlayerPrefs.GetInt("Offroad")==3){
		offroad.isOn = true;
		SnowLevelS.SetActive(false);
		} else {
		offroad.isOn = false;
		SnowLevelS.SetActive(true);
		}

		if(PlayerPrefs.GetInt("First___Arrow")!=3)
		{StartCoroutine(First_Arrow());}
		else
		Arrow.SetActive(false);
	}
	public void SetOffroad () {
		if(offroad.isOn)
			SnowLevelS.SetActive(false);
		else
			SnowLevelS.SetActive(true);
	}
	/// <summary>
	/// Price is what the next SelectLevel purchase costs. It stays 0 until this is called, so
	/// a purchase made before any call costs nothing.
	/// </summary>
	public void SetCarVal (int val) {
		Price = val;
	}
	/// <summary>
	/// A locked level is bought if AllScore covers Price (5000 against a price of 3000 leaves
	/// 2000); otherwise the shop opens. An unlocked level stores its id and the toggle choices,
	/// then hands over to the upgrade screen.
	/// </summary>
	public void SelectLevel (int id) {
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Level"+id.ToString())!=3) {
			 if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore") >= Price)
			 {
				 SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore")-Price);
			     SecPlayerPrefs.SecurePlayerPrefs.SetInt("Level"+id.ToString(),3);
				 Locks[id].SetActive(false);
				 AllScore.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore").ToString();
			 }
			 else
				 Shop.SetActive(true); }
		else {
			UpgradeSelect.SetActive(true);
			upgrade.LoadUpgrade();
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("LevelID", id);
			if(night.isOn)
			PlayerPrefs.SetInt("Night", 3);
			else
			PlayerPrefs.SetInt("Night", 0);
			
			if(offroad.isOn)
			PlayerPrefs.SetInt("Offroad", 3);
			else
			PlayerPrefs.SetInt("Offroad", 0);

			gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Works like SelectLevel but never buys and never saves the toggles: a locked level only opens
	/// the shop.
	/// </summary>
	public void SelectLevelBay (int id) {
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Level"+id.ToString())!=3)
			Shop.SetActive(true);
		else {
			UpgradeSelect.SetActive(true);
			upgrade.LoadUpgrade();
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("LevelID", id);
			gameObject.SetActive(false);
		}
	}
}
