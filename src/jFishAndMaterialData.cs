using System.Collections.Generic;

/// <summary>
/// The fish and material tables (FishData and MaterialData), one FisheryItemData row per species,
/// 1-based by row; read once per locale.
/// </summary>
public class jFishAndMaterialData : MonoSingleton<jFishAndMaterialData> {

	private List<FisheryItemData> Data_Fish;
	private List<FisheryItemData> Data_Material;
	private string locale;

	public List<FisheryItemData> getFishData() {
		checkLocale();
		if (Data_Fish == null) {
			Data_Fish = XmlParser.Read<FisheryItemData>(jUserDefine.localeCode + "/FishData", false, false);
		}
		return Data_Fish;
	}

	public List<FisheryItemData> getMaterialData() {
		checkLocale();
		if (Data_Material == null) {
			Data_Material = XmlParser.Read<FisheryItemData>(jUserDefine.localeCode + "/MaterialData", false, false);
		}
		return Data_Material;
	}

	private void checkLocale() {
		if (locale != jUserDefine.localeCode) {
			locale = jUserDefine.localeCode;
			Data_Fish = null;
			Data_Material = null;
		}
	}
}
