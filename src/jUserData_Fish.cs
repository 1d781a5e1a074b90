/// <summary>
/// Count of each fish species held, by species number - 1.
/// </summary>
public static class jUserData_Fish {

	public static int[] fishCount = new int[jUserData.Fish_Index_Max];

	public static void loadFish() {
	}

	public static void saveFish() {
	}

	public static void resetFish() {
	}

	public static void setFish(int index, int count) {
	}
}
