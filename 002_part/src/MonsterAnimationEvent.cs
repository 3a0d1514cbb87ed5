/*
 * Spawns each monster type's attack projectile or effect at the monster's "v_attack" point. Start
 * caches the parent monster transform, its two damage-body prefabs from MonsterController, and the
 * spawn point. Each attack method picks a direction from the monster's rotation and launches the
 * spawned body with physics forces or a tween. Spawned bodies destroy themselves after a fixed
 * time.
 */
using UnityEngine;
using DG.Tweening;

public class MonsterAnimationEvent : MonoBehaviour
{
    Transform monsterTrans;
    Transform DamageBodyLeft;

    Transform DamageBodyRight;
    Transform damageStartPos;
    // Use this for initialization
    void Start()
    {
        // This component sits on a child of the monster; the parent holds MonsterController and
        // the "v_attack" child.
        monsterTrans = transform.parent;
        DamageBodyLeft = monsterTrans.GetComponent<MonsterController>().DamageBodyLeft;
        DamageBodyRight = monsterTrans.GetComponent<MonsterController>().DamageBodyRight;
        damageStartPos = Golbal.FindChildren(monsterTrans, "v_attack");
    }

    void touMaoNiaoRenAttack()
    {
        // An identity rotation throws the left body toward negative x; any other rotation uses the
        // right body and positive x.
        if (monsterTrans.rotation == Quaternion.Euler(0, 0, 0))
        {
            Transform t = GameObject.Instantiate(DamageBodyLeft, damageStartPos.position, Quaternion.identity);
            t.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-300, -600), 100));
            // Thrown bodies are removed after 5 seconds whether or not they hit anything.
            Destroy(t.gameObject, 5);
        }
        else
        {
            Transform t = GameObject.Instantiate(DamageBodyRight, damageStartPos.position, Quaternion.identity);
            t.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(300, 600), 100));
            Destroy(t.gameObject, 5);
        }
    }

    void XiangJiaoXingXingAttack()
    {
        // Compares localRotation rather than world rotation, unlike the other attacks.
        if (monsterTrans.localRotation == Quaternion.Euler(0, 0, 0))
        {
            Transform t = GameObject.Instantiate(DamageBodyLeft, damageStartPos.position, Quaternion.identity);
            t.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-400, -1000), Random.Range(200, 300)));
            t.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-200, 200));
            Destroy(t.gameObject, 5);
        }
        else
        {
            Transform t = GameObject.Instantiate(DamageBodyRight, damageStartPos.position, Quaternion.identity);
            t.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(400, 1000), Random.Range(200, 300)));
            t.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-200, 200));
            Destroy(t.gameObject, 5);
        }
    }


    void nanGuaTouAttack()
    {
        // Always spawns DamageBodyLeft; only the sign of the x force follows the facing.
        Transform t = GameObject.Instantiate(DamageBodyLeft, damageStartPos.position, Quaternion.identity);
        if (monsterTrans.rotation == Quaternion.Euler(0, 0, 0))
        {
            t.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-400, -1000), Random.Range(300, 400)));
        }
        else
        {
            t.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(400, 1000), Random.Range(300, 400)));
        }
        t.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-200, 200));
        Destroy(t.gameObject, 5);
    }

    void ShuYaoAttack()
    {
        // Takes the effect from the first MonsterController found under the monster, tilted -90
        // degrees about x.
        GameObject.Instantiate(monsterTrans.GetComponentInChildren<MonsterController>().effect_monster_shuyao, damageStartPos.position,Quaternion.Euler(-90,0,0));
    }

    void XiaoSiQiAttack()
    {
        Transform t = GameObject.Instantiate(DamageBodyLeft, damageStartPos.position, Quaternion.identity);
        if (monsterTrans.rotation == Quaternion.Euler(0, 0, 0))
        {
            // Slides 20 units sideways over 4 seconds without physics.
            t.DOBlendableMoveBy(new Vector3(-20, 0, 0), 4);
        }
        else
        {
            t.DOBlendableMoveBy(new Vector3(20, 0, 0), 4);
        }
        // The 2-second lifetime ends the body partway through its 4-second move.
        Destroy(t.gameObject, 2);
    }
}
