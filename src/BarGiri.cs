using UnityEngine;
using System.Collections;

public class BarGiri : MonoBehaviour {

	public GameObject Loading;
	public Manager man;
	public BarType type;
	ItemInitialize cargo;
	// Use this for initialization
	IEnumerator Start () 
	{
		// cargo stays unset for these three seconds. GetBar reads it seven seconds after a trigger,
		// so it is assigned by then.
		yield return new WaitForSeconds(3);
		cargo = GameObject.FindGameObjectWithTag("Player").GetComponent<ItemInitialize>();
		
	}
	public int ID_Naft;
	public int ID_Alaf;
	public int ID_Sheep;
	public bool Taken;

	void OnTriggerEnter(Collider col)
	{
		// Taken is set on entry. GetBar clears it when no cargo is placed; else the delivery clears it after the job.
		if (col.tag == "Player" && Taken == false) 
		{
			StartCoroutine (GetBar());
			Taken = true;
			Loading.SetActive (true);
			if(type==BarType.Sheep){
				// Sheep sound plays on entry, before the seven-second loading delay.
				GetComponent<AudioSource>().Play();
			}
		}
	}

	IEnumerator GetBar()
	{
		// Cargo is granted only if the inventory still allows it after the delay; else the zone is freed.
		yield return new WaitForSeconds (7);
		Taken = false;
		if(type == BarType.Alaf && man.Invent.Can_Taken_Bar_Alaf == true)
		{

			Debug.Log ("BarGiri Is : Taked-Alaf");
			GameObject alaf = (GameObject)Instantiate (cargo.Itemmm[ID_Alaf], cargo.Itemmm[ID_Alaf].transform.position, cargo.Itemmm[ID_Alaf].transform.rotation);
			// The copy is activated explicitly because it clones the template's active state.
			alaf.SetActive (true);
			alaf.transform.parent = null;
			man.Invent.Is_Taken_Bar_Alaf = true;
			Taken = true;
			man.Invent.Can_Taken_Bar_Alaf = false;
			Loading.SetActive(false);
		}
		if(type == BarType.Naft && man.Invent.Can_Taken_Bar_Naft == true)
		{
			Debug.Log ("BarGiri Is : Taked-Naft");
			GameObject naft = (GameObject)Instantiate (cargo.Itemmm[ID_Naft], cargo.Itemmm[ID_Naft].transform.position, cargo.Itemmm[ID_Naft].transform.rotation);
			naft.SetActive (true);
			naft.transform.parent = null;
			man.Invent.Is_Taken_Bar_Naft = true;
			Taken = true;
			man.Invent.Can_Taken_Bar_Naft = false;
			Loading.SetActive(false);
		}
		
		if (type == BarType.Sheep)
		{
			Debug.Log ("BarGiri Is : Taked-Sheep");
			if(man.Invent.Can_Taken_Bar_Sheep == true)
			{
				GameObject sheep = (GameObject)Instantiate (cargo.Itemmm[ID_Sheep], cargo.Itemmm[ID_Sheep].transform.position, cargo.Itemmm[ID_Sheep].transform.rotation);
				sheep.SetActive (true);
				sheep.transform.parent = null;
				man.Invent.Is_Taken_Bar_Sheep = true;
				Taken = true;
				man.Invent.Can_Taken_Bar_Sheep = false;
				Loading.SetActive(false);
			}
			
		}
		Loading.SetActive(false);
	}
}
