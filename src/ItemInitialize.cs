using UnityEngine;

/// <summary>
/// The cargo templates on the player, indexed by BarGiri's ID_* fields.
/// </summary>
public class ItemInitialize : MonoBehaviour {
	public GameObject[] Itemmm;
}
