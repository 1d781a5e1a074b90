/*
 * Back-button quit popup: confirming saves fish, material, user and achievement data, hides any
 * event, then fades to the start scene.
 */
using UnityEngine;

public class jBackButtonPopupManager : MonoBehaviour {
	
	public GameObject object_Popup;

	
	public bool isActive{
		get{
			return object_Popup.activeSelf;
		}
	}
	
	public void showReview(){
		object_Popup.SetActive(true);
	}
	
	public void ClickedButton_O(){
		
		// All saves run before the scene change starts.
		jUserData_Fish.saveFish();
		jUserData_Material.saveMaterial();
		jParseManager.inst.setUserData();

		jAchievementManager.inst.saveAchievementCount();
		
		jEventManager.inst.hideEvent();
		
		jFadeIOManager.inst.showFadeInOutWithScene(jUIManager.SCENELIST.scStart);
	}
	
	public void ClickedButton_X(){
		object_Popup.SetActive(false);		
	}
}
