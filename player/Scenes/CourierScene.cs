// Stand-in for the courier scene file: the courier tutorial over the balances (TutorialManager's overlay goes under "Canvas").
using UnityEngine;
using static Player.Build;

namespace Player
{
    [Scene("courier")]
    static class CourierScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            RectTransform canvas = Canvas();
            Add<TutorialCourierController>("TutorialCourierController");
            ScreenParts.Money(canvas);
        }
    }
}
