/*
 * Turns pointer presses on this object into single and double jumps for the endless level's
 * player, and shows a one-time jump tutorial on the first press. The tutorial pauses time and is
 * marked seen in the "tutorial" record right away, so it never appears again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputController : MonoBehaviour, IPointerDownHandler {

    bool IsGround;
    [HideInInspector]
    public int jumpTimes = 2;

    // Use this for initialization
    void Start () {
	
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        var _dates = DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");

        if (!(bool)_dates["isJump"])
        {
            Time.timeScale = 0;
            TutorialManager.Instance.ShowTutorial(true);
            TutorialManager.Instance.SetPos(TutorialManager.Position.Bottom);
            TutorialManager.Instance.SetDirection(TutorialManager.Head.Right);
            TutorialManager.Instance.RefreshText("没错！点击屏幕就是跳跃，双击可以二段跳哦~");

            TDGAMission.OnBegin("指引_二段跳"); // 百宝袋: 任务开始
            TutorialManager.Instance.ContentBtn.onClick.AddListener(() => 
            {
                TutorialManager.Instance.DeleteTutorial();
                TDGAMission.OnCompleted("指引_二段跳"); // 百宝袋: 任务完成
            });

            _dates["isJump"] = true;
            DateBase.db.Update<DateBase.Date>("dates", _dates);
        }

        // Landing resets the count to 2. A press with 2 left does the first jump and one with 1
        // left does the second, so a third press in the air does nothing.
        IsGround = LevelEndlessManager.Instance.thePlayerController.IsGround();
        if (IsGround)
        {
            jumpTimes = 2;
        }
        if (jumpTimes>0)
        {
            if (jumpTimes == 2)
            {
                LevelEndlessManager.Instance.thePlayerController.JumpOne();
            }
            else if(jumpTimes == 1)
            {
                LevelEndlessManager.Instance.thePlayerController.JumpTwo();
            }
            jumpTimes--;
            
        }
    }
}
