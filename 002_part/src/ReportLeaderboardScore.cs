/*
 * Writes a value into a named score field of the current LeanCloud user and saves it, only logging
 * the outcome.
 */
using UnityEngine;
using LeanCloud;

public class ReportLeaderboardScore : MonoBehaviour
{

	void Start()
	{
	}

	public void UpdateUserScore(string scoreName,int scoreValue)
	{
		LeanCloud.AVUser user = LeanCloud.AVUser.CurrentUser;
		user [scoreName] = scoreValue;
		user.SaveAsync ().ContinueWith (t => {
			if (t.IsFaulted || t.IsCanceled) {
				Debug.Log ("更新分数失败!");
			}
			else
			{
				Debug.Log ("更新分数成功!");
			}
		});
	}
}
