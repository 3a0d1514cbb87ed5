/*
 *存储数据
 */
using iBoxDB.LocalServer;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Unity component that opens the game's single local iBoxDB store and fills its "dates" table with
/// default rows when the stored version is older than versionValue. Every row is a Date, a
/// string-to-object dictionary keyed by its "ID" entry. One Awake call opens the store, makes sure
/// a "version" row exists, compares its number with versionValue, and then either returns or
/// inserts every default row and writes the new version last. The opened box sits in the static db
/// field, so every later reader shares this one handle.
/// </summary>
public class DateBase : MonoBehaviour
{
    /// <summary>
    /// Shared handle to the open box, used by this class and reachable from any other code through
    /// DateBase.db. It stays null until the first Awake of any DateBase instance opens the store,
    /// so code that reads it before that Awake has run gets null. Because it is static, it also
    /// decides whether a later instance opens the store again: a non-null value skips the whole
    /// setup block.
    /// </summary>
    public static DB.AutoBox db = null;
    /// <summary>
    /// Set only inside the setup branch of Awake. It keeps the DB object that was configured and
    /// opened; the box that callers actually use is the static db field, not this one.
    /// </summary>
    private DB server;
    /// <summary>
    /// Target schema version. Awake seeds the table only while the stored "version" value is below
    /// this number. For example, a stored 0 against 1 seeds, and a stored 1 against 1 returns at
    /// once. It is a float because the version check unboxes the stored value as float and the
    /// final update writes this field back as that value.
    /// </summary>
    private float versionValue = 1f;
    /// <summary>
    /// Runs in three stages in a fixed order: open the store once per process, read the version
    /// row, then seed and bump the version. The first Awake of any DateBase instance does all
    /// three. A later instance in the same process finds db already set and goes straight to the
    /// version check. Once the version has been written it returns there without inserting
    /// anything.
    /// </summary>
    private void Awake() {
        // Guards the one-time open. The static field outlives a single instance, so a second
        // DateBase component, for example one placed in another scene, reuses the box that is
        // already open instead of configuring and opening the file again.
        if (db == null)
        {
            // Points the database root at Unity's persistentDataPath. This must come before the DB
            // object is built, so that its file is created under that per-user writable folder
            // rather than somewhere else.
            DB.Root(Application.persistentDataPath);
            // Builds the database object. Every configuration call below goes through this
            // object's GetConfig() and has to run before Open is called on it.
            server = new DB(1, string.Empty);
            // Declares table "dates" with Date as its record type and "ID" as the key column,
            // sized at up to 50 characters. The key is read from the dictionary entry "ID", which
            // the Date.ID property writes. The longest ID seeded here,
            // "achievement_killXiangJiaoXingXing01", is 12 + 23 = 35 characters, which fits within
            // the 50.
            server.GetConfig().EnsureTable<Date>("dates", "ID(50)");
            // Applies iBoxDB's minimal configuration profile before the file-growth setting that
            // follows. Both changes are made before Open so that they take effect for this
            // session.
            server.MinConfig();
            server.GetConfig().DBConfig.FileIncSize = 1;
            // Opens the store and keeps the resulting AutoBox in the static field. From this point
            // on, the null check above is false for the rest of the process, so the setup block
            // runs once per process start.
            db = server.Open();
            // Seed for the version row. Its value is 0f, a float, so that the float unboxing in
            // the version check succeeds on a fresh store and 0 < versionValue starts the seeding.
            DateBase.Date versionDate = new DateBase.Date
            {
                ID = "version", 
                ["value"] = 0f
            };
            // Runs on every process start, before anything is read, so the version row exists by
            // the time it is looked up below. The version check only stops a reseed if the row it
            // reads back still holds the number written at the end of an earlier seeding. Any
            // change here must therefore leave an already-updated version row with its stored
            // value.
            db.Insert<Date> ("dates", new Date[]
            {
                versionDate
            });
            // SelectKey takes the key values as an object array, here just "version", and returns
            // the Date row. Indexing it with "value" yields an object, which the string
            // concatenation turns into text for the log.
            Debug.Log("当前数据库版本为:" + db.SelectKey<Date>("dates", new object[]{"version"})["value"]);
        }
        // Reads the version row again and unboxes its "value" entry as float. On a fresh store, 0f
        // < 1f, so execution falls through to the seeding. After a completed seeding the row holds
        // versionValue, 1f >= 1f, so it returns. Both writes in this method store a float, and
        // that is what makes the cast valid. A value boxed as any other numeric type would throw
        // InvalidCastException here.
        if (((float)db.SelectKey<Date>("dates", new object[]{"version"})["value"]) >= versionValue)
        {
            // Leaving here skips every insert below. This is the normal path on every launch after
            // the first completed seeding, and also for every DateBase instance after the first
            // within the same process.
            return;
        }
        // Global settings and currency row. The sound levels sfx and music are stored as floats
        // (1f and 0.8f), while gold, gem and key are stored as ints starting at 0. Code that reads
        // them must unbox with the matching type.
        DateBase.Date date2 = new DateBase.Date(){
            ID = "common",
            ["sfx"] = 1f,
            ["music"] = 0.8f,
            ["gold"] = 0,
            ["gem"] = 0,
            ["key"] = 0
        };
        // Each row is inserted on its own with a one-element array. The ID set in its initializer
        // is the key the table was declared with, so every row needs a distinct ID string.
        db.Insert<Date>("dates",new Date[]
        {
            date2
        });
        // Story flag row. isPlay starts false.
        DateBase.Date date3 = new DateBase.Date(){
            ID = "story",
            ["isPlay"] = false
        };
        db.Insert<Date>("dates", new Date[]
        {
            date3
        });
        // Score row. highestScore starts at 0, and there is one entry per hero whose key is the
        // same string as that hero's "name" field in its hero_ row (centaurWarrunner, juggernaut,
        // omniKnight). A per-hero score can therefore be looked up by the hero's name.
        DateBase.Date date4 = new DateBase.Date
        {
            ID = "score", 
            ["highestScore"] = 0,
            ["centaurWarrunner"] = 0,
            ["juggernaut"] = 0,
            ["omniKnight"] = 0
        };
        // Inserts the score row under the ID "score".
        db.Insert<Date>("dates", new Date[]
        {
            date4
        });
        // Purchase flags for two gifts, keyed "1_isBuy" and "2_isBuy". Both start as false.
        DateBase.Date date5 = new DateBase.Date(){
            ID = "gift",
            ["1_isBuy"] = false,
            ["2_isBuy"] = false
        };
        // Inserts the gift row under the ID "gift".
        db.Insert<Date>("dates",new Date[]
        {
            date5
        });
        // Sign-in row. It holds a starting lastTime string and an onDay counter that starts at 0,
        // both as initial values for whatever reads them.
        DateBase.Date date6 = new DateBase.Date(){
            ID = "signIn",
            ["lastTime"] = "1985-2-3",
            ["onDay"] = 0
        };
        // Inserts the signIn row under the ID "signIn".
        db.Insert<Date>("dates",new Date[]
        {
            date6
        });
        // User row with username and password both set to string.Empty at the start.
        DateBase.Date date7 = new DateBase.Date{
            ID = "user",
            ["username"] = string.Empty,
            ["password"] = string.Empty
        };
        db.Insert<Date>("dates",new Date[]
        {
            date7
        });
        // Row with a single int, showId, starting at 0.
        DateBase.Date date8 = new DateBase.Date
        {
            ID = "moreGames",
            ["showId"] = 0
        };
        db.Insert<Date>("dates", new Date[]
        {
            date8
        });
        // Tutorial progress row with eleven boolean flags, from isStartGame to isBuyReborn, all
        // starting as false.
        DateBase.Date date9 = new DateBase.Date{
            ID = "tutorial",
            ["isStartGame"] = false,
            ["isGuideHero"] = false,
            ["isGuideCourier"] = false,
            ["isGuideSkill"] = false,
            ["isJump"] = false,
            ["isWelcome"] = false,
            ["isRune"] = false,
            ["isHeroSkill"] = false,
            ["isDead"] = false,
            ["isHurt"] = false,
            ["isBuyReborn"] = false
        };
        // Inserts the tutorial row under the ID "tutorial".
        db.Insert<Date>("dates",new Date[]
        {
            date9
        });
        // Ten hero slots keyed by the strings "0" to "9", not by ints. Slot "0" holds
        // "centaurWarrunner", which is the only hero row seeded with isHave true and price 0. The
        // other nine hold the marker string "empty".
        DateBase.Date date10 = new DateBase.Date(){
            ID = "currectHero",
            ["0"] = "centaurWarrunner",
            ["1"] = "empty",
            ["2"] = "empty",
            ["3"] = "empty",
            ["4"] = "empty",
            ["5"] = "empty",
            ["6"] = "empty",
            ["7"] = "empty",
            ["8"] = "empty",
            ["9"] = "empty"
        };
        // Inserts the slot row under the ID "currectHero". Lookups must use that exact spelling.
        db.Insert<Date>("dates",new Date[]
        {
            date10
        });
        // Hero rows store each upgradeable stat X as a block of fields: X_IsEnable, X_Level
        // (current level, starting at 0), X_LevelMax (5), and for each level n from 0 to 5 the
        // fields X_n, X_CostType_n and X_Price_n. That gives six entries per stat, and level 0
        // always costs 0. For example, with life_Level 0 the stat is life_0 = 2, and moving to
        // level 1 shows life_CostType_1 "gold", life_Price_1 5000 and life_1 = 3. This hero costs
        // 20000 gold and is not owned at the start.
        DateBase.Date date11 = new DateBase.Date(){
            ID = "hero_juggernaut",
            ["name"] = "juggernaut",
            ["nameCN"] = "剑圣",
            ["introduction"] = "<size=42><color=yellow>剑圣:</color></size>\n<size=32>没有人见过剑圣面具下的真面目,甚至有人认为他没有脸部.剑圣是古老剑术的唯一传承者.\n</size><color=magenta><size=38>技能:以迅雷不及掩耳之势向前斩去,秒杀一切!</size></color>",
            ["isHave"] = false,
            ["costType"] = "gold",
            ["price"] = 20000,
            ["life_IsEnable"] = true,
            ["life_Level"] = 0,
            ["life_LevelMax"] = 5,
            ["life_0"] = 2,
            ["life_CostType_0"] = "gold",
            ["life_Price_0"] = 0,
            ["life_1"] = 3,
            ["life_CostType_1"] = "gold",
            ["life_Price_1"] = 5000,
            ["life_2"] = 4,
            ["life_CostType_2"] = "gold",
            ["life_Price_2"] = 10000,
            ["life_3"] = 5,
            ["life_CostType_3"] = "gold",
            ["life_Price_3"] = 25000,
            ["life_4"] = 6,
            ["life_CostType_4"] = "gem",
            ["life_Price_4"] = 50,
            ["life_5"] = 7,
            ["life_CostType_5"] = "gem",
            ["life_Price_5"] = 100,
            ["skillTime_IsEnable"] = true,
            ["skillTime_Level"] = 0,
            ["skillTime_LevelMax"] = 5,
            ["skillTime_0"] = 0.1f,
            ["skillTime_CostType_0"] = "gold",
            ["skillTime_Price_0"] = 0,
            ["skillTime_1"] = 0.2f,
            ["skillTime_CostType_1"] = "gold",
            ["skillTime_Price_1"] = 4000,
            ["skillTime_2"] = 0.3f,
            ["skillTime_CostType_2"] = "gold",
            ["skillTime_Price_2"] = 8000,
            ["skillTime_3"] = 0.4f,
            ["skillTime_CostType_3"] = "gold",
            ["skillTime_Price_3"] = 20000,
            ["skillTime_4"] = 0.5f,
            ["skillTime_CostType_4"] = "gem",
            ["skillTime_Price_4"] = 40,
            ["skillTime_5"] = 0.6f,
            ["skillTime_CostType_5"] = "gem",
            ["skillTime_Price_5"] = 80,
            ["skillCD_IsEnable"] = true,
            ["skillCD_Level"] = 0,
            ["skillCD_LevelMax"] = 5,
            ["skillCD_0"] = 30,
            ["skillCD_CostType_0"] = "gold",
            ["skillCD_Price_0"] = 0,
            ["skillCD_1"] = 25,
            ["skillCD_CostType_1"] = "gold",
            ["skillCD_Price_1"] = 5000,
            ["skillCD_2"] = 20,
            ["skillCD_CostType_2"] = "gold",
            ["skillCD_Price_2"] = 10000,
            ["skillCD_3"] = 15,
            ["skillCD_CostType_3"] = "gold",
            ["skillCD_Price_3"] = 25000,
            ["skillCD_4"] = 10,
            ["skillCD_CostType_4"] = "gem",
            ["skillCD_Price_4"] = 50,
            ["skillCD_5"] = 5,
            ["skillCD_CostType_5"] = "gem",
            ["skillCD_Price_5"] = 100,
            ["skillSlot1"] = "jisu",
            ["skillSlot2"] = "zhadan",
            ["skillSlot3"] = "wudi"
        };
        // Inserts the juggernaut hero row. Its skillTime steps are floats (0.1f to 0.6f) and its
        // skillCD steps are ints (30 down to 5), so each field has to be unboxed with its own
        // type.
        db.Insert<Date>("dates",new Date[]
        {
            date11
        });
        // Starting hero, owned from the start (isHave true, price 0), matching slot "0" of the
        // currectHero row. It has four stat blocks: life, skillSpeed, skillTime and skillCD.
        // skillSpeed and skillTime are floats, for example skillSpeed_0 1.5f rising by 0.1f to 2f
        // at level 5. skillCD is an int that falls from 50 to 25.
        DateBase.Date date12 = new DateBase.Date(){
            ID = "hero_centaurWarrunner",
            ["name"] = "centaurWarrunner",
            ["nameCN"] = "半人马",
            ["introduction"] = "<size=42><color=yellow>半人马:</color></size>\n<size=32>所到之处,尸横遍野.性格残暴的他,总是喜欢用铁蹄去践踏敌人!</size>\n<color=magenta><size=38>技能:铁蹄冲锋,以千军万马般的阵势向前冲去,摧毁一切面前的一切敌人!</size></color>",
            ["isHave"] = true,
            ["costType"] = "gold",
            ["price"] = 0,
            ["life_IsEnable"] = true,
            ["life_Level"] = 0,
            ["life_LevelMax"] = 5,
            ["life_0"] = 3,
            ["life_CostType_0"] = "gold",
            ["life_Price_0"] = 0,
            ["life_1"] = 4,
            ["life_CostType_1"] = "gold",
            ["life_Price_1"] = 5000,
            ["life_2"] = 5,
            ["life_CostType_2"] = "gold",
            ["life_Price_2"] = 10000,
            ["life_3"] = 6,
            ["life_CostType_3"] = "gold",
            ["life_Price_3"] = 25000,
            ["life_4"] = 7,
            ["life_CostType_4"] = "gem",
            ["life_Price_4"] = 50,
            ["life_5"] = 8,
            ["life_CostType_5"] = "gem",
            ["life_Price_5"] = 100,
            ["skillSpeed_IsEnable"] = true,
            ["skillSpeed_Level"] = 0,
            ["skillSpeed_LevelMax"] = 5,
            ["skillSpeed_0"] = 1.5f,
            ["skillSpeed_CostType_0"] = "gold",
            ["skillSpeed_Price_0"] = 0,
            ["skillSpeed_1"] = 1.6f,
            ["skillSpeed_CostType_1"] = "gold",
            ["skillSpeed_Price_1"] = 4000,
            ["skillSpeed_2"] = 1.7f,
            ["skillSpeed_CostType_2"] = "gold",
            ["skillSpeed_Price_2"] = 8000,
            ["skillSpeed_3"] = 1.8f,
            ["skillSpeed_CostType_3"] = "gold",
            ["skillSpeed_Price_3"] = 20000,
            ["skillSpeed_4"] = 1.9f,
            ["skillSpeed_CostType_4"] = "gem",
            ["skillSpeed_Price_4"] = 40,
            ["skillSpeed_5"] = 2f,
            ["skillSpeed_CostType_5"] = "gem",
            ["skillSpeed_Price_5"] = 80,
            ["skillTime_IsEnable"] = true,
            ["skillTime_Level"] = 0,
            ["skillTime_LevelMax"] = 5,
            ["skillTime_0"] = 5f,
            ["skillTime_CostType_0"] = "gold",
            ["skillTime_Price_0"] = 0,
            ["skillTime_1"] = 6f,
            ["skillTime_CostType_1"] = "gold",
            ["skillTime_Price_1"] = 4000,
            ["skillTime_2"] = 7f,
            ["skillTime_CostType_2"] = "gold",
            ["skillTime_Price_2"] = 8000,
            ["skillTime_3"] = 8f,
            ["skillTime_CostType_3"] = "gold",
            ["skillTime_Price_3"] = 20000,
            ["skillTime_4"] = 10f,
            ["skillTime_CostType_4"] = "gem",
            ["skillTime_Price_4"] = 40,
            ["skillTime_5"] = 15f,
            ["skillTime_CostType_5"] = "gem",
            ["skillTime_Price_5"] = 80,
            ["skillCD_IsEnable"] = true,
            ["skillCD_Level"] = 0,
            ["skillCD_LevelMax"] = 5,
            ["skillCD_0"] = 50,
            ["skillCD_CostType_0"] = "gold",
            ["skillCD_Price_0"] = 0,
            ["skillCD_1"] = 45,
            ["skillCD_CostType_1"] = "gold",
            ["skillCD_Price_1"] = 5000,
            ["skillCD_2"] = 40,
            ["skillCD_CostType_2"] = "gold",
            ["skillCD_Price_2"] = 10000,
            ["skillCD_3"] = 35,
            ["skillCD_CostType_3"] = "gold",
            ["skillCD_Price_3"] = 25000,
            ["skillCD_4"] = 30,
            ["skillCD_CostType_4"] = "gem",
            ["skillCD_Price_4"] = 50,
            ["skillCD_5"] = 25,
            ["skillCD_CostType_5"] = "gem",
            ["skillCD_Price_5"] = 100,
            ["skillSlot1"] = "jisu",
            ["skillSlot2"] = "zhadan",
            ["skillSlot3"] = "wudi"
        };
        // Inserts the centaurWarrunner hero row. Its three skillSlot entries name "jisu", "zhadan"
        // and "wudi", the three skill rows that are seeded with isHave true.
        db.Insert<Date>("dates",new Date[]
        {
            date12
        });
        // The only hero priced in gems (costType "gem", price 50). In place of the other heroes'
        // speed and time blocks it has a lifeMax block, whose int values go 10, 12, 15, 18, 20, 30
        // across levels 0 to 5. Its life and skillCD blocks follow the same six-level layout as
        // the other heroes.
        DateBase.Date date13 = new DateBase.Date(){
            ID = "hero_omniKnight",
            ["name"] = "omniKnight",
            ["nameCN"] = "全能骑士",
            ["introduction"] = "<size=42><color=yellow>全能骑士:</color></size>\n<size=32>兰尼克斯王国的大学士,精通魔法与巫术.</size>\n<color=magenta><size=38>技能:治疗术,可以恢复生命,当生命值满时则增加生命上限.</size></color>",
            ["isHave"] = false,
            ["costType"] = "gem",
            ["price"] = 50,
            ["life_IsEnable"] = true,
            ["life_Level"] = 0,
            ["life_LevelMax"] = 5,
            ["life_0"] = 2,
            ["life_CostType_0"] = "gold",
            ["life_Price_0"] = 0,
            ["life_1"] = 3,
            ["life_CostType_1"] = "gold",
            ["life_Price_1"] = 5000,
            ["life_2"] = 4,
            ["life_CostType_2"] = "gold",
            ["life_Price_2"] = 10000,
            ["life_3"] = 5,
            ["life_CostType_3"] = "gold",
            ["life_Price_3"] = 25000,
            ["life_4"] = 6,
            ["life_CostType_4"] = "gem",
            ["life_Price_4"] = 50,
            ["life_5"] = 7,
            ["life_CostType_5"] = "gem",
            ["life_Price_5"] = 100,
            ["lifeMax_IsEnable"] = true,
            ["lifeMax_Level"] = 0,
            ["lifeMax_LevelMax"] = 5,
            ["lifeMax_0"] = 10,
            ["lifeMax_CostType_0"] = "gold",
            ["lifeMax_Price_0"] = 0,
            ["lifeMax_1"] = 12,
            ["lifeMax_CostType_1"] = "gold",
            ["lifeMax_Price_1"] = 4000,
            ["lifeMax_2"] = 15,
            ["lifeMax_CostType_2"] = "gold",
            ["lifeMax_Price_2"] = 8000,
            ["lifeMax_3"] = 18,
            ["lifeMax_CostType_3"] = "gold",
            ["lifeMax_Price_3"] = 20000,
            ["lifeMax_4"] = 20,
            ["lifeMax_CostType_4"] = "gem",
            ["lifeMax_Price_4"] = 40,
            ["lifeMax_5"] = 30,
            ["lifeMax_CostType_5"] = "gem",
            ["lifeMax_Price_5"] = 80,
            ["skillCD_IsEnable"] = true,
            ["skillCD_Level"] = 0,
            ["skillCD_LevelMax"] = 5,
            ["skillCD_0"] = 55,
            ["skillCD_CostType_0"] = "gold",
            ["skillCD_Price_0"] = 0,
            ["skillCD_1"] = 50,
            ["skillCD_CostType_1"] = "gold",
            ["skillCD_Price_1"] = 5000,
            ["skillCD_2"] = 45,
            ["skillCD_CostType_2"] = "gold",
            ["skillCD_Price_2"] = 10000,
            ["skillCD_3"] = 40,
            ["skillCD_CostType_3"] = "gold",
            ["skillCD_Price_3"] = 25000,
            ["skillCD_4"] = 35,
            ["skillCD_CostType_4"] = "gem",
            ["skillCD_Price_4"] = 50,
            ["skillCD_5"] = 30,
            ["skillCD_CostType_5"] = "gem",
            ["skillCD_Price_5"] = 100,
            ["skillSlot1"] = "jisu",
            ["skillSlot2"] = "zhadan",
            ["skillSlot3"] = "wudi"
        };
        // Inserts the omniKnight hero row.
        db.Insert<Date>("dates",new Date[]
        {
            date13
        });
        // Skill rows count rank from 1 up to rankMax. Each rank k has value0_k, optionally
        // value1_k, costType_k and price_k. describeCN is a composite format string whose {0} and
        // {1} take value0 and value1 of the current rank. At rank 3 this skill would fill in 70
        // and 7. The markup inside the text is Unity rich text. Starting rank is 1 and the skill
        // is owned from the start.
        DateBase.Date date14 = new DateBase.Date(){
            ID = "skill_jisu",
            ["name"] = "jisu",
            ["nameCN"] = "极速",
            ["describeCN"] = "瞬间提升<color=magenta>{0}%</color>的移动速度,持续<color=magenta>{1}秒</color>.",
            ["isHave"] = true,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 50,
            ["value1_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value0_2"] = 60,
            ["value1_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 70,
            ["value1_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 80,
            ["value1_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 90,
            ["value1_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 100,
            ["value1_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 120,
            ["value1_7"] = 10,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 130,
            ["value1_8"] = 10,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 140,
            ["value1_9"] = 10,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 150,
            ["value1_10"] = 10,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the jisu skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date14
        });
        // Second skill with two values per rank. value0 fills the {0} count placeholder (1 rising
        // to 5) and value1 fills the {1} seconds placeholder (3 rising to 12). Ranks 8 to 10 cost
        // gems instead of gold.
        DateBase.Date date15 = new DateBase.Date(){
            ID = "skill_zhadan",
            ["name"] = "zhadan",
            ["nameCN"] = "炸弹",
            ["describeCN"] = "扔出<color=magenta>{0}枚</color>炸弹,在碰到敌人后会立即爆炸,如果没有碰到敌人,则会在<color=magenta>{1}秒</color>后自动爆炸.",
            ["isHave"] = true,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 1,
            ["value1_1"] = 3,
            ["costType_1"] = "gold",
            ["price_1"] = 500,
            ["value0_2"] = 1,
            ["value1_2"] = 4,
            ["costType_2"] = "gold",
            ["price_2"] = 800,
            ["value0_3"] = 1,
            ["value1_3"] = 5,
            ["costType_3"] = "gold",
            ["price_3"] = 1000,
            ["value0_4"] = 2,
            ["value1_4"] = 6,
            ["costType_4"] = "gold",
            ["price_4"] = 5000,
            ["value0_5"] = 2,
            ["value1_5"] = 7,
            ["costType_5"] = "gold",
            ["price_5"] = 10000,
            ["value0_6"] = 2,
            ["value1_6"] = 8,
            ["costType_6"] = "gold",
            ["price_6"] = 15000,
            ["value0_7"] = 2,
            ["value1_7"] = 9,
            ["costType_7"] = "gold",
            ["price_7"] = 20000,
            ["value0_8"] = 3,
            ["value1_8"] = 10,
            ["costType_8"] = "gem",
            ["price_8"] = 50,
            ["value0_9"] = 4,
            ["value1_9"] = 11,
            ["costType_9"] = "gem",
            ["price_9"] = 80,
            ["value0_10"] = 5,
            ["value1_10"] = 12,
            ["costType_10"] = "gem",
            ["price_10"] = 100
        };
        // Inserts the zhadan skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date15
        });
        // Single-value skill. Its describeCN has only a {0} placeholder, and its rows hold
        // value0_k but no value1_k. Code that formats the text or reads values has to handle rows
        // that lack value1 keys.
        DateBase.Date date16 = new DateBase.Date(){
            ID = "skill_wudi",
            ["name"] = "wudi",
            ["nameCN"] = "无敌",
            ["describeCN"] = "免疫一切伤害,持续<color=magenta>{0}秒</color>.并且在受到伤害时不会减速.",
            ["isHave"] = true,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value0_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 12,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 13,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 14,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 15,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the wudi skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date16
        });
        // Not owned at the start (isHave false), unlike the three skills that the hero rows place
        // in their slots. value0 runs from 5 at rank 1 to 20 at rank 10 and fills the {0}
        // placeholder.
        DateBase.Date date17 = new DateBase.Date(){
            ID = "skill_shanxian",
            ["name"] = "shanxian",
            ["nameCN"] = "闪现",
            ["describeCN"] = "瞬间向前方移动<color=magenta>{0}米</color>距离.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 3000,
            ["value0_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 12,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 15,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 18,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 20,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the shanxian skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date17
        });
        // Has only five ranks (rankMax 5), so its keys stop at value0_5, costType_5 and price_5.
        // Any lookup that assumes ten ranks would find no entry for k from 6 to 10. Ranks 3 to 5
        // are priced in gems.
        DateBase.Date date18 = new DateBase.Date(){
            ID = "skill_huifu",
            ["name"] = "huifu",
            ["nameCN"] = "回复",
            ["describeCN"] = "立即回复珍贵的<color=magenta>{0}滴</color>血!",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 5,
            ["value0_1"] = 1,
            ["costType_1"] = "gold",
            ["price_1"] = 10000,
            ["value0_2"] = 2,
            ["costType_2"] = "gold",
            ["price_2"] = 15000,
            ["value0_3"] = 3,
            ["costType_3"] = "gem",
            ["price_3"] = 80,
            ["value0_4"] = 4,
            ["costType_4"] = "gem",
            ["price_4"] = 150,
            ["value0_5"] = 5,
            ["costType_5"] = "gem",
            ["price_5"] = 200
        };
        // Inserts the huifu skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date18
        });
        // Same ten-rank, single-value layout as the other duration skills, with value0 going from
        // 5 to 15 seconds into the {0} placeholder. Not owned at the start.
        DateBase.Date date19 = new DateBase.Date(){
            ID = "skill_bati",
            ["name"] = "bati",
            ["nameCN"] = "霸体",
            ["describeCN"] = "免疫一切伤害并摧毁碰到的一切敌人!持续<color=magenta>{0}秒</color>.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 3000,
            ["value0_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 12,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 13,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 14,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 15,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the bati skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date19
        });
        // Ten ranks, with value0 going from 5 to 20 seconds. It is cheaper than bati on the gold
        // ranks (500 at rank 1) and ends at 100 gems at rank 10.
        DateBase.Date date20 = new DateBase.Date(){
            ID = "skill_luoshi",
            ["name"] = "luoshi",
            ["nameCN"] = "落石",
            ["describeCN"] = "砸下一块巨石,阻挡一切敌人,持续<color=magenta>{0}秒</color>.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 500,
            ["value0_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 800,
            ["value0_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 1000,
            ["value0_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 5000,
            ["value0_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 10000,
            ["value0_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 15000,
            ["value0_7"] = 12,
            ["costType_7"] = "gold",
            ["price_7"] = 20000,
            ["value0_8"] = 15,
            ["costType_8"] = "gem",
            ["price_8"] = 50,
            ["value0_9"] = 18,
            ["costType_9"] = "gem",
            ["price_9"] = 80,
            ["value0_10"] = 20,
            ["costType_10"] = "gem",
            ["price_10"] = 100
        };
        // Inserts the luoshi skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date20
        });
        // Single-rank skill (rankMax 1) with no value keys and no placeholder in describeCN. Only
        // costType_1 "gem" and price_1 500 are present, so code that formats or reads value0 must
        // handle rows like this one.
        DateBase.Date date21 = new DateBase.Date(){
            ID = "skill_shuaxin",
            ["name"] = "shuaxin",
            ["nameCN"] = "刷新",
            ["describeCN"] = "立即清除当前英雄技能的冷却时间!",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 1,
            ["costType_1"] = "gem",
            ["price_1"] = 500
        };
        // Inserts the shuaxin skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date21
        });
        // Ten-rank skill whose value0 runs from 30 to 150 and fills the {0} placeholder. Its
        // describeCN also carries a fixed delay written into the text, not taken from a value key.
        DateBase.Date date22 = new DateBase.Date(){
            ID = "skill_dapao",
            ["name"] = "dapao",
            ["nameCN"] = "大炮",
            ["describeCN"] = "延迟1.5秒后,将英雄以<color=magenta>{0}码力</color>发射出去.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 30,
            ["costType_1"] = "gold",
            ["price_1"] = 10000,
            ["value0_2"] = 40,
            ["costType_2"] = "gold",
            ["price_2"] = 20000,
            ["value0_3"] = 50,
            ["costType_3"] = "gold",
            ["price_3"] = 15000,
            ["value0_4"] = 60,
            ["costType_4"] = "gold",
            ["price_4"] = 25000,
            ["value0_5"] = 70,
            ["costType_5"] = "gold",
            ["price_5"] = 40000,
            ["value0_6"] = 80,
            ["costType_6"] = "gold",
            ["price_6"] = 50000,
            ["value0_7"] = 90,
            ["costType_7"] = "gold",
            ["price_7"] = 75000,
            ["value0_8"] = 100,
            ["costType_8"] = "gem",
            ["price_8"] = 200,
            ["value0_9"] = 120,
            ["costType_9"] = "gem",
            ["price_9"] = 350,
            ["value0_10"] = 150,
            ["costType_10"] = "gem",
            ["price_10"] = 500
        };
        // Inserts the dapao skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date22
        });
        // Duration skill, ten ranks with value0 going from 5 to 15 seconds. It is not owned at the
        // start.
        DateBase.Date date23 = new DateBase.Date(){
            ID = "skill_huoyanzhijing",
            ["name"] = "huoyanzhijing",
            ["nameCN"] = "火焰之径",
            ["describeCN"] = "奔跑中带着火焰,对付身后敌人很有效,持续<color=magenta>{0}秒</color>.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value0_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 12,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 13,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 14,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 15,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the huoyanzhijing skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date23
        });
        // Ten ranks whose value0 runs from 8 to 20 and fills the {0} placeholder. Ranks 8 to 10
        // are priced in gems.
        DateBase.Date date24 = new DateBase.Date(){
            ID = "skill_tiaoyue",
            ["name"] = "tiaoyue",
            ["nameCN"] = "跳跃",
            ["describeCN"] = "迅速以<color=magenta>{0}码力</color>向前方跳跃.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 8,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value0_2"] = 9,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 10,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 11,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 12,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 13,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 14,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 15,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 18,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 20,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the tiaoyue skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date24
        });
        // Ten ranks with value0 going from 10 to 30 seconds. Its nameCN is the same text as the
        // name of the skill-use achievement for this skill that is seeded further down.
        DateBase.Date date25 = new DateBase.Date(){
            ID = "skill_cili",
            ["name"] = "cili",
            ["nameCN"] = "万磁引力",
            ["describeCN"] = "吸收周围的所有金币,持续<color=magenta>{0}秒</color>.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 10,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value0_2"] = 11,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value0_3"] = 12,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value0_4"] = 13,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value0_5"] = 14,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value0_6"] = 15,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value0_7"] = 18,
            ["costType_7"] = "gold",
            ["price_7"] = 40000,
            ["value0_8"] = 20,
            ["costType_8"] = "gem",
            ["price_8"] = 100,
            ["value0_9"] = 25,
            ["costType_9"] = "gem",
            ["price_9"] = 150,
            ["value0_10"] = 30,
            ["costType_10"] = "gem",
            ["price_10"] = 200
        };
        // Inserts the cili skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date25
        });
        // Second single-rank skill. Like shuaxin it has no value keys and no placeholder, but it
        // is bought once with gold (price_1 100000) instead of gems.
        DateBase.Date date26 = new DateBase.Date(){
            ID = "skill_shandian",
            ["name"] = "shandian",
            ["nameCN"] = "闪电",
            ["describeCN"] = "召唤闪电打击附近的所有敌人!",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 1,
            ["costType_1"] = "gold",
            ["price_1"] = 100000
        };
        // Inserts the shandian skill row.
        db.Insert<Date>("dates",new Date[]
        {
            date26
        });
        // Ten-rank duration skill, with value0 going from 5 to 15 seconds. Its gold prices rise
        // more slowly than those of the similar bati row.
        DateBase.Date date27 = new DateBase.Date(){
            ID = "skill_yinshen",
            ["name"] = "yinshen",
            ["nameCN"] = "隐身",
            ["describeCN"] = "立即隐藏于暗影之中,不会受到任何来自怪物伤害,持续<color=magenta>{0}秒</color>.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value0_1"] = 5,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value0_2"] = 6,
            ["costType_2"] = "gold",
            ["price_2"] = 3000,
            ["value0_3"] = 7,
            ["costType_3"] = "gold",
            ["price_3"] = 5000,
            ["value0_4"] = 8,
            ["costType_4"] = "gold",
            ["price_4"] = 10000,
            ["value0_5"] = 9,
            ["costType_5"] = "gold",
            ["price_5"] = 15000,
            ["value0_6"] = 10,
            ["costType_6"] = "gold",
            ["price_6"] = 20000,
            ["value0_7"] = 12,
            ["costType_7"] = "gold",
            ["price_7"] = 25000,
            ["value0_8"] = 13,
            ["costType_8"] = "gem",
            ["price_8"] = 80,
            ["value0_9"] = 14,
            ["costType_9"] = "gem",
            ["price_9"] = 100,
            ["value0_10"] = 15,
            ["costType_10"] = "gem",
            ["price_10"] = 150
        };
        // Inserts the yinshen skill row, the last of the twelve skill rows.
        db.Insert<Date>("dates",new Date[]
        {
            date27
        });
        // Currently chosen courier. It starts as the string "none", since the courier rows below
        // all start unowned.
        DateBase.Date date28 = new DateBase.Date(){
            ID = "currectCourier",
            ["name"] = "none"
        };
        db.Insert<Date>("dates",new Date[]
        {
            date28
        });
        // Courier rows differ from skill rows: each rank k holds value_k (no 0 suffix) with
        // costType_k and price_k, and describeCN has a single {0} placeholder. Here value_k = 10k,
        // so rank 4 gives 40 and fills "{0}%".
        DateBase.Date date29 = new DateBase.Date(){
            ID = "courier_donkey",
            ["name"] = "donkey",
            ["nameCN"] = "宝驴",
            ["describeCN"] = "获得<color=magenta>{0}%</color>金币与宝石的额外奖励.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value_1"] = 10,
            ["costType_1"] = "gold",
            ["price_1"] = 1000,
            ["value_2"] = 20,
            ["costType_2"] = "gold",
            ["price_2"] = 3000,
            ["value_3"] = 30,
            ["costType_3"] = "gold",
            ["price_3"] = 5000,
            ["value_4"] = 40,
            ["costType_4"] = "gold",
            ["price_4"] = 6000,
            ["value_5"] = 50,
            ["costType_5"] = "gold",
            ["price_5"] = 8000,
            ["value_6"] = 60,
            ["costType_6"] = "gold",
            ["price_6"] = 10000,
            ["value_7"] = 70,
            ["costType_7"] = "gold",
            ["price_7"] = 15000,
            ["value_8"] = 80,
            ["costType_8"] = "gem",
            ["price_8"] = 30,
            ["value_9"] = 90,
            ["costType_9"] = "gem",
            ["price_9"] = 40,
            ["value_10"] = 100,
            ["costType_10"] = "gem",
            ["price_10"] = 50
        };
        // Inserts the donkey courier row.
        db.Insert<Date>("dates",new Date[]
        {
            date29
        });
        // Same courier layout as the donkey row, with value_k = 10k filling the {0} percentage.
        // Gem prices at ranks 8 to 10 are 80, 90 and 100.
        DateBase.Date date30 = new DateBase.Date(){
            ID = "courier_owl",
            ["name"] = "owl",
            ["nameCN"] = "猫头鹰",
            ["describeCN"] = "额外加成<color=magenta>{0}%</color>的初始速度,并且在受到伤害时不会减速.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value_1"] = 10,
            ["costType_1"] = "gold",
            ["price_1"] = 3000,
            ["value_2"] = 20,
            ["costType_2"] = "gold",
            ["price_2"] = 5000,
            ["value_3"] = 30,
            ["costType_3"] = "gold",
            ["price_3"] = 10000,
            ["value_4"] = 40,
            ["costType_4"] = "gold",
            ["price_4"] = 15000,
            ["value_5"] = 50,
            ["costType_5"] = "gold",
            ["price_5"] = 20000,
            ["value_6"] = 60,
            ["costType_6"] = "gold",
            ["price_6"] = 25000,
            ["value_7"] = 70,
            ["costType_7"] = "gold",
            ["price_7"] = 30000,
            ["value_8"] = 80,
            ["costType_8"] = "gem",
            ["price_8"] = 80,
            ["value_9"] = 90,
            ["costType_9"] = "gem",
            ["price_9"] = 90,
            ["value_10"] = 100,
            ["costType_10"] = "gem",
            ["price_10"] = 100
        };
        // Inserts the owl courier row.
        db.Insert<Date>("dates",new Date[]
        {
            date30
        });
        // In this courier row value_k goes down as rank goes up, from 75 at rank 1 to 30 at rank
        // 10. It fills a seconds-interval placeholder, so a higher rank means a shorter interval,
        // not a larger bonus.
        DateBase.Date date31 = new DateBase.Date(){
            ID = "courier_goat",
            ["name"] = "goat",
            ["nameCN"] = "暖羊羊",
            ["describeCN"] = "每隔<color=magenta>{0}秒</color>为你回复1点生命值.",
            ["isHave"] = false,
            ["rank"] = 1,
            ["rankMax"] = 10,
            ["value_1"] = 75,
            ["costType_1"] = "gold",
            ["price_1"] = 5000,
            ["value_2"] = 70,
            ["costType_2"] = "gold",
            ["price_2"] = 10000,
            ["value_3"] = 65,
            ["costType_3"] = "gold",
            ["price_3"] = 15000,
            ["value_4"] = 60,
            ["costType_4"] = "gold",
            ["price_4"] = 20000,
            ["value_5"] = 55,
            ["costType_5"] = "gold",
            ["price_5"] = 25000,
            ["value_6"] = 50,
            ["costType_6"] = "gold",
            ["price_6"] = 30000,
            ["value_7"] = 45,
            ["costType_7"] = "gold",
            ["price_7"] = 35000,
            ["value_8"] = 40,
            ["costType_8"] = "gem",
            ["price_8"] = 80,
            ["value_9"] = 35,
            ["costType_9"] = "gem",
            ["price_9"] = 100,
            ["value_10"] = 30,
            ["costType_10"] = "gem",
            ["price_10"] = 150
        };
        // Inserts the goat courier row, the last courier.
        db.Insert<Date>("dates",new Date[]
        {
            date31
        });
        // Achievement rows all share one layout: value is the progress so far (starting at 0),
        // maxValue is the target, state starts as the string "start", and rewardType ("gold" or
        // "gem") with rewardValue names the payout. For example, this one has a target of 1 and
        // pays 1 gem.
        DateBase.Date date32 = new DateBase.Date(){
            ID = "achievement_firstBlood",
            ["name"] = "第一滴血",
            ["description"] = "杀死第一只怪物",
            ["value"] = 0,
            ["maxValue"] = 1,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 1
        };
        // Inserts the first achievement row.
        db.Insert<Date>("dates",new Date[]
        {
            date32
        });
        // First tier of the total kill count achievements, with a target of 500 and a reward of 2
        // gems. The tiers that follow raise the target to 1000, 10000 and 100000.
        DateBase.Date date33 = new DateBase.Date(){
            ID = "achievement_killMonster01",
            ["name"] = "这个杀手不太冷",
            ["description"] = "累计杀死500只怪物",
            ["value"] = 0,
            ["maxValue"] = 500,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 2
        };
        db.Insert<Date>("dates",new Date[]
        {
            date33
        });
        DateBase.Date date34 = new DateBase.Date(){
            ID = "achievement_killMonster02",
            ["name"] = "这个手杀有点冷",
            ["description"] = "累计杀死1000只怪物",
            ["value"] = 0,
            ["maxValue"] = 1000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 3
        };
        db.Insert<Date>("dates",new Date[]
        {
            date34
        });
        DateBase.Date date35 = new DateBase.Date(){
            ID = "achievement_killMonster03",
            ["name"] = "怪物猎人",
            ["description"] = "累计杀死10000只怪物",
            ["value"] = 0,
            ["maxValue"] = 10000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 5
        };
        db.Insert<Date>("dates",new Date[]
        {
            date35
        });
        DateBase.Date date36 = new DateBase.Date(){
            ID = "achievement_killMonster04",
            ["name"] = "我就是怪物",
            ["description"] = "累计杀死100000只怪物",
            ["value"] = 0,
            ["maxValue"] = 100000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 20
        };
        // Inserts the highest kill count tier, which has a maxValue of 100000 and a reward of 20
        // gems.
        db.Insert<Date>("dates",new Date[]
        {
            date36
        });
        // Per-monster achievements come in pairs. The "01" row has a target of 1000 and pays 2000
        // gold, and the "02" row has a target of 10000 and pays 10 gems. This pattern repeats for
        // each monster type down to the ShuRen pair.
        DateBase.Date date37 = new DateBase.Date(){
            ID = "achievement_killYeZhu01",
            ["name"] = "杀猪刀",
            ["description"] = "累计杀死1000只野猪怪",
            ["value"] = 0,
            ["maxValue"] = 1000,
            ["state"] = "start",
            ["rewardType"] = "gold",
            ["rewardValue"] = 2000
        };
        db.Insert<Date>("dates",new Date[]
        {
            date37
        });
        DateBase.Date date38 = new DateBase.Date(){
            ID = "achievement_killYeZhu02",
            ["name"] = "让天下没猪肉可吃",
            ["description"] = "累计杀死10000只野猪怪",
            ["value"] = 0,
            ["maxValue"] = 10000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 10
        };
        db.Insert<Date>("dates",new Date[]
        {
            date38
        });
        DateBase.Date date39 = new DateBase.Date(){
            ID = "achievement_killShiRenHua01",
            ["name"] = "采花大盗",
            ["description"] = "累计杀死1000只食人花",
            ["value"] = 0,
            ["maxValue"] = 1000,
            ["state"] = "start",
            ["rewardType"] = "gold",
            ["rewardValue"] = 2000
        };
        db.Insert<Date>("dates",new Date[]
        {
            date39
        });
        DateBase.Date date40 = new DateBase.Date(){
            ID = "achievement_killShiRenHua02",
            ["name"] = "花花世界",
            ["description"] = "累计杀死10000只食人花",
            ["value"] = 0,
            ["maxValue"] = 10000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 10
        };
        db.Insert<Date>("dates",new Date[]
        {
            date40
        });
        DateBase.Date date41 = new DateBase.Date(){
            ID = "achievement_killXiNiu01",
            ["name"] = "杀牛刀",
            ["description"] = "累计杀死1000只犀牛",
            ["value"] = 0,
            ["maxValue"] = 1000,
            ["state"] = "start",
            ["rewardType"] = "gold",
            ["rewardValue"] = 2000
        };
        db.Insert<Date>("dates",new Date[]
        {
            date41
        });
        DateBase.Date date42 = new DateBase.Date(){
            ID = "achievement_killXiNiu02",
            ["name"] = "我就是牛魔王",
            ["description"] = "累计杀死10000只犀牛",
            ["value"] = 0,
            ["maxValue"] = 10000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 10
        };
        db.Insert<Date>("dates",new Date[]
        {
            date42
        });
        DateBase.Date date43 = new DateBase.Date(){
            ID = "achievement_killXiangJiaoXingXing01",
            ["name"] = "香蕉达人",
            ["description"] = "累计杀死1000只会扔香蕉的猩猩",
            ["value"] = 0,
            ["maxValue"] = 1000,
            ["state"] = "start",
            ["rewardType"] = "gold",
            ["rewardValue"] = 2000
        };
        db.Insert<Date>("dates",new Date[]
        {
            date43
        });
        DateBase.Date date44 = new DateBase.Date(){
            ID = "achievement_killXiangJiaoXingXing02",
            ["name"] = "猿人类星球",
            ["description"] = "累计杀死10000只会扔香蕉的猩猩",
            ["value"] = 0,
            ["maxValue"] = 10000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 10
        };
        db.Insert<Date>("dates",new Date[]
        {
            date44
        });
        DateBase.Date date45 = new DateBase.Date(){
            ID = "achievement_killNiuTouRen01",
            ["name"] = "牛头人酋长",
            ["description"] = "累计杀死1000只扛着斧头的牛头人",
            ["value"] = 0,
            ["maxValue"] = 1000,
            ["state"] = "start",
            ["rewardType"] = "gold",
            ["rewardValue"] = 2000
        };
        db.Insert<Date>("dates",new Date[]
        {
            date45
        });
        DateBase.Date date46 = new DateBase.Date(){
            ID = "achievement_killNiuTouRen02",
            ["name"] = "我最牛逼",
            ["description"] = "累计杀死10000只扛着斧头的牛头人",
            ["value"] = 0,
            ["maxValue"] = 10000,
            ["state"] = "start",
            ["rewardType"] = "gem",
            ["rewardValue"] = 10
        };
        db.Insert<Date>("dates",new Date[]
        {
            date46
        });
        // From here on, each achievement row is built inline inside its Insert call instead of in
        // a named local. The stored rows have the same shape either way.
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // ID of the first of the thief pairs. The gold-thief and gem-thief kinds each get
                // their own 01/02 pair of rows.
                ID = "achievement_killDaoZiGold01",
                ["name"] = "正义使者",
                ["description"] = "累计杀死1000只偷金币的小盗贼",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killDaoZiGold02",
                ["name"] = "盗贼联盟",
                ["description"] = "累计杀死10000只偷金币的小盗贼",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killDaoZiGem01",
                ["name"] = "盗亦有盗",
                ["description"] = "累计杀死1000只偷宝石的小盗贼",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killDaoZiGem02",
                ["name"] = "无间道",
                ["description"] = "累计杀死10000只偷宝石的小盗贼",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Same 01/02 pattern as the other per-monster pairs: a target of 1000 with 2000
                // gold, then a target of 10000 with 10 gems.
                ID = "achievement_killNiaoRen01",
                ["name"] = "愤怒的小鸟",
                ["description"] = "累计杀死1000只飞在空中的鸟人",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killNiaoRen02",
                ["name"] = "一群鸟人！",
                ["description"] = "累计杀死10000只飞在空中的鸟人",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killXiaoSiQi01",
                ["name"] = "死神来了",
                ["description"] = "累计杀死1000只骑着骷髅的死神",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killXiaoSiQi02",
                ["name"] = "死神走了",
                ["description"] = "累计杀死10000只骑着骷髅的死神",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killNanGuaTou01",
                ["name"] = "万圣节",
                ["description"] = "累计杀死1000只会把头扔出去的南瓜怪",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killNanGuaTou02",
                ["name"] = "南瓜宴",
                ["description"] = "累计杀死10000只会把头扔出去的南瓜怪",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killHongMaoXingXing01",
                ["name"] = "金钢",
                ["description"] = "累计杀死1000只红毛猩猩",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killHongMaoXingXing02",
                ["name"] = "大战人猿泰山",
                ["description"] = "累计杀死10000只红毛猩猩",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Another 01/02 monster pair with the same targets and rewards as the rest.
                ID = "achievement_killZiBaoBing01",
                ["name"] = "完美引爆",
                ["description"] = "累计杀死1000只背着炸药桶的自爆侏儒",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killZiBaoBing02",
                ["name"] = "爆破专家",
                ["description"] = "累计杀死10000只背着炸药桶的自爆侏儒",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killShuRen01",
                ["name"] = "植物人",
                ["description"] = "累计杀死1000只树人",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_killShuRen02",
                ["name"] = "伐木机",
                ["description"] = "累计杀死10000只树人",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Distance achievements per hero. The ID embeds the hero's name string, and the
                // four tiers have targets of 1000, 5000, 10000 and 100000, with rewards of 2000
                // gold, 5 gems, 10 gems and 50 gems.
                ID = "achievement_centaurWarrunner01",
                ["name"] = "起程",
                ["description"] = "使用半人马跑出1000米",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_centaurWarrunner02",
                ["name"] = "奔腾的马儿",
                ["description"] = "使用半人马跑出5000米",
                ["value"] = 0,
                ["maxValue"] = 5000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 5
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_centaurWarrunner03",
                ["name"] = "永不停歇",
                ["description"] = "使用半人马跑出10000米",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_centaurWarrunner04",
                ["name"] = "践踏一切",
                ["description"] = "使用半人马跑出100000米",
                ["value"] = 0,
                ["maxValue"] = 100000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 50
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Distance tiers for juggernaut, using the same four targets and rewards as the
                // centaurWarrunner set.
                ID = "achievement_juggernaut01",
                ["name"] = "小有成就",
                ["description"] = "使用剑圣跑出1000米",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_juggernaut02",
                ["name"] = "我是剑圣",
                ["description"] = "使用剑圣跑出5000米",
                ["value"] = 0,
                ["maxValue"] = 5000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 5
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_juggernaut03",
                ["name"] = "奔跑吧,剑圣",
                ["description"] = "使用剑圣跑出10000米",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_juggernaut04",
                ["name"] = "我是贱圣",
                ["description"] = "使用剑圣跑出100000米",
                ["value"] = 0,
                ["maxValue"] = 100000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 50
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Distance tiers for omniKnight, again with the four targets 1000, 5000, 10000 and
                // 100000.
                ID = "achievement_omniKnight01",
                ["name"] = "有奶吃啦",
                ["description"] = "使用全能骑士跑出1000米",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 2000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_omniKnight02",
                ["name"] = "超级大奶妈",
                ["description"] = "使用全能骑士跑出5000米",
                ["value"] = 0,
                ["maxValue"] = 5000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 5
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_omniKnight03",
                ["name"] = "边跑边喝奶",
                ["description"] = "使用全能骑士跑出10000米",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_omniKnight04",
                ["name"] = "奶奶奶",
                ["description"] = "使用全能骑士跑出100000米",
                ["value"] = 0,
                ["maxValue"] = 100000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 50
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // One achievement per courier, using the courier name in the ID (donkey, owl,
                // goat). Each has a target of 1000 and a reward of 3000 gold.
                ID = "achievement_donkey01",
                ["name"] = "开着宝马",
                ["description"] = "带着宝驴信使出征1000次",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 3000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_owl01",
                ["name"] = "鹰的速度",
                ["description"] = "带着猫头鹰信使出征1000次",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 3000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_goat01",
                ["name"] = "十字会",
                ["description"] = "带着山羊信使出征1000次",
                ["value"] = 0,
                ["maxValue"] = 1000,
                ["state"] = "start",
                ["rewardType"] = "gold",
                ["rewardValue"] = 3000
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Skill-use achievements, each with a target of 10000 and a reward of 10 gems.
                // Their IDs spell the skill in camel case (for example "zhaDan", "wuDi"), while
                // the skill rows use all-lowercase names such as "zhadan". Lookups must use the
                // exact ID strings written here.
                ID = "achievement_skill_jisu01",
                ["name"] = "速度达人",
                ["description"] = "使用极速技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_zhaDan01",
                ["name"] = "爆破能手",
                ["description"] = "使用炸弹技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_wuDi01",
                ["name"] = "无伤护体",
                ["description"] = "使用无敌护盾技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_ciLi01",
                ["name"] = "万磁引力",
                ["description"] = "使用万磁引力技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_luoShi01",
                ["name"] = "交通拥堵",
                ["description"] = "使用落石技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_tiaoYue01",
                ["name"] = "跳跳跳",
                ["description"] = "使用跳跃技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_huoYanZhiJing01",
                ["name"] = "走火",
                ["description"] = "使用火焰之径技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Achievement for the shanxian skill, which follows the same 10000 target and 10
                // gem reward. Its display name is plain Latin text.
                ID = "achievement_skill_shanXian01",
                ["name"] = "Blink!",
                ["description"] = "使用闪现技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_huiFu01",
                ["name"] = "起死回生",
                ["description"] = "使用回复技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_yinShen01",
                ["name"] = "隐匿者",
                ["description"] = "使用隐身技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_baTi01",
                ["name"] = "超级无敌小霸王",
                ["description"] = "使用霸体技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_shanDian01",
                ["name"] = "雷神之怒",
                ["description"] = "使用闪电技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                ID = "achievement_skill_daPao01",
                ["name"] = "空中飞人",
                ["description"] = "使用大炮技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Use achievement for the shuaxin skill, with the same target of 10000 as the
                // other skill-use rows.
                ID = "achievement_skill_shuaXin01",
                ["name"] = "永无止尽",
                ["description"] = "使用刷新技能10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 10
            }
        });
        db.Insert<DateBase.Date>("dates", new DateBase.Date[]
        {
            new DateBase.Date
            {
                // Last seed row: a run-count achievement with a target of 10000 and a reward of 20
                // gems, the largest gem reward among the non-distance rows.
                ID = "achievement_playTimes01",
                ["name"] = "永不言弃",
                ["description"] = "跑了10000次",
                ["value"] = 0,
                ["maxValue"] = 10000,
                ["state"] = "start",
                ["rewardType"] = "gem",
                ["rewardValue"] = 20
            }
        });
        // Reads the version row back from the store instead of reusing the versionDate local,
        // because that local exists only when the store was opened during this same call. The
        // returned dictionary already carries its "ID" of "version", so updating it targets the
        // same key.
        var value = db.SelectKey<Date>("dates", new object[]{"version"});
        // The new version is written after every seed row, so a launch cut short before here seeds
        // again next time; rows already there are kept, as Insert skips a taken key.
        value["value"] = versionValue;
        // Writes the row back with value set to the float versionValue. From then on, the float
        // unboxing in the version check reads 1f >= 1f and every later Awake returns before
        // seeding.
        db.Update<Date>("dates",new Date[]
        {
            value
        });
        // Logs the version number that has just been written.
        Debug.Log("更新数据库版本为:" + this.versionValue);
    }
    /// <summary>
    /// Record type for the "dates" table. A row is just a Dictionary&lt;string, object&gt;, so
    /// every field is set and read by string key and comes back as object. Readers must unbox with
    /// the exact type stored, for example int for prices, float for sfx and bool for flags.
    /// </summary>
    public class Date : Dictionary<string, object>
    {
        /// <summary>
        /// Wraps the dictionary entry "ID", which the table uses as its key. In the object
        /// initializers above, setting ID = ... stores the key alongside the other indexer entries.
        /// </summary>
        public string ID {
            get {
                // Reads the "ID" entry and casts it to string. The Dictionary indexer throws
                // KeyNotFoundException if the entry was never set, and the cast throws if it holds
                // a non-string value.
                return (string)base["ID"];
            }
            set
            {
                // Adds or replaces the "ID" entry. Because it writes through the base indexer,
                // setting ID twice leaves one entry, not a duplicate key.
                base["ID"] = value;
            }
        }
    }
}
