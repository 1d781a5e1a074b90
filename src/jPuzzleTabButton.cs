/*
 * Switches a puzzle tab button between its selected and off sprites, and shows the region's
 * percent. Both the UISprite and the UIButton normal sprite are set, so the button's state
 * handling shows the same sprite.
 */
using UnityEngine;

public class jPuzzleTabButton : MonoBehaviour {

    public UILabel label_Percent;

    public void setActiveButton(bool isActive)
    {
        if(isActive)
        {
            this.gameObject.GetComponent<UISprite>().spriteName = "btn_p19_tap_sel";
            this.gameObject.GetComponent<UIButton>().normalSprite = "btn_p19_tap_sel";
        }
        else
        {
            this.gameObject.GetComponent<UISprite>().spriteName = "btn_p19_tap_off";
            this.gameObject.GetComponent<UIButton>().normalSprite = "btn_p19_tap_off";
        }
    }

    public void setPercent(int percent_)
    {
        // For example, 70 becomes "70%".
        label_Percent.text = percent_ + "%";
    }
}
