/*
 * Holds editor-assigned leaderboard panel and entry references, with no behavior.
 */
using UnityEngine;

public class KTplayLeaderBoardUI : MonoBehaviour {

	public RectTransform LeaderBoardPanel;

	public Transform[] UserArry;

	public Transform UserSelf;

	KTPlayUI theKTplayUI;
}
