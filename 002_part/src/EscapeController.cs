/*
 * Handles the Escape key per scene: in the main scene it opens the quit panel through the
 * MainManager singleton, in the hero, skill, courier, achievement and shop scenes it loads main,
 * and in the levelEndLess scene it opens the pause panel through the LevelEndlessManager
 * singleton; other scenes are ignored. It also calls the TalkingDataGA session methods when the
 * application gains or loses focus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscapeController : MonoBehaviour
{
    private bool isOnce;

    void Start()
    {
        isOnce = true;
    }
    void Update()
    {
        // 按了返回键
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //根据场景进行判断
            switch (SceneManager.GetActiveScene().name)
            {
                #region 返回主页，退出游戏
                //若场景为main主页
                case "main":
                    // isOnce is set true only in Start and cleared here, so within one lifetime of
                    // this component this script opens the main-scene quit panel at most once.
                    if (isOnce)                                                                         //是否调用一次
                    {
                        MonoSingleton<MainManager>.Instance.theMainUI.OpenQuitPanel();
                    }
                    isOnce = false;
                    break;
                #endregion

                #region 返回主页场景
                //若场景为hero
                //若场景为skill
                //若场景为courier
                //若场景为achievement
                //若场景为shop
                case "hero":
                case "skill":
                case "courier":
                case "achievement":
                case "shop":
                    Golbal.LoadScene("main");
                    break;
                #endregion

                #region 离线关卡暂停
                //若场景为levelEndLess离线关卡
                case "levelEndLess":
                    MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.OpenPausePanel();
                    break;
                #endregion
            }
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if(focusStatus)
        {
            // 这个函数在应用程序启动时或在应用程序从暂停中恢复时调用
            TalkingDataGA.OnEnd();
        }else{
            //这个函数在应用程序被暂停（例如Home键按下）时被调用
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", string.Empty);
        }

    }

}
