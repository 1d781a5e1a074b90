/*
 * Runs the login panel. A button starts a platform login, and the success event stores the user id
 * and asks the server whether user data exists for it. If no data exists, the panel closes and
 * guest data is written. If data exists, a popup offers load or overwrite. Overwrite sends change
 * requests for the user, fish and material records keyed by UserID, and the change result for user
 * data then either writes guest data or shows a failure popup.
 */
using UnityEngine;
using System.Collections;

public class jLoginManager : MonoBehaviour {

	private string mUserId = string.Empty;
    public void clickedButton_Native()
	{
		jUserDefine.isGuestLogin = true;
		jAudioManager.inst.playSfx("button");
		jParseManager.inst.login(jParseManager.LoginType.Type_GPG);
	}
	
	public void clickedButton_Facebook()
	{
		jUserDefine.isGuestLogin = true;
		jAudioManager.inst.playSfx("button");
		jParseManager.inst.login(jParseManager.LoginType.Type_FaceBook);
	}
	
	public void clickedButton_Close()
	{
		jAudioManager.inst.playSfx("button");
		closeLogin();
	}

	/// <summary>
	/// Clears the guest-login flag and destroys the panel; destroying it runs OnDisable, which
	/// detaches the event handlers.
	/// </summary>
	void closeLogin(){
		jUserDefine.isGuestLogin = false;
		Destroy( this.gameObject );
	}

	void callBack_Load(string param)
	{
		closeLogin();
		jStartManager.inst.object_LoginButton.SetActive(false);
		jParseManager.inst.loginFromGuest_Load();
	}
	
	void callBack_Overwrite(string param)
	{
		// user
		BecomeParseServer.Instance.ChangeData<UserData>(new UserData(), "UserID", mUserId);
		// fish
		BecomeParseServer.Instance.ChangeData<FishData>(new FishData(), "UserID", mUserId);
		// material
		BecomeParseServer.Instance.ChangeData<MaterialData>(new MaterialData(), "UserID", mUserId);
	}

	IEnumerator showExistAlertPopup()
	{
		// The popup opens after the current frame ends rather than inside the server callback.
		yield return new WaitForEndOfFrame();
		string ment_ = string.Empty; 
		if(jUIManager.inst.isJapanese() ){
			ment_ = "すでにデータが存在します。上書き保存をしますか。\n（元のデータでプレイする場合は、\n読み込みボタンを押してください。）";
			jSimplePopupManager.inst.showSimplePopup( ment_, 2.0f, jSimplePopupManager.PopupType.PopupType_Select, callBack_Overwrite, string.Empty, callBack_Load, string.Empty, "読み込み", "上書き保存");
		}else{
			ment_ = "We found your previous game data.\nWould you like to overwrite it with new data?\n(If you want to continue your previous game, please touch the load button.)";
			jSimplePopupManager.inst.showSimplePopup( ment_, 2.0f, jSimplePopupManager.PopupType.PopupType_Select, callBack_Overwrite, string.Empty, callBack_Load, string.Empty, "Load", "Overwrite");
		}
		
	}

	void parseDataExist( bool isExist)
	{
		Debug.Log("parseDataExist : " + isExist);
		if (isExist) {
			StartCoroutine("showExistAlertPopup");
		}else{
			closeLogin();
			jStartManager.inst.object_LoginButton.SetActive(false);
			jParseManager.inst.loginFromGuest_Write();
		}
	}
	
	void changeUserIdNull( string type, bool isSuccess )
	{
		Debug.Log("changeUserIdNull : " + isSuccess);

		// Results for any other type are ignored, so success is judged on user data alone.
		if (type.Equals("UserData")) {
			if (isSuccess) {
				jParseManager.inst.loginFromGuest_Write();
				closeLogin();
				jStartManager.inst.object_LoginButton.SetActive(false);
			} else {
				if(jUIManager.inst.isJapanese() ){
					jSimplePopupManager.inst.showSimplePopup("上書き保存に失敗しました。", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
				}else{
					jSimplePopupManager.inst.showSimplePopup("Failed to overwrite.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
				}
			}
		}
	}

    /// <summary>
    /// These are static events, so the handlers are detached again in OnDisable; otherwise a
    /// destroyed panel would still be called on later logins.
    /// </summary>
    public void OnEnable()
    {
        jParseManager.LoginSuccessEvent += loginSuccess;
		BecomeParseServer.dataExist += parseDataExist;
		BecomeParseServer.changeDelegate += changeUserIdNull ;
    }

    public void OnDisable()
    {
        jParseManager.LoginSuccessEvent -= loginSuccess;
		BecomeParseServer.dataExist -= parseDataExist;
		BecomeParseServer.changeDelegate -= changeUserIdNull ;
    }

    void loginSuccess(string userID)
    {
		// The id is kept for the overwrite path, which needs it after the popup is answered.
		mUserId = userID;
		BecomeParseServer.Instance.isExistData<UserData>(new UserData(), "UserID", mUserId);
    }
}
