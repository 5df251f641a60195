/*
 * Sets the car's steering-wheel texture from SWTextures at the stored SWheelID.
 */
using UnityEngine;

public class SWLoader : MonoBehaviour {
	public Texture2D[] SWTextures;

	void Start () {
		GetComponent<RCCCarControllerV2>().steeringWheelTexture = SWTextures[SecPlayerPrefs.SecurePlayerPrefs.GetInt("SWheelID")];
	}
}
