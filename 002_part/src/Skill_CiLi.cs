/*
 * Pulls each gold-tagged collider that enters this object's 2D trigger to this object's position
 * with a short DOTween move.
 */
using UnityEngine;

using DG.Tweening;

public class Skill_CiLi : MonoBehaviour
{
    private Transform trans;
    private Transform theGold;
    private float theTime;
    void Start()
    {
        trans = transform;

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("gold"))
        {
            // The destination is fixed when the 0.2-second tween starts.
            col.transform.DOMove(trans.position, 0.2f).SetEase(Ease.InOutSine);
        }
    }
}
