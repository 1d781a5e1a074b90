using UnityEngine;

/// <summary>
/// Sea event: a bid for a tuna, accepted or declined.
/// </summary>
public class jTunaAuctionManager : MonoBehaviour {

	public void showTunaAuction() {
	}
}
