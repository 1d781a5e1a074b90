/*
 * Lets the player register an account, upload the current game state to a server, log out, and
 * restore a saved state onto the device. Each button handler checks the UI inputs and starts a
 * coroutine. The coroutine posts a WWWForm and waits for it, shows a network popup on error, and
 * otherwise passes the Regex-unescaped response body to a matching callback. Each callback parses
 * JSON, treats code "Y" as success, and otherwise shows the server's desc text. The login flag,
 * login ID and last backup time persist under three ES2 keys, and the ID and time getters return
 * empty unless the flag is set. Restore runs in two steps: a successful login response starts the
 * data request, and that request's callback writes each value back into the game's managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class jDataBackupManager : MonoBehaviour
{
	/// <summary>
	/// ES2 keys for the login flag, login ID and last backup time; every accessor below reads or
	/// writes through these three names.
	/// </summary>
	private static string DataBackup_Is_Login = "DataBackup_Is_Login";
	private static string DataBackup_LoginID = "DataBackup_LoginID";
	private static string DataBackup_LoginTime = "DataBackup_LoginTime";

	/// <summary>
	/// Root panel; object_Reg, object_Backup and object_Restore are its sub-views, and each show
	/// method leaves at most one of them active.
	/// </summary>
	public GameObject object_DataBackup;

	public GameObject object_Reg;
	public GameObject object_Backup;
	public GameObject object_Restore;

	public UIInput input_Reg_Id;
	public UIInput input_Reg_Pw1;
	public UIInput input_Reg_Pw2;

	public UILabel label_Backup_Id;
	public UILabel label_Backup_LastTime;

	public UIInput input_Restore_Id;
	public UIInput input_Restore_Pw;

	/// <summary>
	/// Base address; each request appends its own endpoint path to it.
	/// </summary>
	private string serverUrl = "https://backup.example/becomeFisherman/";

	void Start()
	{
	}

	/// <summary>
	/// Writes the flag that getLoginID, getLoginTime, showDataBackup and the button handlers all
	/// branch on.
	/// </summary>
	public void setLoginState(bool isLogIn)
	{
		ES2.Save(isLogIn, DataBackup_Is_Login);
	}

	/// <summary>
	/// Reports false when the key was never saved, so a fresh install counts as logged out.
	/// </summary>
	public bool getLoginState()
	{
		if (ES2.Exists(DataBackup_Is_Login))
		{
			return ES2.Load<bool>(DataBackup_Is_Login);
		}

		return false;
	}

	public void setLoginID(string loginID)
	{
		ES2.Save(loginID, DataBackup_LoginID);
	}

	/// <summary>
	/// Returns the stored ID only while the login flag is true; with the flag false or the key
	/// missing it returns an empty string.
	/// </summary>
	public string getLoginID()
	{
		if (getLoginState())
		{
			if (ES2.Exists(DataBackup_LoginID))
			{
				return ES2.Load<string>(DataBackup_LoginID);
			}
			else
			{
				return string.Empty;
			}
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Checks only that the key exists, unlike getLoginTime, which also requires the login flag.
	/// </summary>
	public bool existLoginTime()
	{
		if (ES2.Exists(DataBackup_LoginTime))
		{
			return true;
		}

		return false;
	}

	public void setLoginTime(string time_)
	{
		ES2.Save(time_, DataBackup_LoginTime);
	}

	/// <summary>
	/// Same gating as getLoginID: empty unless the flag is true and the key exists.
	/// </summary>
	public string getLoginTime()
	{
		if (getLoginState())
		{
			if (ES2.Exists(DataBackup_LoginTime))
			{
				return ES2.Load<string>(DataBackup_LoginTime);
			}
			else
			{
				return string.Empty;
			}
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Deletes the key so existLoginTime reports false afterward; does nothing when the key is
	/// absent.
	/// </summary>
	public void removeLoginTime()
	{
		if (ES2.Exists(DataBackup_LoginTime))
		{
			ES2.Delete(DataBackup_LoginTime);
		}
	}

	/// <summary>
	/// Opens the panel on the sub-view that matches the login flag: registration when logged out,
	/// backup when logged in. The restore view is hidden in both cases.
	/// </summary>
	public void showDataBackup()
	{
		object_DataBackup.SetActive(true);
		object_Restore.SetActive(false);

		if (getLoginState() == false)
		{
			object_Reg.SetActive(true);
			object_Backup.SetActive(false);
		}
		else
		{
			object_Reg.SetActive(false);
			object_Backup.SetActive(true);

			label_Backup_Id.text = getLoginID();
			// The last-backup label shows the stored time when the key exists, and a fixed
			// placeholder text otherwise.
			if (existLoginTime())
			{
				label_Backup_LastTime.text = getLoginTime();
			}
			else
			{
				label_Backup_LastTime.text = "없음";
			}
		}
	}

	/// <summary>
	/// Shows the restore view alone, whatever the login flag says.
	/// </summary>
	public void showDataRestore()
	{
		object_DataBackup.SetActive(true);
		object_Reg.SetActive(false);
		object_Backup.SetActive(false);
		object_Restore.SetActive(true);
	}

	/// <summary>
	/// Hides every view and blanks all five inputs, so typed IDs and passwords do not carry over to
	/// the next opening. Also run through Invoke after logout and restore.
	/// </summary>
	public void closeDataBackup()
	{
		object_DataBackup.SetActive(false);

		object_Reg.SetActive(false);
		object_Backup.SetActive(false);
		object_Restore.SetActive(false);

		input_Reg_Id.value = string.Empty;
		input_Reg_Pw1.value = string.Empty;
		input_Reg_Pw2.value = string.Empty;
		input_Restore_Id.value = string.Empty;
		input_Restore_Pw.value = string.Empty;
	}

	public void clickedButton_Close()
	{
		jAudioManager.inst.playSfx("button");

		closeDataBackup();
	}

	/// <summary>
	/// Empty fields return silently with no popup; only a password mismatch or a malformed ID shows
	/// one.
	/// </summary>
	public void clickedButton_Reg()
	{
		jAudioManager.inst.playSfx("button");

		if (input_Reg_Id.value.Length == 0)
		{
			return;
		}

		if (input_Reg_Pw1.value.Length == 0)
		{
			return;
		}

		if (input_Reg_Pw2.value.Length == 0)
		{
			return;
		}

		if (input_Reg_Pw1.value.Equals(input_Reg_Pw2.value) == false)
		{
			jSimplePopupManager.inst.showSimplePopup("패스워드가 일치하지 않습니다.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			return;
		}

		// Only requires an '@' and a '.' somewhere in the text, so "a.b@c" passes while
		// "user@host" is rejected.
		if(!input_Reg_Id.value.Contains("@") || !input_Reg_Id.value.Contains("."))
		{
			jSimplePopupManager.inst.showSimplePopup("아이디는 이메일 형식으로 입력해주세요.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			return;
		}

		StartCoroutine(RegUserVerification());
	}

	/// <summary>
	/// Does nothing when logged out. Otherwise it asks for confirmation, and only the popup
	/// callback starts the logout request.
	/// </summary>
	public void clickedButton_Logout()
	{
		jAudioManager.inst.playSfx("button");

		if (getLoginState() == false)
		{
			return;
		}

		jSimplePopupManager.inst.showSimplePopup("로그아웃 시 일부 데이터가 손실될 수 있습니다.\n기기변경이나 부득이한 앱 삭제 시에만 사용해주세요.", 0f, jSimplePopupManager.PopupType.PopupType_Select, logoutPopupCallback, string.Empty, null, string.Empty, "Cancel", "OK");
	}

	/// <summary>
	/// The param passed by the popup is ignored.
	/// </summary>
	void logoutPopupCallback(string param)
	{
		StartCoroutine(LogOutVerification());
	}

	public void clickedButton_Backup()
	{
		jAudioManager.inst.playSfx("button");

		if (getLoginState() == false)
		{
			return;
		}

		StartCoroutine(BackUpVerification());
	}

	/// <summary>
	/// Restore is only allowed while logged out, the reverse of backup, and both restore fields
	/// must be non-empty.
	/// </summary>
	public void clickedButton_Restore()
	{
		jAudioManager.inst.playSfx("button");

		if (getLoginState())
		{
			return;
		}

		if (input_Restore_Id.value.Length == 0)
		{
			return;
		}

		if (input_Restore_Pw.value.Length == 0)
		{
			return;
		}

		StartCoroutine(LogInVerification());
	}

	public delegate void BackupCallBack(string packet);

	/// <summary>
	/// On success it hides all three views and records the login flag and the registered ID. It
	/// then reopens the panel 0.4 s later through Invoke; by then the flag is true, so
	/// showDataBackup picks the backup view.
	/// </summary>
	void regUserCallBack(string packet)
	{
		Debug.LogError("regUserCallBack : " + packet);

		JSONObject json = new JSONObject(packet);
		// A body without a code field is only logged; the user sees no popup.
		if (json == null || json.GetField("code") == null)
		{
			Debug.LogError("Failed Result:" + packet);
			return;
		}

		string code = json.GetField("code").str;

		if (code.Equals("Y"))
		{
			object_Reg.SetActive(false);
			object_Backup.SetActive(false);
			object_Restore.SetActive(false);

			setLoginState(true);
			setLoginID(input_Reg_Id.value);

			Invoke("showDataBackup", 0.4f);
		}
		else
		{
			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
	}

	/// <summary>
	/// Posts the ID, the first password field and the current player name; the second password
	/// field served only for the match check in clickedButton_Reg.
	/// </summary>
	IEnumerator RegUserVerification()
	{
		WWWForm form = new WWWForm();
		form.AddField("id", input_Reg_Id.value);
		form.AddField("passwd", input_Reg_Pw1.value);
		form.AddField("nick", jUserData.inst.getName());

		WWW www = new WWW(serverUrl + "user/excuteRegUser.ctv", form);

		yield return www;

		Debug.Log("www.error : " + www.error);

		if (www.error != null)
		{
			jSimplePopupManager.inst.showSimplePopup("인터넷에 연결할 수 없습니다.\n인터넷상태가 원활한 곳에서 다시 시도해주십시오.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			yield break;
		}

		string body = Regex.Unescape(www.text);

		regUserCallBack(body);
	}

	/// <summary>
	/// On success the order is: clear the login keys, wipe PlayerPrefs and the ES2 persistent
	/// folder, reset the in-memory fish and material data, then update the start screen and intro
	/// flag. Anything those last calls save therefore lands in the already-wiped storage.
	/// </summary>
	void logoutCallBack(string packet)
	{
		Debug.LogError("logoutCallBack : " + packet);

		JSONObject json = new JSONObject(packet);
		if (json == null || json.GetField("code") == null)
		{
			Debug.LogError("Failed Result:" + packet);
			return;
		}

		string code = json.GetField("code").str;

		if (code.Equals("Y"))
		{
			setLoginState(false);
			setLoginID(string.Empty);
			removeLoginTime();

			PlayerPrefs.DeleteAll();
			ES2.Delete(ES2FilenameData.GetPersistentPath() + "/");

			jUserData_Fish.resetFish();
			jUserData_Material.resetMaterial();

			jStartManager.inst.setButtonLogoutState();
			jUserData.inst.setShownIntro(true);

			jSimplePopupManager.inst.showSimplePopup("로그아웃에 성공하였습니다.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");

			// The success popup appears at once and the panel closes 1 s later.
			Invoke("closeDataBackup", 1.0f);
		}
		else
		{
			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
	}

	/// <summary>
	/// Sends the ID as getLoginID returns it at this moment, which is empty if the login flag is
	/// false or no ID was stored.
	/// </summary>
	IEnumerator LogOutVerification()
	{
		WWWForm form = new WWWForm();
		form.AddField("id", getLoginID());

		WWW www = new WWW(serverUrl + "user/excuteLogoutUser.ctv", form);

		yield return www;

		Debug.Log("www.error : " + www.error);

		if (www.error != null)
		{
			jSimplePopupManager.inst.showSimplePopup("인터넷에 연결할 수 없습니다.\n인터넷상태가 원활한 곳에서 다시 시도해주십시오.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			yield break;
		}

		string body = Regex.Unescape(www.text);
		logoutCallBack(body);
	}

	/// <summary>
	/// On success the response's data field becomes the stored backup time and is shown in the
	/// label right away; both branches show the response's desc text.
	/// </summary>
	void backupCallBack(string packet)
	{
		Debug.LogError("backupCallBack : " + packet);

		JSONObject json = new JSONObject(packet);
		if (json == null || json.GetField("code") == null)
		{
			Debug.LogError("Failed Result:" + packet);
			return;
		}

		string code = json.GetField("code").str;

		if (code.Equals("Y"))
		{
			setLoginTime(json.GetField("data").str);
			label_Backup_LastTime.text = getLoginTime();

			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
		else
		{
			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
	}

	/// <summary>
	/// Snapshots the game state into form fields. Scalars are sent as strings. Each collection is a
	/// JSON object whose keys are 1-based index strings and whose values are strings, the shape
	/// restoreCallBack reads back.
	/// </summary>
	IEnumerator BackUpVerification()
	{
		// Only the highest owned slot is kept: flags [true, true, false] leave 2, and [true,
		// false, true] leave 3. Restore then unlocks every slot from 1 to that number.
		int specialFisherman = 0;

		bool[] special_ = jUserData.inst.getSpecialFisherman_All();
		for (int i = 0; i < jUserData.SpecialFisherMan_Count; ++i)
		{
			if (special_[i])
			{
				specialFisherman = i + 1;
			}
		}

		JSONObject jsonPet = new JSONObject();
		// Pet types start at 1, so loop index i maps to PetType i + 1 under key "i+1".
		for (int i = 0; i < jPetManager.PetData_Count; ++i)
		{
			jsonPet.AddField((i + 1).ToString(), jPetManager.getPetLevel((jPetManager.PetType)(i + 1)).ToString());
		}

		JSONObject jsonGhostShop = new JSONObject();
		for (int i = 0; i < jUserData.GhostShopItem_Index_Max; ++i)
		{
			jsonGhostShop.AddField((i + 1).ToString(), jUserData.inst.getGhostShopItemLevel(i + 1).ToString());
		}

		JSONObject jsonGhostShopValue = new JSONObject();
		for (int i = 0; i < jUserData.GhostShopItem_Index_Max; ++i)
		{
			jsonGhostShopValue.AddField((i + 1).ToString(), jUserData.inst.getGhostShopItemValue(i + 1).ToString());
		}

		JSONObject jsonQuest = new JSONObject();
		// Exactly three quest slots, keyed "1" to "3".
		jsonQuest.AddField("1", jQuestManager.getRequest(1).ToString());
		jsonQuest.AddField("2", jQuestManager.getRequest(2).ToString());
		jsonQuest.AddField("3", jQuestManager.getRequest(3).ToString());

		JSONObject jsonPosion = new JSONObject();
		// A fixed four potion slots, keyed "1" to "4".
		for (int i = 0; i < 4; ++i)
		{
			jsonPosion.AddField((i + 1).ToString(), jUserData.inst.getPosionCount(i + 1).ToString());
		}

		JSONObject jsonFish = new JSONObject();
		for (int i = 0; i < jUserData.Fish_Index_Max; ++i)
		{
			jsonFish.AddField((i + 1).ToString(), jUserData.inst.getFishCount(i + 1).ToString());
		}

		JSONObject jsonMaterial = new JSONObject();
		for (int i = 0; i < jUserData.Material_Index_Max; ++i)
		{
			jsonMaterial.AddField((i + 1).ToString(), jUserData.inst.getMaterialCount(i + 1).ToString());
		}

		JSONObject jsonAchievement = new JSONObject();
		for (int i = 0; i < jAchievementManager.inst.achievementState.Length; ++i)
		{
			jsonAchievement.AddField((i + 1).ToString(), jAchievementManager.inst.achievementState[i].ToString());
		}

		JSONObject jsonAchievementCount = new JSONObject();
		for (int i = 0; i < jAchievementManager.inst.achievementCount.Length; ++i)
		{
			jsonAchievementCount.AddField((i + 1).ToString(), jAchievementManager.inst.achievementCount[i].ToString());
		}

		JSONObject jsonSeamonster = new JSONObject();
		Dictionary<string, int> monster_ = jUserData.inst.getFishBowlMonster();
		// A "0":"0" entry is always added first, so the object has a field even when the fishbowl
		// is empty; restoreCallBack skips key "0".
		jsonSeamonster.AddField("0", "0");
		if (monster_.Count > 0)
		{
			foreach (KeyValuePair<string, int> pair in monster_)
			{
				Debug.Log("monster : " + pair.Key);

				// Monster entries use the dictionary's own string keys rather than index numbers.
				jsonSeamonster.AddField(pair.Key, pair.Value.ToString());
			}
		}

		JSONObject jsonPuzzleReward = new JSONObject();
		// Five puzzle rewards, each sent as "1" when claimed and "0" otherwise.
		for (int i = 0; i < 5; ++i)
		{
			if (jUserData.inst.getPuzzleRewardState(i + 1))
			{
				jsonPuzzleReward.AddField((i + 1).ToString(), "1");
			}
			else
			{
				jsonPuzzleReward.AddField((i + 1).ToString(), "0");
			}
		}

		JSONObject jsonQuiz = new JSONObject();
		List<string> quiz_ = jCouponQuizManager.inst.getUsedCouponQuiz();
		// Same "0" placeholder as the sea monsters; used quizzes follow under keys "1".."n" in
		// list order.
		jsonQuiz.AddField("0", "0");
		if (quiz_.Count > 0)
		{
			for (int i = 0; i < quiz_.Count; ++i)
			{
				jsonQuiz.AddField((i + 1).ToString(), quiz_[i]);
			}
		}

		// Seven masters items, used by both the level loop and the value loop.
		int mastersCount = 7;
		JSONObject jsonMastersLevel = new JSONObject();
		for (int i = 0; i < mastersCount; ++i)
		{
			jsonMastersLevel.AddField((i + 1).ToString(), jUserData.inst.getMastersItemLevel(i + 1).ToString());
		}

		JSONObject jsonMastersValue = new JSONObject();
		for (int i = 0; i < mastersCount; ++i)
		{
			jsonMastersValue.AddField((i + 1).ToString(), jUserData.inst.getMastersItemValue(i + 1).ToString());
		}

		WWWForm form = new WWWForm();
		form.AddField("id", getLoginID());
		form.AddField("UserData_Name", jUserData.inst.getName());
		// Invariant culture, so a distance of 12.5 is sent as "12.5" on every device locale;
		// restoreCallBack parses it with the same culture.
		form.AddField("UserData_Distance", jUserData.inst.getDistance().ToString(System.Globalization.CultureInfo.InvariantCulture));
		form.AddField("UserData_DistanceLevel", jUserData.inst.getLevel().ToString());
		form.AddField("UserData_Level_Fishery", jUserData.inst.getFisheryLevel().ToString());
		form.AddField("UserData_Level_Fishboat", jUserData.inst.getFishBoatLevel().ToString());
		form.AddField("UserData_Level_SpecialFisherman", specialFisherman.ToString());
		form.AddField("UserData_Level_Fisherman", jUserData.inst.getFisherManLevel().ToString());
		form.AddField("UserData_Level_Fishnet", jUserData.inst.getFishNetLevel().ToString());
		form.AddField("UserData_Level_Bait", jUserData.inst.getBaitLevel().ToString());
		form.AddField("UserData_Level_Pet", jsonPet.ToString());
		form.AddField("UserData_Level_GhostShop", jsonGhostShop.ToString());
		form.AddField("UserData_Level_GhostShopValue", jsonGhostShopValue.ToString());
		form.AddField("UserData_Level_Fishbowl", jUserData.inst.getFishBowlLevel().ToString());
		form.AddField("UserData_Level_Quest", jsonQuest.ToString());
		form.AddField("UserData_Level_Puzzle", jUserData.inst.getPuzzle().ToString());
		form.AddField("UserData_Gold", jUserData.inst.getGold().ToString());
		form.AddField("UserData_Jewel", jUserData.inst.getJewel().ToString());
		form.AddField("UserData_Blackpearl", jUserData.inst.getBlackPearl().ToString());
		form.AddField("UserData_Lottery", jUserData.inst.getLottery().ToString());
		form.AddField("UserData_Posion", jsonPosion.ToString());
		form.AddField("UserData_Fish", jsonFish.ToString());
		form.AddField("UserData_Material", jsonMaterial.ToString());
		form.AddField("UserData_Achievement", jsonAchievement.ToString());
		form.AddField("UserData_AchievementCount", jsonAchievementCount.ToString());
		form.AddField("UserData_Seamonster", jsonSeamonster.ToString());
		form.AddField("UserData_Reward_Puzzle", jsonPuzzleReward.ToString());
		form.AddField("UserData_Reward_Coupon", jsonQuiz.ToString());
		form.AddField("UserData_ResetCount", jUserData.inst.getResetCount().ToString());
		form.AddField("UserData_MastersItem_Level", jsonMastersLevel.ToString());
		form.AddField("UserData_MastersItem_Value", jsonMastersValue.ToString());

		WWW www = new WWW(serverUrl + "userData/excuteBackUpData.ctv", form);

		yield return www;

		Debug.Log("www.error : " + www.error);

		if (www.error != null)
		{
			jSimplePopupManager.inst.showSimplePopup("인터넷에 연결할 수 없습니다.\n인터넷상태가 원활한 곳에서 다시 시도해주십시오.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			yield break;
		}

		string body = Regex.Unescape(www.text);
		backupCallBack(body);
	}

	/// <summary>
	/// A successful login sets the flag before any data arrives and goes straight on to
	/// RestoreVerification; restoreCallBack clears the flag again if the data response fails.
	/// </summary>
	void loginCallBack(string packet)
	{
		Debug.LogError("loginCallBack : " + packet);

		JSONObject json = new JSONObject(packet);
		if (json == null || json.GetField("code") == null)
		{
			Debug.LogError("Failed Result:" + packet);
			return;
		}

		string code = json.GetField("code").str;

		if (code.Equals("Y"))
		{
			setLoginState(true);
			StartCoroutine(RestoreVerification());
		}
		else
		{
			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
	}

	IEnumerator LogInVerification()
	{
		WWWForm form = new WWWForm();
		form.AddField("id", input_Restore_Id.value);
		form.AddField("passwd", input_Restore_Pw.value);

		WWW www = new WWW(serverUrl + "user/excuteLoginUser.ctv", form);

		yield return www;

		Debug.Log("www.error : " + www.error);

		if (www.error != null)
		{
			jSimplePopupManager.inst.showSimplePopup("인터넷에 연결할 수 없습니다.\n인터넷상태가 원활한 곳에서 다시 시도해주십시오.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			yield break;
		}

		string body = Regex.Unescape(www.text);
		loginCallBack(body);
	}

	/// <summary>
	/// Each field is read with GetField(...).str and converted with int, long or float Parse. A
	/// non-numeric string makes Parse throw, which ends the method with the earlier setters already
	/// applied.
	/// </summary>
	void restoreCallBack(string packet)
	{
		Debug.LogError("restoreCallBack : " + packet);

		JSONObject json = new JSONObject(packet);
		if (json == null || json.GetField("code") == null)
		{
			Debug.LogError("Failed Result:" + packet);
			setLoginState(false);
			return;
		}

		string code = json.GetField("code").str;

		if (code.Equals("Y"))
		{
			JSONObject data = json.GetField("data");
			string dateRegDt = data.GetField("dataRegDt").str;
			string userId = data.GetField("userId").str;
			string userData_Name = data.GetField("userData_Name").str;
			string userData_Distance = data.GetField("userData_Distance").str;
			string userData_DistanceLevel = data.GetField("userData_DistanceLevel").str;
			string userData_Level_Fishery = data.GetField("userData_Level_Fishery").str;
			string userData_Level_Fishboat = data.GetField("userData_Level_Fishboat").str;
			string userData_Level_SpecialFisherman = data.GetField("userData_Level_SpecialFisherman").str;
			string userData_Level_Fisherman = data.GetField("userData_Level_Fisherman").str;
			string userData_Level_Fishnet = data.GetField("userData_Level_Fishnet").str;
			string userData_Level_Bait = data.GetField("userData_Level_Bait").str;
			string userData_Level_Fishbowl = data.GetField("userData_Level_Fishbowl").str;
			string userData_Level_Puzzle = data.GetField("userData_Level_Puzzle").str;
			string userData_Gold = data.GetField("userData_Gold").str;
			string userData_Jewel = data.GetField("userData_Jewel").str;
			string userData_Blackpearl = data.GetField("userData_Blackpearl").str;
			string userData_Lottery = data.GetField("userData_Lottery").str;
			string userData_ResetCount = data.GetField("userData_ResetCount").str;
			JSONObject userData_Level_Pet = data.GetField("userData_Level_Pet");
			JSONObject userData_Level_GhostShop = data.GetField("userData_Level_GhostShop");
			JSONObject userData_Level_GhostShopValue = data.GetField("userData_Level_GhostShopValue");
			JSONObject userData_Level_Quest = data.GetField("userData_Level_Quest");
			JSONObject userData_Posion = data.GetField("userData_Posion");
			JSONObject userData_Fish = data.GetField("userData_Fish");
			JSONObject userData_Material = data.GetField("userData_Material");
			JSONObject userData_Reward_Puzzle = data.GetField("userData_Reward_Puzzle");
			JSONObject userData_Achievement = data.GetField("userData_Achievement");
			JSONObject userData_AchievementCount = data.GetField("userData_AchievementCount");
			JSONObject userData_Seamonster = data.GetField("userData_Seamonster");
			JSONObject userData_Reward_Coupon = data.GetField("userData_Reward_Coupon");
			JSONObject userData_MastersItem_Level = data.GetField("userData_MastersItem_Level");
			JSONObject userData_MastersItem_Value = data.GetField("userData_MastersItem_Value");
			string userData_LastTimeEvent = data.GetField("userData_LastTimeEvent").str;

			// The login time comes from dataRegDt and the ID from the server's userId, not from
			// the restore input field.
			setLoginTime(dateRegDt);
			setLoginState(true);
			setLoginID(userId);

			jUserData.inst.setShownTutorial(true);

			jUserData.inst.setName(userData_Name);

			jUserData.inst.setLevel(int.Parse(userData_DistanceLevel));
			jUserData.inst.setDistance(float.Parse(userData_Distance, System.Globalization.CultureInfo.InvariantCulture));

			jUserData.inst.setFisheryLevel(int.Parse(userData_Level_Fishery));

			jUserData.inst.setFishBoatLevel(int.Parse(userData_Level_Fishboat));

			// Unlocks slots 1 through Count in turn, so a stored 0 unlocks none and 3 unlocks
			// slots 1, 2 and 3.
			int Count = int.Parse(userData_Level_SpecialFisherman);
			for (int i = 0; i < Count; ++i)
			{
				jUserData.inst.setSpecialFisherman_New(i + 1);
			}

			jUserData.inst.setFisherManLevel(int.Parse(userData_Level_Fisherman));

			jUserData.inst.setFishNetLevel(int.Parse(userData_Level_Fishnet));

			jUserData.inst.setBaitLevel(int.Parse(userData_Level_Bait));

			jUserData.inst.setFishBowlLevel(int.Parse(userData_Level_Fishbowl));

			jUserData.inst.setPuzzle(int.Parse(userData_Level_Puzzle));

			jUserData.inst.setGold(long.Parse(userData_Gold));

			jUserData.inst.setJewel(int.Parse(userData_Jewel));

			jUserData.inst.setBlackPearl(int.Parse(userData_Blackpearl));

			jUserData.inst.setLottery(int.Parse(userData_Lottery));

			jUserData.inst.setResetCount(int.Parse(userData_ResetCount));

			// Each keyed object is walked through its keys list: the key parsed as int is the
			// 1-based index and the value parsed as int is the level, so {"1":"3"} sets pet type 1
			// to level 3.
			for (int i = 0; i < userData_Level_Pet.keys.Count; ++i)
			{
				int value = int.Parse(userData_Level_Pet.GetField(userData_Level_Pet.keys[i]).str);
				int index = int.Parse(userData_Level_Pet.keys[i]);
				jPetManager.setPetLevel(value, (jPetManager.PetType)index);
			}

			for (int i = 0; i < userData_Level_GhostShop.keys.Count; ++i)
			{
				int value = int.Parse(userData_Level_GhostShop.GetField(userData_Level_GhostShop.keys[i]).str);
				int index = int.Parse(userData_Level_GhostShop.keys[i]);
				jUserData.inst.setGhostShopItemLevel(value, index, false);
			}

			for (int i = 0; i < userData_Level_GhostShopValue.keys.Count; ++i)
			{
				int value = int.Parse(userData_Level_GhostShopValue.GetField(userData_Level_GhostShopValue.keys[i]).str);
				int index = int.Parse(userData_Level_GhostShopValue.keys[i]);
				jUserData.inst.setGhostShopItemValue(value, index, false);
			}

			for (int i = 0; i < userData_Level_Quest.keys.Count; ++i)
			{
				int value = int.Parse(userData_Level_Quest.GetField(userData_Level_Quest.keys[i]).str);
				int index = int.Parse(userData_Level_Quest.keys[i]);
				jQuestManager.setRequest(index, value);
			}

			for (int i = 0; i < userData_Posion.keys.Count; ++i)
			{
				int value = int.Parse(userData_Posion.GetField(userData_Posion.keys[i]).str);
				int index = int.Parse(userData_Posion.keys[i]);
				jUserData.inst.setPosion(index, value);
			}

			for (int i = 0; i < userData_Fish.keys.Count; ++i)
			{
				int value = int.Parse(userData_Fish.GetField(userData_Fish.keys[i]).str);
				int index = int.Parse(userData_Fish.keys[i]);
				// Counts are set with the trailing false, and saveFish runs once after the loop;
				// the material loop below does the same with saveMaterial.
				jUserData.inst.setFishCount(value, index, false);
			}
			jUserData_Fish.saveFish();

			for (int i = 0; i < userData_Material.keys.Count; ++i)
			{
				int value = int.Parse(userData_Material.GetField(userData_Material.keys[i]).str);
				int index = int.Parse(userData_Material.keys[i]);
				jUserData.inst.setMaterialCount(value, index, false);
			}
			jUserData_Material.saveMaterial();

			for (int i = 0; i < userData_Reward_Puzzle.keys.Count; ++i)
			{
				int value = int.Parse(userData_Reward_Puzzle.GetField(userData_Reward_Puzzle.keys[i]).str);
				int index = int.Parse(userData_Reward_Puzzle.keys[i]);

				// Only a "1" sets a reward state; a "0" leaves the current state untouched.
				if (value == 1)
				{
					jUserData.inst.setPuzzleRewardState(index);
				}
			}

			for (int i = 0; i < userData_Achievement.keys.Count; ++i)
			{
				int value = int.Parse(userData_Achievement.GetField(userData_Achievement.keys[i]).str);
				int index = int.Parse(userData_Achievement.keys[i]);
				// Keys are 1-based, so key "1" writes achievementState[0]; a key larger than the
				// array length throws IndexOutOfRangeException.
				jAchievementManager.inst.achievementState[index - 1] = value;
			}

			for (int i = 0; i < userData_AchievementCount.keys.Count; ++i)
			{
				int value = int.Parse(userData_AchievementCount.GetField(userData_AchievementCount.keys[i]).str);
				int index = int.Parse(userData_AchievementCount.keys[i]);
				jAchievementManager.inst.achievementCount[index - 1] = value;
			}
			// Both achievement arrays are saved only after both loops have filled them.
			jAchievementManager.inst.saveAchievementState();
			jAchievementManager.inst.saveAchievementCount();

			if (userData_Seamonster.keys.Count > 0)
			{
				for (int i = 0; i < userData_Seamonster.keys.Count; ++i)
				{
					string key_ = userData_Seamonster.keys[i];
					// Skips the "0" placeholder that BackUpVerification always adds.
					if (key_.Equals("0"))
					{
						continue;
					}

					int value = int.Parse(userData_Seamonster.GetField(userData_Seamonster.keys[i]).str);

					jUserData.inst.addFishbowlMonster(key_, value);
					// Called once for each restored monster, not only once after the loop.
					jUserData.inst.setShowFishBowl();
				}
			}

			List<string> quiz_ = new List<string>();
			for (int i = 0; i < userData_Reward_Coupon.keys.Count; ++i)
			{
				// Skips the "0" placeholder; the other quiz strings are collected in key order and
				// handed over as one list.
				if (userData_Reward_Coupon.keys[i].Equals("0"))
					continue;
				string value = userData_Reward_Coupon.GetField(userData_Reward_Coupon.keys[i]).str;
				int index = int.Parse(userData_Reward_Coupon.keys[i]);
				quiz_.Add(value);
			}
			jCouponQuizManager.inst.setUsedCouponQuiz(quiz_);

			for (int i = 0; i < userData_MastersItem_Level.keys.Count; ++i)
			{
				int value = int.Parse(userData_MastersItem_Level.GetField(userData_MastersItem_Level.keys[i]).str);
				int index = int.Parse(userData_MastersItem_Level.keys[i]);
				jUserData.inst.setMastersItemLevel(value, index);
			}

			for (int i = 0; i < userData_MastersItem_Value.keys.Count; ++i)
			{
				int value = int.Parse(userData_MastersItem_Value.GetField(userData_MastersItem_Value.keys[i]).str);
				int index = int.Parse(userData_MastersItem_Value.keys[i]);
				jUserData.inst.setMastersItemValue(value, index);
			}

			jStartManager.inst.setButtonLoginState();

			// The panel closes 1 s later, while the popup below appears at once.
			Invoke("closeDataBackup", 1.0f);

			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
		else
		{
			// Clears the flag that loginCallBack set before this request.
			setLoginState(false);
			jSimplePopupManager.inst.showSimplePopup(json.GetField("desc").str, 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
		}
	}

	/// <summary>
	/// Requests the saved data for the ID typed in the restore field, which loginCallBack has just
	/// accepted.
	/// </summary>
	IEnumerator RestoreVerification()
	{
		WWWForm form = new WWWForm();
		form.AddField("id", input_Restore_Id.value);

		WWW www = new WWW(serverUrl + "userData/excuteRestoreData.ctv", form);

		yield return www;

		Debug.Log("www.error : " + www.error);

		if (www.error != null)
		{
			// loginCallBack has already set the flag true, so this logout request sends
			// getLoginID's value. If the server answers "Y", logoutCallBack clears the login keys
			// and wipes local storage.
			StartCoroutine(LogOutVerification());
			jSimplePopupManager.inst.showSimplePopup("인터넷에 연결할 수 없습니다.\n인터넷상태가 원활한 곳에서 다시 시도해주십시오.", 2.0f, jSimplePopupManager.PopupType.PopupType_Normal, null, string.Empty, null, string.Empty, "Cancel", "OK");
			yield break;
		}

		string body = Regex.Unescape(www.text);
		restoreCallBack(body);
	}
}
