/*
 * Runs a first-launch guide on top of the tutorial overlay. Start reads the "tutorial" record from
 * the "dates" table and, while isStartGame is false, builds the overlay, puts the text box at the
 * bottom with the head facing left and shows the first step. ShowTutorial is a small state machine
 * keyed on tutorialID; taps on the overlay text button, and the listeners it adds to DanRenMode
 * and the start button, call it again to advance. The last step stores isStartGame = true only
 * when the start button is pressed, so the guide stops appearing on later launches.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMainController : MonoBehaviour {
    /// <summary>
    /// Starts at 0 by default, so the first ShowTutorial call shows the welcome text.
    /// </summary>
    int tutorialID;
    public Transform DanRenMode;
    public Transform CentaurWarrunner;
    public Transform StartGame;
    void Start () {
        var date =  DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");
        // The unboxing cast throws if the stored value is null or not a bool.
        if ((bool)date["isStartGame"] == false)
        {
            TutorialManager.Instance.ShowTutorial();
            TutorialManager.Instance.SetPos(TutorialManager.Position.Bottom);
            TutorialManager.Instance.SetDirection(TutorialManager.Head.Left);
            // Added once here; every later tap on the text re-enters ShowTutorial, which falls to
            // the default case and does nothing while tutorialID is -1.
            TutorialManager.Instance.ContentBtn.onClick.AddListener(() => { ShowTutorial(); });
            ShowTutorial();
        }

    }
    void ShowTutorial() {
        // Steps 1 and 3 set tutorialID to -1, so taps on the text do nothing there; only the
        // highlighted button moves on.
        switch (tutorialID)
        {
            case 0:
                tutorialID = 1;
                TutorialManager.Instance.RefreshText("欢迎来到《跑跑OMG》，年轻人。接下来将由我来为你指引。");
                // TDGAMission
                TDGAMission.OnBegin("指引_开始");
                break;
            case 1:
                TutorialManager.Instance.RefreshText("首先我们先来爽爽的体验一把！请点击界面上的<color=magenta>英雄出征！</color>");
                TutorialManager.Instance.SetParentAndSibling(DanRenMode, 0);
                // TDGAMission
                TDGAMission.OnCompleted("指引_开始");
                TDGAMission.OnBegin("指引_点击出征");
                tutorialID = -1;
                // Setting 2 before the call makes the next pass move DanRenMode back and highlight
                // CentaurWarrunner.
                DanRenMode.GetComponent<Button>().onClick.AddListener(()=> {
                    tutorialID = 2;
                    ShowTutorial();
                });
                break;
            case 2:
                tutorialID = 3;
                TutorialManager.Instance.ResetParentAndSibling(DanRenMode);
                TutorialManager.Instance.SetParentAndSibling(CentaurWarrunner, 0.4f);
                TutorialManager.Instance.SetPos(TutorialManager.Position.Top);
                TutorialManager.Instance.RefreshText("<color=magenta>半人马</color>是个狠角色，他听说了你的事迹后自愿加入到了你的队列。");
                // TDGAMission
                TDGAMission.OnCompleted("指引_点击出征");
                TDGAMission.OnBegin("指引_显示半人马");
                break;
            case 3:
                tutorialID = -1;
                TutorialManager.Instance.SetParentAndSibling(StartGame, 0.4f);
                TutorialManager.Instance.SetPos(TutorialManager.Position.Top);
                TutorialManager.Instance.RefreshText("那就让我们点击<color=magenta>开始游戏</color>来见识见识他的威力吧！");
                StartGame.Find("startBtn").GetComponent<Button>().onClick.AddListener(() => {
                    // The record is read again at click time instead of reusing the one read in
                    // Start.
                    var date = DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");
                    date["isStartGame"] = true;
                    DateBase.db.Update<DateBase.Date>("dates", date);
                });
                // TDGAMission
                TDGAMission.OnCompleted("指引_显示半人马");
                TDGAMission.OnBegin("指引_开始游戏");
                break;
            default:
                break;
        }
    }
}
