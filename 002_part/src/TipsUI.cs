/*
 * Shows a text tip over a half-dimmed background. The show methods set the font size and text,
 * activate the panel and grow the box. WaitTips, started by name so it can be stopped by name,
 * fades and shrinks them, then clears the text and deactivates the panel. Start leaves everything
 * hidden and transparent.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TipsUI : MonoBehaviour {

    public RectTransform TipsPanel;
    public Image BlackBGImage;
    public RectTransform TipsBGPanel;
    public Text TipsText;


	void Start () {
        TipsPanel.gameObject.SetActive(false);
        BlackBGImage.color = new Color(0f, 0f, 0f, 0f);
        TipsBGPanel.localScale = Vector2.zero;
        TipsText.text = string.Empty;
	}
	
    public void ShowTips(string text)
    {
        TipsText.fontSize = 80;
        TipsText.text = text;
        TipsPanel.gameObject.SetActive(true);
        BlackBGImage.DOFade(0.5f, 0.3f).SetEase(Ease.Linear);
        TipsBGPanel.DOScale(Vector2.one, 0.2f).SetEase(Ease.OutBack);
        // Only the large tip hides itself after 1 s. A mini tip stays up until HideTips is called.
        // An earlier tip's pending hide is stopped, so it cannot hide this one.
        StopCoroutine("WaitTips");
        StartCoroutine("WaitTips", 1f);
    }
    public void ShowMiniTips(string text)
    {
        StopCoroutine("WaitTips");
        TipsText.fontSize = 32;
        TipsText.text = text;
        TipsPanel.gameObject.SetActive(true);
        BlackBGImage.DOFade(0.5f, 0.3f).SetEase(Ease.Linear);
        TipsBGPanel.DOScale(Vector2.one, 0.2f).SetEase(Ease.OutBack);
    }
    IEnumerator WaitTips(float time)
    {
        yield return new WaitForSeconds(time);
        BlackBGImage.DOFade(0f, 0.3f).SetEase(Ease.Linear);
        TipsBGPanel.DOScale(Vector2.zero, 0.3f).SetEase(Ease.InBack);
        // Waits for the 0.3 s fade and shrink to finish before hiding, so the closing animation
        // stays visible.
        yield return new WaitForSeconds(0.3f);
        TipsText.text = string.Empty;
        TipsPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// This does not stop a hide that is already pending, so both may run. Each ends in the same
    /// hidden state.
    /// </summary>
    public void HideTips()
    {
        StartCoroutine("WaitTips", 0f);
    }
}
