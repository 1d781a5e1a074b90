/*
 * Runs one pet's timed reward cycle; each instance serves one pet, chosen by petIndex 1 to 4.
 * Start loads the pet's level and per-level rows, works out rewardTime in seconds and, for an
 * owned pet, asks a time server for the current time. checkCallBack compares that time with the
 * one saved under "PetData_Time" + petIndex and schedules showRewardButton. The bubble is
 * collected by a tap or after six seconds through clickedButton_Pet, and saveCallBack then grants
 * the reward, saves the new server time and schedules the next bubble. Any server failure calls
 * showErrorMessage, which zeroes the timers of all pets.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

public class jPet : MonoBehaviour {

	/// <summary>
	/// Number of further one-second refreshes that refreshTimer schedules after the info panel
	/// opens; reset to 3 each time the panel opens.
	/// </summary>
	private int fakeCount = 3;

    /// <summary>
    /// Key prefix for the last reward time; the pet index is appended, so pet 2 uses
    /// "PetData_Time2".
    /// </summary>
    private static string PetData_Time = "PetData_Time";

	public int petIndex = 0;
	public int currentPetLevel = 0;

	/// <summary>
	/// Seconds between rewards; 1800 stays in effect only for a pet at level 0 whose index is not 1
	/// or 3.
	/// </summary>
	public int rewardTime = 1800;

	/// <summary>
	/// Local-clock moment the next reward is due; used only for the countdown text.
	/// </summary>
	private DateTime endTime;
	/// <summary>
	/// True while a reward bubble is waiting; an info tap then collects the reward instead of
	/// opening the panel.
	/// </summary>
	private bool isActiveReward = false;

	/// <summary>
	/// Per-level rows indexed by level minus one, so every read below needs currentPetLevel of at
	/// least 1.
	/// </summary>
	private List<PetData> Data_Pet;

	public UISprite sprite_PetImage;

	public GameObject object_Etc;
    public ParticleSystem upgradePart;
	public ParticleSystem rewardPart;
    public GameObject object_Reward;
    public UILabel label_Reward;

	private void Start() {
        Debug.LogError("Start");
		currentPetLevel = jPetManager.getPetLevel((jPetManager.PetType)petIndex);

		if (Data_Pet == null) {
			// Loaded once from the locale folder, e.g. jUserDefine.localeCode + "/PetData3" for
			// pet 3.
			Data_Pet = XmlParser.Read<PetData>(jUserDefine.localeCode + "/PetData" + petIndex, false, false);
		}

		// Pets 1 and 3 wait a fixed 1200 seconds; the others use the row's effect as minutes, e.g.
		// effect 30 at level 2 gives Data_Pet[1].effect * 60 = 1800.
		if (petIndex == 1) {
			rewardTime = 1200;
		} else if (petIndex == 2) {

			if (currentPetLevel > 0) {
				rewardTime = Data_Pet[currentPetLevel - 1].effect * 60;
			}

		} else if (petIndex == 3) {
			rewardTime = 1200;
		} else {

			if (currentPetLevel > 0) {
				rewardTime = Data_Pet[currentPetLevel - 1].effect * 60;
			}
		}


        

		// An unowned pet is hidden and never starts its timer; refreshPet shows it once its level
		// rises.
		if (currentPetLevel > 0) {
			sprite_PetImage.gameObject.SetActive(true);

			if (object_Etc != null) {
				object_Etc.SetActive(true);
			}
			startTimer();
		} else {
			sprite_PetImage.gameObject.SetActive(false);
			if (object_Etc != null) {
				object_Etc.SetActive(false);
			}
		}
	}

	public UILabel label_Info_Title;
	public UILabel label_Info_Desc1;
	public UILabel label_Info_Desc2;
	public GameObject object_Info;

	public void clickedButton_Info() {

		// While offline, a tap only repeats the error and asks every pet to query the server again
		// through jPetManager.restartTimer.
		if (jUserDefine.isNetworkDisconnected) {

			showErrorMessage();

            jMainManager.inst.petManager.restartTimer();
			return;
		}

		if (isActiveReward) {
			clickedButton_Pet();
			return;
		}

        // Ignores taps while the reward label is visible or the info animation is playing, so the
        // panel is not queued twice.
        if (object_Reward.activeSelf == true)
        {
            return;
        }

        if (this.gameObject.GetComponent<Animation>().IsPlaying("ShowRadarInfo") == true) {
			return;
		}

		// The connection check runs as a coroutine; the panel opens at once and a bad reply shows
		// the error afterwards.
		checkServerConnection();

		setInfoData();

		this.gameObject.GetComponent<Animation>().PlayQueued("ShowRadarInfo");


		// Cancels a pending refresh before starting a new run, so two runs do not both reschedule.
		if (this.IsInvoking("refreshTimer")) {
			this.CancelInvoke("refreshTimer");
		}
		fakeCount = 3;
		refreshTimer();
	}

	/// <summary>
	/// Redraws the title with the remaining time; once fakeCount is reset to 3 it runs at 0, 1, 2
	/// and 3 seconds, then stops until the panel opens again.
	/// </summary>
	private void refreshTimer() {

		// Uses the Minutes and Seconds parts of the remaining span, each clamped at zero once
		// endTime has passed; e.g. 125 seconds left shows "(02:05)".
		double minute1 = (endTime - DateTime.Now).Minutes;
		double second1 = (endTime - DateTime.Now).Seconds;

		if (minute1 < 0) {
			minute1 = 0;
		}

		if (second1 < 0) {
			second1 = 0;
		}

		string countdown = "(" + minute1.ToString ("00") + ":" + second1.ToString ("00") + ")";


        // A petIndex outside 1 to 4 leaves the title text unchanged.
        if (jUIManager.inst.isJapanese())
        {
            if (petIndex == 1)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " イルカ " + countdown;
            }
            else if (petIndex == 2)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " オウム " + countdown;
            }
            else if (petIndex == 3)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " ラバ－ダック " + countdown;
            }
            else if (petIndex == 4)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " 人魚姫 " + countdown;
            }
        }
        else
        {
            if (petIndex == 1)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " Dolphin " + countdown;
            }
            else if (petIndex == 2)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " Fruti " + countdown;
            }
            else if (petIndex == 3)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " Rubber Duck " + countdown;
            }
            else if (petIndex == 4)
            {
                label_Info_Title.text = "Lv." + currentPetLevel + " Princes Mermaid " + countdown;
            }
        }

		if (fakeCount > 0) {
			this.Invoke("refreshTimer", 1f);
			fakeCount--;
		}
	}

	/// <summary>
	/// Builds the description from the current level's effect, so it needs currentPetLevel of at
	/// least 1.
	/// </summary>
	private void setInfoData() {

        if (jUIManager.inst.isJapanese())
        {
            if (petIndex == 1)
            {
                label_Info_Desc1.text = "20分に貝殻" + Data_Pet[currentPetLevel - 1].effect + "個獲得";
                label_Info_Desc2.text = string.Empty;
            }
            else if (petIndex == 2)
            {
                label_Info_Desc1.text = Data_Pet[currentPetLevel - 1].effect + "分にアラ一匹獲得";
                label_Info_Desc2.text = string.Empty;
            }
            else if (petIndex == 3)
            {
                label_Info_Desc1.text = "20分に黒真珠" + Data_Pet[currentPetLevel - 1].effect + "個獲得";
                label_Info_Desc2.text = string.Empty;
            }
            else if (petIndex == 4)
            {
                // Gold is the price of the fish three steps above the bait level, capped at
                // Fish_Index_Max, times 300 per fish boat level; e.g. bait 2 picks fishData[4],
                // and price 10 at boat level 3 gives 10 * 900 = 9000, shown with group separators
                // by N0. The same formula in showRewardButton and saveCallBack must stay in step
                // with this one.
                var fishData = jFishAndMaterialData.inst.getFishData();
                int fishIndex = Mathf.Min(jUserData.inst.getBaitLevel() + 3, jUserData.Fish_Index_Max);

                long price = fishData[fishIndex - 1].price;
                long myGold = price * (300 * jUserData.inst.getFishBoatLevel());

                label_Info_Desc1.text = Data_Pet[currentPetLevel - 1].effect + "分に" + myGold.ToString("N0") + "ゴールド獲得";
                label_Info_Desc2.text = string.Empty;
            }
        }
        else
        {
            if (petIndex == 1)
            {
                label_Info_Desc1.text = Data_Pet[currentPetLevel - 1].effect + " shells in 20 minutes";
                label_Info_Desc2.text = string.Empty;
            }
            else if (petIndex == 2)
            {
                label_Info_Desc1.text = "1 Sawedged Perch in " + Data_Pet[currentPetLevel - 1].effect + " minutes";
                label_Info_Desc2.text = string.Empty;
            }
            else if (petIndex == 3)
            {
                label_Info_Desc1.text = Data_Pet[currentPetLevel - 1].effect + " black pearls in 20 minutes";
                label_Info_Desc2.text = string.Empty;
            }
            else if (petIndex == 4)
            {
                var fishData = jFishAndMaterialData.inst.getFishData();
                int fishIndex = Mathf.Min(jUserData.inst.getBaitLevel() + 3, jUserData.Fish_Index_Max);

                long price = fishData[fishIndex - 1].price;
                long myGold = price * (300 * jUserData.inst.getFishBoatLevel());

                label_Info_Desc1.text = myGold.ToString("N0") + " gold in " + Data_Pet[currentPetLevel - 1].effect + " minutes";
                label_Info_Desc2.text = string.Empty;
            }
        }
	}

	/// <summary>
	/// Called through jPetManager.refeshPet; acts only when the saved level has risen above the
	/// cached one, so calls without an upgrade do nothing.
	/// </summary>
	public void refreshPet() {

		int cur = jPetManager.getPetLevel((jPetManager.PetType)petIndex);

		if (cur > currentPetLevel) {
			currentPetLevel = cur;
			sprite_PetImage.gameObject.SetActive(true);

			if (object_Etc != null) {
				object_Etc.SetActive(true);
			}

			upgradePart.Play();

			// Pets 2 and 4 take their interval from the new level's row; pets 1 and 3 keep 1200.
			if (petIndex == 2 || petIndex == 4) {

				if (currentPetLevel > 0) {
					rewardTime = Data_Pet[currentPetLevel - 1].effect * 60;
				}

			}

			// A scheduled bubble is replaced by one shown at once, so an upgrade gives a reward
			// right away.
			if (this.IsInvoking("showRewardButton")) {
				this.CancelInvoke("showRewardButton");
			}
			showRewardButton();

		}
	}

	/// <summary>
	/// Clears the waiting flag, so a later info tap opens the panel instead, and cancels the
	/// six-second auto-collect; the reward itself is granted only when saveCallBack gets a good
	/// server reply.
	/// </summary>
	public void clickedButton_Pet() {

		isActiveReward = false;

		if (this.IsInvoking("clickedButton_Pet")) {
			this.CancelInvoke ("clickedButton_Pet");
		}

		jAudioManager.inst.playSfx("bubble");

		this.gameObject.GetComponent<Animation>().Play("PetReward");
		if (rewardPart != null) {
			rewardPart.Play();
		}

		saveServerTime ();


	}


	/// <summary>
	/// Marks the reward ready and shows its amount: the effect for pets 1 and 3, the gold formula
	/// for pet 4; for pet 2 the label text is left as it was.
	/// </summary>
	public void showRewardButton() {

		isActiveReward = true;

		jAudioManager.inst.playSfx("catch");

		this.gameObject.GetComponent<Animation>().Play("PetBubble");

		if (petIndex == 1) {
			label_Reward.text = "+" + Data_Pet[currentPetLevel - 1].effect;
		} else if (petIndex == 3) {
			label_Reward.text = "+" + Data_Pet[currentPetLevel - 1].effect;
		} else if (petIndex == 4) {
            int fishIndex = Mathf.Min(jUserData.inst.getBaitLevel() + 3, jUserData.Fish_Index_Max);
            long price = jFishAndMaterialData.inst.getFishData()[fishIndex - 1].price;
            long myGold = price * (300 * jUserData.inst.getFishBoatLevel());

			label_Reward.text = "+" + myGold.ToString("N0");
		}

        // If the player does not tap within six seconds, the reward is collected automatically.
        this.Invoke("clickedButton_Pet", 6f);
	}

	/// <summary>
	/// Only checks the server reply; a good reply changes nothing.
	/// </summary>
	private void checkServerConnection() {
		StartCoroutine (PurchaseVerification (connectionCallBack));
	}

	/// <summary>
	/// Success needs code "Y" and a non-null desc; any other reply shows the error.
	/// </summary>
	private void connectionCallBack(string packet) {

		JSONObject obj = new JSONObject(packet, -2, false, false);

		if (obj == null || obj.GetField("code") == null) {
			showErrorMessage ();
			return;
		}

		string code = obj.GetField("code").str;

		if (code.Equals("Y")) {

			string serverTime = obj.GetField("desc").str;
			
			if (serverTime == null) {
				showErrorMessage ();
				return;
			}
		} else {
			showErrorMessage ();
		}
	}

	private void saveServerTime() {
		StartCoroutine (PurchaseVerification (saveCallBack));
	}

	/// <summary>
	/// Grants this pet's reward and starts the next interval from the server's current time.
	/// </summary>
	private void saveCallBack(string packet) {

		JSONObject obj = new JSONObject(packet, -2, false, false);

		if (obj == null || obj.GetField("code") == null) {
			showErrorMessage ();
			return;
		}

		string code = obj.GetField("code").str;

		if (code.Equals("Y")) {
			
			string dateStr = obj.GetField("desc").str;
			
			if (dateStr == null) {
				showErrorMessage ();
				return;
			}

            // Pet 1 adds effect units of material 1, pet 2 one fish at index Fish_Index_Max - 2,
            // pet 3 effect black pearls and pet 4 the formula's gold.
            if (petIndex == 1)
            {
                jUserData.inst.addMaterialCount(1, Data_Pet[currentPetLevel - 1].effect, true);
            }
            else if (petIndex == 2)
            {
               jUserData.inst.addFishCount(jUserData.Fish_Index_Max - 2, 1);
            }
            else if (petIndex == 3)
            {
                jUserData.inst.addBlackPearl(Data_Pet[currentPetLevel - 1].effect);
            }
            else if (petIndex == 4)
            {
                var fishData = jFishAndMaterialData.inst.getFishData();
                int fishIndex = Mathf.Min(jUserData.inst.getBaitLevel() + 3, jUserData.Fish_Index_Max);

                long price = fishData[fishIndex - 1].price;
                long myGold = price * (300 * jUserData.inst.getFishBoatLevel());

                jUserData.inst.addGold(myGold, true);
            }
			
			// The server time must match "yyyy-MM-dd HH:mm:ss" exactly; otherwise ParseExact
			// throws a FormatException.
			DateTime serverTimeDate = DateTime.ParseExact(dateStr, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			
			Debug.Log ("현재시간 저장 : " + serverTimeDate.ToString ());
			
			// Saved as ToBinary so that checkCallBack can restore it with FromBinary and measure
			// the elapsed server time.
			ES2.Save<long>(serverTimeDate.ToBinary(), PetData_Time + petIndex);
			
			// The next bubble is scheduled five seconds short of rewardTime, e.g. after 1195
			// seconds for a 1200-second pet, and endTime is set to match.
			this.Invoke ("showRewardButton", rewardTime - 5);
			endTime = DateTime.Now.AddSeconds (rewardTime - 5);

		} else {
			showErrorMessage ();
		}
	}





	/// <summary>
	/// Called from Start and through jPetManager.restartTimer; cancels any scheduled bubble and,
	/// for an owned pet, rebuilds the schedule from the server.
	/// </summary>
	public void startTimer() {

        Debug.LogError("startTimer");

		if (this.IsInvoking("showRewardButton")) {
			this.CancelInvoke("showRewardButton");
		}

		if (currentPetLevel > 0) {
			checkServerTime();
		}
		
	}



	private void checkServerTime() {
		StartCoroutine (PurchaseVerification (checkCallBack));
	}

	private void checkCallBack(string packet) {

		JSONObject obj = new JSONObject(packet, -2, false, false);

		if (obj == null || obj.GetField("code") == null) {
			showErrorMessage ();
			return;
		}

		string code = obj.GetField("code").str;
		
		if (code.Equals("Y")) {
			
			string dateStr = obj.GetField("desc").str;
			
			if (dateStr == null) {
				showErrorMessage ();
				return;
			}



			// A good time reply clears the shared offline flag, so info taps work again for all
			// pets.
			if (jUserDefine.isNetworkDisconnected) {
				jUserDefine.isNetworkDisconnected = false;
			}
			
			DateTime serverTimeDate = DateTime.ParseExact (dateStr, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			
			
			Debug.Log ("체크 서버 시간 : " + serverTimeDate.ToString ());


			
			if (ES2.Exists (PetData_Time + petIndex)) {
				
				DateTime savedTimeDate = DateTime.FromBinary (ES2.Load<long> (PetData_Time + petIndex));
				
				// Elapsed seconds are measured between two server times, so the device clock does
				// not change when the reward is due.
				int time = (int)((serverTimeDate - savedTimeDate).TotalSeconds);	//경과된 시간
				
				// Example: rewardTime 1200 with the saved time 900 seconds before the server's
				// time gives 900, so the bubble is scheduled in 300 seconds; at 1200 or more it
				// shows at once.
				if (time >= rewardTime) {

					showRewardButton ();
					endTime = DateTime.Now;
				} else {
					this.Invoke ("showRewardButton", rewardTime - time);
					endTime = DateTime.Now.AddSeconds (rewardTime - time);
				}
				
			} else {
				// First run for this pet: the current server time starts the first interval.
				ES2.Save<long>(serverTimeDate.ToBinary(), PetData_Time + petIndex);
				
				
				this.Invoke ("showRewardButton", rewardTime);
				endTime = DateTime.Now.AddSeconds (rewardTime);
			}



		} else {
			showErrorMessage ();
		}
	}

    public delegate void CallBack(string packet);
	/// <summary>
	/// Fetches the current time with a plain GET; on a transport error it shows the error and never
	/// calls callback, otherwise it passes the body to callback after Regex.Unescape.
	/// </summary>
	public IEnumerator PurchaseVerification(CallBack callback) {
        string url = "http://coupon.example/becomeCoupon/init/getCurrentTime.ctv";

        WWW www = new WWW(url);
        yield return www;

        Debug.Log("www.error : " + www.error);

        if (www.error != null) {
            showErrorMessage();
            yield break;
        }

        string unescape = Regex.Unescape(www.text);

        callback(unescape);
    }

	/// <summary>
	/// On resume, reads the saved level again to show or hide the pet, cancels the scheduled bubble
	/// and asks the server again; on pause it only cancels the scheduled bubble.
	/// </summary>
	private void OnApplicationPause(bool pause) {
		if (pause == false) {

			int level = jPetManager.getPetLevel((jPetManager.PetType)petIndex);

			if (level > 0) {
				sprite_PetImage.gameObject.SetActive(true);
			} else {
				sprite_PetImage.gameObject.SetActive(false);
			}

			if (this.IsInvoking("showRewardButton")) {
				this.CancelInvoke("showRewardButton");
			}

			if (level > 0) {
				checkServerTime ();
			}

		} else {

			if (this.IsInvoking("showRewardButton")) {
				this.CancelInvoke("showRewardButton");
			}
		}
	}

	/// <summary>
	/// Sets the shared offline flag and, through jPetManager.setPetTimeZero, cancels the scheduled
	/// bubble on all four pets, not just this one.
	/// </summary>
	private void showErrorMessage() {

		jUserDefine.isNetworkDisconnected = true;

        jMainManager.inst.petManager.setPetTimeZero();

        if (jUIManager.inst.isJapanese())
        {
            jMainManager.inst.dripPopupManager.showDripPopup("インターネットに接続できません。\nインターネットの状態が円滑なところでもう一度試してください。", jDripPopupManager.FaceType.FaceType_Angry, jDripPopupManager.DurationType.DurationType_Short);
        }
        else
        {
            jMainManager.inst.dripPopupManager.showDripPopup("Cannot connect to the internet.\nTry again when you have a good connection.", jDripPopupManager.FaceType.FaceType_Angry, jDripPopupManager.DurationType.DurationType_Short);
        }
	}


	/// <summary>
	/// Cancels the scheduled bubble and makes the countdown read zero; the saved timestamp stays,
	/// so the next startTimer resumes from it.
	/// </summary>
	public void setTimeZero() {

		if (this.IsInvoking("showRewardButton")) {
			this.CancelInvoke("showRewardButton");
		}
		endTime = DateTime.Now;
	}
}
