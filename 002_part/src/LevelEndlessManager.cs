/*
 * Runs one endless-mode level: it wires up the scene's controllers, resets the shared Golbal run
 * counters and starts play, then handles game over. Awake only finds existing components, and
 * Start then builds the hero and courier and looks up the controllers those steps produce. During
 * play, per-run totals build up in static Golbal fields. GameOver reads them back to update
 * achievements, stored and leaderboard high scores, and Unity Analytics and TalkingData events. It
 * also opens the game-over panel after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Exposes one shared instance through MonoSingleton, so other scripts can call HeroGetGold or
/// GameOver without holding a reference.
/// </summary>
public class LevelEndlessManager : MonoSingleton<LevelEndlessManager>
{
    [HideInInspector]
    public LevelEndlessUI theLevelEndLessUI;
    [HideInInspector]
    public LoadHero theLoadHero;
    [HideInInspector]
    public PlayerController thePlayerController;
    [HideInInspector]
    public LoadEndLessMap theLoadEndlessMap;
    [HideInInspector]
    public InputController theInputController;
    [HideInInspector]
    public CourierGenerater theCourierGenerater;
    [HideInInspector]
    public CourierController theCourierController;
    [HideInInspector]
    public ReportLeaderboardScore theReportLeaderboardScore;
    [HideInInspector]
    public UpdateAchievementGameOver theUpdateAchievementGameOver;


    /// <summary>
    /// These four fields are only written and read inside AnalyticsTalkingData, as labels for the
    /// end-of-run event.
    /// </summary>
    private string _heroName;
    private string _courierName;
    private string _gold;
    private string _meter;

    /// <summary>
    /// Awake finds only components already in the scene. The player and courier controllers are
    /// looked up later, in Start.
    /// </summary>
    private void Awake()
    {
        theLoadHero = FindObjectOfType<LoadHero>();
        theLevelEndLessUI = FindObjectOfType<LevelEndlessUI>();
        theLoadEndlessMap = FindObjectOfType<LoadEndLessMap>();
        theInputController = FindObjectOfType<InputController>();
        theCourierGenerater = FindObjectOfType<CourierGenerater>();
        theReportLeaderboardScore = FindObjectOfType<ReportLeaderboardScore>();
        theUpdateAchievementGameOver = FindObjectOfType<UpdateAchievementGameOver>();
    }

    /// <summary>
    /// The order matters. PlayerController and CourierController are looked up only after
    /// GenerateHero and InitCourier run, so an object those calls place in the scene can be found.
    /// theCourierController must be set before the courier event at the end of Start and before any
    /// later GameOver call.
    /// </summary>
    void Start()
    {
        theLoadHero.GenerateHero();
        theCourierGenerater.InitCourier();

        thePlayerController = FindObjectOfType<PlayerController>();
        theLoadEndlessMap.Init();
        theLevelEndLessUI.InitSkillHero();
        theCourierController = FindObjectOfType<CourierController>();
        AudioController.PlayMusic("LevelBG", Camera.main.transform, 1, 0, 0);

        // Clears the flags and every per-run counter in Golbal, because they are static and would
        // otherwise carry over from the previous run.
        Golbal.IsGameOver = false;
        Golbal.IsGameStart = true;

        Golbal.MeterTotal = 0;
        Golbal.GoldValue = 0;
        Golbal.GemValue = 0;
        Golbal.KilledMonster = 0;
        Golbal.TimeTotal = 0;
        Golbal.RuneDrop = 0;
        Golbal.RuneGet = 0;

        Golbal.Killed_yeZhu = 0;
        Golbal.Killed_shiRenHua = 0;
        Golbal.Killed_ziBaoBing = 0;
        Golbal.Killed_xiNiu = 0;
        Golbal.Killed_xiaoSiQi = 0;
        Golbal.Killed_xiangJiaoXingXing = 0;
        Golbal.Killed_touMaoNiaoRen = 0;
        Golbal.Killed_shuYao = 0;
        Golbal.Killed_niuTouRen = 0;
        Golbal.Killed_nanGuaTou = 0;
        Golbal.Killed_hongMaoXingXing = 0;
        Golbal.Killed_daoZiGold = 0;
        Golbal.Killed_daoZiGem = 0;

        Golbal.UseSkillJiSu = 0;
        Golbal.UseSkillZhaDan = 0;
        Golbal.UseSkillWuDi = 0;
        Golbal.UseSkillCiLi = 0;
        Golbal.UseSkillLuoShi = 0;
        Golbal.UseSkillTiaoYue = 0;
        Golbal.UseSkillHuoYanZhiJing = 0;
        Golbal.UseSkillShanXian = 0;
        Golbal.UseSkillHuiFu = 0;
        Golbal.UseSkillYinShen = 0;
        Golbal.UseSkillBaTi = 0;
        Golbal.UseSkillShanDian = 0;
        Golbal.UseSkillJiSu = 0;
        Golbal.UseSkillDaPao = 0;
        Golbal.UseSkillShuaXin = 0;

        // A fresh run starts with 2 purchasable rebirths.
        Golbal.BuyRebornCount = 2;


        string eventName = "技能";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("游戏中装备的技能", string.Empty);
        TalkingDataGA.OnEvent(eventName, eventData);


        //玩家选用英雄的数量
        var heroUse = "hero.use";
        var paramsHeroUse = new Dictionary<string, object>();
        paramsHeroUse.Add("name", Golbal.theCurrectHero.ToString());
        Analytics.CustomEvent(heroUse, paramsHeroUse);

        // Loads the stored record for the current hero, keyed as "hero_" plus the enum name. Its
        // three skill slots are read by the events below.
        var dates = DateBase.db.SelectKey<DateBase.Date>("dates", new object[] { "hero_" + Golbal.theCurrectHero });

        //玩家英雄使用的技能
        var skillUse1 = "skill.use";
        var paramsSkillUse1 = new Dictionary<string, object>();
        paramsSkillUse1.Add(Golbal.theCurrectHero.ToString(), dates["skillSlot1"].ToString());
        Analytics.CustomEvent(skillUse1, paramsSkillUse1);

        var skillUse2 = "skill.use";
        var paramsSkillUse2 = new Dictionary<string, object>();
        paramsSkillUse2.Add(Golbal.theCurrectHero.ToString(), dates["skillSlot2"].ToString());
        Analytics.CustomEvent(skillUse2, paramsSkillUse2);

        var skillUse3 = "skill.use";
        var paramsSkillUse3 = new Dictionary<string, object>();
        paramsSkillUse3.Add(Golbal.theCurrectHero.ToString(), dates["skillSlot3"].ToString());
        Analytics.CustomEvent(skillUse3, paramsSkillUse3);

        var courierTypeName = "courier.use";
        var paramsCourierTypeName = new Dictionary<string, object>();
        paramsCourierTypeName.Add("name", theCourierController.theCourierType.ToString());
        Analytics.CustomEvent(courierTypeName, paramsCourierTypeName);

    }

    /// <summary>
    /// Passes the gold pickup straight to the player controller. It relies on Start having already
    /// set thePlayerController.
    /// </summary>
    public void HeroGetGold()
    {
        thePlayerController.GetGold();
    }

    IEnumerator WaitStartCoolDown()
    {
        yield return new WaitForSeconds(3);
        Golbal.IsGameStart = true;
    }

    /// <summary>
    /// StartCoroutine runs WaitOpenGameOverPanel only up to its first yield. UpdateScore and
    /// AnalyticsTalkingData therefore finish in this same call, and the panel opens a second later
    /// with the stored high scores already updated.
    /// </summary>
    public void GameOver()
    {
        theUpdateAchievementGameOver.UpdateAchievement();
        StartCoroutine(WaitOpenGameOverPanel());
        UpdateScore();
        AnalyticsTalkingData();

        // Sends one summary event with all run totals, then a separate "hero.score" event keyed by
        // the hero name, with the distance as its value.
        var eventName = "gameover";
        var params1 = new Dictionary<string, object>();
        params1.Add("hero", Golbal.theCurrectHero.ToString());
        params1.Add("gold", Golbal.GoldValue);
        params1.Add("gem", Golbal.GemValue);
        params1.Add("meter", Golbal.MeterTotal);
        params1.Add("time", Golbal.TimeTotal);
        params1.Add("killedMonster", Golbal.KilledMonster);
        params1.Add("runeDrop", Golbal.RuneDrop);
        params1.Add("runeGet", Golbal.RuneGet);

        Analytics.CustomEvent(eventName, params1);

        var eventNameScore = "hero.score";
        var paramsScore = new Dictionary<string, object>();
        paramsScore.Add(Golbal.theCurrectHero.ToString(), Golbal.MeterTotal);
        Analytics.CustomEvent(eventNameScore, paramsScore);
    }

    /// <summary>
    /// Delays the game-over panel by one second of scaled game time, since WaitForSeconds follows
    /// Time.timeScale.
    /// </summary>
    IEnumerator WaitOpenGameOverPanel()
    {
        yield return new WaitForSeconds(1f);
        theLevelEndLessUI.OpenGameOverPanel();
    }

    /// <summary>
    /// Reports earned currency and a bucketed summary of the run to TalkingData. Gems are reported
    /// at 500 each, so 3 gems give a reward of 1500 next to the raw gold amount.
    /// </summary>
    void AnalyticsTalkingData()
    {
        //虚拟币使用和购买统计
        TDGAVirtualCurrency.OnReward(Golbal.GemValue * 500, "游戏结算");
        TDGAVirtualCurrency.OnReward(Golbal.GoldValue, "游戏结算");


        // A hero or courier value with no case here leaves the field with the value from an
        // earlier call, which is null on the first call.
        switch (Golbal.theCurrectHero)
        {
            case Golbal.CurrectHero.centaurWarrunner:
                _heroName = "半人马";
                break;
            case Golbal.CurrectHero.juggernaut:
                _heroName = "剑圣";
                break;
            case Golbal.CurrectHero.omniKnight:
                _heroName = "全能骑士";
                break;
        }

        switch (theCourierController.theCourierType)
        {
            case CourierController.CourierType.None:
                _courierName = "无";
                break;
            case CourierController.CourierType.Donkey:
                _courierName = "宝驴";
                break;
            case CourierController.CourierType.Owl:
                _courierName = "猫头鹰";
                break;
            case CourierController.CourierType.Goat:
                _courierName = "山羊";
                break;
        }


        // Buckets gold into ranges with an inclusive upper bound, checked from the lowest up. For
        // example, 250 fails the checks for 100 and 200 and stops at the check for 300, giving
        // "201-300". Zero or negative values give "0", and anything above 5000 falls into the last
        // bucket.
        if (Golbal.GoldValue <= 0)
        {
            _gold = "0";
        }
        else if (Golbal.GoldValue <= 100)
        {
            _gold = "1-100";
        }
        else if (Golbal.GoldValue <= 200)
        {
            _gold = "101-200";
        }
        else if (Golbal.GoldValue <= 300)
        {
            _gold = "201-300";
        }
        else if (Golbal.GoldValue <= 400)
        {
            _gold = "301-400";
        }
        else if (Golbal.GoldValue <= 500)
        {
            _gold = "401-500";
        }
        else if (Golbal.GoldValue <= 1000)
        {
            _gold = "501-1000";
        }
        else if (Golbal.GoldValue <= 1500)
        {
            _gold = "1001-1500";
        }
        else if (Golbal.GoldValue <= 2000)
        {
            _gold = "1501-2000";
        }
        else if (Golbal.GoldValue <= 3000)
        {
            _gold = "2001-3000";
        }
        else if (Golbal.GoldValue <= 5000)
        {
            _gold = "3001-5000";
        }
        else
        {
            _gold = "5000以上";
        }

        // Distance uses the same inclusive-upper-bound scheme with finer steps up to 1000. For
        // example, 1200 passes every check up to 1000 and lands in "1001-1500". Anything above
        // 100000 falls into the final bucket.
        if (Golbal.MeterTotal <= 0)
        {
            _meter = "0";
        }
        else if (Golbal.MeterTotal <= 100)
        {
            _meter = "1-100";
        }
        else if (Golbal.MeterTotal <= 200)
        {
            _meter = "101-200";
        }
        else if (Golbal.MeterTotal <= 300)
        {
            _meter = "201-300";
        }
        else if (Golbal.MeterTotal <= 400)
        {
            _meter = "301-400";
        }
        else if (Golbal.MeterTotal <= 500)
        {
            _meter = "401-500";
        }
        else if (Golbal.MeterTotal <= 600)
        {
            _meter = "501-600";
        }
        else if (Golbal.MeterTotal <= 700)
        {
            _meter = "601-700";
        }
        else if (Golbal.MeterTotal <= 800)
        {
            _meter = "701-800";
        }
        else if (Golbal.MeterTotal <= 900)
        {
            _meter = "801-900";
        }
        else if (Golbal.MeterTotal <= 1000)
        {
            _meter = "901-1000";
        }
        else if (Golbal.MeterTotal <= 1500)
        {
            _meter = "1001-1500";
        }
        else if (Golbal.MeterTotal <= 2000)
        {
            _meter = "1501-2000";
        }
        else if (Golbal.MeterTotal <= 3000)
        {
            _meter = "2001-3000";
        }
        else if (Golbal.MeterTotal <= 5000)
        {
            _meter = "3001-5000";
        }
        else if (Golbal.MeterTotal <= 8000)
        {
            _meter = "5001-8000";
        }
        else if (Golbal.MeterTotal <= 10000)
        {
            _meter = "8001-10000";
        }
        else if (Golbal.MeterTotal <= 20000)
        {
            _meter = "10001-20000";
        }
        else if (Golbal.MeterTotal <= 50000)
        {
            _meter = "20001-50000";
        }
        else if (Golbal.MeterTotal <= 100000)
        {
            _meter = "50001-100000";
        }
        else
        {
            _meter = "100000以上";
        }

        // Reads the hero's stored record again for the skill slots. The event therefore reports
        // whatever the database holds at game over.
        var dates = DateBase.db.SelectKey<DateBase.Date>("dates", new object[] { "hero_" + Golbal.theCurrectHero });

        // The raw gold, gem and distance values are sent here, not the _gold and _meter buckets
        // computed above.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("所使用的英雄", _heroName);
        eventData.Add("所带的信使", _courierName);
        eventData.Add("获得金币", Golbal.GoldValue);
        eventData.Add("获得宝石", Golbal.GemValue);
        eventData.Add("跑的距离", Golbal.MeterTotal);
        eventData.Add("装备技能1", dates["skillSlot1"].ToString());
        eventData.Add("装备技能2", dates["skillSlot2"].ToString());
        eventData.Add("装备技能3", dates["skillSlot3"].ToString());

        TalkingDataGA.OnEvent("游戏结束", eventData);
    }

    /// <summary>
    /// Compares the run distance with the stored overall best and with the current hero's best.
    /// Both are held in the single "score" record. The (int) casts require those values to be
    /// stored as boxed ints. Otherwise an InvalidCastException is thrown.
    /// </summary>
    void UpdateScore()
    {
        var dates = DateBase.db.SelectKey<DateBase.Date>("dates", new object[] { "score" });

        int totalScore = (int)dates["highestScore"];
        // Only a strictly greater distance counts. Equalling the record writes nothing and reports
        // nothing. For example, a stored 800 and a run of 950 store 950 and report 950 to the
        // "scoreGolbal" board.
        if (Golbal.MeterTotal > totalScore)
        {
            dates["highestScore"] = Golbal.MeterTotal;
            DateBase.db.Update<DateBase.Date>("dates", dates);
            theReportLeaderboardScore.UpdateUserScore("scoreGolbal", Golbal.MeterTotal);
        }
        // The per-hero best is checked on the same dates object. A run that beats both records
        // writes the record twice and reports to two leaderboards. A hero with no case here skips
        // the per-hero check.
        switch (Golbal.theCurrectHero)
        {
            case Golbal.CurrectHero.centaurWarrunner:
                int centaurWarrunnerScore = (int)dates["centaurWarrunner"];
                if (Golbal.MeterTotal > centaurWarrunnerScore)
                {
                    dates["centaurWarrunner"] = Golbal.MeterTotal;
                    DateBase.db.Update<DateBase.Date>("dates", dates);
                    theReportLeaderboardScore.UpdateUserScore("scoreCentaurWarrunner", Golbal.MeterTotal);
                }
                break;
            case Golbal.CurrectHero.juggernaut:
                int juggernautScore = (int)dates["juggernaut"];
                if (Golbal.MeterTotal > juggernautScore)
                {
                    dates["juggernaut"] = Golbal.MeterTotal;
                    DateBase.db.Update<DateBase.Date>("dates", dates);
                    theReportLeaderboardScore.UpdateUserScore("scoreJuggernaut", Golbal.MeterTotal);
                }
                break;
            case Golbal.CurrectHero.omniKnight:
                int omniKnightScore = (int)dates["omniKnight"];
                if (Golbal.MeterTotal > omniKnightScore)
                {
                    dates["omniKnight"] = Golbal.MeterTotal;
                    DateBase.db.Update<DateBase.Date>("dates", dates);
                    theReportLeaderboardScore.UpdateUserScore("scoreOmniKnight", Golbal.MeterTotal);
                }
                break;
        }
    }


    /// <summary>
    /// Parses the string given by the KTPlay leaderboard into callback parameters and branches on
    /// the event kind. Show events are ignored, a reported score is logged with its board ID, score
    /// and tag, and a failure logs the error.
    /// </summary>
    private void onLeaderboard(string param)
    {
        KTPlayLeaderboard.KTLeaderboardCallbackParams oParam = new KTPlayLeaderboard.KTLeaderboardCallbackParams(param);
        switch (oParam.leaderboardEventResult)
        {
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventShow:

                break;
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventReportScore:
                KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventReportScore:::: success!");
                KTInfoWindow.Info("[------Unity------] Leaderboard KTPlayParams.KTPlayLeaderboardEventReportScore:::: LeaderboardID:"
                    + oParam.leaderboardId + "   Score:" + oParam.score + "   ScoreTag:" + oParam.scoreTag);
                break;
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPlayLeaderboardEventFailure:
                Debug.Log(oParam.playError);
                break;
        }
    }
}
