/*
 * Holds three editor-assigned button references and has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class KTPlayUI : MonoBehaviour {

	public Button KTPlayeOpenBtn;
	public Button RedemptionBtn;
	public Button LeaderboardBtn;
}
