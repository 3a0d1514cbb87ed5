/*
 * At start, caches the scene's SkillUI and TipsUI for shared access and starts the main music
 * unless it is already playing.
 */
using UnityEngine;
using DG.Tweening;

public class SkillManager : MonoSingleton<SkillManager> {

	[HideInInspector]
	public SkillUI theSkillUI;
	[HideInInspector]
	public TipsUI theTipsUI;

	void Start()
	{
		theSkillUI = FindObjectOfType<SkillUI>();
		theTipsUI = FindObjectOfType<TipsUI>();

		if(!AudioController.IsPlaying("mainBG")){
			AudioController.PlayMusic("mainBG");
		}
	}
}
