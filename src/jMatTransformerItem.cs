/*
 * One row of the material converter: it turns transformCost units of material itemIndex into one
 * unit of material itemIndex+1 for transformGold gold. Start calls setBoxBg, which sets the
 * sprites and then calls refreshTransformCost. That method loads both values from the material
 * data and applies the ghost-shop discount and the masters-tool cost reduction. The single and
 * convert-all buttons read those fields. After each conversion, the main manager refreshes
 * percentages, upgrade requirements and the transformer list.
 */
using UnityEngine;

public class jMatTransformerItem : MonoBehaviour {
	
	public int itemIndex;
	
	public UISprite sprite_bg;
	public UISprite sprite_item;
	public UILabel label_name;
	public UILabel label_count;
	public UILabel label_desc;
	public UILabel label_minus;

	public GameObject object_AllButton;
	
	// 금액
	int transformGold = int.MaxValue;
	// 변환수량
	int transformCost = int.MaxValue;
	
	// Use this for initialization
	void Start () {
	
		setBoxBg();

	}
	
	public void refreshTransformCost(){
		FisheryItemData currentData = jMainManager.inst.getMaterialData_Unit(itemIndex);
		
		label_name.text = currentData.name;
		
		transformGold = currentData.transformGold;
		transformCost = currentData.transformCost;

		// 고스트샵 재료변환 금액 할인
		int hellSale = jUserData.inst.getGhostShopItemValue (12);
		Debug.Log("재료변환 : " + hellSale + "%감소");
		// Item 12's value is a percent discount, truncated: 1000 gold with 20 gives 800.
		transformGold = (int)(transformGold * (100 - hellSale) / 100f); 

		label_minus.text = "-" + transformGold.ToString("N0");

		// 마스터 도구 : 자동변환 레벨
		if(itemIndex == 11){
			if(jUserData.inst.getMastersItemValue (2) >= itemIndex){
				transformCost--;
			}	
		}
		else if(itemIndex == 12){
			if(jUserData.inst.getMastersItemValue (2) >= itemIndex){
				transformCost--;
			}	
		}
		// 마스터의 비밀 변환
		else if (itemIndex == 13) {
			if (jUserData.inst.getMastersItemValue (2) >= itemIndex) {
				transformCost--;	
			}
		}
		
		// Only materials below Material_Index_Max have a next material, so the last one gets an
		// empty description.
		if(itemIndex < jUserData.Material_Index_Max){
			FisheryItemData nextData = jMainManager.inst.getMaterialData_Unit(itemIndex + 1);
			if(jUIManager.inst.isJapanese()){
				label_desc.text = string.Format("{0}{1}個と{2}ゴールドを使って、\n{3}1個をゲットできます。", currentData.name, transformCost, transformGold.ToString("N0"), nextData.name);
			}
			else{
				label_desc.text = string.Format("You can obtain 1 {0}\nby using {1} {2} and {3} gold.", nextData.name, transformCost, currentData.name, transformGold.ToString("N0"));
			}
		}
		else{
			label_desc.text = string.Empty;
		}
	}
	
	public void setBoxBg(){
		// 배경
		if(itemIndex % 2 == 0){
			// Even and odd rows alternate backgrounds.
			sprite_bg.spriteName = "bg_gray";
		}
		else{
			sprite_bg.spriteName = "box_inner_darkgray";
		}
		// 스프라이트
		sprite_item.spriteName = "material" + itemIndex;
		
		refreshTransformCost();
	}
	
	/// <summary>
	/// Each time the row is enabled, the convert-all button is hidden until a single conversion
	/// shows it.
	/// </summary>
	private void OnEnable() {
		// 전부 변환버튼 숨김.
		object_AllButton.SetActive(false);
	}
	
	// 변환버튼
	public void clickedButton_Transform(){


		//	튜토리얼 중에 가로빗금 1개 변환 시킬 때 튜토리얼 진행
		if(jTutorialManager.inst.isTutorial){
			if( itemIndex != 1){					//	가로빗금 번호는 1이다. 셀 때 주의 하자.
				return;
			}
			// During the tutorial only material 1 converts, and only at step 12, which is cleared
			// before the gold and count checks run.
			if(jTutorialManager.inst.stepIndex == 12){
				jTutorialManager.inst.step12_clear();
			}else{
				return;
			}
		}


		// 돈이 부족하면 변환불가
		if(transformGold > jUserData.inst.getGold()){
			jAudioManager.inst.playSfx("lack");
			return;
		}
		
		// 수량이 부족하면 변환불가
		if(jUserData.inst.getMaterialCount(itemIndex) < transformCost) return;
		
		// 재료 수량 변환
		jUserData.inst.addMaterialCount(itemIndex, transformCost * -1, false);
		// Spends transformCost units of this material and adds one of the next; a gold shortfall
		// above plays a sound, but a count shortfall returns silently.
		jUserData.inst.addMaterialCount(itemIndex + 1, 1, false);
		
		// 금액 수량
		jUserData.inst.addGold(transformGold * -1, true);
		// 퍼센트 갱신
		jMainManager.inst.refreshFisheryPercent();
		
		jMainManager.inst.upgradeBadgeManager.refreshUpgradeReq();
		
		// 매니저 새로고침
		jMainManager.inst.popupMenuManager.refreshTransformer(itemIndex);

		// Convert-all appears only while at least one more full batch of material remains.
		if(jUserData.inst.getMaterialCount(itemIndex) < transformCost){
			object_AllButton.SetActive(false);
		}
		else{
			object_AllButton.SetActive(true);
		}
	}
	
	// 전부 변환버튼
	public void clickedButton_TransformAll(){
		// Conversions possible from stock, rounded down: 23 units at cost 5 give 4, spending 20
		// units and 4 times the gold.
		int count = jUserData.inst.getMaterialCount(itemIndex) / transformCost;

		// Total gold for all conversions, in long so a large count times a high price can't overflow.
		if((long)transformGold * count > jUserData.inst.getGold()){
			jAudioManager.inst.playSfx("lack");
			return;
		}

		// Gold is taken before the materials change.
		jUserData.inst.addGold((long)transformGold * count * -1, true);

		jUserData.inst.addMaterialCount(itemIndex, count * transformCost * -1, false);
		jUserData.inst.addMaterialCount(itemIndex + 1, count, false);
		
		// 퍼센트 갱신
		jMainManager.inst.refreshFisheryPercent();
		
		jMainManager.inst.upgradeBadgeManager.refreshUpgradeReq();
				
		object_AllButton.SetActive(false);
		
		// 매니저 새로고침
		jMainManager.inst.popupMenuManager.refreshTransformer(itemIndex);
	}
	
	/// <summary>
	/// Updates only the count label; costs are refreshed separately.
	/// </summary>
	public void refreshMaterialCount(){
		int count = jUserData.inst.getMaterialCount(itemIndex);
		
		label_count.text = count.ToString("N0");
	}
}
