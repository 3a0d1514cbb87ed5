// Stand-in for the hero scene file: hero choice, purchase, attribute upgrades with stars, help tips, start/skills/back.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("hero")]
    static class HeroScene
    {
        static void Build()
        {
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            // HeroManager sits at the root beside DateBase, outside the canvas.
            Add<HeroManager>("HeroManager");
            RectTransform canvas = Canvas();

            HeroUI ui = Add<HeroUI>("HeroUI", canvas);
            RectTransform heroes = Rect("Heroes", ui);
            // All three hero toggles share one ToggleGroup under Heroes, so only one hero is
            // picked at a time.
            var heroGroup = Add<ToggleGroup>(heroes.gameObject);
            ui.centaurWarrunnerToggle = Toggle("centaurWarrunner", heroes, heroGroup);
            ui.juggernautToggle = Toggle("juggernaut", heroes, heroGroup);
            ui.omniknightToggle = Toggle("omniKnight", heroes, heroGroup);
            // HeroModels is ordered juggernaut, centaurWarrunner, omniKnight, the same order as
            // Golbal.CurrectHero but not the order the toggles were created in.
            ui.HeroModels = new[] { Go("juggernautUI", ui), Go("centaurWarrunnerUI", ui), Go("omniKnightUI", ui) };

            ui.CostTypeImage = Image("CostTypeImage", ui);
            ui.BuyHeroBtn = OnClick(Button("BuyHeroBtn", ui), ui, "BuyHero");
            // The price text is a child of the buy button.
            ui.BuyHeroPriceText = Text("BuyHeroPriceText", ui.BuyHeroBtn);
            ui.StartFightBtn = OnClick(Button("StartFightBtn", ui), ui, "StartGame");
            ui.SetupSKillBtn = OnClick(Button("SetupSkillBtn", ui), ui, "SetupSkill");
            ScreenParts.Back(ui, "ReturnToMain");
            ui.HeroDescribeText = Text("HeroDescribeText", ui);

            RectTransform attributes = Rect("Attributes", ui);
            // The six attributes get a second ToggleGroup, separate from the heroes' group, so
            // picking an attribute leaves the hero choice unchanged.
            var group = Add<ToggleGroup>(attributes.gameObject);
            // The out arguments write the current text, next text and star fields on ui directly.
            ui.LifeToggle = Attribute(ui, "life", attributes, group, out ui.LifeCurrectText, out ui.LifeNextText, out ui.LifeStars);
            ui.LifeMaxToggle = Attribute(ui, "lifeMax", attributes, group, out ui.LifeMaxCurrectText, out ui.LifeMaxNextText, out ui.LifeMaxStars);
            ui.SpeedToogle = Attribute(ui, "speed", attributes, group, out ui.SpeedCurrectText, out ui.SpeedNextText, out ui.SpeedStars);
            ui.SkillSpeedToggle = Attribute(ui, "skillSpeed", attributes, group, out ui.SkillSpeedCurrectText, out ui.SkillSpeedNextText, out ui.SKillSpeedStars);
            ui.SkillTimeToggle = Attribute(ui, "skillTime", attributes, group, out ui.SkillTimeCurrectText, out ui.SkillTimeNextText, out ui.SkillTimeStars);
            ui.SkillCDToggle = Attribute(ui, "skillCD", attributes, group, out ui.SkillCDCurrectText, out ui.SkillCDNextText, out ui.SkillCDStars);
            ui.AttributeCostTypeImage = Image("AttributeCostTypeImage", ui);
            ui.AttributePriceText = Text("AttributePriceText", ui);
            // The upgrade button is not kept in a field; its only job is to call AttributeUpGrade.
            OnClick(Button("UpgradeBtn", ui), ui, "AttributeUpGrade");

            ScreenParts.Money(canvas);
            ScreenParts.Tips(canvas);
        }

        /// <summary>An attribute toggle named after it, with its current and next values, five stars and a help button.</summary>
        static Toggle Attribute(HeroUI ui, string name, Transform parent, ToggleGroup group, out Text current, out Text next, out GameObject[] stars)
        {
            Toggle toggle = Toggle(name, parent, group);
            current = Text(name + "Current", toggle);
            next = Text(name + "Next", toggle);
            stars = new GameObject[5];
            // Example for "life": the children lifeCurrent, lifeNext, lifeStar1 to lifeStar5 and
            // lifeHelp are all created under the toggle.
            for (int i = 0; i < 5; i++) stars[i] = Image(name + "Star" + (i + 1), toggle).gameObject;
            // The help button passes the attribute name, such as "skillCD", to SkillDescribe.
            OnClick(Button(name + "Help", toggle), ui, "SkillDescribe", name);
            return toggle;
        }
    }
}
