/*
 * Drives the skill screen: skills are unlocked or upgraded with gold or gems, inspected in an info
 * panel, and equipped into three slots per hero, all kept in the "dates" table of DateBase. Start
 * loads the saved current hero, sets its toggle and hides unowned heroes, then wires listeners on
 * the skill and slot buttons. selectedHero and selectedSkill are the shared state. The hero
 * toggles change selectedHero and redraw the slots, while ShowAttributePanel sets selectedSkill,
 * which BuyOrLvlupSkill and SkillLvlup act on afterwards. StartGame saves selectedHero as the
 * current hero before loading the endless level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class SkillUI : MonoBehaviour {   

	#region 变量
	/// <summary>
	/// Each button's GameObject name is the skill key: it forms the record key "skill_"+name and
	/// the icon path "ui/skill/"+name.
	/// </summary>
	public Button[] SkillsBtn;				//黑市技能对象

	public Image SkillAttributePanel;		//技能属性面板
	public RectTransform SkillAttributeConect;//技能属性面板内容父物体
	public Image SkillIconImage;			//技能图标
	public Text SkillNameText;				//技能名称
	public Text SkillDescriptionText;		//技能描述
	public Transform SkillMoneyTrans;		//技能需要的资源
	public Image SkillCostType;				//技能需要的资源类型
	public Text SkillPriceText;				//技能需要的资源数量
	public Button SkillBuyBtn;				//购买按钮
	public Text SkillBuyText;				//购买按钮Text

	public RectTransform SetupBtn;			//装备全部技能按钮
	public Text SetupText;					//装备全部技能Text

	public RectTransform HeroListPanel;		//英雄列表
	/// <summary>
	/// Each slot button's name is read and written as a field of the hero record, and SetupSkill
	/// writes skillSlot1 to skillSlot3, so the two must match.
	/// </summary>
	public Button[] SkillSlotsBtn;			//已装备技能按钮
	public Toggle CentaurWarrunnerToggle;	//半人马战行者单选按钮
	public Toggle JuggernautToggle;			//主宰单选按钮
	public Toggle OmniKightToggle;			//万能骑士单选按钮
	public Image CurrectHeroImage;			//当前选择的英雄头像

	private string selectedHero;			//已选择的英雄
	private string selectedSkill;			//已选择的技能
	private int emptySkillSlotID;			//当前可装备技能栏ID
	private string _skillRank;				//技能等级
	/// <summary>
	/// Keeps its previous value when AnalyticsTalkingData gets a key it does not list.
	/// </summary>
	private string _skillName;				//技能名字
	#endregion

	#region Unity回调
	void Start ()
	{
		// InitHero runs first so selectedHero is set before the toggle listeners exist; the isOn
		// change it makes therefore calls no handler here.
		InitHero();
		InitSkillBtnListener();
		RefreshSkillLockState();
		InitSkillAttributePanel();

		JuggernautToggle.onValueChanged.AddListener(OnChangedJuggernaut);
		CentaurWarrunnerToggle.onValueChanged.AddListener(OnChangedCentaurWarrunner);
		OmniKightToggle.onValueChanged.AddListener(OnChangedOmniKnight);

		// The hero list starts collapsed at scale zero, and the open and close methods tween it
		// between zero and one.
		HeroListPanel.localScale = Vector2.zero;

		TalkingDataGA.OnEvent("打开",new Dictionary<string, object>{{"界面","技能"}});
	}
	#endregion
	
	#region 初始化
	/// <summary>
	/// 加载数据库中存储的英雄选项
	/// </summary>
	private void InitHero()
	{
		// The current-hero record stores the hero key under field "0", the same field StartGame
		// writes.
		DateBase.Date cHero = DateBase.db.SelectKey<DateBase.Date>("dates","currectHero");
		selectedHero = cHero["0"].ToString();
		
		//初始化英雄勾选框
		switch (selectedHero)
		{
		case "juggernaut":
			JuggernautToggle.isOn = true;
			break;
		case "centaurWarrunner":
			CentaurWarrunnerToggle.isOn = true;
			break;
		case "omniKnight":
			OmniKightToggle.isOn = true;
			break;
		}

		//初始化英雄是否可用
		DateBase.Date hJuggernaut = DateBase.db.SelectKey<DateBase.Date>("dates","hero_juggernaut");
		// A hero whose isHave is false has its toggle hidden, so it cannot be chosen on this
		// screen.
		JuggernautToggle.gameObject.SetActive((bool)hJuggernaut["isHave"]);

		DateBase.Date hCentaurWarrunner = DateBase.db.SelectKey<DateBase.Date>("dates","hero_centaurWarrunner");
		CentaurWarrunnerToggle.gameObject.SetActive((bool)hCentaurWarrunner["isHave"]);

		DateBase.Date hOmniKnight = DateBase.db.SelectKey<DateBase.Date>("dates","hero_omniKnight");
		OmniKightToggle.gameObject.SetActive((bool)hOmniKnight["isHave"]);

		RefreshSkillSlot();
	}

	/// <summary>
	/// 初始化装备栏的技能点击和移除装备的监听
	/// </summary>
	private void InitSkillBtnListener()
	{
		for (int i = 0; i < SkillsBtn.Length; i++) 
		{
			// A tap goes to SetupSkill, which equips an owned skill or opens the info panel for a
			// locked one; a long press always opens the panel.
			EventTriggerListener.Get(SkillsBtn[i].gameObject).onClick = SetupSkill;
			EventTriggerListener.Get(SkillsBtn[i].gameObject).onLongClick = ShowAttributePanel;
		}

		for (int i = 0; i < SkillSlotsBtn.Length; i++) 
		{
			// Tapping a filled slot clears it.
			EventTriggerListener.Get(SkillSlotsBtn[i].gameObject).onClick = RemoveSkill;
		}
	}

	/// <summary>
	/// 刷新技能状态
	/// </summary>
	private void RefreshSkillLockState()
	{
		for (int i = 0; i < SkillsBtn.Length; i++) 
		{
			DateBase.Date skill = DateBase.db.SelectKey<DateBase.Date>("dates","skill_"+SkillsBtn[i].name);
			
			// The child named lock shows while the skill is not owned; SkillLvlup calls this again
			// after an unlock.
			Transform needBuyTrans = Golbal.FindChildren(SkillsBtn[i].transform,"lock");
			needBuyTrans.gameObject.SetActive(!(bool)skill["isHave"]);
		}
	}

	/// <summary>
	/// 初始化技能属性面板
	/// </summary>
	private void InitSkillAttributePanel()
	{
		// Zero-duration tweens set alpha and vertical scale to zero at once, so the first opening
		// animates from hidden.
		SkillAttributePanel.DOFade(0,0);
		SkillAttributeConect.DOScaleY(0,0);
		SkillAttributePanel.gameObject.SetActive(false);
	}
	#endregion
	
	#region 按钮事件
	/// <summary>
	/// 显示属性面板
	/// </summary>
	private void ShowAttributePanel(GameObject obj)
	{
		// Records the skill that the buy button will act on, and fills the panel before animating
		// it in.
		selectedSkill = obj.name;
		RefreshSkillAttribute(obj.name);
		// Kills a hide still fading, so its completion cannot deactivate the panel opened now.
		SkillAttributePanel.DOKill();
		SkillAttributeConect.DOKill();
		SkillAttributePanel.gameObject.SetActive(true);
		
		// Fades only to 0.75 alpha and pops the content open with an overshooting ease.
		SkillAttributePanel.DOFade(0.75f,0.5f);
		SkillAttributeConect.DOScaleY(1f,0.3f).SetEase(Ease.OutBack);
	}
	/// <summary>
	/// 隐藏属性面板
	/// </summary>
	public void HideAttributePanel()
	{
		// The panel is only deactivated after the fade ends; opening it again during the fade
		// kills this one first.
		SkillAttributePanel.DOFade(0f,0.5f).OnComplete(OnCompleteHideAttributePanel);
		// The content collapses in 0.2 seconds, ahead of the 0.5-second fade.
		SkillAttributeConect.DOScaleY(0f,0.2f).SetEase(Ease.InBack);
	}
	private void OnCompleteHideAttributePanel()
	{
		SkillAttributePanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// 刷新技能属性信息
	/// </summary>
	private void RefreshSkillAttribute(string name)
	{
		// The skill record holds per-level fields with a level suffix: value0_N to value2_N,
		// costType_N and price_N.
		DateBase.Date skill = DateBase.db.SelectKey<DateBase.Date>("dates","skill_"+name);
		string nameCN 			= skill["nameCN"].ToString();
		bool isHave 			= (bool)skill["isHave"];
		int rank 				= (int)skill["rank"];
		int nextRank			= rank + 1;//规则书上的下一级的规则用
		int rankMax 			= (int)skill["rankMax"];
		
		//这些值是用来替换掉技能描述里的占位符的，根据等级读取相应等级的value值
		string value0 = string.Empty;
		// A missing level field leaves an empty string, so that placeholder of the description
		// shows blank. For example, at rank 3 with no value0_3, {0} prints nothing.
		if (skill.ContainsKey("value0_"+rank)) 
		{
			value0 = skill["value0_"+rank].ToString();
		}
		string value1 = string.Empty;
		if (skill.ContainsKey("value1_"+rank)) 
		{
			value1 = skill["value1_"+rank].ToString();
		}
		string value2 = string.Empty;
		if (skill.ContainsKey("value2_"+rank)) 
		{
			value2 = skill["value2_"+rank].ToString();
		}

		//这些是用来做下一级技能的规则用的
		string nextValue0 = string.Empty;
		// The next-level values follow the same rule one level up; at rank 5 they come from
		// value0_6 to value2_6.
		if (skill.ContainsKey("value0_"+nextRank)) 
		{
			nextValue0 = skill["value0_"+nextRank].ToString();
		}
		string nextValue1 = string.Empty;
		if (skill.ContainsKey("value1_"+nextRank)) 
		{
			nextValue1 = skill["value1_"+nextRank].ToString();
		}
		string nextValue2 = string.Empty;
		if (skill.ContainsKey("value2_"+nextRank)) 
		{
			nextValue2 = skill["value2_"+nextRank].ToString();
		}
		SkillIconImage.sprite = Golbal.GetSprite("ui/skill/"+name);
		// Three cases. An owned skill below max shows both levels and the next level's price, an
		// owned skill at max hides the price, and an unowned skill shows its current-rank price as
		// the unlock cost.
		if (isHave) 
		{
			if (rank < rankMax) 
			{
				SkillNameText.text = string.Format("{0}(等级:{1})", nameCN,rank);
				string description = string.Format(skill["describeCN"].ToString(),value0,value1,value2);
				description += "\n<color=green>下一级:</color>\n";
				description += string.Format(skill["describeCN"].ToString(),nextValue0,nextValue1,nextValue2);
				SkillDescriptionText.text = description;
				SkillMoneyTrans.localScale = Vector2.one;
				// The upgrade cost belongs to the next level: at rank 2 it reads costType_3 and
				// price_3.
				SkillCostType.sprite = Golbal.GetSprite("ui/costType/"+skill["costType_"+nextRank]);
				SkillPriceText.text = skill["price_"+nextRank].ToString();
				SkillBuyText.text = "升级";
			}else{
				SkillNameText.text = string.Format("{0}(等级:已满级)", nameCN);
				SkillDescriptionText.text = string.Format(skill["describeCN"].ToString(),value0,value1,value2);
				// Scaling the cost group to zero hides it while it stays active.
				SkillMoneyTrans.localScale = Vector3.zero;
				SkillBuyText.text = "已满级";
			}
		}else{
			SkillNameText.text = string.Format("{0}(未解锁)", nameCN);
			SkillDescriptionText.text = string.Format(skill["describeCN"].ToString(),value0,value1,value2);
			SkillMoneyTrans.localScale = Vector2.one;
			// For example, a stored rank of 1 reads costType_1 and price_1. Unlocking leaves rank
			// unchanged, so the first upgrade then costs price_2.
			SkillCostType.sprite = Golbal.GetSprite("ui/costType/"+skill["costType_"+rank]);
			SkillPriceText.text = skill["price_"+rank].ToString();
			SkillBuyText.text = "解锁";
		}
	}
	#endregion
	
	#region 购买升级技能相关
	/// <summary>
	/// 购买技能按钮
	/// </summary>
	public void BuyOrLvlupSkill()
	{
		// Uses the skill last shown in the panel, choosing cost fields the same way
		// RefreshSkillAttribute does: the next level when owned, the current level when not.
		DateBase.Date skill = DateBase.db.SelectKey<DateBase.Date>("dates","skill_"+selectedSkill);
		
		bool isHave = (bool)skill["isHave"];
		int rank 	= (int)skill["rank"];
		int nextRank = rank+1;
		int rankMax = (int)skill["rankMax"];
		
		if (isHave) 
		{
			if (rank < rankMax) 
			{
				#region 升级技能
				string nextCosttype = skill["costType_"+nextRank].ToString();
				int nextPrice = (int)skill["price_"+nextRank];
				CostMoney(nextCosttype,nextPrice,isHave);
				#endregion
			}else{
				MonoSingleton<TipsManager>.Instance.ShowBannerTips("已满级!");
			}
		}else{
			// An unowned skill whose rank exceeds rankMax does nothing.
			if (rank <= rankMax) 
			{
				#region 解锁技能
				string costtype = skill["costType_"+rank].ToString();
				int price = (int)skill["price_"+rank];
				CostMoney(costtype,price,isHave);
				#endregion
			}
		}
	}

	/// <summary>
	/// 金币或者宝石计算
	/// </summary>
	void CostMoney(string costType,int price,bool isHave)
	{
		// A cost type other than gold or gem matches no case, so nothing is charged or changed.
		switch (costType) 
		{
		case "gold":
			// With enough funds the order is: deduct, update the record, redraw the panel from the
			// new record, then refresh the money display. Otherwise a shop prompt for that
			// currency opens.
			if (MonoSingleton<MoneyManager>.Instance.IsCanBuyGold(price))
			{
				MonoSingleton<MoneyManager>.Instance.GoldCalculation(-price);
				SkillLvlup(selectedSkill,isHave);
				RefreshSkillAttribute(selectedSkill);
				MonoSingleton<MoneyUI>.Instance.RefreshMoney();
				AudioController.Play("buttonBuy");
				TDGAItem.OnPurchase("技能购买与升级",1,price);
			}
			else
			{
				MonoSingleton<TipsManager>.Instance.ShowEnterShopDialog("gold");
			}
			break;
			
		case "gem":
			if (MonoSingleton<MoneyManager>.Instance.IsCanBuyGem(price))
			{
				MonoSingleton<MoneyManager>.Instance.GemCalculation(-price);
				SkillLvlup(selectedSkill,isHave);
				RefreshSkillAttribute(selectedSkill);
				MonoSingleton<MoneyUI>.Instance.RefreshMoney();
				AudioController.Play("buttonBuy");
				// Gem prices are multiplied by 500 for the purchase event, so 10 gems are sent as
				// 5000, while gold prices go in as they are.
				TDGAItem.OnPurchase("技能购买与升级",1,price*500);
			}
			else
			{
				MonoSingleton<TipsManager>.Instance.ShowEnterShopDialog("gem");
			}
			break;
		}
	}

	/// <summary>
	///  技能升级
	/// </summary>
	private void SkillLvlup(string name,bool isHave = true)
	{
		// The record is found through selectedSkill; the name parameter only feeds the analytics
		// event, and the callers pass selectedSkill anyway.
		DateBase.Date skill = DateBase.db.SelectKey<DateBase.Date>("dates","skill_"+selectedSkill);
		int rank = (int)skill["rank"];
		int rankMax = (int)skill["rankMax"];
		if (isHave) 
		{
			// An upgrade adds one level, clamped at rankMax: rank 2 of max 3 becomes 3, and rank 3
			// stays 3.
			if (rank < rankMax) 
			{
				skill["rank"] = rank + 1;
				_skillRank = "等级"+(rank + 1);
			}else{
				skill["rank"] = rankMax;
				_skillRank = "等级"+rankMax;
			}
			DateBase.db.Update<DateBase.Date>("dates",skill);
		}else{
			// Unlocking only sets isHave. The stored rank is kept, while the event reports level
			// 1.
			skill["isHave"] = true;
			DateBase.db.Update<DateBase.Date>("dates",skill);
			RefreshSkillLockState();
			_skillRank = "等级"+1;
		}

		//TalkingData统计技能事件 
		AnalyticsTalkingData(name,_skillRank);
		
		//unity统计技能事件
		string name_U = "skill."+selectedSkill;
		Dictionary<string,object> dic_U = new Dictionary<string, object> ();
		// The event reads rank from the record just changed, so it carries the new level.
		dic_U.Add("level",skill["rank"]);
		Analytics.CustomEvent (name_U,dic_U);
	}
	
	private void AnalyticsTalkingData(string name,string rank)
	{
		// Maps the skill key to its display name for the event. The first call with an unlisted
		// key sends null.
		switch (name) {
		case "jisu":
			_skillName = "极速";
			break;
		case "zhadan":
			_skillName = "炸弹";
			break;
		case "wudi":
			_skillName = "无敌";
			break;
		case "cili":
			_skillName = "磁力";
			break;
		case "luoshi":
			_skillName = "落石";
			break;
		case "tiaoyue":
			_skillName = "跳跃";
			break;
		case "huoyanzhijing":
			_skillName = "火焰之径";
			break;
		case "shanxian":
			_skillName = "闪现";
			break;
		case "huifu":
			_skillName = "恢复";
			break;
		case "yinshen":
			_skillName = "隐身";
			break;
		case "bati":
			_skillName = "霸体";
			break;
		case "shandian":
			_skillName = "闪电";
			break;
		case "dapao":
			_skillName = "大炮";
			break;
		case "shuaxin":
			_skillName = "刷新";
			break;
		}
		Dictionary<string,object> dic_T = new Dictionary<string, object>{{"技能名称",_skillName},{"当前等级",rank}};
		TalkingDataGA.OnEvent("技能",dic_T);
	}
	#endregion
	
	#region 装备调整技能
	/// <summary>
	/// 刷新装备栏的显示
	/// </summary>
	public void RefreshSkillSlot()
	{
		// The portrait and each slot icon are looked up by key, so an empty slot loads the sprite
		// named "empty".
		CurrectHeroImage.sprite = Golbal.GetSprite("ui/hero/"+selectedHero);
		
		DateBase.Date hero = DateBase.db.SelectKey<DateBase.Date>("dates","hero_"+selectedHero);
		for (int i = 0; i < SkillSlotsBtn.Length; i++) 
		{
			string skillName = hero[SkillSlotsBtn[i].name].ToString();
			// RemoveSkill later reads this sprite's name to tell whether the slot is filled, so
			// sprite names must equal the skill keys.
			SkillSlotsBtn[i].transform.FindChild("icon").GetComponent<Image>().sprite = Golbal.GetSprite("ui/skill/"+skillName);
		}
	}
	
	/// <summary>
	/// 装备选择的技能
	/// </summary>
	private void SetupSkill(GameObject obj)
	{
		// A locked skill opens the info panel instead. An owned skill already in any of this
		// hero's slots is refused; otherwise it goes into the lowest empty slot, or is refused
		// when all three are full.
		DateBase.Date skill = DateBase.db.SelectKey<DateBase.Date>("dates","skill_"+obj.name);
		if ((bool)skill["isHave"]) 
		{
			if(IsInstallSkill(obj.name))
			{
				MonoSingleton<TipsManager>.Instance.ShowBannerTips("此技能已装备~");
			}else{
				int emptySkillSlotID = GetEmptySkillSlotID();
				if (emptySkillSlotID < 0 ) 
				{
					MonoSingleton<TipsManager>.Instance.ShowBannerTips("技能栏已满，请先卸载其它技能~");
				}else{
					DateBase.Date hero = DateBase.db.SelectKey<DateBase.Date>("dates","hero_"+selectedHero);
					// For example, slots {jisu, empty, empty} put the new skill into skillSlot2.
					hero["skillSlot"+emptySkillSlotID] = obj.name;
					DateBase.db.Update<DateBase.Date>("dates",hero);
					RefreshSkillSlot();
					
					AudioController.Play("setup");
				}
			}

		}else{
			ShowAttributePanel(obj);
		}
	}
	
	/// <summary>
	/// 卸载技能
	/// </summary>
	private void RemoveSkill(GameObject obj)
	{
		// Emptiness is judged from the displayed icon's sprite name, not from the record, so this
		// relies on RefreshSkillSlot having drawn the slot.
		string skillName = obj.transform.FindChild("icon").GetComponent<Image>().sprite.name;
		if (skillName!="empty") 
		{
			DateBase.Date hero = DateBase.db.SelectKey<DateBase.Date>("dates","hero_"+selectedHero);
			// The slot button's own name is the hero field that gets cleared.
			hero[obj.name] = "empty";
			DateBase.db.Update<DateBase.Date>("dates",hero);
			RefreshSkillSlot();
		}
	}

	/// <summary>
	/// 查询已选择的技能是否装备过
	/// </summary>
	/// <returns><c>true</c> if s install skill; otherwise, <c>false</c>.</returns>
	/// <param name="name">Name.</param>
	private bool IsInstallSkill(string name)
	{
		DateBase.Date hero = DateBase.db.SelectKey<DateBase.Date>("dates","hero_"+selectedHero);
		// Checks only skillSlot1 to skillSlot3 of the selected hero, so another hero may equip the
		// same skill.
		for (int i = 1; i <= 3; i++) 
		{
			if (hero["skillSlot"+i].ToString() == name) 
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 获得一个空的技能栏ID
	/// </summary>
	/// <returns>The empty skill slotI.</returns>
	private int GetEmptySkillSlotID()
	{
		DateBase.Date hero = DateBase.db.SelectKey<DateBase.Date>("dates","hero_"+selectedHero);
		// Returns the first slot from 1 upward that holds "empty", or -1 when none does.
		for (int i = 1; i <= 3; i++) 
		{
			if (hero["skillSlot"+i].ToString() == "empty") 
			{
				return i;
			}
		}
		return -1;
	}
	#endregion
	
	#region 英雄勾选框回调
	void OnChangedJuggernaut(bool check)
	{
		// Only the call for a toggle turning on acts; the call with false is ignored.
		if(check){
			selectedHero = "juggernaut";
			RefreshSkillSlot();
		}
	}
	
	void OnChangedCentaurWarrunner(bool check)
	{
		if(check){
			selectedHero = "centaurWarrunner";
			RefreshSkillSlot();
		}
	}
	
	void OnChangedOmniKnight(bool check)
	{
		if(check){
			selectedHero = "omniKnight";
			RefreshSkillSlot();
		}
	}
	
	/// <summary>
	/// 打开英雄列表
	/// </summary>
	public void OpenHeroListPanel()
	{
		HeroListPanel.DOScale(Vector2.one,0.3f).SetEase(Ease.OutBack);
	}
	
	/// <summary>
	/// 关闭英雄列表
	/// </summary>
	public void CloseHeroListPanel()
	{
		HeroListPanel.DOScale(Vector2.zero,0.3f).SetEase(Ease.InBack);
	}
	#endregion

	/// <summary>
	/// 开始游戏
	/// </summary>
	public void StartGame()
	{
		DateBase.Date cHero = DateBase.db.SelectKey<DateBase.Date>("dates","currectHero");
		// Saves the chosen hero, so the next InitHero starts from it.
		cHero["0"] = selectedHero;
		DateBase.db.Update<DateBase.Date>("dates",cHero);

		Golbal.LoadScene("LevelEndLess");
	}

	/// <summary>
	/// 返回主菜单
	/// </summary>
	public void ReturnToMain()
	{
		Golbal.LoadScene("main");
	}
}
