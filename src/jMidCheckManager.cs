/*
 * Shows a mid-game check panel in one of three variants (free charge, ghost shop, special
 * fisherman) and sends its buttons onward. showMidCheck first tests a gate for the chosen variant
 * and returns early if it fails. Otherwise it hides the drip popup, starts an event on
 * jMainManager, hides the side buttons and activates that variant's child object. The fisherman
 * variant first runs a chain of dialogue steps, each registering the next on jDialogueManager, and
 * only showMidcheckFisherman opens the panel. Every button handler calls hideMidCheck, which
 * restores the side buttons; the close, free-charge and fisherman buttons also end the event.
 */
using UnityEngine;

public class jMidCheckManager : MonoBehaviour {

    /// <summary>
    /// Save key for the ghost shop: once any value is stored under it, the ghost shop variant is
    /// not shown again.
    /// </summary>
    private static string MidCheck_GhostShop = "MidCheck_GhostShop";

    /// <summary>
    /// Root panel; showMidCheck sets all three variant objects below before this is turned on, so
    /// only the chosen one is visible.
    /// </summary>
    public GameObject object_MidCheck;
    public GameObject object_FreeCharge;
    public GameObject object_GhostShop;
    public GameObject object_Fisherman;

    public enum MidCheckType
    {
        MidCheckType_FreeCharge = 0,
        MidCheckType_Ghostshop = 1,
        MidCheckType_Fisherman = 2
    }

    /// <summary>
    /// param is read only by the fisherman variant, where 6 and 8 pick the first and second
    /// dialogue chains and any other value picks the third.
    /// </summary>
    public void showMidCheck(MidCheckType type, int param = 0) {



        // 조건을 통과했는지 체크한다.
        if (type == MidCheckType.MidCheckType_FreeCharge) {

        
            // 3번째 이상에서는 보여주지 않는다.
            if ((jUserData.inst.getResetCount() + 1) > 2) {
                // With a reset count of 0 or 1 the panel shows; at 2, 2 + 1 = 3 exceeds 2 and the
                // call ends here with nothing changed.
                return;
            }

        } else if (type == MidCheckType.MidCheckType_Ghostshop) {

            // 유령 선장과 이미 만난 적이 있으면 보여주지 않는다.
            if (ES2.Exists(MidCheck_GhostShop)) {
                // The key is written when the ghost shop variant is shown in the switch below, so
                // this skip applies on every later call.
                return;
            }

        } else if (type == MidCheckType.MidCheckType_Fisherman) {

            // 남은 낚시꾼이 없으면 보여주지 않는다.
            int remainSpecialFisherman = 0;
            // Finds the first inactive special fisherman; remainSpecialFisherman holds its
            // position plus one, so it stays 0 only when all SpecialFisherMan_Count entries are
            // active. Example: [true, false, ...] gives 2.
            bool[] activeStatusList = jUserData.inst.getSpecialFisherman_All();
            for (int i = 0; i < jUserData.SpecialFisherMan_Count; i++) {
                if (!activeStatusList[i]) {
                    remainSpecialFisherman = i + 1;
                    break;
                }
            }

            // Only the zero test is used; the position found does not otherwise change what is
            // shown.
            if (remainSpecialFisherman == 0) {
                return;
            }
        }
   
        // These three calls run only after the gate passed, so a rejected call leaves the drip
        // popup, the event state and the side buttons untouched.
        jMainManager.inst.dripPopupManager.hideDripPopup();
        jMainManager.inst.eventPlay();
        jMainManager.inst.hideSideButtons();


		// Each branch sets all three variant objects, clearing one left active by an earlier
		// showing.
		switch (type) {
		case MidCheckType.MidCheckType_FreeCharge:
			{
                object_FreeCharge.SetActive(true);
                object_GhostShop.SetActive(false);
                object_Fisherman.SetActive(false);
                object_MidCheck.SetActive(true);
			}
			break;
		case MidCheckType.MidCheckType_Ghostshop:
			{
                object_FreeCharge.SetActive(false);
                object_GhostShop.SetActive(true);
                object_Fisherman.SetActive(false);
                // Stores "Checked" under the ghost shop key; this class tests only that the key
                // exists, not its value.
                ES2.Save<string>("Checked", MidCheck_GhostShop);
                object_MidCheck.SetActive(true);
			}
			break;
		case MidCheckType.MidCheckType_Fisherman:
			{
			
                object_FreeCharge.SetActive(false);
                object_GhostShop.SetActive(false);
                // Unlike the other variants, object_MidCheck is not activated here; it appears
                // only when the player presses the pick-up button at the end of the chosen
                // dialogue chain.
                object_Fisherman.SetActive(true);

                // Example: param 6 runs 1_6 then 2_6, 8 runs 1_8, 2_8, 3_8, and 7 or 10 both run
                // the four-step chain from 1_10.
                if (param == 6)
                {
                    showDialogue1_6(string.Empty);

                }
                else if (param == 8)
                {
                    showDialogue1_8(string.Empty);
                }
                else
                {
                    showDialogue1_10(string.Empty);
                }

			}
			break;
		}

    }


    // Special Fisherman를 처음볼 때 나타나는 다이얼로그
    private void showDialogue1_6(object obj) {

        // Each dialogue step shows the shadow box again before drawing its line;
        // showMidcheckFisherman hides it when the chain ends.
        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {


            jDialogueManager.inst.showDialogue("航海士", "船長！あの人の釣りの実力、見ましたか？すごい実力者のようです。\n俺たちの船に乗船させてはどうでしょうか？", true);

        } else {
            jDialogueManager.inst.showDialogue("Mate", "It seems he is the master, Mr. Captain.\nDo we get him on our boat? ", true);
        }

        jDialogueManager.inst.showNameBox();
        // The Next button's callback is the following step, so steps are linked only through these
        // registrations; the object passed back to each step is not used.
        jDialogueManager.inst.showButton_Next(showDialogue2_6);
        // Mate lines use the "Character_Basic" sprite with no talk animation name, while captain
        // lines use "Character_Basic_Captain" with "Character_TalkBasic_Default".
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic", 0.0f, 0.0f);
    }

    private void showDialogue2_6(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            
            jDialogueManager.inst.showDialogue("船長", "す..すごい..\nあれほどの釣りの実力者は、初めてだ。あの方を船にお乗せしろ！！", true);
            // The last step of each chain uses showButton2 instead of Next, and its callback
            // showMidcheckFisherman closes the dialogue and opens the panel.
            jDialogueManager.inst.showButton2("乗せる", Color.yellow, showMidcheckFisherman, 1, 0);

        } else {
            jDialogueManager.inst.showDialogue("Captain", "Wh…Whoa.. \nI’ve never seen anyone with fishing skills like that..\nWe must get him on our boat!", true);
            jDialogueManager.inst.showButton2("Pick him up", Color.yellow, showMidcheckFisherman, 1, 0);
        }

        jDialogueManager.inst.showNameBox();
        
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic_Captain", 0.0f, 0.0f, "Character_TalkBasic_Default");
    }

    // Special Fisher를 두번째 보았을 때 나타나는 다이얼로그
    private void showDialogue1_8(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            jDialogueManager.inst.showDialogue("船長", "な、なんだ。あれは！？", true);
        } else {
            jDialogueManager.inst.showDialogue("Captain", "Those skills are supernatural!", true);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showButton_Next(showDialogue2_8);
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic_Captain", 0.0f, 0.0f, "Character_TalkBasic_Default");
    }

    private void showDialogue2_8(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            jDialogueManager.inst.showDialogue("航海士", "どう見ても人とは思えません。", true);
        } else {
            jDialogueManager.inst.showDialogue("Mate", "I can hardly believe my eyes.", true);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showButton_Next(showDialogue3_8);
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic", 0.0f, 0.0f);
    }

    private void showDialogue3_8(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            
            jDialogueManager.inst.showDialogue("船長", "まさか..あの人があの..大漁師？？", true);
            jDialogueManager.inst.showButton2("乗せる", Color.yellow, showMidcheckFisherman, 1, 0);

        } else {
            jDialogueManager.inst.showDialogue("Captain", "No way.. He’s a Great Fisher??", true);
            jDialogueManager.inst.showButton2("Pick him up", Color.yellow, showMidcheckFisherman, 1, 0);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic_Captain", 0.0f, 0.0f, "Character_TalkBasic_Default");
    }

    //Special Fisherman을 세번재 보았을 때 나타나는 다이얼로그
    private void showDialogue1_10(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            
            jDialogueManager.inst.showDialogue("航海士", "き、き、来ました。", true);
        } else {
            jDialogueManager.inst.showDialogue("Mate", "He.. he.. he.. he’s here.", true);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showButton_Next(showDialogue2_10);
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic", 0.0f, 0.0f);
    }

    private void showDialogue2_10(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            
            jDialogueManager.inst.showDialogue("船長", "な、なんだ？？まさか、海の怪物か？？", true);
        } else {
            jDialogueManager.inst.showDialogue("Captain", "What?? What?? Could it be a Sea Monster??", true);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showButton_Next(showDialogue3_10);
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic_Captain", 0.0f, 0.0f, "Character_TalkBasic_Default");
    }

    private void showDialogue3_10(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            
            jDialogueManager.inst.showDialogue("航海士", "違います。伝説の、あの方。大漁師が来られました！", true);
        } else {
            jDialogueManager.inst.showDialogue("Mate", "No.. It’s he who has been spoken of for generations..\nthe Great Fisher has come!", true);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showButton_Next(showDialogue4_10);
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic", 0.0f, 0.0f);
    }

    private void showDialogue4_10(object obj) {

        jMainManager.inst.showShadowBox();

        if (jUIManager.inst.isJapanese()) {
            
            jDialogueManager.inst.showDialogue("船長", "何をしているんだ。はやく大漁師をこちらの船にお乗せしろ！！", true);
            jDialogueManager.inst.showButton2("乗せる", Color.yellow, showMidcheckFisherman, 1, 0);
        } else {
            jDialogueManager.inst.showDialogue("Captain", "Hey!! What are you doing?\nHurry up and get that Great Fisher on our boat!!", true);
            jDialogueManager.inst.showButton2("Pick him up", Color.yellow, showMidcheckFisherman, 1, 0);
        }

        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showMainCharacter_Supporter("Character_Basic_Captain", 0.0f, 0.0f, "Character_TalkBasic_Default");
    }


    // 특수 낚시꾼 다이얼로그에서 부르기 때문에, 여기서 실제 미드체크를 나타낸다.
    private void showMidcheckFisherman(object obj) {

        // Closes the shadow box and dialogue that the chain left open, then shows the panel whose
        // fisherman child showMidCheck already activated.
        jMainManager.inst.hideShadowBox();
        jDialogueManager.inst.hideDialogue();
        object_MidCheck.SetActive(true);

    }
    
    /// <summary>
    /// Shared by all button handlers; it does not end the event, so callers that finish the flow
    /// call eventEnd themselves.
    /// </summary>
    public void hideMidCheck() {
        object_MidCheck.SetActive(false);
        jMainManager.inst.showSideButtons();
        
    }



    public void clickedButton_Close() {

        hideMidCheck();
        
        jMainManager.inst.eventEnd();
    }

    /// <summary>
    /// Runs the same steps as the close button.
    /// </summary>
    public void clickedButton_FreeCharge() {

        hideMidCheck();
        jMainManager.inst.eventEnd();
    }

    public void clickedButton_GhostShop() {
        hideMidCheck();
        // Does not call eventEnd; control passes to the ghost shop manager while the event is
        // still running.
        jMainManager.inst.ghostShopManager.showGhostShop();
    }

    public void clickedButton_Fisherman() {
        hideMidCheck();
        // Hands off to jEventManager before ending the event here.
        jEventManager.inst.showEvent(2);
        jMainManager.inst.eventEnd();
    }
}
