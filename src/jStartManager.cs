using UnityEngine;

/// <summary>
/// The start scene: login buttons, the start button and the guest's link button.
/// </summary>
public class jStartManager : MonoSingleton<jStartManager> {

	public GameObject object_LoginButton;

	public void showButtons() {
	}

	public void showLoginButtons() {
	}

	public void hideLoginButtons() {
	}

	public void setStartButton(bool isEnabled) {
	}

	public void setButtonLoginState() {
	}

	public void setButtonLogoutState() {
	}
}
