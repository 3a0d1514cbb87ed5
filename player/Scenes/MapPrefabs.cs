// Stand-in for the run's map prefabs (LoadEndLessMap's inspector fields): floors with their Ground colliders,
// jump triggers and pits, scenery, gold, the bomb trap and the score board; plus the sprite/collider helpers of the run's prefabs.
using UnityEngine;
using static Player.Build;

namespace Player
{
    static class MapPrefabs
    {
        public const int Ground = 8, Monster = 10, Hero = 11, MonsterSkill = 12;

        /// <summary>A blank sprite of w×h units, named.</summary>
        public static SpriteRenderer Sprite(GameObject go, float w, float h, string name)
        {
            SpriteRenderer r = go.AddComponent<SpriteRenderer>();
            r.sprite = UnityEngine.Sprite.Create(null, new Rect(0, 0, w * 100, h * 100), new Vector2(0.5f, 0.5f));
            r.sprite.name = name;
            return r;
        }

        public static BoxCollider2D Box(GameObject go, float w, float h, float offsetY = 0f, bool trigger = false)
        {
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.offset = new Vector2(0, offsetY);
            box.isTrigger = trigger;
            return box;
        }

        /// <summary>A child trigger tagged as its name, at (x, y).</summary>
        public static GameObject Trigger(string tag, GameObject parent, float x, float y, float w, float h)
        {
            GameObject t = Go(tag, parent);
            t.tag = tag;
            t.transform.localPosition = new Vector3(x, y, 0);
            Box(t, w, h, 0, true);
            return t;
        }

        // A floor tile: its sprite is w wide, its Ground box has its top at y 0 (h for the sky track's raised part).
        static Transform Floor(string name, float w)
        {
            GameObject f = Go(name);
            f.layer = Ground;
            Sprite(f, w, 1, name);
            Box(f, w, 1, -0.5f);
            switch (name)
            {
                case "floorStart": Trigger("TriJumpL", f, -w / 2, 0.5f, 0.5f, 1); break;
                case "floorEnd":
                    Trigger("TriJumpR", f, w / 2, 0.5f, 0.5f, 1);
                    Trigger("deadfloor", f, w / 2 + 2.5f, -4f, 6, 1);   // the pit after the last tile
                    break;
                case "floorTopStart": Trigger("TriJumpTR", f, w / 2, 0.5f, 0.5f, 1); break;
                case "floorTopEnd": Trigger("TriJumpTL", f, -w / 2, 0.5f, 0.5f, 1); break;
            }
            return f.transform;
        }

        static Transform Scenery(string name, float w, float h)
        {
            GameObject s = Go(name);
            Sprite(s, w, h, name);
            return s.transform;
        }

        // A spinning coin: tag gold, trigger, pulled by the magnet.
        static void Coin(GameObject group, float x, float y)
        {
            GameObject c = Go("gold", group);
            c.tag = "gold";
            c.transform.localPosition = new Vector3(x, y, 0);
            Sprite(c, 0.5f, 0.5f, "gold");
            Box(c, 0.5f, 0.5f, 0, true);
            c.AddComponent<MapGold>();
            c.AddComponent<EffectRotate>().rotateSpeed = new Vector3(0, 180, 0);
        }

        static Transform Gold(string name, int coins)
        {
            GameObject g = Go(name);
            for (int i = 0; i < coins; i++)   // a row of three, or an arch of five
                Coin(g, i - (coins - 1) / 2f, coins > 3 ? 0.5f + (2 - System.Math.Abs(i - 2)) * 0.4f : 0.5f);
            return g.transform;
        }

        static Transform Bomb()
        {
            GameObject b = Go("trap_Bomb");
            b.tag = "trap";
            Sprite(b, 0.8f, 0.8f, "trap_Bomb");
            Box(b, 0.8f, 0.8f, 0.4f);
            return b.transform;
        }

        static GameObject BoardScore()
        {
            GameObject b = Go("BoardScore");
            Sprite(b, 1, 2, "BoardScore");
            GameObject icon = Go("headIcon", b);
            icon.transform.localPosition = new Vector3(0, 1.5f, 0);
            icon.AddComponent<SpriteRenderer>();
            return b;
        }

        /// <summary>Fills the map's prefab fields and settings, as the scene's inspector does.</summary>
        public static void Fill(LoadEndLessMap map)
        {
            Host.BuildAsset(() =>
            {
                map.floorStart = Floor("floorStart", 6);
                map.floorMid01 = Floor("floorMid01", 8);
                map.floorMid02 = Floor("floorMid02", 10);
                map.floorEnd = Floor("floorEnd", 6);
                map.floorTopStart = Floor("floorTopStart", 6);
                map.floorsTopMid = new[] { Floor("floorTopMid00", 8), Floor("floorTopMid01", 8), Floor("floorTopMid02", 10) };
                map.floorTopEnd = Floor("floorTopEnd", 6);
                map.Grass = Scenery("SmallGrasses", 20, 1);
                map.Tree = Scenery("Tree", 2, 4);
                map.mountain = new[] { Scenery("mountain01", 30, 15), Scenery("mountain02", 40, 20), Scenery("mountain03", 25, 12) };
                map.cloud = new[] { Scenery("cloud01", 6, 3), Scenery("cloud02", 8, 3), Scenery("cloud03", 4, 2) };
                map.gold = new[] { Gold("gold01", 3), Gold("gold02", 5), Bomb() };
                map.BoardScore = BoardScore();
                return null;
            });
            map.grassPositionIncrease = 20;
            map.treePositionIncrease = 20;
            map.mountainMinSize = 1f;
            map.mountainMaxSize = 2f;
            map.mountainPos01 = new Vector3(30, -2, 5);
            map.mountainPos02 = new Vector3(60, 0, 10);
            map.cloudMinSize = 0.5f;
            map.cloudMaxSize = 1.5f;
            map.cloudPos01 = new Vector3(20, 5, 5);
            map.cloudPos02 = new Vector3(50, 9, 10);
            map.goldProbability = 2;
            map.destroyDistance = 30;
        }
    }
}
