/*
 * Loads the encyclopedia prefab from Resources under transform_Parent and opens it, and hides an
 * existing one on request; each showEncyclopedia call creates a new instance.
 */
using UnityEngine;

public class jCommonManager : MonoSingleton<jCommonManager>
{
	public Transform transform_Parent	= null;
	
	
	public void showEncyclopedia()
	{
		GameObject obj_resource = Resources.Load<GameObject>("CommonScene/Object_Encyclopedia");
		
		GameObject ency_ = Instantiate( obj_resource );
		ency_.transform.SetParent( transform_Parent );
		// Scale and position are reset after parenting so that the new parent places the object.
		ency_.transform.localScale = Vector3.one;
		ency_.transform.localPosition = Vector3.zero;
		
		ency_.GetComponent<jEncyclopediaManager>().showEncyclopedia();
	}
	
	public void hideEncyclopedia()
	{
		// Looks through the whole scene and does nothing when no encyclopedia is open.
		jEncyclopediaManager obj_ency = FindObjectOfType<jEncyclopediaManager>();
		if(obj_ency != null ){
			obj_ency.hideEncyclopedia();	
		}
	}
	
	
	
}
