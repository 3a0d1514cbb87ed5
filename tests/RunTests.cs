// Tests of jobs J24–J31: the endless run (start, running, jump, contacts, monsters, skills, life and end, pause).
using System;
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
        public static DateBase.Date Row(string id) => DateBase.db.SelectKey<DateBase.Date>("dates", id);

        public static void Put(string id, string key, object value)
        {
            DateBase.Date r = Row(id);
            r[key] = value;
            DateBase.db.Update("dates", r);
        }

        /// <summary>A run in a new world: rows changed as given ("id.key", value), then the scene (re)loaded; tutorials seen unless asked.</summary>
        public static World Start(bool tutorials = false, params (string row, object value)[] rows)
        {
            var w = new World("levelEndLess");
            if (!tutorials)
                foreach (string t in new[] { "isJump", "isRune", "isHeroSkill", "isHurt", "isBuyReborn" }) Put("tutorial", t, true);
            foreach (var (row, value) in rows) Put(row.Split('.')[0], row.Split('.')[1], value);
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
            Transform prefab = Object.FindObjectOfType<LoadEndLessMap>().monsters.First(m => m.name == name);
            Vector3 at = HeroObject.transform.position;
            var m = Object.Instantiate(prefab, new Vector3(at.x + dx, y, 0), Quaternion.identity).gameObject;
            UnityEngine.Random.InitState(seed);
            w.Run("wait 0.04");
            return m;
        }

        public static void Touch(GameObject a, GameObject b)
        {
            Host.Touch(a, b);
            Host.Frame();
        }

        public static int Count(string name) => Player.Commands.All().Count(g => g.name == name && g.activeInHierarchy);
    }

    public class RunTests
    {
        [Fact]
        public void J24_Run_starts_with_saved_hero_courier_map_hud_and_counters_reset()
        {
            Golbal.GoldValue = 99;
            Golbal.KilledMonster = 3;
            using var w = Run.Start(false, ("currectHero.0", "juggernaut"), ("currectCourier.name", "donkey"), ("hero_juggernaut.skillSlot2", "cili"));
            Assert.Equal(Golbal.CurrectHero.juggernaut, Golbal.theCurrectHero);
            GameObject hero = w.Find("juggernaut(Clone)");
            Assert.Same(hero, Run.HeroObject);
            Assert.Equal("donkey(Clone)", hero.transform.Find("donkey(Clone)").name);
            Assert.Equal(CourierController.CourierType.Donkey, LevelEndlessManager.Instance.theCourierController.theCourierType);
            Assert.Single(Host.SceneObjectsOf<CourierController>());
            Assert.Equal("2", Run.Text(w, "LifeText"));
            Assert.Equal("juggernaut", Run.Sprite(w, "SkillHeroBtn/icon"));
            Assert.Equal(new[] { "jisu", "cili", "wudi" }, new[] { "Skill01Btn", "Skill02Btn", "Skill03Btn" }.Select(b => Run.Sprite(w, b)));
            Assert.True(w.Find("Map/floorStart(Clone)").activeSelf);
            Assert.Equal(0, Golbal.GoldValue);
            Assert.Equal(0, Golbal.KilledMonster);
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
            w.Run("wait 10");
            Transform hero = Run.HeroObject.transform;
            Assert.True(Run.Hero.mHeroSpeed > speed + 0.4f);
            Assert.True(hero.position.x > 40);
            Assert.Equal((int)hero.position.x + "m", Run.Text(w, "MeterText"));
            var floors = Player.Commands.All().Where(g => g.layer == 8 && g.transform.parent?.name == "Map").Select(g => g.transform.position.x).ToList();
            Assert.True(floors.Max() - hero.position.x >= 30);
            Assert.True(floors.Min() + 30 >= hero.position.x);
            Assert.Equal(hero.position.x + 3.5f, Camera.main.transform.position.x, 0);
            Assert.True(Run.Count("mountain01(Clone)") + Run.Count("mountain02(Clone)") + Run.Count("mountain03(Clone)") >= 4);
            // Coins spin (EffectRotate); a rune flies ahead of the hero (RuneConroller).
            Transform coin = Player.Commands.All().First(g => g.name == "gold").transform;
            Quaternion turn = coin.rotation;
            var rune = (GameObject)Object.Instantiate(Resources.Load("effect/other/effect_other_rune"), hero.position, Quaternion.identity);
            w.Run("wait 1");
            Assert.NotEqual(turn, coin.rotation);
            Assert.True(rune.transform.position.x > hero.position.x);
        }
    }
}
