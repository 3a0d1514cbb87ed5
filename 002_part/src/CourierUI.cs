/*
 * Drives the courier shop screen. Each of the three courier records is read from the "dates" table
 * and shown in the row with the same index. The buy and equip buttons write back to that table and
 * then redraw every row. Buying checks the level cap, charges gold or gem through MoneyManager,
 * saves the new ownership and rank, then refreshes the balances, the rows and the analytics
 * events.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class CourierUI : MonoBehaviour {

	#region 变量
	public Text[] NameTexts;				//信使名称与等级
	public Text[] DescribeTexts;			//信使描述
	public Image[] CostTypeImages;			//需要的资源类型
	public Text[] PriceTexts;				//需要的资源数量
	public Text[] BuyTexts;					//购买/升级按钮Text
	public Button[] SetupBtns;				//装备按钮
	public Text[] SetupTexts;				//装备按钮Text

	/// <summary>
	/// The order and count must match the UI arrays, because RefreshCouriers fills element i of
	/// every array from courier i.
	/// </summary>
	private string[] couriers = {"donkey","owl","goat"};
	#endregion

	void Start ()
	{
		RefreshCouriers();
	}

	/// <summary>
	/// 刷新信使列表
	/// </summary>
	private void RefreshCouriers()
	{
		DateBase.Date cCourier = DateBase.db.SelectKey<DateBase.Date>("dates","currectCourier");
		for (int i = 0; i < couriers.Length; i++)
		{
			DateBase.Date courier = DateBase.db.SelectKey<DateBase.Date>("dates","courier_"+couriers[i]);
			bool isHave = (bool)courier["isHave"];
			int rank = (int)courier["rank"];
			bool isMax = isHave && rank >= (int)courier["rankMax"];
			// A courier not yet owned costs its current rank's price; an owned one costs the next
			// rank's. Example: owned at rank 2 with rankMax 3, the row shows price_3; once at rank
			// 3 it counts as max and the cost icon is hidden.
			int costRank = isHave ? rank + 1 : rank;

			NameTexts[i].text = string.Format("{0}(等级:{1})", courier["nameCN"], rank);
			// describeCN is used as a format string, with the current rank's "value_" entry
			// filling {0}.
			DescribeTexts[i].text = string.Format(courier["describeCN"].ToString(), courier["value_"+rank]);
			CostTypeImages[i].gameObject.SetActive(!isMax);
			if (isMax)
			{
				PriceTexts[i].text = string.Empty;
				BuyTexts[i].text = "已满级";
			}else{
				CostTypeImages[i].sprite = Golbal.GetSprite("ui/costType/"+courier["costType_"+costRank]);
				PriceTexts[i].text = courier["price_"+costRank].ToString();
				BuyTexts[i].text = isHave ? "升级" : "购买";
			}
			SetupBtns[i].gameObject.SetActive(isHave);
			// The saved name is compared with this row's key, so only the matching row reads as
			// equipped.
			SetupTexts[i].text = cCourier["name"].ToString() == couriers[i] ? "已装备" : "装备";
		}
	}

	/// <summary>
	/// 购买信使，已拥有则升到下一级
	/// </summary>
	public void BuyOrLvlupCourier(string name)
	{
		DateBase.Date courier = DateBase.db.SelectKey<DateBase.Date>("dates","courier_"+name);
		bool isHave = (bool)courier["isHave"];
		int rank = (int)courier["rank"];
		if (isHave && rank >= (int)courier["rankMax"])
		{
			MonoSingleton<TipsManager>.Instance.ShowBannerTips("已满级!");
			return;
		}
		// Uses the same rank rule as RefreshCouriers. Buying an unowned courier keeps its rank and
		// only sets isHave.
		int costRank = isHave ? rank + 1 : rank;
		int price = (int)courier["price_"+costRank];
		switch (courier["costType_"+costRank].ToString())
		{
		case "gold":
			if (!MonoSingleton<MoneyManager>.Instance.IsCanBuyGold(price))
			{
				MonoSingleton<TipsManager>.Instance.ShowEnterShopDialog("gold");
				return;
			}
			MonoSingleton<MoneyManager>.Instance.GoldCalculation(-price);
			TDGAItem.OnPurchase("信使购买与升级",1,price);
			break;
		case "gem":
			if (!MonoSingleton<MoneyManager>.Instance.IsCanBuyGem(price))
			{
				MonoSingleton<TipsManager>.Instance.ShowEnterShopDialog("gem");
				return;
			}
			MonoSingleton<MoneyManager>.Instance.GemCalculation(-price);
			TDGAItem.OnPurchase("信使购买与升级",1,price*500);
			break;
		// A cost type other than gold or gem returns here and leaves the courier and the balances
		// unchanged.
		default:
			return;
		}

		// The changes last only once Update writes the record back; RefreshCouriers then reads the
		// saved values again.
		courier["isHave"] = true;
		courier["rank"] = costRank;
		DateBase.db.Update<DateBase.Date>("dates",courier);
		MonoSingleton<MoneyUI>.Instance.RefreshMoney();
		RefreshCouriers();
		AudioController.Play("buttonBuy");

		TalkingDataGA.OnEvent("信使",new Dictionary<string, object>{{"信使名称",courier["nameCN"]},{"当前等级","等级"+costRank}});
		Analytics.CustomEvent("courier."+name,new Dictionary<string, object>{{"level",costRank}});
	}

	/// <summary>
	/// 装备信使
	/// </summary>
	public void SetupCourier(string name)
	{
		// Equipping only rewrites the saved name. CourierGenerater.InitCourier reads that name
		// when the next run starts.
		DateBase.Date cCourier = DateBase.db.SelectKey<DateBase.Date>("dates","currectCourier");
		cCourier["name"] = name;
		DateBase.db.Update<DateBase.Date>("dates",cCourier);
		RefreshCouriers();
		AudioController.Play("setup");
	}

	/// <summary>
	/// 返回主菜单
	/// </summary>
	public void ReturnToMain()
	{
		Golbal.LoadScene("main");
	}
}
