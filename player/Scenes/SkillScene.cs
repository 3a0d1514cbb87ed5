// Stand-in for the skill scene file: one button per skill key, the skill details panel, the hero list and three slots.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("skill")]
    static class SkillScene
    {
        /// <summary>
        /// The order of Skills sets the SkillsBtn indices: SkillsBtn[0] is "jisu" and SkillsBtn[13]
        /// is "yinshen". Each button is named by its key.
        /// </summary>
        static readonly string[] Skills = { "jisu", "zhadan", "wudi", "shanxian", "huifu", "bati", "luoshi", "shuaxin", "dapao", "huoyanzhijing", "tiaoyue", "cili", "shandian", "yinshen" };

        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            Add<SkillManager>("SkillManager");
            RectTransform canvas = Canvas();

            SkillUI ui = Add<SkillUI>("SkillUI", canvas);
            RectTransform list = Rect("Skills", ui);
            ui.SkillsBtn = new Button[Skills.Length];
            for (int i = 0; i < Skills.Length; i++)
            {
                ui.SkillsBtn[i] = Button(Skills[i], list);
                Image("lock", ui.SkillsBtn[i]);
            }

            // A Button is added on the panel's own object and calls HideAttributePanel, so
            // clicking the panel hides it. The details sit in the SkillAttributeConect child.
            ui.SkillAttributePanel = Image("SkillAttributePanel", ui);
            OnClick(Add<Button>(ui.SkillAttributePanel.gameObject), ui, "HideAttributePanel");
            RectTransform content = ui.SkillAttributeConect = Rect("SkillAttributeConect", ui.SkillAttributePanel);
            ui.SkillIconImage = Image("SkillIconImage", content);
            ui.SkillNameText = Text("SkillNameText", content);
            ui.SkillDescriptionText = Text("SkillDescriptionText", content);
            ui.SkillMoneyTrans = Rect("SkillMoney", content);
            ui.SkillCostType = Image("SkillCostType", ui.SkillMoneyTrans);
            ui.SkillPriceText = Text("SkillPriceText", ui.SkillMoneyTrans);
            ui.SkillBuyBtn = OnClick(Button("SkillBuyBtn", content), ui, "BuyOrLvlupSkill");
            // SkillBuyText is a child of the buy button, so the button's label can be changed
            // apart from the button.
            ui.SkillBuyText = Text("SkillBuyText", ui.SkillBuyBtn);

            // OnClick returns the Button. Only that button's image is kept, in CurrectHeroImage.
            ui.CurrectHeroImage = OnClick(Button("CurrectHeroBtn", ui), ui, "OpenHeroListPanel").image;
            ui.HeroListPanel = Rect("HeroListPanel", ui);
            var group = Add<ToggleGroup>(ui.HeroListPanel.gameObject);
            ui.JuggernautToggle = Toggle("juggernaut", ui.HeroListPanel, group);
            ui.CentaurWarrunnerToggle = Toggle("centaurWarrunner", ui.HeroListPanel, group);
            ui.OmniKightToggle = Toggle("omniKnight", ui.HeroListPanel, group);
            OnClick(Button("HeroListCloseBtn", ui.HeroListPanel), ui, "CloseHeroListPanel");

            // The three slots are skillSlot1 to skillSlot3, so SkillSlotsBtn[0] is skillSlot1.
            // Each slot has an "icon" child image.
            ui.SkillSlotsBtn = new Button[3];
            for (int i = 0; i < 3; i++)
            {
                ui.SkillSlotsBtn[i] = Button("skillSlot" + (i + 1), ui);
                Image("icon", ui.SkillSlotsBtn[i]);
            }
            OnClick(Button("StartBtn", ui), ui, "StartGame");
            // The handler name is a string and must match the method on SkillUI exactly.
            ScreenParts.Back(ui, "ReturnToMain");

            ScreenParts.Money(canvas);
            ScreenParts.Tips(canvas);
        }
    }
}
