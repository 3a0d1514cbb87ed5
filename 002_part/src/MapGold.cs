/*
 * Makes a gold pickup chase the player once a trigger tagged "heroSkill_cili" touches it. After
 * that it eases toward the player's position every frame with SmoothDamp.
 */
using UnityEngine;

public class MapGold : MonoBehaviour {
    Transform trans;
    bool isMove = false;
    Transform heroTrans;
    Vector2 newPos;
    // 让追随的的速度一开始为0
    private float velocityX = 0.0f;
    private float velocityY = 0.0f;
    float smoothTime = 0.1f;
    void Start()
    {
        trans = transform;
        heroTrans = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {
        if (isMove)
        {
            // X and y are damped separately, each keeping its own velocity between frames.
            // smoothTime 0.1 is roughly how long SmoothDamp takes to reach the target.
            newPos.x = Mathf.SmoothDamp(trans.position.x, heroTrans.position.x, ref velocityX, smoothTime);
            newPos.y = Mathf.SmoothDamp(trans.position.y, heroTrans.position.y, ref velocityY, smoothTime);
            trans.position = newPos;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("heroSkill_cili"))
        {
            Debug.Log(col.name);
            // Once set, isMove is never cleared in this class.
            isMove = true;
        }
    }




}
