// Stand-in for the achievement scene file: one row per achievement key (name, description, progress, reward button).
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    [Scene("achievement")]
    static class AchievementScene
    {
        /// <summary>
        /// Keys are space-separated. Each becomes a row named "achievement_" + key, and
        /// AchievementAry follows this order.
        /// </summary>
        const string Keys = "firstBlood killMonster01 killMonster02 killMonster03 killMonster04 killYeZhu01 killYeZhu02"
            + " killShiRenHua01 killShiRenHua02 killXiNiu01 killXiNiu02 killXiangJiaoXingXing01 killXiangJiaoXingXing02"
            + " killNiuTouRen01 killNiuTouRen02 killDaoZiGold01 killDaoZiGold02 killDaoZiGem01 killDaoZiGem02 killNiaoRen01"
            + " killNiaoRen02 killXiaoSiQi01 killXiaoSiQi02 killNanGuaTou01 killNanGuaTou02 killHongMaoXingXing01"
            + " killHongMaoXingXing02 killZiBaoBing01 killZiBaoBing02 killShuRen01 killShuRen02 centaurWarrunner01"
            + " centaurWarrunner02 centaurWarrunner03 centaurWarrunner04 juggernaut01 juggernaut02 juggernaut03 juggernaut04"
            + " omniKnight01 omniKnight02 omniKnight03 omniKnight04 donkey01 owl01 goat01 skill_jisu01 skill_zhaDan01"
            + " skill_wuDi01 skill_ciLi01 skill_luoShi01 skill_tiaoYue01 skill_huoYanZhiJing01 skill_shanXian01 skill_huiFu01"
            + " skill_yinShen01 skill_baTi01 skill_shanDian01 skill_daPao01 skill_shuaXin01 playTimes01";

        static void Build()
        {
            // DateBase and EscapeController sit at the root, outside the canvas.
            Add<DateBase>("DateBase");
            Add<EscapeController>("EscapeController");
            RectTransform canvas = Canvas();

            AchievementUI ui = Add<AchievementUI>("AchievementUI", canvas);
            RectTransform list = Rect("List", ui);
            string[] keys = Keys.Split(' ');
            // The array length always equals the key count, with one row per key.
            ui.AchievementAry = new Transform[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                string key = "achievement_" + keys[i];
                RectTransform row = Rect(key, list);
                Text("name", row);
                Text("description", row);
                // The progress label is a child named "Text" under the progress slider.
                Text("Text", Ui<Slider>("progress", row));
                // The reward button passes the full prefixed key, such as
                // "achievement_firstBlood", to GetReward.
                Button reward = OnClick(Button("rewardBtn", row), ui, "GetReward", key);
                Text("Text", Image("rewardType", reward));
                // The lock and get images sit under the reward button, so they share its active
                // state.
                Image("lock", reward);
                Image("get", reward);
                ui.AchievementAry[i] = row;
            }
            ScreenParts.Back(ui, "ReturnToMain");

            ScreenParts.Money(canvas);
        }
    }
}
