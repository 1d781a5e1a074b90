using UnityEngine;

/// <summary>
/// A premium item on an event panel, bought through billing.
/// </summary>
public class jEventPremiumItem : MonoBehaviour {

	public long itemReward_Gold;
}
