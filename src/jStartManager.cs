using UnityEngine;

/// <summary>
/// The start scene. A saved login (checkLoginState) shows the signed-in state from the device's data
/// and loads nothing, as after a load; else the login buttons (GPG, Game Center, Facebook, Guest)
/// show, and a sign-in loads the cloud. After sign-in the buttons show (start, backup, letters, the guest's link
/// button where jParseManager turns it on); a new player without a name gets the name entry instead
/// of the start button. The restore button stays, so a new install can restore a backup.
/// </summary>
public class jStartManager : MonoSingleton<jStartManager> {

	public GameObject object_LoginButton;
	public GameObject object_LoginButtons;
	public GameObject object_Buttons;
	public GameObject object_Start;
	public GameObject object_Name;
	public UIInput input_Name;
	public jDataBackupManager dataBackupManager;

	void Start() {
		if (jParseManager.inst.checkLoginState()) {
			setButtonLoginState();
			object_LoginButton.SetActive(jParseManager.inst.getLoginType() == jParseManager.LoginType.Type_Guest);
		} else {
			showLoginButtons();
		}
	}

	public void showButtons() {
		object_Buttons.SetActive(true);
	}

	public void showLoginButtons() {
		object_LoginButtons.SetActive(true);
	}

	public void hideLoginButtons() {
		object_LoginButtons.SetActive(false);
	}

	/// <summary>Off: the name entry takes the start button's place.</summary>
	public void setStartButton(bool isEnabled) {
		object_Start.SetActive(isEnabled);
		object_Name.SetActive(!isEnabled);
	}

	public void setButtonLoginState() {
		hideLoginButtons();
		setStartButton(true);
		showButtons();
	}

	public void setButtonLogoutState() {
		setStartButton(false);
		object_Buttons.SetActive(false);
		showLoginButtons();
	}

	void login(jParseManager.LoginType type) {
		jAudioManager.inst.playSfx("button");
		jParseManager.inst.login(type);
	}

	public void clickedButton_GPG() { login(jParseManager.LoginType.Type_GPG); }
	public void clickedButton_GameCenter() { login(jParseManager.LoginType.Type_GameCenter); }
	public void clickedButton_Facebook() { login(jParseManager.LoginType.Type_FaceBook); }
	public void clickedButton_Guest() { login(jParseManager.LoginType.Type_Guest); }

	public void clickedButton_Name() {
		if (input_Name.value.Length == 0) {
			return;
		}
		jAudioManager.inst.playSfx("button");
		jUserData.inst.setName(input_Name.value);
		jParseManager.inst.setUserData();
		setStartButton(true);
	}

	public void clickedButton_Start() {
		jAudioManager.inst.playSfx("button");
		jFadeIOManager.inst.showFadeInOutWithScene(jUIManager.SCENELIST.scMain);
	}

	public void clickedButton_Backup() {
		jAudioManager.inst.playSfx("button");
		dataBackupManager.showDataBackup();
	}

	public void clickedButton_Restore() {
		jAudioManager.inst.playSfx("button");
		dataBackupManager.showDataRestore();
	}

	public void clickedButton_Link() {
		jAudioManager.inst.playSfx("button");
		addPopup("StartScene/Object_Login");
	}

	public void clickedButton_Letters() {
		jAudioManager.inst.playSfx("button");
		addPopup("StartScene/Object_LetterBox").GetComponent<jLetterManager>().showLetterBox();
	}

	GameObject addPopup(string path) {
		GameObject popup = Instantiate(Resources.Load<GameObject>(path));
		popup.transform.SetParent(transform);
		popup.transform.localScale = Vector3.one;
		return popup;
	}
}
