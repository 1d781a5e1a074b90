using UnityEngine;

/// <summary>
/// A tuna auction: a buyer bids 1, 2 or 3 (Random) times the dearest fish price x 10 gold for the
/// tuna; selling pays the bid, declining ends it. Started without eventPlay, so it leaves the event
/// flag alone and only removes itself.
/// </summary>
public class jTunaAuctionManager : MonoBehaviour {

	public UILabel label_Ment;

	private long bid;

	public void showTunaAuction() {
		bid = jUserData.inst.getCurrentHighestFishPrice() * 10L * Random.Range(1, 4);
		label_Ment.text = jUIManager.inst.isJapanese() ? "マグロを" + bid.ToString("N0") + "ゴールドで買おう！" : "I bid " + bid.ToString("N0") + " gold for your tuna!";
	}

	public void clickedButton_Sell() {
		jUserData.inst.addGold(bid, true);
		Destroy(gameObject);
	}

	public void clickedButton_Decline() {
		Destroy(gameObject);
	}
}
