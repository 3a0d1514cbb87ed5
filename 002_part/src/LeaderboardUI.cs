/*
 * Shows a leaderboard of LeanCloud users: the top 30 by a chosen score field, plus the current
 * player's own rank. Each query continues off the main thread and hands UI work back through
 * Loom.QueueOnMainThread. The player's rank comes from two chained queries: GetRank1 stores the
 * count of higher scores in rank1, GetRank2 stores the player's position among equal scores in
 * rank2, and RefreshSelf shows their sum.
 */
using UnityEngine;
using System.Collections;
using LeanCloud;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LeaderboardUI : MonoSingleton<LeaderboardUI>
{
	public RectTransform LeaderboardPanel;

	public Transform[] UserArry;

	public Transform UserSelf;

	IEnumerable<AVUser> avUserArry;

	public void OpenLeaderboardPanel ()
	{
		// Offline, the panel is not opened and a banner tip is shown instead.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GetRank1To30 ("scoreGolbal");
			GetSelfRank ("scoreGolbal");
			LeaderboardPanel.gameObject.SetActive (true);
			//统计排行榜按钮被打开次数
			TalkingDataGA.OnEvent ("打开", new Dictionary<string, object> () {{"界面","排行榜(LeadCloud)"}});
			return;
		}
		MonoSingleton<TipsManager>.Instance.ShowBannerTips ("网络无法响应!",-1);
	}

	public void CloseLeaderboardPanel ()
	{
		LeaderboardPanel.gameObject.SetActive (false);
	}

	#region Rank

	/// <summary>
	/// 获取前30名玩家
	/// 分数
	/// </summary>
	void GetRank1To30 (string scoreName)
	{
		MonoSingleton<LoadingManager>.Instance.LoadStart ();
		AVUser.Query.OrderByDescending (scoreName).Limit (30).FindAsync ().ContinueWith (t => {
			if (t.IsCanceled || t.IsFaulted) {
				Loom.QueueOnMainThread (()=>{
					MonoSingleton<LoadingManager>.Instance.LoadError();
				});
			} else {
				// Set inside the queued main-thread callback, just before the refresh, so a reply to
				// another score's request cannot replace it in between.
				IEnumerable<AVUser> users = t.Result;
				Loom.QueueOnMainThread (()=>{
					avUserArry = users;
					MonoSingleton<LoadingManager>.Instance.LoadStop();
					RefreshLeaderboard(scoreName);
				});
			}
		});
	}

	void RefreshLeaderboard (string scoreName)
	{
		// Users beyond the number of slots in UserArry are skipped, and if fewer users come back,
		// the remaining slots keep their previous text.
		for (int i = 0; i < avUserArry.Count(); i++) {
			if (i < UserArry.Length) {
				UserArry [i].Find ("name").GetComponent<Text> ().text = avUserArry.ElementAt (i).Get<string> ("playerName").ToString ();
				UserArry [i].Find ("score").GetComponent<Text> ().text = avUserArry.ElementAt (i).Get<int> (scoreName).ToString ();
			}
		}
	}
	/// <summary>
	/// 获取自己排行
	/// </summary>
	void GetSelfRank (string scoreName)
	{
		GetRank1 (scoreName);
	}

	/// <summary>
	/// Count of players with a strictly higher score, written by GetRank1.
	/// </summary>
	int rank1;

	/// <summary>
	/// 1-based position of the current player among equal scores, written by GetRank2.
	/// </summary>
	int rank2;

	/// <summary>
	/// 获取排在自己前面的用户总和
	/// </summary>
	void GetRank1 (string scoreName)
	{
		// Counts players with a strictly higher score on the server, not within one page of results.
		AVUser.Query.WhereGreaterThan (scoreName, AVUser.CurrentUser.Get<int> (scoreName)).CountAsync ().ContinueWith (t => {
			// On failure the chain stops here, so the player's own row keeps its previous values.
			if (!t.IsCanceled && !t.IsFaulted) {
				rank1 = t.Result;
				Loom.QueueOnMainThread (()=>{
					GetRank2(scoreName);
				});
			}
		});
	}

	/// <summary>
	/// 获取得分相等的最近一次更新的数据排序
	/// </summary>
	void GetRank2 (string scoreName)
	{
		// Ascending updatedAt puts the player whose record changed earliest first among equal
		// scores.
		AVUser.Query.WhereEqualTo (scoreName, AVUser.CurrentUser.Get<int> (scoreName))
			.OrderBy ("updatedAt").FindAsync ().ContinueWith (t => {
				if (!t.IsCanceled && !t.IsFaulted) {
					IEnumerable<AVUser> avuserArry = t.Result;
					// If the current user is not in the result, rank2 is unchanged and RefreshSelf
					// is not called.
					for (int i = 0; i < avuserArry.Count (); i++) {
						if (AVUser.CurrentUser.Username == avuserArry.ElementAt (i).Username) {
							rank2 = i + 1;
							Loom.QueueOnMainThread (()=>{
								RefreshSelf(scoreName);
							});
							break;
						}
					}
				}
			});
	}

	void RefreshSelf (string scoreName)
	{
		// Example: 12 players ahead and 3rd among equal scores gives rank 15.
		string rank = (rank1 + rank2).ToString ();
		UserSelf.Find ("name").GetComponent<Text> ().text = AVUser.CurrentUser.Get<string> ("playerName").ToString ();
		UserSelf.Find ("score").GetComponent<Text> ().text = AVUser.CurrentUser.Get<int> (scoreName).ToString ();
		UserSelf.Find ("rank").GetComponent<Text> ().text = rank;
	}

	#endregion

	/// <summary>
	/// 返回主页面
	/// </summary>
	public  void ReturnToMain ()
	{
		//返回到主场景
		SceneManager.LoadScene ("main");
	}

	void Start()
	{
		LeaderboardPanel.gameObject.SetActive (false);
	}

	/// <summary>
	/// 刷新类型排行榜
	/// </summary>
	public void RefreshLeaderboardWithScoreName(string scoreName)
	{
		// Unlike OpenLeaderboardPanel, this skips the reachability check and leaves the panel's
		// visibility unchanged.
		GetRank1To30 (scoreName);
		GetSelfRank (scoreName);
	}
}
