/*
 * Runs in the startup scene: logs the release and pay channels, reports a launch to TalkingData
 * and Unity Analytics, and after a configurable delay loads the named scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class StartUp : MonoBehaviour {

    [Header("要加载的场景:")]    
    public string loadName;

    [Header("多少秒后加载:")]
    [Range(0,5)]
    public float time;

    void Start() {
        Debug.Log(Golbal.theReleaseChannel.ToString());
        Debug.Log(Golbal.thePayChannel.ToString());
        // The coroutine runs alongside the analytics calls below, and the scene load waits `time`
        // seconds, which the inspector limits to 0–5.
        StartCoroutine(WaitLoadApplication());

        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", Golbal.theReleaseChannel.ToString());

        // The account is keyed to the device ID and marked anonymous.
        TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId()).SetAccountType(AccountType.ANONYMOUS);

        string eventName = "game";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("channel", Golbal.theReleaseChannel.ToString());
        eventData.Add("version", "v1.0.0");
        Analytics.CustomEvent(eventName, eventData);
    }

    IEnumerator WaitLoadApplication() {
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene(loadName);
    }
}
