/*
 * Runs the ghost-ship shop dialogue, where the player either sells the boat for black pearls,
 * which resets the game, or buys upgrades for shop items. The sale path steps through three
 * dialogue pages and checks the boat level. It then prices the boat from a per-level table plus a
 * percentage bonus and passes the amount to the main manager's resetGame coroutine, doubled if the
 * player pays a jewel fee. The purchase path opens a list: tapping an item sets currentIndex, and
 * refreshDetail loads that item's rows into currentItemData. clickedButton_Purchase reads both
 * fields, so refreshDetail must have run for the same item first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class jGhostShopManager : MonoBehaviour {

	public GameObject object_GhostShop;

	// 상단 흑진주 카운트
	public UILabel label_BlackPearlCount;

	// 아이템 목록
	public GameObject object_List;
	// 아이템
	public jGhostShopItem[] items;

	// 아이템 상세
	public GameObject object_Detail;
	public UISprite sprite_Item;
	public GameObject object_MoneyBox;
	public UISprite sprite_Money;
	public UILabel label_Name;
	public UILabel label_Desc1;
	public UILabel label_Desc2;
	public UILabel label_Price;

	// 현재 구매하려는 아이템
	private int currentIndex;
	/// <summary>
	/// Rows for the item being viewed, one per level; refreshDetail reloads them, and they are
	/// indexed by the item's current level.
	/// </summary>
	private List<GhostShopItemData> currentItemData;
	
	// 현재 아이템 데이터 가져오기
	private List<GhostShopItemData> getGhostShopItemData(int type){
		// Each item type has its own data file, read again on every call with no caching.
		return XmlParser.Read<GhostShopItemData>(jUserDefine.localeCode + "/GhostShopItemData/GhostShopItemData" + type, false, false);
	}
	
	// 성장판 판매 금액 (레벨에 따른)
	private int getGhostShopSaleValue(int level){
		// Reads the whole table on each call and returns the value of the first row whose level
		// matches; if no row matches, the result is 0.
		List<GhostShopSaleData> datas = XmlParser.Read<GhostShopSaleData>(jUserDefine.localeCode + "/GhostShopItemData/GhostShopSaleData", false, false);
		
		int nReturn = 0;
		foreach(GhostShopSaleData data in datas){
			if(data.level == level){
				nReturn = data.value;
				break;
			}
		}
		
		return nReturn;
	}

	// 고스트샵 끄기
	public void hideGhostShop(object obj){
		
		object_GhostShop.SetActive(false);
		object_List.SetActive(false);
		object_Detail.SetActive(false);
		
		jDialogueManager.inst.hideDialogue();
		jMainManager.inst.showAllButtons();
		
		jMainManager.inst.eventEnd();
		
		// 음악
		jAudioManager.inst.playBgm("Main");
	}
	
	// 고스트샵 켜기
	public void showGhostShop(){
		
		// 음악
		jAudioManager.inst.playBgm("GhostShop");
		// Marks an event as running; hideGhostShop ends it with eventEnd.
		jMainManager.inst.eventPlay();
		
		refreshBlackPearlCount();
		refreshItems();
		
		jMainManager.inst.hideAllButtons();
		
		object_GhostShop.SetActive(true);
		// Only the dialogue shows at first; the list and detail panels open from the buy path.
		object_List.SetActive(false);
		object_Detail.SetActive(false);
		
		// 첫번째 멘트
		if(jUIManager.inst.isJapanese()){
			jDialogueManager.inst.showDialogue(string.Empty, "俺は海の幽霊船のイカ船長だ。\n神秘の装備を買いに来たのかい？\nそれとも航海中の漁船を売りに来たのかい？", true);
			jDialogueManager.inst.showButton1("売りに来た", Color.green, clickedButton_ForSale);
			jDialogueManager.inst.showButton2("買いに来た", Color.yellow, clickedButton_ForPurchase);
		}
		else{
			jDialogueManager.inst.showDialogue(string.Empty, "I am the Squid Captain of the Ghost Ship.\nHave you come to get the Mystic Equipment?\nOr have you come to sell a boat in voyage?", true);
			jDialogueManager.inst.showButton1("Came to sell", Color.green, clickedButton_ForSale);
			jDialogueManager.inst.showButton2("Came to buy", Color.yellow, clickedButton_ForPurchase);
		}
		jDialogueManager.inst.hideNameBox();
		jDialogueManager.inst.showMainCharacter_Supporter("Character_Captain", 0f, 0f, string.Empty);
		jDialogueManager.inst.hideSideCharacter();
	}

	public void clickedButton_Close(){
		jAudioManager.inst.playSfx("button");
		hideGhostShop(string.Empty);
	}
	
	// 판매하기
	private void clickedButton_ForSale(object obj){
		if(jUIManager.inst.isJapanese()){
			jDialogueManager.inst.showDialogue(string.Empty, "漁船を私に譲れば大漁師、ペット、黒真珠、宝石、ポｰションなどを除く\nすべてのデｰタが初期化される代わりに、\n神秘的な力を持った黒真珠をあげよう….", true);
		}
		else{
			jDialogueManager.inst.showDialogue(string.Empty, "If you hand over your boat, instead of having all your data other than \nGreat Fishers, pets, black pearls, jewels, and medicines, being reset, \nI will give you a black pearl that holds mystic power.", true);
		}
		jDialogueManager.inst.hideNameBox();
		jDialogueManager.inst.showGhostShopTable();
		// Each sale page chains to the next through the Next button callback.
		jDialogueManager.inst.showButton_Next(clickedButton_ForSale2, 0.1f);
		jDialogueManager.inst.showMainCharacter_Supporter("Character_Captain", 0f, 0f, string.Empty);
		jDialogueManager.inst.hideSideCharacter();
	}
	
	// 판매하기2
	private void clickedButton_ForSale2(object obj){
		
		if(jUIManager.inst.isJapanese()){
			jDialogueManager.inst.showDialogue(string.Empty, "黒真珠を活用すれば最初からまた始めたとしても漁師王になる確率がより高くなると言えるだろう..。\n初期化されても伝説の漁師は初期化されないから心配しないでいいからな！", true);	
		}
		else{
			jDialogueManager.inst.showDialogue(string.Empty, "If you use the black pearl, your chances of becoming a Fishing King again are higher even if you start again from the beginning. ", true);	
		}
		jDialogueManager.inst.hideNameBox();
		jDialogueManager.inst.showButton_Next(clickedButton_ForSale3, 0.1f);
		jDialogueManager.inst.showMainCharacter_Supporter("Character_Captain", 0f, 0f, string.Empty);
		jDialogueManager.inst.hideSideCharacter();
	}
	
	// 판매하기3
	private void clickedButton_ForSale3(object obj){
		
		// 보트8렙 미만이면
		if(jUserData.inst.getFishBoatLevel() < 8){
			
			// Boats below level 8 get only a Back button that closes the shop; no sale is offered.
			if(jUIManager.inst.isJapanese()){
				jDialogueManager.inst.showDialogue(string.Empty, "う-ん..その程度の漁船を購入するのはちょっと困るな..\n少なくとも[ff0000]レベル８[-]くらいでないと..\nもう少しパワ-アップしてからまた来なさい...", true);
				jDialogueManager.inst.showButton2("帰る", Color.white, hideGhostShop);
			}
			else{
				jDialogueManager.inst.showDialogue(string.Empty, "Hmm.. I don't want to buy a boat like that.\nIt needs to be at least [ff0000]Lv.8[-].\nCome back when you're stronger.", true);	
				jDialogueManager.inst.showButton2("Back", Color.white, hideGhostShop);
			}
		}
		else{
			// The price comes from the sale table for the boat level; a level missing from the
			// table prices the boat at 0.
			int sale_money = getGhostShopSaleValue(jUserData.inst.getFishBoatLevel());
			
			// 고스트샵 흑진주 획득량 증가
			int blackBonus = jUserData.inst.getGhostShopItemValue(13);
			// Item 13's value is a percentage bonus, computed in float and truncated: 200 pearls
			// with bonus 15 gives 230, and 7 with bonus 15 gives 8.05, which becomes 8.
			sale_money = (int)(sale_money * (100 + blackBonus) / 100f);
			
			if(jUIManager.inst.isJapanese()){
				jDialogueManager.inst.showDialogue(string.Empty, "う-ん..一生懸命に釣ったみたいだな..このくらいの漁船なら..\n黒真珠を" + sale_money.ToString("N0") + "個上げようと思うが、\nどうだ？", true);
				jDialogueManager.inst.showButton1("販売する", Color.green, clickedButton_Sale_Success);
				jDialogueManager.inst.showButton2("帰る", Color.white, hideGhostShop);
			}
			else{
				jDialogueManager.inst.showDialogue(string.Empty, "Hmm.. You really went all out fishing, huh?\nFor a boat like this.. I'll give you \n" + sale_money.ToString("N0") + " black pearls. Deal?", true);
				jDialogueManager.inst.showButton1("Sell", Color.green, clickedButton_Sale_Success);
				jDialogueManager.inst.showButton2("Don't sell", Color.white, hideGhostShop);
			}
			
			// The doubled-sale button appears alongside the two normal choices.
			jDialogueManager.inst.showButton_GhostShop(clickedButton_Sale_Double);
		}

		jDialogueManager.inst.hideNameBox();
		jDialogueManager.inst.showMainCharacter_Supporter("Character_Captain", 0f, 0f, string.Empty);
		jDialogueManager.inst.hideSideCharacter();
	}


	// 판매하기 - 흑진주 두배 버튼
	private void clickedButton_Sale_Double(object obj){

		// The jewel fee is checked and spent before pricing; without enough jewels, only the lack
		// sound plays.
		if(jUserData.inst.getJewel() < jUserData.Reset_Double_Jewel) {
			jAudioManager.inst.playSfx("lack");
			return;
		}
	
		jUserData.inst.addJewel (jUserData.Reset_Double_Jewel * -1, true);
		FenrivikStats.sendRetention("흑진주 두배 환생");

		// 얼마인지	
		int sale_money = getGhostShopSaleValue(jUserData.inst.getFishBoatLevel());
		
		// 고스트샵 흑진주 획득량 증가
		int blackBonus = jUserData.inst.getGhostShopItemValue(13);
		Debug.Log("흑진주 보상 : " + blackBonus + "%증가");
		// Same price as a normal sale, then doubled below, e.g. 230 becomes 460.
		sale_money = (int)(sale_money * (100 + blackBonus) / 100f);
		
		// 지금 흑진주 2배
		sale_money *= 2; 

		// 오브젝트 다끄기
		object_GhostShop.SetActive(false);
		object_List.SetActive(false);
		object_Detail.SetActive(false);
		jDialogueManager.inst.hideDialogue();
		
		// After the shop panels and dialogue are hidden, the reset coroutine starts by name with
		// the pearl amount as its argument.
		jMainManager.inst.StartCoroutine("resetGame", sale_money);
	}
	
	// 판매성공
	private void clickedButton_Sale_Success(object obj){

		// 얼마인지	
		int sale_money = getGhostShopSaleValue(jUserData.inst.getFishBoatLevel());
		
		// 고스트샵 흑진주 획득량 증가
		int blackBonus = jUserData.inst.getGhostShopItemValue(13);
		Debug.Log("흑진주 보상 : " + blackBonus + "%증가");
		sale_money = (int)(sale_money * (100 + blackBonus) / 100f);

		object_GhostShop.SetActive(false);
		object_List.SetActive(false);
		object_Detail.SetActive(false);
		jDialogueManager.inst.hideDialogue();
		
		// Same reset hand-off as the doubled sale, with the undoubled amount and no jewel fee.
		jMainManager.inst.StartCoroutine("resetGame", sale_money);
	}
	
	// 구매하기
	private void clickedButton_ForPurchase(object obj){
		// Shows the item list and hides any open detail; clickedButton_Cancel also lands here to
		// return from a detail view.
		object_List.SetActive(true);
		object_Detail.SetActive(false);
		
		if(jUIManager.inst.isJapanese()){
			jDialogueManager.inst.showDialogue(string.Empty, "誰にでも品物を売るわけじゃない。\n君ならなぜか信じられる気がする。\nほしい物はあるか？", true);
		}
		else{
			jDialogueManager.inst.showDialogue(string.Empty, "I don't sell goods to just anyone.\nBut for some reason I trust you. What can I help you with?", true);
		}
		jDialogueManager.inst.hideNameBox();
		jDialogueManager.inst.hideMainCharacter();
		jDialogueManager.inst.showSideCharacter();
	}
	
	// 아이템 상세
	public void clickedButton_Item(GameObject button){
		
		jAudioManager.inst.playSfx("button");
		
		// The item index is the last two characters of the button name, e.g. a name ending in 07
		// gives 7; int.Parse throws if they are not digits.
		currentIndex = int.Parse(button.name.Substring(button.name.Length - 2, 2));
		
		object_List.SetActive(false);
		object_Detail.SetActive(true);
		
		// 돈종류 정해주기
		if(currentIndex == 13){
			sprite_Money.spriteName = "image_jewel";
		}
		else{
			sprite_Money.spriteName = "image_blackpearl";
		}
		sprite_Money.MakePixelPerfect();
		
		refreshDetail();
	}

	// 흑진주 갯수 리프레쉬
	private void refreshBlackPearlCount(){
		label_BlackPearlCount.text = jUserData.inst.getBlackPearl().ToString("N0");
	}
	
	// 아이템 리프레쉬
	private void refreshItems(){
		foreach(jGhostShopItem item in items){
			item.refreshItemData();
		}
	}
	
	// 리프레쉬 상세
	private void refreshDetail(){
		currentItemData = getGhostShopItemData(currentIndex);
		
		Debug.Log (currentItemData.Count);
	
		int level = jUserData.inst.getGhostShopItemLevel(currentIndex);
		// Level_Max is indexed from 0 while item indexes start at 1. At or past the maximum, the
		// row at max minus 1 is shown and the price box is hidden.
		if(level >= jUserData.GhostShopItem_Level_Max[currentIndex - 1]){
			level = jUserData.GhostShopItem_Level_Max[currentIndex - 1] - 1;
			object_MoneyBox.SetActive(false);
		}
		else{
			object_MoneyBox.SetActive(true);
		}
		
		// The row at the current level describes the upgrade bought next, e.g. level 0 shows row
		// 0.
		label_Name.text = currentItemData[level].level + " " + currentItemData[level].name;
		
		// 스프라이트 구분
		if(currentIndex == 6 
		   || currentIndex == 8
		   || currentIndex == 11){
			// Items 6, 8 and 11 use a sprite with the locale code appended.
			sprite_Item.spriteName = "p10_item" + currentIndex + "_0_" + jUserDefine.localeCode;
		}
		else{
			sprite_Item.spriteName = "p10_item" + currentIndex + "_0";
		}
		sprite_Item.MakePixelPerfect();
		
		// 로컬 구분
		if(jUIManager.inst.isJapanese ()) {
			label_Desc1.text = jUserData.inst.getGhostShopItemName(currentIndex) + "を次のレベルにアップグレード！";
		}
		else{
			label_Desc1.text = "Upgrade " + jUserData.inst.getGhostShopItemName(currentIndex) + " to the next level!";
		}
		label_Desc2.text = currentItemData[level].desc;
		label_Price.text = currentItemData[level].money.ToString("N0");
		
		jDialogueManager.inst.showDialogue(string.Empty, currentItemData[level].ment, true);
		jDialogueManager.inst.hideMainCharacter();
		jDialogueManager.inst.showSideCharacter();
	}
	
	
	// 구매하기 버튼
	public void clickedButton_Purchase(){
		// Pays the price of the row at the current level, the same row refreshDetail displayed.
		int level = jUserData.inst.getGhostShopItemLevel(currentIndex);
		int money = currentItemData[level].money;
		
		if(currentIndex == 13){
			if(money > jUserData.inst.getJewel()){
				jAudioManager.inst.playSfx("lack");
				return;
			}
		}
		else{
			if(money > jUserData.inst.getBlackPearl()){
				jAudioManager.inst.playSfx("lack");
				return;
			}
		}

		jAudioManager.inst.playSfx("button");

		// Every non-digit is stripped from the effect text, so +15% gives 15; that number becomes
		// the item's stored value.
		string str_value = Regex.Replace(currentItemData[level].effect, @"\D", string.Empty);
		
		// Level and value are written before the currency is deducted, once the affordability
		// check above has passed.
		jUserData.inst.setGhostShopItemLevel(level + 1, currentIndex, false);
		jUserData.inst.setGhostShopItemValue(int.Parse(str_value), currentIndex, false); 

		Debug.LogError("고스트샵 값 : " + int.Parse(str_value));

		// 흑진주 차감
		if(currentIndex == 13){
			jUserData.inst.addJewel(money * -1, true);
		}
		else{
			jUserData.inst.addBlackPearl(money * -1);
			refreshBlackPearlCount();
		}

		// 최대 레벨이면 닫기
		if((level + 1) == currentItemData.Count){
			clickedButton_Cancel();	
		}
		else{
			refreshDetail();
		}
		
		//업그레이드 하자마자 적용시킬 것.
		if(currentIndex == 3){	//금고 보관금
			int v = int.Parse(str_value);
			jUserDefine.ghostShopItemValue_Treasure = (100 + v) / 100f;
		}
		else if(currentIndex == 5){	//재료 제작
			int v = int.Parse(str_value);
			jUserDefine.ghostShopItemValue_Material = v * 150;
		}
	}
	
	// 구매 취소하기 버튼
	public void clickedButton_Cancel(){
		// Refreshes every list entry so new levels show, then reuses the buy-path dialogue.
		jAudioManager.inst.playSfx("button");
		refreshItems();
		clickedButton_ForPurchase(string.Empty);
	}
}
