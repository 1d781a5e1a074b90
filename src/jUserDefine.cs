using System;

/// <summary>
/// Game-wide flags and settings shared by the scenes. localeCode is set by jUIManager from the
/// device language; backgroundIndex is 1 (day, 6:00 to 17:59 local time) or 2 (night); the two
/// ghost shop values are loaded from items 3 and 5 at start and after a purchase.
/// </summary>
public static class jUserDefine {

	public static string localeCode = "en";
	public static int backgroundIndex = (DateTime.Now.Hour >= 6 && DateTime.Now.Hour < 18) ? 1 : 2;

	public static bool isGuestLogin = false;
	public static bool isNetworkDisconnected = false;
	public static bool isPlayingEvent = false;
	public static bool isWatingArriveIsland = false;
	public static bool isUsableSPM = true;
	public static bool isUsableEvent = true;

	public static float ghostShopItemValue_Treasure = 1f;
	public static int ghostShopItemValue_Material = 0;
}
