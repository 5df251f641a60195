/*
 * Runs a job session. Start picks the fuel drain interval from the stored Fuel level, starts the
 * fuel and score-saving loops, then keeps offering jobs. Trigger scripts add score through
 * AddScore and clear Have_Activity when a job ends, which lets this loop offer the next one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Manager : MonoBehaviour {
	public Text AllScore;
	public Text FuelTXT;
	public int totalScore;
	public int ADD____Value;
	public float totalFuel;
	public float timeVal,t1,t2,t3,t4,t5,t6,t0;
	public GameObject failedMenu;
	public GameObject States___BillBoard;
	public Slider FuleSlider;
	
	public Inventory Invent;
	//Have       Form Trigger
	public bool Have_Activity;
	int NextActivity;
	public AudioSource FinishSound;
	
	public Animator anim;
	public GameObject Farmer,Nafti,Gasaab;
	int CurrentActivity;
	
	IEnumerator Start () {
		ADD____Value = PlayerPrefs.GetInt("ADD____Value");
		// Fuel levels 0 to 6 choose t0 to t6; any other value keeps timeVal as set in the
		// inspector.
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 0)
			timeVal = t0;
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 1)
			timeVal = t1;
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 2)
			timeVal = t2;
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 3)
			timeVal = t3;
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 4)
			timeVal = t4;
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 5)
			timeVal = t5;
		if(SecPlayerPrefs.SecurePlayerPrefs.GetInt("Fuel") == 6)
			timeVal = t6;
		StartCoroutine(Fuel());
		totalScore = SecPlayerPrefs.SecurePlayerPrefs.GetInt("AllScore");
		AllScore.text = totalScore.ToString();
		StartCoroutine(ScoreSave());
		// Every 14 to 30 seconds, if no job is running, offers the next job in a fixed cycle:
		// sheep, fuel, hay.
		while(true){
			yield return new WaitForSeconds(Random.Range(14f,30f));
			if(!Have_Activity) {
				Invent.Naft = false;
				Invent.Alaf = false;
				Invent.Sheep = false;
				Debug.Log("NextActivity  :   "+ NextActivity.ToString());
				
				if(NextActivity == 0) {
				Invent.Sheep = true;
				Farmer.SetActive(false);
				Nafti.SetActive(false);
				Gasaab.SetActive(true);
			
				}
				if(NextActivity == 1) {
				Invent.Naft = true;
				Farmer.SetActive(false);
				Nafti.SetActive(true);
				Gasaab.SetActive(false);
				
				}
				if(NextActivity == 2) {
				Invent.Alaf = true;
				Farmer.SetActive(true);
				Nafti.SetActive(false);
				Gasaab.SetActive(false);
				}
				
				Invent.SetTarget();
				anim.CrossFade("Activity",0.003f);
			
				Have_Activity = true;
				// NextActivity advances only when a job is actually offered, so a tick skipped
				// during a running job keeps the same job up next.
				if(NextActivity < 2)
					NextActivity++;
				else
					NextActivity = 0;
			}
		}
	}
	
	public void AddScore(int val) {
		totalScore = totalScore+val;
		AllScore.text = totalScore.ToString();
	}
	
	public void SetFuel() {
		totalFuel = 100f;
		FuleSlider.value = 100;
	}
	
	IEnumerator Fuel() {
		while(true) {
			yield return new WaitForSeconds(timeVal);
			// Each tick drains 0.3, so a full tank of 100 empties on the 334th tick; at a timeVal
			// of 1 that is about 334 seconds.
			totalFuel = totalFuel -0.3f;
			FuelTXT.text = Mathf.Floor(totalFuel).ToString();
			FuleSlider.value = totalFuel;
			// Reaching zero shows failedMenu and stops player control, but the loop keeps running
			// and draining.
			if(totalFuel <=0) {
				failedMenu.SetActive(true);
				GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl = false;
			}
		}
	}
	IEnumerator ScoreSave() {
		while(true) {
			yield return new WaitForSeconds(3);
			// The running total is saved every 3 seconds unless Finished is set.
			if(!Finished)
			SecPlayerPrefs.SecurePlayerPrefs.SetInt("AllScore", totalScore);
		}
	}
	
	public bool Finished;
}
