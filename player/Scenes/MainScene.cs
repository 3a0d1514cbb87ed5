// Stand-in for the main scene file: the main menu and its panels, with the inspector wiring the scripts rely on.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("main")]
    static class MainScene
    {
        /// <summary>
        /// Build runs top to bottom, and order matters in places. DateBase, EscapeController and
        /// MainManager get no parent, unlike the UI scripts that take canvas. Rename needs the
        /// leaderboard's UserSelf row, so it comes after LeaderboardUI. The tutorial controller
        /// comes last because it reads transforms made earlier.
        /// </summary>
        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            RectTransform canvas = Canvas();
            Add<MainManager>("MainManager");

            // Buttons and panels that MainUI reads are stored in its fields. Buttons wired only
            // through OnClick are not stored. The handler names are plain strings, so renaming a
            // MainUI method is not caught when this compiles.
            MainUI ui = Add<MainUI>("MainUI", canvas);
            ui.KTPlayeOpenBtn = Button("KTPlayOpenBtn", ui);
            ui.RedemptionBtn = Button("RedemptionBtn", ui);
            ui.MoreGamesBtn = Button("MoreGamesBtn", ui);
            ui.AboutBtn = Button("AboutBtn", ui);
            // The single-player button is kept in danRen because TutorialMainController takes its
            // transform at the end of Build.
            Button danRen = OnClick(Button("DanRenMode", ui), ui, "OpenDanRenMode");
            OnClick(Button("SetupBtn", ui), ui, "OpenSetupPanel");
            OnClick(Button("LeaderboardBtn", ui), ui, "OpenLeaderboard");
            // The button name is the key with its first letter capitalised: "hero" gives "HeroBtn"
            // and "achievement" gives "AchievementBtn". The lowercase key is what LoadScene
            // receives, like the "shop" and "skill" keys that ShopScene and SkillScene are
            // registered under.
            foreach (string screen in new[] { "hero", "skill", "courier", "achievement", "shop", "monster" })
                OnClick(Button(char.ToUpper(screen[0]) + screen.Substring(1) + "Btn", ui), ui, "LoadScene", screen);

            // All three hero toggles get the ToggleGroup on this panel, so only one hero can be on
            // at a time.
            RectTransform heroes = ui.DanRenModeHeroListPanel = Rect("DanRenModeHeroListPanel", ui);
            var group = Add<ToggleGroup>(heroes.gameObject);
            ui.JuggernautDanRenToggle = Toggle("juggernaut", heroes, group);
            ui.CentaurWarrunnerDanRenToggle = Toggle("centaurWarrunner", heroes, group);
            ui.OmniKightDanRenToggle = Toggle("omniKnight", heroes, group);
            // The "lock" images are added only once all three toggles exist, one child under each
            // toggle.
            foreach (Toggle t in new[] { ui.JuggernautDanRenToggle, ui.CentaurWarrunnerDanRenToggle, ui.OmniKightDanRenToggle })
                Image("lock", t);
            // The StartGame holder is kept in a local so the tutorial controller can point at it
            // as well as at its buttons.
            RectTransform startGame = Rect("StartGame", heroes);
            ui.StartGameBtn = OnClick(Button("startBtn", startGame), ui, "StartGame");
            // The unlock button calls LoadScene with the same "hero" key that HeroBtn uses.
            ui.UnlockHeroBtn = OnClick(Button("unlockBtn", startGame), ui, "LoadScene", "hero");
            // Many panels have a child called "closeBtn". They differ only by parent, so any
            // lookup by name has to start from the right panel.
            OnClick(Button("closeBtn", heroes), ui, "CloseDanRenMode");

            // JieLiModeHeroListPanel gets a field but no children or listeners here.
            ui.JieLiModeHeroListPanel = Rect("JieLiModeHeroListPanel", ui);
            ui.AboutPanel = Rect("AboutPanel", ui);
            OnClick(Button("closeBtn", ui.AboutPanel), ui, "CloseAboutPanel");
            ui.QuitPanel = Rect("QuitPanel", ui);
            OnClick(Button("quitBtn", ui.QuitPanel), ui, "QuitGame");
            OnClick(Button("cancelBtn", ui.QuitPanel), ui, "CloseQuitPanel");

            ui.SetupPanel = Rect("SetupPanel", ui);
            OnClick(Button("closeBtn", ui.SetupPanel), ui, "CloseSetupPanel");
            // SoundSetup sits on the SetupPanel object itself, and its sliders are children of
            // that panel. Both listeners drop the value v and call parameterless handlers, so the
            // new level only reaches SoundSetup through the slider fields set here.
            SoundSetup sound = Add<SoundSetup>(ui.SetupPanel.gameObject);
            sound.MusicSlider = Ui<Slider>("MusicSlider", ui.SetupPanel);
            sound.MusicSlider.onValueChanged.AddListener(v => sound.OnMusicChanged());
            sound.SFXSlider = Ui<Slider>("SFXSlider", ui.SetupPanel);
            sound.SFXSlider.onValueChanged.AddListener(v => sound.OnSoundChanged());

            MoneyUI money = Add<MoneyUI>("MoneyUI", canvas);
            // Only the gold and gem texts are given a starting string, "0". Other Text calls in
            // this scene pass no third argument.
            money.GoldText = Text("GoldText", money, "0");
            money.GemText = Text("GemText", money, "0");
            money.AddGoldBtn = Button("AddGoldBtn", money);
            money.AddGemBtn = Button("AddGemBtn", money);

            GiftUI gift = Add<GiftUI>("GiftUI", canvas);
            gift.GiftBtn = OnClick(Button("GiftBtn", gift), gift, "OpenGift01Panel");
            gift.Gift01Panel = Rect("Gift01Panel", gift);
            // The gift particle system is a child of Gift01Panel, so it is active only while that
            // panel is active.
            gift.Effect_gift01 = Add<ParticleSystem>("effect_gift01", gift.Gift01Panel);
            OnClick(Button("buyBtn", gift.Gift01Panel), gift, "BuyGift", "6");
            OnClick(Button("closeBtn", gift.Gift01Panel), gift, "CloseGift01Panel");

            LotteryUI lottery = Add<LotteryUI>("LotteryUI", canvas);
            OnClick(Button("LotteryBtn", lottery), lottery, "OpenLotteryPanel");
            RectTransform lp = lottery.LotteryPanel = Rect("LotteryPanel", lottery);
            lottery.FreeTimesText = Text("FreeTimesText", lp);
            lottery.TreasureTrans = Rect("Treasure", lp);
            lottery.effect_treasure = Add<ParticleSystem>("effect_treasure", lp);
            OnClick(Button("freeBtn", lp), lottery, "DrawLotteryFree");
            OnClick(Button("onceBtn", lp), lottery, "DrawLotteryOnce");
            OnClick(Button("tenBtn", lp), lottery, "DrawLotteryTen");
            OnClick(Button("listBtn", lp), lottery, "OpenRandomItemList");
            OnClick(Button("closeBtn", lp), lottery, "CloseLotteryPanel");
            lottery.RandomItemList = Rect("RandomItemList", lp);
            OnClick(Button("closeBtn", lottery.RandomItemList), lottery, "CloseRandomItemList");
            // Only RewardObj's GameObject is stored. Its ten images are named reward0 to reward9
            // and each gets a "Text" child. These names count from zero, unlike day1 and user1
            // below.
            lottery.RewardObj = Rect("RewardObj", lp).gameObject;
            OnClick(Button("closeBtn", lottery.RewardObj), lottery, "CloseRewardWindow");
            lottery.RewardImageArry = new Image[10];
            for (int i = 0; i < 10; i++)
            {
                lottery.RewardImageArry[i] = Image("reward" + i, lottery.RewardObj);
                Text("Text", lottery.RewardImageArry[i]);
            }

            SignInUI signIn = Add<SignInUI>("SignInUI", canvas);
            OnClick(Button("SignInBtn", signIn), signIn, "InitSignInPanel");
            signIn.SigninPanel = Rect("SigninPanel", signIn);
            signIn.GetRewardBtn = OnClick(Button("GetRewardBtn", signIn.SigninPanel), signIn, "GetSignInReward");
            OnClick(Button("closeBtn", signIn.SigninPanel), signIn, "CloseSignInPanel");
            // The seven toggles are day1 to day7, so DayArryToggle[0] is day1 and DayArryToggle[6]
            // is day7.
            signIn.DayArryToggle = new Toggle[7];
            for (int i = 0; i < 7; i++) signIn.DayArryToggle[i] = Toggle("day" + (i + 1), signIn.SigninPanel);

            LeaderboardUI board = Add<LeaderboardUI>("LeaderboardUI", canvas);
            board.LeaderboardPanel = Rect("LeaderboardPanel", board);
            OnClick(Button("closeBtn", board.LeaderboardPanel), board, "CloseLeaderboardPanel");
            // Each score button passes its own name as the argument, so "scoreJuggernaut"
            // refreshes by the key "scoreJuggernaut". The spelling of each string is shared by the
            // button name and the handler argument.
            foreach (string score in new[] { "scoreGolbal", "scoreJuggernaut", "scoreCentaurWarrunner", "scoreOmniKnight" })
                OnClick(Button(score, board.LeaderboardPanel), board, "RefreshLeaderboardWithScoreName", score);
            // There are thirty rows, user1 to user30, and UserArry[0] is user1. Each row comes
            // from Row with "name" and "score" texts. UserSelf is one more row that also gets a
            // "rank" text.
            board.UserArry = new Transform[30];
            for (int i = 0; i < 30; i++) board.UserArry[i] = Row("user" + (i + 1), board.LeaderboardPanel);
            board.UserSelf = Row("UserSelf", board.LeaderboardPanel);
            Text("rank", board.UserSelf);

            // UserManager and Rename each have their own SubmitPlayerName handler, each wired to
            // the submit button on its own panel.
            UserManager user = Add<UserManager>("UserManager", canvas);
            user.RegisterPanel = Rect("RegisterPanel", user);
            user.PlayerNameText = Text("PlayerNameText", user.RegisterPanel);
            OnClick(Button("submitBtn", user.RegisterPanel), user, "SubmitPlayerName");

            Rename rename = Add<Rename>("Rename", canvas);
            // The rename button is placed inside the leaderboard's UserSelf row, but it calls
            // OpenRenamePanel on the Rename component.
            OnClick(Button("RenameBtn", board.UserSelf), rename, "OpenRenamePanel");
            rename.RenamePanel = Rect("RenamePanel", rename);
            rename.UserNewName = Text("UserNewName", rename.RenamePanel);
            OnClick(Button("submitBtn", rename.RenamePanel), rename, "SubmitPlayerName");
            OnClick(Button("closeBtn", rename.RenamePanel), rename, "CloseRenamePanel");

            MoreGamesUI more = Add<MoreGamesUI>("MoreGamesUI", canvas);
            more.MoreGamePanel = Rect("MoreGamePanel", more);
            more.CloseBtn = Button("closeBtn", more.MoreGamePanel);
            more.PictureRawImage = Ui<RawImage>("Picture", more.MoreGamePanel);
            // A Button component is added on the Picture RawImage's object, with no listener
            // attached here.
            Add<Button>(more.PictureRawImage.gameObject);
            more.ContentText = Text("ContentText", more.MoreGamePanel);

            // The tutorial takes three transforms: the single-player button, the centaurWarrunner
            // toggle and the StartGame holder. All three must already exist when this runs.
            TutorialMainController tutorial = Add<TutorialMainController>("TutorialMainController");
            tutorial.DanRenMode = danRen.transform;
            tutorial.CentaurWarrunner = ui.CentaurWarrunnerDanRenToggle.transform;
            tutorial.StartGame = startGame;
        }

        /// <summary>A leaderboard row: texts "name" and "score".</summary>
        static Transform Row(string name, Transform parent)
        {
            RectTransform row = Rect(name, parent);
            Text("name", row);
            Text("score", row);
            return row;
        }
    }
}
