// Tests of the run's rules: revival price by count, stomp against hit, invisibility, difficulty by distance,
// the donkey bonus, and the achievement rows a finished run's kills and skills move.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class RunRulesTests
    {
        /// <summary>
        /// BuyRebornCount counts revivals left. At 2 the price is 5 gems (pay id 7); at 1 it is 10
        /// gems (pay id 8).
        /// </summary>
        [Theory]
        [InlineData(2, "5", "0.1元", "7")]
        [InlineData(1, "10", "1元", "8")]
        public void Revival_costs_5_then_10_gems_and_offers_that_price_in_money_when_short(int count, string price, string money, string payId)
        {
            using var w = Run.Start();
            // The stored gems exactly match the price, so the first submit leaves 0.
            Run.Put("common", "gem", int.Parse(price));
            Golbal.BuyRebornCount = count;
            w.Run("send LevelEndlessUI OpenBuyRebornPanel");
            Assert.Equal(price, Run.Text(w, "BuyRebornPriceText"));
            w.Run("click BuyRebornSubmitBtn");
            Assert.Equal(0, (int)Run.Row("common")["gem"]);
            // A paid revival uses up one count.
            Assert.Equal(count - 1, Golbal.BuyRebornCount);
            // The count is reset while gems stay at 0, so this submit falls through to the money
            // offer.
            Golbal.BuyRebornCount = count;
            w.Run("send LevelEndlessUI OpenBuyRebornPanel", "click BuyRebornSubmitBtn", "click CNYSubmitBtn", "wait 0.1");
            Assert.Contains(money, Run.Text(w, "BuyRebornText_CNY"));
            Assert.Equal(payId, Golbal.PayID);
            // The count is unchanged, since the money offer was not paid.
            Assert.Equal(count, Golbal.BuyRebornCount);
        }

        [Theory]
        [InlineData(-2f, true)]
        [InlineData(0f, false)]
        public void A_monster_touched_from_above_is_stomped_else_it_hits(float monsterY, bool stomped)
        {
            using var w = Run.Start();
            // At y −2 the monster is below the hero, so the contact comes from above. At y 0 they
            // meet side on.
            GameObject monster = Run.Spawn(w, "monster_yezhu01", 0.5f, monsterY);
            Rigidbody2D body = Run.HeroObject.GetComponent<Rigidbody2D>();
            // Only output written after this mark is searched, so earlier animation lines cannot
            // match.
            int mark = w.Output.Length;
            Run.Touch(Run.HeroObject, monster);
            Assert.Equal(stomped, w.Output.Substring(mark).Contains("Play beTrample"));
            Assert.Equal(stomped ? 1 : 0, Golbal.Killed_yeZhu);
            // A stomped monster is destroyed, and Unity's == null is true for destroyed objects.
            Assert.Equal(stomped, monster == null);
            // A hit costs one life (3 to 2); a stomp costs none.
            Assert.Equal(stomped ? "3" : "2", Run.Text(w, "LifeText"));
            // Stomping leaves jumpTimes at 1 and lifts the hero at 4, against 2 and 2 after a hit.
            Assert.Equal(stomped ? 1 : 2, LevelEndlessManager.Instance.theInputController.jumpTimes);
            Assert.Equal(stomped ? 4f : 2f, body.velocity.y, 2);
        }

        [Fact]
        public void Invisible_hero_ignores_monsters_and_shots_is_not_found_but_still_picks_up_gold()
        {
            using var w = Run.Start();
            // yinshen is the invisibility skill; everything below runs while it lasts.
            w.Run("send centaurWarrunner(Clone) UseSkill yinshen");
            GameObject hero = Run.HeroObject, monster = Run.Spawn(w, "monster_yezhu01", 3);
            // The shot is the prefab a bird monster fires, taken from its DamageBodyLeft.
            Transform shot = Object.FindObjectOfType<LoadEndLessMap>().monsters.First(m => m.name == "monster_toumaoniaoren01").GetComponent<MonsterController>().DamageBodyLeft;
            Run.Touch(hero, monster);
            Run.Touch(hero, Object.Instantiate(shot, hero.transform.position, Quaternion.identity).gameObject);
            Assert.Equal("3", Run.Text(w, "LifeText"));
            Assert.Equal(0, Run.Count("effect_monster_found(Clone)"));
            Run.Touch(hero, Object.Instantiate(Object.FindObjectOfType<LoadEndLessMap>().gold[0]).GetChild(0).gameObject);
            // Gold pickup is unaffected by invisibility.
            Assert.Equal(1, Golbal.GoldValue);
            // A monster near the hero while invisibility lasts finds it once invisibility ends.
            w.Run("wait 4.8");
            GameObject near = Run.Spawn(w, "monster_yezhu01", 3);
            Assert.Equal(0, Run.Count("effect_monster_found(Clone)"));
            // Another 0.3 s ends invisibility, and the nearby monster switches to its found state
            // without any new contact.
            w.Run("wait 0.3");
            Assert.False(Run.Hero.IsYinShen);
            Assert.Equal(Animator.StringToHash("found"), Run.State(near));
            // Once visible again, a touching monster hurts: 3 to 2.
            Run.Touch(hero, Run.Spawn(w, "monster_yezhu02", 0.5f));
            Assert.Equal("2", Run.Text(w, "LifeText"));
        }

        /// <summary>
        /// Reads a private int instance field by reflection. An absent name makes GetField return
        /// null, and the call then throws.
        /// </summary>
        static int Field(object o, string name) => (int)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Theory]
        [InlineData(100, 2, 5, 7)]
        [InlineData(1000, 2, 8, 6)]
        [InlineData(2000, 2, 12, 5)]
        [InlineData(4000, 2, 14, 4)]
        [InlineData(6000, 1, 16, 3)]
        public void Difficulty_follows_the_distance_run(float x, int monster, int level, int floor)
        {
            using var w = Run.Start();
            // Moving the hero straight to x avoids running the whole distance; one short wait lets
            // the map update its odds.
            Run.HeroObject.transform.position = new Vector3(x, 0, 0);
            w.Run("wait 0.03");
            var map = Object.FindObjectOfType<LoadEndLessMap>();
            // Both floor fields are expected to hold the same value at every distance. For
            // example, at 6000 m monster = 1, level = 16 and floors = 3.
            Assert.Equal(new[] { monster, level, floor, floor },
                new[] { "monsterProbability", "monsterLevelProbability", "floorProbability01", "floorProbability02" }.Select(f => Field(map, f)));
        }

        [Theory]
        [InlineData("donkey", 2, 180, 4)]
        [InlineData("none", 2, 150, 3)]
        public void Game_over_totals_get_the_donkey_bonus_of_its_rank(string courier, int rank, int gold, int gem)
        {
            // The courier is chosen through stored rows, which Start reads when it loads the
            // scene.
            using var w = Run.Start(false, ("currectCourier.name", courier), ("courier_donkey.rank", rank));
            Run.Put("common", "gold", 1000);
            Golbal.GoldValue = 150;
            Golbal.GemValue = 3;
            w.Run("send LevelEndlessUI OpenGameOverPanel");
            // With the donkey at rank 2, 150 gold becomes 180 and 3 gems become 4. Without a
            // courier the totals stay 150 and 3.
            Assert.Equal(gold.ToString(), Run.Text(w, "GoldTotalText"));
            Assert.Equal(gem.ToString(), Run.Text(w, "GemTotalText"));
            // The total is added to the stored 1000 gold.
            Assert.Equal(1000 + gold, (int)Run.Row("common")["gold"]);
            Assert.Equal(gem, (int)Run.Row("common")["gem"]);
        }

        [Fact]
        public void A_finished_runs_kills_and_skills_move_only_the_achievement_rows_named_after_them()
        {
            using var w = Run.Start();
            // A signed-up user is needed so the run's reports at death have an account.
            new LeanCloud.AVUser { Username = "runner", Password = "pw" }.SignUpAsync().Wait();
            GameObject hero = Run.HeroObject;
            // A pumpkin head stomped, two red cats struck by the hero's skill, a gem thief run over by a charging rhino.
            Run.Touch(hero, Run.Spawn(w, "monster_nanguatou01", 0.5f, -2));
            w.Run("click SkillHeroBtn");
            foreach (var cat in new[] { Run.Spawn(w, "monster_hongmaoxingxing01", 1), Run.Spawn(w, "monster_hongmaoxingxing01", 1) })
                Run.Touch(w.Find("effect_skill_centaurWarrunner(Clone)"), cat);
            // After 1.1 s the rhino is charging; its contact then runs over the thief.
            GameObject rhino = Run.Spawn(w, "monster_xiniu01", 5, 3);
            w.Run("wait 1.1");
            Run.Touch(rhino, Run.Spawn(w, "monster_daozeiGem", 10, 3));
            // Using shuaxin and then dying ends the run, which writes the achievement rows.
            w.Run("send centaurWarrunner(Clone) UseSkill shuaxin", "send centaurWarrunner(Clone) HeroDead");
            string[] kills = { "YeZhu", "ShiRenHua", "XiNiu", "XiangJiaoXingXing", "NiuTouRen", "DaoZiGold", "DaoZiGem", "NiaoRen", "XiaoSiQi", "NanGuaTou", "HongMaoXingXing", "ZiBaoBing", "ShuRen" };
            var moved = kills.SelectMany(k => new[] { k + "01", k + "02" }).ToDictionary(k => k, k => (int)Run.Row("achievement_kill" + k)["value"]);
            // Both the 01 and 02 rows of a kind move by that kind's kills: 1 pumpkin head, 2 red
            // cats, 1 gem thief, and 0 for every other kind.
            var expected = moved.Keys.ToDictionary(k => k, k => k.StartsWith("NanGuaTou") || k.StartsWith("DaoZiGem") ? 1 : k.StartsWith("HongMao") ? 2 : 0);
            Assert.Equal(expected, moved);
            // The four kills (1 + 2 + 1) all count toward this row.
            Assert.Equal(4, (int)Run.Row("achievement_firstBlood")["value"]);
            Assert.Equal(1, (int)Run.Row("achievement_skill_shuaXin01")["value"]);
            Assert.Equal(0, (int)Run.Row("achievement_skill_shanXian01")["value"]);
        }
    }
}
