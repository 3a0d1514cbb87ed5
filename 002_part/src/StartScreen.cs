/*
 * Title screen that loops a fade on the start prompt, keeps the menu music playing, and on click
 * routes to the main scene or the story intro, depending on a saved flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class StartScreen : MonoBehaviour {
    public Button StartBtn;
    public Text StartText;
    void Start() {
        StartBtn.onClick.AddListener(StartGame);
        StartText.DOFade(0, 1f).SetEase(Ease.InOutSine).SetLoops(-1);
        
        if (!AudioController.IsPlaying("mainBG")) {
            AudioController.PlayMusic("mainBG");        // Music
        }        
    }

    void StartGame() {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "story");
        // The story intro shows until StoryUI.LoadMain saves this flag as true.
        if ((bool)date["isPlay"]) {
            Golbal.LoadScene("main");
        } else {
            FindObjectOfType<StoryUI>().OpenStoryPanel();
        }
    }
}
