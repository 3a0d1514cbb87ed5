using UnityEngine;
using UnityEngine.UI;

public class TutorialCourierController : MonoBehaviour {

	/// <summary>
	/// 0 shows the greeting, 1 gives the gold and saves, 2 closes; each content tap moves forward
	/// one step.
	/// </summary>
	private int tutorialID = 0;

	void Start () {
		DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates","tutorial");
		// The flag is saved with the gold, so leaving after that does not replay the tutorial or
		// give the 1000 gold again.
		if(!(bool)date["isGuideCourier"]){
			MonoSingleton<TutorialManager>.Instance.ShowTutorial();
			MonoSingleton<TutorialManager>.Instance.SetPos(TutorialManager.Position.Bottom);
			MonoSingleton<TutorialManager>.Instance.SetDirection(TutorialManager.Head.Left);
			MonoSingleton<TutorialManager>.Instance.ContentBtn.onClick.AddListener(()=>{ShowTutorial();});
			
			ShowTutorial();
		}
	}

	void ShowTutorial()
	{
		switch(tutorialID){
		case 0:
			tutorialID = 1;
			MonoSingleton<TutorialManager>.Instance.RefreshText("hohoho~~ \n看来你还是很有探索精神的嘛，那么老夫赠送你<color=magenta>1000金币</color>作为奖励!");
			TDGAMission.OnBegin("指引_赠送购买信使的金币");
			break;
		case 1:
			tutorialID = 2;
			// The gold is given on the second tap, not when the message promising it first
			// appears.
			MonoSingleton<MoneyManager>.Instance.GoldCalculation(1000);
			MonoSingleton<MoneyUI>.Instance.RefreshMoney();
			MonoSingleton<TipsManager>.Instance.ShowBannerTips("获得大学士赠送的1000金币",1);
			DateBase.Date date = DateBase.db.SelectKey<DateBase.Date>("dates","tutorial");
			date["isGuideCourier"] = true;
			DateBase.db.Update<DateBase.Date>("dates",date);
			MonoSingleton<TutorialManager>.Instance.RefreshText("现在你已经有足够的金币来购买宝驴信使了，<color=magenta>每只信使都有不同的功能</color>,等你以后有钱了可以再来升级你的信使或者解锁更多的信使哦〜");
			TDGAMission.OnCompleted("指引_赠送购买信使的金币");
			TDGAMission.OnBegin("指引_获得金币");
			break;
		case 2:
			//完成该教程
			MonoSingleton<TutorialManager>.Instance.DeleteTutorial();
			TDGAMission.OnCompleted("指引_获得金币");
			break;
		default:
			break;
		}
	}
}
