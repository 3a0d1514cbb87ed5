// Stand-in for the StartUp scene file (the first scene): start-up, save store, billing SDK, backend.
using LeanCloud;
using UnityEngine;
using static Player.Build;

namespace Player
{
    [Scene("StartUp")]
    static class StartUpScene
    {
        static void Build()
        {
            StartUp startUp = Add<StartUp>("StartUp");
            startUp.loadName = "start";
            startUp.time = 1f;
            Add<DateBase>("DateBase");
            Add<YiJieSDKManager>("YiJieSDKManager");
            GameObject cloud = Go("LeanCloud");
            cloud.AddComponent<AVInitializeBehaviour>();
            cloud.AddComponent<LeanCloudRegionInit>();
        }
    }
}
