/*
 * Adds the statistics gathered during one run, read from static Golbal counters and the courier
 * controller, into persistent achievement records in the "dates" table of DateBase.db.
 * UpdateAchievement is the entry point and calls five private updaters in a fixed order. Each
 * updater reads a record by its key, changes its "value" field and writes the record back with
 * Update. The updaters share no state besides the database. Kill, courier, play-count and skill
 * records grow by the run's counts, while run-distance records keep the largest distance seen.
 */
using System.Collections.Generic;
using iBoxDB.LocalServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpdateAchievementGameOver : MonoBehaviour
{
    private static Dictionary<string, int> bg;

    private void Start()
    {

    }
    /// <summary>
    /// Each call adds the current Golbal counters to every additive record again, so calling it
    /// twice for one run counts that run twice. The distance records are the exception, because
    /// they keep a maximum. This class only reads the Golbal counters and never resets them.
    /// </summary>
    public void UpdateAchievement()
    {
        UpdateAchievementHeroRunMeter();
        UpdateAchievementKilledMonster();
        UpdateAchievementCourier();
        UpdateAchievementPlayTimes();
        UpdateAchievementUseSkillTimes();
    }
    /// <summary>
    /// 更新成就当前结算时的现实图数据
    /// </summary>
    private void UpdateAchievementKilledMonster()
    {
        //一血天下
        var date = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_firstBlood");
        // The (int) cast unboxes the stored value, so it must be stored as a boxed int; any other
        // numeric type throws InvalidCastException. Example: stored 3 with Golbal.KilledMonster 5
        // becomes 8. Unlike the distance records, kill records are updated whatever their "state"
        // field holds.
        int tempvalue = (int)date["value"];
        tempvalue += Golbal.KilledMonster;
        date["value"] = tempvalue;
        // Each block follows the same read, modify, write steps: Update stores the changed record
        // under the same key in "dates".
        DateBase.db.Update<DateBase.Date>("dates", date);
        //屠魔1
        var date1 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killMonster01");
        // The firstBlood record and the four killMonster tiers all grow by the same KilledMonster
        // count. Which tier counts as reached is not decided here.
        int tempvalue1 = (int)date1["value"];
        tempvalue1 += Golbal.KilledMonster;
        date1["value"] = tempvalue1;
        DateBase.db.Update<DateBase.Date>("dates", date1);
        //屠魔2
        var date2 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killMonster02");
        int tempvalue2 = (int)date2["value"];
        tempvalue2 += Golbal.KilledMonster;
        date2["value"] = tempvalue2;
        DateBase.db.Update<DateBase.Date>("dates", date2);
        //屠魔3
        var date3 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killMonster03");
        int tempvalue3 = (int)date3["value"];
        tempvalue3 += Golbal.KilledMonster;
        date3["value"] = tempvalue3;
        DateBase.db.Update<DateBase.Date>("dates", date3);
        //屠魔4
        var date4 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killMonster04");
        int tempvalue4 = (int)date4["value"];
        tempvalue4 += Golbal.KilledMonster;
        date4["value"] = tempvalue4;
        DateBase.db.Update<DateBase.Date>("dates", date4);
        //恶魔终结者1
        var date5 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killYeZhu01");
        // From here on, each enemy kind has two records, 01 and 02. Both get that kind's Golbal
        // kill counter, so one kill counts toward both tiers at once.
        int tempvalue5 = (int)date5["value"];
        tempvalue5 += Golbal.Killed_yeZhu;
        date5["value"] = tempvalue5;
        DateBase.db.Update<DateBase.Date>("dates", date5);
        //恶魔终结者2
        var date6 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killYeZhu02");
        int tempvalue6 = (int)date6["value"];
        tempvalue6 += Golbal.Killed_yeZhu;
        date6["value"] = tempvalue6;
        DateBase.db.Update<DateBase.Date>("dates", date6);
        //砍掉埋伏狗1
        var date7 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killShiRenHua01");
        // Within every pair that follows, the 01 and 02 records get the same increment in the same
        // call.
        int tempvalue7 = (int)date7["value"];
        tempvalue7 += Golbal.Killed_shiRenHua;
        date7["value"] = tempvalue7;
        DateBase.db.Update<DateBase.Date>("dates", date7);
        //砍掉埋伏狗2
        var date8 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killShiRenHua02");
        int tempvalue8 = (int)date8["value"];
        tempvalue8 += Golbal.Killed_shiRenHua;
        date8["value"] = tempvalue8;
        DateBase.db.Update<DateBase.Date>("dates", date8);
        //拔掉牛吧1
        var date9 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killXiNiu01");
        int tempvalue9 = (int)date9["value"];
        tempvalue9 += Golbal.Killed_xiNiu;
        date9["value"] = tempvalue9;
        DateBase.db.Update<DateBase.Date>("dates", date9);
        //拔掉牛吧2
        var date10 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killXiNiu02");
        int tempvalue10 = (int)date10["value"];
        tempvalue10 += Golbal.Killed_xiNiu;
        date10["value"] = tempvalue10;
        DateBase.db.Update<DateBase.Date>("dates", date10);
        //拔掉香蕉星星1
        var date11 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killXiangJiaoXingXing01");
        int tempvalue11 = (int)date11["value"];
        tempvalue11 += Golbal.Killed_xiangJiaoXingXing;
        date11["value"] = tempvalue11;
        DateBase.db.Update<DateBase.Date>("dates", date11);
        //拔掉香蕉星星2
        var date12 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killXiangJiaoXingXing02");
        int tempvalue12 = (int)date12["value"];
        tempvalue12 += Golbal.Killed_xiangJiaoXingXing;
        date12["value"] = tempvalue12;
        DateBase.db.Update<DateBase.Date>("dates", date12);
        //砍掉牛头怪1
        var date13 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killNiuTouRen01");
        int tempvalue13 = (int)date13["value"];
        tempvalue13 += Golbal.Killed_niuTouRen;
        date13["value"] = tempvalue13;
        DateBase.db.Update<DateBase.Date>("dates", date13);
        //砍掉牛头怪2
        var date14 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killNiuTouRen02");
        int tempvalue14 = (int)date14["value"];
        tempvalue14 += Golbal.Killed_niuTouRen;
        date14["value"] = tempvalue14;
        DateBase.db.Update<DateBase.Date>("dates", date14);
        //击飞刀子人与钱1
        var date15 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killDaoZiGold01");
        int tempvalue15 = (int)date15["value"];
        tempvalue15 += Golbal.Killed_daoZiGold;
        date15["value"] = tempvalue15;
        DateBase.db.Update<DateBase.Date>("dates", date15);
        //击飞刀子人与钱2
        var date16 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killDaoZiGold02");
        int tempvalue16 = (int)date16["value"];
        tempvalue16 += Golbal.Killed_daoZiGold;
        date16["value"] = tempvalue16;
        DateBase.db.Update<DateBase.Date>("dates", date16);
        //水晶刀子人1
        var date17 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killDaoZiGem01");
        int tempvalue17 = (int)date17["value"];
        tempvalue17 += Golbal.Killed_daoZiGem;
        date17["value"] = tempvalue17;
        DateBase.db.Update<DateBase.Date>("dates", date17);
        //水晶刀子人2
        var date18 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killDaoZiGem02");
        int tempvalue18 = (int)date18["value"];
        tempvalue18 += Golbal.Killed_daoZiGem;
        date18["value"] = tempvalue18;
        DateBase.db.Update<DateBase.Date>("dates", date18);
        //禁锢鸟人1
        var date19 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killNiaoRen01");
        // The key and counter names differ here: the killNiaoRen records take
        // Killed_touMaoNiaoRen.
        int tempvalue19 = (int)date19["value"];
        tempvalue19 += Golbal.Killed_touMaoNiaoRen;
        date19["value"] = tempvalue19;
        DateBase.db.Update<DateBase.Date>("dates", date19);
        //禁锢鸟人2
        var date20 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killNiaoRen02");
        int tempvalue20 = (int)date20["value"];
        tempvalue20 += Golbal.Killed_touMaoNiaoRen;
        date20["value"] = tempvalue20;
        DateBase.db.Update<DateBase.Date>("dates", date20);
        //凿死蚂蚁1
        var date21 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killXiaoSiQi01");
        int tempvalue21 = (int)date21["value"];
        tempvalue21 += Golbal.Killed_xiaoSiQi;
        date21["value"] = tempvalue21;
        DateBase.db.Update<DateBase.Date>("dates", date21);
        //凿死蚂蚁2
        var date22 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killXiaoSiQi02");
        int tempvalue22 = (int)date22["value"];
        tempvalue22 += Golbal.Killed_xiaoSiQi;
        date22["value"] = tempvalue22;
        DateBase.db.Update<DateBase.Date>("dates", date22);
        //砸碎南瓜头1
        var date23 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killNanGuaTou01");
        int tempvalue23 = (int)date23["value"];
        tempvalue23 += Golbal.Killed_nanGuaTou;
        date23["value"] = tempvalue23;
        DateBase.db.Update<DateBase.Date>("dates", date23);
        //砸碎南瓜头2
        var date24 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killNanGuaTou02");
        int tempvalue24 = (int)date24["value"];
        tempvalue24 += Golbal.Killed_nanGuaTou;
        date24["value"] = tempvalue24;
        DateBase.db.Update<DateBase.Date>("dates", date24);
        //隔空灭掉红猫星星1
        var date25 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killHongMaoXingXing01");
        int tempvalue25 = (int)date25["value"];
        tempvalue25 += Golbal.Killed_hongMaoXingXing;
        date25["value"] = tempvalue25;
        DateBase.db.Update<DateBase.Date>("dates", date25);
        //隔空灭掉红猫星星2
        var date26 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killHongMaoXingXing02");
        int tempvalue26 = (int)date26["value"];
        tempvalue26 += Golbal.Killed_hongMaoXingXing;
        date26["value"] = tempvalue26;
        DateBase.db.Update<DateBase.Date>("dates", date26);
        //爆掉子爆兵1
        var date27 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killZiBaoBing01");
        int tempvalue27 = (int)date27["value"];
        tempvalue27 += Golbal.Killed_ziBaoBing;
        date27["value"] = tempvalue27;
        DateBase.db.Update<DateBase.Date>("dates", date27);
        //爆掉子爆兵2
        var date28 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killZiBaoBing02");
        int tempvalue28 = (int)date28["value"];
        tempvalue28 += Golbal.Killed_ziBaoBing;
        date28["value"] = tempvalue28;
        DateBase.db.Update<DateBase.Date>("dates", date28);
        //割掉薯人1
        var date29 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killShuRen01");
        // The key and counter names differ here as well: the killShuRen records take
        // Killed_shuYao.
        int tempvalue29 = (int)date29["value"];
        tempvalue29 += Golbal.Killed_shuYao;
        date29["value"] = tempvalue29;
        DateBase.db.Update<DateBase.Date>("dates", date29);
        //割掉薯人2
        var date30 = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_killShuRen02");
        int tempvalue30 = (int)date30["value"];
        tempvalue30 += Golbal.Killed_shuYao;
        date30["value"] = tempvalue30;
        DateBase.db.Update<DateBase.Date>("dates", date30);
    }

    /// <summary>
    /// 更新英雄奔跑里程成就
    /// </summary>
    private void UpdateAchievementHeroRunMeter()
    {
        // Chooses the record family from the hero's ToString text, so the case labels must match
        // that text exactly; any other hero changes no record.
        switch (Golbal.theCurrectHero.ToString())
        {

            case "centaurWarrunner":

                // i runs from 1 to 4 and is appended to a prefix ending in 0, which gives the keys
                // achievement_centaurWarrunner01 through achievement_centaurWarrunner04.
                for (int i = 1; i <= 4; i++) //人马
                {

                    var bat_person = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_centaurWarrunner0" + i);

                    // Only records whose state field reads "start" are touched; records in any
                    // other state keep their stored distance.
                    if (bat_person["state"].ToString() == "start")
                    {

                        // MeterTotal is assigned to this int below, so it is compared and stored
                        // as a whole number of meters.
                        int tempvalue = (int)bat_person["value"];

                        // Keeps the best single-run distance, not a sum. Example: stored 500 with
                        // MeterTotal 800 becomes 800, while MeterTotal 300 leaves 500 and skips
                        // the write.
                        if (Golbal.MeterTotal > tempvalue)
                        {
                            tempvalue = Golbal.MeterTotal;

                            bat_person["value"] = tempvalue;

                            // The write happens only when the distance improves, so a record that
                            // does not improve costs one read and no update.
                            DateBase.db.Update<DateBase.Date>("dates", bat_person);
                        }
                    }

                }
                break;
            case "juggernaut":
                for (int i = 1; i <= 4; i++)  //主宰
                {

                    // Same rule as the centaurWarrunner branch, applied to the keys
                    // achievement_juggernaut01 to 04.
                    var bat_person = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_juggernaut0" + i);

                    if (bat_person["state"].ToString() == "start")
                    {

                        int tempvalue = (int)bat_person["value"];

                        if (Golbal.MeterTotal > tempvalue)
                        {

                            tempvalue = Golbal.MeterTotal;

                            bat_person["value"] = tempvalue;

                            DateBase.db.Update<DateBase.Date>("dates", bat_person);
                        }
                    }
                }
                break;
            case "omniKnight":
                for (int i = 1; i <= 4; i++)  //全能骑士
                {

                    // Same rule again, applied to the keys achievement_omniKnight01 to 04.
                    var bat_person = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_omniKnight0" + i);

                    if (bat_person["state"].ToString() == "start")
                    {

                        int tempvalue = (int)bat_person["value"];

                        if (Golbal.MeterTotal > tempvalue)
                        {

                            tempvalue = Golbal.MeterTotal;

                            bat_person["value"] = tempvalue;

                            DateBase.db.Update<DateBase.Date>("dates", bat_person);
                        }
                    }

                }
                break;
        }
    }

    /// <summary>
    /// 更新信使成就
    /// </summary>
    private void UpdateAchievementCourier()
    {
        // The courier type is read through the LevelEndlessManager singleton's
        // theCourierController, so that controller must be set when this runs.
        switch (MonoSingleton<LevelEndlessManager>.Instance.theCourierController.theCourierType)
        {
            // A run without a courier changes no courier record.
            case CourierController.CourierType.None:

                break;
            case CourierController.CourierType.Donkey:

                //成就--完成x次的驴拉松v1.0.0
                var donkeQuest = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_donkey01");
                // Counts runs, not deliveries: each call adds exactly 1 to the record of the
                // courier in use. Example: three runs with the donkey raise achievement_donkey01
                // by 3.
                int tempvalue = (int)donkeQuest["value"];
                tempvalue = tempvalue + 1;
                donkeQuest["value"] = tempvalue;
                DateBase.db.Update<DateBase.Date>("dates", donkeQuest);

                break;
            case CourierController.CourierType.Owl:

                //成就--完成x次的猫头鹰快递v1.0.0
                var owlQuest = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_owl01");
                // Only the record that matches the current courier type is read and written; the
                // other two are left alone.
                int tempvalue1 = (int)owlQuest["value"];
                tempvalue1 = tempvalue1 + 1;
                owlQuest["value"] = tempvalue1;
                DateBase.db.Update<DateBase.Date>("dates", owlQuest);

                break;
            case CourierController.CourierType.Goat:

                //成就--完成x次的山羊快递v1.0.0
                var goatQuest = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_goat01");
                // Goat runs add 1 to achievement_goat01 the same way.
                int tempvalue2 = (int)goatQuest["value"];
                tempvalue2 = tempvalue2 + 1;
                goatQuest["value"] = tempvalue2;
                DateBase.db.Update<DateBase.Date>("dates", goatQuest);

                break;
        }
    }
    /// <summary>
    /// 更新次数统计成就
    /// </summary>
    private void UpdateAchievementPlayTimes()
    {
        //记录游戏开始次数
        var playTimes = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_playTimes01");
        // Adds 1 per call, so this record counts how many times UpdateAchievement has run,
        // whatever happened in the run.
        int temp = (int)playTimes["value"];
        temp = temp + 1;
        playTimes["value"] = temp;
        DateBase.db.Update<DateBase.Date>("dates", playTimes);
    }

    /// <summary>
    /// 更新使用技能统计成就
    /// </summary>
    private void UpdateAchievementUseSkillTimes()
    {
        //记录技能使用次数 技能 急速v1.0.0
        var skillJisu = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_jisu01");
        // Each skill record grows by its matching Golbal use counter for this run. Example: stored
        // 12 with UseSkillJiSu 3 becomes 15. A counter of 0 still triggers a write that leaves the
        // value unchanged.
        int tempvalue = (int)skillJisu["value"];
        tempvalue = tempvalue + Golbal.UseSkillJiSu;
        skillJisu["value"] = tempvalue;
        DateBase.db.Update<DateBase.Date>("dates", skillJisu);

        //记录技能使用次数 技能 炸弹v1.0.0
        var skillZhaDan = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_zhaDan01");
        // Each skill is an independent read and write, so the order of these blocks does not
        // affect the results.
        int tempvalue1 = (int)skillZhaDan["value"];
        tempvalue1 = tempvalue1 + Golbal.UseSkillZhaDan;
        skillZhaDan["value"] = tempvalue1;
        DateBase.db.Update<DateBase.Date>("dates", skillZhaDan);

        //记录技能使用次数 技能 无敌v1.0.0
        var skillWuDi = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_wuDi01");
        int tempvalue2 = (int)skillWuDi["value"];
        tempvalue2 = tempvalue2 + Golbal.UseSkillWuDi;
        skillWuDi["value"] = tempvalue2;
        DateBase.db.Update<DateBase.Date>("dates", skillWuDi);

        //记录技能使用次数 技能 磁力v1.0.0
        var skillciLi = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_ciLi01");
        int tempvalue3 = (int)skillciLi["value"];
        tempvalue3 = tempvalue3 + Golbal.UseSkillCiLi;
        skillciLi["value"] = tempvalue3;
        DateBase.db.Update<DateBase.Date>("dates", skillciLi);

        //记录技能使用次数 技能 裸奔v1.0.0
        var skilluoShi = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_luoShi01");
        // The record key is achievement_skill_luoShi01 and its counter is UseSkillLuoShi.
        int tempvalue4 = (int)skilluoShi["value"];
        tempvalue4 = tempvalue4 + Golbal.UseSkillLuoShi;
        skilluoShi["value"] = tempvalue4;
        DateBase.db.Update<DateBase.Date>("dates", skilluoShi);

        //记录技能使用次数 技能 跳跃v1.0.0
        var skilltiaoYue = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_tiaoYue01");
        int tempvalue5 = (int)skilltiaoYue["value"];
        tempvalue5 = tempvalue5 + Golbal.UseSkillTiaoYue;
        skilltiaoYue["value"] = tempvalue5;
        DateBase.db.Update<DateBase.Date>("dates", skilltiaoYue);

        //记录技能使用次数 技能 火炎之境v1.0.0
        var skillhuoYanZhiJing = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_huoYanZhiJing01");
        int tempvalue6 = (int)skillhuoYanZhiJing["value"];
        tempvalue6 = tempvalue6 + Golbal.UseSkillHuoYanZhiJing;
        skillhuoYanZhiJing["value"] = tempvalue6;
        DateBase.db.Update<DateBase.Date>("dates", skillhuoYanZhiJing);

        //记录技能使用次数 技能 闪现v1.0.0
        var skillshanXian = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_shanXian01");
        int tempvalue7 = (int)skillshanXian["value"];
        tempvalue7 = tempvalue7 + Golbal.UseSkillShanXian;
        skillshanXian["value"] = tempvalue7;
        DateBase.db.Update<DateBase.Date>("dates", skillshanXian);

        //记录技能使用次数 技能 辉辅v1.0.0
        var skillhuiFu = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_huiFu01");
        int tempvalue8 = (int)skillhuiFu["value"];
        tempvalue8 = tempvalue8 + Golbal.UseSkillHuiFu;
        skillhuiFu["value"] = tempvalue8;
        DateBase.db.Update<DateBase.Date>("dates", skillhuiFu);

        //记录技能使用次数 技能 隐身v1.0.0
        var skillyinShen = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_yinShen01");
        int tempvalue9 = (int)skillyinShen["value"];
        tempvalue9 = tempvalue9 + Golbal.UseSkillYinShen;
        skillyinShen["value"] = tempvalue9;
        DateBase.db.Update<DateBase.Date>("dates", skillyinShen);

        //记录技能使用次数 技能 霸体v1.0.0
        var skillbaTi = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_baTi01");
        int tempvalue10 = (int)skillbaTi["value"];
        tempvalue10 = tempvalue10 + Golbal.UseSkillBaTi;
        skillbaTi["value"] = tempvalue10;
        DateBase.db.Update<DateBase.Date>("dates", skillbaTi);

        //记录技能使用次数 技能 闪电v1.0.0
        var skillshanDian = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_shanDian01");
        int tempvalue11 = (int)skillshanDian["value"];
        tempvalue11 = tempvalue11 + Golbal.UseSkillShanDian;
        skillshanDian["value"] = tempvalue11;
        DateBase.db.Update<DateBase.Date>("dates", skillshanDian);

        //记录技能使用次数 技能 打炮v1.0.0
        var skilldaPao = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_daPao01");
        int tempvalue12 = (int)skilldaPao["value"];
        tempvalue12 = tempvalue12 + Golbal.UseSkillDaPao;
        skilldaPao["value"] = tempvalue12;
        DateBase.db.Update<DateBase.Date>("dates", skilldaPao);

        //记录技能使用次数 技能 刷新v1.0.0
        var skillshuaXin = DateBase.db.SelectKey<DateBase.Date>("dates", "achievement_skill_shuaXin01");
        // This is the last skill record; as with the others, the value is written back whether or
        // not the counter changed it.
        int tempvalue13 = (int)skillshuaXin["value"];
        tempvalue13 = tempvalue13 + Golbal.UseSkillShuaXin;
        skillshuaXin["value"] = tempvalue13;
        DateBase.db.Update<DateBase.Date>("dates", skillshuaXin);
    }
}
