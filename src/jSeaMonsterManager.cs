using UnityEngine;

/// <summary>
/// Sea event: a monster to tap, caught into the fish bowl.
/// </summary>
public class jSeaMonsterManager : MonoBehaviour {

	public void showSeaMonster() {
	}
}
