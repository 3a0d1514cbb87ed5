/*
 * Plays the intro story as a slideshow. The images and their child Text start hidden,
 * OpenStoryPanel shows the first one, and each NextStory call crossfades to the next over two
 * seconds. Past the last image, the story is saved as played and the main scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StoryUI : MonoBehaviour{
    public RectTransform StoryPanel;
    public Text SkipText;
    public Image[] StoryImage;
    private  int playID = 0;

    void Start(){
        StoryPanel.gameObject.SetActive(false);
        for (int i = 0; i < StoryImage.Length; i++){
            // A duration of 0 makes every image and its child named Text transparent at once.
            StoryImage[i].DOFade(0, 0);
            StoryImage[i].transform.Find("Text").GetComponent<Text>().DOFade(0,0);
        }
    }

    public void OpenStoryPanel(){
        playID = 0;
        StoryPanel.gameObject.SetActive(true);
        SkipText.DOFade(.2f, 1).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        ShowNextStory();
    }


    void ShowNextStory() {
        // The first slide has no previous slide to fade out.
        if(playID == 0) {
            StoryImage[playID].DOFade(1, 2);
            StoryImage[playID].transform.Find("Text").GetComponent<Text>().DOFade(1.0f, 2);
            return;
        }

        // With 3 images, the third NextStory call makes playID 3 and ends the story.
        if (playID >= StoryImage.Length) {
            LoadMain();
            return;
        }

        StoryImage[playID - 1].DOFade(0, 2);
        StoryImage[playID - 1].transform.Find("Text").GetComponent<Text>().DOFade(0, 2);
        StoryImage[playID].DOFade(1, 2);
        StoryImage[playID].transform.Find("Text").GetComponent<Text>().DOFade(1, 2);
    }

    public void NextStory() {
        playID++;
        ShowNextStory();
    }

    public void LoadMain() {
        DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates", "story");
        date["isPlay"] = true;
        DateBase.db.Update("dates", date);
        Golbal.LoadScene("main");
    }
}
