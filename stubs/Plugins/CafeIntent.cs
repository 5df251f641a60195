// Stand-in for the app store's intent plug-in: logs the rating request, nothing more.
using UnityEngine;

public class CafeIntent : MonoBehaviour
{
	public void Like(string packageName) {
		Debug.Log("Rate " + packageName);
	}
}
