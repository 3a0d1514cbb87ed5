/*
 * Keeps static state for the whole process: selected modes, hero and channels, payment ids, the
 * pending scene name, run flags and per-run counters. Other scripts read and increment these
 * fields directly. It also loads scenes through a Loading prefab, finds a child at any depth
 * (usable as a Transform extension), and loads sprites from Resources.
 */
using UnityEngine;

/// <summary>
/// 全局状态：渠道、游戏模式、当前英雄，本局的统计数据，以及场景切换等公共方法。
/// 静态字段跨场景保留，每局开始时由 LevelEndlessManager 清零。
/// </summary>
public static class Golbal
{
    public enum ShopSHowState { Gold, Gem }
    public enum PayChannel { 默认, 移动基地, 电信爱游戏 }
    public enum ReleaseChannel { 默认 }
    public enum GameMode { Danren, Jieli }
    // Names match the stored hero keys ("hero_" + name).
    public enum CurrectHero { juggernaut, centaurWarrunner, omniKnight }

    public static ShopSHowState theShopShowState = ShopSHowState.Gold;
    public static PayChannel thePayChannel = PayChannel.默认;
    public static ReleaseChannel theReleaseChannel = ReleaseChannel.默认;
    public static GameMode theGameMode = GameMode.Danren;
    public static CurrectHero theCurrectHero = CurrectHero.juggernaut;

    public static string PayID;                 //付费项id
    public static string TDPayID;               //当前付费记录唯一id
    public static string LoadSceneName;         //Loading 要加载的场景
    /// <summary>
    /// CourierController's goat loop reads this flag to stop healing once the run has ended.
    /// </summary>
    public static bool IsGameOver;
    public static bool IsGameStart;
    public static int BuyRebornCount;           //剩余买活次数

    //本局统计
    public static int MeterTotal;
    public static int GoldValue;
    public static int GemValue;
    public static int KilledMonster;
    public static int TimeTotal;
    public static int RuneDrop;
    public static int RuneGet;

    //本局各怪物击杀数
    public static int Killed_yeZhu;
    public static int Killed_shiRenHua;
    public static int Killed_ziBaoBing;
    public static int Killed_xiNiu;
    public static int Killed_xiaoSiQi;
    public static int Killed_xiangJiaoXingXing;
    public static int Killed_touMaoNiaoRen;
    public static int Killed_shuYao;
    public static int Killed_niuTouRen;
    public static int Killed_nanGuaTou;
    public static int Killed_hongMaoXingXing;
    public static int Killed_daoZiGold;
    public static int Killed_daoZiGem;

    //本局各技能使用次数
    public static int UseSkillJiSu;
    public static int UseSkillZhaDan;
    public static int UseSkillWuDi;
    public static int UseSkillCiLi;
    public static int UseSkillLuoShi;
    public static int UseSkillTiaoYue;
    public static int UseSkillHuoYanZhiJing;
    public static int UseSkillShanXian;
    public static int UseSkillHuiFu;
    public static int UseSkillYinShen;
    public static int UseSkillBaTi;
    public static int UseSkillShanDian;
    public static int UseSkillDaPao;
    public static int UseSkillShuaXin;

    /// <summary>
    /// 切换场景：生成 Loading 遮罩（Resources "ui/Loading"），由它的 Loading 组件完成加载。
    /// </summary>
    public static void LoadScene(string name)
    {
        // The name is set before Instantiate, so it is already in place when the Loading object's
        // components first run.
        LoadSceneName = name;
        Object.Instantiate(Resources.Load("ui/Loading"));
    }

    /// <summary>
    /// 按名字查找任意层级的子物体，找不到返回 null。
    /// </summary>
    public static Transform FindChildren(this Transform trans, string name)
    {
        // The search is depth-first: a child's whole subtree is searched before its next sibling.
        // With duplicate names the first match in that order wins, which is not always the
        // shallowest one.
        foreach (Transform child in trans)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform found = child.FindChildren(name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// 从 Resources 读取 Sprite。
    /// </summary>
    public static Sprite GetSprite(string path)
    {
        // Returns null when nothing at that path loads as a Sprite.
        return Resources.Load<Sprite>(path);
    }
}
