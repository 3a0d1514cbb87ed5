// Stand-in for the monster scene file: the monster screen with its opening sound, a raycast-ignoring frame and the back button.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("monster")]
    static class MonsterScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            RectTransform canvas = Canvas();
            MonsterUI ui = Add<MonsterUI>("MonsterUI", canvas);
            ScreenParts.Sound(ui, "pageTurn", PlaySound.Type.start);
            Image frame = Image("Frame", ui);
            Add<IgnoreRaycast>(frame.gameObject);
            ScreenParts.Sound(frame, "tipsNo");
            ScreenParts.Back(ui, "BackToMain");
        }
    }
}
