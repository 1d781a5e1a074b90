using UnityEngine;

/// <summary>
/// Sea event: a sea monster surfaces for 10 s. Tapped in time it is caught into the fish bowl (one
/// more "SeaMonster" held, the bowl shown from then on); the bowl button is raised over the monster
/// and bounces, and 1 s later it goes back down and the event ends. Untapped, it leaves.
/// </summary>
public class jSeaMonsterManager : MonoBehaviour {

	public GameObject object_Monster;
	public UILabel label_Ment;

	private const string monsterKey = "SeaMonster";

	public void showSeaMonster() {
		label_Ment.text = jUIManager.inst.isJapanese() ? "海の怪物だ！タップして捕まえよう！" : "A sea monster! Tap to catch it!";
		Invoke("endSeaMonster", 10f);
	}

	public void clickedButton_Monster() {
		CancelInvoke("endSeaMonster");
		object_Monster.SetActive(false);
		label_Ment.text = jUIManager.inst.isJapanese() ? "海の怪物を金魚鉢に入れた！" : "The monster is in your fish bowl!";

		jUserData.inst.addFishbowlMonster(monsterKey, 1);
		jUserData.inst.setShowFishBowl();
		jMainManager.inst.refreshFishBowl();
		jMainManager.inst.showFishBowl_ForSeaMonster();
		jMainManager.inst.playFishBowlBounceAnimation();
		Invoke("endSeaMonster", 1f);
	}

	private void endSeaMonster() {
		jMainManager.inst.hideFishBowl_ForSeaMonster();
		jMainManager.inst.eventEnd();
		Destroy(gameObject);
	}
}
