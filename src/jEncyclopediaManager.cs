using UnityEngine;

/// <summary>
/// The fish book, caught species shown.
/// </summary>
public class jEncyclopediaManager : MonoBehaviour {

	public void showEncyclopedia() {
	}

	public void hideEncyclopedia() {
	}
}
