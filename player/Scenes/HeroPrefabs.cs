// Stand-in for the three hero prefabs (LoadHero's Juggernaut, CentaurWarrunner, Omniknight): body, markers, model.
using UnityEngine;
using static Player.Build;

namespace Player
{
    static class HeroPrefabs
    {
        /// <summary>A hero: PlayerController, body and collider on the root (tag Player, hero layer); the
        /// markers PlayerController looks up: shadow, v_ground (under the feet), v_foot, v_hit, v_attack.</summary>
        public static GameObject Build(string name) => Host.BuildAsset(() =>
        {
            GameObject hero = Go(name);
            hero.tag = "Player";
            hero.layer = MapPrefabs.Hero;
            hero.AddComponent<Rigidbody2D>();
            MapPrefabs.Box(hero, 0.8f, 1.2f, 0.6f);
            hero.AddComponent<PlayerController>();
            MapPrefabs.Sprite(Go("shadow", hero), 1, 0.2f, "shadow");
            Go("v_ground", hero).transform.localPosition = new Vector3(0, -0.3f, 0);
            GameObject model = Go("model", hero);
            model.AddComponent<Animator>();
            Add<SkinnedMeshRenderer>("body", model);
            Go("v_foot", model);
            Go("v_hit", model).transform.localPosition = new Vector3(0, 0.6f, 0);
            Go("v_attack", model).transform.localPosition = new Vector3(0.8f, 0.6f, 0);
            return hero;
        });
    }
}
