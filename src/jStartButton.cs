/*
 * Each time it is enabled, sets the button's sprite and all four state sprites to the locale's
 * btn_main1 image, and uses the btn_main1_on variant for the pressed state.
 */
using UnityEngine;

public class jStartButton : MonoBehaviour {
	// Use this for initialization
	void OnEnable () 
	{
		GetComponent<UISprite>().spriteName = "btn_main1_" + jUserDefine.localeCode;
		
		UIButton button = GetComponent<UIButton>();
		button.normalSprite = "btn_main1_" + jUserDefine.localeCode;
		button.pressedSprite = "btn_main1_on_" + jUserDefine.localeCode;
		button.hoverSprite = "btn_main1_" + jUserDefine.localeCode;
		button.disabledSprite = "btn_main1_" + jUserDefine.localeCode;
	}
}
