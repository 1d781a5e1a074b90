using UnityEngine;

/// <summary>
/// Sea event: a pirate ship. Betting stakes Gamble_Input_Min gold at even odds (Random): a win
/// gives the bet back doubled (+bet), a loss takes it (-bet). Fleeing costs nothing. Either ends
/// the event.
/// </summary>
public class jPirateShipManager : MonoBehaviour {

	public GameObject object_PirateShip;
	public UILabel label_Ment;

	public void showPirateShip() {
		object_PirateShip.SetActive(true);
		string bet = jUserData.Gamble_Input_Min.ToString("N0");
		label_Ment.text = jUIManager.inst.isJapanese() ? "海賊船だ！" + bet + "ゴールドを賭けるか、逃げるか？" : "Pirates! Bet " + bet + " gold, or flee?";
	}

	public void clickedButton_Bet() {
		bool win = Random.Range(0, 2) == 0;
		jUserData.inst.addGold(win ? jUserData.Gamble_Input_Min : -jUserData.Gamble_Input_Min, true);
		if (win) {
			jMainManager.inst.dripPopupManager.showDripPopup(jUIManager.inst.isJapanese() ? "賭けに勝った！" : "You won the bet!", jDripPopupManager.FaceType.FaceType_Pleasure);
		} else {
			jMainManager.inst.dripPopupManager.showDripPopup(jUIManager.inst.isJapanese() ? "賭けに負けた…" : "You lost the bet...", jDripPopupManager.FaceType.FaceType_Angry);
		}
		endPirateShip();
	}

	public void clickedButton_Flee() {
		endPirateShip();
	}

	private void endPirateShip() {
		object_PirateShip.SetActive(false);
		jMainManager.inst.eventEnd();
	}
}
