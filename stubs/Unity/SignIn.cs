// Stand-ins for the sign-in plug-ins (Unity's Social API for Google Play Games, the iOS Game Center
// and Facebook plug-ins, the Android toast): sign-in always succeeds as GAME_PLAYER_ID and the
// events fire at once, as the callers expect. No account service is reached.
using System;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance_;

	public static T Instance
	{
		get
		{
			if (instance_ == null) instance_ = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
			return instance_;
		}
	}
}

public static class SignInStandIn
{
	public static string PlayerId { get { return Engine.Setting("GAME_PLAYER_ID", "player1"); } }
}

public class ISN_Result
{
	public bool IsSucceeded { get; private set; }
	public ISN_Result(bool succeeded) { IsSucceeded = succeeded; }
}

public class GK_Player
{
	public string Id { get; internal set; }
}

public static class GameCenterManager
{
	public static event Action<ISN_Result> OnAuthFinished;
	public static bool IsInitialized { get; private set; }
	public static GK_Player Player { get; private set; }

	public static void Init()
	{
		IsInitialized = true;
		Player = new GK_Player { Id = SignInStandIn.PlayerId };
		if (OnAuthFinished != null) OnAuthFinished(new ISN_Result(true));
	}

	public static void ShowAchievements() { Debug.Log("GameCenter: achievements shown"); }
}

public class FB_Result
{
	public bool IsSucceeded { get; private set; }
	public FB_Result(bool succeeded) { IsSucceeded = succeeded; }
}

public class FB_UserInfo
{
	public string Id { get; internal set; }
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public static event Action<FB_Result> OnAuthCompleteAction;
	public static event Action<FB_Result> OnUserDataRequestCompleteAction;

	public static SPFacebook instance { get { return Instance; } }
	public bool IsLoggedIn { get; private set; }
	public FB_UserInfo userInfo { get; private set; }

	public void Login()
	{
		IsLoggedIn = true;
		if (OnAuthCompleteAction != null) OnAuthCompleteAction(new FB_Result(true));
	}

	public void Logout() { IsLoggedIn = false; }

	public void LoadUserData()
	{
		userInfo = new FB_UserInfo { Id = SignInStandIn.PlayerId };
		if (OnUserDataRequestCompleteAction != null) OnUserDataRequestCompleteAction(new FB_Result(true));
	}
}

public static class AndroidToast
{
	/// <summary>
	/// Only writes the text to the Unity log; no toast is shown on screen.
	/// </summary>
	public static void ShowToastNotification(string text) { Debug.Log("Toast: " + text); }
}

namespace UnityEngine
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id { get; private set; } = "";
			/// <summary>
			/// The user name here is the id itself, where Unity's Social API gives the player's
			/// display name.
			/// </summary>
			public string userName { get { return id; } }
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback)
			{
				id = SignInStandIn.PlayerId;
				authenticated = true;
				callback(true);
			}
		}

		static readonly ILocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }
	}
}
