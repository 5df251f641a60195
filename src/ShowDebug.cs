/*
 * Shows the attached mesh only when the stored "ShowDebug" preference equals 3.
 */
using UnityEngine;



public class ShowDebug : MonoBehaviour {

	
	public MeshRenderer mr;
	
	
	
	void Start () 
		
	{
		
		
		
		if (PlayerPrefs.GetInt ("ShowDebug") == 3) 
		{
			mr.enabled = true;
		} 
		else 
		{
			mr.enabled = false;
		}
		
	}
	
	
	

}
