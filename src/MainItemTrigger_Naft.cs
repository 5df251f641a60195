/*
 * Drop-off zone for the fuel job. Items delivered while Is_Taken_Bar_Naft is set add their score
 * and are counted. The player entering starts Check, which after 7 seconds shows the success menu
 * and adds 2100 if more than one item arrived, or the failure menu otherwise. It then resets the
 * job and, after 7 more seconds, frees Manager and BarGiri for the next job.
 */
using UnityEngine;
using System.Collections;

public class MainItemTrigger_Naft : MonoBehaviour {
	public GameObject MenuS,MenuF,Loading;
    public Manager man;
	int DeliveredItems;
	bool Checking;
	public AudioSource As;
	public BarGiri barG;
	/// <summary>
	/// Active only while the fuel job is taken. Each Item scores its ItemScore once, and Player
	/// contact runs Check after 7 seconds, one at a time.
	/// </summary>
	void  OnTriggerEnter ( Collider col  )  {
		if(man.Invent.Is_Taken_Bar_Naft) {
		if( col.tag == "Item"  &&  !col.GetComponent<Item>().haved )  {
			man.AddScore(col.GetComponent<Item>().ItemScore);

			DeliveredItems++;
			man.Invent.Naft = false;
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
		Debug.Log("NaftTrigger Is : Taked");
		// Two or more deliveries are needed; a single item still counts as a failure.
		if(DeliveredItems>1) {
			MenuS.SetActive(true);
			man.AddScore(2100);
			man.AllScore.text = man.totalScore.ToString();
		    man.FinishSound.Play();
		}
		else
			MenuF.SetActive(true);
		DeliveredItems = 0;
		Checking = false;
			
		Loading.SetActive(false);
		man.Invent.Is_Taken_Bar_Naft = false;
		Destroy(GameObject.FindGameObjectWithTag("Items"));
		yield return new WaitForSeconds(7);
		MenuS.SetActive(false);
		MenuF.SetActive(false);
		man.FinishSound.Stop();
		man.Have_Activity = false;
		barG.Taken = false;
	}
}
