/*
 * Shows the player's achievements, each one a row stored under its own key in the "dates" table
 * with state, value, maxValue, name, description, rewardType and rewardValue. On start,
 * InitAchievement first moves any "start" row whose progress has reached its target to "complete"
 * and moves claimable rows to the top of the list. RefreshAchievement then draws every row from
 * the database according to its state. GetReward pays out the reward, marks the row "end" and
 * redraws, so each state is drawn only from what is stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 成就系统UI逻辑
/// </summary>
public class AchievementUI : MonoBehaviour
{
    #region 初始化
    //各成就UI
    public Transform[] AchievementAry;   


    /// <summary>
    /// 场景开始时的预处理
    /// </summary>
    void Start()
    {
        // InitAchievement must run first because it can write "complete" back to the database, and
        // RefreshAchievement re-reads each row and draws whatever state is stored.
        InitAchievement();
        RefreshAchievement();

        //TD打点开
        string eventID = "打开";
        // Records a TalkingData event that this achievement screen was opened, with the screen
        // name as its single parameter.
        Dictionary<string, object> tdPara = new Dictionary<string, object>();
        tdPara.Add("界面", "成就");
        TalkingDataGA.OnEvent(eventID, tdPara);
        //TD打点关
    }

    /// <summary>
    /// 初始化玩家的成就状态
    /// </summary>
    void InitAchievement()
    {
        // Each claimable row is moved to first sibling in array order, so later entries end up
        // above earlier ones: with A, B, C where A and C are complete, the list becomes C, A, B.
        foreach (Transform child in AchievementAry)
        {
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", child.name);
            switch (date["state"].ToString())
            {
                case "start":
                    // These are unboxing casts, so the stored values must be boxed ints or an
                    // InvalidCastException is thrown.
                    int value = (int)date["value"];
                    int maxValue = (int)date["maxValue"];
                    // Uses >= so progress past the target still counts, e.g. value 12 with
                    // maxValue 10 becomes complete.
                    if (value >= maxValue)
                    {
                        date["state"] = "complete";
                        DateBase.db.Update<DateBase.Date>("dates", date);
                        child.SetAsFirstSibling();
                    }
                    break;
                case "complete":
                    child.SetAsFirstSibling();
                    break;
                // Claimed rows keep their position, and any other state string matches no case and
                // is left alone.
                case "end":
                    break;
            }
        }
    }

    /// <summary>
    /// 刷新成就系统
    /// </summary>
    void RefreshAchievement()
    {
        foreach (Transform child in AchievementAry)
        {
            // Find returns null for a missing child name, and the GetComponent call on it then
            // throws, so every row needs all of these children.
            Text name = child.Find("name").GetComponent<Text>();
            Text description = child.Find("description").GetComponent<Text>();
            Slider progress = child.Find("progress").GetComponent<Slider>();
            Text progress_Text = progress.transform.Find("Text").GetComponent<Text>();
            Button rewardBtn = child.Find("rewardBtn").GetComponent<Button>();
            Image rewardType = rewardBtn.transform.Find("rewardType").GetComponent<Image>();
            Text rewardType_Text = rewardType.transform.Find("Text").GetComponent<Text>();
            GameObject lockGO = rewardBtn.transform.Find("lock").gameObject;
            GameObject getGO = rewardBtn.transform.Find("get").gameObject;
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", child.name);
            switch (date["state"].ToString())
            {
                case "start":
                    name.color = new Color(0.4f, 0.4f, 0.4f);
                    name.text = date["name"].ToString();
                    description.color = new Color(0.4f, 0.4f, 0.4f);
                    description.text = date["description"].ToString();
                    // maxValue is set before value because a Slider clamps its value to the
                    // current range.
                    progress.maxValue = (int)date["maxValue"];
                    progress.value = (int)date["value"];
                    // A row with value 3 and maxValue 10 shows "3/10".
                    progress_Text.text = progress.value + "/" + progress.maxValue;
                    rewardBtn.interactable = false;
                    rewardType.gameObject.SetActive(false);
                    lockGO.gameObject.SetActive(true);
                    getGO.gameObject.SetActive(false);
                    break;
                case "complete":
                    name.color = new Color(0.4f, 1f, 0f);
                    name.text = date["name"].ToString();
                    description.color = new Color(0.4f, 1f, 0f);
                    description.text = date["description"].ToString();
                    progress.maxValue = (int)date["maxValue"];
                    progress.value = (int)date["value"];
                    progress_Text.text = progress.value + "/" + progress.maxValue;
                    rewardBtn.interactable = true;
                    // The sprite path is built from the reward type, e.g. "gold" loads
                    // "ui/costType/gold".
                    rewardType.sprite = Golbal.GetSprite("ui/costType/"+date["rewardType"].ToString());
                    rewardType_Text.text = date["rewardValue"].ToString();
                    lockGO.gameObject.SetActive(false);
                    getGO.gameObject.SetActive(false);
                    break;
                case "end":
                    name.color = Color.yellow;
                    name.text = date["name"].ToString();
                    description.color = Color.yellow;
                    description.text = date["description"].ToString();
                    // Claimed rows hide their progress bar and show the "get" marker on a disabled
                    // button.
                    progress.gameObject.SetActive(false);
                    rewardBtn.interactable = false;
                    rewardType.gameObject.SetActive(false);
                    lockGO.gameObject.SetActive(false);
                    getGO.gameObject.SetActive(true);
                    break;
            }
        }
    }
  #endregion


    #region 点击事件
    /// <summary>
    /// 点击领取成就事件
    /// </summary>
    /// <param name="name">成就名称</param>
    public void GetReward(string name)
    {
        // name is the achievement's key in the "dates" table, matching the row Transform's name.
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", name);
        int value = (int)date["rewardValue"];
        switch (date["rewardType"].ToString())
        {
            case "gold":
                MonoSingleton<MoneyManager>.Instance.GoldCalculation(value);
                MonoSingleton<TipsManager>.Instance.ShowBannerTips("获得" + value + "金币",1);
                TDGAVirtualCurrency.OnReward(value, "成就奖励");
                break;
            case "gem":
                MonoSingleton<MoneyManager>.Instance.GemCalculation(value);
                MonoSingleton<TipsManager>.Instance.ShowBannerTips("获得" + value + "宝石", 1);
                // Gems are reported to TalkingData at 500 times their count, so a 10-gem reward is
                // recorded as 5000.
                TDGAVirtualCurrency.OnReward(value*500, "成就奖励");
                break;
            default:
                Debug.LogError("奖励类型有误!");
                break;
        }
        // The row is stored as "end" after any reward type, including one that hits the error
        // branch.
        date["state"] = "end";
        DateBase.db.Update<DateBase.Date>("dates", date);
        MonoSingleton<MoneyUI>.Instance.RefreshMoney();
        // Redraws the rows without reordering them, so a claimed row stays where it is until the
        // scene loads again.
        RefreshAchievement();
    }

    /// <summary>
    /// 返回到上一个场景
    /// </summary>
    public void ReturnToMain()
    {
        Golbal.LoadScene("main");
    }
    #endregion
}
