/*
 * Follows the hero taken from the level manager at a fixed offset, easing toward it in LateUpdate.
 * When the hero is below y 0, it stops following and drifts right instead. The camera is never
 * left below y 1.5.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private Transform trans;
    private float endPosX=3f;

    public Vector3 offset = new Vector3(3.5f, 1.5f, -7f);
    public float smoothTime=0.1f;
    private GameObject target;

    Vector3 cameraVelocity = Vector3.zero;

    void Start()
    {
        trans = transform;
        target = MonoSingleton<LevelEndlessManager>.Instance.theLoadHero.Hero;
        trans.position = target.transform.position + offset;
    }

    void LateUpdate()
    {
        if (target.transform.position.y<0f)
        {
            if (endPosX <= 0f)
            {
                endPosX = 0f;
            }
            // Aims endPosX ahead of its own position. endPosX drops by 0.03 each frame, from 3 to
            // 0 in 100 frames, so the drift slows to a stop.
            trans.position = Vector3.SmoothDamp(trans.position, trans.position + new Vector3(endPosX, 0f), ref cameraVelocity,1f);
            endPosX -= 0.03f;
        }
        else
        {
            trans.position = Vector3.SmoothDamp(trans.position, target.transform.position + offset, ref cameraVelocity, smoothTime);
        }

        if (trans.position.y<=1.5f)
        {
            trans.position = new Vector3(trans.position.x, 1.5f, trans.position.z);
        }
    }
}
