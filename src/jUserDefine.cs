/// <summary>
/// Game-wide flags and settings shared by the scenes.
/// </summary>
public static class jUserDefine {

	public static string localeCode = "en";
	public static int backgroundIndex = 1;

	public static bool isGuestLogin = false;
	public static bool isNetworkDisconnected = false;
	public static bool isPlayingEvent = false;
	public static bool isWatingArriveIsland = false;
	public static bool isUsableSPM = true;
	public static bool isUsableEvent = true;

	public static float ghostShopItemValue_Treasure = 1f;
	public static int ghostShopItemValue_Material = 0;
}
