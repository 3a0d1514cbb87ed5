// Stand-in for the KTPlay community SDK: the community view, its callbacks, chat and tagging.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class KTPlay
{
	static readonly Dictionary<string, (MonoBehaviour obj, KTCallback cb)> callbacks = new Dictionary<string, (MonoBehaviour, KTCallback)>();
	static bool showing;

	public class KTPlayCallbackParams
	{
		public enum KTPlayEvent { OnAppear, OnDisappear, OnDispatchRewards, OnActivityStatusChanged, OnAvailabilityChanged, OnDeepLink, OnScreenshot, OnInterstitialShow, OnKTError }
		public enum KTInterstitialState { OnInterstitialNotificationWillAppear, OnInterstitialNotificationDidFinish, OnInterstitialNotificationDidCancel }

		public KTPlayEvent KTPlayEventResult;
		public bool hasNewActivity, isEnabled;
		public IList rewards;
		public string linkScheme;
		public KTError playError;
		public KTInterstitialState interstitialState;

		public KTPlayCallbackParams(string param)
		{
			using JsonDocument doc = JsonDocument.Parse(param);
			JsonElement e = doc.RootElement;
			KTPlayEventResult = KTService.Event<KTPlayEvent>(e);
		}
	}

	public class KTPlayRewardsItem
	{
		public string name, typeId;
		public long value;
	}

	public static void SetViewDidAppearCallback(MonoBehaviour obj, KTCallback cb) { callbacks["appear"] = (obj, cb); }
	public static void SetViewDidDisappearCallback(MonoBehaviour obj, KTCallback cb) { callbacks["disappear"] = (obj, cb); }
	// The stand-in has no rewards, activities, availability changes, deep links or screenshots to report.
	public static void SetDidDispatchRewardsCallback(MonoBehaviour obj, KTCallback cb) { }
	public static void SetActivityStatusChangedCallback(MonoBehaviour obj, KTCallback cb) { }
	public static void SetAvailabilityChangedCallback(MonoBehaviour obj, KTCallback cb) { }
	public static void SetDeepLinkCallback(MonoBehaviour obj, KTCallback cb) { }
	public static void SetScreenshotCallback(MonoBehaviour obj, KTCallback cb) { }

	/// <summary>
	/// This stub always returns true; the KTPlay SDK reports whether the service is available,
	/// which can change, as the OnAvailabilityChanged event shows.
	/// </summary>
	public static bool IsEnabled() => true;
	public static bool IsShowing() => showing;

	public static void Show()
	{
		if (showing) return;
		showing = true;
		KTService.Log("community view shown");
		Fire("appear", "OnAppear");
	}

	public static void Dismiss()
	{
		if (!showing) return;
		showing = false;
		KTService.Log("community view dismissed");
		Fire("disappear", "OnDisappear");
	}

	static void Fire(string kind, string evt)
	{
		if (callbacks.TryGetValue(kind, out var c)) KTService.Answer(c.obj, c.cb, new Dictionary<string, object> { ["event"] = evt });
	}

	public static void ShowRedemptionView() { KTService.Log("redemption view (service pages not available)"); }

	public static void ShareImageToKT(string imagePath, string description) { KTService.Log("share image " + imagePath + " \"" + description + "\" (service pages not available)"); }

	public static void SetNotificationEnabled(bool enabled) { KTService.Log("notifications " + (enabled ? "enabled" : "disabled")); }

	/// <summary>
	/// This stub only logs and never calls cb, so none of the KTInterstitialState events ever
	/// arrive, unlike the KTPlay SDK, which reports them as the notification appears and closes.
	/// </summary>
	public static void ShowInterstitialNotification(MonoBehaviour obj, KTCallback cb, string identifier)
	{
		KTService.Log("interstitial notification " + identifier + " (service pages not available)");
	}
}

public static class KTChat
{
	public static void ShowGroupChatView(string groupId) { KTService.Log("group chat " + groupId + " (service pages not available)"); }
}

public static class KTTagging
{
	static bool Tag(string what) { KTService.Log("tagging " + what); return true; }

	public static bool OnChargeRequest(string orderId, string currencyType, int currencyAmount, string productId, long productAmount, string paymentChannel) =>
		Tag("charge request " + orderId + " " + currencyType + " " + currencyAmount + " " + productId + " x" + productAmount + " via " + paymentChannel);
	public static bool OnChargeSuccess(string orderId) => Tag("charge success " + orderId);
	public static bool OnStageStart(int stage) => Tag("stage start " + stage);
	public static bool OnStagePass(int stage, long duration) => Tag("stage pass " + stage + " in " + duration);
	public static bool OnStageFailed(int stage, long duration) => Tag("stage failed " + stage + " in " + duration);
	public static bool OnLevelUp(int newLevel, long duration) => Tag("level up " + newLevel + " in " + duration);
	public static bool SetUserProfile(string username, int age, int gender) => Tag("user profile " + username + " age " + age + " gender " + gender);
	public static bool SetNumericalValue(string key, int value) => Tag("event " + key + " = " + value);
	public static bool SetValue(string key, string value) => Tag("event " + key + " = " + value);
}
