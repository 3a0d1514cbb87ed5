/*
 * Runs the shop screen. On Start it switches on the gold or gem tab chosen by whoever loaded the
 * scene, hides two items for one pay channel and logs an analytics event. Gems convert to gold
 * through MoneyManager. Gem packs are bought through the SDK billing call, paired with an
 * analytics charge request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class ShopUI : MonoBehaviour {
    public Toggle GoldToggle;
    public Toggle GemToggle;

    public GameObject Item05;
    public GameObject Item06; 

    void Start()
    {
        InitShow();
        InitItem();

        TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object> { { "界面", "商城" } });

    }


    void InitShow()
    {
        // Any other state leaves both toggles as the scene set them.
        switch (Golbal.theShopShowState)
        {
            case Golbal.ShopSHowState.Gem:
                GemToggle.isOn = true;
                break;
            case Golbal.ShopSHowState.Gold:
                GoldToggle.isOn = true;
                break;
        }
    }

    void InitItem()
    {
        // Item05 and Item06 are hidden only for this pay channel and shown for all others.
        if (Golbal.thePayChannel == Golbal.PayChannel.电信爱游戏)
        {
            Item05.gameObject.SetActive(false);
            Item06.gameObject.SetActive(false);
        }
        else
        {
            Item05.gameObject.SetActive(true);
            Item06.gameObject.SetActive(true);
        }

    }


    public void CovnertGold(int gemValue)
    {
        // The rate is 500 gold per gem, so converting 10 gems spends 10 and adds 5000 gold.
        // Without enough gems a banner tip appears and no balance changes. The balance text is
        // refreshed in both cases.
        if (MoneyManager.Instance.IsCanBuyGem(gemValue))
        {
            MoneyManager.Instance.GemCalculation(-gemValue);
            MoneyManager.Instance.GoldCalculation(gemValue * 500);

            TDGAItem.OnPurchase("兑换金币", gemValue * 500,0.002f);
            Analytics.CustomEvent("money", new System.Collections.Generic.Dictionary<string, object>
        {
            { "gold_get", gemValue * 500 },
            { "gem_cost", gemValue }
        });
        }
        else
        {
            TipsManager.Instance.ShowBannerTips("宝石不足,无法兑换!", -1);
        }
        MoneyUI.Instance.RefreshMoney();
    }
     

    public void BuyGem(string index)
    {
        // The pack index is stored in Golbal.PayID and passed to the SDK billing call.
        Golbal.PayID = index;
        MonoSingleton<YiJieSDKManager>.Instance.Billing(index);


        // The charge id joins the device identifier with the current time as text.
        Golbal.TDPayID = SystemInfo.deviceUniqueIdentifier + System.DateTime.Now.ToString();

        // Each index maps to a pack label and price for the analytics charge request. An index
        // outside "1" to "6" sends no charge request, although billing has already been called.
        switch (Golbal.PayID)
        {
            case "1":
                TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "1元10宝石", 1d, "CNY", 1d * 5000, string.Empty);
                break;
            case "2":
                TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "6元66宝石", 6d, "CNY", 6d * 5500, string.Empty);
                break;
            case "3":
                TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "12元132宝石", 12d, "CNY", 12d * 5500, string.Empty);
                break;
            case "4":
                TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "18元216宝石", 18d, "CNY", 18d * 6000, string.Empty);
                break;
            case "5":
                TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "25元300宝石", 25d, "CNY", 25d * 6000, string.Empty);
                break;
            case "6":
                TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "30元390宝石", 30d, "CNY", 30d * 6500, string.Empty);
                break;
        }
    }

    public void RetunToMain()
    {
        Golbal.LoadScene("main");
    }


}
