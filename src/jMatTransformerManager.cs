/*
 * Relays refresh calls to every converter row, and restarts one row's animation by array position.
 */
using UnityEngine;

public class jMatTransformerManager : MonoBehaviour {
	
	// 변환 아이템 객체
	public jMatTransformerItem[] transformerItems;
	
	public void refreshTransformer(){
		for(int i = 0; i < transformerItems.Length; i++){
			transformerItems[i].refreshMaterialCount();
		}
	}
	
	public void refreshTransformCost(){
		for(int i = 0; i < transformerItems.Length; i++){
			transformerItems[i].refreshTransformCost();
		}
	}
	
	public void showAddAnimation(int index){
		// Stopping first makes Play restart the clip from the beginning.
		transformerItems[index].GetComponent<Animation>().Stop();
		transformerItems[index].GetComponent<Animation>().Play();
	}
}
