/*
 * Spins forever and drifts right at the hero's speed plus 0.3, capped at 45.
 */
using DG.Tweening;
using UnityEngine;

public class RuneConroller : MonoBehaviour
{
    private Transform trans;
    private float speed;
    void Start()
    {
        trans = transform;

        speed = MonoSingleton<LevelEndlessManager>.Instance.thePlayerController.mHeroSpeed +0.3f;
        if (speed > 45f)
        {
            speed = 45f;
        }
        trans.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
        // The blendable moves add together, so the drift and the random 2–5 unit bob run at once.
        // The huge distance keeps the drift going.
        trans.DOBlendableMoveBy(new Vector3(1000000000, 0f, 0f), speed).SetSpeedBased().SetEase(Ease.Linear);
        trans.DOBlendableMoveBy(new Vector3(0f, UnityEngine.Random.Range(2f, 5f), 0f), UnityEngine.Random.Range(1f, 3f)).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
    }
}
