using System;

/// <summary>
/// Starts the mid-checks at each main start: the free charge once a day (the day is kept in ES2),
/// and from boat level 8 the ghost shop, unless the free charge is up. Each popup's own gate in
/// jMidCheckManager does the rest.
/// </summary>
public class jTimeEventManager : MonoSingleton<jTimeEventManager> {

	private static string TimeEvent_Day = "TimeEvent_Day";

	public void checkTimeEvent() {
		jMidCheckManager midCheck = jMainManager.inst.midCheckManager;
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		if (!ES2.Exists(TimeEvent_Day) || ES2.Load<string>(TimeEvent_Day) != today) {
			ES2.Save(today, TimeEvent_Day);
			midCheck.showMidCheck(jMidCheckManager.MidCheckType.MidCheckType_FreeCharge);
		}

		if (jUserData.inst.getFishBoatLevel() >= 8 && !midCheck.object_MidCheck.activeSelf) {
			midCheck.showMidCheck(jMidCheckManager.MidCheckType.MidCheckType_Ghostshop);
		}
	}
}
