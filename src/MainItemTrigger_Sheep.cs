/*
 * Drop-off zone for the sheep job, active while Is_Taken_Bar_Sheep is set. Each new Item adds its
 * score and is counted, and the player arriving starts one Check at a time. After 7 seconds Check
 * shows success plus 1400 points for two or more items, or failure otherwise.
 */
using UnityEngine;
using System.Collections;

public class MainItemTrigger_Sheep : MonoBehaviour {
	public GameObject MenuS,MenuF,Loading;
    public Manager man;
	int DeliveredItems;
	bool Checking;
	public AudioSource As;
	public BarGiri barG;
	/// <summary>
	/// Works only while the sheep job is taken. Each Item adds its score once, and Player entry
	/// shows Loading and runs Check, one at a time.
	/// </summary>
	void  OnTriggerEnter ( Collider col  )  {
		if(man.Invent.Is_Taken_Bar_Sheep) {
		if( col.tag == "Item"  &&  !col.GetComponent<Item>().haved )  {
			man.AddScore(col.GetComponent<Item>().ItemScore);

			DeliveredItems++;
			man.Invent.Sheep = false;
			col.GetComponent<Item>().haved = true;
			col.GetComponent<Item>().DoAgain();
		}
		if(col.tag == "Player" && !Checking)  {
			Checking = true;
			if(!As.isPlaying)
			As.Play();
			StartCoroutine(Check());
			Loading.SetActive(true);
		}
	}
		
	}
	IEnumerator Check (  )  {
		yield return new WaitForSeconds(7);
		Debug.Log("SheepTrigger Is : Taked");
		if(DeliveredItems>1) {
			MenuS.SetActive(true);
			man.AddScore(1400);
			man.AllScore.text = man.totalScore.ToString();
		    man.FinishSound.Play();
		}
		else
			MenuF.SetActive(true);
		DeliveredItems = 0;
		Checking = false;
		Loading.SetActive(false);
		// Clearing the taken flag here stops further deliveries at once. Have_Activity stays true
		// until after the second wait, so Manager offers no new job while the result menu is
		// showing.
		man.Invent.Is_Taken_Bar_Sheep = false;
		Destroy(GameObject.FindGameObjectWithTag("Items"));
		yield return new WaitForSeconds(7);
		MenuS.SetActive(false);
		MenuF.SetActive(false);
		man.FinishSound.Stop();
		man.Have_Activity = false;
		barG.Taken = false;
	}
}
