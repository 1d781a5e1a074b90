/// <summary>
/// Count of each material held, by material number - 1, kept in memory and saved in ES2 as one key
/// by saveMaterial.
/// </summary>
public static class jUserData_Material {

	private const string UserData_Material = "UserData_Material";

	// Holds the saved counts from the first read on.
	public static int[] materialCount = saved();

	static int[] saved() {
		return ES2.Exists(UserData_Material) ? ES2.Load<int[]>(UserData_Material) : new int[jUserData.Material_Index_Max];
	}

	public static void loadMaterial() {
		materialCount = saved();
	}

	public static void saveMaterial() {
		ES2.Save(materialCount, UserData_Material);
	}

	public static void resetMaterial() {
		materialCount = new int[jUserData.Material_Index_Max];
		saveMaterial();
	}

	// index: material number, 1-based.
	public static void setMaterial(int index, int count) {
		materialCount[index - 1] = count;
	}
}
