/*
 * Drives the main menu. On Start it collapses every popup panel, wires the three single-mode hero
 * toggles, and shows or hides channel-specific buttons according to Golbal.thePayChannel. It then
 * restores the last chosen hero from the "dates" table. Panels open and close through DOTween
 * scale or anchor tweens, mostly from button callbacks. Turning on a hero toggle sets
 * Golbal.theCurrectHero and picks the start or unlock button from that hero's stored "isHave"
 * flag. StartGame writes the hero back to the "currectHero" record and loads the endless level,
 * and InitDanRen reads that record on the next visit.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MainUI : MonoBehaviour {

    public Button KTPlayeOpenBtn;
    public Button RedemptionBtn;
    public RectTransform DanRenModeHeroListPanel;

    public RectTransform JieLiModeHeroListPanel;

    public RectTransform SetupPanel;

    public RectTransform AboutPanel;

    public RectTransform QuitPanel;

    public Button MoreGamesBtn;

    public Button AboutBtn;

    public Toggle JuggernautDanRenToggle;

    public Toggle OmniKightDanRenToggle;

    public Toggle CentaurWarrunnerDanRenToggle;

    public Button StartGameBtn;

    public Button UnlockHeroBtn;

    string selectedHeroName;

    void Start()
    {
        // Panels start at zero scale, so each stays invisible until its Open method tweens it to
        // full size.
        DanRenModeHeroListPanel.localScale = Vector2.zero;
        JieLiModeHeroListPanel.localScale = Vector2.zero;
        // The setup panel is parked at y 1400, the same spot CloseSetupPanel tweens it back to;
        // OpenSetupPanel slides it to the origin.
        SetupPanel.localPosition = new Vector2(0, 1400);
        // A zero-duration tween collapses the about panel at once, like the panels scaled to zero
        // above.
        AboutPanel.DOScale(0, 0);
        QuitPanel.localScale = Vector2.zero;

        // Listeners must be registered before InitDanRen runs, because turning a toggle on there
        // is what runs the matching OnChanged handler. That handler sets the buttons and the
        // current hero.
        JuggernautDanRenToggle.onValueChanged.AddListener(OnChangedJuggernaut);
        CentaurWarrunnerDanRenToggle.onValueChanged.AddListener(OnChangedCentaurWarrunner);
        OmniKightDanRenToggle.onValueChanged.AddListener(OnChangedOmniKnight);

        InitMoreGames();
        InitSetupPanel();
        InitKTPLAYBtn();
        InitDanRen();

        // Reports an analytics event recording that the main screen was opened; the setup and quit
        // panels report their own events the same way.
        TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object> { { "界面", "主界面" } });

    }

    void InitKTPLAYBtn()
    {
        // Both buttons are hidden regardless of channel, and nothing in this class shows them
        // again.
        KTPlayeOpenBtn.gameObject.SetActive(false);
        RedemptionBtn.gameObject.SetActive(false);
    }

    public void LoadScene(string name)
    {
        Golbal.LoadScene(name);
    }

    public void OpenDanRenMode()
    {
        // OutBack overshoots slightly as the panel opens, and InBack pulls back before it shrinks
        // on close; both tweens take 0.3 seconds.
        DanRenModeHeroListPanel.DOScale(Vector2.one, 0.3f).SetEase(Ease.OutBack);
    }
    public void CloseDanRenMode()
    {
        DanRenModeHeroListPanel.DOScale(Vector2.zero, 0.3f).SetEase(Ease.InBack);
    }


    void InitSetupPanel()
    {

        // The about button is shown and wired only for this pay channel. For every other channel
        // it is hidden and gets no listener here.
        if (Golbal.thePayChannel == Golbal.PayChannel.电信爱游戏)
        {
            AboutBtn.gameObject.SetActive(true);
            AboutBtn.onClick.AddListener(OpenAboutPanel);
        }
        else
        {
            AboutBtn.gameObject.SetActive(false);
        }
    }

    public void OpenSetupPanel()
    {
        SetupPanel.DOAnchorPos(Vector2.zero, 0.4f).SetEase(Ease.OutBounce);

        TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object> { { "界面", "设置" } });

    }
    public void CloseSetupPanel()
    {
        SetupPanel.DOAnchorPos(new Vector2(0, 1400), 0.4f).SetEase(Ease.InBack);
    }
    void OpenAboutPanel()
    {
        AboutPanel.DOScale(1, 0.3f).SetEase(Ease.OutBack);
    }
    public void CloseAboutPanel()
    {
        AboutPanel.DOScale(0, 0.3f).SetEase(Ease.InBack);
    }

    public void OpenQuitPanel()
    {
        // For these two channels the SDK's own exit flow replaces the quit panel. The analytics
        // event below is sent in both cases.
        if (Golbal.thePayChannel == Golbal.PayChannel.移动基地 || Golbal.thePayChannel == Golbal.PayChannel.电信爱游戏)
        {
            MonoSingleton<YiJieSDKManager>.Instance.Exit();
        }
        else
        {
            QuitPanel.DOScale(Vector2.one, 0.3f).SetEase(Ease.OutBack);
        }

        TalkingDataGA.OnEvent("打开", new System.Collections.Generic.Dictionary<string, object> { { "界面", "退出" } });

    }
    public void CloseQuitPanel()
    {
        QuitPanel.DOScale(Vector2.zero, 0.3f).SetEase(Ease.InBack);
    }

    void InitMoreGames()
    {
        // The listener is added for every channel, but the button is visible only for the two
        // channels checked below.
        MoreGamesBtn.onClick.AddListener(MoreGames);
        if (Golbal.thePayChannel == Golbal.PayChannel.移动基地 || Golbal.thePayChannel == Golbal.PayChannel.电信爱游戏)
        {
            MoreGamesBtn.gameObject.SetActive(true);
        }
        else
        {
            MoreGamesBtn.gameObject.SetActive(false);
        }
    }

    public void MoreGames()
    {
        MonoSingleton<YiJieSDKManager>.Instance.MoreGames();
    }

    public void OpenLeaderboard()
    {
        MonoSingleton<LeaderboardUI>.Instance.OpenLeaderboardPanel();
    }

    public void QuitGame()
    {
        // Ends the analytics session before the application quits.
        TalkingDataGA.OnEnd();
        Application.Quit();
    }


    void InitDanRen()
    {
        // The "0" field holds the hero name last saved by StartGame. A name matching none of the
        // cases leaves every toggle as the scene set it. Unity toggles raise onValueChanged only
        // on an actual change, so a toggle that is already on does not run its handler.
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "currectHero");
        switch (date["0"].ToString())
        {
            case "juggernaut":
                JuggernautDanRenToggle.isOn = true;
                break;
            case "centaurWarrunner":
                CentaurWarrunnerDanRenToggle.isOn = true;
                break;
            case "omniKnight":
                OmniKightDanRenToggle.isOn = true;
                break;
        }

        DateBase.Date date2 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_juggernaut");
        // The "lock" child is shown when the hero's "isHave" flag is false; for example, an
        // unowned juggernaut keeps its lock icon visible.
        JuggernautDanRenToggle.transform.FindChild("lock").gameObject.SetActive(!(bool)date2["isHave"]);

        DateBase.Date date3 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_centaurWarrunner");
        CentaurWarrunnerDanRenToggle.transform.FindChild("lock").gameObject.SetActive(!(bool)date3["isHave"]);

        DateBase.Date date4 = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_omniKnight");
        OmniKightDanRenToggle.transform.FindChild("lock").gameObject.SetActive(!(bool)date4["isHave"]);

    }


    void OnChangedJuggernaut(bool check)
    {
        // Only the switch to on is handled, and an off event is ignored. The toggle being selected
        // therefore decides the buttons.
        if (check)
        {
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_juggernaut");
            // An owned hero shows the start button and an unowned one shows the unlock button.
            // Either way the hero becomes current below.
            if ((bool)date["isHave"])
            {
                StartGameBtn.gameObject.SetActive(true);
                UnlockHeroBtn.gameObject.SetActive(false);
            }
            else
            {
                StartGameBtn.gameObject.SetActive(false);
                UnlockHeroBtn.gameObject.SetActive(true);
            }
            Golbal.theCurrectHero = Golbal.CurrectHero.juggernaut;
        }
    }
    void OnChangedCentaurWarrunner(bool check)
    {
        // Same pattern as OnChangedJuggernaut, using the centaur hero record.
        if (check)
        {
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_centaurWarrunner");
            if ((bool)date["isHave"])
            {
                StartGameBtn.gameObject.SetActive(true);
                UnlockHeroBtn.gameObject.SetActive(false);
            }
            else
            {
                StartGameBtn.gameObject.SetActive(false);
                UnlockHeroBtn.gameObject.SetActive(true);
            }
            Golbal.theCurrectHero = Golbal.CurrectHero.centaurWarrunner;
        }
    }
    void OnChangedOmniKnight(bool check)
    {

        // Same pattern as OnChangedJuggernaut, using the omni knight hero record.
        if (check)
        {
            DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_omniKnight");
            if ((bool)date["isHave"])
            {
                StartGameBtn.gameObject.SetActive(true);
                UnlockHeroBtn.gameObject.SetActive(false);
            }
            else
            {
                StartGameBtn.gameObject.SetActive(false);
                UnlockHeroBtn.gameObject.SetActive(true);
            }
            Golbal.theCurrectHero = Golbal.CurrectHero.omniKnight;
        }
    }
 

    public void StartGame()
    {
        // Saves the selected hero so InitDanRen can restore it next time. The record is read, its
        // "0" field replaced and the record written back before the scene changes.
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "currectHero");
        date["0"] = Golbal.theCurrectHero.ToString();
        DateBase.db.Update("dates", new DateBase.Date[] { date });

        Golbal.LoadScene("LevelEndLess");
    }
}
