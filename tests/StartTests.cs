// Tests of jobs J1, J3, J4, J5: start-up, start screen, intro story, scene change with the loading cover.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>
        /// Reads the alpha of the named object's Graphic colour. It fails if Find returns null or
        /// the object has no Graphic, so use it only on objects known to exist with a UI graphic.
        /// </summary>
        static float Alpha(World w, string obj) => w.Find(obj).GetComponent<Graphic>().color.a;

        [Fact]
        public void J1_StartUp_logs_channels_starts_analytics_then_loads_start()
        {
            using var w = new World("StartUp");
            // The scene is still StartUp after 0.5 s and is start after 1.1 s in total, so the
            // switch must fall between those two waits.
            w.Run("wait 0.5");
            Assert.Equal("StartUp", Host.ActiveSceneName);
            // Carriage returns are stripped so the two expected output lines match under either
            // line-ending style.
            Assert.Contains("默认\n默认\n", w.Output.Replace("\r", ""));
            Assert.Contains("TalkingData: OnStart", w.Output);
            Assert.Contains("TalkingData: SetAccount " + SystemInfo.deviceUniqueIdentifier, w.Output);
            Assert.Contains("TalkingData: SetAccountType " + SystemInfo.deviceUniqueIdentifier + " ANONYMOUS", w.Output);
            w.Run("wait 0.6");
            Assert.Equal("start", Host.ActiveSceneName);
        }

        [Fact]
        public void J3_Start_button_shows_story_first_then_main_on_later_launch()
        {
            using var first = new World("start");
            first.Run("wait 0.5");
            // StartText alpha is sampled 0.3 s apart. Any change shows it is animating, without
            // tying the test to a particular curve.
            float a = Alpha(first, "StartText");
            first.Run("wait 0.3");
            Assert.NotEqual(a, Alpha(first, "StartText"));
            Assert.True(AudioController.IsPlaying("mainBG"));
            first.Run("click StartBtn");
            Assert.True(first.Find("StoryPanel").activeSelf);
            first.Run("click Skip", "wait 3");
            Assert.Equal("main", Host.ActiveSceneName);

            // Reusing first.DataPath carries over the saved story flag, which is why StoryPanel
            // stays hidden on this launch.
            using var later = new World("start", first.DataPath);
            later.Run("click StartBtn");
            Assert.False(later.Find("StoryPanel").activeSelf);
            later.Run("wait 3");
            Assert.Equal("main", Host.ActiveSceneName);
        }

        [Fact]
        public void J4_Story_pages_fade_in_turn_then_marks_played_and_loads_main()
        {
            using var w = new World("start");
            w.Run("click StartBtn", "wait 2");
            // The third argument is a precision, so the alphas are compared after rounding to two
            // decimal places.
            Assert.Equal(1f, Alpha(w, "Story1"), 2);
            Assert.Equal(0f, Alpha(w, "Story2"), 2);
            w.Run("click StoryPanel", "wait 2");
            Assert.Equal(0f, Alpha(w, "Story1"), 2);
            Assert.Equal(1f, Alpha(w, "Story2"), 2);
            Assert.Equal(1f, Alpha(w, "Canvas/StoryUI/StoryPanel/Story2/Text"), 2);
            w.Run("click StoryPanel", "wait 2");
            Assert.Equal(1f, Alpha(w, "Story3"), 2);
            // The flag is still false on the last page. The click that leaves that page sets it,
            // before main loads.
            Assert.False((bool)DateBase.db.SelectKey<DateBase.Date>("dates", "story")["isPlay"]);
            w.Run("click StoryPanel");
            Assert.True((bool)DateBase.db.SelectKey<DateBase.Date>("dates", "story")["isPlay"]);
            w.Run("wait 3");
            Assert.Equal("main", Host.ActiveSceneName);
        }

        [Fact]
        public void J5_LoadScene_covers_loads_async_uncovers_and_removes_cover()
        {
            using var w = new World("start");
            w.Run("wait 0.1");
            // LoadSceneName updates immediately, though the active scene stays start until the
            // load finishes.
            Golbal.LoadScene("main");
            Assert.Equal("main", Golbal.LoadSceneName);
            w.Run("wait 0.8");
            var cover = w.Find("Loading(Clone)").GetComponent<Loading>();
            // At 0.8 s the halves sit at -547 and 547 while start is still active, so the cover
            // closes before the switch.
            Assert.Equal(-547f, cover.Left.anchoredPosition.x, 1);
            Assert.Equal(547f, cover.Right.anchoredPosition.x, 1);
            Assert.Equal("start", Host.ActiveSceneName);
            w.Run("wait 0.5");
            Assert.Equal("main", Host.ActiveSceneName);
            // The cover outlives the scene change, slides Left to -1600 within 0.6 s, and is gone
            // 0.6 s later.
            Assert.NotNull(w.Find("Loading(Clone)"));
            w.Run("wait 0.6");
            Assert.Equal(-1600f, cover.Left.anchoredPosition.x, 1);
            w.Run("wait 0.6");
            Assert.Null(w.Find("Loading(Clone)"));
        }
    }
}
