/*
 * Signs the player in through Google Play Games, Game Center, Facebook or a device-based guest id,
 * then loads and saves three Parse records (UserData, FishData, MaterialData) keyed by a user id
 * made of the login type name plus the platform id. BecomeParseServer does the network work and
 * reports back through dataLoadSuccess, dataLoadFail or dataLoadNotFound, which Start wires up. A
 * successful load copies each stored field into jUserData and the other game managers. The current
 * type and id are kept in SecurityPlayerPrefs so checkLoginState can resume a login on later runs.
 * The setXData methods build records from local state and save them, but skip while a load is
 * being applied or no login type is set.
 */
using Parse;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class jParseManager : MonoBehaviour {

    #region - Singleton -
    protected static jParseManager s_instance;
    static string LOGINDATA_TYPE = "LOGINDATA_TYPE";
    static string LOGINDATA_ID = "LOGINDATA_ID";

    /* ========================================================================== */
    public static jParseManager inst {
        get {
            return s_instance;
        }
    }

    public enum LoginType {
        Type_None,
        Type_GPG,
        Type_GameCenter,
        Type_FaceBook,
        Type_Guest
    }
    /* ========================================================================== */
    protected void Awake() {
        // A second copy of the manager destroys its own GameObject, so only the first stays
        // reachable through inst. Otherwise the instance is looked up in the scene, and an error
        // is logged if none exists.
        if (s_instance != null && inst != this) {
            Destroy(gameObject);
        } else {
            s_instance = (jParseManager)FindObjectOfType(typeof(jParseManager));
            if (s_instance == null) {
                Debug.LogError("an instance of " + typeof(jParseManager) + "is need in the scene, but ther is none.");
            }
        }
    }
    /* ========================================================================== */
    #endregion

    //Login
    string loginID = string.Empty;
    /// <summary>
    /// Current account, written to SecurityPlayerPrefs on success and combined into the server user
    /// id by every load and save.
    /// </summary>
    LoginType loginType;

    /// <summary>
    /// Account picked by the latest platform sign-in; loginFromGuest_Write copies these into
    /// loginID and loginType.
    /// </summary>
    string newLoginID = string.Empty;
    LoginType newLoginType;

    void Start() {
        // Routes every load result from BecomeParseServer to the three handlers below, each
        // receiving the record's class name and object.
        BecomeParseServer.dataLoadFail = dataLoadFail;
        BecomeParseServer.dataLoadSuccess = dataLoadSuccess;
        BecomeParseServer.dataLoadNotFound = dataLoadNotFound;
    }

    private void dataLoadNotFound(string type, ParseObject obj) {
        // Only a missing UserData record is acted on: buttons are shown with the start button
        // disabled, the same state as a record with an empty name. Missing fish or material
        // records leave local counts as they are.
        switch (type) {
            case "UserData": 
                jStartManager.inst.setStartButton(false);
                jStartManager.inst.showButtons();
                
                break;
        }
    }

    private void dataLoadFail(string type, ParseObject obj) {
        // Any failed load, whatever its type, returns the player to the login buttons.
        jStartManager.inst.showLoginButtons();
    }

    private void dataLoadSuccess(string type, ParseObject obj) {
        switch (type) {
            case "UserData":
                // Held true while fields are copied in, so any setUserData call made meanwhile
                // returns without uploading a partly applied record.
                isSaveIng_UserData = true;

                string name = obj.Get<string>("UserData_Name");
                // A record without a name counts as unusable: the flag is cleared and the switch
                // is left before any other field is applied.
                if (name != null && name.Length > 0) {
                    jUserData.inst.setName(name);
                    jStartManager.inst.setStartButton(true);
                    jStartManager.inst.showButtons();

					if (loginType == LoginType.Type_Guest) {
						jStartManager.inst.object_LoginButton.SetActive (true);
					}

                } else {
                    jStartManager.inst.setStartButton(false);
                    jStartManager.inst.showButtons();
                    isSaveIng_UserData = false;
                    break;
                }

                // Having a named record on the server marks the tutorial as already shown.
                jUserData.inst.setShownTutorial(true);

                float distance = obj.Get<float>("UserData_Distance");
                jUserData.inst.setDistance(distance);

                int distance_level = obj.Get<int>("UserData_DistanceLevel");
                jUserData.inst.setLevel(distance_level);

                int fishery_level = obj.Get<int>("UserData_Level_Fishery");
                jUserData.inst.setFisheryLevel(fishery_level);

                int fishboat_level = obj.Get<int>("UserData_Level_Fishboat");
                jUserData.inst.setFishBoatLevel(fishboat_level);

                Debug.LogError ("UserData_Level_SpecialFisherman");

                // Stored as a count rather than a list: the save side writes the highest enabled
                // index, so loading enables 1 through that number. For example, flags true, false,
                // true save as 3 and come back as 1, 2 and 3.
                int count = obj.Get<int>("UserData_Level_SpecialFisherman");
                for (int i = 0; i < count; i++) {
                    jUserData.inst.setSpecialFisherman_New (i + 1);
                }


                Debug.LogError ("UserData_Level_Fisherman");

                int fisherman_level = obj.Get<int>("UserData_Level_Fisherman");
                jUserData.inst.setFisherManLevel(fisherman_level);

                int fishnet_level = obj.Get<int>("UserData_Level_Fishnet");
                jUserData.inst.setFishNetLevel(fishnet_level);

                int bait_level = obj.Get<int>("UserData_Level_Bait");
                jUserData.inst.setBaitLevel(bait_level);

                Debug.LogError ("UserData_Level_Pet");
                IList<object> pet_level_list = obj.Get<List<object>>("UserData_Level_Pet");
                // List position i maps to PetType i + 1, so enum value 0 is never set; setUserData
                // writes the list in the same order.
                for (int i = 0; i < pet_level_list.Count; i++) {
                    int level = System.Convert.ToInt32(pet_level_list[i]);
                    jPetManager.setPetLevel (level, (jPetManager.PetType)i + 1);
                }

                Debug.LogError ("UserData_Level_GhostShop");
                IList<object> ghostShop_level_list = obj.Get<List<object>>("UserData_Level_GhostShop");
                // The item index is position plus one, matching the order setUserData writes from
                // getGhostShopItemLevel(1) upward.
                for (int i = 0; i < ghostShop_level_list.Count; i++) {
                    int level = System.Convert.ToInt32(ghostShop_level_list[i]);
                    jUserData.inst.setGhostShopItemLevel(level, i + 1, true);
                }

                Debug.LogError ("UserData_Level_GhostShopValue");
                IList<object> ghostShop_value_list = obj.Get<List<object>>("UserData_Level_GhostShopValue");
                // Values follow the same 1-based order as the levels above.
                for (int i = 0; i < ghostShop_value_list.Count; i++) {
                    int value = System.Convert.ToInt32(ghostShop_value_list[i]);
                    jUserData.inst.setGhostShopItemValue(value, i + 1, true);
                }

                Debug.LogError ("UserData_Level_Fishbowl");
                int fishbowl_level = obj.Get<int>("UserData_Level_Fishbowl");
                jUserData.inst.setFishBowlLevel(fishbowl_level);

                Debug.LogError ("UserData_Level_Quest");
                IList<object> quest_list = obj.Get<List<object>>("UserData_Level_Quest");
                // setUserData saves three quest entries, so request slots 1 to 3 are restored.
                for (int i = 0; i < quest_list.Count; i++) {
                    int request = System.Convert.ToInt32(quest_list[i]);
                    jQuestManager.setRequest(i + 1, request);
                }

                Debug.LogError ("UserData_Level_Puzzle");
                int puzzle_level = obj.Get<int>("UserData_Level_Puzzle");
                jUserData.inst.setPuzzle(puzzle_level);
                
                Debug.LogError ("UserData_Gold");

                long gold = obj.Get<long>("UserData_Gold");
                jUserData.inst.setGold(gold);

                int jewel = obj.Get<int>("UserData_Jewel");
                jUserData.inst.setJewel(jewel);

                int blackPearl = obj.Get<int>("UserData_Blackpearl");
                jUserData.inst.setBlackPearl(blackPearl);

                int lottery = obj.Get<int>("UserData_Lottery");
                jUserData.inst.setLottery(lottery);

                //물약
                IList<object> userData_Potion = obj.Get<List<object>>("UserData_Posion");
                // Four potion entries are saved in slot order and restored here to slots 1 to 4.
                for (int i = 0; i < userData_Potion.Count; i++) {
                    int level = System.Convert.ToInt32(userData_Potion[i]);
                    jUserData.inst.setPosion(i + 1, level);
                }

                //바다 괴물
                IDictionary<string, object> seaMonsters = obj.Get<Dictionary<string, object>>("UserData_Seamonster");
                // Monster counts are added per key, and the fish bowl is flagged to show only when
                // at least one monster was stored.
                if (seaMonsters.Count > 0) {
                    foreach (var item in seaMonsters) {
                        int count_monster = System.Convert.ToInt32(item.Value);
                        jUserData.inst.addFishbowlMonster(item.Key, count_monster);
                    }
                    jUserData.inst.setShowFishBowl();
                }

                //여의주
                IDictionary<string, object> genies = obj.Get<Dictionary<string, object>>("UserData_Reward_Puzzle");
                // Keys are puzzle indexes as text, "1" to "5", with values "1" or "0". Only "1"
                // marks a reward, so "0" leaves the local state unchanged, and int.Parse throws on
                // a non-numeric key.
                if (genies.Count > 0) {
                    foreach (var item in genies) {
                        string genie_value = System.Convert.ToString(item.Value);
                        if (genie_value.Equals("1")) {
                            jUserData.inst.setPuzzleRewardState(int.Parse(item.Key));
                        }
                    }
                }

                //쿠폰
                List<object> userCouponQuiz = obj.Get<List<object>>("UserData_Reward_Coupon");
                // Used coupon codes are passed on as strings; an empty list leaves the coupon
                // manager untouched.
                if (userCouponQuiz.Count > 0) {
                    List<string> codes = new List<string>();
                    for (int i = 0; i < userCouponQuiz.Count; i++) {
                        string code = System.Convert.ToString(userCouponQuiz[i]);
                        codes.Add(code);
                    }
                    jCouponQuizManager.inst.setUsedCouponQuiz(codes);
                }

                //리셋 카운트
                int userResetCount = obj.Get<int>("UserData_ResetCount");
                jUserData.inst.setResetCount(userResetCount);

                //히든 아이템
                IList<object> mastersItemLevelList = obj.Get<List<object>>("UserData_MastersItem_Level");
                // setUserData saves seven masters item levels and seven values; each list is
                // restored to indexes from 1 upward.
                for (int i = 0; i < mastersItemLevelList.Count; i++) {
                    int itemLevel = System.Convert.ToInt32(mastersItemLevelList[i]);
                    jUserData.inst.setMastersItemLevel(itemLevel, i + 1);
                }

                IList<object> mastersItemValueList = obj.Get<List<object>>("UserData_MastersItem_Value");
                for (int i = 0; i < mastersItemValueList.Count; i++) {
                    int itemLevel = System.Convert.ToInt32(mastersItemValueList[i]);
                    jUserData.inst.setMastersItemValue(itemLevel, i + 1);
                }

                // Cleared only after every field is applied, which lets setUserData save again.
                isSaveIng_UserData = false;

                break;

            case "FishData":
                isSaveIng_FishData = true;

                IList<object> fishCountList = obj.Get<List<object>>("FishCountList");

                // Clamped to the local array length, so extra server entries are ignored, and if
                // the server list is shorter the remaining local counts keep their values. For
                // example, 40 stored counts against a 35-slot array apply only fish 1 to 35.
                int count_fish = Mathf.Min(fishCountList.Count, jUserData_Fish.fishCount.Length);

                for (int i = 0; i < count_fish; i++) {
                    int fishCount = System.Convert.ToInt32(fishCountList[i]);
                    jUserData_Fish.setFish(i + 1, fishCount);
                }
				// Persists the applied counts locally before the save flag is released.
				jUserData_Fish.saveFish ();

                isSaveIng_FishData = false;

                break;

            case "MaterialData":
                isSaveIng_MaterialData = true;

                IList<object> materialCountList = obj.Get<List<object>>("MaterialCountList");

                // Same clamping as the fish counts, with index i going to material i + 1.
                int count_material = Mathf.Min(materialCountList.Count, jUserData_Material.materialCount.Length);

                for (int i = 0; i < count_material; i++) {
                    int materialCount = System.Convert.ToInt32(materialCountList[i]);
                    jUserData_Material.setMaterial(i + 1, materialCount);
                }
				jUserData_Material.saveMaterial ();

                isSaveIng_MaterialData = false;

                break;
        }
    }

    #region - 로그인 -

    public LoginType getLoginType() {
        // Falls back to Type_None when nothing is saved; GetInt's default 0 also maps to
        // Type_None, the first enum member.
        LoginType loginType = LoginType.Type_None;

        if (SecurityPlayerPrefs.HasKey(LOGINDATA_TYPE)) {
            loginType = (LoginType)SecurityPlayerPrefs.GetInt(LOGINDATA_TYPE, 0);
        }

        return loginType;
    }

    public string getLoginID() {
        string loginId = string.Empty;
        if (SecurityPlayerPrefs.HasKey(LOGINDATA_ID)) {
            loginId = SecurityPlayerPrefs.GetString(LOGINDATA_ID, string.Empty);
        }
        return loginId;
    }

    /// <summary>
    /// 자동 로그인 체크
    /// </summary>
    public bool checkLoginState() {
        // Automatic login needs a saved id, a saved type other than Type_None and a local player
        // name. When all three hold, data objects are created and true is returned, with no server
        // load started here.
        if (SecurityPlayerPrefs.HasKey(LOGINDATA_ID)) {

            loginType = getLoginType();
            loginID = getLoginID();

            if (loginType == LoginType.Type_None) {
                return false;
            }

            if (!jUserData.inst.isExistName()) {
                return false;
            }

            if (loginType == LoginType.Type_GPG) {
            } else if (loginType == LoginType.Type_GameCenter) {
                // Game Center is initialised once for the resumed session.
                if (!GameCenterManager.IsInitialized) {
                    GameCenterManager.Init();
                }
            }

            BecomeParseServer.Instance.CreateDataObjects();

            return true;
        }

        return false;
    }

    /// <summary>
    /// 로그인
    /// </summary>
    /// <param name="type">Type.</param>
    public void login(LoginType type) {

        // loginType is set before the async callback runs because the user id is built from it
        // afterwards; a failed or cancelled sign-in puts the saved type back.
        loginType = type;
        newLoginType = type;

        // Type_None matches no case, so the call only resets loginType and newLoginType.
        switch (type) {
            case LoginType.Type_GPG:
                loginGPG();
                break;
            case LoginType.Type_GameCenter:
                loginGameCenter();
                break;
            case LoginType.Type_FaceBook:
                loginFB();
                break;
            case LoginType.Type_Guest:
                loginGuest();
                break;
        }
    }

    private void loginGPG() {
        // The platform id goes into both loginID and newLoginID. When jUserDefine.isGuestLogin is
        // set, the id is handed to LoginSuccessEvent instead of loading data, so nothing is
        // written to SecurityPlayerPrefs yet.
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                loginID = Social.localUser.id;
                newLoginID = Social.localUser.id;

                if (jUserDefine.isGuestLogin) {
                    loginSuccessAndSaveData();
                } else {
                    loginSuccess();
                }

            } else {
                // Failure restores the previously saved type, so later saves keep using the old
                // account.
                loginType = getLoginType();
                Debug.LogError("Player auth failed");
                AndroidToast.ShowToastNotification("Player auth failed");
            }
        });
    }

    private void loginGameCenter() {
        // Subscribed before Init so the result reaches OnGameCenterAuth; the handler removes
        // itself again, so each attempt is handled once.
        GameCenterManager.OnAuthFinished += OnGameCenterAuth;
        GameCenterManager.Init();
    }

    private void loginFB() {
        // An existing Facebook session skips Login and requests user data at once; OnLoadedData,
        // subscribed in OnEnable, then finishes the login.
        if (SPFacebook.Instance.IsLoggedIn) {
            SPFacebook.Instance.LoadUserData();
        } else {
            SPFacebook.OnAuthCompleteAction += OnFacebookAuth;
            SPFacebook.Instance.Login();
        }
    }

    private void loginGuest() {
        // The guest id is the device identifier, and newLoginID is left as it was; the data load
        // starts straight away.
        loginID = SystemInfo.deviceUniqueIdentifier;
        loginSuccess();
    }

    void OnEnable() {
        // Paired with OnDisable so the handler is attached only while this component is enabled.
        SPFacebook.OnUserDataRequestCompleteAction += OnLoadedData;
    }

    void OnDisable() {
        SPFacebook.OnUserDataRequestCompleteAction -= OnLoadedData;
    }

    #region - Events -

    /// <summary>
    /// Raised only while jUserDefine.isGuestLogin is set, carrying the new account's user id;
    /// nothing is saved or loaded before a listener reacts.
    /// </summary>
    public static event System.Action<string> LoginSuccessEvent;
    private void OnGameCenterAuth(ISN_Result res) {
        // Unsubscribes first so each Init attempt is handled once.
        GameCenterManager.OnAuthFinished -= OnGameCenterAuth;

		Debug.LogError ("OnGameCenterAuth");

        if (res.IsSucceeded) {
            loginID = GameCenterManager.Player.Id;
            newLoginID = GameCenterManager.Player.Id;

            if (jUserDefine.isGuestLogin) {
                loginSuccessAndSaveData();
            } else {
                loginSuccess();
            }
        } else {
            loginType = getLoginType();
        }
    }

    private void OnFacebookAuth(FB_Result res) {
        SPFacebook.OnAuthCompleteAction -= OnFacebookAuth;

        Debug.Log("OnFacebookAuth : " + res.IsSucceeded);


        // Checks the session rather than res; without a session the saved type is restored and
        // Facebook is logged out.
        if (SPFacebook.instance.IsLoggedIn) {
            SPFacebook.Instance.LoadUserData();
        } else {
            loginType = getLoginType();
            SPFacebook.Instance.Logout();
        }
    }

    private void OnLoadedData(FB_Result res) {
        // Runs for every completed user data request while enabled, both after OnFacebookAuth and
        // for a session that already existed.
        loginID = SPFacebook.instance.userInfo.Id;
        newLoginID = SPFacebook.instance.userInfo.Id;

        if (jUserDefine.isGuestLogin) {
            loginSuccessAndSaveData();
        } else {
            loginSuccess();
        }
    }
    #endregion

    private void loginSuccess() {
        // Saves the account first, then asks for all three records under one user id. For example,
        // Type_Guest with id abc gives Type_Guestabc. Results arrive through the handlers wired in
        // Start.
        SecurityPlayerPrefs.SetString(LOGINDATA_ID, loginID);
        SecurityPlayerPrefs.SetInt(LOGINDATA_TYPE, (int)loginType);

        string userId = string.Format("{0}{1}", loginType.ToString(), loginID);

        Debug.LogError("Login Success, userID : " + userId);
        BecomeParseServer.Instance.LoadData<UserData>(new UserData(), "UserID", userId);
        BecomeParseServer.Instance.LoadData<FishData>(new FishData(), "UserID", userId);
        BecomeParseServer.Instance.LoadData<MaterialData>(new MaterialData(), "UserID", userId);

        jStartManager.inst.hideLoginButtons();
    }

    private void loginSuccessAndSaveData() {
        // Builds the same id as loginSuccess but neither writes prefs nor loads anything.
        string userId = string.Format("{0}{1}", loginType.ToString(), loginID);
        LoginSuccessEvent(userId);
    }

    public void loginFromGuest_Load() {
        // Loads the new account's records, because loginID and loginType already hold it from the
        // sign-in callback and from login().
        loginSuccess();
    }

    public void loginFromGuest_Write() {
        Debug.Log("loginFromGuest_Write");

        // Must come before the saves below, which build their user id from loginID and loginType;
        // the local game state is then uploaded under the new account.
        loginID = newLoginID;
        loginType = newLoginType;

        SecurityPlayerPrefs.SetString(LOGINDATA_ID, loginID);
        SecurityPlayerPrefs.SetInt(LOGINDATA_TYPE, (int)loginType);

        setUserData();
        setFishData();
        setMaterialData();
    }

    #endregion

    #region - 데이터 -

    /// <summary>
    /// Each flag is true while the matching loaded record is being applied; its save method returns
    /// early meanwhile.
    /// </summary>
    bool isSaveIng_UserData = false;
    bool isSaveIng_FishData = false;
    bool isSaveIng_MaterialData = false;


    public void setUserData() {

        Debug.Log("setUserData : " + loginID);
        Debug.Log("setUserData : " + loginType);

        if (isSaveIng_UserData) {
            return;
        }

        // Type_None means no account, so nothing is saved.
        if (loginType == LoginType.Type_None) {
            return;
        }

        UserData userData = new UserData();
        string userId = string.Format("{0}{1}", loginType.ToString(), loginID);
        userData.UserID = userId;

        int count_Special_Fisherman = 0;

        // The count is the highest enabled index, 1-based; gaps below it are not recorded.
        bool[] isSpecialList = jUserData.inst.getSpecialFisherman_All();
        for (int i = 0; i < jUserData.SpecialFisherMan_Count; i++) {
            if (isSpecialList[i]) {
                count_Special_Fisherman = i + 1;
            }
        }

        IList<int> petLevel = new List<int>();
        // PetType values 1 to PetData_Count, in the order dataLoadSuccess reads them back.
        for (int i = 0; i < jPetManager.PetData_Count; i++) {
            petLevel.Add(jPetManager.getPetLevel((jPetManager.PetType)(i + 1)));
        }

        IList<int> ghostShopLevel = new List<int>();
        for (int i = 0; i < jUserData.GhostShopItem_Index_Max; i++) {
            ghostShopLevel.Add(jUserData.inst.getGhostShopItemLevel(i + 1));
        }

        IList<int> ghostShopValue = new List<int>();
        for (int i = 0; i < jUserData.GhostShopItem_Index_Max; i++) {
            ghostShopValue.Add(jUserData.inst.getGhostShopItemValue(i + 1));
        }

        IList<int> quest = new List<int>();
        quest.Add(jQuestManager.getRequest(1));
        quest.Add(jQuestManager.getRequest(2));
        quest.Add(jQuestManager.getRequest(3));

        IList<int> potionList = new List<int>();
        // Fixed at four potion slots, read back to slots 1 to 4.
        for (int i = 0; i < 4; i++) {
            potionList.Add(jUserData.inst.getPosionCount(i + 1));
        }

        IDictionary<string, int> seaMonsters = new Dictionary<string, int>();
        // Monster counts are copied by name into the record's dictionary.
        Dictionary<string, int> monsters = jUserData.inst.getFishBowlMonster();
        foreach (var monster in monsters) {
            Debug.Log("monster : " + monster.Key);
            seaMonsters.Add(monster.Key, monster.Value);
        }

        IDictionary<string, string> genies = new Dictionary<string, string>();
        // Five puzzle rewards are stored as text flags keyed "1" to "5", the form dataLoadSuccess
        // parses.
        for (int i = 0; i < 5; i++) {
            if (jUserData.inst.getPuzzleRewardState(i + 1) == true) {
                genies.Add((i + 1).ToString(), "1");
            } else {
                genies.Add((i + 1).ToString(), "0");
            }
        }

        //쿠폰 퀴즈
        List<string> codes = jCouponQuizManager.inst.getUsedCouponQuiz();

        // Seven masters items, with levels and values saved in parallel lists of equal length.
        int mastersCount = 7;
        IList<int> mastersItemLevel = new List<int>();
        IList<int> mastersItemValue = new List<int>();
        for (int i = 0; i < mastersCount; i++) {
            mastersItemLevel.Add(jUserData.inst.getMastersItemLevel(i + 1));
            mastersItemValue.Add(jUserData.inst.getMastersItemValue(i + 1));
        }

        userData.UserData_Name = jUserData.inst.getName();
        userData.UserData_Distance = jUserData.inst.getDistance();
        userData.UserData_DistanceLevel = jUserData.inst.getLevel();
        userData.UserData_Level_Fishery = jUserData.inst.getFisheryLevel();
        userData.UserData_Level_Fishboat = jUserData.inst.getFishBoatLevel();
        userData.UserData_Level_SpecialFisherman = count_Special_Fisherman;
        userData.UserData_Level_Fisherman = jUserData.inst.getFisherManLevel();
        userData.UserData_Level_Fishnet = jUserData.inst.getFishNetLevel();
        userData.UserData_Level_Bait = jUserData.inst.getBaitLevel();
        userData.UserData_Level_Pet = petLevel;
        userData.UserData_Level_GhostShop = ghostShopLevel;
        userData.UserData_Level_GhostShopValue = ghostShopValue;
        userData.UserData_Level_Fishbowl = jUserData.inst.getFishBowlLevel();
        userData.UserData_Level_Quest = quest;
        userData.UserData_Level_Puzzle = jUserData.inst.getPuzzle();
        userData.UserData_Gold = jUserData.inst.getGold();
        userData.UserData_Jewel = jUserData.inst.getJewel();
        userData.UserData_Blackpearl = jUserData.inst.getBlackPearl();
        userData.UserData_Lottery = jUserData.inst.getLottery();
        userData.UserData_Posion = potionList;
        userData.UserData_Seamonster = seaMonsters;
        userData.UserData_Reward_Puzzle = genies;
        userData.UserData_Reward_Coupon = codes;
        userData.UserData_ResetCount = jUserData.inst.getResetCount();
        userData.UserData_MastersItem_Level = mastersItemLevel;
        userData.UserData_MastersItem_Value = mastersItemValue;

        BecomeParseServer.Instance.SaveData<UserData>(userData);
    }

    public void setFishData() {
        if (isSaveIng_FishData) {
            return;
        }

        if (loginType == LoginType.Type_None) {
            return;
        }

        FishData fishData = new FishData();
        string userId = string.Format("{0}{1}", loginType.ToString(), loginID);
        fishData.UserID = userId;

        fishData.UserData_Name = jUserData.inst.getName();

        IList<int> fishList = new List<int>();
        // Every local fish count is sent in array order; loading maps position i back to fish i +
        // 1.
        foreach (var item in jUserData_Fish.fishCount) {
            fishList.Add(item);
        }

        fishData.FishCountList = fishList;

        BecomeParseServer.Instance.SaveData<FishData>(fishData);
    }

    public void setMaterialData() {
        if (isSaveIng_MaterialData) {
            return;
        }

        if (loginType == LoginType.Type_None) {
            return;
        }

        MaterialData materialData = new MaterialData();
        string userId = string.Format("{0}{1}", loginType.ToString(), loginID);
        materialData.UserID = userId;

        materialData.UserData_Name = jUserData.inst.getName();

        IList<int> materialList = new List<int>();
        // Every local material count is sent in array order; loading maps position i back to
        // material i + 1.
        foreach (var item in jUserData_Material.materialCount) {
            materialList.Add(item);
        }

        materialData.MaterialCountList = materialList;

        BecomeParseServer.Instance.SaveData<MaterialData>(materialData);
    }

    private void getData<T>(T objects) {
        if (loginType == LoginType.Type_None) {
            return;
        }

        // The class name is the key used to look up a known object id; an empty id skips the load.
        string className = typeof(T).Name;

        string objectId = BecomeParseServer.Instance.GetObjectId(className);
        Debug.Log("objectId : " + objectId);

        if (!string.Empty.Equals(objectId)) {
            BecomeParseServer.Instance.LoadData<T>(objects, objectId);
        }
    }
    #endregion
}
