/*
 * Moves this object to a locale-specific local position whenever it is enabled.
 */
using UnityEngine;

public class jStartPadak : MonoBehaviour 
{
	void OnEnable () 
	{
		if(jUIManager.inst.isJapanese()){
			transform.localPosition = new Vector3(-64, 41);
		}else{
			transform.localPosition = new Vector3(-122, 32);
		}
	}
}
