// Test of job J33: the community SDK test screen answers every menu and form in its info window.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class KTPlayTests
    {
        /// <summary>
        /// Joins the current contents of Host.GuiTextAreas with newlines, so a message is matched
        /// whichever text area shows it.
        /// </summary>
        static string Info() => string.Join("\n", Host.GuiTextAreas);

        // From the DataAPI screen: one form filled (field n = values[n]), committed, and back.
        static string[] Form(string menu, string commit, params string[] values) =>
            new[] { "gui " + menu }.Concat(values.Select((v, i) => $"field {i} {v}"))
                .Concat(new[] { "gui Commit " + commit, "wait 0.1", "gui Return" }).ToArray();

        [Fact]
        public void J33_KTPlayTest_menus_and_forms_answer_in_the_info_window()
        {
            using var w = new World("KTPlayTest");
            // One short wait is enough for the start-up callbacks: a 404 user-not-found error and
            // a count of three friend requests.
            w.Run("wait 0.1");
            Assert.Contains("OnKTPlayError::::   code:404    description:user not found", Info());
            Assert.Contains("friendRequestCount::::3", Info());

            w.Run("gui KTPlay", "gui Show", "wait 0.1");
            Assert.Contains("KTPlay status = DidAppear", Info());
            // DidDisappear is checked only after the four-second wait, by which time
            // KTPlay.IsShowing must be false.
            w.Run("gui Dismiss", "wait 4", "gui Return");
            Assert.Contains("KTPlay status = DidDisappear", Info());
            Assert.False(KTPlay.IsShowing());

            w.Run("gui DataAPI");
            // Form expands here to "gui [AccountManager]Login With Game User", "field 0 alice",
            // "gui Commit LoginWithGameUser", "wait 0.1", "gui Return". Alice logs in and reports
            // 120 on board b1.
            w.Run(Form("[AccountManager]Login With Game User", "LoginWithGameUser", "alice"));
            w.Run(Form("[Leaderboard]ReportScore", "ReportScore", "120", "b1", "t1"));
            // Bob logs in second and becomes user 10000002, while alice is 10000001. The nickname,
            // the score of 80 and the friend request are all made as bob.
            w.Run(Form("[AccountManager]Login With Game User", "LoginWithGameUser", "bob"));
            w.Run(Form("[AccountManager]Set Nick Name", "SetNickName", "Bobby"));
            w.Run(Form("[Leaderboard]ReportScore", "ReportScore", "80", "b1", "t2"));
            w.Run(Form("[FriendShip]Add Friend", "AddFriend", "10000001"));
            w.Run(Form("[FriendShip]FriendList", "FriendList"));
            w.Run(Form("[AccountManager]UserProfile", "UserProfile", "10000002"));
            string info = Info();
            Assert.Contains("KTPlayAccountEventLoginWhithGameUser:::   currentUser:10000002", info);
            Assert.Contains("KTPlayAccountEventSetNickName:::   currentUser:10000002  headerUrl:   nickname:Bobby", info);
            Assert.Contains("ReportScore:::: LeaderboardID:b1   Score:80   ScoreTag:t2", info);
            Assert.Contains("KTPlayFriendShipEventFriendList:::   currentUser:10000001  headerUrl:   nickname:alice", info);
            Assert.Contains("UserProfile(): success ! currentUser:10000002", info);

            // Only the first field of the global board is filled. Parsing then fails on the text
            // 'StartIndex' still left in another field, so no leaderboard event is raised.
            string refused = w.Run("gui [Leaderboard]GlobalLeaderboard", "field 0 b1", "gui Commit GameLeaderboard", "wait 0.1", "gui Return");
            Assert.Contains("[Exception] FormatException: The input string 'StartIndex'", refused);
            Assert.DoesNotContain("EventGlobalLeaderboard", Info());
            // With start 0 and count 10, each board returns both players (alice at 120, bob at
            // 80), so the total is 2 and bob ranks 2.
            w.Run(Form("[Leaderboard]FriendLeaderboard", "FriendLeaderboard", "b1", "0", "10"));
            w.Run(Form("[Leaderboard]GlobalLeaderboard", "GameLeaderboard", "b1", "0", "10"));
            // Start 1 with count 1 picks only the second entry, which is bob's row at rank 2.
            w.Run(Form("[Leaderboard]lastFriendLeaderboard", "LastFriendLeaderboard", "b1", "1", "1"));
            w.Run(Form("[Leaderboard]lastGlobalLeaderboard", "LastGameLeaderboard", "b1", "0", "10"));
            info = Info();
            foreach (string board in new[] { "Friends", "Global", "LastFriends", "LastGlobal" })
                Assert.Contains($"KTPlayLeaderboardEvent{board}Leaderboard::::  total:2", info);
            Assert.Contains("myRank:2 myScore:80", info);
            Assert.Contains("KTPlayLeaderboardEventLastFriendsLeaderboard:::   currentUser:10000002  headerUrl:   nickname:Bobby   gender:0   score:80  rank:2", info);

            // SetNotificationEnabled is committed twice: first with the field as it opens, giving
            // enabled, then with 0, giving disabled. The other screens are driven by their own
            // button labels, which differ from their menu labels.
            string log = w.Run("gui SetNotificationEnabled", "gui Commit SetNotificationEnabled", "field 0 0", "gui Commit SetNotificationEnabled",
                "gui Return", "gui Return", "gui Interstital Notice", "field 0 p1", "gui Interstitial Notice", "gui Return",
                "gui Group Chat", "field 0 g1", "gui GroupChat", "gui Return", "gui KTTagging", "gui OnStageStart", "field 0 3", "gui Commit StageStart", "wait 0.1");
            Assert.Contains("KTPlay: notifications enabled", log);
            Assert.Contains("KTPlay: notifications disabled", log);
            Assert.Contains("KTPlay: interstitial notification p1", log);
            Assert.Contains("KTPlay: group chat g1", log);
            Assert.Contains("KTPlay: tagging stage start 3", log);
            // The stage-start commit must also show in the info window, not only in the log.
            Assert.Contains("onMenuStageStart is TRUE", Info());
        }
    }
}
