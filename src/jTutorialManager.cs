using UnityEngine;

/// <summary>
/// The first game's tutorial: one dialogue line per step. Steps 3, 8, 11, 12 and 13 wait for the
/// action that calls their stepN_clear (fishery button, closing the popup, converter button,
/// converting material 1, closing the popup); the others go on with the dialogue's Next button.
/// Step 3 hands 5 of fish 1 and 3 of fish 2 to see in the fishery, step 10 one conversion's worth
/// of material 1 and tops the gold up to its price (a tutorial begun again after a relaunch gives
/// no more). At the end the tutorial is marked shown, the counts saved, and
/// jMainManager.initGame runs again, which starts the game for a returning player.
/// </summary>
public class jTutorialManager : MonoSingleton<jTutorialManager> {

	public bool isTutorial;
	public int stepIndex;
	public GameObject object_Tutorial;

	static readonly int[] Action_Steps = { 3, 8, 11, 12, 13 };

	static readonly string[] ment_En = {
		"Welcome aboard, captain!\nLet me show you how the boat works.",
		"Your fishermen catch fish while the boat sails on.",
		"Here are some fish to start with.\nTap the fishery button to see them.",
		"The fishery holds the fish you catch.",
		"Sell fish here to earn gold.",
		"When the fishery is full, the catch stops.",
		"Upgrade the fishery to hold more fish.",
		"Better bait brings more kinds of fish.\nClose the fishery now.",
		"The fishermen bring up materials too.",
		"Here are some shells and gold.\nMaterials can be converted into better ones.",
		"Tap the converter button.",
		"Convert the shells.",
		"Well done! Close the converter.",
		"That's all. Have a good voyage!"
	};

	static readonly string[] ment_Ja = {
		"ようこそ、船長！\n船の使い方を教えます。",
		"船が進む間、漁師たちが魚を釣ります。",
		"まずは魚をどうぞ。\n生け簀ボタンを押して見てみましょう。",
		"生け簀には釣った魚が入ります。",
		"ここで魚を売るとゴールドがもらえます。",
		"生け簀がいっぱいになると、釣りが止まります。",
		"生け簀をアップグレードすると、もっと入ります。",
		"良いエサで魚の種類が増えます。\n生け簀を閉じましょう。",
		"漁師たちは材料も引き上げます。",
		"貝殻とゴールドをどうぞ。\n材料はより良い材料に変換できます。",
		"材料コンバータボタンを押しましょう。",
		"貝殻を変換しましょう。",
		"よくできました！コンバータを閉じましょう。",
		"以上です。良い航海を！"
	};

	public void showTutorial() {
		isTutorial = true;
		object_Tutorial.SetActive(true);
		stepIndex = 0;
		nextStep();
	}

	public void destroyTutorial() {
		Destroy(gameObject);
	}

	public void step3_clear() {
		nextStep();
	}

	public void step8_clear() {
		nextStep();
	}

	public void step11_clear() {
		nextStep();
	}

	public void step12_clear() {
		nextStep();
	}

	public void step13_clear() {
		nextStep();
	}

	private void nextStep() {
		stepIndex++;
		if (stepIndex > ment_En.Length) {
			endTutorial();
			return;
		}

		if (stepIndex == 3) {
			jUserData.inst.setFishCount(5, 1, true);
			jUserData.inst.setFishCount(3, 2, true);
		} else if (stepIndex == 10) {
			FisheryItemData shell = jMainManager.inst.getMaterialData_Unit(1);
			jUserData.inst.setMaterialCount(shell.transformCost, 1, true);
			jUserData.inst.addGold(System.Math.Max(0, shell.transformGold - jUserData.inst.getGold()), true);
		}

		jDialogueManager.inst.showDialogue(string.Empty, (jUIManager.inst.isJapanese() ? ment_Ja : ment_En)[stepIndex - 1], true);
		if (System.Array.IndexOf(Action_Steps, stepIndex) < 0) {
			jDialogueManager.inst.showButton_Next(clickedButton_Next);
		}
	}

	private void clickedButton_Next(object obj) {
		nextStep();
	}

	private void endTutorial() {
		isTutorial = false;
		object_Tutorial.SetActive(false);
		jDialogueManager.inst.hideDialogue();

		jUserData.inst.setShownTutorial(true);
		jUserData_Fish.saveFish();
		jUserData_Material.saveMaterial();
		jMainManager.inst.StartCoroutine("initGame");
	}
}
