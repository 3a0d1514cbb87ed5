/*
 * Runs a treasure-chest lottery screen: panels pop in and out with scale tweens, and each draw
 * picks a weighted random reward. Free draws spend the stored key count, paid draws spend gems,
 * and one entry point draws without any check or cost. Every draw entry point clears two parallel
 * reward lists, fills them through GetRandomLottery, and starts WaitShowRewardItem to reveal them.
 * The rewards are only granted when CloseRewardWindow runs GetRewardItems, which adds gold, gems
 * or keys. The key count lives in the "key" field of the "common" record in the "dates" table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using iBoxDB.LocalServer;

public class LotteryUI : MonoBehaviour
{
    public RectTransform LotteryPanel;
    public Text FreeTimesText;
    public Transform TreasureTrans;
    public ParticleSystem effect_treasure;
    public RectTransform RandomItemList;
    public GameObject RewardObj;
    public Image[] RewardImageArry;
    /// <summary>
    /// Relative weights per reward name, filled in Start. GetRandomLottery scales by their sum, so
    /// they need not total 100; here they sum to 86.5, giving gold01 about 69%.
    /// </summary>
    public Dictionary<string, float> lotteryItemProbilityDic = new Dictionary<string,float>();

    /// <summary>
    /// Parallel lists where index i of the names and the values describes one drawn reward; both
    /// are always cleared and appended together.
    /// </summary>
    List<string> rewardArry_name = new List<string>();
    List<int> rewardArry_value = new List<int>();

    /// <summary>
    /// Prefab loaded in Start and instantiated each time rewards are revealed.
    /// </summary>
    GameObject effect_treasureOpen;
    void Start()
    {
        InitLottery();
        InitRewardImageArry();
        lotteryItemProbilityDic.Add("gold01", 60);
        lotteryItemProbilityDic.Add("gold02", 20);
        lotteryItemProbilityDic.Add("gem01", 1);
        lotteryItemProbilityDic.Add("gem02", 0.5f);
        lotteryItemProbilityDic.Add("key", 5);
        effect_treasureOpen = Resources.Load("effect/ui/main/effect_treasureOpen", typeof(GameObject)) as GameObject;
    }
    void Update()
    {

    }

    void InitLottery()
    {
        // Zero-duration scale tweens hide both panels at once so they can later pop in from scale
        // 0.
        LotteryPanel.DOScale(0, 0);
        RandomItemList.DOScale(0, 0);
        effect_treasure.Stop();
        RewardObj.gameObject.SetActive(false);
        // SetLoops(-1) repeats both shake tweens without end, so the chest keeps wobbling idle.
        TreasureTrans.DOShakeRotation(20, 20, 10, 50).SetLoops(-1).SetEase(Ease.InOutSine);
        TreasureTrans.DOShakeScale(20, 0.2f, 10, 10).SetLoops(-1).SetEase(Ease.InOutSine);
    }
    void RefreshKeys()
    {
        DateBase.Date d = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        int keys = (int)d["key"];
        FreeTimesText.text = string.Format("免费次数:{0}次",keys);
    }
    void InitRewardImageArry()
    {
        for (int i = 0; i < RewardImageArry.Length; i++)
        {
            RewardImageArry[i].gameObject.SetActive(false);
        }
    }

    public void OpenLotteryPanel()
    {
        RefreshKeys();
        LotteryPanel.DOScale(1, 0.2f).SetEase(Ease.OutBack);
        effect_treasure.Play();
        TalkingDataGA.OnEvent("打开",new Dictionary<string, object>(){{"界面",("抽奖")}});
    }
    public void CloseLotteryPanel()
    {
        LotteryPanel.DOScale(0, 0.2f).SetEase(Ease.InBack);
        effect_treasure.Stop();
    }

    public void OpenRandomItemList()
    {
        RandomItemList.DOScale(1, 0.2f).SetEase(Ease.OutBack);
        effect_treasure.Stop();
    }
    public void CloseRandomItemList()
    {
        RandomItemList.DOScale(0, 0.2f).SetEase(Ease.InBack);
        effect_treasure.Play();
    }



    public void DrawLotteryFree()
    {
        //抽奖--免费
        DateBase.Date d = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        int keys = (int)d["key"];
        // Caps a free draw at 10: 13 keys give 10 draws leaving 3, and 4 keys give 4 draws leaving
        // 0; with 0 or fewer keys only the tip is shown and drawTimes stays 0.
        int drawTimes = 0;
        if (keys >= 10)
        {
            drawTimes = 10;
        }
        else if (keys > 0 && keys <= 9)
        {
            drawTimes = keys;
        }
        else if (keys <= 0)
        {
            MonoSingleton<TipsManager>.Instance.ShowBannerTips("免费抽奖次数不足",-1);
        }
        if (drawTimes > 0)
        {
            rewardArry_name.Clear();
            rewardArry_value.Clear();
            for (int i = 0; i < drawTimes; i++)
            {
                GetRandomLottery();
            }
            // Only shows the rewards; they are granted later by CloseRewardWindow.
            StartCoroutine(WaitShowRewardItem());
            // The spent keys are saved and the label is refreshed right after drawing, before the
            // rewards are revealed.
            keys = keys-drawTimes;
            d["key"] = keys;
            DateBase.db.Update<DateBase.Date>("dates", d);
            RefreshKeys();
        }
    }
    public void DrawLotteryOnce()
    {
        //抽奖1次--500钻
        if (MonoSingleton<MoneyManager>.Instance.IsCanBuyGem(1))
        {
            rewardArry_name.Clear();
            rewardArry_value.Clear();
            GetRandomLottery();
            StartCoroutine(WaitShowRewardItem());
            MonoSingleton<MoneyManager>.Instance.GemCalculation(-1);
            MonoSingleton<MoneyUI>.Instance.RefreshMoney();
            TDGAItem.OnPurchase("抽奖1次", 500, 0.002f);
        }
        else
        {
            MonoSingleton<TipsManager>.Instance.ShowEnterShopDialog("gem");
        }
    }

    /// <summary>
    /// Same single draw as DrawLotteryOnce, but with no balance check or deduction; it only
    /// refreshes the money display.
    /// </summary>
    public void OnCostCNY(){
        //抽奖1次--充值
        rewardArry_name.Clear();
        rewardArry_value.Clear();
        GetRandomLottery();
        StartCoroutine(WaitShowRewardItem());
        MonoSingleton<MoneyUI>.Instance.RefreshMoney();
    }

    public void DrawLotteryTen()
    {
        //抽奖10次--4000
        if (MonoSingleton<MoneyManager>.Instance.IsCanBuyGem(8))
        {
            rewardArry_name.Clear();
            rewardArry_value.Clear();
            for (int i = 0; i < 10; i++)
            {
                GetRandomLottery();
            }
            StartCoroutine(WaitShowRewardItem());
            MonoSingleton<MoneyManager>.Instance.GemCalculation(-8);
            MonoSingleton<MoneyUI>.Instance.RefreshMoney();
            TDGAItem.OnPurchase("抽奖10次", 4000, 0.002f);
        }
        else
        {
            MonoSingleton<TipsManager>.Instance.ShowEnterShopDialog("gem");
        }
    }
    IEnumerator WaitShowRewardItem()
    {
        // The 0.3 s delay lets the draw's caller finish before the chest effect stops and the open
        // effect spawns.
        yield return new WaitForSeconds(0.3f);
        effect_treasure.Stop();
        GameObject effectObj = Object.Instantiate(effect_treasureOpen);
        RewardObj.gameObject.SetActive(true);
        InitRewardImageArry();
        // Walks every image slot and waits 0.1 s per slot, hidden ones included. Rewards beyond
        // the slot count are not shown but are still granted by GetRewardItems.
        for (int i = 0; i < RewardImageArry.Length; i++)
        {
            if (i < rewardArry_name.Count)
            {
                RewardImageArry[i].gameObject.SetActive(true);
                RewardImageArry[i].sprite = Golbal.GetSprite("ui/lottery/" + rewardArry_name[i]);
                RewardImageArry[i].GetComponentInChildren<Text>().text = rewardArry_value[i].ToString();
                // Snapping to 270 degrees on y, then tweening to 0 over 0.3 s, turns each card
                // into view.
                RewardImageArry[i].transform.DORotate(new Vector3(0, 270, 0), 0);
                RewardImageArry[i].transform.DORotate(new Vector3(0, 0, 0), 0.3f);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void CloseRewardWindow()
    {
        // Grants rewards before hiding, so closing the window is what credits the draw.
        GetRewardItems();
        RewardObj.gameObject.SetActive(false);
        effect_treasure.Play();
    }

    void GetRewardItems()
    {
        for (int i = 0; i < rewardArry_name.Count; i++)
        {
            // Gold and gem amounts go through MoneyManager. Key rewards are added to the stored
            // key count and saved, and the displays refresh once after the loop.
            switch (rewardArry_name[i])
            {
                case "gold01":
                case "gold02":
                    MonoSingleton<MoneyManager>.Instance.GoldCalculation(rewardArry_value[i]);
                    TDGAVirtualCurrency.OnReward(rewardArry_value[i], "抽奖获得");
                    break;
                case "gem01":
                case "gem02":
                    MonoSingleton<MoneyManager>.Instance.GemCalculation(rewardArry_value[i]);
                    // The analytics amount for gems is the gem value scaled by 500, the same
                    // factor the single paid draw reports.
                    TDGAVirtualCurrency.OnReward(rewardArry_value[i]*500, "抽奖获得");
                    break;
                case "key":
                    DateBase.Date d = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
                    int keys = (int)d["key"];
                    keys += rewardArry_value[i];
                    d["key"] = keys;
                    DateBase.db.Update<DateBase.Date>("dates", d);
                    break;
            }
        }
        MonoSingleton<MoneyUI>.Instance.RefreshMoney();
        RefreshKeys();
    }
    void GetRandomLottery()
    {
        // Roulette selection over the summed weights, tried in the dictionary's enumeration order.
        // With weights 60, 20, 1, 0.5, 5 (sum 86.5) and Random.value 0.8, rand is 69.2. It is not
        // below 60, so it drops to 9.2, which is below 20, picking gold02.
        float probMax = 0;
        foreach (KeyValuePair<string, float> pair in lotteryItemProbilityDic)
        {
            probMax += pair.Value;
        }
        float rand = Random.value * probMax;
        foreach (KeyValuePair<string, float> pair in lotteryItemProbilityDic)
        {
            if (rand < pair.Value)
            {
                int value = 0;
                switch (pair.Key)
                {
                    case "gold01":
                        // Integer Random.Range excludes the upper bound, so this gives 100 to 1000
                        // inclusive.
                        value = Random.Range(100, 1001);
                        break;
                    case "gold02":
                        value = Random.Range(1000, 3001);
                        break;
                    case "gem01":
                        value = Random.Range(1, 11);
                        break;
                    case "gem02":
                        value = Random.Range(10, 31);
                        break;
                    case "key":
                        value = Random.Range(1, 6);
                        break;
                }
                rewardArry_name.Add(pair.Key);
                rewardArry_value.Add(value);
                return;
            }
            rand -= pair.Value;
        }

        // Fallback when rand is not below any remaining weight, such as Random.value returning
        // exactly 1.
        rewardArry_name.Add("gold01");
        rewardArry_value.Add(Random.Range(100, 1001));
    }
}
