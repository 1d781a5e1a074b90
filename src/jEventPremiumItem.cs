using UnityEngine;

/// <summary>
/// A premium item on an event panel, bought through billing: its tap asks the billing plug-in for
/// FenrivikBilling.InAppProducts[productIndex]. The store grants the item; nothing is given here.
/// </summary>
public class jEventPremiumItem : MonoBehaviour {

	public long itemReward_Gold;
	public int productIndex;

	public void clickedButton_Purchase() {
		jAudioManager.inst.playSfx("button");
		FenrivikBilling.Instance.InappPurchaseProduct(FenrivikBilling.InAppProducts[productIndex]);
	}
}
