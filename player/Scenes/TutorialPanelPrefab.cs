// Stand-in for the tutorial overlay prefab (Resources "ui/tutorial/TutorialPanel") that TutorialManager instantiates.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Prefab("ui/tutorial/TutorialPanel")]
    static class TutorialPanelPrefab
    {
        /// <summary>
        /// The root gets a "mask" image first, then the "bg" button that holds "Text" and the four
        /// head and hand images. No listener is put on bg here.
        /// </summary>
        static GameObject Build()
        {
            RectTransform root = Rect("TutorialPanel");
            Image("mask", root);
            Button bg = Button("bg", root);
            Text("Text", bg);
            foreach (string name in new[] { "head_left", "head_right", "hand_left", "hand_right" })
                Image(name, bg);
            return root.gameObject;
        }
    }
}
