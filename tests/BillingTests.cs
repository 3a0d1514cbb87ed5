// Tests of jobs J2, J10, J32: the save store across launches, the starter gift and the billing SDK.
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BillingTests
    {

        /// <summary>
        /// Reads one row of the "dates" table by its id. SelectKey returns a new copy of the stored
        /// row, so an edit is kept only after it is passed to DateBase.db.Update.
        /// </summary>
        static DateBase.Date Row(string id) => DateBase.db.SelectKey<DateBase.Date>("dates", id);

        /// <summary>
        /// Unboxes the column straight to int, so a value stored as long or float throws
        /// InvalidCastException instead of converting.
        /// </summary>
        static int Common(string key) => (int)Row("common")[key];

        [Fact]
        public void J2_Store_keeps_typed_values_across_launches_and_seeds_once()
        {
            // This DateTime has an unspecified kind. The store writes it with the "o" format and
            // reads it back with RoundtripKind, so the later equality check sees the same ticks
            // and kind.
            var when = new DateTime(2024, 5, 6, 7, 8, 9);
            using var first = new World("StartUp");
            // A fresh data folder has no stored version, so the first launch reports 0 and
            // upgrades to 1. The rows read below exist after that upgrade.
            Assert.Contains("当前数据库版本为:0", first.Output);
            Assert.Contains("更新数据库版本为:1", first.Output);
            DateBase.Date common = Row("common");
            common["gold"] = 55;
            common["music"] = 0.25f;
            common["when"] = when;
            DateBase.db.Update("dates", common);
            DateBase.Date user = Row("user");
            user["username"] = "bob";
            DateBase.db.Update("dates", user);
            DateBase.Date story = Row("story");
            story["isPlay"] = true;
            DateBase.db.Update("dates", story);

            // Passing first.DataPath makes the second launch open the same store file, as a
            // restart would. It must find version 1 and must not upgrade again.
            using var second = new World("StartUp", first.DataPath);
            Assert.Contains("当前数据库版本为:1", second.Output);
            Assert.DoesNotContain("更新数据库版本为", second.Output);
            // Each value must come back with its own CLR type, not just an equal value. int,
            // float, DateTime, string and bool are exactly the tags the store encodes.
            Assert.Equal(55, Assert.IsType<int>(Row("common")["gold"]));
            Assert.Equal(0.25f, Assert.IsType<float>(Row("common")["music"]));
            Assert.Equal(when, Assert.IsType<DateTime>(Row("common")["when"]));
            Assert.Equal("bob", Assert.IsType<string>(Row("user")["username"]));
            Assert.True(Assert.IsType<bool>(Row("story")["isPlay"]));
            // The version column itself is stored as a float.
            Assert.Equal(1f, Assert.IsType<float>(Row("version")["value"]));
        }

        [Fact]
        public void J10_Starter_gift_unpaid_is_refused_paid_grants_once_and_hides_button()
        {
            using var w = new World("main");
            w.Run("click GiftBtn", "wait 0.3");
            Assert.Equal(Vector3.one, w.Find("Gift01Panel").transform.localScale);
            // Without Paid the purchase fails: it shows a refusal tip, records pay id "6", grants
            // no gold and leaves the gift button visible.
            string unpaid = w.Run("click Gift01Panel/buyBtn", "wait 0.1");
            Assert.Contains("Tips: 购买失败!", unpaid);
            Assert.Equal("6", Golbal.PayID);
            Assert.Equal(0, Common("gold"));
            Assert.True(w.Find("GiftBtn").activeSelf);

            // After w.Paid, half a second of frames is enough for the gift to grant 1888 gold, 8
            // gems, 3 keys and three items. The shown gold text must match the store.
            w.Paid();
            w.Run("wait 0.5");
            Assert.Equal(1888, Common("gold"));
            Assert.Equal(8, Common("gem"));
            Assert.Equal(3, Common("key"));
            Assert.True((bool)Row("skill_luoshi")["isHave"] && (bool)Row("skill_cili")["isHave"] && (bool)Row("courier_owl")["isHave"]);
            Assert.Equal("1888", w.Find("GoldText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.False(w.Find("GiftBtn").activeSelf);
            Assert.Equal(Vector3.zero, w.Find("Gift01Panel").transform.localScale);

            // A relaunch on the same data keeps the button hidden, so the one-time grant is
            // remembered in the store and not only in memory.
            using var later = new World("main", w.DataPath);
            Assert.False(later.Find("GiftBtn").activeSelf);
        }

        [Fact]
        public void J32_Test_scene_buy_is_unpaid_more_games_returns_exit_ends_player()
        {
            using var w = new World("Test");
            // In the Test scene the SDK answers with result "1", which the game treats as a
            // failure: a refusal banner appears and no gems are added.
            string buy = w.Run("click BuyBtn", "wait 0.1");
            Assert.Contains("开始购买。。", buy);
            Assert.Contains("------------PayResult={\"result\":\"1\",\"customParams\":\"\"}", buy);
            Assert.Contains("Tips: 购买失败!", buy);
            Assert.NotNull(w.Find("Canvas/BannerTips"));
            Assert.Equal(0, Common("gem"));

            // MoreGames must run without logging an exception or requesting quit. Only ExitBtn
            // ends the analytics session and asks the host to quit.
            Assert.DoesNotContain("[Exception]", w.Run("send YiJieSDKManager MoreGames"));
            Assert.False(Host.QuitRequested);
            string exit = w.Run("click ExitBtn");
            Assert.Contains("TalkingData: OnEnd", exit);
            Assert.True(Host.QuitRequested);
        }
    }
}
