using UnityEngine;

/// <summary>
/// A badge on each menu button whose next upgrade is affordable.
/// </summary>
public class jUpgradeBadgeManager : MonoBehaviour {

	public void setUpgradeReq() {
	}

	public void refreshUpgradeReq() {
	}
}
