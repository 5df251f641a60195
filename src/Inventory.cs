using UnityEngine;

/// <summary>
/// The offered job (Naft, Alaf, Sheep) and whether its cargo can be or has been taken.
/// </summary>
public class Inventory : MonoBehaviour {
	public bool Naft, Alaf, Sheep;
	public bool Can_Taken_Bar_Naft, Can_Taken_Bar_Alaf, Can_Taken_Bar_Sheep;
	public bool Is_Taken_Bar_Naft, Is_Taken_Bar_Alaf, Is_Taken_Bar_Sheep;

	/// <summary>
	/// Only the offered job's cargo can be taken.
	/// </summary>
	public void SetTarget () {
		Can_Taken_Bar_Naft = Naft;
		Can_Taken_Bar_Alaf = Alaf;
		Can_Taken_Bar_Sheep = Sheep;
	}
}
