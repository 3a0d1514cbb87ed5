// Stand-in for the effect prefabs (Resources "effect/...") whose scripts, bodies or contact tags the run's code reaches.
using UnityEngine;
using static Player.Build;

namespace Player
{
    [Prefab("effect/other/effect_other_rune")]
    [Prefab("effect/skill/common/effect_skill_zhadan01")]
    [Prefab("effect/skill/common/effect_skill_zhadan02")]
    [Prefab("effect/skill/common/effect_skill_shandian01")]
    [Prefab("effect/skill/common/effect_skill_shandian02")]
    [Prefab("effect/skill/common/effect_skill_cili")]
    [Prefab("effect/skill/common/effect_skill_luoshi")]
    [Prefab("effect/skill/common/effect_skill_bati")]
    [Prefab("effect/skill/common/effect_skill_huoyanzhijing")]
    [Prefab("effect/skill/heros/effect_skill_juggernaut")]
    [Prefab("effect/skill/heros/effect_skill_centaurWarrunner")]
    [Prefab("effect/monster/effect_monster_zibaobing")]
    [Prefab("effect/monster/effect_monster_shuyao")]
    static class EffectPrefabs
    {
        static GameObject Build(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            GameObject e = Go(name);
            MapPrefabs.Sprite(e, 1, 1, name);
            switch (name)
            {
                case "effect_other_rune":   // a skill rune: flies ahead, picked up by the hero
                    e.tag = "rune";
                    MapPrefabs.Box(e, 0.8f, 0.8f, 0, true);
                    e.AddComponent<RuneConroller>();
                    SelfDestroy(e, 15f);
                    break;
                case "effect_skill_zhadan01":   // a thrown bomb: bursts on a monster or when its fuse ends
                    e.AddComponent<Rigidbody2D>();
                    MapPrefabs.Box(e, 0.5f, 0.5f);
                    e.AddComponent<Skill_ZhaDan>();
                    break;
                case "effect_skill_shandian01":   // the lightning field: strikes each monster it meets
                    MapPrefabs.Box(e, 20, 10, 0, true);
                    e.AddComponent<SKill_ShanDian>();
                    SelfDestroy(e, 1f);
                    break;
                case "effect_skill_cili":   // the magnet field: pulls the gold it meets
                    e.tag = "heroSkill_cili";
                    MapPrefabs.Box(e, 10, 10, 0, true);
                    e.AddComponent<Skill_CiLi>();
                    break;
                case "effect_monster_zibaobing":
                case "effect_monster_shuyao":   // monster blasts: hit the hero once
                    e.tag = "monsterSkill";
                    e.layer = MapPrefabs.MonsterSkill;
                    MapPrefabs.Box(e, 3, 3, 0, true);
                    SelfDestroy(e, 1.5f, name == "effect_monster_zibaobing");
                    break;
                default:   // hero skill strikes: kill the monsters they meet; blasts hit once
                    e.tag = "heroSkill";
                    MapPrefabs.Box(e, 3, 3, 0, true);
                    if (name == "effect_skill_zhadan02" || name == "effect_skill_shandian02") SelfDestroy(e, 1f, true);
                    break;
            }
            return e;
        }

        // SkillDestroy: removes the effect after time; a blast loses its collider at once.
        static void SelfDestroy(GameObject e, float time, bool blast = false)
        {
            SkillDestroy d = e.AddComponent<SkillDestroy>();
            d.time = time;
            d.IsImmediateFailure = blast;
        }
    }
}
