/*
 * Drives a hero selection screen: toggles pick one of three heroes and one of six attributes, and
 * buttons buy the hero, upgrade the attribute, or move to another scene. Hero data lives in the
 * DateBase record "hero_" + heroName in the "dates" table, whose keys hold ownership, price, cost
 * type, and each attribute's level, values and upgrade prices. The heroName and attributeName
 * fields are the shared state, and a hero must be chosen before anything else, because every hero
 * read builds its key from heroName. Selection flows from ChooseHero to ShowHeroState to
 * ChooseAttribute to ShowHeroAttribute, so each choice or purchase redraws the whole panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HeroUI : MonoBehaviour
{
    public Toggle centaurWarrunnerToggle;
    public Toggle juggernautToggle;
    public Toggle omniknightToggle;

    /// <summary>
    /// Scene models for the heroes. ChooseHero shows the one named after the hero plus "UI", for
    /// example "juggernautUI" for "juggernaut", and hides every other entry.
    /// </summary>
    public GameObject[] HeroModels;

    public Image CostTypeImage;
    public Button BuyHeroBtn;
    public Text BuyHeroPriceText;

    public Button StartFightBtn;
    public Button SetupSKillBtn;

    public Text HeroDescribeText;

    public Toggle LifeToggle;
    public Text LifeCurrectText;
    public Text LifeNextText;
    /// <summary>
    /// Each star array holds one object per attribute level. ShowHeroAttribute indexes it from 0 up
    /// to that attribute's LevelMax, so it needs at least that many entries.
    /// </summary>
    public GameObject[] LifeStars;

    public Toggle LifeMaxToggle;
    public Text LifeMaxCurrectText;
    public Text LifeMaxNextText;
    public GameObject[] LifeMaxStars;
    
    public Toggle SpeedToogle;
    public Text SpeedCurrectText;
    public Text SpeedNextText;
    public GameObject[] SpeedStars;

    public Toggle SkillSpeedToggle;
    public Text SkillSpeedCurrectText;
    public Text SkillSpeedNextText;
    public GameObject[] SKillSpeedStars;

    public Toggle SkillTimeToggle;
    public Text SkillTimeCurrectText;
    public Text SkillTimeNextText;
    public GameObject[] SkillTimeStars;

    public Toggle SkillCDToggle;
    public Text SkillCDCurrectText;
    public Text SkillCDNextText;
    public GameObject[] SkillCDStars;

    public Image AttributeCostTypeImage;
    public Text AttributePriceText;

    /// <summary>
    /// The selected hero and attribute. Every database lookup and analytics event below is built
    /// from these two fields.
    /// </summary>
    private string heroName;
    private string attributeName;

    /// <summary>
    /// Readable names sent to analytics by AnalyticsTalkingData. They keep their last value between
    /// calls, so an unmatched hero or attribute name reuses the previous one, or null if none was
    /// ever set.
    /// </summary>
    private string _heroName;
    private string _attributeName;

    // Use this for initialization
    void Start()
    {
        // Listeners are added before InitHero sets any toggle, so the isOn changes made there run
        // the handlers and fill the panel.
        centaurWarrunnerToggle.onValueChanged.AddListener(OnChangedCentaurWarrunner);
        juggernautToggle.onValueChanged.AddListener(OnChangedJuggernaut);
        omniknightToggle.onValueChanged.AddListener(OnChangedOmniKnight);

        LifeToggle.onValueChanged.AddListener(OnChangedLifeToggle);
        LifeMaxToggle.onValueChanged.AddListener(OnChangedLifeMaxToggle);
        SpeedToogle.onValueChanged.AddListener(OnChangedSpeedToggle);
        SkillSpeedToggle.onValueChanged.AddListener(OnChangedSkillSpeedToggle);
        SkillTimeToggle.onValueChanged.AddListener(OnChangedSkillTimeToggle);
        SkillCDToggle.onValueChanged.AddListener(OnChangedSkillCDToggle);

        InitHero();

        // Logs that the hero screen was opened, once per Start.
        TalkingDataGA.OnEvent("打开", new Dictionary<string, object>() { { "界面", "英雄" } }); // 打开英雄选择界面
    }

    /// <summary>
    /// Turns on the toggle of the saved current hero, and then the life toggle. The order matters:
    /// the hero handler sets heroName before the life handler reads the hero record. Unity's Toggle
    /// runs onValueChanged only when isOn actually changes, so a toggle that is already on in the
    /// scene calls no handler here.
    /// </summary>
    private void InitHero()
    {
        // 让界面显示当前英雄
        switch (Golbal.theCurrectHero)
        {
            case Golbal.CurrectHero.centaurWarrunner:
                centaurWarrunnerToggle.isOn = true;
                break;
            case Golbal.CurrectHero.juggernaut:
                juggernautToggle.isOn = true;
                break;
            case Golbal.CurrectHero.omniKnight:
                omniknightToggle.isOn = true;
                break;
            default:
                break;
        }

        // 让界面显示life属性
        LifeToggle.isOn = true;
    }

    #region 选择英雄

    /// <summary>
    /// Each hero handler acts only when its toggle turns on and ignores the call when it turns off.
    /// It then selects the hero and plays that hero's selection sound.
    /// </summary>
    private void OnChangedCentaurWarrunner(bool check)
    {
        if (check)
        {
            ChooseHero("centaurWarrunner");
            AudioController.Play("centaurWarrunner_selected");
        }
    }

    private void OnChangedJuggernaut(bool check)
    {
        if (check)
        {
            ChooseHero("juggernaut");
            AudioController.Play("juggernaut_selected");
        }
    }

    private void OnChangedOmniKnight(bool check)
    {
        if (check)
        {
            ChooseHero("omniKnight");
            AudioController.Play("omniKnight_selected");
        }
    }

    #endregion

    /// <summary>
    /// Stores the chosen hero, shows only its matching model, and refreshes the buy buttons and
    /// attribute panel through ShowHeroState.
    /// </summary>
    private void ChooseHero(string name)
    {
        heroName = name;

        foreach (var heroModel in HeroModels)
        {
            if (name + "UI" == heroModel.name)
            {
                heroModel.SetActive(true);
            }
            else
            {
                heroModel.SetActive(false);
            }
        }

        ShowHeroState();
    }

    /// <summary>
    /// 根据英雄购买状态设置UI界面
    /// </summary>
    private void ShowHeroState()
    {
        // Reads the hero record again on each call, so the screen reflects any purchase saved
        // since the last call.
        var _dates = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

        bool isHave = (bool)_dates["isHave"];

        // An unowned hero shows its currency icon and price and hides the fight and skill buttons.
        // The icon path is built from the costType value, so "gold" loads "ui/costType/gold".
        if (!isHave) // 还未购买
        {
            // 显示货币种类和价格
            CostTypeImage.gameObject.SetActive(true);
            CostTypeImage.sprite = Golbal.GetSprite("ui/costType/" + _dates["costType"].ToString());
            BuyHeroBtn.gameObject.SetActive(true);
            BuyHeroPriceText.text = _dates["price"].ToString();

            StartFightBtn.gameObject.SetActive(false);
            SetupSKillBtn.gameObject.SetActive(false);
        }
        else if (isHave == true) // 已购买
        {
            CostTypeImage.gameObject.SetActive(false);
            BuyHeroBtn.gameObject.SetActive(false);

            StartFightBtn.gameObject.SetActive(true);
            SetupSKillBtn.gameObject.SetActive(true);
        }

        // This reapplies the current attribute to the newly shown hero. On the first call
        // attributeName is still null, so the key looked up is just "_IsEnable" and the attribute
        // falls back to "life", as it does for a hero lacking the attribute.
        ChooseAttribute(attributeName);
    }

    #region 购买英雄

    /// <summary>
    /// Spends the hero's price in the currency named by its costType. On success it marks the
    /// record owned, saves it, and reruns ChooseHero so the panel switches to the owned layout.
    /// When funds are short it opens the shop dialog for that currency and changes nothing.
    /// </summary>
    public void BuyHero() // 购买英雄
    {
        var _dates = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

        // The stored price must be a boxed int, or this cast throws.
        int price = (int)_dates["price"];

        switch (_dates["costType"].ToString())
        {
            case "gold":
                if (MoneyManager.Instance.IsCanBuyGold(price))
                {
                    // Passing a negative amount makes GoldCalculation deduct it, so a price of 300
                    // applies -300.
                    MoneyManager.Instance.GoldCalculation(price * -1);
                    MoneyUI.Instance.RefreshMoney();

                    _dates["isHave"] = true;
                    DateBase.db.Update<DateBase.Date>("dates", _dates);

                    // Rerunning ChooseHero redraws the buttons and the attribute panel with the
                    // new owned state.
                    ChooseHero(heroName);
                    AudioController.Play("buttonBuy");

                    // Gold prices are reported as they are, while gem prices on the gem branch are
                    // reported times 500, so 20 gems is sent as 10000.
                    TDGAItem.OnPurchase("英雄购买与升级", 1, price); // 百宝袋: 购买英雄，记录
                    
                    // Analytics: 自定义事件
                    UnityEngine.Analytics.Analytics.CustomEvent("hero." + heroName, new Dictionary<string, object>() { { "isHave", true } }); // 这一分类的玩家中，有X%的玩家拥有此英雄(true)
                    UnityEngine.Analytics.Analytics.CustomEvent("hero." + heroName, new Dictionary<string, object>() { { "unlock", 1 } }); // 这一分类的玩家中，有X%的玩家解锁过此英雄(1)
                }
                else
                {
                    TipsManager.Instance.ShowEnterShopDialog("gold");
                    AudioController.Play("tipsNo");
                }
                break;
            case "gem":
                if (MoneyManager.Instance.IsCanBuyGem(price))
                {
                    MoneyManager.Instance.GemCalculation(price * -1);
                    MoneyUI.Instance.RefreshMoney();

                    _dates["isHave"] = true;
                    DateBase.db.Update<DateBase.Date>("dates", _dates);

                    ChooseHero(heroName);
                    AudioController.Play("buttonBuy");

                    TDGAItem.OnPurchase("英雄购买与升级", 1, price * 500); // 百宝袋: 购买英雄，记录

                    // Analytics: 自定义事件
                    UnityEngine.Analytics.Analytics.CustomEvent("hero." + heroName, new Dictionary<string, object>() { { "isHave", true } }); // 这一分类的玩家中，有X%的玩家拥有此英雄(true)
                    UnityEngine.Analytics.Analytics.CustomEvent("hero." + heroName, new Dictionary<string, object>() { { "unlock", 1 } }); // 这一分类的玩家中，有X%的玩家解锁过此英雄(1)
                }
                else
                {
                    TipsManager.Instance.ShowEnterShopDialog("gem");
                    AudioController.Play("tipsNo");
                }
                break;
            // Any other cost type only logs a message: nothing is spent and nothing is saved.
            default:
                Debug.Log("Hero's costType is not valid!");
                break;
        }
    }

    #endregion

    #region 升级角色属性

    /// <summary>
    /// Each attribute handler selects its attribute only when its toggle turns on, so a toggle
    /// turning off as another turns on does nothing.
    /// </summary>
    private void OnChangedLifeToggle(bool check)
    {
        if (check)
        {
            ChooseAttribute("life");
        }
    }

    private void OnChangedLifeMaxToggle(bool check)
    {
        if (check)
        {
            ChooseAttribute("lifeMax");
        }
    }


    private void OnChangedSpeedToggle(bool check)
    {
        if (check)
        {
            ChooseAttribute("speed");
        }
    }

    private void OnChangedSkillSpeedToggle(bool check)
    {
        if (check)
        {
            ChooseAttribute("skillSpeed");
        }
    }

    private void OnChangedSkillTimeToggle(bool check)
    {
        if (check)
        {
            ChooseAttribute("skillTime");
        }
    }

    private void OnChangedSkillCDToggle(bool check)
    {
        if (check)
        {
            ChooseAttribute("skillCD");
        }
    }

    /// <summary>
    /// Records the chosen attribute, shows the price of its next level, and redraws every attribute
    /// row. When the hero record has no name + "_IsEnable" key, the attribute falls back to "life".
    /// </summary>
    private void ChooseAttribute(string name)
    {
        attributeName = name;

        var _dates1 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

        if (!_dates1.ContainsKey(attributeName + "_IsEnable"))
        {
            attributeName = "life";
            // If the life toggle was off, turning it on runs ChooseAttribute("life") again through
            // its handler before this call goes on with the same attribute, so the panel is drawn
            // twice.
            LifeToggle.isOn = true;
        }

        if ((bool)_dates1["isHave"]) // 英雄已解锁
        {
            var _dates2 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

            // The price shown is for the next level. At level 2 of 5 for "speed", the icon comes
            // from "speed_CostType_3" and the price from "speed_Price_3".
            int currectRank = (int)_dates2[attributeName + "_Level"];
            int nextRank = currectRank + 1;
            int maxRank = (int)_dates2[attributeName + "_LevelMax"];

            if (currectRank < maxRank)
            {
                AttributeCostTypeImage.gameObject.SetActive(true);
                AttributeCostTypeImage.sprite = Golbal.GetSprite("ui/costType/" + _dates2[attributeName + "_CostType_" + nextRank]);
                AttributePriceText.text = _dates2[attributeName + "_Price_" + nextRank].ToString();
            }
            else
            {
                // At the top level no upgrade is left, so the icon is hidden and a maximum-level
                // message replaces the price.
                AttributeCostTypeImage.gameObject.SetActive(false);
                AttributePriceText.text = "已升至最高级!";
            }
        }
        else
        {
            // An unowned hero cannot be upgraded, so the upgrade price area is cleared.
            AttributeCostTypeImage.gameObject.SetActive(false);
            AttributePriceText.text = string.Empty;
        }

        ShowHeroAttribute();
    }

    /// <summary>
    /// Upgrades the selected attribute of the selected hero by one level. It charges the next
    /// level's price in that level's currency, saves the new level, and redraws the panel. It does
    /// nothing but show a banner when the hero is not owned or the attribute is already at its
    /// maximum.
    /// </summary>
    public void AttributeUpGrade() // 按下升级按钮
    {
        var _dates1 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

        if ((bool)_dates1["isHave"]) // 英雄已解锁
        {
            var _dates2 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

            int currectRank = (int)_dates2[attributeName + "_Level"];
            int nextRank = currectRank + 1;
            int maxRank = (int)_dates2[attributeName + "_LevelMax"];

            // Same test as currectRank < maxRank. Level 4 of 5 can go to 5, while level 5 of 5
            // falls to the maximum-level banner.
            if (nextRank <= maxRank)
            {
                int _price = (int)_dates2[attributeName + "_Price_" + nextRank];
                string _costType = _dates2[attributeName + "_CostType_" + nextRank].ToString();

                switch (_costType)
                {
                    case "gold":
                        if (MoneyManager.Instance.IsCanBuyGold(_price))
                        {
                            MoneyManager.Instance.GoldCalculation(-_price);

                            // The level is written only after the money has been deducted, and the
                            // record is then saved, so the next lookup sees the new level.
                            _dates2[attributeName + "_Level"] = nextRank;
                            DateBase.db.Update<DateBase.Date>("dates", _dates2);

                            MoneyUI.Instance.RefreshMoney();
                            // ChooseAttribute calls ShowHeroAttribute again itself, and it also
                            // refreshes the next-level price shown for the new level.
                            ShowHeroAttribute();
                            ChooseAttribute(attributeName);
                            AudioController.Play("setup");

                            TDGAItem.OnPurchase("英雄购买与升级", 1, _price); // 百宝袋: 用金币购买升级，记录
                            // Sends the new level as a string such as "等级3" for an upgrade to
                            // level 3.
                            AnalyticsTalkingData("等级" + nextRank); // 统计: 英雄升级

                            // Analytics: 自定义事件
                            UnityEngine.Analytics.Analytics.CustomEvent("hero." + heroName, new Dictionary<string, object>() { { attributeName, (int)_dates2[attributeName + "_Level"] } }); // 这一分类的玩家中，有X%的玩家的此英雄此属性位于真·实际等级Y级(玩家上传的等级=真·等级-1)
                        }
                        else
                        {
                            TipsManager.Instance.ShowEnterShopDialog("gold");
                        }
                        break;
                    case "gem":
                        if (MoneyManager.Instance.IsCanBuyGem(_price))
                        {
                            MoneyManager.Instance.GemCalculation(-_price);

                            _dates2[attributeName + "_Level"] = nextRank;
                            DateBase.db.Update<DateBase.Date>("dates", _dates2);

                            MoneyUI.Instance.RefreshMoney();
                            ShowHeroAttribute();
                            ChooseAttribute(attributeName);
                            AudioController.Play("setup");

                            TDGAItem.OnPurchase("英雄购买与升级", 1, _price * 500); // 百宝袋: 用钻石购买升级，记录
                            AnalyticsTalkingData("等级" + nextRank); // 统计: 英雄升级

                            // Analytics: 自定义事件
                            UnityEngine.Analytics.Analytics.CustomEvent("hero." + heroName, new Dictionary<string, object>() { { attributeName, (int)_dates2[attributeName + "_Level"] } }); // 这一分类的玩家中，有X%的玩家的此英雄此属性位于真·实际等级Y级(玩家上传的等级=真·等级-1)
                        }
                        else
                        {
                            TipsManager.Instance.ShowEnterShopDialog("gem");
                        }
                        break;
                    // An unknown cost type charges nothing and shows nothing to the player.
                    default:
                        break;
                }
            }
            else
            {
                TipsManager.Instance.ShowBannerTips("已升至最高级!", -1);
            }
        }
        else
        {
            TipsManager.Instance.ShowBannerTips("请先解锁英雄!", -1);
        }
    }

    /// <summary>
    /// Maps the internal hero and attribute names to readable ones and sends them with the new
    /// level as a single TalkingData event. Only the three heroes and six attributes listed are
    /// mapped.
    /// </summary>
    private void AnalyticsTalkingData(string rank) // 统计: 英雄升级
    {
        switch (heroName)
        {
            case "centaurWarrunner":
                _heroName = "半人马";
                break;
            case "juggernaut":
                _heroName = "剑圣";
                break;
            case "omniKnight":
                _heroName = "全能骑士";
                break;
            default:
                break;
        }

        switch (attributeName)
        {
            case "life":
                _attributeName = "生命值";
                break;
            case "lifeMax":
                _attributeName = "生命值上限";
                break;
            case "speed":
                _attributeName = "速度";
                break;
            case "skillSpeed":
                _attributeName = "技能速度";
                break;
            case "skillTime":
                _attributeName = "技能持续时间";
                break;
            case "skillCD":
                _attributeName = "技能CD";
                break;
            default:
                break;
        }

        TalkingDataGA.OnEvent("英雄", new Dictionary<string, object>() { { "英雄名称", _heroName }, { "属性名称", _attributeName }, { "属性当前等级", rank } });
    }

    #endregion

    /// <summary>
    /// 根据英雄购买状态显示UI
    /// </summary>
    private void ShowHeroAttribute()
    {
        var _dates = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + heroName);

        // The record must contain "introduction", or this lookup fails before any row is drawn.
        HeroDescribeText.text = _dates["introduction"].ToString();

        if (_dates.ContainsKey("life_IsEnable"))
        {
            LifeToggle.gameObject.SetActive(true);

            // The current value comes from the key named after the level, so "life_Level" = 2
            // shows "life_2".
            int currectLevel = (int)_dates["life_Level"];
            int nextLevel = currectLevel + 1;
            int maxLevel = (int)_dates["life_LevelMax"];

            LifeCurrectText.text = _dates["life_" + currectLevel].ToString();

            // Owned heroes show the next value, or "-" at the maximum level. Unowned heroes still
            // show the current value, but the next text is blank and every star is off.
            if ((bool)_dates["isHave"])
            {
                if (currectLevel < maxLevel)
                {
                    LifeNextText.text = _dates["life_" + nextLevel].ToString();
                }
                else
                {
                    LifeNextText.text = "-";
                }

                // Lights the first currectLevel stars out of maxLevel: at level 2 of 5, stars 0
                // and 1 are on and stars 2 to 4 are off. Stars at index maxLevel and above keep
                // whatever state they had.
                for (int i = 0; i < maxLevel; i++)
                {
                    if (i < currectLevel)
                    {
                        LifeStars[i].SetActive(true);
                    }
                    else
                    {
                        LifeStars[i].SetActive(false);
                    }
                }
            }
            else
            {
                LifeNextText.text = string.Empty;

                for (int i = 0; i < maxLevel; i++)
                {
                    LifeStars[i].SetActive(false);
                }
            }
        }
        else
        {
            LifeToggle.gameObject.SetActive(false);
        }

        // The lifeMax, speed, skill time and skill CD rows follow the same steps as life, each
        // with its own key prefix, texts and stars.
        if (_dates.ContainsKey("lifeMax_IsEnable"))
        {
            LifeMaxToggle.gameObject.SetActive(true);

            int currectLevel = (int)_dates["lifeMax_Level"];
            int nextLevel = currectLevel + 1;
            int maxLevel = (int)_dates["lifeMax_LevelMax"];

            LifeMaxCurrectText.text = _dates["lifeMax_" + currectLevel].ToString();

            if ((bool)_dates["isHave"])
            {
                if (currectLevel < maxLevel)
                {
                    LifeMaxNextText.text = _dates["lifeMax_" + nextLevel].ToString();
                }
                else
                {
                    LifeMaxNextText.text = "-";
                }

                for (int i = 0; i < maxLevel; i++)
                {
                    if (i < currectLevel)
                    {
                        LifeMaxStars[i].SetActive(true);
                    }
                    else
                    {
                        LifeMaxStars[i].SetActive(false);
                    }
                }
            }
            else
            {
                LifeMaxNextText.text = string.Empty;

                for (int i = 0; i < maxLevel; i++)
                {
                    LifeMaxStars[i].SetActive(false);
                }
            }
        }
        else
        {
            LifeMaxToggle.gameObject.SetActive(false);
        }

        if (_dates.ContainsKey("speed_IsEnable"))
        {
            SpeedToogle.gameObject.SetActive(true);

            int currectLevel = (int)_dates["speed_Level"];
            int nextLevel = currectLevel + 1;
            int maxLevel = (int)_dates["speed_LevelMax"];

            SpeedCurrectText.text = _dates["speed_" + currectLevel].ToString();

            if ((bool)_dates["isHave"])
            {
                if (currectLevel < maxLevel)
                {
                    SpeedNextText.text = _dates["speed_" + nextLevel].ToString();
                }
                else
                {
                    SpeedNextText.text = "-";
                }

                for (int i = 0; i < maxLevel; i++)
                {
                    if (i < currectLevel)
                    {
                        SpeedStars[i].SetActive(true);
                    }
                    else
                    {
                        SpeedStars[i].SetActive(false);
                    }
                }
            }
            else
            {
                SpeedNextText.text = string.Empty;

                for (int i = 0; i < maxLevel; i++)
                {
                    SpeedStars[i].SetActive(false);
                }
            }
        }
        else
        {
            SpeedToogle.gameObject.SetActive(false);
        }

        if (_dates.ContainsKey("skillSpeed_IsEnable"))
        {
            SkillSpeedToggle.gameObject.SetActive(true);

            int currectLevel = (int)_dates["skillSpeed_Level"];
            int nextLevel = currectLevel + 1;
            int maxLevel = (int)_dates["skillSpeed_LevelMax"];

            // The skill speed cast requires a stored float, unlike the other rows, which call
            // ToString on any stored type.
            SkillSpeedCurrectText.text = (float)_dates["skillSpeed_" + currectLevel] * 100 + "%";

            if ((bool)_dates["isHave"])
            {
                if (currectLevel < maxLevel)
                {
                    // The skill speed value must be stored as a float, or the cast throws. It is
                    // shown as a percent, as the current value is, so 0.25 displays as "25%".
                    SkillSpeedNextText.text = (float)_dates["skillSpeed_" + nextLevel] * 100 + "%";
                }
                else
                {
                    SkillSpeedNextText.text = "-";
                }

                for (int i = 0; i < maxLevel; i++)
                {
                    if (i < currectLevel)
                    {
                        SKillSpeedStars[i].SetActive(true);
                    }
                    else
                    {
                        SKillSpeedStars[i].SetActive(false);
                    }
                }
            }
            else
            {
                SkillSpeedNextText.text = string.Empty;

                for (int i = 0; i < maxLevel; i++)
                {
                    SKillSpeedStars[i].SetActive(false);
                }
            }
        }
        else
        {
            SkillSpeedToggle.gameObject.SetActive(false);
        }

        if (_dates.ContainsKey("skillTime_IsEnable"))
        {
            SkillTimeToggle.gameObject.SetActive(true);

            int currectLevel = (int)_dates["skillTime_Level"];
            int nextLevel = currectLevel + 1;
            int maxLevel = (int)_dates["skillTime_LevelMax"];

            SkillTimeCurrectText.text = _dates["skillTime_" + currectLevel].ToString();

            if ((bool)_dates["isHave"])
            {
                if (currectLevel < maxLevel)
                {
                    SkillTimeNextText.text = _dates["skillTime_" + nextLevel].ToString();
                }
                else
                {
                    SkillTimeNextText.text = "-";
                }

                for (int i = 0; i < maxLevel; i++)
                {
                    if (i < currectLevel)
                    {
                        SkillTimeStars[i].SetActive(true);
                    }
                    else
                    {
                        SkillTimeStars[i].SetActive(false);
                    }
                }
            }
            else
            {
                SkillTimeNextText.text = string.Empty;

                for (int i = 0; i < maxLevel; i++)
                {
                    SkillTimeStars[i].SetActive(false);
                }
            }
        }
        else
        {
            SkillTimeToggle.gameObject.SetActive(false);
        }

        if (_dates.ContainsKey("skillCD_IsEnable"))
        {
            SkillCDToggle.gameObject.SetActive(true);

            int currectLevel = (int)_dates["skillCD_Level"];
            int nextLevel = currectLevel + 1;
            int maxLevel = (int)_dates["skillCD_LevelMax"];

            SkillCDCurrectText.text = _dates["skillCD_" + currectLevel].ToString();

            if ((bool)_dates["isHave"])
            {
                if (currectLevel < maxLevel)
                {
                    SkillCDNextText.text = _dates["skillCD_" + nextLevel].ToString();
                }
                else
                {
                    SkillCDNextText.text = "-";
                }

                for (int i = 0; i < maxLevel; i++)
                {
                    if (i < currectLevel)
                    {
                        SkillCDStars[i].SetActive(true);
                    }
                    else
                    {
                        SkillCDStars[i].SetActive(false);
                    }
                }
            }
            else
            {
                SkillCDNextText.text = string.Empty;

                for (int i = 0; i < maxLevel; i++)
                {
                    SkillCDStars[i].SetActive(false);
                }
            }
        }
        else
        {
            SkillCDToggle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 按下小问号时，显示textTips
    /// </summary>
    /// <param name="name"></param>
    public void SkillDescribe(string name)
    {
        switch (name)
        {
            case "life":
                HeroManager.Instance.theTipsUI.ShowMiniTips("英雄的生命值点数，通过升级可以使英雄生存的更长久，跑的更远！");
                break;
            case "speed":
                HeroManager.Instance.theTipsUI.ShowMiniTips("英雄的初始奔跑速度，当英雄受到伤害时会被减速到初始奔跑速度，提高此属性可使英雄快速奔跑起来，免受更多的伤害。");
                break;
            case "skillSpeed":
                HeroManager.Instance.theTipsUI.ShowMiniTips("英雄的技能速度，当英雄施放技能时会以更快的速度奔跑。");
                break;
            case "skillTime":
                HeroManager.Instance.theTipsUI.ShowMiniTips("英雄的技能时间，提高此属性可增加技能的持续时间。");
                break;
            case "skillCD":
                HeroManager.Instance.theTipsUI.ShowMiniTips("英雄的技能冷却时间，升级此属性可以英雄更频繁的使用技能。");
                break;
            default:
                break;
        }
        AudioController.Play("pageTurn");
    }

    #region 按下开始、技能和返回按钮触发的函数
    /// <summary>
    /// Saves the selected hero under key "0" of the "currectHero" record, so the next scene can
    /// read which hero was chosen, then loads the endless level.
    /// </summary>
    public void StartGame()
    {
        var _dates = DateBase.db.SelectKey<DateBase.Date>("dates", "currectHero");
        _dates["0"] = heroName;
        DateBase.db.Update<DateBase.Date>("dates", _dates);

        Golbal.LoadScene("LevelEndLess");
    }

    /// <summary>
    /// Saves the selected hero in the same way as StartGame before loading the skill scene.
    /// </summary>
    public void SetupSkill()
    {
        var _dates = DateBase.db.SelectKey<DateBase.Date>("dates", "currectHero");
        _dates["0"] = heroName;
        DateBase.db.Update<DateBase.Date>("dates", _dates);

        Golbal.LoadScene("skill");
    }

    /// <summary>
    /// Leaves for the main scene without saving the selected hero.
    /// </summary>
    public void ReturnToMain()
    {
        Golbal.LoadScene("main");
    }
    #endregion
}
