using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 教程控制器
/// </summary>

public class TutorialLevelController : MonoBehaviour{

	#region 教程状态
	/// <summary>
	/// 教程状态
	/// </summary>
	public enum TutorialState
	{
		None,Welcome,Jump,Rune,Dead,HeroSkill,Hurt
	}
	[SerializeField]public TutorialState theTutorialState = TutorialState.None;
	#endregion

	void Start () {
	}

	#region 显示和隐藏教程面板
	/// <summary>
	/// 显示教程面板
	/// </summary>
	private void ShowTutorialPanel()
	{
		//游戏暂停
		theTutorialState = TutorialState.None;
		// Setting the time scale to zero also freezes coroutines that use WaitForSeconds and
		// scaled tweens until OnCompleteHideTutorialPanel sets it back to 1.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// 隐藏教程面板
	/// </summary>
	public void HideTutorialPanel()
	{
	}
	void OnCompleteHideTutorialPanel()
	{
		//游戏启动
		Time.timeScale = 1f;
	}
	#endregion
}
