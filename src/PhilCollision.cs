/*
 * When the player hits this object, it spawns target at its own pose, destroys itself and plays As
 * if set.
 */
using UnityEngine;

public class PhilCollision : MonoBehaviour {
	public GameObject target;
	public AudioSource As;
	void OnCollisionEnter ( Collision col  )  {
		if(col.transform.tag == "Player")  {
			Instantiate(target, transform.position, transform.rotation);
			Destroy(gameObject);
			if(As)
			As.Play();
		}
	}
}
