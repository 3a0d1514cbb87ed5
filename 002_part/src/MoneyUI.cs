/*
 * Shows the gold and gem balances from MoneyManager. The add buttons set Golbal.theShopShowState
 * before loading the shop scene, so the shop opens on the matching tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyUI : MonoSingleton<MoneyUI>
{
    public Text GoldText;
    public Text GemText;
    public Button AddGoldBtn;
    public Button AddGemBtn;

    void Start()
    {
        RefreshMoney();
        AddGoldBtn.onClick.AddListener(OpenShopWithGold);
        AddGemBtn.onClick.AddListener(OpenShopWithGem);
    }

    /// <summary>
    /// Called again after balances change, as ShopUI.CovnertGold does after a conversion.
    /// </summary>
    public void RefreshMoney()
    {
        GoldText.text = MoneyManager.Instance.GoldValue.ToString();
        GemText.text = MoneyManager.Instance.GemValue.ToString();
    }

    void OpenShopWithGold()
    {
        Golbal.theShopShowState = Golbal.ShopSHowState.Gold;
        Golbal.LoadScene("shop");
    }

    void OpenShopWithGem()
    {
        Golbal.theShopShowState = Golbal.ShopSHowState.Gem;
        Golbal.LoadScene("shop");
    }


}
