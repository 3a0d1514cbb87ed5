  /*
   * Drives the on-screen UI of an endless run: the distance counter, the life text, the hero skill
   * button with its cooldown, three common skill slots, the pause panel, the paid revive panels
   * and the game-over summary. Start puts the panels in their hidden state and reads the current
   * hero's equipped skills into skillList. The skill slots are filled by buying or by
   * GetCommonSkill. The sprite name on each slot button doubles as the skill name handed to the
   * player controller, and a sprite named "empty" marks a free slot. Panels that pause the game
   * set Time.timeScale to 0, so their tweens use unscaled updates, and every exit path sets it
   * back to 1.
   */
  using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using DG.Tweening;

public class LevelEndlessUI : MonoBehaviour
{
    public Text LifeText;
    public Text MeterText;
    public RectTransform PausePanel;

    public Button SkillHeroBtn;
    public Image SkillHero_icon;
    public Image SkillHero_iconCD;
    public Text SkillHero_iconCDText;
    /// <summary>
    /// True while the hero skill is cooling down; Update counts skillHeroCD down in seconds and
    /// clears this flag when it reaches zero.
    /// </summary>
    bool IsSkillHeroCD;
    float skillHeroCD;
    float skillHeroCDTemp;


    public Image WarningXiNiuImage;

    public RectTransform BuyRebornPanel;
    public Button BuyRebornSubmitBtn;
    public Text BuyRebornPriceText;


    public RectTransform BuyRebornPanel_CNY;
    public Text BuyRebornText_CNY;


    public Image GameOverImage;
    public RectTransform GameOverBG;
    public Text MeterToatlText;
    public Text GoldTotalText;
    public Text GemTotalText;

    public Button Skill01BuyBtn;
    public Button Skill01Btn;
    public Button Skill02BuyBtn;
    public Button Skill02Btn;
    public Button Skill03BuyBtn;
    public Button Skill03Btn;
    /// <summary>
    /// Seconds a buy button takes to refill from 0 to 1; a buy is only accepted at a full fill, so
    /// this is the minimum gap between buys on one slot.
    /// </summary>
    float buySkillCD = 1;
    /// <summary>
    /// Names of the non-empty equipped skill slots, filled once in InitCommonSkill; buying,
    /// IsGetSkill and GetCommonSkill all draw from it.
    /// </summary>
    List<string> skillList=new List<string>();

    GameObject theHero;
    // Use this for initialization

    static UnityEngine.Events.UnityAction au;
	void Start ()
    {
        // Cached so Update can read the hero's x position every frame for the distance display.
        theHero = LevelEndlessManager.Instance.theLoadHero.Hero;
        MeterText.text = "0m";


        // Zero-duration tweens apply the hidden state at once: both revive panels are scaled to
        // nothing until they are opened.
        BuyRebornPanel.DOScale(Vector2.zero, 0);
        BuyRebornPanel_CNY.DOScale(0, 0);

        GameOverImage.DOFade(0, 0);
        // The game-over card is parked at y 3200 and tilted to -1 degree; OpenGameOverPanel drops
        // it to y 1800 and swings it between -1 and +1.
        GameOverBG.DOAnchorPos(new Vector2(0, 3200), 0);
        GameOverBG.DORotate(new Vector3(0, 0, -1), 0);
        GameOverImage.gameObject.SetActive(false);

        SkillHero_iconCD.fillAmount = 0;
        SkillHero_iconCDText.text = string.Empty;

        WarningXiNiuImage.color = new Color(1, 1, 1, 0);

        Skill01BuyBtn.onClick.AddListener(OnBuySkill01);
        Skill01Btn.onClick.AddListener(OnUseSkill01);
        
        Skill02BuyBtn.onClick.AddListener(OnBuySkill02); 
        Skill02Btn.onClick.AddListener(OnUseSkill02);

        Skill03BuyBtn.onClick.AddListener(OnBuySkill03);
        Skill03Btn.onClick.AddListener(OnUseSkill03);

        // Must run after the listeners are added and before any buy, since buys and GetCommonSkill
        // pick from skillList.
        InitCommonSkill();



        TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object>() { { "界面", "无尽跑酷" } });

    }
    private void OnApplicationFocus(bool focusStatus)
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Distance is the hero's world x position cut to an integer, e.g. x = 127.8 shows "127m".
        MeterText.text = (int)theHero.transform.position.x + "m";

        if (IsSkillHeroCD)
        {
            skillHeroCD -= Time.deltaTime;

            if (skillHeroCD <= 0)
            {
                IsSkillHeroCD = false;
                SkillHero_iconCDText.text = string.Empty;
            }
            else
            {
                // The seconds are truncated, not rounded, so 2.7 seconds left shows "2" and the
                // text goes blank once the time is used up.
                SkillHero_iconCDText.text =((int) skillHeroCD).ToString();
            }
        }
        else
        {
            SkillHero_iconCDText.text = string.Empty;
        }
    }

    public void RefreshLife(string life)
    {
        LifeText.text = life;
    }


    void InitCommonSkill()
    {
        string currectKey = "hero_" + Golbal.theCurrectHero.ToString();
        // The hero's saved record is keyed by "hero_" plus the current hero enum name and holds
        // the three skillSlot entries.
        DateBase.Date theData = DateBase.db.SelectKey<DateBase.Date>("dates", currectKey);
        for (int i = 1; i <= 3; i++)
        {
            // Slots holding "empty" are left out, so skillList can have zero to three entries.
            string skillName = theData["skillSlot" + i].ToString();
            if (skillName != "empty")
            {
                skillList.Add(skillName);
            }
        }

        // Every slot gets the icon named by its saved entry, including "empty", so a free slot
        // already shows the "empty" sprite that OnUseSkill and GetCommonSkill test by name.
        Skill01Btn.GetComponent<Image>().sprite = Golbal.GetSprite("ui/skill/" + theData["skillSlot1"]);
        Skill02Btn.GetComponent<Image>().sprite = Golbal.GetSprite("ui/skill/" + theData["skillSlot2"]);
        Skill03Btn.GetComponent<Image>().sprite = Golbal.GetSprite("ui/skill/" + theData["skillSlot3"]);

    }

    public void InitSkillHero()
    {
      

        // Each known hero loads a prefab under ui/skill and copies its SpriteRenderer sprite onto
        // both the icon and the cooldown overlay; UseSkillHero later reads that sprite's name as
        // the skill name.
        switch (Golbal.theCurrectHero)
        {
            case Golbal.CurrectHero.juggernaut:

                Transform heroA = Resources.Load("ui/skill/juggernaut", typeof(Transform)) as Transform;
                SkillHero_icon.sprite = heroA.GetComponent<SpriteRenderer>().sprite;
                SkillHero_iconCD.sprite = heroA.GetComponent<SpriteRenderer>().sprite;

                break;

            case Golbal.CurrectHero.centaurWarrunner:

                Transform heroC = Resources.Load("ui/skill/centaurWarrunner", typeof(Transform)) as Transform;

                SkillHero_icon.sprite = heroC.GetComponent<SpriteRenderer>().sprite;
                SkillHero_iconCD.sprite = heroC.GetComponent<SpriteRenderer>().sprite;

                break;

            case Golbal.CurrectHero.omniKnight :

                Transform heroO = Resources.Load("ui/skill/omniKnight", typeof(Transform)) as Transform;

                SkillHero_icon.sprite = heroO.GetComponent<SpriteRenderer>().sprite;
                SkillHero_iconCD.sprite = heroO.GetComponent<SpriteRenderer>().sprite;


                break;

            default:

                Debug.Log("Not Found SkillHero Icon!");

                break;

        }
    }
    
    public void UseSkillHero()
    {
        // The sprite name set in InitSkillHero is the skill identifier passed to the player
        // controller.
        string name = SkillHero_icon.sprite.name;

        if (!IsSkillHeroCD)//技能不处于CD
        {
            LevelEndlessManager.Instance.thePlayerController.UseSkill(name);
            //英雄技能小白指引
            DateBase.Date tutorial = DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");
            // The first hero skill use pauses the game and shows the tutorial; the flag is saved
            // right away so the tutorial appears only once.
            if (!(bool)tutorial["isHeroSkill"])
            {
                Time.timeScale = 0;
                TutorialManager.Instance.ShowTutorial(true);
                TutorialManager.Instance.SetPos(TutorialManager.Position.Bottom);
                TutorialManager.Instance.SetDirection(TutorialManager.Head.Left);
                TutorialManager.Instance.RefreshText("没错!<color=magenta>技能</color>才是《跑跑OMG》的核心乐趣!准备接招吧,怪物们!");
                TDGAMission.OnBegin("指引_使用英雄技能");
                TutorialManager.Instance.ContentBtn.onClick.AddListener(
                    ()=> {
                        TutorialManager.Instance.DeleteTutorial();
                        TDGAMission.OnCompleted("指引_使用英雄技能");
                    }
                    );

                tutorial["isHeroSkill"] = true;
                DateBase.db.Update<DateBase.Date>("dates", tutorial);
            }



        }
    }

    /// <summary>
    /// Starts the cooldown: the overlay drains linearly from full to empty over time seconds while
    /// Update counts down the same time, so the number and the fill run out together.
    /// </summary>
    public void SkillHeroCD(int time)
    {
        SkillHero_iconCD.fillAmount = 1;
        SkillHero_iconCD.DOFillAmount(0, time).SetEase(Ease.Linear);
        IsSkillHeroCD = true;
        skillHeroCD = time;
    }

    public void SKillReset()
    {
        // Kills the running drain tween first; without it the tween would keep overwriting the
        // fill set to 0 here.
        SkillHero_iconCD.DOKill();
        SkillHero_iconCD.fillAmount = 0;
        IsSkillHeroCD = false;
        skillHeroCD = 0;
    }





    /// <summary>
    /// The buy button is usable only once its fill is back at 1 and skillList holds a skill; a new
    /// buy empties it and refills it over buySkillCD seconds, so buys are at most one per second.
    /// The slot then gets a random skill from skillList.
    /// </summary>
    public void OnBuySkill01()
    {
        // A buy needs a full fill and at least one equipped skill; Random.Range with integer
        // bounds excludes the upper value, so the index is always valid when the list is
        // non-empty.
        if (Skill01BuyBtn.image.fillAmount >= 1 && skillList.Count > 0)
        {
            // The first sibling is drawn beneath the others in the same parent, so the buy button
            // drops behind the slot button it fills.
            Skill01BuyBtn.transform.SetAsFirstSibling();
            Skill01BuyBtn.image.fillAmount = 0;
            Skill01BuyBtn.image.DOFillAmount(1, buySkillCD).SetEase(Ease.Linear);

            Transform skill = Resources.Load("ui/skill/" + skillList[UnityEngine.Random.Range(0, skillList.Count)], typeof(Transform)) as Transform;
            Skill01Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;

        }
    }
    public void OnUseSkill01()
    {
        // The slot's current sprite name is the skill to fire; "empty" means nothing is loaded and
        // the click does nothing.
        string skillName = Skill01Btn.image.sprite.name;
        if (skillName != "empty")
        {
            LevelEndlessManager.Instance.thePlayerController.UseSkill(skillName);

            // After firing, the slot is reset to the "empty" sprite so it can be refilled by a buy
            // or by GetCommonSkill.
            Transform skill = Resources.Load("ui/skill/empty", typeof(Transform)) as Transform;
            Skill01Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
            Skill01Btn.transform.SetAsFirstSibling();
        }

    }


    /// <summary>
    /// Same rules as OnBuySkill01, applied to the second slot.
    /// </summary>
    public void OnBuySkill02()
    {
        if (Skill02BuyBtn.image.fillAmount >= 1 && skillList.Count > 0)
        {
            Skill02BuyBtn.transform.SetAsFirstSibling();
            Skill02BuyBtn.image.fillAmount = 0;
            Skill02BuyBtn.image.DOFillAmount(1, buySkillCD).SetEase(Ease.Linear);

            Transform skill = Resources.Load("ui/skill/" + skillList[UnityEngine.Random.Range(0, skillList.Count)], typeof(Transform)) as Transform;
            Skill02Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
        }
    }
    /// <summary>
    /// Same rules as OnUseSkill01, applied to the second slot.
    /// </summary>
    public void OnUseSkill02()
    {
        string skillName = Skill02Btn.image.sprite.name;
        if (skillName != "empty")
        {
            LevelEndlessManager.Instance.thePlayerController.UseSkill(skillName);

            Transform skill = Resources.Load("ui/skill/empty", typeof(Transform)) as Transform;
            Skill02Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
            Skill02Btn.transform.SetAsFirstSibling();
        }

    }



    /// <summary>
    /// Same rules as OnBuySkill01, applied to the third slot.
    /// </summary>
    public void OnBuySkill03()
    {
        if (Skill03BuyBtn.image.fillAmount >= 1 && skillList.Count > 0)
        {
            Skill03BuyBtn.transform.SetAsFirstSibling();
            Skill03BuyBtn.image.fillAmount = 0;
            Skill03BuyBtn.image.DOFillAmount(1, buySkillCD).SetEase(Ease.Linear);

            Transform skill = Resources.Load("ui/skill/" + skillList[UnityEngine.Random.Range(0, skillList.Count)], typeof(Transform)) as Transform;
            Skill03Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
        }
    }
    /// <summary>
    /// Same rules as OnUseSkill01, applied to the third slot.
    /// </summary>
    public void OnUseSkill03()
    {
        string skillName = Skill03Btn.image.sprite.name;
        if (skillName != "empty")
        {
            LevelEndlessManager.Instance.thePlayerController.UseSkill(skillName);

            Transform skill = Resources.Load("ui/skill/empty", typeof(Transform)) as Transform;
            Skill03Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
            Skill03Btn.transform.SetAsFirstSibling();
        }

    }



    public bool IsGetSkill()
    {
        // The integer roll is 1, 2 or 3, so the chance of true is the number of equipped skills
        // out of three: with two skills, rolls 1 and 2 pass, which is 2 in 3. With none it is
        // always false, which keeps GetCommonSkill from drawing from an empty list.
        if (UnityEngine.Random.Range(1, 4) <= skillList.Count)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void GetCommonSkill()
    {
        // skillList must hold at least one entry here; the skill is drawn before checking for a
        // free slot.
        string skillName = skillList[UnityEngine.Random.Range(0, skillList.Count)];

        // Free slots are filled in order 1, 2, 3. The filled button is moved to the last sibling
        // so it draws on top.
        if (Skill01Btn.image.sprite.name == "empty")
        {
            Transform skill = Resources.Load("ui/skill/" + skillName, typeof(Transform)) as Transform;
            Skill01Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
            Skill01Btn.transform.SetAsLastSibling();
        }
        else if (Skill02Btn.image.sprite.name == "empty")
        {
            Transform skill = Resources.Load("ui/skill/" + skillName, typeof(Transform)) as Transform;
            Skill02Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
            Skill02Btn.transform.SetAsLastSibling();
        }
        else if (Skill03Btn.image.sprite.name == "empty")
        {
            Transform skill = Resources.Load("ui/skill/" + skillName, typeof(Transform)) as Transform;
            Skill03Btn.image.sprite = skill.GetComponent<SpriteRenderer>().sprite;
            Skill03Btn.transform.SetAsLastSibling();
        }

        else
        {
            // When all three slots are taken, the pickup gives gold instead of a skill.
            LevelEndlessManager.Instance.HeroGetGold();
        }

    }

    public void ShowWarningXiNiu()
    {
        WarningXiNiuImage.color = new Color(1, 1, 1, 1);
        // The warning flashes from full to transparent over half a second, five times, about 2.5
        // seconds in all.
        WarningXiNiuImage.DOFade(0, 0.5f).SetLoops(5);

    }

    public void OpenPausePanel()
    {
        Sequence sq = DOTween.Sequence();
        // The sequence runs on unscaled time because timeScale is set to 0 just below; otherwise
        // the panel would freeze before it slides in.
        sq.SetUpdate(true);

        sq.Append(PausePanel.GetComponent<Image>().DOFade(0,0));
        sq.Append(PausePanel.DOAnchorPos(Vector2.zero, 0.4f).SetEase(Ease.OutBounce));
        sq.Append(PausePanel.GetComponent<Image>().DOFade(0.7f, 1));
        Time.timeScale = 0;


        TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object>() { { "界面", "暂停" } });
    }


    public void OpenBuyRebornPanel()
    {
        Time.timeScale =0;
        // BuyRebornCount counts down the revives left: 2 costs 5 gems and 1 costs 10. For other
        // values the price text keeps its last value.
        if (Golbal.BuyRebornCount== 2)
        {
            BuyRebornPriceText.text = "5";
            TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object>() { { "界面", "买活第一次" } });

        }
        else if(Golbal.BuyRebornCount == 1)
        {
            BuyRebornPriceText.text = "10";
            TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object>() { { "界面", "买活第二次" } });
        }
        // Unscaled update lets the scale tween run while the game is paused.
        BuyRebornPanel.DOScale(1, 0).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void CloseBuyRebornPanel()
    {
        Time.timeScale = 1;
        BuyRebornPanel.DOScale(Vector2.zero, 0.3f).SetEase(Ease.InBack);
        // Declining the revive resumes time and lets the hero die.
        LevelEndlessManager.Instance.thePlayerController.HeroDead();
    }

    public void SumbitBuyReborn()
    {
        // The gem price matches the value shown by OpenBuyRebornPanel. If BuyRebornCount is
        // neither 2 nor 1, the price stays 0.
        int reborn = 0;
        if (Golbal.BuyRebornCount == 2)
        {
            reborn = 5;
        }
        else if (Golbal.BuyRebornCount == 1)
        {
            reborn = 10;
        }

        Debug.Log(reborn);


        if (MoneyManager.Instance.IsCanBuyGem(reborn))
        {
            MoneyManager.Instance.GemCalculation(-reborn);
            BuyRebornSuccess();
            // The purchase is reported with the gem price times 500, e.g. 5 gems are reported as
            // 2500.
            TDGAItem.OnPurchase("买活", 1, reborn* 500);

        }
        else
        {
            // Too few gems opens the cash offer instead of failing quietly.
            OpenBuyRebornPanel_CNY();
        }
    }


    void OpenBuyRebornPanel_CNY()
    {
        BuyRebornPanel_CNY.DOScale(1, 0.3f).SetEase(Ease.OutBack).SetUpdate(true);
        if (Golbal.BuyRebornCount == 2)
        {
            BuyRebornText_CNY.text = "宝石不足，是否花费<color=magenta>0.1元</color>进行买活?";
        }
        else if (Golbal.BuyRebornCount == 1)
        {
            BuyRebornText_CNY.text = "宝石不足，是否花费<color=magenta>1元</color>进行买活?";
        }
       
    }

    public void SubmitBuyReborn_CNY()
    {
        // The revive number picks the billing item: "7" for the first paid revive and "8" for the
        // second. PayID is stored globally before billing starts.
        if (Golbal.BuyRebornCount == 2)
        {
            BuyRebornText_CNY.text = "宝石不足，是否花费<color=magenta>0.1元</color>进行买活?";
            Golbal.PayID = "7";
            YiJieSDKManager.Instance.Billing("7");

            // The charge id is the device identifier joined with the current local time, so
            // repeated requests on one device get different ids.
            Golbal.TDPayID = SystemInfo.deviceUniqueIdentifier + System.DateTime.Now;
            TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "0.1元买活第一次", 0.1f, "CNY", 0, string.Empty);
        }
        else if (Golbal.BuyRebornCount == 1)
        {
            BuyRebornText_CNY.text = "宝石不足，是否花费<color=magenta>1元</color>进行买活?";
            Golbal.PayID = "8";
            YiJieSDKManager.Instance.Billing("8");

            Golbal.TDPayID = SystemInfo.deviceUniqueIdentifier + System.DateTime.Now.ToString();
            TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "1元买活第二次", 1, "CNY", 0, string.Empty);
        }

    }

    public void BuyRebornSuccess()
    {
        // Resumes time, closes both revive panels, revives the hero and uses up one revive, e.g. 2
        // becomes 1 so the next offer costs 10.
        Time.timeScale = 1;
        BuyRebornPanel_CNY.DOScale(0, 0);
        BuyRebornPanel.DOScale(Vector2.zero, 0.2f).SetEase(Ease.InBack);
        LevelEndlessManager.Instance.thePlayerController.BuyReborn();
        Golbal.BuyRebornCount--;
    }




    public void OpenGameOverPanel()
    {
        GameOverImage.gameObject.SetActive(true);
        GameOverImage.DOFade(0.7f, 0.5f);
        GameOverBG.DOAnchorPos(new Vector2(0, 1800), 0.4f).SetEase(Ease.OutBounce);
        // The card rocks from -1 to +1 degree and back forever; the loop keeps running until the
        // scene changes.
        GameOverBG.DORotate(new Vector3(0, 0, 1), 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);

        //小毛驴结算
        if (LevelEndlessManager.Instance.theCourierController.theCourierType == CourierController.CourierType.Donkey)
        {
            DateBase.Date theDate = DateBase.db.SelectKey<DateBase.Date>("dates","courier_donkey");
            string currectValueLevel = theDate["rank"].ToString();
            // The donkey courier's saved rank picks a percentage entry. For example rank "2" with
            // value_2 = 20 gives 0.2, so 150 gold becomes 150 + 30 = 180, and gems get the same
            // bonus.
            float increaseValue = ((int)(theDate["value_" + currectValueLevel])) * 0.01f;
            Golbal.GoldValue += Mathf.RoundToInt(Golbal.GoldValue * increaseValue);
            Golbal.GemValue += Mathf.RoundToInt(Golbal.GemValue * increaseValue);
        }
        //金币宝石保存
        DateBase.Date theData = DateBase.db.SelectKey<DateBase.Date>("dates", "common");
        // The run's totals, bonus included, are added to the saved gold and gem balances before
        // the summary is shown, so the screen matches what was saved.
        theData["gold"] = (int)theData["gold"] + Golbal.GoldValue;
        theData["gem"] = (int)theData["gem"] + Golbal.GemValue;
        DateBase.db.Update<DateBase.Date>("dates", theData);

        //UI刷新
        MeterToatlText.text = Golbal.MeterTotal.ToString();
        GoldTotalText.text = Golbal.GoldValue.ToString();
        GemTotalText.text = Golbal.GemValue.ToString();
    }






    public void Return()
    {
        // Resets timeScale before leaving, because this can be called from a paused panel and the
        // next scene would otherwise start frozen.
        Time.timeScale = 1;
        Golbal.LoadScene("main");
    }

    public void Restart()
    {
        Time.timeScale = 1;
        Golbal.LoadScene("LevelEndLess");
    }
    public void Continue()
    {
        Sequence sq = DOTween.Sequence();
        sq.SetUpdate(true);

        // The fade runs for 0.1 seconds, then the panel slides back up to y 1400. The sequence
        // uses unscaled time, so it plays fully even though time resumes at once.
        sq.Append(PausePanel.GetComponent<Image>().DOFade(0, 0.1f));
        sq.Append(PausePanel.DOAnchorPos(new Vector2(0, 1400), 0.4f).SetEase(Ease.OutBounce));
        Time.timeScale = 1;
    }






    //Component Call Functiom

    public void LoadScene(string name)
    {
        // Resets timeScale first, like Return and Restart, so a scene loaded from a paused screen
        // does not start frozen.
        Time.timeScale = 1;
        Golbal.LoadScene(name);
    }
}
