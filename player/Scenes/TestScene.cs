// Stand-in for the Test scene file: the billing SDK test screen (buy and exit buttons wired to Test).
using UnityEngine;
using static Player.Build;

namespace Player
{
    [Scene("Test")]
    static class TestScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            RectTransform canvas = Canvas();
            Test test = Add<Test>("Test", canvas);
            OnClick(Button("BuyBtn", test), test, "Buy");
            OnClick(Button("ExitBtn", test), test, "Exit");
        }
    }
}
