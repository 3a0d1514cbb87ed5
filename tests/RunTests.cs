// Tests of jobs J24–J31: the endless run (start, running, jump, contacts, monsters, skills, life and end, pause).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>Run helpers: a run started from stored rows, the hero, monsters placed by the test.</summary>
    static class Run
    {
        /// <summary>
        /// Same read as in the online tests: a fresh read of the "dates" row with this id.
        /// </summary>
        public static DateBase.Date Row(string id) => DateBase.db.SelectKey<DateBase.Date>("dates", id);

        public static void Put(string id, string key, object value)
        {
            DateBase.Date r = Row(id);
            r[key] = value;
            // Same read-modify-write; the row must already exist.
            DateBase.db.Update("dates", r);
        }

        /// <summary>A run in a new world: rows changed as given ("id.key", value), then the scene (re)loaded with the same map each time; tutorials seen unless asked.</summary>
        public static World Start(bool tutorials = false, params (string row, object value)[] rows)
        {
            // The world is opened at levelEndLess; the scene is loaded again below, after the rows
            // are changed.
            var w = new World("levelEndLess");
            // Marking these tutorials as seen keeps their panels, which pause the run, from
            // appearing unless a test asks for them.
            if (!tutorials)
                foreach (string t in new[] { "isJump", "isRune", "isHeroSkill", "isHurt", "isBuyReborn" }) Put("tutorial", t, true);
            // "currectHero.0" sets field "0" of row currectHero: the part before the dot names the
            // row, the part after it the field.
            foreach (var (row, value) in rows) Put(row.Split('.')[0], row.Split('.')[1], value);
            // A fixed seed makes each run build the same map, so positions and drops repeat
            // between runs.
            UnityEngine.Random.InitState(1);
            // Reloading makes the scene read the changed rows; the short wait lets its Start
            // methods run.
            w.Run("scene levelEndLess", "wait 0.1");
            return w;
        }

        public static PlayerController Hero => Object.FindObjectOfType<PlayerController>();
        public static GameObject HeroObject => LevelEndlessManager.Instance.theLoadHero.Hero;
        public static string Text(World w, string obj) => w.Find(obj).GetComponent<Text>().text;
        public static string Sprite(World w, string obj) => w.Find(obj).GetComponent<Image>().sprite.name;

        /// <summary>A monster from the map's prefabs at (hero x + dx, y); seed: the draws of its Start (4 sleeps, 0 patrols).</summary>
        public static GameObject Spawn(World w, string name, float dx, float y = 0f, int seed = 0)
        {
            // First throws if no map prefab has that name.
            Transform prefab = Object.FindObjectOfType<LoadEndLessMap>().monsters.First(m => m.name == name);
            Vector3 at = HeroObject.transform.position;
            var m = Object.Instantiate(prefab, new Vector3(at.x + dx, y, 0), Quaternion.identity).gameObject;
            // The seed is set after instantiation but before the wait in which the monster's Start
            // draws from it.
            UnityEngine.Random.InitState(seed);
            w.Run("wait 0.03");
            return m;
        }

        public static void Touch(GameObject a, GameObject b)
        {
            // The contact is reported, then one frame runs, so its effects are in place before the
            // caller asserts.
            Host.Touch(a, b);
            Host.Frame();
        }

        /// <summary>
        /// The short-name hash of the layer-0 state, to compare with Animator.StringToHash.
        /// </summary>
        public static int State(GameObject monster) => monster.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash;

        /// <summary>
        /// Counts only active objects whose name matches exactly, such as
        /// "effect_monster_found(Clone)".
        /// </summary>
        public static int Count(string name) => Player.Commands.All().Count(g => g.name == name && g.activeInHierarchy);
    }

    public class RunTests
    {
        [Fact]
        public void J24_Run_starts_with_saved_hero_courier_map_hud_and_counters_reset()
        {
            // currectHero field 0 picks the hero, and slot 2 is changed to cili. Slots 1 and 3
            // keep jisu and wudi, as checked below.
            using var w = Run.Start(false, ("currectHero.0", "juggernaut"), ("currectCourier.name", "donkey"), ("hero_juggernaut.skillSlot2", "cili"));
            // These are set before the scene is reloaded so the test can see the run reset them to
            // 0.
            Golbal.GoldValue = 99;   // a previous run's totals
            Golbal.KilledMonster = 3;
            w.Run("scene levelEndLess", "wait 0.1");
            Assert.Equal(Golbal.CurrectHero.juggernaut, Golbal.theCurrectHero);
            GameObject hero = w.Find("juggernaut(Clone)");
            Assert.Same(hero, Run.HeroObject);
            Assert.Equal("donkey(Clone)", hero.transform.Find("donkey(Clone)").name);
            Assert.Equal(CourierController.CourierType.Donkey, LevelEndlessManager.Instance.theCourierController.theCourierType);
            Assert.Single(Host.SceneObjectsOf<CourierController>());
            // The juggernaut starts with 2 lives.
            Assert.Equal("2", Run.Text(w, "LifeText"));
            Assert.Equal("juggernaut", Run.Sprite(w, "SkillHeroBtn/icon"));
            Assert.Equal(new[] { "jisu", "cili", "wudi" }, new[] { "Skill01Btn", "Skill02Btn", "Skill03Btn" }.Select(b => Run.Sprite(w, b)));
            Assert.True(w.Find("Map/floorStart(Clone)").activeSelf);
            Assert.Equal(0, Golbal.GoldValue);
            Assert.Equal(0, Golbal.KilledMonster);
            // A new run allows 2 revivals.
            Assert.Equal(2, Golbal.BuyRebornCount);
            Assert.True(Golbal.IsGameStart && !Golbal.IsGameOver);
            Assert.Contains("Analytics.CustomEvent courier.use {name=Donkey}", w.Output);
            Assert.True(AudioController.IsPlaying("LevelBG"));
        }

        [Fact]
        public void J25_Hero_speeds_up_distance_shows_map_made_ahead_removed_behind_camera_follows()
        {
            using var w = Run.Start();
            float speed = Run.Hero.mHeroSpeed;
            // After 14 s the hero must be over 0.6 faster and past x 60.
            w.Run("wait 14");
            Transform hero = Run.HeroObject.transform;
            Assert.True(Run.Hero.mHeroSpeed > speed + 0.6f);
            Assert.True(hero.position.x > 60);
            // The distance shown is the hero's x cut to an int, followed by "m".
            Assert.Equal((int)hero.position.x + "m", Run.Text(w, "MeterText"));
            // Tiles kept 30 ahead and behind, mountains and clouds 200; gold and monsters on the tiles made ahead.
            var map = w.Find("Map").transform.Cast<Transform>().ToList();
            foreach (var (kind, reach) in new[] { ("floor", 30), ("mountain", 200), ("cloud", 200) })
            {
                var dx = map.Where(t => t.name.StartsWith(kind)).Select(t => t.position.x - hero.position.x).ToList();
                // Max > reach − 1 means tiles are made about reach ahead. Min > −reach − 1 means
                // nothing stays more than about reach behind. For floor that is 29 and −31.
                Assert.True(dx.Max() > reach - 1 && dx.Min() > -reach - 1, kind);
            }
            Assert.Contains(map, t => t.name.StartsWith("gold") && t.position.x > hero.position.x);
            Assert.Contains(map, t => t.name.StartsWith("monster_") && t.position.x > hero.position.x);
            // The camera stays about 3.5 ahead of the hero, within 1.
            Assert.Equal(hero.position.x + 3.5f, Camera.main.transform.position.x, 1f);
            // Coins spin (EffectRotate); a rune flies ahead of the hero (RuneConroller).
            Transform coin = Object.Instantiate(Object.FindObjectOfType<LoadEndLessMap>().gold[0]).GetChild(0);
            Quaternion turn = coin.rotation;
            var rune = (GameObject)Object.Instantiate(Resources.Load("effect/other/effect_other_rune"), hero.position, Quaternion.identity);
            w.Run("wait 1");
            Assert.NotEqual(turn, coin.rotation);
            Assert.True(rune.transform.position.x > hero.position.x);
        }

        [Fact]
        public void J26_Taps_jump_and_double_jump_first_tap_shows_jump_tutorial_once()
        {
            // With tutorials on, the first tap also opens the jump tutorial, which stops time.
            using var w = Run.Start(tutorials: true);
            string said = w.Run("click InputArea");
            Assert.Contains("AudioController: Play jump01", said);
            Assert.Contains("点击屏幕就是跳跃", Run.Text(w, "TutorialPanel(Clone)/bg/Text"));
            Assert.Equal(0f, Time.timeScale);
            Assert.True((bool)Run.Row("tutorial")["isJump"]);
            // Clicking the tutorial's background closes it and restores time.
            w.Run("click bg", "wait 0.1");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(w.Find("TutorialPanel(Clone)"));
            // Off the ground (the body is not simulated: the test lifts it): the second tap jumps again, a third does nothing.
            Transform hero = Run.HeroObject.transform;
            // The body is not simulated, so lifting it by hand is what puts the hero off the
            // ground.
            hero.position = new Vector3(hero.position.x, 3, 0);
            // The second jump plays jump02 and sets the upward velocity to 5.
            Assert.Contains("Play jump02", w.Run("click InputArea"));
            Assert.Equal(5f, hero.GetComponent<Rigidbody2D>().velocity.y);
            Assert.DoesNotContain("Play jump", w.Run("click InputArea"));
            // Back at y 0 the jump count resets. This ground jump plays jump01 and does not start
            // the tutorial again.
            hero.position = new Vector3(hero.position.x, 0, 0);
            said = w.Run("click InputArea");
            Assert.Contains("Play jump01", said);
            Assert.DoesNotContain("Mission.OnBegin", said);
            // Only the two ground jumps leave a jump effect.
            Assert.Equal(2, Run.Count("vfx_other_jump01(Clone)"));
        }

        [Fact]
        public void J27_Contacts_pick_up_gold_treasure_runes_magnet_pulls_traps_shots_and_pits_hurt()
        {
            // Life level 5 and an empty slot 1 for the rune. Only the jump tutorial is marked
            // seen, so the rune and hurt tutorials still appear.
            using var w = Run.Start(true, ("hero_centaurWarrunner.life_Level", 5), ("hero_centaurWarrunner.skillSlot1", "empty"), ("hero_centaurWarrunner.skillSlot2", "jisu"), ("hero_centaurWarrunner.skillSlot3", "jisu"), ("tutorial.isJump", true));
            GameObject hero = Run.HeroObject;
            LoadEndLessMap map = Object.FindObjectOfType<LoadEndLessMap>();
            // gold[1] is a group of coins. Touching one removes it, leaving 4 of the 5.
            Transform coins = Object.Instantiate(map.gold[1], hero.transform.position + new Vector3(6, 0, 0), Quaternion.identity);
            Run.Touch(hero, coins.GetChild(0).gameObject);
            Assert.Equal(1, Golbal.GoldValue);
            Assert.Equal(4, coins.childCount);
            // Magnet: the field pulls the coins it meets towards the hero.
            w.Run("send " + hero.name + " UseSkill cili");
            // Only the coin the magnet's field touches is pulled in.
            Run.Touch(w.Find("effect_skill_cili(Clone)"), coins.GetChild(3).gameObject);
            w.Run("wait 0.5");
            Assert.True(Vector2.Distance(coins.GetChild(3).position, hero.transform.position) < 0.5f);
            // A thief's treasure.
            Run.Touch(hero, Run.Spawn(w, "monster_daozeiGem", 3));
            Assert.Equal(1, Golbal.GemValue);
            Assert.Equal(0, Run.Count("monster_daozeiGem(Clone)"));
            // A rune fills the first empty slot; the first one shows its tutorial, closed by using the skill.
            Run.Touch(hero, (GameObject)Object.Instantiate(Resources.Load("effect/other/effect_other_rune"), hero.transform.position, Quaternion.identity));
            Assert.Equal(1, Golbal.RuneGet);
            Assert.Equal("jisu", Run.Sprite(w, "Skill01Btn"));
            Assert.Contains("技能符", Run.Text(w, "TutorialPanel(Clone)/bg/Text"));
            Assert.True((bool)Run.Row("tutorial")["isRune"]);
            // Using the skill the rune put in slot 1 closes the rune tutorial and empties the
            // slot.
            w.Run("wait 0.1", "click Skill01Btn");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("empty", Run.Sprite(w, "Canvas/LevelEndlessUI/Skills/Skill01/Skill01Btn"));
            // Trap, monster shot, pit.
            Run.Touch(hero, Object.Instantiate(map.gold[2], hero.transform.position, Quaternion.identity).gameObject);
            Assert.Equal("7", Run.Text(w, "LifeText"));
            Assert.Equal(1, Run.Count("effect_skill_zhadan02(Clone)"));
            // Clicking the background closes the hurt tutorial the trap opened.
            w.Run("click bg", "wait 2.1");
            Transform shot = map.monsters.First(m => m.name == "monster_nanguatou01").GetComponent<MonsterController>().DamageBodyLeft;
            Run.Touch(hero, Object.Instantiate(shot, hero.transform.position, Quaternion.identity).gameObject);
            Assert.Equal("6", Run.Text(w, "LifeText"));
            // The shot is used up on contact: 7 to 6.
            Assert.Equal(0, Run.Count("monster_nanguatouSkill(Clone)"));
            w.Run("wait 2.1");
            float x = hero.transform.position.x;
            int mark = w.Output.Length;
            // Falling into a pit costs two lives, 6 to 4.
            Run.Touch(hero, Object.Instantiate(map.floorEnd, hero.transform.position, Quaternion.identity).Find("deadfloor").gameObject);
            Assert.Contains("掉坑里咯!", w.Output.Substring(mark));
            Assert.Equal("4", Run.Text(w, "LifeText"));
            w.Run("wait 1.6");
            // 1.6 s later the hero is placed further ahead at y 4 and made invisible.
            Assert.True(hero.transform.position.x > x && hero.transform.position.y == 4f);
            Assert.True(Run.Hero.IsYinShen);
        }

        [Fact]
        public void J28_Monsters_sleep_or_patrol_find_chase_attack_by_type_shoot_and_die_with_counts_and_runes()
        {
            using var w = Run.Start();
            // Seed 4 makes the first boar sleep; seed 0 makes the second patrol.
            GameObject sleeper = Run.Spawn(w, "monster_yezhu01", 9, 0, 4), walker = Run.Spawn(w, "monster_yezhu02", 40);
            Assert.Equal(Animator.StringToHash("stun"), Run.State(sleeper));
            Assert.Equal(1, Run.Count("effect_monster_sleep(Clone)"));
            // The patrolling boar is turned 180° to walk away from the hero.
            Assert.Equal(Quaternion.Euler(0, 180, 0), walker.transform.rotation);
            float walkerX = walker.transform.position.x;
            w.Run("wait 0.5");
            Assert.True(walker.transform.position.x > walkerX);
            // These five spawn near enough to find the hero. The sleeper does not, so five found
            // effects appear.
            GameObject chaser = Run.Spawn(w, "monster_niutouren01", 5), pumpkin = Run.Spawn(w, "monster_nanguatou01", 4),
                rhino = Run.Spawn(w, "monster_xiniu01", 12), bomber = Run.Spawn(w, "monster_zibaobing01", 6), thief = Run.Spawn(w, "monster_daozeiGold01", 3);
            Assert.True(w.Find("WarningXiNiu").GetComponent<Image>().color.a > 0.5f);
            Assert.Equal(5, Run.Count("effect_monster_found(Clone)"));
            float rhinoX = rhino.transform.position.x, thiefX = thief.transform.position.x;
            w.Run("wait 1.2");
            Transform hero = Run.HeroObject.transform;
            Assert.True(Vector2.Distance(chaser.transform.position, hero.position) < 1f);
            // The rhino charges back toward the hero, while the thief runs ahead.
            Assert.True(rhino.transform.position.x < rhinoX - 1);
            Assert.True(thief.transform.position.x > thiefX + 1);
            Assert.Equal(Animator.StringToHash("attack"), Run.State(pumpkin));
            Assert.Equal(Animator.StringToHash("stun"), Run.State(sleeper));
            // The pumpkin's throw is an event of its attack animation.
            w.Run("send monster_nanguatou01(Clone)/model nanGuaTouAttack");
            GameObject shot = w.Find("monster_nanguatouSkill(Clone)");
            Assert.NotEqual(Vector2.zero, shot.GetComponent<Rigidbody2D>().velocity);
            // The bomber blows up 8 s after it found the hero, and hurts it.
            w.Run("wait 8.5");
            Assert.Null(w.Find("monster_zibaobing01(Clone)"));
            Assert.Equal("2", Run.Text(w, "LifeText"));
            Assert.Equal(0, Golbal.KilledMonster);
            // Only deaths sent through Dead count, by total and by kind.
            w.Run("send monster_niutouren01(Clone) Dead", "send monster_nanguatou01(Clone) Dead");
            Assert.Equal(2, Golbal.KilledMonster);
            Assert.Equal(1, Golbal.Killed_niuTouRen);
            Assert.Equal(1, Golbal.Killed_nanGuaTou);
            Assert.Equal(2, Run.Count("effect_monster_dead(Clone)"));
            // Every rune dropped by a kill is active on the map.
            Assert.Equal(Golbal.RuneDrop, Run.Count("effect_other_rune(Clone)"));
        }

        [Fact]
        public void J29_Slots_use_and_buy_skills_hero_skill_cools_down_with_its_tutorial_bombs_and_lightning_kill()
        {
            using var w = Run.Start(true, ("tutorial.isJump", true));
            float speed = Run.Hero.mHeroSpeed;
            // Slot 1 starts with jisu: using it raises the speed above 1.2 times and empties the
            // slot.
            w.Run("click Skill01Btn");
            Assert.Equal(1, Golbal.UseSkillJiSu);
            Assert.True(Run.Hero.mHeroSpeed > speed * 1.2f);
            Assert.Equal("empty", Run.Sprite(w, "Skill01Btn"));
            Assert.Equal(0, w.Find("Skill01Btn").transform.GetSiblingIndex());
            // Tapping an empty slot uses nothing, so the count stays at 1.
            w.Run("click Skill01Btn");
            Assert.Equal(1, Golbal.UseSkillJiSu);
            // The buy button deals a skill of the slots, then refills in a second.
            w.Run("click Skill01BuyBtn");
            string dealt = Run.Sprite(w, "Skill01Btn");
            Assert.Contains(dealt, new[] { "jisu", "zhadan", "wudi" });
            Assert.True(w.Find("Skill01BuyBtn").GetComponent<Image>().fillAmount < 0.1f);
            // During the refill a second buy does nothing, so the used slot stays empty.
            w.Run("click Skill01Btn", "click Skill01BuyBtn");
            Assert.Equal("empty", Run.Sprite(w, "Skill01Btn"));
            w.Run("wait 1.1", "click Skill01BuyBtn");
            Assert.NotEqual("empty", Run.Sprite(w, "Skill01Btn"));
            // Hero skill: its tutorial once, then a 50 s cooldown that a second tap cannot skip; the refresh skill clears it.
            w.Run("click SkillHeroBtn");
            Assert.Contains("技能", Run.Text(w, "TutorialPanel(Clone)/bg/Text"));
            Assert.True((bool)Run.Row("tutorial")["isHeroSkill"]);
            w.Run("click bg", "wait 1");
            Assert.Equal("48", Run.Text(w, "CDText"));
            // A tap during the cooldown neither uses the skill nor changes the count.
            Assert.DoesNotContain("Mission.OnBegin", w.Run("click SkillHeroBtn"));
            Assert.Equal("48", Run.Text(w, "CDText"));
            // shuaxin clears the cooldown text and fill, and counts as a use of its own.
            w.Run("send centaurWarrunner(Clone) UseSkill shuaxin");
            Assert.Equal("", Run.Text(w, "CDText"));
            Assert.Equal(0f, w.Find("iconCD").GetComponent<Image>().fillAmount);
            Assert.Equal(1, Golbal.UseSkillShuaXin);
            Assert.Equal(0, Golbal.UseSkillShanXian);
            // A bomb bursts on a monster, the blast kills it; lightning strikes each monster in its field.
            GameObject boar = Run.Spawn(w, "monster_yezhu01", 20), pig = Run.Spawn(w, "monster_yezhu02", 20);
            w.Run("send centaurWarrunner(Clone) UseSkill zhadan");
            // The bomb effect must burst on the boar before its blast touches and kills it.
            Run.Touch(w.Find("effect_skill_zhadan01(Clone)"), boar);
            Run.Touch(w.Find("effect_skill_zhadan02(Clone)"), boar);
            w.Run("send centaurWarrunner(Clone) UseSkill shandian");
            // Each of the two lightning effects must touch the pig before it dies; the kills now
            // total 2.
            Run.Touch(w.Find("effect_skill_shandian01(Clone)"), pig);
            Run.Touch(w.Find("effect_skill_shandian02(Clone)"), pig);
            Assert.Equal(2, Golbal.Killed_yeZhu);
            // The other common skills, each by its effect.
            void Use(string skill) => w.Run("send centaurWarrunner(Clone) UseSkill " + skill);
            GameObject hero = Run.HeroObject;
            Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
            w.Run("wait 6");
            // Under wudi a monster's contact costs no life, so it stays 3.
            Use("wudi");
            Run.Touch(hero, Run.Spawn(w, "monster_yezhu01", 0));
            Assert.Equal("3", Run.Text(w, "LifeText"));
            // The pit costs 2 (3 to 1), and huifu gives one back (1 to 2).
            Pit(w);
            Use("huifu");
            Assert.Equal("2", Run.Text(w, "LifeText"));
            Use("bati");
            Assert.True(Run.Hero.IsBaTi);
            float x = hero.transform.position.x;
            Use("shanxian");
            // shanxian moves the hero over 5 ahead at once.
            Assert.True(hero.transform.position.x > x + 5);
            Use("tiaoyue");
            Assert.Equal(new Vector2(8, 8), body.velocity);
            Use("luoshi");
            Assert.True(w.Find("effect_skill_luoshi(Clone)").transform.position.y > 6);
            Use("huoyanzhijing");
            Run.Touch(w.Find("effect_skill_huoyanzhijing(Clone)"), Run.Spawn(w, "monster_yezhu01", 20));
            Assert.Equal(3, Golbal.Killed_yeZhu);
            Use("dapao");
            // dapao first stops the hero, then 1.4 s later launches it at (30, 40).
            Assert.True(Run.Hero.mHeroSpeed < 0.1f);
            w.Run("wait 1.4");
            Assert.Equal(new Vector2(30, 40), body.velocity);
            Assert.Equal(1, Golbal.UseSkillDaPao);
            // With no skill in the hero's slots, a buy button deals nothing.
            for (int i = 1; i <= 3; i++) Run.Put("hero_centaurWarrunner", "skillSlot" + i, "empty");
            Assert.DoesNotContain("[Exception]", w.Run("scene levelEndLess", "wait 0.1", "click Skill02BuyBtn"));
            // The buy button stays full and deals nothing.
            Assert.Equal(("empty", 1f), (Run.Sprite(w, "Skill02Btn"), w.Find("Skill02BuyBtn").GetComponent<Image>().fillAmount));
        }

        /// <summary>
        /// The pit prefab keeps its own position; the touch goes to its deadfloor child.
        /// </summary>
        static void Pit(World w) =>
            Run.Touch(Run.HeroObject, Object.Instantiate(Object.FindObjectOfType<LoadEndLessMap>().floorEnd).Find("deadfloor").gameObject);

        [Fact]
        public void J30_Hurt_revive_for_5_then_10_gems_short_goes_to_unpaid_offer_then_death_saves_and_reports()
        {
            using var w = Run.Start(true, ("tutorial.isJump", true));
            // A signed-up user lets the game-over reports reach the backend.
            new LeanCloud.AVUser { Username = "runner", Password = "pw" }.SignUpAsync().Wait();
            GameObject hero = Run.HeroObject;
            w.Run("wait 2");
            // A hit costs one life (3 to 2) and opens the hurt tutorial.
            Run.Touch(hero, Run.Spawn(w, "monster_yezhu01", 0));
            Assert.Equal("2", Run.Text(w, "LifeText"));
            Assert.Contains("受到伤害", Run.Text(w, "TutorialPanel(Clone)/bg/Text"));
            w.Run("click bg", "wait 2.1");
            // A pit costs 2 of the 2 left, which is a death and opens the revival panel.
            Pit(w);
            // First death: the tutorial gives 5 gems, the revival costs 5.
            Assert.Equal(1f, w.Find("BuyRebornPanel").transform.localScale.x);
            Assert.Equal("5", Run.Text(w, "BuyRebornPriceText"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(5, (int)Run.Row("common")["gem"]);
            // Revival spends the 5 gems, restores 3 lives, lowers the count to 1 and restores
            // time.
            w.Run("click BuyRebornSubmitBtn");
            Assert.Equal(0, (int)Run.Row("common")["gem"]);
            Assert.Equal("3", Run.Text(w, "LifeText"));
            Assert.Equal(1, Golbal.BuyRebornCount);
            Assert.Equal(1f, Time.timeScale);
            // Two pits take 3 to 1 and then to a second death.
            Pit(w);
            Pit(w);
            // Second death: 10 gems, short: the real-money offer, refused by billing; a paid answer (the test's own) revives.
            Assert.Equal("10", Run.Text(w, "BuyRebornPriceText"));
            // With 0 gems the 10-gem price moves to the money offer.
            w.Run("click BuyRebornSubmitBtn");
            Assert.Contains("1元", Run.Text(w, "BuyRebornText_CNY"));
            // Billing refuses the purchase, so life stays at 0.
            Assert.Contains("Tips: 购买失败!", w.Run("click CNYSubmitBtn", "wait 0.1"));
            Assert.Equal("0", Run.Text(w, "LifeText"));
            // A paid answer revives with 3 lives and uses the last revival count.
            w.Paid();
            Assert.Equal("3", Run.Text(w, "LifeText"));
            Assert.Equal(0, Golbal.BuyRebornCount);
            // Picks up one coin, from the map if one is there, otherwise a new one; it becomes the
            // run's gold total.
            Run.Touch(hero, w.Find("gold") ?? Object.Instantiate(Object.FindObjectOfType<LoadEndLessMap>().gold[0]).GetChild(0).gameObject);
            Pit(w);
            Pit(w);
            // No revival left: death, game over.
            Assert.True(Golbal.IsGameOver);
            int meters = Golbal.MeterTotal;
            Assert.Equal((int)hero.transform.position.x, meters);
            Assert.Equal(meters, (int)Run.Row("score")["highestScore"]);
            Assert.Equal(meters, (int)Run.Row("score")["centaurWarrunner"]);
            Assert.Equal(meters, (int)Run.Row("achievement_centaurWarrunner01")["value"]);
            Assert.Equal(1, (int)Run.Row("achievement_playTimes01")["value"]);
            // The success line appears twice, once per score save, which splits the output into 3
            // parts.
            w.Until(() => w.Output.Split("更新分数成功!").Length == 3);   // both saves landed
            var online = LeanCloud.AVUser.LogInAsync("runner", "pw").Result;
            Assert.Equal(meters, online.Get<int>("scoreGolbal"));
            Assert.Equal(meters, online.Get<int>("scoreCentaurWarrunner"));
            // The game-over image appears after the 1.1 s wait.
            w.Run("wait 1.1");
            Assert.True(w.Find("GameOverImage").activeSelf);
            Assert.Equal(meters.ToString(), Run.Text(w, "MeterToatlText"));
            Assert.Equal("1", Run.Text(w, "GoldTotalText"));
            // The one coin is both the run's total and, added to the stored gold, the new stored
            // 1.
            Assert.Equal(1, (int)Run.Row("common")["gold"]);
        }

        [Fact]
        public void J31_Pause_continue_restart_and_return()
        {
            using var w = Run.Start();
            // Escape stops time and slides the pause panel to (0, 0).
            w.Run("key Escape", "wait 1");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(Vector2.zero, w.Find("PausePanel").GetComponent<RectTransform>().anchoredPosition);
            GameObject hero = Run.HeroObject;
            float x = hero.transform.position.x;
            w.Run("wait 1");
            // While paused, the hero does not move during the wait.
            Assert.Equal(x, hero.transform.position.x);
            w.Run("click ContinueBtn", "wait 1");
            Assert.Equal(1f, Time.timeScale);
            // Continue restores time and moves the panel back to y 1400. The hero then covers over
            // 3 in one second.
            Assert.Equal(1400f, w.Find("PausePanel").GetComponent<RectTransform>().anchoredPosition.y);
            Assert.True(hero.transform.position.x > x + 3);
            // Restart reloads levelEndLess with time running and a new hero object.
            w.Run("click PauseBtn", "click RestartBtn", "wait 2");
            Assert.Equal("levelEndLess", Host.ActiveSceneName);
            Assert.Equal(1f, Time.timeScale);
            Assert.NotSame(hero, Run.HeroObject);
            // Return leaves the run for the main scene.
            w.Run("click PauseBtn", "click ReturnBtn", "wait 2");
            Assert.Equal("main", Host.ActiveSceneName);
        }
    }
}
