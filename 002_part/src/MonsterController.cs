/*
 * Drives one monster through sleeping, patrolling, noticing the hero, chasing and attacking. Start
 * caches child points, loads effect prefabs and calls InitState. InitState puts one monster in ten
 * to sleep and sends the rest idle or on a patrol from the spawn x to 5–7 units right. Once the
 * hero comes within FoundDistance, MonsterFound waits and then sets isFoundEndState, after which
 * Update runs one behaviour per MonsterType each frame. Attacks go through MonsterAttackWait, and
 * kills through Dead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MonsterController : MonoBehaviour
{
    private Transform trans;
    /// <summary>
    /// Amount added to speedTemp per second while chasing.
    /// </summary>
    private float speedAdd = 0.3f;
    /// <summary>
    /// Chasing stops accelerating here, though the last step can overshoot by one frame's
    /// increment.
    /// </summary>
    private float speedMaximum = 8f;
    private Animator monsterAnimator;
    private AnimatorStateInfo stateInfo;
    private Rigidbody2D rigid;

    public float RunSpeed;
    /// <summary>
    /// Current move speed. It is set to RunSpeed, zeroed while noticing or attacking, and then
    /// restored to RunSpeed. Example: RunSpeed 5 with speedAdd 0.3 reaches 8 after 10 s of chasing.
    /// </summary>
    private float speedTemp;
    /// <summary>
    /// Patrol speed in units per second, because the patrol tweens are speed-based.
    /// </summary>
    public float walkSpeed;

    /// <summary>
    /// Health taken from the hero per awake attack; it is passed negated to Health.
    /// </summary>
    public int CommonDamage;
    private Transform shadow;

    private bool isGround;
    private Transform v_groundCheck;

    /// <summary>
    /// Patrol runs between the spawn x (A) and a point to its right (B).
    /// </summary>
    private float patrolPointA;
    private float patrolPointB;

    public enum AttackType { melee, range };//攻击距离枚举 melee近战 range远程
    public AttackType theAttackType;

    public enum MonsterUnit { UnitAir, UnitLand };
    public MonsterUnit theMonsterUnit = MonsterUnit.UnitLand;

    public float FoundDistance;
    private GameObject effect_monster_found;

    private GameObject effect_monster_sleep;
    private GameObject effectObj_monster_sleep;
    private GameObject effect_other_rune;
    private GameObject vfxWarning;
    private GameObject effect_monsterDead;

    private GameObject effect_monster_zibaobing;
    [HideInInspector]
    public GameObject effect_monster_shuyao;

    private Transform v_found;
    private Transform v_check;

    /// <summary>
    /// Distance within which range attackers of the Common and Immobility types start
    /// MonsterAttackWait.
    /// </summary>
    public float AttackRange;
    public Transform DamageBodyLeft;
    public Transform DamageBodyRight;

    public enum MonsterType
    {
        TypeCommon,//普通
        TypeImmobility,//不会动
        TypeXiNiu,//犀牛
        TypeGold,
        TypeHongMaoXingXing,
        TypeZiBaoBing,
        TypeDaoZei
    };

    /// <summary>
    /// Chooses the per-frame behaviour that Update runs once the hero has been noticed.
    /// </summary>
    public MonsterType theMonsterType;

    void Start()
    {
        trans = transform;
        monsterAnimator = trans.GetComponentInChildren<Animator>();
        rigid = trans.GetComponent<Rigidbody2D>();

        mHero = MonoSingleton<LevelEndlessManager>.Instance.theLoadHero.Hero.transform;
        shadow = Golbal.FindChildren(trans, "shadow");
        v_groundCheck = Golbal.FindChildren(trans, "v_groundCheck");
        speedTemp = RunSpeed;
        patrolPointA = trans.position.x;
        // The integer overload excludes the maximum, so B is 5, 6 or 7 units right of A.
        patrolPointB = patrolPointA + UnityEngine.Random.Range(5, 8);

        effect_other_rune = Resources.Load("effect/other/effect_other_rune") as GameObject;
        effect_monster_found = Resources.Load("effect/monster/effect_monster_found") as GameObject;
        effect_monster_sleep = Resources.Load("effect/monster/effect_monster_sleep") as GameObject;
        effect_monsterDead = Resources.Load("effect/monster/effect_monster_dead") as GameObject;

        effect_monster_zibaobing = Resources.Load("effect/monster/effect_monster_zibaobing") as GameObject;
        effect_monster_shuyao = Resources.Load("effect/monster/effect_monster_shuyao") as GameObject;

        v_found = Golbal.FindChildren(trans, "v_found");
        v_check = trans.FindChild("v_check");

        // This must run after the effects and v_found are loaded, because sleeping monsters spawn
        // their effect at v_found.
        InitState();
    }

    void InitState()
    {
        // The integer range is 0–9, so there is a 1-in-10 chance of sleeping. A sleeping monster
        // never patrols.
        if (UnityEngine.Random.Range(0, 10) == 0)
        {
            monsterAnimator.Play(stunHash);
            isSleepState = true;

            effectObj_monster_sleep = UnityEngine.Object.Instantiate(effect_monster_sleep, v_found.position, Quaternion.Euler(new Vector3(270f, 0f, 0f))) as GameObject;
            // Parented so the sleep effect moves with the monster until MonsterFound destroys it.
            effectObj_monster_sleep.transform.parent = v_found;
        }
        else
        {
            if (theMonsterType == MonsterType.TypeImmobility)
            {
                monsterAnimator.Play(idleHash);
            }
            else
            {
                monsterAnimator.Play(walkHash);
                Patrol01();
            }
        }
    }

    /// <summary>
    /// Patrol01 and Patrol02 start each other on completion, so the walk loops between A and B
    /// until DOKill stops it. A rotation of 180 faces right and 0 faces left.
    /// </summary>
    void Patrol01()
    {
        trans.rotation = Quaternion.Euler(0f, 180f, 0f);
        trans.DOMoveX(patrolPointB, walkSpeed).SetSpeedBased().SetEase(Ease.Linear).OnComplete(Patrol02);
    }
    void Patrol02()
    {
        trans.rotation = Quaternion.Euler(0f, 0f, 0f);
        trans.DOMoveX(patrolPointA, walkSpeed).SetSpeedBased().SetEase(Ease.Linear).OnComplete(Patrol01);
    }

    private Transform mHero;//主角
    private bool isSleepState;
    /// <summary>
    /// One-shot flag. XiNiu uses it to face the hero once, and ZiBaoBing uses it to start its fuse
    /// once.
    /// </summary>
    private bool isOnce1 = true;
    private bool isFoundEndState;
    /// <summary>
    /// Set once the hero is noticed. Other monsters also read it in OnCollisionEnter2D.
    /// </summary>
    private bool isRunState;
    private bool isAttackState;

    private int idleHash = Animator.StringToHash("idle");
    private int stunHash = Animator.StringToHash("stun");
    private int walkHash = Animator.StringToHash("walk");
    private int foundHash = Animator.StringToHash("found");
    private int runHash = Animator.StringToHash("run");
    private int attackHash = Animator.StringToHash("attack");

    void Update()
    {
        if (!isSleepState)//不是睡眠状态
        {
            if (isRunState)
            {
                // Between noticing and the end of MonsterFound's wait, Update does no movement.
                if (isFoundEndState)
                {
                    switch (theMonsterType)
                    {
                        case MonsterType.TypeCommon:
                            MonsterTypeCommon();
                            break;
                        case MonsterType.TypeImmobility:
                            speedAdd = 0f;
                            MonsterTypeImmobility();
                            break;
                        // TypeGold has no per-frame behaviour, so it only keeps the run animation
                        // set by MonsterFound.
                        case MonsterType.TypeGold:

                            break;
                        case MonsterType.TypeXiNiu:
                            MonsterTypeXiNiu();
                            break;
                        case MonsterType.TypeHongMaoXingXing:
                            MonsterTypeHongMaoXingXing();
                            break;
                        case MonsterType.TypeZiBaoBing:
                            MonsterTypeZiBaoBing();
                            break;
                        case MonsterType.TypeDaoZei:
                            MonsterTypeDaoZei();
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // An invisible hero is not found; the check runs again each frame, so the monster
                // finds the hero once invisibility ends.
                if (Vector2.Distance(trans.position, mHero.position) < FoundDistance
                    && !MonoSingleton<LevelEndlessManager>.Instance.thePlayerController.IsYinShen)
                {
                    isRunState = true;
                    // Stops the patrol tween so it no longer moves the monster while it chases.
                    trans.DOKill();
                    StartCoroutine(MonsterFound());
                }
            }
        }

        // Line from the center to v_groundCheck against the Ground layer only; 1 << layer turns
        // the index into a mask. This check also runs for sleeping monsters.
        isGround = Physics2D.Linecast(trans.position, v_groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
        if (isGround)
        {
            shadow.gameObject.SetActive(true);
        }
        else
        {
            shadow.gameObject.SetActive(false);
        }

        // Falling below -20 removes the monster without Dead, so there is no kill count, effect or
        // rune.
        if (trans.position.y < -20f)
        {
            Destroy(trans.gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        switch (col.transform.tag)
        {
            case "neutral":
                // The other object must carry a MonsterController. Only a neutral monster that is
                // chasing kills this one.
                if (col.transform.GetComponent<MonsterController>().isRunState)
                {
                    Dead();
                }
                break;
            default:
                break;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        switch (col.tag)
        {
            case "heroSkill":
                // DaoZei is immune to hero skills. The luoshi skill only logs and kills nothing.
                if (theMonsterType != MonsterType.TypeDaoZei)
                {
                    switch (col.name)
                    {
                        case "effect_skill_luoshi(Clone)":
                            Debug.Log(111);
                            break;
                        default:
                            Dead();
                            break;
                    }
                }
                break;
            case "TriJumpR":
                // A rotation other than 0 means the monster faces right. A chasing monster is
                // thrown up and right at (5, 6).
                if (trans.localRotation != Quaternion.Euler(0f, 0f, 0f))
                {
                    if (isRunState)
                    {
                        rigid.velocity = Vector3.zero;
                        rigid.velocity = new Vector2(5, 6);
                    }
                }
                break;
            case "TriJumpL":
                // Facing left, XiNiu is thrown up and left at (-5, 6).
                if (trans.localRotation == Quaternion.Euler(0f, 0f, 0f))
                {
                    if (theMonsterType == MonsterType.TypeXiNiu)
                    {
                        rigid.velocity = Vector3.zero;
                        rigid.velocity = new Vector2(-5, 6);
                    }
                    else
                    {
                        trans.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                }
                break;
            case "TriJumpTR":
                // Any monster except an immobile one, even while patrolling, gets a near-vertical
                // hop of (1, 8) or (-1, 8) in the direction it faces.
                if (trans.localRotation != Quaternion.Euler(0f, 0f, 0f) && theMonsterType != MonsterType.TypeImmobility)
                {
                    rigid.velocity = Vector3.zero;
                    rigid.velocity = new Vector2(1, 8);
                }
                break;
            case "TriJumpTL":
                if (trans.localRotation == Quaternion.Euler(0f, 0f, 0f) && theMonsterType != MonsterType.TypeImmobility)
                {
                    rigid.velocity = Vector3.zero;
                    rigid.velocity = new Vector2(-1, 8);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs once per monster after it notices the hero. It zeroes both speeds and plays the found
    /// animation and effect. It then waits _time seconds: 1 by default, 0.3 for DaoZei. XiNiu also
    /// shows a UI warning.
    /// </summary>
    IEnumerator MonsterFound()
    {
        speedTemp = 0f;
        // walkSpeed is set to 0 for good; nothing in this class restores it.
        walkSpeed = 0f;
        float _time = 1f;
        monsterAnimator.Play(foundHash);
        UnityEngine.Object.Instantiate(effect_monster_found, v_found.position, Quaternion.identity);


        switch (theMonsterType)
        {
            case MonsterType.TypeXiNiu:
                MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.ShowWarningXiNiu();
                break;
            case MonsterType.TypeDaoZei:
                _time = 0.3f;
                break;
        }

        // Removes the sleep effect left on a monster that MonsterAttack woke, since only awake
        // monsters reach this point.
        Destroy(effectObj_monster_sleep);
        yield return new WaitForSeconds(_time);
        monsterAnimator.Play(runHash);
        
        // Chasing starts again from RunSpeed, then accelerates.
        speedTemp = RunSpeed;
        isFoundEndState = true;
    }

    //普通类型怪物
    void MonsterTypeCommon()
    {
        // Each frame while not attacking, the monster faces the hero, accelerates and steps toward
        // the hero. Land units aim at the hero's full position, and air units keep their own
        // height. Example: at speedTemp 6 and 60 fps, one step is 0.1 units.
        if (!isAttackState)
        {
            LookAtHero();

            if (speedTemp < speedMaximum)
            {
                speedTemp += Time.deltaTime * speedAdd;
            }
            monsterAnimator.Play(runHash);

            Vector2 _targetPos = Vector2.zero;
            switch (theMonsterUnit)
            {
                case MonsterUnit.UnitLand:
                    _targetPos = mHero.position;
                    
                    break;
                case MonsterUnit.UnitAir:
                    _targetPos = new Vector2(mHero.position.x, trans.position.y);
                    
                    break;
            }
            trans.position = Vector2.MoveTowards(trans.position, _targetPos, Time.deltaTime * speedTemp);

            // MonsterAttackWait sets isAttackState before it first yields, so this check does not
            // restart the attack every frame. Melee monsters start no attack here.
            if (theAttackType == AttackType.range)
            {
                if (Vector2.Distance(trans.position, mHero.position) <= AttackRange)
                {
                    StartCoroutine(MonsterAttackWait());
                }
            }
        }
    }
    //静止的 
    void MonsterTypeImmobility()
    {
        // Immobile monsters only turn toward the hero and idle, and they use the same range rule.
        if (!isAttackState)
        {
            LookAtHero();
            monsterAnimator.Play(idleHash);

            if (theAttackType == AttackType.range)
            {
                if (Vector2.Distance(trans.position, mHero.position) <= AttackRange)
                {
                    StartCoroutine(MonsterAttackWait());
                }
            }
        }
    }

    //犀牛怪物
    void MonsterTypeXiNiu()
    {
        // XiNiu faces the hero only on the first call. It then charges along its local left, which
        // is world left at rotation 0 and right at 180, and never re-aims or accelerates.
        if (!isAttackState)
        {
            if (isOnce1)
            {
                LookAtHero();
                isOnce1 = false;
            }
            monsterAnimator.Play(attackHash);
            trans.Translate(Vector3.left * speedTemp * Time.deltaTime);
        }
    }

    //红毛星星
    void MonsterTypeHongMaoXingXing()
    {
        // Chases like a land Common monster but never checks AttackRange, so attacks come only
        // from MonsterAttack calls.
        if (!isAttackState)
        {
            LookAtHero();

            if (speedTemp < speedMaximum)
            {
                speedTemp += Time.deltaTime * speedAdd;
            }
            monsterAnimator.Play(runHash);

            
            trans.position = Vector2.MoveTowards(trans.position, mHero.position, Time.deltaTime * speedTemp);
        }
    }

    //子保并
    void MonsterTypeZiBaoBing()
    {
        // Starts the 8 s fuse on the first call. The monster then chases without turning toward
        // the hero.
        if (isOnce1)
        {
            isOnce1 = false;
            StartCoroutine(WaitZiBaoBing());
        }
        if (!isAttackState)
        {
            if (speedTemp < speedMaximum)
            {
                speedTemp += Time.deltaTime * speedAdd;
            }
            monsterAnimator.Play(runHash);


            trans.position = Vector2.MoveTowards(trans.position, mHero.position, Time.deltaTime * speedTemp);
        }
    }
    /// <summary>
    /// After 8 s, MonsterAttack deals CommonDamage and runs the ZiBaoBing branch of
    /// MonsterAttackWait, which removes the monster.
    /// </summary>
    IEnumerator WaitZiBaoBing()
    {
        yield return new WaitForSeconds(8f);
        MonsterAttack();
    }

    //刀贼
    void MonsterTypeDaoZei()
    {
        // At rotation 180, local -x is world +x, so DaoZei runs right at a constant RunSpeed. It
        // ignores the hero, speedTemp and isAttackState.
        trans.rotation = Quaternion.Euler(0f, 180f, 0f);
        monsterAnimator.Play(runHash);
        trans.Translate(RunSpeed * -1f * Time.deltaTime, 0f, 0f);

    }


    //怪物攻击，接受来自动画事件的消息
    public void MonsterAttack()
    {
        // A sleeping monster's first call only wakes it and costs the hero 1 health. The found
        // check in Update can then trigger a chase. An awake call starts MonsterAttackWait before
        // dealing CommonDamage.
        if (isSleepState)//是睡眠状态
        {
            isSleepState = false;
            MonoSingleton<LevelEndlessManager>.Instance.thePlayerController.Health(-1);
        }
        else//不是睡眠状态
        {
            StartCoroutine(MonsterAttackWait());
            MonoSingleton<LevelEndlessManager>.Instance.thePlayerController.Health(CommonDamage * -1);
        }
    }

    /// <summary>
    /// Each type's attack is followed by a shared 1.5 s cooldown that clears isAttackState and
    /// restores RunSpeed. XiNiu only gets that reset.
    /// </summary>
    IEnumerator MonsterAttackWait()
    {
        switch (theMonsterType)
        {
            case MonsterType.TypeXiNiu:

                break;
            case MonsterType.TypeHongMaoXingXing:
                // For 0.5 s the monster is kinematic and a trigger while it knocks the hero. The
                // push is (400, 600) when the hero is to its left and (-500, 600) when to its
                // right. Its full cycle is 2 s.
                isAttackState = true;
                speedTemp = 0f;
                monsterAnimator.Play(attackHash);
                trans.GetComponent<Rigidbody2D>().isKinematic = true;
                trans.GetComponent<PolygonCollider2D>().isTrigger = true;
                if (trans.position.x > mHero.position.x)
                {
                    mHero.GetComponent<Rigidbody2D>().AddForce(new Vector3(400f,600f));
                }
                else
                {
                    mHero.GetComponent<Rigidbody2D>().AddForce(new Vector3(-500f, 600f));
                }
                yield return new WaitForSeconds(0.5f);
                trans.GetComponent<Rigidbody2D>().isKinematic = false;
                trans.GetComponent<PolygonCollider2D>().isTrigger = false;

                break;
            case MonsterType.TypeZiBaoBing:
                speedTemp = 0f;
                // The explosion spawns at v_check and the object is destroyed. The coroutine stops
                // with the object, so the cooldown never ends.
                UnityEngine.Object.Instantiate(effect_monster_zibaobing, v_check.position, Quaternion.identity);
                Destroy(trans.gameObject);
                break;
            default:
                isAttackState = true;
                speedTemp = 0f;
                switch (theAttackType)
                {
                    case AttackType.melee:
                        monsterAnimator.Play(attackHash);
                        break;
                    case AttackType.range:
                        monsterAnimator.Play(attackHash);
                        break;
                    default:
                        break;
                }
                break;
        }



        yield return new WaitForSeconds(1.5f);
        isAttackState = false;
        speedTemp = RunSpeed;
    }

    void LookAtHero()
    {
        // Rotation 0 faces lower x and 180 faces higher x. When the x values are equal, the
        // monster faces right.
        if (trans.position.x > mHero.position.x)
        {
            trans.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else
        {
            trans.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
    }

    public void Dead()
    {
        // Order: kill counter, death effect, possible rune, per-name statistics, then removal.
        Golbal.KilledMonster++;

        Instantiate(effect_monsterDead, trans.position, Quaternion.Euler(new Vector3(270f, 0f, 0f)));
        GenerateRune();
        AnalyticsKilledMonsterTimes();
        Destroy(trans.gameObject);
    }

    void AnalyticsKilledMonsterTimes()
    {
        // Matches on the instance name, including the "(Clone)" suffix that Instantiate adds.
        // Variants 01 and 02 share one counter, and unlisted names only log a warning.
        switch (trans.name)
        {
            case "monster_yezhu01(Clone)":
            case "monster_yezhu02(Clone)":
                Golbal.Killed_yeZhu++;
                break;
            case "monster_shirenhua01(Clone)":
                Golbal.Killed_shiRenHua++;
                break;
            case "monster_zibaobing01(Clone)":
                Golbal.Killed_ziBaoBing++;
                break;
            case "monster_xiniu01(Clone)":
            case "monster_xiniu02(Clone)":
                Golbal.Killed_xiNiu++;
                break;
            case "monster_xiaosiqi01(Clone)":
                Golbal.Killed_xiaoSiQi++;
                break;
            case "monster_xiangjiaoxingxing01(Clone)":
                Golbal.Killed_xiangJiaoXingXing++;
                break;
            case "monster_toumaoniaoren01(Clone)":
                Golbal.Killed_touMaoNiaoRen++;
                break;
            case "monster_shuyao01(Clone)":
                Golbal.Killed_shuYao++;
                break;
            case "monster_niutouren01(Clone)":
                Golbal.Killed_niuTouRen++;
                break;
            case "monster_nanguatou01(Clone)":
                Golbal.Killed_nanGuaTou++;
                break;
            case "monster_hongmaoxingxing01(Clone)":
                Golbal.Killed_hongMaoXingXing++;
                break;
            case "monster_daozeiGem(Clone)":
                Golbal.Killed_daoZiGem++;
                break;
            case "monster_daozeiGold01(Clone)":
            case "monster_daozeiGold02(Clone)":
                Golbal.Killed_daoZiGold++;
                break;
            default:
                Debug.LogWarning(trans.name + "此怪物没有被统计进去!");
                break;
        }
    }

    void GenerateRune()
    {
        // A rune drops with 60% chance, and only when IsGetSkill returns true.
        if (UnityEngine.Random.value < 0.6f)
        {
            if (MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.IsGetSkill())
            {
                Instantiate(effect_other_rune, trans.position, Quaternion.identity);
                Golbal.RuneDrop++;
            }
        }
    }
}
