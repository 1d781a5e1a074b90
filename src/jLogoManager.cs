/*
 * Logo scene: after 0.2 s it plays the water-drop sound, then after 1.2 s more it loads scBase
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class jLogoManager : MonoBehaviour 
{ 
	public AudioSource warterDrop = null;
	
	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(0.2f);
		
		warterDrop.Play();
		
		yield return new WaitForSeconds(1.2f);
		
		Application.LoadLevelAsync("scBase");
	}
	
	void Update(){
		
	}
}
