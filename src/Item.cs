using UnityEngine;
using System.Collections;

public class Item : MonoBehaviour {
	public bool haved;
	public int ItemScore;
	/// <summary>
	/// Called once the item is counted: it can be counted again seven seconds later.
	/// </summary>
	public void DoAgain () {
		StartCoroutine(Again());
	}
	IEnumerator Again () {
		yield return new WaitForSeconds(7);
		haved = false;
	}
}
