/*
 * Drives the starter gift panel on the main page: on start it hides the menu button once the gift
 * record says the gift was bought, and keeps the panel scaled to zero until it is opened. BuyGift
 * starts a payment through the YiJieSDKManager singleton and logs a charge request.
 * GetGift01Reward grants the contents, saves them to the database and marks the gift bought, then
 * closes the panel and reruns the setup so the button disappears.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GiftUI : MonoBehaviour {

    public Button GiftBtn;                          //主页面菜单这面板的打开按钮按钮

    public RectTransform Gift01Panel;               //面板1
    public ParticleSystem Effect_gift01;            //面板1的特效
    private GameObject effect_treasureOpen;         

	// Use this for initialization
	void Start () {
        InitGift01Panel();
        effect_treasureOpen = Resources.Load("effect/ui/main/effect_treasureOpen", typeof(GameObject)) as GameObject;        
	}

    void InitGift01Panel()
    {
        // The "gift" record in the "dates" table holds a flag per gift, and "1_isBuy" must be
        // stored as a bool for the cast below to succeed.
        DateBase.Date gift = DateBase.db.SelectKey<DateBase.Date>("dates", "gift");

        if ((bool)gift["1_isBuy"])
        {
            GiftBtn.gameObject.SetActive(false);
        }else
        {
            GiftBtn.gameObject.SetActive(true);
        }

        // A zero-duration scale to 0 hides the panel at once; OpenGift01Panel grows it back to 1
        // over 0.2 seconds.
        Gift01Panel.DOScale(0, 0);
            Effect_gift01.Stop();
    }

    // 打开gift1的panel
    public void  OpenGift01Panel()
    {
        Gift01Panel.DOScale(1, 0.2f).SetEase(Ease.OutBack);
        Effect_gift01.Play();
    }

    // 关闭gift1的panel
    public void  CloseGift01Panel()
    {
        Gift01Panel.DOScale(0, 0.2f).SetEase(Ease.InBack);
        Effect_gift01.Stop();
    }

    public void BuyGift(string index)

    {
        Golbal.PayID = index;//付费项id

        MonoSingleton<YiJieSDKManager>.Instance.Billing(index);

        // The record id joins the device id with the current time text, so two purchases on one
        // device differ as long as that time text differs.
        Golbal.TDPayID = SystemInfo.deviceUniqueIdentifier + System.DateTime.Now.ToString();//当前付费记录唯一id

        TDGAVirtualCurrency.OnChargeRequest(Golbal.TDPayID, "1元新手礼包", 1, "CNY", 0, "");//统计记录
    }
    public void GetGift01Reward()
    {
        Instantiate(effect_treasureOpen);
        MonoSingleton<MoneyManager>.Instance.GoldCalculation(1888);       
        MonoSingleton<MoneyManager>.Instance.GemCalculation(8);
        MonoSingleton<MoneyUI>.Instance.RefreshMoney();
               
        DateBase.Date skill_luoshi = DateBase.db.SelectKey<DateBase.Date>( "dates", "skill_luoshi");
        skill_luoshi["isHave"] = true;
        DateBase.db.Update<DateBase.Date>( "dates", skill_luoshi );

        DateBase.Date skill_cili = DateBase.db.SelectKey<DateBase.Date>( "dates", "skill_cili");
        skill_cili["isHave"] = true;
        DateBase.db.Update<DateBase.Date>( "dates", skill_cili );

        DateBase.Date courier_owl = DateBase.db.SelectKey<DateBase.Date>( "dates", "courier_owl");
        courier_owl["isHave"] = true;
        DateBase.db.Update<DateBase.Date>( "dates", courier_owl );

        // Each record is read, changed and written back with Update; here "key" must be stored as
        // an int, and it is raised by three.
        DateBase.Date common = DateBase.db.SelectKey<DateBase.Date>( "dates", "common" );
        int value = (int)common["key"] ;
        value += 3;
        common["key"] = value;
        DateBase.db.Update<DateBase.Date>( "dates", common );

        DateBase.Date Gift = DateBase.db.SelectKey<DateBase.Date>( "dates", "gift" );
        Gift["1_isBuy"] = true;
        DateBase.db.Update<DateBase.Date>( "dates", Gift );

        CloseGift01Panel();
        InitGift01Panel();
    }
}
