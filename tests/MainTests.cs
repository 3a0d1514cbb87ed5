// Tests of jobs J6, J7, J8, J9, J11, J17, J18: main menu, back key, balances, sound, lottery, main tutorial, tips.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MainTests
    {
        static DateBase.Date Row(string id) => DateBase.db.SelectKey<DateBase.Date>("dates", id);

        /// <summary>
        /// Read, change one column, write back. Update replaces the whole row, so the other columns
        /// survive only because they come from the row just read.
        /// </summary>
        static void Save(string id, string key, object value)
        {
            DateBase.Date row = Row(id);
            row[key] = value;
            DateBase.db.Update("dates", row);
        }

        /// <summary>
        /// Unboxes to int, so a column stored under another type throws.
        /// </summary>
        static int Common(string key) => (int)Row("common")[key];

        /// <summary>
        /// Uses activeInHierarchy, so an object under an inactive parent counts as hidden even when
        /// its own flag is on.
        /// </summary>
        static bool Active(World w, string obj) => w.Find(obj).activeInHierarchy;

        static string Text(World w, string obj) => w.Find(obj).GetComponent<Text>().text;

        [Fact]
        public void J6_Hero_toggles_decide_start_or_unlock_start_saves_hero_and_loads_run()
        {
            // The single-player screen starts with centaurWarrunner selected and owned, so start
            // is offered. Selecting a locked hero shows its lock and swaps start for unlock.
            using var w = new World("main");
            w.Run("click DanRenMode", "wait 0.4");
            Assert.True(w.Find("centaurWarrunner").GetComponent<Toggle>().isOn);
            Assert.True(Active(w, "startBtn") && !Active(w, "unlockBtn"));
            w.Run("click omniKnight");
            Assert.True(Active(w, "omniKnight/lock"));
            Assert.True(!Active(w, "startBtn") && Active(w, "unlockBtn"));
            // Ownership is written straight into the store, and the next toggle click already sees
            // it without reloading the scene.
            Save("hero_juggernaut", "isHave", true);
            w.Run("click juggernaut");
            Assert.False(w.Find("centaurWarrunner").GetComponent<Toggle>().isOn);
            Assert.True(Active(w, "startBtn") && !Active(w, "unlockBtn"));
            // Start saves the hero name in column "0" of the "currectHero" row and names
            // LevelEndLess as the scene to load. The switch is checked after three seconds, with
            // case ignored.
            w.Run("click startBtn");
            Assert.Equal("juggernaut", Row("currectHero")["0"]);
            Assert.Equal("LevelEndLess", Golbal.LoadSceneName);
            w.Run("wait 3");
            Assert.Equal("levelEndLess", Host.ActiveSceneName, ignoreCase: true);
        }

        /// <summary>
        /// On the default channel About and More Games stay hidden and quitting goes through the
        /// game's own panel. On 电信爱游戏 both buttons show and quitting goes through the SDK at once.
        /// </summary>
        [Theory]
        [InlineData(Golbal.PayChannel.默认, false)]
        [InlineData(Golbal.PayChannel.电信爱游戏, true)]
        public void J6_Channel_decides_about_more_games_and_quit_panel_or_sdk_exit(Golbal.PayChannel channel, bool sdk)
        {
            using var w = new World("main");
            // The channel is set after the first load, so the scene is loaded again for the
            // buttons to reflect it.
            Golbal.thePayChannel = channel;
            w.Run("scene main", "wait 0.1");
            Assert.Equal(sdk, Active(w, "AboutBtn"));
            Assert.Equal(sdk, Active(w, "MoreGamesBtn"));
            Assert.False(Active(w, "KTPlayOpenBtn") || Active(w, "RedemptionBtn"));
            w.Run("click SetupBtn", "wait 0.5");
            // The setup panel slides in until its anchored position is exactly zero.
            Assert.Equal(Vector2.zero, w.Find("SetupPanel").GetComponent<RectTransform>().anchoredPosition);
            if (sdk)
            {
                w.Run("click AboutBtn", "wait 0.4");
                Assert.Equal(Vector3.one, w.Find("AboutPanel").transform.localScale);
            }
            string quit = w.Run("send MainUI OpenQuitPanel", "wait 0.4");
            // With the SDK the quit panel stays at scale 0, an ExitResult line is logged and quit
            // is requested at once. Without the SDK, quit waits for quitBtn.
            Assert.Equal(sdk ? 0f : 1f, w.Find("QuitPanel").transform.localScale.x);
            Assert.Equal(sdk, quit.Contains("ExitResult"));
            Assert.Equal(sdk, Host.QuitRequested);
            if (!sdk) w.Run("click quitBtn");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void J7_Back_key_opens_quit_panel_in_main_and_returns_from_screens_focus_reaches_analytics()
        {
            using var w = new World("main");
            // Escape in main scales the quit panel to 1 and cancel scales it back to 0, with 0.4
            // seconds allowed for each animation.
            w.Run("key Escape", "wait 0.4");
            Assert.Equal(1f, w.Find("QuitPanel").transform.localScale.x);
            w.Run("click cancelBtn", "wait 0.4");
            Assert.Equal(0f, w.Find("QuitPanel").transform.localScale.x);
            // A focus change reaches the analytics: false logs OnStart and true logs OnEnd.
            Assert.Contains("TalkingData: OnStart", w.Run("focus false"));
            Assert.Contains("TalkingData: OnEnd", w.Run("focus true"));
            // Outside main the same key goes back to main instead of opening the quit panel.
            w.Run("click SkillBtn", "wait 3");
            Assert.Equal("skill", Host.ActiveSceneName);
            w.Run("key Escape", "wait 3");
            Assert.Equal("main", Host.ActiveSceneName);
            // In the run the back key pauses: J31.
        }

        [Fact]
        public void J8_Balances_shown_capped_and_add_buttons_open_shop_on_that_tab()
        {
            using var w = new World("main");
            // The stored gold is above the display cap: the label reads 100000000 while the store
            // keeps 150000000.
            Save("common", "gold", 150000000);
            Save("common", "gem", 7);
            w.Run("scene main", "wait 0.1");
            Assert.Equal("100000000", Text(w, "GoldText"));
            Assert.Equal("7", Text(w, "GemText"));
            Assert.Equal(150000000, Common("gold"));
            // Each add button records which shop tab to open in Golbal.theShopShowState, then
            // loads the shop.
            w.Run("click AddGemBtn", "wait 3");
            Assert.Equal(Golbal.ShopSHowState.Gem, Golbal.theShopShowState);
            Assert.Equal("shop", Host.ActiveSceneName);
            w.Run("click AddGoldBtn", "wait 3");
            Assert.Equal(Golbal.ShopSHowState.Gold, Golbal.theShopShowState);
        }

        [Fact]
        public void Spending_below_zero_is_refused_and_down_to_zero_allowed()
        {
            using var w = new World("main");
            Save("common", "gold", 30);
            Save("common", "gem", 5);
            MoneyManager money = MonoSingleton<MoneyManager>.Instance;
            // A spend larger than the balance is refused whole, not clamped. 30 gold minus 50 and
            // 5 gems minus 6 leave both unchanged, and a check for 31 gold fails.
            money.GoldCalculation(-50);
            money.GemCalculation(-6);
            Assert.Equal((30, 5), (Common("gold"), Common("gem")));
            Assert.False(money.IsCanBuyGold(31));
            // Spending exactly the balance is allowed and leaves 0.
            money.GoldCalculation(-30);
            money.GemCalculation(-5);
            Assert.Equal((0, 0), (Common("gold"), Common("gem")));
        }

        [Fact]
        public void J9_Saved_volumes_load_into_sliders_and_each_change_is_saved()
        {
            using var first = new World("main");
            // A new store gives a music volume of 0.8. w is the local function at the end that
            // reads a slider's value.
            Assert.Equal(0.8f, w(first, "MusicSlider"));
            // Moving a slider both sets the AudioController category volume and saves the value as
            // a float in the common row.
            string set = first.Run("set MusicSlider 0.3", "set SFXSlider 0.5");
            Assert.Contains("AudioController: SetCategoryVolume Music 0.3", set);
            Assert.Contains("AudioController: SetCategoryVolume SFX 0.5", set);
            Assert.Equal(0.3f, (float)Row("common")["music"]);
            Assert.Equal(0.5f, (float)Row("common")["sfx"]);

            // On a relaunch the saved values fill the sliders, and the SFX volume is applied at
            // start, as the new world's output shows.
            using var later = new World("main", first.DataPath);
            Assert.Equal(0.3f, w(later, "MusicSlider"));
            Assert.Equal(0.5f, w(later, "SFXSlider"));
            Assert.Contains("AudioController: SetCategoryVolume SFX 0.5", later.Output);

            static float w(World world, string slider) => world.Find(slider).GetComponent<Slider>().value;
        }

        // The drawn rewards as shown (sprite name, amount) and the balances they add up to.
        static (int gold, int gem, int key) Shown(World w)
        {
            // Scans the ten reward slots and keeps the shown ones, reading each one's sprite name
            // and the amount in its text. The amount must parse as an int.
            var shown = Enumerable.Range(0, 10).Select(i => w.Find("RewardObj/reward" + i)).Where(g => g.activeSelf)
                .Select(g => (name: g.GetComponent<Image>().sprite.name, value: int.Parse(g.GetComponentInChildren<Text>().text))).ToList();
            // Sums by name prefix, so "gold" covers both gold01 and gold02. For example, gold01
            // 100, gold02 500 and key 1 give (600, 0, 1).
            int Sum(string prefix) => shown.Where(r => r.name.StartsWith(prefix)).Sum(r => r.value);
            // Every shown reward must be one of these five sprites, so none is left out of the
            // three sums.
            Assert.All(shown, r => Assert.Contains(r.name, new[] { "gold01", "gold02", "gem01", "gem02", "key" }));
            return (Sum("gold"), Sum("gem"), Sum("key"));
        }

        [Fact]
        public void J11_Lottery_refuses_without_keys_or_gems_draws_reveals_and_credits_on_close()
        {
            using var w = new World("main");
            // With no keys and no gems, each draw is refused with its own tip, the paid ones
            // offering the shop, and no reward window opens.
            w.Run("click LotteryBtn", "wait 0.3");
            Assert.Equal("免费次数:0次", Text(w, "FreeTimesText"));
            Assert.Contains("Tips: 免费抽奖次数不足", w.Run("click freeBtn"));
            Assert.Contains("Tips: 宝石不足,是否前往商店购买?", w.Run("click onceBtn"));
            w.Run("click EnterShopCancelBtn");
            Assert.Contains("Tips: 宝石不足", w.Run("click tenBtn"));
            w.Run("click EnterShopCancelBtn");
            Assert.False(Active(w, "RewardObj"));

            Save("common", "key", 3);
            Save("common", "gem", 9);
            // Each entry is (button, keys taken, gems taken, rewards shown). The free draw uses
            // all 3 keys for 3 draws, once costs 1 gem and ten costs 8, so 9 gems fall to 8 and
            // then to 0.
            foreach (var (button, keyCost, gemCost, draws) in new[] { ("freeBtn", 3, 0, 3), ("onceBtn", 0, 1, 1), ("tenBtn", 0, 8, 10) })
            {
                int gold0 = Common("gold"), gem0 = Common("gem"), key0 = Common("key");
                w.Run("click " + button, "wait 1.5");
                Assert.True(Active(w, "RewardObj"));
                Assert.Equal(draws, Enumerable.Range(0, 10).Count(i => Active(w, "reward" + i)));
                // The cost is taken when the draw is shown, but rewards are added only on close.
                // For example, a ten-draw from 8 gems that shows 200 gold leaves 0 gems, and gold
                // rises by 200 only after closeBtn.
                Assert.Equal((gold0, gem0 - gemCost, key0 - keyCost), (Common("gold"), Common("gem"), Common("key")));
                var (gold, gem, key) = Shown(w);
                w.Run("click RewardObj/closeBtn");
                Assert.False(Active(w, "RewardObj"));
                Assert.Equal((gold0 + gold, gem0 - gemCost + gem, key0 - keyCost + key), (Common("gold"), Common("gem"), Common("key")));
            }
            // The gold label must match the store after all the draws.
            Assert.Equal(Common("gold").ToString(), Text(w, "GoldText"));
        }

        [Fact]
        public void Free_draws_are_capped_at_ten_a_press()
        {
            using var w = new World("main");
            // With 15 keys one free press draws at most ten, leaving 5 keys and the free-count
            // text at 5.
            Save("common", "key", 15);
            w.Run("click LotteryBtn", "click freeBtn", "wait 1.5");
            Assert.Equal(10, Enumerable.Range(0, 10).Count(i => Active(w, "reward" + i)));
            Assert.Equal(5, Common("key"));
            Assert.Equal("免费次数:5次", Text(w, "FreeTimesText"));
        }

        [Fact]
        public void J17_Main_tutorial_steps_lift_and_put_back_buttons_and_save_flag_on_start()
        {
            using var w = new World("main");
            // The tutorial lifts a button by moving it under the mask. The parent and sibling
            // index are saved here to check that the button is put back in the same place.
            Transform danRen = w.Find("DanRenMode").transform, mainUI = danRen.parent;
            int index = danRen.GetSiblingIndex();
            // The mask's alpha is compared to two decimal places.
            Assert.Equal(0.7f, w.Find("TutorialPanel(Clone)/mask").GetComponent<Image>().color.a, 2);
            Assert.StartsWith("欢迎来到", Text(w, "TutorialPanel(Clone)/bg/Text"));
            // Clicking the text box goes to the next step, which lifts DanRenMode.
            w.Run("click bg", "wait 0.1");
            Assert.Contains("英雄出征", Text(w, "bg/Text"));
            Assert.Equal("mask", danRen.parent.name);
            w.Run("click DanRenMode", "wait 0.5");
            // Clicking the lifted button returns it to its old parent and index, lifts the first
            // hero toggle and moves the text box to y 315.
            Assert.Equal((mainUI, index), (danRen.parent, danRen.GetSiblingIndex()));
            Assert.Equal("mask", w.Find("centaurWarrunner").transform.parent.name);
            Assert.Equal(315f, w.Find("bg").GetComponent<RectTransform>().anchoredPosition.y);
            w.Run("click bg", "wait 0.5");
            Assert.Contains("开始游戏", Text(w, "bg/Text"));
            Assert.Equal("mask", w.Find("StartGame").transform.parent.name);
            // The start step logs a mission begin, but the tutorial flag is saved only when start
            // is pressed.
            Assert.False((bool)Row("tutorial")["isStartGame"]);
            Assert.Contains("TalkingData: Mission.OnBegin 指引_开始游戏", w.Output);
            w.Run("click startBtn");
            Assert.True((bool)Row("tutorial")["isStartGame"]);
        }

        [Fact]
        public void Tutorial_is_not_shown_once_its_flag_is_saved()
        {
            using var first = new World("main");
            // With the flag saved, a relaunch on the same data creates no tutorial panel.
            Save("tutorial", "isStartGame", true);
            using var later = new World("main", first.DataPath);
            Assert.Null(later.Find("TutorialPanel(Clone)"));
        }

        [Fact]
        public void J18_Banner_tips_enter_shop_dialog_busy_indicator_and_big_and_mini_tips()
        {
            using var w = new World("main");
            // A refused free draw shows a red banner under Canvas that is gone after 2.1 seconds.
            w.Run("click LotteryBtn", "click freeBtn");
            Assert.Equal("免费抽奖次数不足", Text(w, "Canvas/BannerTips"));
            Assert.Equal(Color.red, w.Find("BannerTips").GetComponent<Text>().color);
            w.Run("wait 2.1");
            Assert.Null(w.Find("BannerTips"));
            w.Run("click onceBtn");
            Assert.Equal("宝石不足,是否前往商店购买?", Text(w, "Canvas/EnterShopDialog"));
            // Confirming the dialog opens the shop on its gem tab.
            w.Run("click EnterShopConfirmBtn", "wait 3");
            Assert.Equal((Golbal.ShopSHowState.Gem, "shop"), (Golbal.theShopShowState, Host.ActiveSceneName));

            w.Run("scene main", "wait 0.1", "click SignInBtn");
            // The server's answer may land in the click's own frame and hide it again; the indicator exists once shown.
            Assert.NotNull(w.Find("Canvas/LoadingIndicator"));
            // w.Until runs frames until the sign-in answer hides the indicator. A load error
            // afterwards shows a network tip and hides it as well.
            w.Until(() => !Active(w, "LoadingIndicator"));
            Assert.Contains("Tips: 网络无法响应!", w.Run("send LoadingManager LoadStart", "send LoadingManager LoadError"));
            Assert.False(Active(w, "LoadingIndicator"));

            // A second world on the hero scene. Help tips stay open at font size 32 until their
            // background is clicked, while ShowTips text uses size 80 and closes by itself within
            // 1.5 seconds.
            using var hero = new World("hero");
            hero.Run("click lifeHelp", "wait 2");
            Assert.Equal((true, 32), (Active(hero, "TipsPanel"), hero.Find("TipsText").GetComponent<Text>().fontSize));
            hero.Run("click TipsBG", "wait 0.4");
            Assert.False(Active(hero, "TipsPanel"));
            hero.Run("send TipsUI ShowTips big", "wait 0.5");
            Assert.Equal(("big", 80), (Text(hero, "TipsText"), hero.Find("TipsText").GetComponent<Text>().fontSize));
            hero.Run("wait 1");
            Assert.False(Active(hero, "TipsPanel"));
        }
    }
}
