// Stand-in for the shop scene file: gold and gem tabs, gem-to-gold items, gem packs Item01 to Item06 (pay ids 0 to 5).
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("shop")]
    static class ShopScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            Add<ShopManager>("ShopManager");
            RectTransform canvas = Canvas();

            ShopUI ui = Add<ShopUI>("ShopUI", canvas);
            RectTransform tabs = Rect("Tabs", ui);
            var group = Add<ToggleGroup>(tabs.gameObject);
            ui.GoldToggle = Toggle("GoldToggle", tabs, group);
            ui.GemToggle = Toggle("GemToggle", tabs, group);

            RectTransform gold = Rect("GoldPanel", ui);
            // Each panel starts inactive and then follows its toggle. onValueChanged passes the
            // new isOn value straight to SetActive, so turning GoldToggle on shows GoldPanel and
            // turning it off hides it again.
            gold.gameObject.SetActive(false);
            ui.GoldToggle.onValueChanged.AddListener(gold.gameObject.SetActive);
            // Since C# 5 each foreach iteration gets a fresh gems variable, so gold10, gold50 and
            // gold100 call CovnertGold with 10, 50 and 100.
            foreach (int gems in new[] { 10, 50, 100 })
                Button("gold" + gems, gold).onClick.AddListener(() => ui.CovnertGold(gems));

            RectTransform gem = Rect("GemPanel", ui);
            gem.gameObject.SetActive(false);
            ui.GemToggle.onValueChanged.AddListener(gem.gameObject.SetActive);
            for (int i = 1; i <= 6; i++) OnClick(Button("Item0" + i, gem), ui, "BuyGem", (i - 1).ToString()); // pay ids 0-5: the packs YiJieSDKManager grants
            // Transform.Find returns null if no child has that name, and then .gameObject throws.
            // These names must therefore match the "Item0" + i buttons made above.
            ui.Item05 = gem.Find("Item05").gameObject;
            ui.Item06 = gem.Find("Item06").gameObject;
            ScreenParts.Back(ui, "RetunToMain");

            ScreenParts.Money(canvas);
        }
    }
}
