// Stand-in for the KTPlay community SDK: the in-process service (users, friends, scores), its JSON answers, users and errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public delegate void KTCallback(string param);

public class KTUser
{
	public string userId, headerUrl, nickname, snsUserId, loginType, gameUserId, scoreTag, originScore;
	public int gender, rank;
	public long score;

	internal KTUser() { }

	internal KTUser(JsonElement e)
	{
		userId = KTService.Str(e, "userId"); headerUrl = KTService.Str(e, "headerUrl"); nickname = KTService.Str(e, "nickname");
		snsUserId = KTService.Str(e, "snsUserId"); loginType = KTService.Str(e, "loginType"); gameUserId = KTService.Str(e, "gameUserId");
		scoreTag = KTService.Str(e, "scoreTag"); originScore = KTService.Str(e, "originScore");
		gender = (int)KTService.Long(e, "gender"); rank = (int)KTService.Long(e, "rank"); score = KTService.Long(e, "score");
	}

	internal Dictionary<string, object> ToJson() => new Dictionary<string, object> {
		["userId"] = userId, ["headerUrl"] = headerUrl, ["nickname"] = nickname, ["snsUserId"] = snsUserId,
		["loginType"] = loginType, ["gameUserId"] = gameUserId, ["scoreTag"] = scoreTag, ["originScore"] = originScore,
		["gender"] = gender, ["rank"] = rank, ["score"] = score };
}

public class KTError
{
	public int code;
	public string description;

	internal KTError(JsonElement e) { code = (int)KTService.Long(e, "code"); description = KTService.Str(e, "description"); }

	public override string ToString() => "KTError " + code + ": " + description;
}

internal static class KTService
{
	internal class Account { public string userId, gameUserId, nickname; public HashSet<string> friends = new HashSet<string>(); }
	internal class Entry { public string userId, tag; public long score; }

	/// <summary>
	/// All accounts, friends and scores live only in these static dictionaries, so they last only
	/// while the process runs, unlike the KTPlay service, which keeps them on its servers.
	/// </summary>
	internal static readonly Dictionary<string, Account> Users = new Dictionary<string, Account>();
	internal static readonly Dictionary<string, List<Entry>> Boards = new Dictionary<string, List<Entry>>();
	internal static Account Current;
	static int nextId = 10000001;

	internal static Account LoginGameUser(string gameUserId)
	{
		Account a = Users.Values.FirstOrDefault(u => u.gameUserId == gameUserId);
		if (a == null)
		{
			a = new Account { userId = (nextId++).ToString(), gameUserId = gameUserId, nickname = gameUserId };
			Users[a.userId] = a;
		}
		return Current = a;
	}

	internal static KTUser User(Account a) => new KTUser {
		userId = a.userId, nickname = a.nickname, gameUserId = a.gameUserId, loginType = "gameUser",
		headerUrl = "", snsUserId = "", scoreTag = "", originScore = "0" };

	internal static void Log(string text) => Debug.Log("KTPlay: " + text);

	/// <summary>Answers the callback next frame on the main thread, as the native SDK does, unless its object is gone.</summary>
	internal static void Answer(MonoBehaviour obj, KTCallback cb, Dictionary<string, object> data)
	{
		if (cb == null) return;
		string json = JsonSerializer.Serialize(data);
		Host.Post(() => { if (obj != null) cb(json); });
	}

	internal static Dictionary<string, object> Error(string evt, int code, string description) => new Dictionary<string, object> {
		["event"] = evt, ["error"] = new Dictionary<string, object> { ["code"] = code, ["description"] = description } };

	// Reading the answers.
	internal static string Str(JsonElement e, string k) =>
		e.TryGetProperty(k, out var v) ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Null ? null : v.GetRawText()) : null;
	internal static long Long(JsonElement e, string k) => e.TryGetProperty(k, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt64() : 0;
	internal static bool Bool(JsonElement e, string k) => e.TryGetProperty(k, out var v) && v.ValueKind == JsonValueKind.True;
	internal static T Event<T>(JsonElement e) where T : struct => Enum.Parse<T>(Str(e, "event"));
	internal static KTUser UserOf(JsonElement e, string k) => e.TryGetProperty(k, out var v) && v.ValueKind == JsonValueKind.Object ? new KTUser(v) : null;
	internal static KTError ErrorOf(JsonElement e) => e.TryGetProperty("error", out var v) ? new KTError(v) : null;
	internal static ArrayList UserList(JsonElement e, string k)
	{
		var list = new ArrayList();
		if (e.TryGetProperty(k, out var v)) foreach (JsonElement u in v.EnumerateArray()) list.Add(new KTUser(u));
		return list;
	}
}
