using System.Collections.Generic;

/// <summary>
/// The fish and material tables, one FisheryItemData row per species.
/// </summary>
public class jFishAndMaterialData : MonoSingleton<jFishAndMaterialData> {

	public List<FisheryItemData> getFishData() {
		return new List<FisheryItemData>();
	}

	public List<FisheryItemData> getMaterialData() {
		return new List<FisheryItemData>();
	}
}
