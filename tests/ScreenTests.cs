// Tests of jobs J19–J23 and J35: hero, skill, courier, achievement, shop and monster screens, and their rules.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        static object Get(string id, string key) => DateBase.db.SelectKey<DateBase.Date>("dates", id)[key];

        /// <summary>
        /// Put is a read-modify-write of one field. It selects the whole row, sets the key and
        /// writes the row back with Update, so the row's other fields are kept. Tests call it
        /// before a screen reads the row, or before a "scene" step reloads the screen so the seeded
        /// value is picked up.
        /// </summary>
        static void Put(string id, string key, object value)
        {
            DateBase.Date row = DateBase.db.SelectKey<DateBase.Date>("dates", id);
            row[key] = value;
            DateBase.db.Update("dates", row);
        }

        /// <summary>
        /// Sets both balances on the shared "common" row with two separate updates. Tests that
        /// never call it rely on the fresh world's starting balance, which the refusal tests assert
        /// to be 0 gold.
        /// </summary>
        static void Money(int gold, int gem)
        {
            Put("common", "gold", gold);
            Put("common", "gem", gem);
        }

        /// <summary>
        /// Reads the Text component on the found object, so it fails if that object has none.
        /// </summary>
        static string Text(World w, string obj) => w.Find(obj).GetComponent<Text>().text;

        /// <summary>
        /// Compares by the name of the Image's sprite, which is how the tests tell currency icons,
        /// hero portraits and skill icons apart.
        /// </summary>
        static string Sprite(World w, string obj) => w.Find(obj).GetComponent<Image>().sprite.name;

        /// <summary>
        /// Uses activeInHierarchy, so an object also counts as hidden when any parent is inactive.
        /// </summary>
        static bool Active(World w, string obj) => w.Find(obj).activeInHierarchy;

        [Fact]
        public void J19_Hero_choose_buy_upgrade_stars_help_then_skills()
        {
            using var w = new World("hero");
            Assert.True(Active(w, "juggernautUI"));
            w.Run("click omniKnight");
            Assert.True(Active(w, "omniKnightUI"));
            Assert.False(Active(w, "juggernautUI"));
            // A hero not yet owned shows its price, and omniKnight is priced 50 in gems, so the
            // start button stays hidden.
            Assert.Equal("50", Text(w, "BuyHeroPriceText"));
            Assert.Equal("gem", Sprite(w, "CostTypeImage"));
            Assert.False(Active(w, "StartFightBtn"));

            // Buying juggernaut takes 30000 down to 10000, so its price is 20000 gold. After the
            // purchase the buy button gives way to the start button.
            Money(30000, 0);
            w.Run("click juggernaut", "click BuyHeroBtn");
            Assert.True((bool)Get("hero_juggernaut", "isHave"));
            Assert.Equal(10000, Get("common", "gold"));
            Assert.Equal("10000", Text(w, "GoldText"));
            Assert.True(Active(w, "StartFightBtn"));
            Assert.False(Active(w, "BuyHeroBtn"));

            // With no attribute tapped, the upgrade goes to life. Level 0 to 1 costs 5000 gold
            // (10000 to 5000), adds one star, and moves the value from 3 to 4.
            w.Run("click UpgradeBtn");
            Assert.Equal(1, Get("hero_juggernaut", "life_Level"));
            Assert.Equal(5000, Get("common", "gold"));
            Assert.Equal("3", Text(w, "lifeCurrent"));
            Assert.Equal("4", Text(w, "lifeNext"));
            Assert.True(Active(w, "lifeStar1"));
            Assert.False(Active(w, "lifeStar2"));
            // The next life upgrade, level 1 to 2, is priced 10000, double the first.
            Assert.Equal("10000", Text(w, "AttributePriceText"));

            // The waits give the tips panel time to show and hide before activeInHierarchy is
            // checked.
            w.Run("click skillCDHelp", "wait 0.5");
            Assert.True(Active(w, "TipsPanel"));
            Assert.StartsWith("英雄的技能冷却时间", Text(w, "TipsText"));
            w.Run("click TipsBG", "wait 0.5");
            Assert.False(Active(w, "TipsPanel"));

            // Leaving for the skill screen saves the selected hero under key "0" of the
            // "currectHero" row, and the skill screen shows that hero's portrait.
            w.Run("click SetupSkillBtn", "wait 3");
            Assert.Equal("skill", Host.ActiveSceneName);
            Assert.Equal("juggernaut", Get("currectHero", "0"));
            Assert.Equal("juggernaut", Sprite(w, "CurrectHeroBtn"));
        }

        // Level 1 costs gold (J19); level 4 costs gems.
        [Fact]
        public void Hero_attribute_price_by_level_and_currency()
        {
            using var w = new World("hero");
            // Seeding level 3 before the hero is tapped makes the shown price that of level 3 to
            // 4. It is 50 gems, so the upgrade takes gems 100 to 50 and leaves the 100000 gold
            // untouched.
            Put("hero_centaurWarrunner", "life_Level", 3);
            Money(100000, 100);
            w.Run("click centaurWarrunner");
            Assert.Equal("50", Text(w, "AttributePriceText"));
            Assert.Equal("gem", Sprite(w, "AttributeCostTypeImage"));
            w.Run("click UpgradeBtn");
            Assert.Equal(4, Get("hero_centaurWarrunner", "life_Level"));
            Assert.Equal(100000, Get("common", "gold"));
            Assert.Equal(50, Get("common", "gem"));
        }

        [Theory]
        [InlineData("juggernaut", "BuyHeroBtn", "金币不足,是否前往商店购买?")]     // hero short of gold
        [InlineData("juggernaut", "UpgradeBtn", "请先解锁英雄!")]                  // hero not yet bought
        [InlineData("centaurWarrunner", "UpgradeBtn", "金币不足,是否前往商店购买?")] // upgrade short of gold
        [InlineData("centaurWarrunner", "skillCD", "已升至最高级!")]                // upgrade at the top level
        public void Hero_refusals_change_nothing(string hero, string tap, string tip)
        {
            // The world starts with 0 gold, and only centaurWarrunner is owned. That is why
            // juggernaut cannot be bought or upgraded and a gold-priced upgrade is refused.
            using var w = new World("hero");
            // Level 5 is the top level for skillCD, which the "skillCD" row relies on.
            Put("hero_centaurWarrunner", "skillCD_Level", 5);
            w.Run("click " + hero);
            // For the top-level row, the attribute is tapped first to check the maxed display:
            // price text replaced by the top-level message, "-" as the next value and all five
            // stars lit. Then UpgradeBtn is tapped like the other rows to confirm the refusal.
            if (tap == "skillCD")
            {
                w.Run("click skillCD");
                Assert.Equal("已升至最高级!", Text(w, "AttributePriceText"));
                Assert.Equal("-", Text(w, "skillCDNext"));
                Assert.True(Active(w, "skillCDStar5"));
                tap = "UpgradeBtn";
            }
            string output = w.Run("click " + tap);
            // Refusal messages show up in the run output as "Tips: " followed by the text.
            Assert.Contains("Tips: " + tip, output);
            // The ownership and level checks after it prove the refused tap wrote nothing,
            // whichever row ran.
            Assert.Equal(hero == "centaurWarrunner", (bool)Get("hero_" + hero, "isHave"));
            Assert.Equal(0, Get("hero_centaurWarrunner", "life_Level"));
            Assert.Equal(5, Get("hero_centaurWarrunner", "skillCD_Level"));
            Assert.Equal(0, Get("common", "gold"));
        }

        [Fact]
        public void J20_Skill_details_buy_remove_equip_per_hero_then_start()
        {
            using var w = new World("skill");
            // A press held 0.3 s opens the details panel. Releasing on a skill that is already
            // equipped only prints a tip and does not touch the slots.
            string output = w.Run("down jisu", "wait 0.3");
            Assert.True(Active(w, "SkillAttributePanel"));
            Assert.Equal("极速(等级:1)", Text(w, "SkillNameText"));
            output = w.Run("up jisu");
            Assert.Contains("Tips: 此技能已装备~", output);
            w.Run("click SkillAttributePanel", "wait 1");
            Assert.False(Active(w, "SkillAttributePanel"));

            // 3000 gold is exactly the price of shanxian, since the balance after buying is 0.
            // Buying also hides the lock and switches the name from locked to level 1.
            Money(3000, 0);
            w.Run("click shanxian");
            Assert.Equal("闪现(未解锁)", Text(w, "SkillNameText"));
            w.Run("click SkillBuyBtn");
            Assert.True((bool)Get("skill_shanxian", "isHave"));
            Assert.False(Active(w, "shanxian/lock"));
            Assert.Equal("闪现(等级:1)", Text(w, "SkillNameText"));
            Assert.Equal("0", Text(w, "GoldText"));

            // Tapping a filled slot empties it, both in the hero's row and on the icon. The next
            // tap on an owned skill then fills that emptied slot.
            w.Run("click skillSlot2");
            Assert.Equal("empty", Get("hero_centaurWarrunner", "skillSlot2"));
            Assert.Equal("empty", Sprite(w, "skillSlot2/icon"));
            w.Run("click shanxian");
            Assert.Equal("shanxian", Get("hero_centaurWarrunner", "skillSlot2"));
            Assert.Equal("shanxian", Sprite(w, "skillSlot2/icon"));

            // Ownership is seeded and then "scene skill" reloads, so the hero list includes
            // omniKnight. Its slots come from its own row, hence zhadan in slot 2 and not
            // centaurWarrunner's shanxian. Heroes not owned, like juggernaut, are hidden from the
            // list.
            Put("hero_omniKnight", "isHave", true);
            w.Run("scene skill", "click CurrectHeroBtn", "wait 0.5", "click omniKnight");
            Assert.Equal("omniKnight", Sprite(w, "CurrectHeroBtn"));
            Assert.Equal("zhadan", Sprite(w, "skillSlot2/icon"));
            Assert.False(Active(w, "juggernaut"));
            // Starting saves the chosen hero and names the endless level as the scene to load.
            w.Run("click StartBtn");
            Assert.Equal("omniKnight", Get("currectHero", "0"));
            Assert.Equal("LevelEndLess", Golbal.LoadSceneName);
        }

        [Theory]
        [InlineData(7, "100", "升级", 100, 8)]    // upgrade at the next rank's price, in gems
        [InlineData(10, null, "已满级", 0, 10)]   // top rank: refused
        public void Skill_price_by_rank_and_currency(int rank, string price, string buy, int gem, int after)
        {
            using var w = new World("skill");
            Put("skill_jisu", "rank", rank);
            Money(100000, 1000);
            // The world was built on the skill screen before the rank was seeded, so "scene skill"
            // reloads it to read rank 7 or 10.
            w.Run("scene skill", "down jisu", "wait 0.3", "up jisu");
            Assert.Equal(buy, Text(w, "SkillBuyText"));
            // The price block is hidden by scaling its x to 0, not by deactivating it, so only
            // scale tells a top-rank skill apart.
            Assert.Equal(price == null ? 0f : 1f, w.Find("SkillMoney").transform.localScale.x);
            if (price != null)
            {
                Assert.Equal(price, Text(w, "SkillPriceText"));
                Assert.Equal("gem", Sprite(w, "SkillCostType"));
            }
            string output = w.Run("click SkillBuyBtn");
            if (price == null) Assert.Contains("Tips: 已满级!", output);
            Assert.Equal(after, Get("skill_jisu", "rank"));
            Assert.Equal(100000, Get("common", "gold"));
            // Rank 7 to 8 costs 100 gems (1000 to 900) and no gold; at rank 10 both balances stay.
            Assert.Equal(1000 - gem, Get("common", "gem"));
        }

        [Theory]
        [InlineData("jisu empty empty", "zhadan", "jisu zhadan empty", null)]            // first empty slot
        [InlineData("huifu zhadan wudi", "jisu", "huifu zhadan wudi", "技能栏已满，请先卸载其它技能~")] // all slots full
        [InlineData("jisu empty empty", "bati", "jisu empty empty", null)]               // not owned: details only
        public void Skill_slot_choice(string slots, string tap, string expected, string tip)
        {
            using var w = new World("skill");
            // The three space-separated names are written to skillSlot1 to skillSlot3 in order.
            string[] s = slots.Split(' ');
            for (int i = 0; i < 3; i++) Put("hero_centaurWarrunner", "skillSlot" + (i + 1), s[i]);
            w.Run("scene skill");
            string output = w.Run("click " + tap);
            string[] e = expected.Split(' ');
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(e[i], Get("hero_centaurWarrunner", "skillSlot" + (i + 1)));
                Assert.Equal(e[i], Sprite(w, "skillSlot" + (i + 1) + "/icon"));
            }
            // Row 1 puts zhadan into slot 2, the first empty one. Row 2 refuses because all three
            // are filled. Row 3 taps bati, which is not owned, so only the details panel opens and
            // no slot changes.
            if (tip != null) Assert.Contains("Tips: " + tip, output);
            Assert.Equal(tap == "bati", Active(w, "SkillAttributePanel"));
        }

        [Fact]
        public void J21_Courier_tutorial_gives_gold_on_second_tap_and_saves_flag()
        {
            using var w = new World("courier");
            Assert.Contains("1000金币", Text(w, "TutorialPanel(Clone)/bg/Text"));
            Assert.Equal(0, Get("common", "gold"));
            // The first tap on the tutorial pays 1000 gold and shows it at once.
            w.Run("click bg");
            Assert.Equal(1000, Get("common", "gold"));
            Assert.Equal("1000", Text(w, "GoldText"));
            // Saved with the gold: leaving before the last tap neither replays it nor gives the gold again.
            Assert.True((bool)Get("tutorial", "isGuideCourier"));
            // The second tap removes the tutorial panel.
            w.Run("click bg");
            Assert.Null(w.Find("TutorialPanel(Clone)"));

            // A new world over the same data path reads the saved flag. The tutorial stays away
            // and the gold is still 1000, not 2000.
            using var later = new World("courier", w.DataPath);
            Assert.Null(later.Find("TutorialPanel(Clone)"));
            Assert.Equal(1000, Get("common", "gold"));
        }

        [Fact]
        public void J21_Courier_screen_buys_and_equips_the_donkey_which_the_next_run_carries()
        {
            using var w = new World("main");
            // Entering the courier screen from the main screen runs the tutorial, whose two taps
            // give 1000 gold.
            w.Run("click CourierBtn", "wait 3", "click bg", "click bg");
            Assert.Equal("获得<color=magenta>10%</color>金币与宝石的额外奖励.", Text(w, "donkey/DescribeText"));
            Assert.False(Active(w, "donkey/SetupBtn"));
            // The donkey costs those 1000 gold, leaving 0. Once owned, its button turns into an
            // upgrade priced 3000, and the equip button appears.
            w.Run("click donkey/BuyBtn");
            Assert.True((bool)Get("courier_donkey", "isHave"));
            Assert.Equal("0", Text(w, "GoldText"));
            Assert.Equal("升级", Text(w, "donkey/BuyBtn/BuyText"));
            Assert.Equal("3000", Text(w, "donkey/PriceText"));
            w.Run("click donkey/SetupBtn");
            Assert.Equal("donkey", Get("currectCourier", "name"));
            Assert.Equal("已装备", Text(w, "donkey/SetupBtn/SetupText"));

            // With 0 gold, buying the goat opens the go-to-shop dialog instead of buying.
            w.Run("click goat/BuyBtn");
            Assert.Equal("金币不足,是否前往商店购买?", Text(w, "Canvas/EnterShopDialog"));
            Assert.False((bool)Get("courier_goat", "isHave"));
            // Cancel, back to main and a single-player start check that the equipped courier
            // reaches the run. This shows in the analytics event and in a donkey instance under
            // the hero's clone.
            w.Run("click EnterShopCancelBtn", "click BackBtn", "wait 3", "click DanRenMode", "wait 0.5", "click startBtn", "wait 3");
            Assert.Contains("Analytics.CustomEvent courier.use {name=Donkey}", w.Output);
            Assert.NotNull(w.Find("centaurWarrunner(Clone)/donkey(Clone)"));
        }

        [Theory]
        [InlineData(7, 30, 8)]    // owned: up to the next rank at its price, in gems
        [InlineData(10, 0, 10)]   // rankMax: refused
        public void Courier_upgrade_by_rank(int rank, int gem, int after)
        {
            using var w = new World("courier");
            Put("courier_donkey", "isHave", true);
            Put("courier_donkey", "rank", rank);
            // Gold is 0, so any upgrade that succeeds was paid in gems. Rank 7 to 8 costs 30 (100
            // to 70), and rank 10 is refused with no charge.
            Money(0, 100);
            string output = w.Run("scene courier", "click donkey/BuyBtn");
            if (after == rank) Assert.Contains("Tips: 已满级!", output);
            Assert.Equal(after, Get("courier_donkey", "rank"));
            Assert.Equal(100 - gem, Get("common", "gem"));
        }

        [Fact]
        public void J22_Achievements_reached_rows_complete_first_and_rewards_end_them()
        {
            using var w = new World("achievement");
            Put("achievement_firstBlood", "value", 1);
            Put("achievement_killYeZhu01", "value", 1000);
            w.Run("scene achievement");
            Transform list = w.Find("List").transform;
            // The list holds 61 achievement rows.
            Assert.Equal(61, list.childCount);
            // Both seeded rows reached their targets and are marked complete on load. They move to
            // the top, ahead of unreached rows.
            Assert.Equal("achievement_killYeZhu01", list.GetChild(0).name);
            Assert.Equal("achievement_firstBlood", list.GetChild(1).name);
            Assert.Equal("complete", Get("achievement_firstBlood", "state"));
            Assert.Equal("1/1", Text(w, "achievement_firstBlood/progress/Text"));

            // Taking both rewards adds 2000 gold and 1 gem in all and marks the rows "end". A
            // taken row shows its "get" mark and hides its progress bar.
            w.Run("click achievement_killYeZhu01/rewardBtn", "click achievement_firstBlood/rewardBtn");
            Assert.Equal(2000, Get("common", "gold"));
            Assert.Equal(1, Get("common", "gem"));
            Assert.Equal("2000", Text(w, "GoldText"));
            Assert.Equal("end", Get("achievement_killYeZhu01", "state"));
            Assert.True(Active(w, "achievement_firstBlood/rewardBtn/get"));
            Assert.False(Active(w, "achievement_firstBlood/progress"));
        }

        [Theory]
        [InlineData(499, "start", "start", false)]      // below target: locked in place
        [InlineData(0, "complete", "complete", true)]   // complete earlier: moved first
        [InlineData(500, "end", "end", false)]          // reward taken: stays done
        public void Achievement_state_changes(int value, string state, string expected, bool first)
        {
            using var w = new World("achievement");
            // Both value and state are seeded before the reload, so a row's progress and its
            // stored state can disagree. Row 2 keeps "complete" at value 0, and row 3 keeps "end"
            // at the target value 500.
            Put("achievement_killMonster01", "value", value);
            Put("achievement_killMonster01", "state", state);
            w.Run("scene achievement");
            Assert.Equal(expected, Get("achievement_killMonster01", "state"));
            // Only a complete row moves to sibling index 0; in the other cases killMonster01 is at
            // index 1.
            Assert.Equal(first ? 0 : 1, w.Find("achievement_killMonster01").transform.GetSiblingIndex());
            Assert.Equal(expected == "start", Active(w, "achievement_killMonster01/rewardBtn/lock"));
            // Tapping the reward pays only from "complete": 2 gems, after which the state is
            // "end". A locked or already-ended row keeps 0 gems and its state.
            w.Run("click achievement_killMonster01/rewardBtn");
            Assert.Equal(expected == "complete" ? "end" : expected, Get("achievement_killMonster01", "state"));
            Assert.Equal(expected == "complete" ? 2 : 0, Get("common", "gem"));
        }

        [Fact]
        public void J23_Shop_opens_on_requested_tab_and_gem_packs_go_to_billing()
        {
            using var w = new World("hero");
            // omniKnight costs 50 gems and the world has none, so buying opens the shop dialog.
            // Confirming loads the shop on the gem tab.
            w.Run("click omniKnight", "click BuyHeroBtn", "click EnterShopConfirmBtn", "wait 3");
            Assert.Equal("shop", Host.ActiveSceneName);
            Assert.True(w.Find("GemToggle").GetComponent<Toggle>().isOn);
            Assert.True(Active(w, "GemPanel"));
            Assert.False(Active(w, "GoldPanel"));
            Assert.True(Active(w, "Item06"));

            // Item02 sets pay id "1", and the printed pay result reports a failure, so no gems are
            // added yet.
            string output = w.Run("click Item02", "wait 0.2");
            Assert.Equal("1", Golbal.PayID);
            Assert.Contains("------------PayResult={\"result\":\"1\"", output);
            Assert.Contains("Tips: 购买失败!", output);
            Assert.Equal(0, Get("common", "gem"));
            // Paid then completes the purchase, and 0.1 s later the gems are 66.
            w.Paid();
            w.Run("wait 0.1");
            Assert.Equal(66, Get("common", "gem"));

            // The add-gold button switches the shop to the gold panel.
            w.Run("click AddGoldBtn", "wait 3");
            Assert.True(Active(w, "GoldPanel"));
            Assert.False(Active(w, "GemPanel"));
        }

        [Theory]
        [InlineData(60, 25000, 10, null)]                 // 50 gems at 500 gold each
        [InlineData(49, 0, 49, "宝石不足,无法兑换!")]      // short: refused
        public void Shop_converts_gems_to_gold(int gems, int gold, int gemsAfter, string tip)
        {
            // gold50 trades 50 gems for 25000 gold, 500 each, so 60 gems leave 10. With 49 gems it
            // is refused and nothing changes.
            using var w = new World("shop");
            Money(0, gems);
            string output = w.Run("click gold50");
            Assert.Equal(gold, Get("common", "gold"));
            Assert.Equal(gemsAfter, Get("common", "gem"));
            Assert.Equal(gold.ToString(), Text(w, "GoldText"));
            if (tip != null) Assert.Contains("Tips: " + tip, output);
        }

        // The default channel shows all (J23).
        [Fact]
        public void Shop_items_by_channel()
        {
            using var w = new World("shop");
            // The channel is set before "scene shop" reloads, so the gem panel is built for it.
            // This channel keeps Item04 and hides Item05 and Item06.
            Golbal.thePayChannel = Golbal.PayChannel.电信爱游戏;
            w.Run("scene shop", "click GemToggle");
            Assert.True(Active(w, "Item04"));
            Assert.False(Active(w, "Item05") || Active(w, "Item06"));
        }

        [Fact]
        public void J35_Monster_screen_sounds_ignored_raycast_and_back()
        {
            using var w = new World("monster");
            // Opening the monster screen plays the page-turn sound.
            Assert.Contains("AudioController: Play pageTurn", w.Output);
            // A tap on the frame must not play the refusal sound.
            Assert.DoesNotContain("tipsNo", w.Run("click Frame"));
            // Back plays the page-turn sound again, and after 3 s the main scene is active.
            Assert.Contains("AudioController: Play pageTurn", w.Run("click BackBtn"));
            w.Run("wait 3");
            Assert.Equal("main", Host.ActiveSceneName);
        }
    }
}
