// Stand-in for the endless-run scene file (levelEndLess): run managers, map, camera, input area and HUD with its panels.
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("levelEndLess")]
    static class LevelEndlessScene
    {
        static void Build()
        {
            // Layer names are set before any prefab is built, so the map, hero and monster prefabs
            // built below can use them by name.
            Host.SetLayerName(MapPrefabs.Monster, "Monster");
            Host.SetLayerName(MapPrefabs.Hero, "Hero");
            Host.SetLayerName(MapPrefabs.MonsterSkill, "MonsterSkill");
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            Add<LevelEndlessManager>("LevelEndlessManager");
            LoadHero load = Add<LoadHero>("LoadHero");
            // A hero prefab is built for each of the three CurrectHero keys.
            load.Juggernaut = HeroPrefabs.Build("juggernaut");
            load.CentaurWarrunner = HeroPrefabs.Build("centaurWarrunner");
            load.Omniknight = HeroPrefabs.Build("omniKnight");
            // CourierGenerater gets its own object. InitCourier adds a CourierController to that
            // object when none exists, and it needs the hero that LoadHero spawns.
            Add<CourierGenerater>("CourierGenerater");
            Add<ReportLeaderboardScore>("ReportLeaderboardScore");
            Add<UpdateAchievementGameOver>("UpdateAchievementGameOver");

            GameObject cam = Go("Main Camera");
            // The MainCamera tag lets Camera.main find this camera.
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            cam.AddComponent<CameraFollow>();
            LoadEndLessMap map = Add<LoadEndLessMap>("LoadEndLessMap");
            map.MapParent = Go("Map").transform;
            // MapColor is a SpriteRenderer under the camera, so it moves with the view.
            map.MapColor = Add<SpriteRenderer>("MapColor", cam).transform;
            MapPrefabs.Fill(map);
            map.monsters = MonsterPrefabs.All();

            RectTransform canvas = Canvas();
            // The input area is created before the HUD, so the HUD buttons, as later siblings,
            // draw above it.
            Image("InputArea", canvas).gameObject.AddComponent<InputController>();
            LevelEndlessUI ui = Add<LevelEndlessUI>("LevelEndlessUI", canvas);
            ui.LifeText = Text("LifeText", ui);
            ui.MeterText = Text("MeterText", ui);
            ui.WarningXiNiuImage = Image("WarningXiNiu", ui);
            OnClick(Button("PauseBtn", ui), ui, "OpenPausePanel");
            ui.PausePanel = (RectTransform)Image("PausePanel", ui).transform;
            // The pause panel starts 1400 units above its anchor.
            ui.PausePanel.anchoredPosition = new Vector2(0, 1400);
            OnClick(Button("ContinueBtn", ui.PausePanel), ui, "Continue");
            OnClick(Button("ReturnBtn", ui.PausePanel), ui, "Return");
            OnClick(Button("RestartBtn", ui.PausePanel), ui, "Restart");

            ui.SkillHeroBtn = OnClick(Button("SkillHeroBtn", ui), ui, "UseSkillHero");
            ui.SkillHero_icon = Image("icon", ui.SkillHeroBtn);
            ui.SkillHero_iconCD = Image("iconCD", ui.SkillHeroBtn);
            ui.SkillHero_iconCDText = Text("CDText", ui.SkillHeroBtn);
            // Each slot holds its buy button and its skill button; the one in front (last) is the one to tap.
            RectTransform skills = Rect("Skills", ui);
            // Slots alternate buy and skill buttons: slot[2i] is a BuyBtn and slot[2i+1] its skill
            // button. For i=1 that puts Skill02BuyBtn at slot[2] and Skill02Btn at slot[3].
            Button[] slot = new Button[6];
            for (int i = 0; i < 3; i++)
            {
                RectTransform s = Rect("Skill0" + (i + 1), skills);
                slot[2 * i] = Button("Skill0" + (i + 1) + "BuyBtn", s);
                slot[2 * i + 1] = Button("Skill0" + (i + 1) + "Btn", s);
            }
            ui.Skill01BuyBtn = slot[0]; ui.Skill01Btn = slot[1];
            ui.Skill02BuyBtn = slot[2]; ui.Skill02Btn = slot[3];
            ui.Skill03BuyBtn = slot[4]; ui.Skill03Btn = slot[5];

            ui.BuyRebornPanel = Rect("BuyRebornPanel", ui);
            ui.BuyRebornPriceText = Text("BuyRebornPriceText", ui.BuyRebornPanel);
            ui.BuyRebornSubmitBtn = OnClick(Button("BuyRebornSubmitBtn", ui.BuyRebornPanel), ui, "SumbitBuyReborn");
            OnClick(Button("BuyRebornCloseBtn", ui.BuyRebornPanel), ui, "CloseBuyRebornPanel");
            // The only MoneyUI in this scene lives inside the buy-reborn panel, and its balance
            // texts start at "0".
            MoneyUI money = Add<MoneyUI>("MoneyUI", ui.BuyRebornPanel);
            money.GoldText = Text("GoldText", money, "0");
            money.GemText = Text("GemText", money, "0");
            money.AddGoldBtn = Button("AddGoldBtn", money);
            money.AddGemBtn = Button("AddGemBtn", money);
            // The CNY panel nests inside BuyRebornPanel, so it is visible only while that panel is
            // active. Its close button calls the same CloseBuyRebornPanel.
            ui.BuyRebornPanel_CNY = Rect("BuyRebornPanel_CNY", ui.BuyRebornPanel);
            ui.BuyRebornText_CNY = Text("BuyRebornText_CNY", ui.BuyRebornPanel_CNY);
            OnClick(Button("CNYSubmitBtn", ui.BuyRebornPanel_CNY), ui, "SubmitBuyReborn_CNY");
            OnClick(Button("CNYCloseBtn", ui.BuyRebornPanel_CNY), ui, "CloseBuyRebornPanel");

            ui.GameOverImage = Image("GameOverImage", ui);
            ui.GameOverBG = Rect("GameOverBG", ui.GameOverImage);
            ui.MeterToatlText = Text("MeterToatlText", ui.GameOverBG);
            ui.GoldTotalText = Text("GoldTotalText", ui.GameOverBG);
            ui.GemTotalText = Text("GemTotalText", ui.GameOverBG);
            // The game-over buttons reuse the pause panel's Return and Restart handlers.
            OnClick(Button("GameOverReturnBtn", ui.GameOverBG), ui, "Return");
            OnClick(Button("GameOverRestartBtn", ui.GameOverBG), ui, "Restart");
        }
    }
}
