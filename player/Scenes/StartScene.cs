// Stand-in for the start scene file: start screen and the three-page intro story.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("start")]
    static class StartScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            RectTransform canvas = Canvas();

            StartScreen start = Add<StartScreen>("StartScreen", canvas);
            start.StartBtn = Button("StartBtn", start);
            start.StartText = Text("StartText", start.StartBtn, "点击开始");

            StoryUI story = Add<StoryUI>("StoryUI", canvas);
            // The whole story panel is one button that calls NextStory. The cast throws
            // InvalidCastException if that button's transform is not a RectTransform.
            story.StoryPanel = (RectTransform)OnClick(Button("StoryPanel", story), story, "NextStory").transform;
            story.StoryImage = new Image[3];
            // The three pages are Story1 to Story3, with StoryImage[0] as Story1. Each page's Text
            // reads "story 1" to "story 3".
            for (int i = 0; i < 3; i++)
            {
                story.StoryImage[i] = Image("Story" + (i + 1), story.StoryPanel);
                Text("Text", story.StoryImage[i], "story " + (i + 1));
            }
            // Skip sits inside StoryPanel, so it is shown and hidden together with the pages. It
            // calls LoadMain rather than NextStory.
            Button skip = OnClick(Button("Skip", story.StoryPanel), story, "LoadMain");
            story.SkipText = Text("SkipText", skip, "跳过");
        }
    }
}
