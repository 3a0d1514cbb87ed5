/*
 * Gives each install a LeanCloud account without the player typing credentials. The username is
 * the device identifier and the password is random, and both are kept in local storage. On start,
 * if online, it logs in with them. If login fails, it opens a panel asking for a display name,
 * which must be non-empty and free of a fixed keyword list, then signs up with that name and
 * zeroed score fields.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using LeanCloud;
using System.Security.Cryptography;

public class UserManager : MonoSingleton<UserManager>
{
	public RectTransform RegisterPanel;

	public Text PlayerNameText;

	string username;

	string password;

	string[] sensitiveKeywords;

	void Start()
	{
		RegisterPanel.localScale = Vector2.zero;
		//添加敏感关键字
		sensitiveKeywords = new string[] {
			"习近平",
			"台独",
			"K粉",
			"Ｋ粉",
			"法轮功",
			"江泽民",
			"吊",
			"操",
			"干",
			"草",
			"日",
			"鸡",
			"奸",
			"穴",
			"尿",
			"茎",
			"乳",
			"贱",
			"插",
			"滚",
			"靠",
			"肛",
			"妓",
			"屎",
			"淫",
			"骚",
			"fuck"
		};

		// Credentials are prepared before the reachability check, so they exist even offline.
		InitLocalUser ();
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("网络不可用");
			return;
		}
		Login ();
	}
	#region Local

	void InitLocalUser()
	{
		DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","user");
		// An empty stored username marks a first launch, and credentials are created once and then
		// reused.
		if (_dates["username"].ToString() == string.Empty) {
			_dates["username"] = SystemInfo.deviceUniqueIdentifier;
			_dates["password"] = CreatePassword ();
			DateBase.db.Update<DateBase.Date>("dates",_dates);
		}
		username = _dates["username"].ToString();
		password = _dates["password"].ToString();
	}

	static string CreatePassword()
	{
		// 32 random bytes encode to a 44-character Base64 password.
		byte[] bytes = new byte[32];
		RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider ();
		rng.GetBytes (bytes);
		return System.Convert.ToBase64String (bytes);
	}

	void ShowRegisterPanel()
	{
		RegisterPanel.DOScale (Vector2.one, 0.3f).SetEase (Ease.OutBack);
		//统计自定义用户名界面访问
		TalkingDataGA.OnEvent ("进入界面", new Dictionary<string, object> () {{"注册界面",1}});
	}

	void HideRegisterPanel()
	{
		RegisterPanel.DOScale (Vector2.zero, 0.3f).SetEase (Ease.InBack);
	}

	public void SubmitPlayerName()
	{
		if (string.IsNullOrEmpty (PlayerNameText.text)) {
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("请输入名称!",-1);
		}else if (CheckSensitiveKeyword ()) {
			HideRegisterPanel();
			Register ();
		} else {
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("请去除敏感关键字!",-1);
		}
	}

	bool CheckSensitiveKeyword()
	{
		foreach (string str in sensitiveKeywords) {
			// Case-sensitive substring match, so a listed single character anywhere in the name
			// rejects it.
			if (PlayerNameText.text.Contains (str)) {
				return false;
			}
		}
		return true;
	}

	#endregion
	#region Cloud

	void Register()
	{
		LeanCloud.AVUser user = new LeanCloud.AVUser ();
		user.Username = username;
		user.Password = password;
		// Each score field starts at 0, so ranking queries by field name find a value for a new
		// player.
		user.Add("playerName",PlayerNameText.text);
		user.Add ("scoreGolbal", 0);
		user.Add ("scoreJuggernaut", 0);
		user.Add ("scoreCentaurWarrunner", 0);
		user.Add ("scoreOmniKnight", 0);
		user.SignUpAsync ().ContinueWith (t =>
			{
				if (t.IsFaulted || t.IsCanceled) {
					Debug.Log ("注册失败!");
					// The panel was hidden on submit: it opens again so the player can retry.
					Loom.QueueOnMainThread(ShowRegisterPanel);
					return;
				} else {
					Debug.Log ("注册成功!");
				}
			});
	}

	public void Login()
	{
		LeanCloud.AVUser.LogInAsync (username, password).ContinueWith (t => {
			if (t.IsFaulted || t.IsCanceled) {
				Debug.Log ("登录失败!进行用户注册.");
				// Any login failure, including a network error, is treated as a missing account
				// and leads to the registration panel.
				Loom.QueueOnMainThread(ShowRegisterPanel);
			} else {
				Debug.Log ("登录成功!");
			}
		});
	}
	#endregion
}
