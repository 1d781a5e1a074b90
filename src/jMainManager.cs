/*
 * Runs the main fishing screen. On Start it builds the background, caches the data tables and runs
 * initGame. initGame refreshes labels and buttons from jUserData and plays the ship intro; outside
 * the tutorial it then enables the menu, starts fishing and starts the distance loop. In that
 * loop, addMapDistance adds travelled distance each second until it reaches nextDistance, and
 * refreshAppellationData then recomputes the level from the appellation table. Random sea events
 * and golden-turtle rolls are rescheduled every 60 seconds but skipped while eventPlay has set
 * jUserDefine.isPlayingEvent. resetGame clears the run and calls initGame again, and most button
 * handlers only act while enableMenuButton is true.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from MonoSingleton so other scripts, and this class itself, reach the scene instance
/// through jMainManager.inst.
/// </summary>
public class jMainManager : MonoSingleton<jMainManager> {


    #region - - - - - - Variables - - - - - -

    /// <summary>
    /// Sub-manager references assigned in the Inspector; the refresh, event and button methods
    /// below call straight into them without null checks.
    /// </summary>
    [Header("Manager")]
    public jPopupMenuManager popupMenuManager;
    public jGhostShopManager ghostShopManager;
    public jFishBowlManager fishBowlManager;
    public jPuzzleManager puzzleManager;
    public jLotteryManager lotteryManager;
    public jDripPopupManager dripPopupManager;
    public jPirateShipManager pirateShipManager;
    public jAppellationManager appellationManager;
    public jFisherManManager fisherManManager;
    public jBeginnerGuideManager beginnerGuideManager;
    public jUpgradeBadgeManager upgradeBadgeManager;
    public jMidCheckManager midCheckManager;
    public jItemBagManager itemBagManager;
    public jPetManager petManager;
    public jPremiumPopupManager premiumPopupManager;



    /// <summary>
    /// Scene objects whose active state, position or sprite depth is switched by the show and hide
    /// methods below.
    /// </summary>
    [Header("Others")]
    public Transform transform_EventParent;
    public GameObject object_Bg;
    public UI2DSprite sprite_Island;
    public GameObject object_Buttons_Top;
    public GameObject object_Buttons_Top_Money;
    public GameObject object_Buttons_Top_Money_Bg;
    public GameObject object_Buttons_Top_Others;
    public GameObject object_Buttons_Side;
    public GameObject object_Button_Fishery;
    public GameObject object_Button_FishBowl;
    public GameObject object_Blind_FishBowl;
    public GameObject object_FishBowl_BerryMark;
    public UIGrid grid_Back;
    public GameObject object_Button_Back;
    public GameObject object_Button_Quest2;
    public GameObject object_Button_Quest3;
    public GameObject object_Button_Left;
    public GameObject object_Button_GoldTurtle;
    public GameObject object_Button_SpecialCharacter;
    public GameObject[] object_SpecialCharacter;
    public GameObject object_Button_PremiumBox;
    public GameObject object_ShadowBox;

    public UISprite sprite_Fishery;
    public UILabel label_FisheryLevel;
    public UILabel label_FisheryPercent;
    public UISprite sprite_FishBoat;
    public UILabel label_FishBoatLevel;
    public UILabel label_FishBoatSpeed;
    public UISprite sprite_Fishing;
    public UILabel label_FishingLevel;
    public UILabel label_FishingCount;
    public UILabel label_Gold;
    public UILabel label_Jewel;
    public UILabel label_Lottery;
    public UILabel label_Title;
    public UILabel label_Name;
    public UILabel label_Map_Level;
    public UILabel label_Map_Distance;

    public UIGrid grid_Skill;
    public GameObject object_Island;
    public UILabel label_IslandName;
    public GameObject object_ShipBase;
    public GameObject object_FishBoat;

    public jReviewManager reviewManager;
    public jBackButtonPopupManager backButtonPopupManager;


    /// <summary>
    /// Lazily cached tables: Start fills all three, and the getters below reload Fish and Material
    /// when they are still null.
    /// </summary>
    private List<FisheryItemData> Data_Fish;            //물고기 죽보
    private List<FisheryItemData> Data_Material;        //소재 죽보
    private List<AppellationData> Data_Appellation;     //칭호 죽보

    /// <summary>
    /// Stays false while initGame plays the intro and during the tutorial, and is set true once
    /// initGame finishes outside the tutorial; nearly every click handler returns early while it is
    /// false.
    /// </summary>
    public bool enableMenuButton = false;

    

    #endregion




    #region - - - - - - 칭호 관련 - - - - - -

    /// <summary>
    /// Writes the voyage label as reset count plus one (a player with 2 resets sees voyage 3) and
    /// the current level into the map label.
    /// </summary>
    public void setAppellationData() {
        if( jUIManager.inst.isJapanese() ) {
            label_Title.text = (jUserData.inst.getResetCount() + 1).ToString() + "回目の航海";
        } else {
            label_Title.text = "Voyage #" + (jUserData.inst.getResetCount() + 1).ToString();
        }

        int level_ = jUserData.inst.getLevel();
        label_Map_Level.text = "Lv." + level_.ToString();
    }




    /// <summary>
    /// Cumulative distance at which the player's current sub-segment ends. refreshAppellationData
    /// sets it, and addMapDistance calls back into refreshAppellationData once the travelled
    /// distance reaches it.
    /// </summary>
    public float nextDistance = 0;



    /// <summary>
    /// Turns total travelled distance into a level by walking the appellation table. Each row
    /// covers five sub-segments (distance1 to distance5), and a row's totalDistance is compared
    /// directly against the cumulative distance. The level is (row number - 1) * 5 + sub-segment
    /// number.
    /// </summary>
    private void refreshAppellationData() {
        if( Data_Appellation == null ) {
            // Reloads the table when it is null, which covers a call that arrives before Start has
            // cached it.
            Data_Appellation = XmlParser.Read<AppellationData>( jUserDefine.localeCode + "/AppellationData", false, false );
        }



        int level_ = jUserData.inst.getLevel();
        int index_Island = 1;                                           //섬넘버
        // Start row for the search: levels 1 to 5 start at row 0 and levels 6 to 10 start at row
        // 1, so rows below the current level's row are never checked.
        int index_Level = (level_ - 1) / 5 + 1;                         //칭호 개수
        float distance_ = jUserData.inst.getDistance();                 //이동거리
        
        int appellationIndex = 0;              //칭호 구간
        int distanceIndex = 0;                 //거리 구간
        // Example with row 0 having totalDistance 100 and each distanceN 20, distance 45, level 1:
        // the loop starts at i=0 because 45 < 100, nothing is subtracted since i is 0, 45 is not
        // below 20 (25 left, next 20), 25 is not below 20 (5 left, next 40), and 5 < 20 gives
        // distanceIndex 3 with nextDistance 60, so the level becomes 3.
        for( int i=index_Level-1; i<Data_Appellation.Count; ++i ) {  //칭호 구간 범위 설정

            if( distance_ < Data_Appellation[i].totalDistance ) {       //칭호 구간 안에 들었을 경우
                appellationIndex = i + 1;
                nextDistance = 0;
                // Changes distance_ to an offset inside row i and starts nextDistance at the
                // previous row's cumulative total, so the additions below stay cumulative.
                if( i > 0 ) {
                    distance_ -= Data_Appellation[i-1].totalDistance;
                    nextDistance = Data_Appellation[i-1].totalDistance;
                }

                if( distance_ < Data_Appellation[i].distance1 ) {
                    distanceIndex = 1;
                    nextDistance += Data_Appellation[i].distance1;
                    break;
                } else {
                    distance_ -= Data_Appellation[i].distance1;
                    nextDistance += Data_Appellation[i].distance1;
                }


                if( distance_ < Data_Appellation[i].distance2 ) {
                    distanceIndex = 2;
                    nextDistance += Data_Appellation[i].distance2;
                    break;
                } else {
                    distance_ -= Data_Appellation[i].distance2;
                    nextDistance += Data_Appellation[i].distance2;
                }


                if( distance_ < Data_Appellation[i].distance3 ) {
                    distanceIndex = 3;
                    nextDistance += Data_Appellation[i].distance3;
                    break;
                } else {
                    distance_ -= Data_Appellation[i].distance3;
                    nextDistance += Data_Appellation[i].distance3;
                }


                if( distance_ < Data_Appellation[i].distance4 ) {
                    distanceIndex = 4;
                    nextDistance += Data_Appellation[i].distance4;
                    break;
                } else {
                    distance_ -= Data_Appellation[i].distance4;
                    nextDistance += Data_Appellation[i].distance4;
                }


                // There is no else after the fifth segment, so a distance beyond all five segments
                // falls out of the row without a break and the loop moves on to the next row.
                if( distance_ < Data_Appellation[i].distance5 ) {
                    distanceIndex = 5;
                    nextDistance += Data_Appellation[i].distance5;
                    break;
                }

            }
        }

        // Uses the indices left by the last matching row; both are 1-based, which is why one is
        // subtracted from the row number.
        index_Island = (appellationIndex-1)*5 + distanceIndex;

        // On a level change, the fish, achievement and material progress is saved and the
        // appellation reward is shown, and the distance loop is not restarted on this path. With
        // the level unchanged, the loop restarts against the new nextDistance.
        if( level_ != index_Island ) {
            jUserData.inst.setLevel( index_Island );

            jUserData_Fish.saveFish();
            jAchievementManager.inst.saveAchievementCount();
            jUserData_Material.saveMaterial();

            appellationManager.showAppellationReward( jAppellationManager.AppellationType.AppellationType_Single );
        } else {
            // Stop-then-start by name keeps a single running instance, because a coroutine started
            // with a string can only be stopped with the same string.
            StopCoroutine( "addMapDistance" );
            StartCoroutine( "addMapDistance" );
        }
    }








    /// <summary>
    /// One tick of the distance loop. The boat speed is read as distance per hour and divided by
    /// 3600 to get the distance per one-second tick: a speed of 360 adds 0.1 km each second.
    /// </summary>
    private IEnumerator addMapDistance() {
        // The speed is read before the one-second wait, so a speed change during the wait takes
        // effect on the next tick.
        int speed_ship = jUserData.inst.getFishBoatSpeed();

        float distance = speed_ship/3600f;

        yield return new WaitForSeconds(1f);

        jUserData.inst.addDistance( distance );
        popupMenuManager.refreshMap();
        float distance_ = jUserData.inst.getDistance();
        label_Map_Distance.text = distance_.ToString( "N1" ) + "km";

        // Once the threshold is reached, control passes to refreshAppellationData, which decides
        // whether the loop resumes; otherwise the loop starts a fresh tick by name so that
        // StopCoroutine("addMapDistance") can still end it.
        if( distance_ >= nextDistance ) {
            refreshAppellationData();
        } else {
            StartCoroutine( "addMapDistance" );
        }
    }


    

    

    #endregion



    #region - - - - - - 게임 세팅 - - - - - -

    

    /// <summary>
    /// Resets the run and then replays the intro through initGame. The distance loop and fishing
    /// are stopped before the user data is wiped, so neither of them runs against half-reset data.
    /// </summary>
    public IEnumerator resetGame( int rewardBlackPearl ) {
        jAudioManager.inst.stopBgm( 0f );
        jAudioManager.inst.playSfx( "reset" );
        object_ShipBase.GetComponent<Animation>().Play( "ShipReset" );

        StopCoroutine( "addMapDistance" );
        fisherManManager.stopFishing();
        
        // The reset count is incremented before the data reset, so the voyage label and the
        // first-reset check below see the new count.
        jUserData.inst.addResetCount();
        jUserData.inst.resetGameData();
        jQuestManager.inst.resetQuestData();
        jUserData.inst.addBlackPearl( rewardBlackPearl );


        List<UpgradeData> upgradeData_FishBoat = jUpgradeDataManager.getUpgradeData_FishBoat();
        // The upgrade table is 0-based while boat levels start at 1; a level of 0 or one past the
        // table throws an ArgumentOutOfRangeException.
        jUserData.inst.setFishBoatSpeed( upgradeData_FishBoat[jUserData.inst.getFishBoatLevel()-1].boatSpeed );

        // Holds the rest of the reset until the ShipReset clip has finished, so the music and the
        // new intro start after it.
        yield return new WaitForSeconds( object_ShipBase.GetComponent<Animation>().GetClip("ShipReset").length );

        jAudioManager.inst.playBgm( "Main" );
        // Clears the waiting-for-island flag so the eventEnd call made inside initGame does not
        // schedule the appellation popup.
        jUserDefine.isWatingArriveIsland = false;

        jQuestManager.inst.refreshQuestState();
        jQuestManager.inst.refreshQuestMark();


        fisherManManager.setFishingMaxCount();
        fisherManManager.setFishingSpeed( 1f );
        fishBowlManager.removeAllMonster();
        beginnerGuideManager.stopGuideMent();

        StartCoroutine( "initGame" );

        // The check runs after the increment, so a count of 1 means this is the player's first
        // reset; the dialogue follows 4 seconds after initGame has been started.
        if( jUserData.inst.getResetCount() == 1 ) {
            Invoke( "firstResetDialogue", 4 );
        }
    }


    


    /// <summary>
    /// First step of a short dialogue chain. The Next button leads to clickedButton_FirstReset, and
    /// that step's two buttons lead to either the continue handler or the ghost shop handler, each
    /// of which removes the shadow box again.
    /// </summary>
    private void firstResetDialogue() {
        showShadowBox();

        if( jUIManager.inst.isJapanese() ) {
            jDialogueManager.inst.showDialogue( "イカ船長", "始めての取引をした気分はどうかな？\n少し物足りないだろうが黒真珠を上手に活用すればまた訪ねてくることになるだろう！\n初めての取引を記念する意味もかねてわずかだがゴールドをプレゼントしよう！", true );
        } else {
            jDialogueManager.inst.showDialogue( "Squid Captain", "How does it feel to make your first deal?\nI know how you feel with this emptiness but you'll \nmost certainly find yourself using the best of Black Pearl and back to me\nHere are some berries to commemorate your first deal!", true );
        }


        jDialogueManager.inst.showNameBox();
        jDialogueManager.inst.showButton_Next( clickedButton_FirstReset, 1f );

        jDialogueManager.inst.showMainCharacter_Supporter( "Character_Captain" );
        jDialogueManager.inst.hideSideCharacter();
    }


    void clickedButton_FirstReset( object obj) {
        // Grants the 100,000 gold that the following dialogue text announces.
        jUserData.inst.addGold(100000, true);

        if( jUIManager.inst.isJapanese() ) {
            jDialogueManager.inst.showDialogue( string.Empty, "100,000ゴールドをゲットしました。\n受け取った黒真珠を用いて幽霊商店で能力数値を高めてみてね！", true );
            jDialogueManager.inst.showButton1( "航海を続ける", Color.green, clickedButton_FirstReset_Continue );
            jDialogueManager.inst.showButton2( "幽霊商店訪問", Color.yellow, clickedButton_FirstReset_GhostShop );
        } else {
            jDialogueManager.inst.showDialogue( string.Empty, "You got 100,000 gold.\nGo to the Ghost Shop and increase your skill\nwith the black pearls you earned.", true );
            jDialogueManager.inst.showButton1( "No", Color.green, clickedButton_FirstReset_Continue );
            jDialogueManager.inst.showButton2( "Yes", Color.yellow, clickedButton_FirstReset_GhostShop );
        }

        jDialogueManager.inst.hideNameBox();
        jDialogueManager.inst.hideMainCharacter();
        jDialogueManager.inst.hideSideCharacter();
    }
    void clickedButton_FirstReset_Continue(object obj) {
        hideShadowBox();
        jDialogueManager.inst.hideDialogue();
    }
    void clickedButton_FirstReset_GhostShop(object obj) {
        hideShadowBox();
        ghostShopManager.showGhostShop();
    }


    /// <summary>
    /// Replaces the scene background. Destroy only takes effect at the end of the frame, so the old
    /// children still exist while the new one is added.
    /// </summary>
    private void setBackground() {
        if( object_Bg.transform.childCount > 0 ) {
            foreach( Transform child in object_Bg.transform ) {
                Destroy( child.gameObject );
            }
        }




        // Index 1 selects the day background with an untinted island; any other value selects
        // night and tints the island to about (0.23, 0.53, 0.90).
        if( jUserDefine.backgroundIndex == 1 ) {
            GameObject obj_bg = Instantiate( Resources.Load<GameObject>( "BG/BG_Day" ) );
            obj_bg.transform.parent = object_Bg.transform;
            obj_bg.transform.localScale = Vector3.one;
            obj_bg.transform.localPosition = Vector3.zero;
            sprite_Island.color = Color.white;
        } else {
            GameObject obj_bg = Instantiate( Resources.Load<GameObject>( "BG/BG_Night" ) ) ;
            obj_bg.transform.parent = object_Bg.transform;
            obj_bg.transform.localScale = Vector3.one;
            obj_bg.transform.localPosition = Vector3.zero;
            sprite_Island.color = new Color( 60f/256f, 135f/256f, 230f/256f );
        }
    }

    /// <summary>
    /// Scene intro, run both from Start and from resetGame. The menu stays locked until the ship
    /// animation ends, and the timed systems start only when the tutorial is not active.
    /// </summary>
    public IEnumerator initGame() {
        // Blocks the "alert" sound during setup, and the last line of this coroutine clears the
        // block again.
        jAudioManager.inst.bannedName = "alert";

        //hide buttons
        hideSideButtons();
        // Puts the top bar back into the layout that hideMoneyButton also produces, in case
        // showMoneyButton left it shifted.
        object_Buttons_Top.SetActive( true );
        object_Buttons_Top_Others.SetActive( true );
        object_Buttons_Top_Money.transform.localPosition = Vector3.zero;
        object_Buttons_Top_Money_Bg.SetActive( false );


        //설정 데이터 보여주기
        label_Name.text = jUserData.inst.getName();
        label_Map_Distance.text = jUserData.inst.getDistance().ToString( "N1" ) + "km";


        // Fish and material data are loaded before the refresh calls below read from them.
        jUserData_Fish.loadFish();
        jUserData_Material.loadMaterial();


        refreshData_Gold();
        refreshData_Jewel();
        refreshData_Lottery();

        refreshFishBowl();
        refreshFishBoat();
        refreshFisherMan( false );

        refreshQuestButton();
        refreshManagementData();
        refreshFisheryPercent();
        refreshPotion();



        object_ShipBase.GetComponent<Animation>().Play();
        enableMenuButton = false;

        upgradeBadgeManager.setUpgradeReq();
        

        // Waits for the ship clip plus a 0.2-second margin before the side buttons come back.
        yield return new WaitForSeconds( object_ShipBase.GetComponent<Animation>().clip.length + 0.2f );

        showSideButtons();

        // Cancels any pending wave call first, because playWaveSound reschedules itself and a
        // second chain would double the sound.
        if( IsInvoking("playWaveSound") ) {
            CancelInvoke( "playWaveSound" );
        }
        playWaveSound();


        if( !jUserData.inst.getShownTutorial() ) {
            jTutorialManager.inst.showTutorial();
        } else {
            jTutorialManager.inst.destroyTutorial();
        }



        // Checked after showTutorial, so a tutorial that has just started keeps the menu locked
        // and delays fishing, the distance loop and the random events.
        if( !jTutorialManager.inst.isTutorial ) {
            enableMenuButton = true;
            fisherManManager.startFishing();
            setAppellationData();
            // Starts the distance loop, either directly or through a level-up.
            refreshAppellationData();

            jQuestManager.inst.refreshQuestState();
            jQuestManager.inst.refreshQuestMark();

            beginnerGuideManager.showGuideMent();

            // Cancelling before Invoke leaves exactly one pending roll of each kind even when
            // initGame runs again after a reset.
            if( IsInvoking("showSeaEvent_Rand") ) {
                CancelInvoke( "showSeaEvent_Rand" );
            }
            Invoke( "showSeaEvent_Rand", 60f );



            if( IsInvoking("showGoldTurtle_Rand") ) {
                CancelInvoke( "showGoldTurtle_Rand" );
            }
            Invoke( "showGoldTurtle_Rand", 60f );


            // Clears isPlayingEvent, which may still be set from an event interrupted by a reset.
            eventEnd();

            jTimeEventManager.inst.checkTimeEvent();
        }

        jAudioManager.inst.bannedName = string.Empty;
    }

    /// <summary>
    /// Entry point of the scene. The cached tables are filled before initGame starts, and the
    /// premium popup is only scheduled when jUserDefine.isUsableSPM is set.
    /// </summary>
    private void Start() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        jAudioManager.inst.playBgm( "Main" );

        Debug.LogError("setBackground");
        setBackground();

        refreshPremiumBox();
        
        Data_Fish = jFishAndMaterialData.inst.getFishData();
        Data_Material = jFishAndMaterialData.inst.getMaterialData();
        Data_Appellation = XmlParser.Read<AppellationData>( jUserDefine.localeCode + "/AppellationData", false, false );

        StartCoroutine( "initGame" );

        if( jUserDefine.isUsableSPM ) {
            Invoke( "showPremiumPopup", 300f );
        }
    }


    /// <summary>
    /// Tries again every 300 seconds while a dialogue is open, so the purchase popup never covers
    /// an active dialogue.
    /// </summary>
    private void showPremiumPopup() {
        if( jDialogueManager.inst.isActive ) {
            Invoke( "showPremiumPopup", 300f );
        } else {
            premiumPopupManager.showPurchasePopup();
        }
    }


    /// <summary>
    /// index_ ends as the 1-based number of the first unpurchased special fisherman, or 0 when all
    /// are bought. The premium box is hidden only when all fishermen are bought and all four pets
    /// have a level above 0. This method never reactivates the box.
    /// </summary>
    public void refreshPremiumBox() {
        int index_ = 0;
        bool[] isPurchased = jUserData.inst.getSpecialFisherman_All();
        for( int i=0; i<jUserData.SpecialFisherMan_Count; ++i ) {
            if( !isPurchased[i] ) {
                index_ = i + 1;
                break;
            }
        }

        if( index_ == 0 ) {
            int pet_1_Level = jPetManager.getPetLevel( jPetManager.PetType.PetType_Dolphin );
            int pet_2_Level = jPetManager.getPetLevel( jPetManager.PetType.PetType_Parrot );
            int pet_3_Level = jPetManager.getPetLevel( jPetManager.PetType.PetType_RubberDuck );
            int pet_4_Level = jPetManager.getPetLevel( jPetManager.PetType.PetType_Mermaid );

            if( pet_1_Level > 0 && pet_2_Level > 0 && pet_3_Level > 0 && pet_4_Level > 0 ) {
                object_Button_PremiumBox.SetActive( false );
            }
        }
    }








    #endregion


    



    #region - - - - - - 이벤트 관련 - - - - - -


    /// <summary>
    /// Marks an event as running, which suppresses the random sea and turtle rolls, and closes the
    /// open popups and menus so the event scene is not covered.
    /// </summary>
    public void eventPlay() {
        jUserDefine.isPlayingEvent = true;

        jSimplePopupManager.inst.hideSimplePopup();
        jAchievementManager.inst.hideAchievement();
        jCommonManager.inst.hideEncyclopedia();
        jEventManager.inst.hideEvent();

        popupMenuManager.clickedButton_ClosePopupMenu();
        fishBowlManager.clickedButton_CloseFishBowl();
        itemBagManager.closeItemBag();
        puzzleManager.closePuzzle();
    }
    /// <summary>
    /// Ends the event state. While the player is waiting to arrive at an island, it also schedules
    /// the appellation popup one second later.
    /// </summary>
    public void eventEnd() {
        jUserDefine.isPlayingEvent = false;

        if( jUserDefine.isWatingArriveIsland ) {
            appellationManager.Invoke( "showAppellation", 1f );
        }
    }



    /// <summary>
    /// Self-rescheduling loop; the int overload of Random.Range excludes its upper bound, so the
    /// next wave sound comes 10 to 29 whole seconds later.
    /// </summary>
    private void playWaveSound() {
        jAudioManager.inst.playSfx( "wave" );
        Invoke( "playWaveSound", UnityEngine.Random.Range(10,30) );
    }



    private void showSeaEvent_Rand() {
        showSeaEvent();
    }

    /// <summary>
    /// Rolls one sea event. A nonzero eventValue replaces the random roll, so a roll of 0 can only
    /// come from the random path.
    /// </summary>
    private void showSeaEvent( int eventValue = 0 ) {
        // With events disabled, this returns before rescheduling, so the automatic rolls stop
        // until initGame schedules them again.
        if( !jUserDefine.isUsableEvent ) {
            return;
        }

        Debug.Log( "================" );
        Debug.Log( "Show Event" );

        // The next roll is scheduled before the running-event check, so a busy event only skips
        // this roll and does not stop the cycle.
        if( IsInvoking("showSeaEvent_Rand") ) {
            CancelInvoke( "showSeaEvent_Rand" );
        }
        Invoke( "showSeaEvent_Rand", 60f );

        if( jUserDefine.isPlayingEvent ) {
            Debug.Log( "but IsEventIng" );
            return;
        }


        int _rand = 999;
        if( eventValue == 0 ) {
            _rand = UnityEngine.Random.Range( 0, 1000 );
        } else {
            _rand = eventValue;
        }


        // Half of ghost shop item 6, using integer division (a value of 25 gives 12), read as a
        // percentage boost to the sea monster chance.
        int value_ghostItem = jUserData.inst.getGhostShopItemValue( 6 ) / 2  ;      //바다괴물 보상 증가
        Debug.Log( "바다괴물 보상 : " + value_ghostItem + "%증가" );

        // The base band of 55 per 1000 is scaled by the boost and truncated: a boost of 10 gives
        // 55 * 110 / 100 = 60.5, so 60.
        int _seaMonsterProb = (int)(55f * (100 + value_ghostItem) / 100f);


        // Bands on a roll from 0 to 999: pirate ship 0-14, mystery island 15-59, disaster 60-104,
        // and sea monster from 105 up to 104 plus the scaled chance. With too little gold for
        // gambling, a pirate roll produces nothing at all.
        if( _rand < 15 ) {      //15/1000
            if( jUserData.inst.getGold() < jUserData.Gamble_Input_Min ) {
                return;
            }

            eventPlay();
            pirateShipManager.showPirateShip();
        } else if( _rand < 15 + 45 ) {         //45/1000
            eventPlay();
            showMysteryIsland();
        } else if( _rand < 15 + 45 + 45 ) {        //45/1000
            eventPlay();
            showNaturalDisaster();
        } else if( _rand < 15 + 45 + 45 + _seaMonsterProb ) {
            eventPlay();
            showSeaMonster();
        } else {
            Debug.Log( "No Event" );
        }
        Debug.Log( "================" );
    }



    private void showGoldTurtle_Rand() {
        showGoldTurtle();
    }

    /// <summary>
    /// Rolls from 0 to 499 for the gold turtle or a special fisherman, rescheduling itself every 60
    /// seconds like showSeaEvent. A nonzero _rand replaces the roll.
    /// </summary>
    public void showGoldTurtle( int _rand = 0 ) {
        if( !jUserDefine.isUsableEvent ) {
            return;
        }

        Debug.Log( "================" );

        if( IsInvoking("showGoldTurtle_Rand") ) {
            CancelInvoke( "showGoldTurtle_Rand" );
        }
        Invoke( "showGoldTurtle_Rand", 60f );

        if( jUserDefine.isPlayingEvent ) {
            Debug.Log( "but IsEventIng" );
            return;
        }



        int rand_ = UnityEngine.Random.Range( 0, 500 );
        if( _rand != 0 ) {
            rand_ = _rand;
        }


        // Ghost shop item 2 moves both band edges up by the same amount: with value 10 the turtle
        // covers 0-109 and the special fisherman covers 110-137, so the fisherman band always
        // stays 28 wide.
        int value_ghostItem = jUserData.inst.getGhostShopItemValue( 2 );      //황금 거북 레이더
        Debug.Log( "황금 거북 레이더 : " + value_ghostItem + "%증가" );

        

        if( rand_ < 100 + value_ghostItem ) {
            object_Button_GoldTurtle.SetActive( true );
            object_Button_GoldTurtle.GetComponent<Animation>().Play();

            jAudioManager.inst.playSfx( "turtle" );
            Debug.Log( "Show GoldTurtle" );
        } else if( rand_ < 128 + value_ghostItem ) {
            // Same first-unpurchased search as refreshPremiumBox; once every fisherman is bought,
            // the roll ends with nothing shown.
            int index_ = 0;
            bool[] isPurchased = jUserData.inst.getSpecialFisherman_All();
            for( int i=0; i<jUserData.SpecialFisherMan_Count; ++i ) {
                if( !isPurchased[i] ) {
                    index_ = i + 1;
                    break;
                }
            }

            if( index_ == 0 ) {
                return;
            }


            // Shows only the character matching that 1-based number, at array slot number minus
            // one. Its fishing starts 3 seconds later through Invoke on the jFisherMan component.
            for( int i=0; i<object_SpecialCharacter.Length; ++i ) {
                if( index_ == i + 1 ) {
                    object_SpecialCharacter[i].SetActive( true );
                    object_SpecialCharacter[i].GetComponent<jFisherMan>().Invoke( "startFishing", 3f );
                } else {
                    object_SpecialCharacter[i].SetActive( false );
                }
            }

            object_Button_SpecialCharacter.SetActive( true );
            object_Button_SpecialCharacter.GetComponent<Animation>().Play();

            jAudioManager.inst.playSfx( "turtle" );
            Debug.Log( "Show SpecialCharacter" );
        }

        Debug.Log( "================" );
    }



    #endregion




    #region - - - - - - 새로고침 관련 - - - - - -

    /// <summary>
    /// The three currency labels use the "N0" format, so 1234567 is shown with group separators and
    /// no decimals.
    /// </summary>
    public void refreshData_Gold() {
        long gold_ = jUserData.inst.getGold();
        label_Gold.text = gold_.ToString( "N0" );
    }
    public void refreshData_Jewel() {
        int jewel_ = jUserData.inst.getJewel();
        label_Jewel.text = jewel_.ToString( "N0" );
    }
    public void refreshData_Lottery() {
        int lottery_ = jUserData.inst.getLottery();
        label_Lottery.text = lottery_.ToString( "N0" );

        // Keeps the count on the open lottery panel in step with the main label.
        if( lotteryManager.isActive ) {
            lotteryManager.label_LotteryCount.text = jUserData.inst.getLottery().ToString();    
        }
    }





    /// <summary>
    /// Quest buttons unlock with boat level: below 5 only quest 1 shows, at 5 and 6 quest 2 is
    /// added, and from 7 all three show. The left button moves up 64 units for each hidden quest
    /// button (128, 64, 0).
    /// </summary>
    public void refreshQuestButton() {
        if( jUserData.inst.getFishBoatLevel() < 5 ) {
            object_Button_Quest2.SetActive( false );
            object_Button_Quest3.SetActive( false );
            object_Button_Left.transform.localPosition = new Vector3( 0f, 128f );
        } else if( jUserData.inst.getFishBoatLevel() < 7 ) {
            object_Button_Quest2.SetActive( true );
            object_Button_Quest3.SetActive( false );
            object_Button_Left.transform.localPosition = new Vector3( 0f, 64f );
        } else {
            object_Button_Quest2.SetActive( true );
            object_Button_Quest3.SetActive( true );
            object_Button_Left.transform.localPosition = Vector3.zero;
        }
    }



    public void refreshFishBowl() {
        if( jUserData.inst.isShownFishBowl() ) {
            object_Button_FishBowl.SetActive( true );
            object_Blind_FishBowl.SetActive( false );
        } else {
            object_Button_FishBowl.SetActive( false );
            object_Blind_FishBowl.SetActive( true );
        }

        // Refreshes the fish bowl mark after the button's visibility has been decided.
        fishBowlManager.checkFishBowlMark();
    }








    /// <summary>
    /// Rebuilds the boat model only when it changed. Models are named "FishBoat_" plus a two-digit
    /// level, so boat 3 is "FishBoat_03", and the same string is both the resource path and the
    /// child name.
    /// </summary>
    public void refreshFishBoat() {
        int level_fishboat = jUserData.inst.getUsedFishBoat();


        if( object_FishBoat.transform.childCount > 0 ) {
            // Only the first child is compared. On a match the method returns early, so the boat
            // speed below is not recalculated on that path.
            if( object_FishBoat.transform.GetChild(0).name == ("FishBoat_" + level_fishboat.ToString("00")) ) {
                return;
            } else {
                // Destroying by index works because Destroy is deferred, so childCount does not
                // shrink while the loop runs.
                for( int i=0; i<object_FishBoat.transform.childCount; ++i ) {
                    Destroy( object_FishBoat.transform.GetChild(i).gameObject );
                }
            }
        }



        GameObject obj_fishBoat = Instantiate( Resources.Load<GameObject>( "FishBoat/FishBoat_" + level_fishboat.ToString("00") ) );
        // Instantiate adds "(Clone)" to the name, so the name is reset here to make the
        // early-return check match on the next call.
        obj_fishBoat.name = "FishBoat_" + level_fishboat.ToString("00");
        obj_fishBoat.transform.parent = object_FishBoat.transform;
        obj_fishBoat.transform.localScale = Vector3.one;
        obj_fishBoat.transform.localPosition = Vector3.zero;
        obj_fishBoat.transform.localRotation = Quaternion.identity;

        // The model follows getUsedFishBoat, while the speed comes from getFishBoatLevel through
        // the 0-based upgrade table.
        List<UpgradeData> upgradeData_FishBoat = jUpgradeDataManager.getUpgradeData_FishBoat();
        jUserData.inst.setFishBoatSpeed( upgradeData_FishBoat[jUserData.inst.getFishBoatLevel()-1].boatSpeed );
    }




    /// <summary>
    /// initGame passes false so that fishing starts only after the intro and outside the tutorial.
    /// </summary>
    public void refreshFisherMan( bool withFishing = true ) {
        fisherManManager.refreshFisherMan();

        if( withFishing ) {
            fisherManManager.startFishing();
        }
    }



    public void refreshManagementData() {
        List<UpgradeData> upgradeData_Fishery = jUpgradeDataManager.getUpgradeData_Fishery();
        int level_Fishery = jUserData.inst.getFisheryLevel();
        // The maximum catch count is parsed from the upgrade row's desc text; int.Parse throws if
        // that text is not a plain integer.
        jUserData.inst.setMaxCatchCount( int.Parse( upgradeData_Fishery[level_Fishery-1].desc ) );
        // The fishery sprite number is 0-based (level 1 uses "fishery0"), while the engine and
        // fisherman sprites use the level itself.
        sprite_Fishery.spriteName = "fishery" + (level_Fishery-1);
        label_FisheryLevel.text = "Lv." + level_Fishery;




        int level_FishBoat = jUserData.inst.getFishBoatLevel();
        int speed_fishBoat = jUserData.inst.getFishBoatSpeed();
        sprite_FishBoat.spriteName = "sh3_engine" + (level_FishBoat);
        label_FishBoatLevel.text = "Lv." + level_FishBoat;
        label_FishBoatSpeed.text = speed_fishBoat.ToString( "N0" ) + "km";



        
        int level_FisherMan = jUserData.inst.getFisherManLevel();
        sprite_Fishing.spriteName = "fs_man" + level_FisherMan;
        label_FishingLevel.text = "Lv." + level_FisherMan;
        if( jUIManager.inst.isJapanese() ) {
            // The displayed crew count is capped at 8, so level 10 still shows 8 men.
            if( level_FisherMan > 8 ) {
                label_FishingCount.text = "8人";
            } else {
                label_FishingCount.text = level_FisherMan + "人";
            }
        } else {
            if( level_FisherMan > 8 ) {
                label_FishingCount.text = "8 men";
            } else {
                label_FishingCount.text = level_FisherMan + " men";
            }
        }
    }

    /// <summary>
    /// Shows how full the fishery is. Item 4 in use triples the capacity, so 150 of 200 shows 75%,
    /// or 25% with the item. The value is capped at 100 and truncated, not rounded.
    /// </summary>
    public void refreshFisheryPercent() {
        int presentValue = jUserData.inst.getCatchCount();
        int totalValue = jUserData.inst.getMaxCatchCount();

        if( jMainManager.inst.itemBagManager.isUsingItem( 4 ) ) {
            totalValue *= 3;
        }


        float percent = Mathf.Min( 100, (float)(presentValue*100)/totalValue );
        label_FisheryPercent.text = (int)percent + "%";
        jQuestManager.inst.refreshQuestMark();
    }

    
    private void refreshPotion() {
        foreach( jPosion p in itemBagManager.potions_Icon ) {
            p.checkPosion();
        }
    }

    #endregion



    #region - - - - - - Data - - - - - -


    /// <summary>
    /// The getters fall back to jFishAndMaterialData when the cache is still empty, so they work
    /// before Start has run.
    /// </summary>
    public List<FisheryItemData> getFishData() {
        if( Data_Fish == null ) {
            Data_Fish = jFishAndMaterialData.inst.getFishData();
        }
        return Data_Fish;
    }

    public List<FisheryItemData> getMaterialData() {
        if( Data_Material == null ) {
            Data_Material = jFishAndMaterialData.inst.getMaterialData();
        }
        return Data_Material;
    }

    /// <summary>
    /// Takes a 1-based index; 0 or a value past the list size throws an
    /// ArgumentOutOfRangeException.
    /// </summary>
    public FisheryItemData getMaterialData_Unit( int index ) {
        if( Data_Material == null ) {
            Data_Material = jFishAndMaterialData.inst.getMaterialData();
        }
        return Data_Material[index-1];
    }

    #endregion



    #region - - - - - - GUI - - - - - -

    void OnGUI() {
    }

    #endregion








    #region - - - - - - 쉐도우 - - - - - -


    public void showShadowBox() {
        object_ShadowBox.SetActive( true );
    }
    public void hideShadowBox() {
        object_ShadowBox.SetActive( false );
    }

    #endregion


    #region - - - - - - 버튼 동작 - - - - - -

    /// <summary>
    /// While the tutorial is on step 3, this button clears the step and opens the fishery even
    /// though the menu is still locked.
    /// </summary>
    public void clickedButton_Fishery() {
        if( jTutorialManager.inst.isTutorial && jTutorialManager.inst.stepIndex == 3 ) {
            jTutorialManager.inst.step3_clear();

            jAudioManager.inst.playSfx( "button" );
            popupMenuManager.showFishery();
        }

        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        popupMenuManager.showFishery();
    }

    public void clickedButton_FishBoat() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        popupMenuManager.showFishBoat();
    }

    public void clickedButton_Fishing() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        popupMenuManager.showFishing();
    }

    public void clickedButton_Gold() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jEventManager.inst.showEvent( 5 );
    }

    public void clickedButton_Encyclopedia() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jCommonManager.inst.showEncyclopedia();
    }

    public void clickedButton_Jewel() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jEventManager.inst.showEvent( 6 );
    }
    

    public void clickedButton_Fishbowl() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        fishBowlManager.showFishBowl();
    }

    public void clickedButton_GhostShop() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        ghostShopManager.showGhostShop();
    }

    public void clickedButton_Back() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );


        // Opens the back-button popup only when it is not already showing, so repeated presses do
        // not stack it.
        if( !jMainManager.inst.backButtonPopupManager.isActive ) {
            jMainManager.inst.backButtonPopupManager.showReview();
        }
    }

    public void clickedButton_Quest1() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jQuestManager.inst.showQuest( 1 );
    }
    public void clickedButton_Quest2() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jQuestManager.inst.showQuest( 2 );
    }
    public void clickedButton_Quest3() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jQuestManager.inst.showQuest( 3 );
    }

    public void clickedButton_Achievement() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );

        // Login types other than Type_GPG open the in-game achievement table.
        jParseManager.LoginType loginType = jParseManager.inst.getLoginType();
        if( loginType == jParseManager.LoginType.Type_GPG ) {

        } else {
            jAchievementManager.inst.showAchievementTable();
        }
    }
    private void OnGameCenterAuth( ISN_Result res ) {
        GameCenterManager.OnAuthFinished -= OnGameCenterAuth;
        GameCenterManager.ShowAchievements();
    }

    public void clickedButton_Collection() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        puzzleManager.showPuzzle();
    }

    /// <summary>
    /// Reads the button index from the last character of its name, so "Skill3" gives 3. A name
    /// ending in a non-digit makes int.Parse throw. The index is only logged before the button
    /// animation plays.
    /// </summary>
    public void clickedButton_Skill( GameObject button ) {
        int index_ = int.Parse( button.name.Substring( button.name.Length - 1, 1 ) );
        Debug.Log( "button index : " + index_ );

        button.GetComponent<Animation>().Play();

        jAudioManager.inst.playSfx( "button" );
    }


    public void clickedButton_Premium() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jEventManager.inst.showEvent( 1 );
    }

    public void clickedButton_ItemBag() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        itemBagManager.showItemBag();
    }

    public void clickedButton_ItemShop() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        jEventManager.inst.showEvent( 3 );
    }

    public void clickedButton_Map() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        popupMenuManager.showMap();
    }

    public void clickedButton_MatTransformer() {
        // Tutorial step 11 opens the material transformer in the same way step 3 opens the
        // fishery.
        if( jTutorialManager.inst.isTutorial && jTutorialManager.inst.stepIndex == 11 ) {
            jTutorialManager.inst.step11_clear();

            jAudioManager.inst.playSfx( "button" );
            popupMenuManager.showMatTransformer();
        }


        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        popupMenuManager.showMatTransformer();
    }

    public void clickedButton_LotteryTicket() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        lotteryManager.showLottery();
    }


    /// <summary>
    /// Hides the turtle button before spawning fever time, so it can be claimed only once per
    /// appearance.
    /// </summary>
    public void clickedButton_GoldTurtle() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        object_Button_GoldTurtle.SetActive( false );

        startFeverTime();
    }

    public void clickedButton_SpecialChar() {
        if( !enableMenuButton ) {
            return;
        }

        jAudioManager.inst.playSfx( "button" );
        object_Button_SpecialCharacter.SetActive( false );

        jEventManager.inst.showEvent( 2 );
    }








    /// <summary>
    /// Used by showArriveIsland and undone by showLeaveIsland.
    /// </summary>
    public void hideAllButtons() {
        object_Buttons_Side.SetActive( false );
        object_Buttons_Top.SetActive( false );
    }

    public void showAllButtons() {
        object_Buttons_Side.SetActive( true );
        object_Buttons_Top.SetActive( true );
    }




    /// <summary>
    /// Moves the money group right by 68 units and hides the other top buttons; hideMoneyButton and
    /// initGame restore the default layout.
    /// </summary>
    public void showMoneyButton() {
        object_Buttons_Top_Money.transform.localPosition = new Vector3( 68, 0 );
        object_Buttons_Top_Others.SetActive( false );
        object_Buttons_Top_Money_Bg.SetActive( true );
    }
    public void hideMoneyButton() {
        object_Buttons_Top_Money.transform.localPosition = Vector3.zero;
        object_Buttons_Top_Others.SetActive( true );
        object_Buttons_Top_Money_Bg.SetActive( false );
    }

    public void hideSideButtons() {
        object_Buttons_Side.SetActive( false );
    }

    public void showSideButtons() {
        object_Buttons_Side.SetActive( true );
    }

    public void setMenuButtonEnable( bool enable_ ) {
        enableMenuButton = enable_;
    }

    #endregion




    #region - - - - - - 어니메이션 - - - - - -


    /// <summary>
    /// Skips when the bounce is already playing, so repeated calls neither restart the animation
    /// nor stack the full-fishery popup.
    /// </summary>
    public void playFisheryBounceAnimation( bool withMent = true ) {
        if( !object_Button_Fishery.GetComponent<Animation>().isPlaying ) {
            object_Button_Fishery.GetComponent<Animation>().Play();

            if( withMent ) {
                if( jUIManager.inst.isJapanese() ) {
                    jMainManager.inst.dripPopupManager.showDripPopup( "生け簀がいっぱいです。\n生け簀を空にするか、アップグレードしてください。", jDripPopupManager.FaceType.FaceType_Angry, jDripPopupManager.DurationType.DurationType_Short );
                } else {
                    jMainManager.inst.dripPopupManager.showDripPopup( "Your fishery is full.\nYou need to free up or upgrade your fishery.", jDripPopupManager.FaceType.FaceType_Angry, jDripPopupManager.DurationType.DurationType_Short );
                }
            }
        }
    }

    public void playFishBowlBounceAnimation() {
        if( !object_Button_FishBowl.activeSelf ) {
            return;
        }

        object_Button_FishBowl.GetComponent<Animation>().Play();
    }


    /// <summary>
    /// Raises the fish bowl button from depth 116 to 516 and its mark from 117 to 517, so they draw
    /// above the sea monster layer with the mark still one step above the button. The hide method
    /// restores 116 and 117.
    /// </summary>
    public void showFishBowl_ForSeaMonster() {
        if( !object_Button_FishBowl.activeSelf ) {
            return;
        }

        object_Button_FishBowl.GetComponent<UISprite>().depth = 516;
        object_FishBowl_BerryMark.GetComponent<UISprite>().depth = 517;
    }

    public void hideFishBowl_ForSeaMonster() {
        if( !object_Button_FishBowl.activeSelf ) {
            return;
        }

        object_Button_FishBowl.GetComponent<UISprite>().depth = 116;
        object_FishBowl_BerryMark.GetComponent<UISprite>().depth = 117;
    }


    #region - - - - - - 무인도 이벤트 - - - - - -

    /// <summary>
    /// Arrival scene: the island number shown is level minus one. The event state and the hidden
    /// buttons stay in place until showLeaveIsland runs.
    /// </summary>
    public IEnumerator showArriveIsland() {
        jAudioManager.inst.playSfx( "island" );

        eventPlay();

        hideAllButtons();
        object_Island.SetActive( true );
        if( jUIManager.inst.isJapanese() ) {
            label_IslandName.text = (jUserData.inst.getLevel()-1).ToString() + "番目の島";
        } else {
            label_IslandName.text = "Island #" + (jUserData.inst.getLevel()-1).ToString();
        }

        object_ShipBase.GetComponent<Animation>().Play( "ArriveIsland" );

        // The shake starts 1.4 seconds into the ArriveIsland clip, with a strength of 0.5, against
        // 2.4 in playCameraShake.
        yield return new WaitForSeconds( 1.4f );

        camShake.enabled = true;
        camShake.shake = 0.5f;
    }


    public void showLeaveIsland() {
        // The waiting flag is cleared before eventEnd, so eventEnd does not schedule the
        // appellation popup again.
        jUserDefine.isWatingArriveIsland = false;
        eventEnd();

        object_Island.SetActive( false );
        // Resets the ship parent's scale, which the arrival sequence may have changed.
        object_ShipBase.transform.Find( "Object_ShipParent" ).localScale = Vector3.one;
        showAllButtons();
    }

    #endregion






    #region - - - - - - 앱 죽료 - - - - - -

    /// <summary>
    /// Saves fish, achievement counts and materials when the app pauses, and reloads fish and
    /// materials when it resumes, so the in-memory data matches storage.
    /// </summary>
    void OnApplicationPause( bool pause ) {
        if( pause ) {
            jUserData_Fish.saveFish();
            jAchievementManager.inst.saveAchievementCount();
            jUserData_Material.saveMaterial();
        } else {
            jUserData_Fish.loadFish();
            jUserData_Material.loadMaterial();
        }
    }
    /// <summary>
    /// Saves fish and materials whenever this component is disabled, which includes when the object
    /// is destroyed.
    /// </summary>
    void OnDisable() {
        jUserData_Fish.saveFish();
        jUserData_Material.saveMaterial();
    }

    #endregion




    #region - - - - - - 카메라 쉐이크 - - - - - -

    public CameraShake camShake;

    public void playCameraShake() {
        camShake.enabled = true;
        camShake.shake = 2.4f;
    }

    public void stopCameraShake() {
        camShake.enabled = false;
    }

    #endregion




    #region - - - - - - 피버타임 - - - - - -


    /// <summary>
    /// Each event spawner follows the same pattern: load the prefab from Resources, parent it under
    /// transform_EventParent, reset its local scale and position, then start it through its own
    /// manager component.
    /// </summary>
    public void startFeverTime() {
        GameObject obj_Pre = Resources.Load<GameObject>( "MainScene/Object_FeverTime" );

        GameObject obj_Box = Instantiate( obj_Pre );
        // SetParent keeps world position by default, so the local scale and position are reset
        // right after it.
        obj_Box.transform.SetParent( transform_EventParent );
        obj_Box.transform.localScale = Vector3.one;
        obj_Box.transform.localPosition = Vector3.zero;

        obj_Box.GetComponent<jFeverTimeManager>().startFeverTime();
    }



    #endregion






    #region - - - - - - 바다괴물 - - - - - -

    public void showSeaMonster() {
        GameObject obj_Pre = Resources.Load<GameObject>( "MainScene/Object_SeaMonster" );

        GameObject obj_Box = Instantiate( obj_Pre );
        obj_Box.transform.SetParent( transform_EventParent );
        obj_Box.transform.localScale = Vector3.one;
        obj_Box.transform.localPosition = Vector3.zero;

        obj_Box.GetComponent<jSeaMonsterManager>().showSeaMonster();
    }

    #endregion





    #region - - - - - - 미지의 섬 - - - - - -

    public void showMysteryIsland() {
        GameObject obj_Pre = Resources.Load<GameObject>( "MainScene/Object_MysteryIsland" );

        GameObject obj_Box = Instantiate( obj_Pre );
        obj_Box.transform.SetParent( transform_EventParent );
        obj_Box.transform.localScale = Vector3.one;
        obj_Box.transform.localPosition = Vector3.zero;

        obj_Box.GetComponent<jMysteryIslandManager>().showMysteryIsland();
    }

    #endregion




    #region - - - - - - 재난 - - - - - -

    public void showNaturalDisaster() {
        GameObject obj_Pre = Resources.Load<GameObject>( "MainScene/Object_Disaster" );

        GameObject obj_Box = Instantiate( obj_Pre );
        obj_Box.transform.SetParent( transform_EventParent );
        obj_Box.transform.localScale = Vector3.one;
        obj_Box.transform.localPosition = Vector3.zero;

        obj_Box.GetComponent<jNaturalDisasterManager>().showNaturalDisaster();
    }

    #endregion




    #region - - - - - - 보물상자 - - - - - -

    /// <summary>
    /// Both defaults are passed on to jTreasureManager unchanged, so a call without arguments opens
    /// the TreasureBox mode with index 0.
    /// </summary>
    public void showTreasure( jTreasureManager.TreasureMode mode = jTreasureManager.TreasureMode.TreasureMode_TreasureBox, int index = 0 ) {
        GameObject obj_Pre = Resources.Load<GameObject>( "MainScene/Object_Treasure" );

        GameObject obj_Box = Instantiate( obj_Pre );
        obj_Box.transform.SetParent( transform_EventParent );
        obj_Box.transform.localScale = Vector3.one;
        obj_Box.transform.localPosition = Vector3.zero;

        obj_Box.GetComponent<jTreasureManager>().showTreasure( mode, index );
    }


    #endregion




    #region - - - - - - Tuna Auction - - - - - -

    public void showTunaAuction() {
        GameObject obj_Pre = Resources.Load<GameObject>( "MainScene/Object_Tuna" );

        GameObject obj_Box = Instantiate( obj_Pre );
        obj_Box.transform.SetParent( transform_EventParent );
        obj_Box.transform.localScale = Vector3.one;
        obj_Box.transform.localPosition = Vector3.zero;

        obj_Box.GetComponent<jTunaAuctionManager>().showTunaAuction();
    }

    #endregion

    #endregion
}
