// Tests of jobs J12, J13, J14, J15, J16, J34: sign-in, account, rename, leaderboard, promotion, region (backend stand-in).
using System;
using System.IO;
using System.Linq;
using LeanCloud;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class OnlineTests
    {
        /// <summary>
        /// Single quotes stand for double quotes, which Main swaps in before loading. SHOW sits
        /// unquoted, so the id PromoJson puts there becomes a JSON number. FILE becomes the
        /// picture's file URI.
        /// </summary>
        const string Promo = "{'MoreGames':[{'objectId':'563c800060b2f42a3199827e','showId':SHOW,'openUrl':'https://example.com/g','showText':'New!',"
            + "'picture':{'__type':'File','name':'p.png','url':'FILE'}}]}";

        /// <summary>
        /// Reads the stored row of the "dates" table on every call, so assertions see what the game
        /// has saved by then rather than a cached copy.
        /// </summary>
        static DateBase.Date Row(string key) => DateBase.db.SelectKey<DateBase.Date>("dates", key);

        /// <summary>
        /// Read, change one field, write back. The row must already exist, because Row's result is
        /// indexed directly.
        /// </summary>
        static void Put(string key, string field, object value)
        {
            DateBase.Date r = Row(key);
            r[field] = value;
            DateBase.db.Update<DateBase.Date>("dates", r);
        }

        /// <summary>
        /// obj may be a path such as "UserSelf/name"; the found object must carry a Text component.
        /// </summary>
        static string Text(World w, string obj) => w.Find(obj).GetComponent<Text>().text;

        /// <summary>
        /// One _User record, with the name used both as username and as playerName. Only
        /// scoreGolbal and scoreJuggernaut vary; the other two scores are 0. Values are spliced in
        /// raw, so a name holding a quote would break the JSON.
        /// </summary>
        static string User(string name, int golbal, int juggernaut = 0, string password = "p") =>
            $"{{'username':'{name}','password':'{password}','playerName':'{name}','scoreGolbal':{golbal},'scoreJuggernaut':{juggernaut},'scoreCentaurWarrunner':0,'scoreOmniKnight':0}}";

        /// <summary>
        /// Wraps the records in the _User list; with no arguments it gives an empty list.
        /// </summary>
        static string Users(params string[] users) => "{'_User':[" + string.Join(",", users) + "]}";

        // A launch at main with the backend holding json (null: as the data folder kept it); register: sign up as "Me" from the register panel.
        static World Main(string json, bool register = true, string data = null)
        {
            // data picks the data folder, so a later launch can reuse the folder an earlier one
            // wrote.
            var w = new World("start", data);
            // With json null the backend is left holding whatever it already has.
            if (json != null)
            {
                // The seed is written inside the world's data folder and loaded from there. The
                // quote swap turns the single-quoted literals into valid JSON.
                string file = Path.Combine(w.DataPath, "seed.json");
                File.WriteAllText(file, json.Replace('\'', '"'));
                AVServer.Load(file);
            }
            // Waiting for the sign-in line means the launch's login attempt has reported before
            // the test goes on.
            w.Run("scene main");
            w.Until(() => w.Output.Contains("登录"));
            if (register)
            {
                // Registration is done once CurrentUser is set, not when the click returns.
                w.Run("set PlayerNameText Me", "click RegisterPanel/submitBtn");
                w.Until(() => AVUser.CurrentUser != null);
            }
            return w;
        }

        /// <summary>
        /// Blocks on the query. Single throws unless exactly one backend user has that username.
        /// </summary>
        static AVUser Server(string name) => AVUser.Query.WhereEqualTo("username", name).FindAsync().Result.Single();

        [Fact]
        public void J13_Credentials_made_once_failed_login_registers_with_name_checks_later_launch_logs_in()
        {
            string name, password;
            // An empty backend ("{}") makes the first login fail, which opens the register panel.
            using (var w = Main("{}", register: false))
            {
                // The credentials are made and stored locally before any registration. The
                // username is the device id and the password is 44 characters long.
                DateBase.Date user = Row("user");
                name = (string)user["username"];
                password = (string)user["password"];
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, name);
                Assert.Equal(44, password.Length);
                Assert.Contains("登录失败!进行用户注册.", w.Output);
                // A localScale.x of 1 means the panel's opening animation has finished.
                w.Until(() => w.Find("RegisterPanel").transform.localScale.x == 1f);
                Assert.Contains("Tips: 请输入名称!", w.Run("click RegisterPanel/submitBtn"));
                // A name containing a blocked word gets its own tip and is not saved.
                Assert.Contains("Tips: 请去除敏感关键字!", w.Run("set PlayerNameText 草莓", "click RegisterPanel/submitBtn"));
                w.Run("set PlayerNameText Me", "click RegisterPanel/submitBtn");
                w.Until(() => w.Output.Contains("注册成功!"));
                AVUser me = Server(name);
                Assert.Equal("Me", me.Get<string>("playerName"));
                // A new account starts with all four scores at 0.
                Assert.All(new[] { "scoreGolbal", "scoreJuggernaut", "scoreCentaurWarrunner", "scoreOmniKnight" }, s => Assert.Equal(0, me.Get<int>(s)));
                // The panel shrinks to scale 0 within half a second of a successful registration.
                w.Run("wait 0.5");
                Assert.Equal(0f, w.Find("RegisterPanel").transform.localScale.x);
                // The next launch starts signed in and logs in to the kept backend.
                using var later = new World("start", w.DataPath);
                Assert.Equal("Me", AVUser.CurrentUser.Get<string>("playerName"));
                later.Run("scene main");
                later.Until(() => later.Output.Contains("登录成功!"));
                // The stored password is the same one as before: credentials are made once, not
                // per launch.
                Assert.Equal(password, (string)Row("user")["password"]);
                later.Run("wait 0.5");
                Assert.Equal(0f, later.Find("RegisterPanel").transform.localScale.x);
                Assert.Equal(name, AVUser.CurrentUser.Username);
            }
        }

        [Fact]
        public void J14_Rename_refuses_empty_saves_online_and_shows_on_own_row()
        {
            using var w = Main("{}");
            // The wait lets the rename panel open before its submit button is clicked.
            w.Run("click RenameBtn", "wait 0.5");
            Assert.Contains("Tips: 请输入名称!", w.Run("click RenamePanel/submitBtn"));
            w.Run("set UserNewName Neo", "click RenamePanel/submitBtn");
            // The new name must reach the own row in the UI and the backend record (next line).
            w.Until(() => Text(w, "UserSelf/name") == "Neo");
            Assert.Equal("Neo", Server(SystemInfo.deviceUniqueIdentifier).Get<string>("playerName"));
            w.Run("wait 0.5");
            Assert.Equal(Vector3.zero, w.Find("RenamePanel").transform.localScale);
        }

        [Fact]
        public void J15_Leaderboard_lists_top_30_and_own_rank_per_score_and_refuses_offline()
        {
            // 101 players above: more than one page of the service's query results.
            using var w = Main(Users(Enumerable.Range(1, 101).Select(i => User("u" + i, i, 200 - i)).ToArray()));
            w.Run("click LeaderboardBtn");
            Assert.True(w.Find("LeaderboardPanel").activeSelf);
            // The board is filled once the own rank is set and the loading indicator is off.
            w.Until(() => Text(w, "UserSelf/rank") != "" && !w.Find("LoadingIndicator").activeSelf);
            Assert.Equal(("u101", "101"), (Text(w, "user1/name"), Text(w, "user1/score")));
            // Row 30 is the 30th best of 101 players: 101 − 29 = 72, so u72.
            Assert.Equal(("u72", "72"), (Text(w, "user30/name"), Text(w, "user30/score")));
            // Me has 0, below all 101 seeded players, so its rank is 101 + 1 = 102.
            Assert.Equal(("Me", "0", "102"), (Text(w, "UserSelf/name"), Text(w, "UserSelf/score"), Text(w, "UserSelf/rank")));
            w.Run("click scoreJuggernaut");
            w.Until(() => Text(w, "user1/name") == "u1");
            Assert.Equal("199", Text(w, "user1/score"));

            w.Run("click LeaderboardPanel/closeBtn");
            // The panel is closed first so that activeSelf reflects whether the offline click
            // opened it again.
            Host.InternetReachability = NetworkReachability.NotReachable;
            Assert.Contains("Tips: 网络无法响应!", w.Run("click LeaderboardBtn"));
            Assert.False(w.Find("LeaderboardPanel").activeSelf);
        }

        [Fact]
        public void J15_Game_over_reports_best_distances_to_the_leaderboard()
        {
            using var w = Main(Users(User("a", 700)));
            // The first run sets the best at 800. The second, at 300, must leave both backend
            // scores at 800.
            foreach (int meters in new[] { 800, 300 })
            {
                w.Run("scene levelEndLess", "wait 0.5");
                // The distance is set directly before GameOver, which reads it.
                Golbal.MeterTotal = meters;
                w.Run("send LevelEndlessManager GameOver");
                // The saves land on worker threads; a lower run reports nothing (the client's copy would change at once).
                AVUser me = AVUser.CurrentUser;
                // 800 lands in both scoreGolbal and scoreCentaurWarrunner. scoreJuggernaut stays 0
                // (next line).
                w.Until(() => Server(me.Username) is var s && s.Get<int>("scoreGolbal") == 800 && s.Get<int>("scoreCentaurWarrunner") == 800);
                Assert.Equal((800, 800, 0), (me.Get<int>("scoreGolbal"), me.Get<int>("scoreCentaurWarrunner"), me.Get<int>("scoreJuggernaut")));
            }
            w.Run("scene main");
            w.Until(() => w.Output.Contains("登录成功!"));
            w.Run("click LeaderboardBtn");
            // Me at 800 ranks first, above a's 700.
            w.Until(() => Text(w, "UserSelf/rank") == "1" && Text(w, "user1/name") == "Me");
            Assert.Equal("800", Text(w, "user1/score"));

            // Offline, a later launch's run fails to report but keeps its own best.
            using var offline = new World("levelEndLess", w.DataPath);
            Host.InternetReachability = NetworkReachability.NotReachable;
            offline.Run("scene levelEndLess", "wait 0.5");
            Golbal.MeterTotal = 900;
            offline.Run("send LevelEndlessManager GameOver");
            offline.Until(() => offline.Output.Contains("更新分数失败!"));
            // The local best rises from 800 to 900 even though the backend report failed.
            Assert.Equal(900, (int)Row("score")["highestScore"]);
        }

        // Rank = players strictly above + place among the tied ones, the earlier updated first.
        [Fact]
        public void Own_rank_counts_those_above_plus_place_among_ties()
        {
            // Me starts at 0, tied with d. d was updated earlier, so Me places after it: 3 above +
            // place 2 among ties = rank 5.
            using var w = Main(Users(User("a", 900), User("b", 500), User("c", 500), User("d", 0)));
            w.Run("click LeaderboardBtn");
            w.Until(() => Text(w, "UserSelf/rank") == "5" && Text(w, "user5/name") == "Me");

            // Reports 500 for Me directly, without playing a run.
            new GameObject("r").AddComponent<ReportLeaderboardScore>().UpdateUserScore("scoreGolbal", 500);
            w.Until(() => w.Output.Contains("更新分数成功!"));
            // Saving b after Me's report makes b's update the latest among the players at 500.
            AVUser b = Server("b");
            b["playerName"] = "b2";
            b.SaveAsync().Wait();
            w.Run("click scoreGolbal");
            // At 500, c (seeded), then Me, then b (saved last) share the tie, with a alone above.
            // Rank = 1 + place 2 = 3.
            w.Until(() => Text(w, "UserSelf/rank") == "3" && Text(w, "user4/name") == "Me");
        }

        [Fact]
        public void J12_Sign_in_grants_the_seven_rewards_in_turn_once_a_day()
        {
            // Sign-in works without an account, so registration is skipped.
            using var w = Main("{}", register: false);
            string[] tips = { "获得1888金币!", "获得免费抽奖3次!", "获得2888金币!", "获得20宝石!", "获得3888金币!", "获得免费抽奖5次!", "获得50宝石!" };
            for (int day = 0; day < 7; day++)
            {
                // From the second day on, the last sign-in is moved back a day so the next reward
                // is due.
                if (day > 0) Put("signIn", "lastTime", DateTime.Now.AddDays(-1));
                w.Run("click SignInBtn");
                w.Until(() => w.Find("GetRewardBtn").activeSelf);
                Assert.Contains("Tips: " + tips[day], w.Run("click GetRewardBtn"));
                Assert.False(w.Find("GetRewardBtn").activeSelf);
                // The toggle of the day just claimed is switched on.
                Assert.True(w.Find("day" + (day + 1)).GetComponent<Toggle>().isOn);
                w.Run("click SigninPanel/closeBtn");
            }
            DateBase.Date common = Row("common"), signIn = Row("signIn");
            // Gold 1888 + 2888 + 3888 = 8664, gems 20 + 50 = 70, free draws 3 + 5 = 8 (stored as
            // "key"), and onDay reaches 7.
            Assert.Equal((8664, 70, 8, 7), ((int)common["gold"], (int)common["gem"], (int)common["key"], (int)signIn["onDay"]));
            Assert.True(DateTime.Now - (DateTime)signIn["lastTime"] < TimeSpan.FromMinutes(1));
            Assert.Equal("8664", Text(w, "GoldText"));

            w.Run("click SignInBtn");
            // A second opening on the same day logs a gap of 0 days.
            w.Until(() => w.Output.Contains("距上次签到已过天数:0"));
            w.Run("wait 0.5");
            // No reward button is offered, while the panel itself stays open.
            Assert.False(w.Find("GetRewardBtn").activeSelf);
            Assert.Equal(Vector3.one, w.Find("SigninPanel").transform.localScale);
        }

        [Theory]
        [InlineData(0, 0, 3, false, 3)]   // earlier the same day: no reward
        [InlineData(0, -1, 3, true, 3)]   // late yesterday evening, less than a day ago: the next day's reward
        [InlineData(2, 0, 3, true, 0)]    // a longer gap: the week starts again
        [InlineData(1, 0, 7, true, 0)]    // after day 7: the week starts again
        public void Sign_in_day_arithmetic(int daysAgo, int minutes, int onDay, bool reward, int onDayAfter)
        {
            using var w = Main("{}", register: false);
            // lastTime is midnight minus daysAgo, plus the given minutes. For (0, −1) that is
            // 23:59 yesterday: under a day ago, yet a day earlier by the calendar.
            Put("signIn", "lastTime", DateTime.Today.AddDays(-daysAgo).AddMinutes(minutes));
            Put("signIn", "onDay", onDay);
            w.Run("click SignInBtn");
            // The wait on the days-gap line makes sure the day check has run before the button and
            // row are read.
            w.Until(() => w.Output.Contains("签到已过天数"));
            w.Run("wait 0.1");
            Assert.Equal(reward, w.Find("GetRewardBtn").activeSelf);
            // onDay is read without claiming, so it only shows a reset to 0, not a step forward.
            Assert.Equal(onDayAfter, (int)Row("signIn")["onDay"]);
        }

        // The "MoreGames" record with showId and its picture, a 3x2 PNG file.
        static string PromoJson(int showId)
        {
            // A fixed name in the temp folder, rewritten on every call.
            string png = Path.Combine(Path.GetTempPath(), "online-tests-promo.png");
            File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAD0lEQVR4nGNgYPgPQzAWADXeBfvilmCeAAAAAElFTkSuQmCC"));
            // The picture URL becomes a file URI, so the client loads the PNG from disk.
            return Promo.Replace("SHOW", showId.ToString()).Replace("FILE", new Uri(png).AbsoluteUri);
        }

        [Fact]
        public void J16_Newer_promotion_shows_once_with_picture_opens_url_and_stores_id()
        {
            // A fresh data folder has no stored id yet, so server id 1 counts as newer and the
            // panel shows.
            using var w = Main(PromoJson(1), register: false);
            w.Until(() => w.Find("MoreGamePanel").activeSelf);
            w.Run("wait 0.1");
            // The picture is loaded once its texture reports the PNG's 3x2 size.
            Assert.Contains("texture=3x2", w.Run("show Picture"));
            Assert.Equal("New!", Text(w, "ContentText"));
            // Showing the panel stores the id 1.
            Assert.Equal(1, (int)Row("moreGames")["showId"]);
            // Clicking the picture opens the record's URL and closes the panel.
            Assert.Contains("[OpenURL] https://example.com/g", w.Run("click Picture"));
            Assert.False(w.Find("MoreGamePanel").activeSelf);
            // The message must be handled without an exception being logged.
            Assert.DoesNotContain("[Exception]", w.Run("send MainUI MoreGames")); // the SDK's page (native, logs on its own)

            // Same data folder: the stored 1 equals the server's 1, so no panel appears within the
            // one-second wait.
            using var later = Main(PromoJson(1), register: false, data: w.DataPath);
            later.Run("wait 1");
            Assert.False(later.Find("MoreGamePanel").activeSelf);
        }

        // The stored id moves up by one per showing; opening the URL stores the server's id.
        [Fact]
        public void Promotion_id_bumps_by_one_per_showing_until_opened()
        {
            // One data folder is shared by all three launches, so the stored id carries over.
            string data = Directory.CreateTempSubdirectory("online-test-").FullName;
            // Server id 3. The first launch shows the panel and stores 1; the second shows it and
            // stores 2, then the click stores 3; the third finds 3 stored and shows nothing.
            foreach (var (shown, stored, open) in new[] { (true, 1, false), (true, 2, true), (false, 3, false) })
            {
                using var w = Main(PromoJson(3), register: false, data: data);
                if (shown) w.Until(() => w.Find("MoreGamePanel").activeSelf);
                else w.Run("wait 1");
                Assert.Equal(shown, w.Find("MoreGamePanel").activeSelf);
                if (open) w.Run("click Picture");
                Assert.Equal(open ? 3 : stored, (int)Row("moreGames")["showId"]);
            }
            // Removed only after the loop, since every launch reads the stored id from this
            // folder.
            Directory.Delete(data, true);
        }

        [Theory]
        [InlineData(SystemLanguage.ChineseSimplified, AVClient.AVRegion.CN, "YOUR_CN_APPLICATION_ID")]
        [InlineData(SystemLanguage.English, AVClient.AVRegion.US, "YOUR_US_APPLICATION_ID")]
        public void J34_Backend_region_follows_system_language(SystemLanguage language, AVClient.AVRegion region, string app)
        {
            using var w = new World("start");
            // The language is set before StartUp loads, which is when the backend is initialized
            // and the app and region are logged.
            Host.Language = language;
            Assert.Contains("LeanCloud: initialized app " + app + " (region " + region + ")", w.Run("scene StartUp"));
            Assert.Equal(region, AVClient.Region);
        }
    }
}
