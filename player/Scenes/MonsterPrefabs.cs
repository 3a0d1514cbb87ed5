// Stand-in for the 16 monster prefabs (LoadEndLessMap.monsters, easiest first) and their shots (DamageBodyLeft/Right).
using UnityEngine;
using static MonsterController;
using static Player.Build;

namespace Player
{
    static class MonsterPrefabs
    {
        // name, tag, type, attack, unit, run speed, shots (left, right; null: none).
        static readonly (string name, string tag, MonsterType type, AttackType attack, MonsterUnit unit, float run, string left, string right)[] Table =
        {
            ("monster_yezhu01", "monster", MonsterType.TypeCommon, AttackType.melee, MonsterUnit.UnitLand, 3, null, null),
            ("monster_shirenhua01", "monster", MonsterType.TypeImmobility, AttackType.melee, MonsterUnit.UnitLand, 0, null, null),
            ("monster_daozeiGold01", "treasure", MonsterType.TypeDaoZei, AttackType.melee, MonsterUnit.UnitLand, 3, null, null),
            ("monster_yezhu02", "monster", MonsterType.TypeCommon, AttackType.melee, MonsterUnit.UnitLand, 4, null, null),
            ("monster_xiaosiqi01", "monster", MonsterType.TypeImmobility, AttackType.range, MonsterUnit.UnitLand, 0, "monster_xiaosiqiSkill", null),
            ("monster_xiangjiaoxingxing01", "monster", MonsterType.TypeCommon, AttackType.range, MonsterUnit.UnitLand, 3, "monster_xiangjiaoSkillL", "monster_xiangjiaoSkillR"),
            ("monster_toumaoniaoren01", "monster", MonsterType.TypeCommon, AttackType.range, MonsterUnit.UnitAir, 3, "monster_niaorenSkillL", "monster_niaorenSkillR"),
            ("monster_daozeiGold02", "treasure", MonsterType.TypeDaoZei, AttackType.melee, MonsterUnit.UnitLand, 4, null, null),
            ("monster_niutouren01", "monster", MonsterType.TypeCommon, AttackType.melee, MonsterUnit.UnitLand, 4, null, null),
            ("monster_shuyao01", "monster", MonsterType.TypeImmobility, AttackType.range, MonsterUnit.UnitLand, 0, null, null),
            ("monster_nanguatou01", "monster", MonsterType.TypeCommon, AttackType.range, MonsterUnit.UnitLand, 3, "monster_nanguatouSkill", null),
            ("monster_xiniu01", "neutral", MonsterType.TypeXiNiu, AttackType.melee, MonsterUnit.UnitLand, 6, null, null),
            ("monster_zibaobing01", "monster", MonsterType.TypeZiBaoBing, AttackType.melee, MonsterUnit.UnitLand, 3, null, null),
            ("monster_daozeiGem", "treasure", MonsterType.TypeDaoZei, AttackType.melee, MonsterUnit.UnitLand, 5, null, null),
            ("monster_hongmaoxingxing01", "monster", MonsterType.TypeHongMaoXingXing, AttackType.melee, MonsterUnit.UnitLand, 4, null, null),
            ("monster_xiniu02", "neutral", MonsterType.TypeXiNiu, AttackType.melee, MonsterUnit.UnitLand, 8, null, null),
        };

        /// <summary>
        /// One prefab is built per Table row, in Table order, so all[i] is row i, easiest first.
        /// Each monster is built through Host.BuildAsset, and only its transform is kept.
        /// </summary>
        public static Transform[] All()
        {
            var all = new Transform[Table.Length];
            for (int i = 0; i < all.Length; i++) all[i] = Host.BuildAsset(() => Monster(i)).transform;
            return all;
        }

        // A monster: MonsterController, body and collider on the root (monster layer); "model" (Animator and
        // the animation events) with v_attack; markers shadow, v_groundCheck, v_found and v_check (its head).
        static GameObject Monster(int i)
        {
            var d = Table[i];
            GameObject m = Go(d.name);
            // The tag comes straight from the table. It is "treasure" for the three daozei rows,
            // "neutral" for both xiniu rows and "monster" for the rest.
            m.tag = d.tag;
            m.layer = MapPrefabs.Monster;
            m.AddComponent<Rigidbody2D>();
            // Only the TypeHongMaoXingXing row gets a PolygonCollider2D. Every other row goes
            // through MapPrefabs.Box with 1, 1 and 0.5f.
            if (d.type == MonsterType.TypeHongMaoXingXing) m.AddComponent<PolygonCollider2D>();
            else MapPrefabs.Box(m, 1, 1, 0.5f);
            MonsterController c = m.AddComponent<MonsterController>();
            c.theMonsterType = d.type;
            c.theAttackType = d.attack;
            c.theMonsterUnit = d.unit;
            // Run speed comes from the table and is 0 for the three TypeImmobility rows. Walk
            // speed and common damage are the same 1 for every monster.
            c.RunSpeed = d.run;
            c.walkSpeed = 1;
            c.CommonDamage = 1;
            // FoundDistance depends on type: TypeXiNiu gives 15, TypeDaoZei gives 8, anything else
            // gives 10. For example, monster_xiniu02 gets 15, monster_daozeiGem gets 8 and
            // monster_yezhu01 gets 10.
            c.FoundDistance = d.type == MonsterType.TypeXiNiu ? 15 : d.type == MonsterType.TypeDaoZei ? 8 : 10;
            // AttackRange is 6 for range rows and 0 for melee rows. So monster_shuyao01 has range
            // 6 but no shots, because both its shot names are null.
            c.AttackRange = d.attack == AttackType.range ? 6 : 0;
            // Shots are built only for names that are not null. monster_xiaosiqi01 and
            // monster_nanguatou01 get only DamageBodyLeft, while the xiangjiao and niaoren rows
            // get both sides. Each call builds a separate shot object.
            if (d.left != null) c.DamageBodyLeft = Shot(d.left);
            if (d.right != null) c.DamageBodyRight = Shot(d.right);
            // The Animator, the sprite and MonsterAnimationEvent go on the "model" child, so the
            // root keeps only the Rigidbody2D, the collider and MonsterController.
            GameObject model = Go("model", m);
            model.AddComponent<Animator>();
            MapPrefabs.Sprite(model, 1, 1, d.name);
            model.AddComponent<MonsterAnimationEvent>();
            // v_attack sits under model at (-0.6, 0.6), so it moves with model. The shadow and the
            // other markers hang directly from the root.
            Go("v_attack", model).transform.localPosition = new Vector3(-0.6f, 0.6f, 0);
            MapPrefabs.Sprite(Go("shadow", m), 1, 0.2f, "shadow");
            Go("v_groundCheck", m).transform.localPosition = new Vector3(0, -0.3f, 0);
            Go("v_found", m).transform.localPosition = new Vector3(0, 1.5f, 0);
            Go("v_check", m).transform.localPosition = new Vector3(0, 1f, 0);
            return m;
        }

        // A monster's shot: tag monsterSkill on the shot layer, a body to push; the pumpkin's is solid, the others are triggers.
        static Transform Shot(string name)
        {
            GameObject s = Go(name);
            s.tag = "monsterSkill";
            s.layer = MapPrefabs.MonsterSkill;
            s.AddComponent<Rigidbody2D>();
            MapPrefabs.Sprite(s, 0.4f, 0.4f, name);
            // The comparison is false only for "monster_nanguatouSkill". That string has to change
            // along with the pumpkin's shot name in Table.
            MapPrefabs.Box(s, 0.4f, 0.4f, 0, name != "monster_nanguatouSkill");
            return s.transform;
        }
    }
}
