/*
 * Endlessly alternates c1 and c2 on the attached AudioSource, waiting a random x1 to x2 seconds
 * before c1 and y1 to y2 before c2.
 */
using UnityEngine;
using System.Collections;

public class PhilSounds : MonoBehaviour {
	public float x1,x2,y1,y2;
	public AudioClip c1,c2;
	AudioSource As;
	
	IEnumerator Start () {
		As = GetComponent<AudioSource>();
		while(true) {
			yield return new WaitForSeconds(Random.Range(x1 , x2));
			As.clip = c1;
			As.Play();
			yield return new WaitForSeconds(Random.Range(y1 , y2));
			As.clip = c2;
			As.Play();
		}
	}
}
