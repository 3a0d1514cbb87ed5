// Stand-in for the screens' shared prefab parts (balances bar, tips panel, back button) placed in the hero, skill, courier, achievement, shop and monster scenes.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    static class ScreenParts
    {
        /// <summary>The balances bar: gold and gem texts and their add buttons.</summary>
        public static MoneyUI Money(Transform canvas)
        {
            MoneyUI money = Add<MoneyUI>("MoneyUI", canvas);
            money.GoldText = Text("GoldText", money, "0");
            money.GemText = Text("GemText", money, "0");
            money.AddGoldBtn = Button("AddGoldBtn", money);
            money.AddGemBtn = Button("AddGemBtn", money);
            return money;
        }

        /// <summary>The big/mini tips panel; tapping its shade hides it.</summary>
        public static TipsUI Tips(Transform canvas)
        {
            TipsUI tips = Add<TipsUI>("TipsUI", canvas);
            tips.TipsPanel = Rect("TipsPanel", tips);
            Button shade = OnClick(Button("TipsBG", tips.TipsPanel), tips, "HideTips");
            tips.BlackBGImage = shade.image;
            tips.TipsBGPanel = Rect("TipsBGPanel", tips.TipsPanel);
            tips.TipsText = Text("TipsText", tips.TipsBGPanel);
            return tips;
        }

        /// <summary>A sound played when the element starts (type start) or is tapped (type click).</summary>
        public static PlaySound Sound(Component on, string audioName, PlaySound.Type type = PlaySound.Type.click)
        {
            PlaySound sound = Add<PlaySound>(on.gameObject);
            sound.audioName = audioName;
            sound.type = type;
            return sound;
        }

        /// <summary>The back button: target.method(), with the page-turn sound.</summary>
        public static Button Back(Component target, string method)
        {
            Button back = OnClick(Button("BackBtn", target), target, method);
            Sound(back, "pageTurn");
            return back;
        }
    }
}
