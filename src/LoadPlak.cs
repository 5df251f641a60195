/*
 * For a player car only, loads the image file at index FileNumbEr of a fixed folder's listing and
 * puts it as the main texture on tex and, if set, texNew. With too few files nothing changes.
 */
using UnityEngine;
using System.IO;
using System.Collections;

public class LoadPlak : MonoBehaviour {
	public GameObject tex,texNew;
	public int FileNumbEr;
	// Use this for initialization
	IEnumerator Start () { 
		if(!GetComponentInParent<RCCCarControllerV2>().isAI)  {
		     DirectoryInfo df = new DirectoryInfo("/mnt/sdcard/Iran/Pelak/");
		     if(df.GetFiles().Length>FileNumbEr) {
		     WWW www = new WWW("file://"+df.GetFiles()[FileNumbEr].FullName);
		     yield return www;
		     tex.GetComponent<Renderer>().material.mainTexture = www.texture;
			 if(texNew)
		     texNew.GetComponent<Renderer>().material.mainTexture = www.texture;
		     www.Dispose();
		     www = null;
		}
		}
	}
}
