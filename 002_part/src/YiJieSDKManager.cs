/*
 * Bridges the game to a native payment/platform library through P/Invoke, passing the current
 * Android activity as a raw JNI pointer to every call. Start initialises the library on Android,
 * stores the library's music setting in the "common" row of the "dates" table, and keeps this
 * object alive across scene loads. Billing and Exit hand the library this object's name and a
 * method name. The library answers with a JSON string to PayResult or ExitResult. PayResult
 * chooses what to grant from the global Golbal.PayID and not from the callback payload, so that
 * value must name the item being bought when the result arrives.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// 益杰SDK管理类，初始化、支付、退出
/// </summary>
public class YiJieSDKManager : MonoSingleton<YiJieSDKManager>
{
    /// <summary>
    /// This object name is passed to the native library as the target for its result callbacks,
    /// together with the name of the private method that handles them.
    /// </summary>
    private const string CallBackGameObject = "YiJieSDKManager";

    /// <summary>
    /// Every entry point takes the activity pointer from AndroidJavaObject.GetRawObject. The
    /// activity is fetched fresh from UnityPlayer.currentActivity for each call and released by the
    /// using blocks.
    /// </summary>
    [DllImportAttribute("sfunityoffline", EntryPoint = "onInit")]
    private static extern void onInit(System.IntPtr context);

    [DllImportAttribute("sfunityoffline", EntryPoint = "onInit_listener")]
    private static extern void onInit_listener(System.IntPtr context, string gameObject, string listener);

    [DllImportAttribute("sfunityoffline", EntryPoint = "onExit")]
    private static extern void onExit(System.IntPtr context);

    [DllImportAttribute("sfunityoffline", EntryPoint = "onExitWithUI")]
    private static extern void onExitWithUI(System.IntPtr context, string gameObject, string runtimeScriptMethod);

    [DllImportAttribute("sfunityoffline", EntryPoint = "pay")]
    private static extern void pay(System.IntPtr context, string id, string gameObject, string runtimeScriptMethod);

    [DllImportAttribute("sfunityoffline", EntryPoint = "isPaid")]
    private static extern int isPaid(System.IntPtr context, string id);

    [DllImportAttribute("sfunityoffline", EntryPoint = "viewMoreGames")]
    private static extern void viewMoreGames(System.IntPtr context);

    [DllImportAttribute("sfunityoffline", EntryPoint = "isMusicEnabled")]
    private static extern int isMusicEnabled(System.IntPtr context);

    [DllImportAttribute("sfunityoffline", EntryPoint = "onPause")]
    private static extern void onPause(System.IntPtr context);

    [DllImportAttribute("sfunityoffline", EntryPoint = "onResume")]
    private static extern void onResume(System.IntPtr context);

    [DllImportAttribute("sfunityoffline", EntryPoint = "setPaid")]
    private static extern void setPaid(System.IntPtr context, string id);

    [DllImportAttribute("sfunityoffline", EntryPoint = "extend")]
    private static extern void extend(System.IntPtr context, string data, string gameObject, string listener);


    public void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            // The native library is set up only when running on Android, and the music setting is
            // read only then.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The library is initialised before InitMusic queries it for the music
                    // setting.
                    onInit(jo.GetRawObject());
                    InitMusic();
                }
            }
        }
        DontDestroyOnLoad(gameObject);//切换场景时不销毁该UI
    }

    /// <summary>
    /// 益杰数据初始化回调
    /// </summary>
    /// <param name="result">结果</param>
    private void initResult(string result)
    {
        // Parses the JSON result into its "tag" and "value" strings and only logs them.
        Debug.Log("----------测试Log:初始化>>" + result);
        SFJSONObject json = new SFJSONObject(result);
        string tag = (string)json.get("tag");
        string value = (string)json.get("value");
        Debug.Log("tag:" + tag + " value:" + value);
    }

    /// <summary>
    /// 初始化音乐音量并将其计入数据库
    /// </summary>
    private void InitMusic()
    {
        //先获取dates数据表common主键的数据
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        // Logs the stored value before it is replaced by the library's setting.
        Debug.Log("音乐音量为：" + date["music"].ToString());
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // isMusicEnabled returns an int, so the "music" field is overwritten with that int
                // whatever type it held before.
                date["music"] = isMusicEnabled(jo.GetRawObject());
                DateBase.db.Update<DateBase.Date>("dates", date);
            }
        }
    }

    /// <summary>
    /// 查看更多游戏
    /// </summary>
    public void MoreGames()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                viewMoreGames(jo.GetRawObject());
            }
        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="id">物品Id</param>
    public void Billing(string id)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
				//调用SDK计费提示框
                Debug.Log("开始购买。。");
                // "PayResult" names the method below that receives the outcome, so renaming that
                // method breaks purchase handling.
                pay(jo.GetRawObject(), id, CallBackGameObject, "PayResult");
            }
        }
    }

    /// <summary>
    /// 退出游戏调用SDK提整方法
    /// </summary>
    public void Exit()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // ExitResult receives the callback, and it ends the application.
                onExitWithUI(jo.GetRawObject(), CallBackGameObject, "ExitResult");
            }
        }
    }


    #region 回调
    /// <summary>
    /// Handles the JSON purchase result: code "0" grants the item, "1" and "2" show failure or
    /// cancel banners, and anything else is ignored.
    /// </summary>
    private void PayResult(string result)
    {
        Debug.Log("------------PayResult=" + result);
        SFJSONObject json = new SFJSONObject(result);
        // customParams is read but is not used to decide anything below.
        string resultCode = (string)json.get("result");
        string customParams = (string)json.get("customParams");
        switch (resultCode)
        {
            case "0"://购买成功
                Debug.Log("----------测试Log:购买成功>>" + result);
                // The item is chosen from Golbal.PayID: "2", for example, grants 132 gems and
                // records a 12 CNY transaction.
                switch (Golbal.PayID)//效果：获得宝石
                {
                    case "0":
                        MonoSingleton<MoneyManager>.Instance.GemCalculation(10);
                        MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买成功!获得10宝石!", 1);
                        Analytics.Transaction("Gem",1, "CNY");
                        break;
                    case "1":
                        MonoSingleton<MoneyManager>.Instance.GemCalculation(66);
                        MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买成功!获得66宝石!", 1);
                        Analytics.Transaction("Gem", 6, "CNY");
                        break;
                    case "2":
                        MonoSingleton<MoneyManager>.Instance.GemCalculation(132);
                        MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买成功!获得132宝石!", 1);
                        Analytics.Transaction("Gem", 12, "CNY");
                        break;
                    case "3":
                        MonoSingleton<MoneyManager>.Instance.GemCalculation(216);
                        MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买成功!获得216宝石!", 1);
                        Analytics.Transaction("Gem", 18, "CNY");
                        break;
                    case "4":
                        MonoSingleton<MoneyManager>.Instance.GemCalculation(300);
                        MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买成功!获得300宝石!", 1);
                        Analytics.Transaction("Gem", 25, "CNY");
                        break;
                    case "5":
                        MonoSingleton<MoneyManager>.Instance.GemCalculation(390);
                        MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买成功!获得390宝石!", 1);
                        Analytics.Transaction("Gem", 30, "CNY");
                        break;
                    case "6"://礼包购买
                        // Product "6" delegates the grant to the gift UI and adds no gems here.
                        MonoSingleton<MainManager>.Instance.theGiftUI.GetGift01Reward();
                        Analytics.Transaction("Gem", 1, "CNY");
                        break;
                    case "7"://无尽模式复活购买
                        MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.BuyRebornSuccess();
                        // The amount is a decimal literal because Analytics.Transaction takes a
                        // decimal price.
                        Analytics.Transaction("Gem", 0.1m, "CNY");
                        break;
                    case "8":
                        MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.BuyRebornSuccess();
                        Analytics.Transaction("Gem", 1, "CNY");
                        break;
                }
                // Runs for every successful payment, even when PayID matched no case, so the money
                // display and the TalkingData charge record are still updated.
                MonoSingleton<MoneyUI>.Instance.RefreshMoney();
                // Golbal.TDPayID is the order id reported to TalkingData as charged, so it must
                // match the order started before this purchase.
                TDGAVirtualCurrency.OnChargeSuccess(Golbal.TDPayID);
                break;
            case "1"://购买失败
                Debug.Log("----------测试Log:购买失败>>" + result);
                MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买失败!", -1);
                break;
            case "2"://用户支付时取消(商品购买取消/继续游戏)
                Debug.Log("----------测试Log:购买取消>>" + result);
                MonoSingleton<TipsManager>.Instance.ShowBannerTips("购买取消!", -1);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 退出回调
    /// </summary>
    /// <param name="result">结果</param>
    private void ExitResult(string result)
    {
        Debug.Log("----------测试Log:退出>>" + result);
        Debug.Log("ExitResult:" + tag + " result:" + result);
        // TalkingData is ended before Application.Quit so the session is closed while the process
        // is still running.
        TalkingDataGA.OnEnd();
        Debug.Log("ExitResult ####### Application.Quit ");
        Application.Quit();
    }

    #endregion
}
