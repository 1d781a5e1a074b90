using UnityEngine;

/// <summary>
/// Sea event: a pirate ship's bet, or flight.
/// </summary>
public class jPirateShipManager : MonoBehaviour {

	public void showPirateShip() {
	}
}
