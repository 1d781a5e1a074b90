using UnityEngine;

/// <summary>
/// One item of the ghost shop's list.
/// </summary>
public class jGhostShopItem : MonoBehaviour {

	public void refreshItemData() {
	}
}
