/*
 * Drives the running hero in an endless level. Start reads the current hero's stats from the
 * DateBase "dates" table, and Update moves the hero forward with a slow speed ramp. Collisions and
 * triggers change gold, gems, runes and life, and can show one-time tutorials. Damage flows
 * through Health, or HeroDropHurt for falls, then into Reborn, which either opens the paid revive
 * panel or calls HeroDead. UseSkill applies skills by name. Each timed skill runs as a coroutine
 * started by its string name, so a later StopCoroutine with the same name can cancel an earlier
 * run. These coroutines share the speed fields, the protection flags and the hero material.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Expects child transforms named shadow, v_ground, v_attack, v_foot and v_hit. It also needs a
/// Rigidbody2D on the same object and an Animator and SkinnedMeshRenderer among its children; Start
/// looks all of them up.
/// </summary>
public class PlayerController : MonoBehaviour
{
    Transform trans;
    /// <summary>
    /// Per-renderer material whose alpha is tweened by invisibility, the hit blink and the cannon
    /// skill, so all of those fades share one tween target.
    /// </summary>
    Material transColor;
    /// <summary>
    /// Scale captured in Start; the shanxian and bati skills tween back to it, so any other scale
    /// change made after Start would be overwritten by them.
    /// </summary>
    Vector3 mHeroScaleTemp;

    [HideInInspector]
    public float mHeroSpeed;
    float mHeroSpeedMax;
    /// <summary>
    /// Temp01 is the starting speed after any courier bonus, and damage, falls and revives restore
    /// it. Temp02 follows the ramp in Update, so timed skills end at the ramped speed rather than
    /// the start speed.
    /// </summary>
    float mHeroSpeedTemp01, mHeroSpeedTemp02;

    /// <summary>
    /// Life is the current value and LifeMax caps healing. LifeLimit is the ceiling that the
    /// omniKnight skill may raise LifeMax to, one point per use.
    /// </summary>
    int mHeroLife, mHeroLifeMax, mHeroLifeLimit;

    string mHeroSkillName;
    float mHeroSkillDamage;
    /// <summary>
    /// The centaurWarrunner speed multiplier, the hero skill duration in seconds and the cooldown
    /// handed to the UI. Each stays 0 when the matching IsEnable key is absent from the hero
    /// record.
    /// </summary>
    float mHeroSkillSpeed;
    float mHeroSkillTime;
    int mHeroSkillCD;

    GameObject vfxJump01;
    GameObject effect_other_behit;

    Rigidbody2D heroRigidbody;
    Animator heroAnimator;
    Transform shadow;
    Transform hero_v_ground, hero_v_hit, hero_v_attack;
    [HideInInspector]
    public Transform hero_v_foot;
    Transform monster_v_head;

    GameObject effect_skill_centaurWarrunner;
    GameObject effect_skill_juggernaut;
    GameObject effect_skill_omniKnight;
    /// <summary>
    /// The effectBody fields hold the single live instance of the jisu and wudi effects, so a
    /// repeated cast reuses or replaces that instance instead of stacking copies.
    /// </summary>
    GameObject effect_skill_jisu, effectBody_skill_jisu, effect_skill_zhadan, effect_skill_zhadan02, effect_skill_shanxian;
    GameObject effect_skill_wudi, effectBody_skill_wudi;
    GameObject effect_skill_bati;
    GameObject effect_skill_shuaxin;
    GameObject effect_skill_yinshen, effect_skill_shandian01;
    GameObject effect_skill_tiaoyue;
    GameObject effect_skill_renjiandapao;
    GameObject effect_skill_huoyanzhijing;
    GameObject effect_skill_luoshi;
    GameObject effect_skill_cili;
    GameObject effect_skill_owl;
    GameObject effect_other_getGold;
    GameObject effect_other_dropGold, effect_other_dropLotsGold, effect_other_dropGem;
    GameObject effect_other_getRune;

    [HideInInspector]
    public bool IsYinShen;
    /// <summary>
    /// Damage guards read by Health. IsWuDi is set by the wudi skill, isWuDi02 by the post-hit
    /// blink and isWuDiDaPao by the cannon wind-up. Separate coroutines set and clear each one, so
    /// one ending does not clear another.
    /// </summary>
    bool IsWuDi, isWuDi02, isWuDiDaPao;
    [HideInInspector]
    public bool IsBaTi;
    /// <summary>
    /// True while a hero skill coroutine runs, plus one second after it. Health ignores a hit
    /// completely while this or IsBaTi is set, leaving speed untouched.
    /// </summary>
    bool isInSkill;

    // Hero animation hash
    int idleHash = Animator.StringToHash("idle");
    int runHash = Animator.StringToHash("run");
    int jump01Hash = Animator.StringToHash("jump01");
    int jump02Hash = Animator.StringToHash("jump02");
    int skillHash = Animator.StringToHash("skill");
    int deadHash = Animator.StringToHash("dead");
    /// <summary>
    /// Sideways and upward push applied on death, chosen once in Start.
    /// </summary>
    Vector2 deadForce;
    Vector2 rebornPos;

    /// <summary>
    /// Caches components and effect prefabs, then loads the current hero's record. Every stat key
    /// is the stat name, an underscore and the stored level.
    /// </summary>
    void Start()
    {
        trans = transform;
        // Reading .material gives this renderer its own material copy, so fading the hero does not
        // fade other objects that share the asset.
        transColor = trans.GetComponentInChildren<SkinnedMeshRenderer>().material;
        shadow = trans.FindChild("shadow");
        hero_v_ground = trans.FindChild("v_ground");
        hero_v_attack = trans.FindChildren("v_attack");
        hero_v_foot = trans.FindChildren("v_foot");
        hero_v_hit = trans.FindChildren("v_hit");

        vfxJump01 = Resources.Load("effect/other/vfx_other_jump01", typeof(GameObject)) as GameObject;
        effect_other_behit = Resources.Load("effect/other/effect_other_behit", typeof(GameObject)) as GameObject;
        effect_other_getGold = Resources.Load("effect/other/effect_other_getGold", typeof(GameObject)) as GameObject;
        effect_other_dropGold = Resources.Load("effect/other/effect_other_dropGold", typeof(GameObject)) as GameObject;
        effect_other_dropLotsGold = Resources.Load("effect/other/effect_other_dropLotsGold", typeof(GameObject)) as GameObject;
        effect_other_dropGem = Resources.Load("effect/other/effect_other_dropGem", typeof(GameObject)) as GameObject;
        effect_other_getRune = Resources.Load("effect/other/effect_other_getRune", typeof(GameObject)) as GameObject;

        effect_skill_centaurWarrunner = Resources.Load("effect/skill/heros/effect_skill_centaurWarrunner", typeof(GameObject)) as GameObject;
        effect_skill_juggernaut = Resources.Load("effect/skill/heros/effect_skill_juggernaut", typeof(GameObject)) as GameObject;
        effect_skill_omniKnight = Resources.Load("effect/skill/heros/effect_skill_omniKnight", typeof(GameObject)) as GameObject;
        effect_skill_jisu = Resources.Load("effect/skill/common/effect_skill_jisu", typeof(GameObject)) as GameObject;
        effect_skill_zhadan = Resources.Load("effect/skill/common/effect_skill_zhadan01", typeof(GameObject)) as GameObject;
        effect_skill_zhadan02 = Resources.Load("effect/skill/common/effect_skill_zhadan02", typeof(GameObject)) as GameObject;
        effect_skill_shanxian = Resources.Load("effect/skill/common/effect_skill_shanxian", typeof(GameObject)) as GameObject;
        effect_skill_wudi = Resources.Load("effect/skill/common/effect_skill_wudi", typeof(GameObject)) as GameObject;
        effect_skill_bati = Resources.Load("effect/skill/common/effect_skill_bati") as GameObject;
        effect_skill_shuaxin = Resources.Load("effect/skill/common/effect_skill_shuaxin") as GameObject;
        effect_skill_tiaoyue = Resources.Load("effect/skill/common/effect_skill_tiaoyue") as GameObject;
        effect_skill_luoshi = Resources.Load("effect/skill/common/effect_skill_luoshi") as GameObject;
        effect_skill_cili = Resources.Load("effect/skill/common/effect_skill_cili") as GameObject;
        effect_skill_yinshen = Resources.Load("effect/skill/common/effect_skill_yinshen") as GameObject;
        effect_skill_shandian01 = Resources.Load("effect/skill/common/effect_skill_shandian01") as GameObject;
        effect_skill_huoyanzhijing = Resources.Load("effect/skill/common/effect_skill_huoyanzhijing") as GameObject;
        effect_skill_renjiandapao = Resources.Load("effect/skill/common/effect_skill_renjiandapao") as GameObject;
        effect_skill_owl = Resources.Load("effect/courier/effect_skill_owl") as GameObject;

        DateBase.Date _hero = DateBase.db.SelectKey<DateBase.Date>("dates", "hero_" + Golbal.theCurrectHero);
        string _life_Level = _hero["life_Level"].ToString();
        // With life_Level stored as 2, the starting life is read from the key life_2; LifeMax
        // starts equal to it.
        mHeroLife = (int)_hero["life_" + _life_Level];
        mHeroLifeMax = mHeroLife;
        // Only the presence of lifeMax_IsEnable is checked, not its value. Without it the limit
        // equals the starting life, so omniKnight can never raise the maximum.
        if (_hero.ContainsKey("lifeMax_IsEnable"))
        {
            string _lifeMax_Level = _hero["lifeMax_Level"].ToString();
            mHeroLifeLimit = (int)_hero["lifeMax_" + _lifeMax_Level];
        }
        else
        {
            mHeroLifeLimit = mHeroLife;
        }
        MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.RefreshLife(mHeroLife.ToString());

        mHeroSpeed = 4f;
        mHeroSpeedMax = 50f;
        // The owl courier adds a percentage of the base speed. A stored value of 25 becomes 0.25,
        // so a base of 4 becomes 5. Its effect is parented to the hero so it travels along.
        if (MonoSingleton<LevelEndlessManager>.Instance.theCourierController.theCourierType == CourierController.CourierType.Owl)
        {
            DateBase.Date _courier_owl = DateBase.db.SelectKey<DateBase.Date>("dates", "courier_owl");
            string _rank = _courier_owl["rank"].ToString();
            float _value = (int)_courier_owl["value_" + _rank] * 0.01f;
            mHeroSpeed += mHeroSpeed * _value;
            GameObject _owl =   (GameObject)Instantiate(effect_skill_owl, hero_v_hit.position, Quaternion.identity);
            _owl.transform.SetParent(trans);
        }
        // Both saved speeds start equal and include the courier bonus, so a restore made before
        // the ramp has run lands on the same value either way.
        mHeroSpeedTemp01 = mHeroSpeed;
        mHeroSpeedTemp02 = mHeroSpeed;
        if (_hero.ContainsKey("skillTime_IsEnable"))
        {
            string _skillTime_Level = _hero["skillTime_Level"].ToString();
            mHeroSkillTime = (float)_hero["skillTime_" + _skillTime_Level];
        }
        if (_hero.ContainsKey("skillSpeed_IsEnable"))
        {
            string _skillSpeed_Level = _hero["skillSpeed_Level"].ToString();
            mHeroSkillSpeed = (float)_hero["skillSpeed_" + _skillSpeed_Level];
        }
        if (_hero.ContainsKey("skillCD_IsEnable"))
        {
            string _skillCD_Level = _hero["skillCD_Level"].ToString();
            mHeroSkillCD = (int)_hero["skillCD_" + _skillCD_Level];
        }

        mHeroScaleTemp = trans.localScale;

        heroRigidbody = trans.GetComponent<Rigidbody2D>();
        heroAnimator = trans.GetComponentInChildren<Animator>();

        IsWuDi = false;
        isWuDi02 = false;
        IsBaTi = false;
        IsYinShen = false;
        isInSkill = false;

        // Layer collision settings are global to the 2D physics world, and WaitYinShen switches
        // these pairs off. Turning them on here makes each run start with those collisions
        // enabled.
        Physics2D.IgnoreLayerCollision(10, 11, false);
        Physics2D.IgnoreLayerCollision(11, 12, false);

        // The integer overload of Random.Range excludes its maximum, so the sideways push is
        // between -100 and 99.
        deadForce = new Vector2(Random.Range(-100, 100), 300);
    }

    /// <summary>
    /// Each frame, ground contact decides the shadow and the run animation. While a run is active
    /// and not over, the hero also advances.
    /// </summary>
    void Update()
    {
        if (IsGround())
        {
            shadow.gameObject.SetActive(true);
            // A skill animation is left playing; otherwise being grounded forces the run state,
            // which is how a jump animation ends on landing.
            if (heroAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != skillHash)
            {
                heroAnimator.Play(runHash);
            }
        }
        else
        {
            shadow.gameObject.SetActive(false);
        }

        if (Golbal.IsGameStart && !Golbal.IsGameOver)
        {
            // The clamp runs before moving, so a boost set since the last frame cannot move the
            // hero faster than 50 per second.
            if (mHeroSpeed > mHeroSpeedMax)
            {
                mHeroSpeed = mHeroSpeedMax;
            }

            // Below 15 the speed creeps up by 0.05 per second, so going from 4 to 15 takes 220
            // seconds. Temp02 copies every step so skills restore the ramped value. Speeds at or
            // above 15 are not ramped.
            if (mHeroSpeed < 15)
            {
                mHeroSpeed += Time.deltaTime * 0.05f;
                mHeroSpeedTemp02 = mHeroSpeed;
                heroAnimator.speed += Time.deltaTime * 0.01f;
            }

            // Translate works in local space, so the hero moves along its own x axis.
            trans.Translate(mHeroSpeed * Time.deltaTime, 0, 0);
        }
        else
        {
            // Outside an active run the idle trigger is set every frame.
            heroAnimator.SetTrigger(idleHash);
        }
    }

    /// <summary>
    /// Solid collisions are dispatched on the other object's tag. Some tags are then matched on the
    /// instance name, which includes the (Clone) suffix that Instantiate adds.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        switch (col.gameObject.tag)
        {
            case "monster":
            case "neutral":
                Camera.main.DOShakeRotation(0.2f, 1.5f, 10, 90).OnComplete(ResetCamera);
                // Monsters and neutrals need a child named v_check. Comparing the hero's ground
                // probe with it decides between a stomp and a side hit; equal heights count as a
                // stomp.
                monster_v_head = col.transform.FindChild("v_check");
                if (hero_v_ground.position.y >= monster_v_head.position.y)
                {
                    heroRigidbody.AddForce(new Vector2(50, 200));
                    // After a stomp the hero bounces up, the input controller's jumpTimes is set
                    // to 1 and the monster's Dead is called.
                    MonoSingleton<LevelEndlessManager>.Instance.theInputController.jumpTimes = 1;
                    col.transform.GetComponent<MonsterController>().Dead();
                    AudioController.Play("beTrample");
                }
                else
                {
                    col.gameObject.GetComponent<MonsterController>().MonsterAttack();
                    // A side hit calls the monster's attack and changes no life here. The hero is
                    // pushed back and up when it is left of the monster, otherwise forward and
                    // higher.
                    if (trans.position.x < col.transform.position.x)
                    {
                        heroRigidbody.AddForce(new Vector2(-80, 100));
                    }
                    else
                    {
                        heroRigidbody.AddForce(new Vector2(200, 200));
                    }
                }
                break;
            case "monsterSkill":
                // Only this named projectile is handled. Other monsterSkill objects that collide
                // rather than trigger do nothing here.
                switch (col.gameObject.name)
                {
                    case "monster_nanguatouSkill(Clone)":
                        Destroy(col.gameObject);
                        Health(-1);
                        break;
                }
                break;
            case "treasure":
                // Destroy takes effect at the end of the frame, so the name read by the switch
                // below is still available.
                Destroy(col.gameObject);
                switch (col.gameObject.name)
                {
                    // Thief gold drops give 30 gold and the gem drop gives 1 gem, each with a
                    // burst at the hero.
                    case "monster_daozeiGold01(Clone)":
                    case "monster_daozeiGold02(Clone)":
                        Instantiate(effect_other_dropLotsGold, hero_v_hit.position, Quaternion.Euler(270, 0, 0));
                        Golbal.GoldValue += 30;
                        break;
                    case "monster_daozeiGem(Clone)":
                        Instantiate(effect_other_dropGem, hero_v_hit.position, Quaternion.Euler(270, 0, 0));
                        Golbal.GemValue++;
                        break;
                }
                break;
            case "trap":
                switch (col.gameObject.name)
                {
                    case "trap_Bomb(Clone)":
                        // The bomb trap gives a longer, stronger camera shake than a monster hit,
                        // explodes where the trap was and costs 1 life.
                        Camera.main.DOShakeRotation(1f, 4, 20, 90).OnComplete(ResetCamera);
                        Instantiate(effect_skill_zhadan02, col.transform.position, Quaternion.Euler(0, 0, 0));
                        Destroy(col.gameObject);
                        Health(-1);
                        break;
                }
                break;

        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        switch (col.tag)
        {
            case "monsterSkill":
                switch (col.name)
                {
                    // The zibaobing effect costs 2 life and is left in place. Any other monster
                    // skill trigger is destroyed and costs 1.
                    case "effect_monster_zibaobing(Clone)":
                        Health(-2);
                        break;
                    default:
                        Destroy(col.gameObject);
                        Health(-1);
                        break;
                }

                break;
            case "gold":
                Golbal.GoldValue++;
                GameObject _getGoldEffect = (GameObject)Instantiate(effect_other_getGold, hero_v_hit.position, Quaternion.identity);
                // Parenting the pickup effect keeps it moving with the hero.
                _getGoldEffect.transform.parent = trans;
                Destroy(col.gameObject);
                break;
            case "rune":
                Golbal.RuneGet++;
                MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.GetCommonSkill();
                GameObject _getRuneEffect = (GameObject)Instantiate(effect_other_getRune, hero_v_hit.position, Quaternion.identity);
                _getRuneEffect.transform.parent = trans;
                Destroy(col.gameObject);
                // The tutorial record is read on every rune pickup. The prompt shows only once,
                // because isRune is saved as true right after.
                DateBase.Date _tutorial = DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");
                if (!(bool)_tutorial["isRune"])
                {
                    // Time scale 0 freezes Update's movement and every WaitForSeconds in this
                    // class while the prompt is up.
                    Time.timeScale = 0;
                    MonoSingleton<TutorialManager>.Instance.ShowTutorial(true);
                    MonoSingleton<TutorialManager>.Instance.SetPos(TutorialManager.Position.Top);
                    MonoSingleton<TutorialManager>.Instance.SetDirection(TutorialManager.Head.Left);
                    MonoSingleton<TutorialManager>.Instance.RefreshText("看到没?<color=magenta>杀死怪物就有机率掉落技能符</color>,当你吃到符时就会获取技能!<color=magenta>技能就在右下角</color>,快去使用吧!");
                    // The skill button's grandparent is moved under the tutorial at sibling index
                    // 0. It is put back when the button is first pressed.
                    MonoSingleton<TutorialManager>.Instance.SetParentAndSibling(MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.Skill01Btn.transform.parent.parent, 0);
                    TDGAMission.OnBegin("指引_获得符文并使用技能");
                    // The listener removes itself, so later presses of the skill button leave the tutorial alone.
                    UnityEngine.Events.UnityAction onSkill = null;
                    onSkill = () =>
                    {
                        MonoSingleton<TutorialManager>.Instance.DeleteTutorial();
                        MonoSingleton<TutorialManager>.Instance.ResetParentAndSibling(MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.Skill01Btn.transform.parent.parent);
                        TDGAMission.OnCompleted("指引_获得符文并使用技能");
                        MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.Skill01Btn.onClick.RemoveListener(onSkill);
                    };
                    MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.Skill01Btn.onClick.AddListener(onSkill);
                    _tutorial["isRune"] = true;
                    DateBase.db.Update<DateBase.Date>("dates", _tutorial);
                }
                break;
        	case "deadfloor":

		    	Debug.Log("掉坑里咯!");
                // Falling into a pit goes through HeroDropHurt rather than Health, so protection
                // flags do not apply.
                HeroDropHurt();
                break;
        }
    }

    /// <summary>
    /// 确认是否在地板上
    /// </summary>
    /// <returns></returns>
    public bool IsGround()
    {
        // Casts a line from the hero's pivot to the v_ground child, against the Ground layer only.
        // The hit result converts to true when anything was struck.
        return Physics2D.Linecast(trans.position, hero_v_ground.position, 1 << LayerMask.NameToLayer("Ground"));
    }

    /// <summary>
    /// 跳跃支持
    /// </summary>

    /// <summary>
    /// 1级跳
    /// </summary>
    public void JumpOne()
    {
        // The jump animation is skipped during a skill animation, but the jump itself still
        // happens.
        if (heroAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != skillHash)
        {
            heroAnimator.Play(jump01Hash);
        }
        // Vertical speed is set rather than added, so each jump starts at the same upward speed
        // however fast the hero was falling. Horizontal speed is kept, and nothing here limits how
        // often a jump can run.
        heroRigidbody.velocity = new Vector2(heroRigidbody.velocity.x, 5);
        Instantiate(vfxJump01, hero_v_foot.position, Quaternion.Euler(0, 270, 90));
        AudioController.Play("jump01");
    }
    /// <summary>
    /// 二级跳
    /// </summary>
    public void JumpTwo()
    {
        if (heroAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash != skillHash)
        {
            heroAnimator.Play(jump02Hash);
        }
        // Same upward speed as the first jump, but with no dust effect.
        heroRigidbody.velocity = new Vector2(heroRigidbody.velocity.x, 5);
        AudioController.Play("jump02");
    }

    /// <summary>
    /// 获取金币
    /// </summary>
    public void GetGold()
    {
        // Adds 5 gold. Its effect is parented to the hero, unlike GetLotsGold's effect, which
        // stays where it spawned.
        Golbal.GoldValue += 5;
        GameObject _dropGoldEffect = (GameObject)Instantiate(effect_other_dropGold, hero_v_hit.position, Quaternion.identity);
        _dropGoldEffect.transform.parent = trans;
    }

    /// <summary>
    /// 获取大量金币
    /// </summary>
    public void GetLotsGold()
    {
        Golbal.GoldValue += 20;
        Instantiate(effect_other_dropLotsGold, hero_v_hit.position, Quaternion.identity);
    }

    /// <summary>
    /// 英雄生命值
    /// </summary>
    /// <param name="damage"></param>
    public void Health(int damage)
    {
        // Negative and zero values take the damage path; positive values heal. Zero still counts
        // as a hit: it plays the hurt effect, cancels boosts and starts the blink without lowering
        // life.
        if (damage <= 0)
        {
            if (IsBaTi || isInSkill)
            { }
            else if (IsWuDi || isWuDi02 || isWuDiDaPao)
            {
                // Invincibility blocks the life loss but still drops any boost back to the base
                // speed and animator speed 1.
                mHeroSpeed = mHeroSpeedTemp01;
                heroAnimator.speed = 1;
            }
            else
            {
                // With 3 life, Health(-2) leaves 1. A hit of -5 would give -2, which is clamped to
                // 0 below before reviving.
                mHeroLife += damage;
                Instantiate(effect_other_behit, hero_v_hit.position, Quaternion.Euler(0, 0, 0));
                // Only boosts are cancelled; a speed at or below the base is kept.
                if (mHeroSpeed > mHeroSpeedTemp01)
                {
                    mHeroSpeed = mHeroSpeedTemp01;
                    heroAnimator.speed = 1;
                }
                switch (Golbal.theCurrectHero)
                {
                    case Golbal.CurrectHero.juggernaut:
                        AudioController.Play("juggernaut_pain");
                        break;
                    case Golbal.CurrectHero.centaurWarrunner:
                        AudioController.Play("centaurWarrunner_pain");
                        break;
                    case Golbal.CurrectHero.omniKnight:
                        AudioController.Play("omniKnight_pain");
                        break;
                }
                // At 0 life the revive path runs. The blink below starts in both branches.
                if (mHeroLife <= 0)
                {
                    mHeroLife = 0;
                    Reborn();
                }
                else
                {
                    // The first hurt shows a tutorial once, since isHurt is saved as true. Its
                    // listener on the content button closes it and reports completion.
                    DateBase.Date _tutorial = DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");
                    if (!(bool)_tutorial["isHurt"])
                    {
                        Time.timeScale = 0;
                        MonoSingleton<TutorialManager>.Instance.ShowTutorial(true);
                        MonoSingleton<TutorialManager>.Instance.SetPos(TutorialManager.Position.Bottom);
                        MonoSingleton<TutorialManager>.Instance.SetDirection(TutorialManager.Head.Right);
                        MonoSingleton<TutorialManager>.Instance.RefreshText("不妙!<color=magenta>受到伤害会让你减速</color>,同时你会获得短暂的隐身效果,快快撤离吧!");
                        TDGAMission.OnBegin("指引_受到伤害");
                        MonoSingleton<TutorialManager>.Instance.ContentBtn.onClick.AddListener(() =>
                        {
                            MonoSingleton<TutorialManager>.Instance.DeleteTutorial();
                            TDGAMission.OnCompleted("指引_受到伤害");
                        });
                        _tutorial["isHurt"] = true;
                        DateBase.db.Update<DateBase.Date>("dates", _tutorial);
                    }
                }

                // Sets isWuDi02 for two seconds, so further calls to Health in that window take
                // the invincible branch.
                StartCoroutine("WaitBehit", 2);
            }
        }
        else
        {
            // Healing is capped at LifeMax, so life 2, max 3 and Health(5) ends at 3. Every heal,
            // whatever its source, shows the omniKnight effect at the feet.
            mHeroLife += damage;
            if (mHeroLife >= mHeroLifeMax)
            {
                mHeroLife = mHeroLifeMax;
            }
            GameObject _hp = (GameObject)Instantiate(effect_skill_omniKnight, hero_v_foot.position, Quaternion.identity);
            _hp.transform.parent = trans;
        }

        // The life label is refreshed on every path, including a hit that was ignored.
        MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.RefreshLife(mHeroLife.ToString());
    }

    /// <summary>
    /// 英雄坠落
    /// </summary>
    public void HeroDropHurt()
    {
        // Falls cost 2 life whatever the protection flags say. The game-over guard keeps a dead
        // hero from being hurt again.
        if (!Golbal.IsGameOver)
        {
            mHeroLife -= 2;
            // Cancels boosts and stops all motion before the hero is repositioned.
            mHeroSpeed = mHeroSpeedTemp01;
            heroAnimator.speed = 1;
            heroRigidbody.velocity = Vector2.zero;
            switch (Golbal.theCurrectHero)
            {
                case Golbal.CurrectHero.juggernaut:
                    AudioController.Play("juggernaut_pain");
                    break;
                case Golbal.CurrectHero.centaurWarrunner:
                    AudioController.Play("centaurWarrunner_pain");
                    break;
                case Golbal.CurrectHero.omniKnight:
                    AudioController.Play("omniKnight_pain");
                    break;
            }
            // At 0 life the revive path runs; otherwise Reset moves the hero to ground further
            // ahead.
            if (mHeroLife <= 0)
            {//死亡
                mHeroLife = 0;
                Reborn();
            }
            else
            {//重启 未死亡
                Reset();
            }
            // Grants 5 seconds of post-hit invulnerability, longer than the 2 seconds after a
            // normal hit, so the hero can land safely after the reposition; an earlier blink is
            // stopped so it cannot end this one.
            StopCoroutine("WaitBehit");
            StartCoroutine("WaitBehit", 5);

            MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.RefreshLife(mHeroLife.ToString());
        }
    }

    /// <summary>
    /// 英雄重启
    /// </summary>
    void Reset()
    {
        // Searches ahead of the fall point for ground above it. It steps 1 unit right at a time,
        // up to 100 steps, casts 50 units upward against Ground, and stops at the first hit. From
        // x = 20 with ground above x = 23, it stops after three steps at x = 23. With no hit,
        // rebornPos ends 100 units ahead.
        bool _hit = false;
        rebornPos = trans.position;
        for (int i = 0; i < 100; i++)
        {
            rebornPos += new Vector2(1, 0);
            Debug.Log(rebornPos);
            _hit = Physics2D.Raycast(rebornPos, new Vector2(0, 1), 50, 1 << LayerMask.NameToLayer("Ground"));
            if (_hit)
            {
                break;
            }
        }
        // The move waits 1.5 seconds of scaled time, so it is held while the time scale is 0.
        StartCoroutine(WaitReset(1.5f));
    }
    IEnumerator WaitReset(float time)
    {
        yield return new WaitForSeconds(time);
        // Only x comes from the search. A zero-length DOMove places the hero at a fixed height of
        // 4, and it drops from there.
        trans.DOMove(new Vector2(rebornPos.x, 4), 0);
        heroRigidbody.velocity = Vector2.zero;
        mHeroSpeed = mHeroSpeedTemp01;
        // Stopping first keeps an earlier invisibility from ending inside the new 5 seconds and
        // turning collisions back on early.
        StopCoroutine("WaitYinShen");
        StartCoroutine("WaitYinShen", 5);
    }
    /// <summary>
    /// 英雄重生
    /// </summary>
    void Reborn()
    {
        // With BuyRebornCount above 0 the purchase panel opens; otherwise the run ends at once.
        if (Golbal.BuyRebornCount > 0)
        {
            MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.OpenBuyRebornPanel();
            DateBase.Date _tutorial = DateBase.db.SelectKey<DateBase.Date>("dates", "tutorial");
	        if (!(bool)_tutorial["isBuyReborn"])
	        {
	            // Runs only while isBuyReborn is false, which it then saves as true. It pauses
	            // time, calls GemCalculation with 5, reports 2500 through TDGAVirtualCurrency and
	            // points the tutorial at the submit button.
	            Time.timeScale = 0;
	            MonoSingleton<MoneyManager>.Instance.GemCalculation(5);
	            TDGAVirtualCurrency.OnReward(2500, "指引赠送买活");
	            MonoSingleton<TutorialManager>.Instance.ShowTutorial(true);
	            MonoSingleton<TutorialManager>.Instance.SetPos(TutorialManager.Position.Bottom);
	            MonoSingleton<TutorialManager>.Instance.SetDirection(TutorialManager.Head.Left);
	            MonoSingleton<TutorialManager>.Instance.RefreshText("这么快就挂啦,噢,没关系,<color=magenta>我送你几颗宝石用来买活,</color>你就可以瞬间原地复活啦!");
	            MonoSingleton<TutorialManager>.Instance.SetParentAndSibling(MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.BuyRebornSubmitBtn.transform,0);
	            TDGAMission.OnBegin("指引_买活");
	            // The listener removes itself, so later revives leave the tutorial and the time scale alone.
	            UnityEngine.Events.UnityAction onBuyReborn = null;
	            onBuyReborn = ()=>
				{
					MonoSingleton<TutorialManager>.Instance.DeleteTutorial();
					MonoSingleton<TutorialManager>.Instance.ResetParentAndSibling(MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.BuyRebornSubmitBtn.transform);
					TDGAMission.OnCompleted("指引_买活");
					MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.BuyRebornSubmitBtn.onClick.RemoveListener(onBuyReborn);
				};
	            MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.BuyRebornSubmitBtn.onClick.AddListener(onBuyReborn);
	            _tutorial["isBuyReborn"] = true;
	            DateBase.db.Update<DateBase.Date>("dates", _tutorial);
	        }
        }
        else
        {//if not buy reborn probability, then hero will dead
            HeroDead();
        }
    }
    /// <summary>
    /// 立即重生
    /// </summary>
    public void BuyReborn()
    {
        // Searches the opposite way from Reset. It starts at height 5 above the current x and
        // casts 50 units downward, still stepping 1 unit right up to 100 times. The first step
        // already moves forward, so the hero never revives at exactly the x where it died.
        bool _hit = false;
        rebornPos = new Vector2(trans.position.x, 5);
        for (int i = 0; i < 100; i++)
        {
            rebornPos += new Vector2(1, 0);
            _hit = Physics2D.Raycast(rebornPos, new Vector2(0, -1), 50, 1 << LayerMask.NameToLayer("Ground"));
            if (_hit)
            {
                break;
            }
        }
        StartCoroutine(WaitReborn(0f));
    }
    /// <summary>
    /// Refills life to LifeMax, which omniKnight may have raised, updates the label and restores
    /// the base speed.
    /// </summary>
    IEnumerator WaitReborn(float time)
    {
        yield return new WaitForSeconds(time);
        trans.DOMove(new Vector2(rebornPos.x, 4), 0);
        heroRigidbody.velocity = Vector2.zero;
        mHeroLife = mHeroLifeMax;
        MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.RefreshLife(mHeroLife.ToString());
        mHeroSpeed = mHeroSpeedTemp01;
        StopCoroutine("WaitYinShen");
        StartCoroutine("WaitYinShen", 5f);//new re-born player has YinShen time 
    }
    /// <summary>
    /// 玩家死亡
    /// </summary>
    public void HeroDead()
    {
        // The IsGameOver guard makes death run once. Setting the flag also stops Update's
        // movement.
        if (!Golbal.IsGameOver)
        {
            Debug.Log("Dead!");
            Golbal.IsGameOver = true;
            switch (Golbal.theGameMode)
            {
                // Only Danren mode plays the death fall and records the score values; Jieli mode
                // goes straight to the shared game over.
                case Golbal.GameMode.Danren:
                    
                    heroAnimator.Play(deadHash);
                    heroRigidbody.AddForce(deadForce);
                    // Turning the collider into a trigger lets the body fall through the ground
                    // under the death force.
                    trans.GetComponent<Collider2D>().isTrigger = true;
                    mHeroSpeed = 0;
                    // Distance is the hero's x position truncated to an int, and time is whole
                    // seconds since the level loaded.
                    Golbal.MeterTotal = (int)trans.position.x;
                    Golbal.TimeTotal = (int)Time.timeSinceLevelLoad;
                    
                    break;
                case Golbal.GameMode.Jieli:
                    break;
            }
            MonoSingleton<LevelEndlessManager>.Instance.GameOver();
            // Only this component is destroyed, after one second; the hero object and its
            // Rigidbody2D remain.
            Destroy(trans.GetComponent<PlayerController>(), 1f);
        }
    }

    /// <summary>
    /// 玩家使用技能
    /// </summary>
    /// <param name="skillName"></param>
    public void UseSkill(string skillName)
    {
        // Dispatches a skill by its string name. Unknown names and both chuansongmen names do
        // nothing. Common skills bump a usage counter in Golbal, and most read their strength from
        // a skill_ record under value0_ or value1_ plus the stored rank.
        switch (skillName)
        {
            case "empty":
                Debug.Log("empty skill");
                break;
            case "juggernaut":
                MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.SkillHeroCD(mHeroSkillCD);
                GameObject _juggernaut = (GameObject)Instantiate(effect_skill_juggernaut, hero_v_attack.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                _juggernaut.transform.parent = hero_v_attack;
                Destroy(_juggernaut, mHeroSkillTime);

                // Stopping by name before starting makes a repeat cast restart the timer, instead
                // of leaving two runs that restore speed and clear isInSkill at different times.
                StopCoroutine("WaitJuggernaut");
                StartCoroutine("WaitJuggernaut", mHeroSkillTime);
                Camera.main.DOShakeRotation(0.5f, 3, 100, 90).OnComplete(ResetCamera);
                break;
            case "centaurWarrunner":
                Camera.main.DOShakeRotation(1f, 1, 10, 90).OnComplete(ResetCamera);
                MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.SkillHeroCD(mHeroSkillCD);
                // Speed 8 with a multiplier of 2 runs at 16 until the coroutine restores the
                // ramped speed. A multiplier left at 0 by a missing key stops the hero for the
                // skill's duration.
                mHeroSpeed *= mHeroSkillSpeed;
                heroAnimator.Play(skillHash);

                StopCoroutine("WaitCentaurWarrunner");
                StartCoroutine("WaitCentaurWarrunner", mHeroSkillTime);

                GameObject _centaurWarrunner = (GameObject)Instantiate(effect_skill_centaurWarrunner, hero_v_attack.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                _centaurWarrunner.transform.parent = hero_v_attack;
                Destroy(_centaurWarrunner, mHeroSkillTime);
                break;
            case "omniKnight":
                MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.SkillHeroCD(mHeroSkillCD);
                heroAnimator.Play("skill");
                // At full life with max 3 and limit 5, the max becomes 4 and Health(1) lifts life
                // to 4. Below full life the skill only heals 1, capped at the max.
                if (mHeroLife == mHeroLifeMax)
                {
                    if (mHeroLifeMax < mHeroLifeLimit)
                    {
                        mHeroLifeMax++;
                    }
                }
                Health(1);
                break;
            #region common skill
            case "jisu":
                Golbal.UseSkillJiSu++;
                StopCoroutine("WaitJiSu");
                StartCoroutine("WaitJiSu");
                break;
            case "zhadan":
                Golbal.UseSkillZhaDan++;
                DateBase.Date _zhadan = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_zhadan");
                string _zhadan_Level = _zhadan["rank"].ToString();
                int _value0_zhadan = (int)_zhadan["value0_" + _zhadan_Level];
                int _value1_zhadan = (int)_zhadan["value1_" + _zhadan_Level];
                // value0 sets the bomb count and value1 each bomb's explosion time. Each bomb is
                // thrown with a random force of 0 to 999 sideways and 200 to 499 upward.
                for (int i = 0; i < _value0_zhadan; i++)
                {
                    GameObject _zhadan01 = (GameObject)Instantiate(effect_skill_zhadan, hero_v_hit.position, Quaternion.identity);
                    _zhadan01.GetComponent<Skill_ZhaDan>().TimeExplosion = _value1_zhadan;
                    _zhadan01.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(0, 1000), Random.Range(200, 500)));
                }
                break;
            case "shanxian":
                Golbal.UseSkillShanXian++;
                Camera.main.DOShakeRotation(1f, 3, 20, 90).OnComplete(ResetCamera);
                DateBase.Date _shanxian = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_shanxian");
                string _shanxian_Level = _shanxian["rank"].ToString();
                int _value0_shanxian = (int)_shanxian["value0_" + _shanxian_Level];

                Instantiate(effect_skill_shanxian, hero_v_hit.position, Quaternion.identity);
                // The hero shrinks over 0.1 s while Translate moves it value0 units forward at
                // once. The second effect appears at the new v_hit position, because that child
                // moves with the hero. After a 0.3 s delay the scale springs back to the saved
                // scale.
                trans.DOScale(0, 0.1f);
                trans.Translate(_value0_shanxian, 0, 0);
                trans.DOScale(mHeroScaleTemp, 0.2f).SetEase(Ease.OutBack).SetDelay(0.3f);
                Instantiate(effect_skill_shanxian, hero_v_hit.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                break;
            case "huifu":
                Golbal.UseSkillHuiFu++;
                DateBase.Date _huifu = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_huifu");
                string _huifu_Level = _huifu["rank"].ToString();
                int _value0_huifu = (int)_huifu["value0_" + _huifu_Level];
                Health(_value0_huifu);
                break;
            case "courierGoat":
                // The goat courier heals 1 and, unlike the common skills, counts no usage.
                Health(1);
                break;
            case "wudi":
                Golbal.UseSkillWuDi++;
                StopCoroutine("WaitWuDi");
                StartCoroutine("WaitWuDi");
                break;
            case "bati":
                Golbal.UseSkillBaTi++;
                DateBase.Date _bati = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_bati");
                string _bati_Level = _bati["rank"].ToString();
                int _value0_bati = (int)_bati["value0_" + _bati_Level];

                // The hero grows to 1.5 times the saved scale. IsBaTi blocks all damage through
                // Health until WaitBaTi clears it after value0 seconds, which is also when the
                // effect is destroyed.
                trans.DOScale(mHeroScaleTemp * 1.5f, 0.3f).SetEase(Ease.OutBounce);
                GameObject _baTi = (GameObject)Instantiate(effect_skill_bati, hero_v_hit.position, Quaternion.identity);
                _baTi.transform.parent = hero_v_hit;
                IsBaTi = true;
                Destroy(_baTi, _value0_bati);

                StopCoroutine("WaitBaTi");
                StartCoroutine("WaitBaTi", _value0_bati);
                break;
            case "shuaxin":
                Golbal.UseSkillShuaXin++;
                GameObject _shuaxin = (GameObject)Instantiate(effect_skill_shuaxin, hero_v_hit.position, Quaternion.identity);
                _shuaxin.transform.parent = hero_v_hit;
                // The shuaxin effect plays and the UI's SKillReset is called.
                MonoSingleton<LevelEndlessManager>.Instance.theLevelEndLessUI.SKillReset();
                break;
            case "dapao":
                Golbal.UseSkillDaPao++;

                StopCoroutine("WaitRenPinDaPao");
                StartCoroutine("WaitRenPinDaPao");
                break;
            case "chuansongmen01":
                break;
            case "chuansongmen02":
                break;
            case "huoyanzhijing":
                Golbal.UseSkillHuoYanZhiJing++;

                StopCoroutine("WaitHuoYanZhiJing");
                StartCoroutine("WaitHuoYanZhiJing");
                break;
            case "luoshi":
                Golbal.UseSkillLuoShi++;
                DateBase.Date _luoshi = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_luoshi");
                string _luoshi_Level = _luoshi["rank"].ToString();
                int _value0_luoshi = (int)_luoshi["value0_" + _luoshi_Level];
                // The rock effect spawns 10 units ahead and 7 up. It is not parented, so it stays
                // put, and it is destroyed after value0 seconds.
                Vector3 _luoshiPos = new Vector3(trans.position.x + 10, trans.position.y + 7, trans.position.z);
                GameObject _luoshi01 = (GameObject)Instantiate(effect_skill_luoshi, _luoshiPos, Quaternion.identity);
                Destroy(_luoshi01, _value0_luoshi);
                break;
            case "tiaoyue":
                Golbal.UseSkillTiaoYue++;
                DateBase.Date _tiaoyue = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_tiaoyue");
                string _tiaoyue_Level = _tiaoyue["rank"].ToString();
                int _value0_tiaoyue = (int)_tiaoyue["value0_" + _tiaoyue_Level];
                // Setting both velocity components to value0 launches the hero at 45 degrees,
                // replacing its current velocity.
                heroRigidbody.velocity = new Vector2(_value0_tiaoyue, _value0_tiaoyue);
                GameObject _tiaoyue01 = (GameObject)Instantiate(effect_skill_tiaoyue, hero_v_foot.position, Quaternion.identity);
                break;
            case "cili":
                Golbal.UseSkillCiLi++;
                DateBase.Date _cili = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_cili");
                string _cili_Level = _cili["rank"].ToString();
                int _value0_cili = (int)_cili["value0_" + _cili_Level];
                GameObject _cili01 = (GameObject)Instantiate(effect_skill_cili, hero_v_hit.position, Quaternion.identity);
                _cili01.transform.SetParent(hero_v_hit);
                Destroy(_cili01, _value0_cili);
                break;
            case "shandian":
                Golbal.UseSkillShanDian++;
                // The lightning effect is not parented, so it stays where it was cast.
                Instantiate(effect_skill_shandian01, hero_v_hit.position, Quaternion.identity);
                Camera.main.DOShakeRotation(0.3f, 3, 80, 90).OnComplete(ResetCamera);
                break;
            case "yinshen":
                Golbal.UseSkillYinShen++;
                DateBase.Date _yinshen = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_yinshen");
                string _yinshen_Level = _yinshen["rank"].ToString();
                int _value0_yinshen = (int)_yinshen["value0_" + _yinshen_Level];
                GameObject _yinshen01 = (GameObject)Instantiate(effect_skill_yinshen, hero_v_hit.position, Quaternion.identity);
                // The invisibility effect follows the hero and lasts as long as WaitYinShen,
                // value0 seconds.
                _yinshen01.transform.SetParent(trans);
                Destroy(_yinshen01.gameObject, _value0_yinshen);
                StopCoroutine("WaitYinShen");
                StartCoroutine("WaitYinShen", _value0_yinshen);
                break;
            #endregion
            default:
                break;
        }
    }

    /// <summary>
    /// isInSkill covers the skill time plus a one-second grace. Speed returns to the ramped Temp02,
    /// not to the speed the skill started from.
    /// </summary>
    IEnumerator WaitCentaurWarrunner(float time)
    {
        isInSkill = true;
        yield return new WaitForSeconds(time);
        mHeroSpeed = mHeroSpeedTemp02;
        heroAnimator.Play(runHash);
        yield return new WaitForSeconds(1f);
        isInSkill = false;
    }
    IEnumerator WaitJuggernaut(float time)
    {
        isInSkill = true;
        // Juggernaut runs at the top speed of 50 for its whole duration.
        mHeroSpeed = mHeroSpeedMax;
        heroAnimator.Play(skillHash);
        yield return new WaitForSeconds(time);
        heroAnimator.Play(runHash);
        mHeroSpeed = mHeroSpeedTemp02;
        yield return new WaitForSeconds(1f);
        isInSkill = false;
    }
    #region common skill
    IEnumerator WaitJiSu()
    {
        DateBase.Date _jisu = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_jisu");
        string _rank = _jisu["rank"].ToString();
        // value0 is a percent, so 50 turns speed 10 into 15 for value1 seconds. A repeat cast
        // multiplies the already raised speed, and either way the skill ends at Temp02.
        float _speed = (int)_jisu["value0_" + _rank] * 0.01f;
        int _time = (int)_jisu["value1_" + _rank];
        // The effect instance is created only when none is alive and is then reparented, so repeat
        // casts show one effect.
        if (effectBody_skill_jisu == null)
        {
            effectBody_skill_jisu = (GameObject)Instantiate(effect_skill_jisu, hero_v_hit.position, Quaternion.identity);
        }
        effectBody_skill_jisu.transform.parent = hero_v_hit;
        mHeroSpeed = mHeroSpeed + mHeroSpeed * _speed;
        // Animator speed is set to 2 and later back to 1, which discards the gradual animator
        // increase from Update.
        heroAnimator.speed = 2;
        AudioController.Play("skill_jisu");
        yield return new WaitForSeconds(_time);
        Destroy(effectBody_skill_jisu);
        mHeroSpeed = mHeroSpeedTemp02;
        heroAnimator.speed = 1;
    }
    IEnumerator WaitWuDi()
    {
        DateBase.Date _skill = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_wudi");
        string _rank = _skill["rank"].ToString();
        int _time = (int)_skill["value0_" + _rank];
        // An existing effect is destroyed and replaced, so only one wudi effect is ever attached.
        if (effectBody_skill_wudi) {
            Destroy(effectBody_skill_wudi);
            effectBody_skill_wudi = (GameObject)Instantiate(effect_skill_wudi, hero_v_hit.position, Quaternion.identity);
        } else {
            effectBody_skill_wudi = (GameObject)Instantiate(effect_skill_wudi, hero_v_hit.position, Quaternion.identity);
        }
        
        effectBody_skill_wudi.transform.parent = hero_v_hit;
        IsWuDi = true;
        yield return new WaitForSeconds(_time);
        Destroy(effectBody_skill_wudi);
        IsWuDi = false;
    }
    IEnumerator WaitBaTi(int time)
    {
        // After the duration the hero shrinks back to the saved scale and IsBaTi is cleared.
        yield return new WaitForSeconds(time);
        trans.DOScale(mHeroScaleTemp, 0.3f).SetEase(Ease.InBounce);
        IsBaTi = false;
    }
    IEnumerator WaitRenPinDaPao()
    {
        DateBase.Date _skill = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_dapao");
        string _rank = _skill["rank"].ToString();
        int _force = (int)_skill["value0_" + _rank];

        // The main camera's CameraFollow smoothTime is set to 0.05 here and back to 0.1 about 21.3
        // seconds later (1.3 + 20).
        Camera.main.GetComponent<CameraFollow>().smoothTime = 0.05f;
        // The hero is invincible, stopped and faded out during the 1.3 second wind-up, then
        // launched with the configured horizontal force and an upward speed of 40. Its own flag
        // leaves the invincibility skill's running.
        isWuDiDaPao = true;
        Instantiate(effect_skill_renjiandapao, hero_v_hit.position, Quaternion.identity);
        mHeroSpeed = 0;
        heroRigidbody.velocity = Vector2.zero;
        transColor.DOFade(0, 0.1f);
        yield return new WaitForSeconds(1.3f);
        isWuDiDaPao = false;
        AudioController.Play("skill_renjiandapao");
        heroRigidbody.velocity = new Vector2(_force, 40);
        // Forward speed returns to the base speed while the launch velocity carries the hero.
        mHeroSpeed = mHeroSpeedTemp01;
        transColor.DOFade(1, 0.1f);
        Camera.main.DOShakeRotation(1, 3, 80, 90).OnComplete(ResetCamera);
        yield return new WaitForSeconds(20);
        Camera.main.GetComponent<CameraFollow>().smoothTime = 0.1f;
    }
    IEnumerator WaitHuoYanZhiJing()
    {
        DateBase.Date _skill = DateBase.db.SelectKey<DateBase.Date>("dates", "skill_huoyanzhijing");
        string _rank = _skill["rank"].ToString();
        int _time = (int)_skill["value0_" + _rank];
        GameObject _effect = (GameObject)Instantiate(effect_skill_huoyanzhijing, hero_v_hit.position, Quaternion.identity);
        _effect.transform.parent = hero_v_hit;
        // The effect's lifetime and the coroutine's wait are both value0 seconds.
        Destroy(_effect, _time);
        yield return new WaitForSeconds(_time);
    }
    IEnumerator WaitYinShen(float time)
    {
        // Collisions for layer pairs 10–11 and 11–12 are switched off for the whole physics world,
        // not only for this hero. Alpha fades to 0.3 over one second.
        Physics2D.IgnoreLayerCollision(10, 11, true);
        Physics2D.IgnoreLayerCollision(11, 12, true);
        transColor.DOFade(0.3f, 1);
        IsYinShen = true;

        yield return new WaitForSeconds(time);

        transColor.DOFade(1, 0.1f);
        Physics2D.IgnoreLayerCollision(10, 11, false);
        Physics2D.IgnoreLayerCollision(11, 12, false);
        IsYinShen = false;
    }
    IEnumerator WaitBehit(float time)
    {
        isWuDi02 = true;
        // Fades to 0 over 0.3 s and restarts forever, which makes the hero blink.
        transColor.DOFade(0f, 0.3f).SetLoops(-1);
        yield return new WaitForSeconds(time);
        // DOTween.Kill stops every tween on the material, including an invisibility fade still
        // running, before alpha is brought back to 1.
        DOTween.Kill(transColor);
        transColor.DOFade(1, 0.1f);
        isWuDi02 = false;
    }
    #endregion
    void ResetCamera()
    {
        // Shakes rotate the main camera, and each shake's OnComplete snaps the rotation back to
        // zero so the next shake starts level.
        Camera.main.transform.rotation = Quaternion.Euler(0, 0, 0);
    }
}
