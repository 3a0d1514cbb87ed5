/*
 * Lets the player change the display name on their LeanCloud user. The panel scales in and out
 * with DOTween, and an empty name is rejected with a tip. After a successful save, the name in the
 * leaderboard's own-player row is updated on the main thread.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Rename : MonoBehaviour
{
	public RectTransform RenamePanel;

	public Text UserNewName;

	void Start ()
	{
		RenamePanel.localScale = Vector2.zero;
	}

	public void OpenRenamePanel ()
	{
		RenamePanel.DOScale (1, 0.3f).SetEase (Ease.OutBack);
	}

	public void CloseRenamePanel ()
	{
		RenamePanel.DOScale (0, 0.3f).SetEase (Ease.InBack);
	}

	public void SubmitPlayerName ()
	{
		if (string.IsNullOrEmpty (UserNewName.text)) {
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("请输入名称!", -1);
			return;
		}

		// The panel closes before the save completes, and a failed save is only logged, so the
		// shown name stays unchanged.
		CloseRenamePanel ();
		UpdatePlayerName (UserNewName.text);
	}

	void UpdatePlayerName (string name)
	{
		LeanCloud.AVUser user = LeanCloud.AVUser.CurrentUser;
		user ["playerName"] = name;
		user.SaveAsync ().ContinueWith (t =>
			{
				if (t.IsFaulted || t.IsCanceled) {
					Debug.Log ("更新名称失败!");
					return;
				} else {
					Debug.Log ("更新名称成功!");
					Loom.QueueOnMainThread(RefreshPlayerName);
				}
			});
	}

	/// <summary>
	/// 刷新LeanCloud页面Player Name
	/// </summary>
	void RefreshPlayerName()
	{
		MonoSingleton<LeaderboardUI>.Instance.UserSelf.Find ("name")
		.GetComponent<Text> ().text = LeanCloud.AVUser.CurrentUser.Get<string> ("playerName").ToString ();
	}
}
