/*
 * Plays a curtain transition while the scene named by Golbal.LoadSceneName loads. Start slides the
 * side panels in and spins the center icon. It then waits one second, loads the scene
 * asynchronously, slides the panels back out and destroys this object one second later. The object
 * is kept across the scene change so the outro plays over the new scene.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    private AsyncOperation async;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        LoadIn();
        AudioController.Play("loading");
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1f);

        async = SceneManager.LoadSceneAsync(Golbal.LoadSceneName);

        yield return async;
        LoadOut();
        Destroy(gameObject,1f);
    }

    public RectTransform Left;
    public RectTransform Right;
    public RectTransform Center;

    void LoadIn()
    {
        Left.DOAnchorPos(new Vector2(-547f, 0f), 0.5f).SetEase(Ease.OutBounce);
        Right.DOAnchorPos(new Vector2(547f, 0f), 0.5f).SetEase(Ease.OutBounce);
        Center.DOScale(Vector2.one, 0.5f).SetEase(Ease.OutBounce).SetDelay(0.2f);
        Center.DORotate(new Vector3(0f, 0f, 360f), 10f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetDelay(0.5f).SetLoops(-1, LoopType.Restart);
    }

    void LoadOut()
    {
        Left.DOAnchorPos(new Vector2(-1600f, 0f), 0.5f).SetEase(Ease.InBounce);
        Right.DOAnchorPos(new Vector2(1600f, 0f), 0.5f).SetEase(Ease.InBounce);
        Center.DOScale(Vector2.zero, 0.2f).SetEase(Ease.InBack).SetDelay(0.2f);
    }

    void Update()
    {
        // Resets time scale every frame, so a paused or slowed scene cannot stall the scaled
        // one-second wait.
        Time.timeScale = 1f;
    }
}
