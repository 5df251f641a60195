/*
 * While State is true, a delivered Item adds its score, ends the current job and refills fuel to
 * 100. When the player enters, the success menu is shown 3 seconds later if more than one item has
 * arrived, or the failure menu otherwise.
 */
using UnityEngine;
using System.Collections;

public class NaftChangeer : MonoBehaviour {
	public UnityEngine.UI.Text Money,Naft;
	public GameObject MenuS,MenuF;
    public Manager man;
	public int Naft__Value;
	public AudioSource As;
	public bool State = false;
	void  OnTriggerEnter ( Collider col  )  {
		if(State) {
		if( col.tag == "Item"  &&  !col.GetComponent<Item>().haved )  {
			man.AddScore(col.GetComponent<Item>().ItemScore);
			Naft__Value++;
			
			man.Invent.Naft = false;
			
			man.Have_Activity = false;
			
			man.SetFuel();
			
			col.GetComponent<Item>().haved = true;
			col.GetComponent<Item>().DoAgain();
		}
		if(col.tag == "Player")  {
			if(!As.isPlaying)
			As.Play();
			StartCoroutine(Check());
		}
	}
	}
	IEnumerator Check (  )  {
		yield return new WaitForSeconds(3);
		if(Naft__Value>1)
		MenuS.SetActive(true);
		else
		MenuF.SetActive(true);
	}
}
