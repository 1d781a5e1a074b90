/*
 * Plays the intro music on start and the intro animation on request. On end it plays the close
 * animation, stops all audio, and moves to the start scene.
 */
using UnityEngine;
using System.Collections;

public class jIntroManager : MonoSingleton<jIntroManager> 
{
	
	public GameObject object_Intro = null;
	
	// Use this for initialization
	void Start () 
	{
		jAudioManager.inst.playBgm( "Intro_Main" );
	}
	
	public void initIntro()
	{
		object_Intro.GetComponent<Animation>().Play ();
	}
	
	public void endIntro()
	{
		StartCoroutine( "closeIntro" );
	}
	
	/// <summary>
	/// Timing: 2 s for the close animation, then silence, and 0.2 s later the start scene loads.
	/// </summary>
	IEnumerator closeIntro()
	{
		object_Intro.GetComponent<Animation>().Play("CloseIntro");
		
		yield return new WaitForSeconds(2.0f);
		
		jAudioManager.inst.stopAll();
		
		yield return new WaitForSeconds(0.2f);
		
		jUIManager.gotoScene( jUIManager.SCENELIST.scStart );
	}
}
