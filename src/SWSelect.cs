/*
 * Drives a wheel-item selection panel. Each item's unlock state is stored under "SWheel" plus its
 * index, with 3 meaning unlocked, and the chosen index is stored under "SWheelID". Start and
 * ReStart match the lock overlays and selection icons to the stored state. SelectSWheel equips an
 * owned item, buys a locked one with AllScore, or opens the shop.
 */
using UnityEngine;

using UnityEngine.UI;


public class SWSelect : MonoBehaviour {



	public GameObject[] locks;

	public GameObject[] sSelectIcons;



	public int[] values;

	public GameObject menuTarget;
	public GameObject menuTargetNext;

	public GameObject Shop;

	public Text AllScoreTXT;



	void Start () 

	{

		// Item 0 is marked unlocked on every start, so it never needs buying.
		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("SWheel" + "0", 3);

		for (int i = 0; i < locks.Length; i++) 
		{
			if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("SWheel"+ i.ToString()) == 3)

			{
				locks[i].SetActive(false);

			}
			sSelectIcons[i].SetActive(false);
		}
		// Only the stored selection's icon is shown again; the loop hid the others.
		sSelectIcons [SecPlayerPrefs.SecurePlayerPrefs.GetInt ("SWheelID")].SetActive(true);

		
	}

	/// <summary>
	/// Repeats Start's sync; it only hides locks of unlocked items and never shows one again.
	/// </summary>
	public void ReStart()

	{
		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("SWheel" + "0", 3);
		
		for (int i = 0; i < locks.Length; i++) 
		{
			if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("SWheel"+ i.ToString()) == 3)
				
			{
				locks[i].SetActive(false);
				
			}
			sSelectIcons[i].SetActive(false);
		}
		sSelectIcons [SecPlayerPrefs.SecurePlayerPrefs.GetInt ("SWheelID")].SetActive(true);
		
	}

	public void SelectSWheel(int id)

	{
		
		
		
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("SWheel"+ id.ToString()) == 3)
		{
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("SWheelID", id);
			
			
			
			menuTargetNext.SetActive (true);
			
			menuTarget.SetActive (false);
		}
		else if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore") > values[id])
		{
			// Buying needs AllScore strictly above the price, so with 500 points a 500-cost item
			// opens the shop instead. Buying unlocks the item without selecting it.
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("SWheel"+ id.ToString(), 3);

			SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore") -  values[id]);

			AllScoreTXT.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore").ToString();
			
			
			
			locks[id].SetActive(false);
		}
		else
		{
			Shop.SetActive(true);
		}
		
		
	}




}
