/// <summary>
/// Count of each material held, by material number - 1.
/// </summary>
public static class jUserData_Material {

	public static int[] materialCount = new int[jUserData.Material_Index_Max];

	public static void loadMaterial() {
	}

	public static void saveMaterial() {
	}

	public static void resetMaterial() {
	}

	public static void setMaterial(int index, int count) {
	}
}
