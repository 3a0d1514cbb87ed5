/*
 * Runs a seven-day sign-in reward cycle, kept in the local "signIn" record. Opening it needs a
 * connection: the day counter is reset after a full cycle, the last sign-in time is read locally,
 * and the server's time is fetched instead of the device clock. SignInTime compares calendar dates
 * to decide whether the reward button appears, then opens the panel. GetSignInReward grants the
 * current day's reward, advances the counter and stores the server time as the last sign-in.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using LeanCloud;

public class SignInUI : MonoBehaviour {

	public RectTransform SigninPanel;

	public Button GetRewardBtn;

	public Toggle[] DayArryToggle;

	//上次签到时间
	System.DateTime lastTime;

	//筛差签到天数
	int diffDay;

	//当前服务器时间
	System.DateTime currectTime;

	void Start () {
		// The panel starts at zero scale, and the reward button stays hidden until SignInTime
		// decides.
		SigninPanel.localScale = Vector2.zero;
		GetRewardBtn.gameObject.SetActive (false);
	}

	public void InitSignInPanel() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			ResetOnDay ();
			InitNetWork ();
		} else {
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("网络不可用!",-1);
		}
	}

	void OpenSignInPanel () {
		RefreshDayToggle();
		SigninPanel.DOScale (1, 0.2f).SetEase (Ease.OutBack);
		//统计打开次数
		TalkingDataGA.OnEvent ("打开", new Dictionary<string, object> () {{"界面","签到"}});
	}

	public void CloseSignInPanel () {
		SigninPanel.DOScale (0, 0.2f).SetEase (Ease.InBack);
	}

	void ResetOnDay () {
		DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","signIn");
		int onDay = (int)_dates["onDay"];
		// After day 7's reward onDay is 7, so it is cleared here on the next opening and the cycle
		// restarts.
		if (onDay >= 7) {
			onDay = 0;
			_dates["onDay"] = onDay;
			DateBase.db.Update<DateBase.Date>("dates",_dates);
		}
	}

	void InitNetWork () {
		DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","signIn");
		// The stored lastTime must be a date string DateTime.Parse accepts, or this throws before
		// the server time is fetched.
		lastTime = System.DateTime.Parse (_dates ["lastTime"].ToString());
		Debug.Log (lastTime);
		GetServerTime ();
	}

	//Cloud
	void GetServerTime () {
		MonoSingleton<LoadingManager>.Instance.LoadStart ();
		LeanCloud.AVCloud.GetServerDateTime ().ContinueWith (t => {
			if (t.IsCanceled || t.IsFaulted) {
				Loom.QueueOnMainThread (()=>{
					MonoSingleton<LoadingManager>.Instance.LoadError();
				});
			} else {
				currectTime = t.Result;
				Loom.QueueOnMainThread (()=>{
					SignInTime ();
					MonoSingleton<LoadingManager>.Instance.LoadStop();
				});
			}
		});
	}
		
	void SignInTime () {
		System.TimeSpan diffSpan = currectTime.Date.Subtract (lastTime.Date);
		// Calendar days: the same day gives 0, so no reward; the next morning gives 1.
		diffDay = diffSpan.Days;
		Debug.Log ("距上次签到已过天数:" + diffDay);
		// Example: last sign-in on the 3rd and server date the 4th gives 1 and keeps the streak.
		// The 6th gives 3, which restarts the cycle at day 1. A difference of 0 or less leaves the
		// button hidden here.
		if (diffDay == 1) {
			GetRewardBtn.gameObject.SetActive (true);
		} else if (diffDay > 1) {
			DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","signIn");
			_dates["onDay"] = 0;
			DateBase.db.Update<DateBase.Date>("dates",_dates);
			GetRewardBtn.gameObject.SetActive (true);
		} 
		// The panel opens whether or not a reward is due, showing progress through
		// RefreshDayToggle.
		OpenSignInPanel();
	}
		
	void RefreshDayToggle()
	{
		DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","signIn");
		int onDay = (int)_dates["onDay"];
		// Ticks the first onDay toggles, so onDay 3 marks days 1 to 3 as claimed. DayArryToggle
		// needs at least seven entries.
		for (int i = 0; i < 7; i++) {
			DayArryToggle [i].isOn = i < onDay;
		}
	}

	public void GetSignInReward () {
		DateBase.Date _dates= DateBase.db.SelectKey<DateBase.Date>("dates","signIn");
		int onDay = (int)_dates["onDay"];
		// Each case grants one day's reward and advances onDay by one. A value outside 0 to 6
		// grants nothing but still stamps lastTime below.
		switch (onDay) {
		case 0:
			MonoSingleton<MoneyManager>.Instance.GoldCalculation (1888);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得1888金币!",1);
			onDay = 1;
			//统计现金币
			TDGAVirtualCurrency.OnReward (1888, "登录1天");
			//统计获取的金币
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"gold",1888}});
			break;
		case 1:
			// Free draws are counted in the "key" field of the "common" record, not in the sign-in
			// record.
			DateBase.Date _common= DateBase.db.SelectKey<DateBase.Date>("dates","common");
			int _commonKey = (int)_common["key"];
			_commonKey += 3;
			_common["key"] = _commonKey;
			DateBase.db.Update<DateBase.Date>("dates",_common);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得免费抽奖3次!",1);
			onDay = 2;
			//统计获取的免费抽奖
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"key",3}});
			break;
		case 2:
			MonoSingleton<MoneyManager>.Instance.GoldCalculation (2888);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得2888金币!",1);
			onDay = 3;
			//统计现金币
			TDGAVirtualCurrency.OnReward (2888, "登录3天");
			//统计获取的金币
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"gold",2888}});
			break;
		case 3:
			MonoSingleton<MoneyManager>.Instance.GemCalculation (20);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得20宝石!",1);
			onDay = 4;
			//统计现金币
			TDGAVirtualCurrency.OnReward (10000, "登录4天");
			//统计获取的钻石
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"gem",20}});
			break;
		case 4:
			MonoSingleton<MoneyManager>.Instance.GoldCalculation (3888);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得3888金币!",1);
			onDay = 5;
			//统计现金币
			TDGAVirtualCurrency.OnReward (3888, "登录5天");
			//统计获取的金币
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"gold",3888}});
			break;
		case 5:
			DateBase.Date _common1= DateBase.db.SelectKey<DateBase.Date>("dates","common");
			int _commonKey1 = (int)_common1["key"];
			_commonKey1 += 5;
			_common1["key"] = _commonKey1;
			DateBase.db.Update<DateBase.Date>("dates",_common1);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得免费抽奖5次!",1);
			onDay = 6;
			//统计获取的免费抽奖
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"key",5}});
			break;
		case 6:
			MonoSingleton<MoneyManager>.Instance.GemCalculation (50);
			MonoSingleton<TipsManager>.Instance.ShowBannerTips ("获得50宝石!",1);
			onDay = 7;
			//统计现金币
			TDGAVirtualCurrency.OnReward (25000, "登录7天");
			//统计获取的钻石
			UnityEngine.Analytics.Analytics.CustomEvent("bonus", new Dictionary<string, object>{{"gem",50}});
			break;
		}
		_dates["onDay"] = onDay;
		// Storing the server time keeps both sides of the next date comparison on the server's
		// clock.
		_dates["lastTime"] = currectTime;
		DateBase.db.Update<DateBase.Date>("dates",_dates);
		RefreshDayToggle ();
		// Gold and gems were changed through MoneyManager, so the money display is refreshed here.
		MonoSingleton<MoneyUI>.Instance.RefreshMoney ();
		GetRewardBtn.gameObject.SetActive (false);
	}
}
