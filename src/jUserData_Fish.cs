/// <summary>
/// Count of each fish species held, by species number - 1, kept in memory and saved in ES2 as one
/// key by saveFish.
/// </summary>
public static class jUserData_Fish {

	private const string UserData_Fish = "UserData_Fish";

	// Holds the saved counts from the first read on.
	public static int[] fishCount = saved();

	static int[] saved() {
		return ES2.Exists(UserData_Fish) ? ES2.Load<int[]>(UserData_Fish) : new int[jUserData.Fish_Index_Max];
	}

	public static void loadFish() {
		fishCount = saved();
	}

	public static void saveFish() {
		ES2.Save(fishCount, UserData_Fish);
	}

	public static void resetFish() {
		fishCount = new int[jUserData.Fish_Index_Max];
		saveFish();
	}

	// index: species number, 1-based.
	public static void setFish(int index, int count) {
		fishCount[index - 1] = count;
	}
}
