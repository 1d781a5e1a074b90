/// <summary>
/// The first game's tutorial, step by step.
/// </summary>
public class jTutorialManager : MonoSingleton<jTutorialManager> {

	public bool isTutorial;
	public int stepIndex;

	public void showTutorial() {
	}

	public void destroyTutorial() {
	}

	public void step3_clear() {
	}

	public void step8_clear() {
	}

	public void step11_clear() {
	}

	public void step12_clear() {
	}

	public void step13_clear() {
	}
}
