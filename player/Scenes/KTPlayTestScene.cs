// Stand-in for the KTPlayTest scene file: the community SDK test screen (IMGUI menus) and its info window.
using static Player.Build;

namespace Player
{
    [Scene("KTPlayTest")]
    static class KTPlayTestScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<KTPlayTest>("KTPlayTest");
            Add<KTInfoWindow>("KTInfoWindow");
        }
    }
}
