using UnityEngine;
using System.Collections;

public class MainItemTrigger_Alaf : MonoBehaviour {
	public GameObject MenuS,MenuF,Loading;
    public Manager man;
	int DeliveredItems;
	bool Checking;
	public AudioSource As;
	public BarGiri barG;
	/// <summary>
	/// Runs only while the hay job is taken. An Item counts once because haved is set before
	/// DoAgain. The Player entering starts the result check 7 seconds later, one at a time.
	/// </summary>
	void  OnTriggerEnter ( Collider col  )  {
		if(man.Invent.Is_Taken_Bar_Alaf) {
		if( col.tag == "Item"  &&  !col.GetComponent<Item>().haved )  {
			man.AddScore(col.GetComponent<Item>().ItemScore);

			DeliveredItems++;
			man.Invent.Alaf = false;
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
	/// <summary>
	/// Success needs more than one delivered Item and pays a 1000 bonus. Seven seconds later the
	/// menus close and Have_Activity is cleared, so Manager can offer the next job.
	/// </summary>
	IEnumerator Check (  )  {
		yield return new WaitForSeconds(7);
		Debug.Log("AlafTrigger Is : Taked");
		if(DeliveredItems>1) {
			MenuS.SetActive(true);
			man.AddScore(1000);
			man.AllScore.text = man.totalScore.ToString();
		    man.FinishSound.Play();
		}
		else
			MenuF.SetActive(true);
		DeliveredItems = 0;
		Checking = false;
			
		Loading.SetActive(false);
		man.Invent.Is_Taken_Bar_Alaf = false;
		Destroy(GameObject.FindGameObjectWithTag("Items"));
		yield return new WaitForSeconds(7);
		MenuS.SetActive(false);
		MenuF.SetActive(false);
		man.FinishSound.Stop();
		man.Have_Activity = false;
		barG.Taken = false;
	}
}
