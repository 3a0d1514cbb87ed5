/*
 * Singleton that builds and drives the tutorial overlay on the scene's Canvas. Awake loads the
 * panel prefab and finds the Canvas. ShowTutorial must run next, because it instantiates the panel
 * and caches the button, mask, text, head and hand references that SetPos, SetDirection,
 * SetInteractable and RefreshText then use. SetParentAndSibling lifts a scene object onto the mask
 * after a delay, recording its first parent and sibling index in Originals so
 * ResetParentAndSibling can put it back. DeleteTutorial destroys the panel and sets the time scale
 * back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class TutorialManager : MonoSingleton<TutorialManager>
{
    /// <summary>
    /// Loaded once in Awake; each ShowTutorial call instantiates a fresh copy of it.
    /// </summary>
    GameObject tutorialPrefab;
    Transform CanvasParent;

    /// <summary>
    /// Calling ShowTutorial twice replaces this reference, and DeleteTutorial destroys only the
    /// latest panel.
    /// </summary>
    public GameObject TurorialOBJ;
    public Image Mask;
    public Button ContentBtn;
    public Text ContentText;

    public Transform HeadLeft;
    public Transform HeadRight;
    public Transform HandLeft;
    public Transform HandRight;

    /// <summary>动画</summary>
    public enum Animation
    {
        None
    }
    /// <summary>文本方位</summary>
    public enum Position
    {
        Top,
        Middle,
        Bottom
    }
    /// <summary>巨人朝向</summary>
    public enum Head
    {
        None,
        Left,
        Right
    }

    /// <summary>
    /// Remembers where a transform lived before SetParentAndSibling moved it onto the mask.
    /// </summary>
    public class Original {
        public Transform OriginalTrans;
        public Transform OriginalParent;
        public int OriginalOrder;
    }

    /// <summary>
    /// Holds at most one entry per transform, since only unlisted targets are added; entries are
    /// never removed.
    /// </summary>
    List<Original> Originals = new List<Original>();

    void Awake()
    {
        tutorialPrefab = Resources.Load("ui/tutorial/TutorialPanel") as GameObject;
        // If no active object named Canvas exists, Find returns null and reading transform throws.
        CanvasParent = GameObject.Find("Canvas").transform;
    }
    /// <summary>初始化指引</summary>
    public void ShowTutorial(bool isMask = true)
    {
        TurorialOBJ = GameObject.Instantiate(tutorialPrefab);
        TurorialOBJ.transform.SetParent(CanvasParent, false);

        // These references are replaced on each call, so they always point at the newest panel's
        // children.
        ContentBtn = Golbal.FindChildren(TurorialOBJ.transform, "bg").GetComponent<Button>();
        Mask = Golbal.FindChildren(TurorialOBJ.transform, "mask").GetComponent<Image>();
        if (isMask)
        {
            // A zero-length fade to alpha 0.7 dims the screen behind; the else branch keeps the
            // mask invisible.
            Mask.DOFade(0.7f, 0);
        }
        else {
            Mask.DOFade(0f, 0);
        }

        ContentText = Golbal.FindChildren(TurorialOBJ.transform, "Text").GetComponent<Text>();

        HeadLeft = Golbal.FindChildren(TurorialOBJ.transform, "head_left");
        HeadRight = Golbal.FindChildren(TurorialOBJ.transform, "head_right");
        HandLeft = Golbal.FindChildren(TurorialOBJ.transform, "hand_left");
        HandRight = Golbal.FindChildren(TurorialOBJ.transform, "hand_right");
    }
    /// <summary>设置文本显示方位</summary>
    public void SetPos(Position pos = Position.Bottom)
    {
        // Only the text button's anchored y changes: Top 315, Middle 0, Bottom -380, with x at 0.
        switch (pos)
        {
            case Position.Top:
                ContentBtn.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0f, 315f), 0f);
                break;
            case Position.Middle:
                ContentBtn.GetComponent<RectTransform>().DOAnchorPos(Vector2.zero, 0f);
                break;
            case Position.Bottom:
                ContentBtn.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0f, -380f), 0f);
                break;
        }
    }
    /// <summary>设置巨人朝向</summary>
    public void SetDirection(Head head = Head.Left)
    {
        switch (head)
        {
            case Head.None:
                HeadLeft.gameObject.SetActive(false);
                HeadRight.gameObject.SetActive(false);
                HandLeft.gameObject.SetActive(false);
                HandRight.gameObject.SetActive(true);
                // SetLoops(-1) repeats forever and SetUpdate(true) ignores Time.timeScale, so the
                // hand keeps pulsing while time is paused.
                HandRight.DOScale(0.7f, 0.5f).SetEase(Ease.OutBack).SetLoops(-1).SetUpdate(true);
                break;
            case Head.Left:
                HeadLeft.gameObject.SetActive(true);
                HeadRight.gameObject.SetActive(false);
                HandLeft.gameObject.SetActive(false);
                HandRight.gameObject.SetActive(true);
                HandRight.DOScale(0.7f, 0.5f).SetEase(Ease.OutBack).SetLoops(-1).SetUpdate(true);
                break;
            case Head.Right:
                HeadLeft.gameObject.SetActive(false);
                HeadRight.gameObject.SetActive(true);
                HandLeft.gameObject.SetActive(true);
                HandRight.gameObject.SetActive(false);
                // The negative x scale mirrors the left hand while it pulses at 0.7 size.
                HandLeft.DOScale(new Vector2(-0.7f, 0.7f), 0.5f).SetEase(Ease.OutBack).SetLoops(-1).SetUpdate(true);
                break;
        }
    }
    /// <summary>设置可交互性</summary>
    public void SetInteractable(bool interactable = false)
    {
        ContentBtn.interactable = interactable;
    }
    /// <summary>刷新文本内容</summary>
    /// <param name="text">文本</param>
    public void RefreshText(string text)
    {
        ContentText.text = text;
        // Every text change also plays the pageTurn sound.
        AudioController.Play("pageTurn");
    }
    /// <summary>设置父物体和siblingIndex</summary>
    public void SetParentAndSibling(Transform target, float time = 0)
    {
        // Only the first call for a target records its place, so a repeat highlight keeps the real
        // original parent rather than the mask.
        if (IsGetParentAndSibling(target)) {
            Originals.Add(new Original
            {
                OriginalTrans = target,
                OriginalParent = target.parent,
                OriginalOrder = target.GetSiblingIndex()
            });
        }
        // WaitForSeconds uses scaled time, so with a time scale of 0 the move would never happen.
        StartCoroutine(WaitSetParentAndSibling(target, time));
    }

    /// <summary>设置父物体和siblingIndex</summary>
    IEnumerator WaitSetParentAndSibling(Transform target, float time)
    {
        yield return new WaitForSeconds(time);
        // SetParent with one argument keeps the world position; index 0 makes the target the
        // mask's first child.
        target.SetParent(Mask.transform);
        target.SetSiblingIndex(0);
    }

    /// <summary>验证之前是否设置过父物体和siblingIndex</summary>
    bool IsGetParentAndSibling(Transform target) {
        foreach (var item in Originals)
        {
            if (item.OriginalTrans == target) {
                return false;
            }
        }
        return true;
    }

    /// <summary>重置父物体和siblingIndex</summary>
    public void ResetParentAndSibling(Transform target)
    {
        // Does nothing for an unrecorded target; if called before the delayed move runs, the
        // coroutine still reparents the target afterwards.
        foreach (var item in Originals)
        {
            if (item.OriginalTrans == target)
            {
                target.SetParent(item.OriginalParent);
                target.SetSiblingIndex(item.OriginalOrder);
            }
        }
    }

    /// <summary>删除指引</summary>
    public void DeleteTutorial() {
        // Objects still parented to the mask are destroyed along with the panel unless they were
        // reset first.
        Destroy(TurorialOBJ);
        // Restores normal time speed whatever value it had been set to elsewhere.
        Time.timeScale = 1;
    }
}
