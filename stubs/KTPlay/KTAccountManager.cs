// Stand-in for the KTPlay community SDK: accounts (game-user login, nickname, profiles) and friends.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class KTAccountManager
{
	static MonoBehaviour statusObj;
	static KTCallback statusCb;

	public class KTAccountManagerCallbackParams
	{
		public enum KTAccountManagerEvent { KTPlayAccountEventUserProfile, KTPlayAccountEventStatusChange, KTPlayAccountEventLoginViewLogin, KTPlayAccountEventLoginWhithGameUser, KTPlayAccountEventSetNickName, OnKTError }

		public KTAccountManagerEvent accountManagerEventResult;
		public KTUser oneUser, statusUser;
		public bool isLogin;
		public KTError playError;
		public string userId, gameUserId, nickName;

		public KTAccountManagerCallbackParams(string param)
		{
			using JsonDocument doc = JsonDocument.Parse(param);
			JsonElement e = doc.RootElement;
			accountManagerEventResult = KTService.Event<KTAccountManagerEvent>(e);
			KTUser u = KTService.UserOf(e, "user");
			if (accountManagerEventResult == KTAccountManagerEvent.KTPlayAccountEventStatusChange) statusUser = u; else oneUser = u;
			isLogin = KTService.Bool(e, "isLogin");
			playError = KTService.ErrorOf(e);
			userId = KTService.Str(e, "userId");
			gameUserId = KTService.Str(e, "gameUserId");
			nickName = KTService.Str(e, "nickName");
		}
	}

	public static bool IsLoggedIn() => KTService.Current != null;

	public static KTUser CurrentAccount() => KTService.Current == null ? null : KTService.User(KTService.Current);

	public static void SetLoginStatusChange(MonoBehaviour obj, KTCallback cb) { statusObj = obj; statusCb = cb; }

	/// <summary>
	/// This stub only logs: no view appears and cb is never called, whereas the KTPlay SDK shows
	/// its login view and answers with KTPlayAccountEventLoginViewLogin.
	/// </summary>
	public static void ShowLoginView(bool closeable, MonoBehaviour obj, KTCallback cb) { KTService.Log("login view (service pages not available)"); }

	public static void UserProfile(string userId, MonoBehaviour obj, KTCallback cb)
	{
		Dictionary<string, object> a;
		if (userId != null && KTService.Users.TryGetValue(userId, out var acc))
			a = new Dictionary<string, object> { ["event"] = "KTPlayAccountEventUserProfile", ["user"] = KTService.User(acc).ToJson() };
		else
			a = KTService.Error("OnKTError", 404, "user not found");
		a["userId"] = userId;
		KTService.Answer(obj, cb, a);
	}

	public static void loginWithGameUser(string gameUserId, MonoBehaviour obj, KTCallback cb)
	{
		if (string.IsNullOrEmpty(gameUserId))
		{
			var err = KTService.Error("OnKTError", 400, "game user id is empty");
			err["gameUserId"] = gameUserId;
			KTService.Answer(obj, cb, err);
			return;
		}
		var user = KTService.User(KTService.LoginGameUser(gameUserId)).ToJson();
		KTService.Log("logged in game user " + gameUserId + " as " + user["userId"]);
		KTService.Answer(obj, cb, new Dictionary<string, object> { ["event"] = "KTPlayAccountEventLoginWhithGameUser", ["user"] = user });
		KTService.Answer(statusObj, statusCb, new Dictionary<string, object> { ["event"] = "KTPlayAccountEventStatusChange", ["isLogin"] = true, ["user"] = user });
	}

	public static void setNickname(string nickname, MonoBehaviour obj, KTCallback cb)
	{
		Dictionary<string, object> a;
		if (KTService.Current == null) a = KTService.Error("OnKTError", 401, "not logged in");
		else if (string.IsNullOrEmpty(nickname)) a = KTService.Error("OnKTError", 400, "nickname is empty");
		else
		{
			KTService.Current.nickname = nickname;
			a = new Dictionary<string, object> { ["event"] = "KTPlayAccountEventSetNickName", ["user"] = KTService.User(KTService.Current).ToJson() };
		}
		a["nickName"] = nickname;
		KTService.Answer(obj, cb, a);
	}
}

public static class KTFriendship
{
	public class KTFriendShipCallbackParams
	{
		public enum KTFriendshipEvent { KTPlayFriendShipEventFriendRequest, KTPlayFriendShipEventFriendList, OnKTError }

		public KTFriendshipEvent friendshipEventResult;
		public int friendRequestCount;
		public ArrayList friendList;
		public KTError playError;

		public KTFriendShipCallbackParams(string param)
		{
			using JsonDocument doc = JsonDocument.Parse(param);
			JsonElement e = doc.RootElement;
			friendshipEventResult = KTService.Event<KTFriendshipEvent>(e);
			friendRequestCount = (int)KTService.Long(e, "friendRequestCount");
			friendList = KTService.UserList(e, "friendList");
			playError = KTService.ErrorOf(e);
		}
	}

	public static void ShowFriendRequestsView() { KTService.Log("friend requests view (service pages not available)"); }

	/// <summary>Ids separated by commas. The stand-in's users accept at once: known ids become the current user's friends.</summary>
	public static void SendFriendRequests(string userIds, MonoBehaviour obj, KTCallback cb)
	{
		string[] ids = (userIds ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
		var me = KTService.Current;
		if (me != null)
			foreach (string id in ids)
				if (id != me.userId && KTService.Users.TryGetValue(id, out var other)) { me.friends.Add(id); other.friends.Add(me.userId); }
		KTService.Answer(obj, cb, new Dictionary<string, object> { ["event"] = "KTPlayFriendShipEventFriendRequest", ["friendRequestCount"] = ids.Length });
	}

	public static void FriendList(MonoBehaviour obj, KTCallback cb)
	{
		var me = KTService.Current;
		if (me == null) { KTService.Answer(obj, cb, KTService.Error("OnKTError", 401, "not logged in")); return; }
		var list = me.friends.Select(id => KTService.User(KTService.Users[id]).ToJson()).ToList();
		KTService.Answer(obj, cb, new Dictionary<string, object> { ["event"] = "KTPlayFriendShipEventFriendList", ["friendList"] = list });
	}
}
