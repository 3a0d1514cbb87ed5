// Stand-in for the courier scene file: one row per courier (name, description, price, buy and equip buttons), back, and the courier tutorial over the balances (TutorialManager's overlay goes under "Canvas").
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("courier")]
    static class CourierScene
    {
        /// <summary>
        /// Must keep the same order and count as CourierUI's couriers. RefreshCouriers fills row i
        /// from courier i, so a shorter list here would index past these arrays.
        /// </summary>
        static readonly string[] Couriers = { "donkey", "owl", "goat" };

        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            RectTransform canvas = Canvas();

            CourierUI ui = Add<CourierUI>("CourierUI", canvas);
            int n = Couriers.Length;
            ui.NameTexts = new Text[n];
            ui.DescribeTexts = new Text[n];
            ui.CostTypeImages = new Image[n];
            ui.PriceTexts = new Text[n];
            ui.BuyTexts = new Text[n];
            ui.SetupBtns = new Button[n];
            ui.SetupTexts = new Text[n];
            for (int i = 0; i < n; i++)
            {
                // Each row is named after its courier key, such as "owl".
                RectTransform row = Rect(Couriers[i], ui);
                ui.NameTexts[i] = Text("NameText", row);
                ui.DescribeTexts[i] = Text("DescribeText", row);
                ui.CostTypeImages[i] = Image("CostType", row);
                ui.PriceTexts[i] = Text("PriceText", row);
                // BuyText is a child of the buy button. The button passes this row's courier key
                // to BuyOrLvlupCourier.
                ui.BuyTexts[i] = Text("BuyText", OnClick(Button("BuyBtn", row), ui, "BuyOrLvlupCourier", Couriers[i]));
                ui.SetupBtns[i] = OnClick(Button("SetupBtn", row), ui, "SetupCourier", Couriers[i]);
                // SetupText sits under SetupBtn, so when RefreshCouriers hides an unowned
                // courier's equip button, the label goes with it.
                ui.SetupTexts[i] = Text("SetupText", ui.SetupBtns[i]);
            }
            ScreenParts.Back(ui, "ReturnToMain");

            // TutorialCourierController is added only after the rows and the back button exist.
            Add<TutorialCourierController>("TutorialCourierController");
            ScreenParts.Money(canvas);
        }
    }
}
