// Stand-in for the KTPlay community SDK: leaderboards (best score per user, pages by rank).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class KTPlayLeaderboard
{
	public class KTLeaderboardPaginator
	{
		public int total, myRank;
		public long myScore;
		public string nextCursor, myScoreTag, myOriginScore;
		public ArrayList items;

		internal KTLeaderboardPaginator(JsonElement e)
		{
			total = (int)KTService.Long(e, "total"); myRank = (int)KTService.Long(e, "myRank"); myScore = KTService.Long(e, "myScore");
			nextCursor = KTService.Str(e, "nextCursor"); myScoreTag = KTService.Str(e, "myScoreTag"); myOriginScore = KTService.Str(e, "myOriginScore");
			items = KTService.UserList(e, "items");
		}
	}

	public class KTLeaderboardCallbackParams
	{
		public enum KTLeaderboardEvent { KTPlayLeaderboardEventShow, KTPlayLeaderboardEventReportScore, KTPlayLeaderboardEventFriendsLeaderboard, KTPlayLeaderboardEventGlobalLeaderboard, KTPlayLeaderboardEventLastFriendsLeaderboard, KTPlayLeaderboardEventLastGlobalLeaderboard, KTPlayLeaderboardEventFailure, OnKTError }

		public KTLeaderboardEvent leaderboardEventResult;
		public string leaderboardId, scoreTag;
		public long score;
		public KTError playError;
		public KTLeaderboardPaginator friendLeaderboardPaginator, globalLeaderboardPaginator, lastFriendLeaderboardPaginator, lastGlobalLeaderboardPaginator;

		public KTLeaderboardCallbackParams(string param)
		{
			using JsonDocument doc = JsonDocument.Parse(param);
			JsonElement e = doc.RootElement;
			leaderboardEventResult = KTService.Event<KTLeaderboardEvent>(e);
			leaderboardId = KTService.Str(e, "leaderboardId");
			scoreTag = KTService.Str(e, "scoreTag");
			score = KTService.Long(e, "score");
			playError = KTService.ErrorOf(e);
			if (!e.TryGetProperty("paginator", out var p)) return;
			var pg = new KTLeaderboardPaginator(p);
			switch (leaderboardEventResult)
			{
				case KTLeaderboardEvent.KTPlayLeaderboardEventFriendsLeaderboard: friendLeaderboardPaginator = pg; break;
				case KTLeaderboardEvent.KTPlayLeaderboardEventGlobalLeaderboard: globalLeaderboardPaginator = pg; break;
				case KTLeaderboardEvent.KTPlayLeaderboardEventLastFriendsLeaderboard: lastFriendLeaderboardPaginator = pg; break;
				case KTLeaderboardEvent.KTPlayLeaderboardEventLastGlobalLeaderboard: lastGlobalLeaderboardPaginator = pg; break;
			}
		}
	}

	/// <summary>Keeps the user's best score on that leaderboard and echoes the reported one.</summary>
	public static void ReportScore(long score, string leaderboardId, string scoreTag, MonoBehaviour obj, KTCallback cb)
	{
		Dictionary<string, object> a;
		var me = KTService.Current;
		if (me == null) a = KTService.Error("OnKTError", 401, "not logged in");
		else if (string.IsNullOrEmpty(leaderboardId)) a = KTService.Error("OnKTError", 400, "leaderboard id is empty");
		else
		{
			if (!KTService.Boards.TryGetValue(leaderboardId, out var board)) KTService.Boards[leaderboardId] = board = new List<KTService.Entry>();
			var entry = board.FirstOrDefault(x => x.userId == me.userId);
			if (entry == null) board.Add(new KTService.Entry { userId = me.userId, score = score, tag = scoreTag });
			else if (score > entry.score) { entry.score = score; entry.tag = scoreTag; }
			a = new Dictionary<string, object> { ["event"] = "KTPlayLeaderboardEventReportScore", ["scoreTag"] = scoreTag };
		}
		a["leaderboardId"] = leaderboardId;
		a["score"] = score;
		KTService.Answer(obj, cb, a);
	}

	public static void FriendsLeaderboard(string leaderboardId, int startIndex, int count, MonoBehaviour obj, KTCallback cb) =>
		Page("KTPlayLeaderboardEventFriendsLeaderboard", true, leaderboardId, startIndex, count, obj, cb);
	public static void GlobalLeaderboard(string leaderboardId, int startIndex, int count, MonoBehaviour obj, KTCallback cb) =>
		Page("KTPlayLeaderboardEventGlobalLeaderboard", false, leaderboardId, startIndex, count, obj, cb);
	public static void LastFriendsLeaderboard(string leaderboardId, int startIndex, int count, MonoBehaviour obj, KTCallback cb) =>
		Page("KTPlayLeaderboardEventLastFriendsLeaderboard", true, leaderboardId, startIndex, count, obj, cb);
	public static void LastGlobalLeaderboard(string leaderboardId, int startIndex, int count, MonoBehaviour obj, KTCallback cb) =>
		Page("KTPlayLeaderboardEventLastGlobalLeaderboard", false, leaderboardId, startIndex, count, obj, cb);

	// The stand-in has no seasons: the "last" leaderboards show the same kept scores.
	static void Page(string evt, bool friendsOnly, string leaderboardId, int startIndex, int count, MonoBehaviour obj, KTCallback cb)
	{
		var me = KTService.Current;
		if (friendsOnly && me == null) { KTService.Answer(obj, cb, KTService.Error("OnKTError", 401, "not logged in")); return; }
		KTService.Boards.TryGetValue(leaderboardId ?? "", out var board);
		var ranked = (board ?? new List<KTService.Entry>())
			.Where(x => !friendsOnly || x.userId == me.userId || me.friends.Contains(x.userId))
			.OrderByDescending(x => x.score).ToList();
		int start = System.Math.Max(0, startIndex);
		var items = ranked.Skip(start).Take(System.Math.Max(0, count)).Select((x, i) =>
		{
			KTUser u = KTService.User(KTService.Users[x.userId]);
			u.score = x.score; u.rank = start + i + 1; u.scoreTag = x.tag; u.originScore = x.score.ToString();
			return u.ToJson();
		}).ToList();
		int mine = me == null ? -1 : ranked.FindIndex(x => x.userId == me.userId);
		var my = mine < 0 ? null : ranked[mine];
		var pg = new Dictionary<string, object> {
			["total"] = ranked.Count, ["items"] = items,
			["nextCursor"] = start + items.Count < ranked.Count ? (start + items.Count).ToString() : "",
			["myRank"] = mine + 1, ["myScore"] = my?.score ?? 0, ["myScoreTag"] = my?.tag ?? "", ["myOriginScore"] = (my?.score ?? 0).ToString() };
		KTService.Answer(obj, cb, new Dictionary<string, object> { ["event"] = evt, ["leaderboardId"] = leaderboardId, ["paginator"] = pg });
	}
}
