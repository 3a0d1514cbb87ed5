/*
 * Builds tips as plain UI Text objects at runtime. The banner fades and then destroys itself. The
 * shop prompt's confirm and cancel buttons are children of the prompt text, so destroying the
 * prompt removes both buttons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示管理：横幅提示和“是否前往商店”对话框，界面在代码中生成，放在场景的 "Canvas" 下（没有时放在根上）。
/// </summary>
public class TipsManager : MonoSingleton<TipsManager>
{
    /// <summary>
    /// 横幅提示，显示约 2 秒后淡出并销毁。type：1 好消息（绿色），-1 拒绝（红色），0 普通（白色）。
    /// </summary>
    public void ShowBannerTips(string text, int type = 0)
    {
        Debug.Log("Tips: " + text);
        // Any type other than 1 or -1 gives white.
        Color color = type == 1 ? Color.green : type == -1 ? Color.red : Color.white;
        Text banner = NewText("BannerTips", text, color, CanvasTransform());
        // The fade starts after 1.5 s and lasts 0.5 s, so it ends just as the 2 s Destroy fires.
        banner.DOFade(0f, 0.5f).SetDelay(1.5f);
        Destroy(banner.gameObject, 2f);
    }

    /// <summary>
    /// 金币或宝石不足时询问是否前往商店；确定则打开商店对应的页签。type："gold" 或 "gem"。
    /// </summary>
    public void ShowEnterShopDialog(string type)
    {
        // Any type other than "gold" is treated as gem.
        string question = (type == "gold" ? "金币" : "宝石") + "不足,是否前往商店购买?";
        Debug.Log("Tips: " + question);
        GameObject dialog = NewText("EnterShopDialog", question, Color.white, CanvasTransform()).gameObject;
        NewButton("EnterShopConfirmBtn", "确定", dialog.transform).onClick.AddListener(() =>
        {
            // The tab is set before LoadScene so the shop scene can read it.
            Golbal.theShopShowState = type == "gold" ? Golbal.ShopSHowState.Gold : Golbal.ShopSHowState.Gem;
            Destroy(dialog);
            Golbal.LoadScene("shop");
        });
        NewButton("EnterShopCancelBtn", "取消", dialog.transform).onClick.AddListener(() => Destroy(dialog));
    }

    Transform CanvasTransform()
    {
        GameObject canvas = GameObject.Find("Canvas");
        // A null result puts the new objects at the scene root, because SetParent(null) leaves
        // them without a parent.
        return canvas == null ? null : canvas.transform;
    }

    Text NewText(string name, string text, Color color, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        Text label = go.AddComponent<Text>();
        label.text = text;
        label.color = color;
        return label;
    }

    Button NewButton(string name, string text, Transform parent)
    {
        return NewText(name, text, Color.white, parent).gameObject.AddComponent<Button>();
    }
}
