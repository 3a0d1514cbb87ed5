/*
 * In Awake, sets the LeanCloud application credentials and server region from the device language:
 * any Chinese system language selects the CN region, and every other language selects the US
 * region.
 */
using UnityEngine;
using LeanCloud;

public class LeanCloudRegionInit : MonoBehaviour {

	AVInitializeBehaviour theAVinit;

	void Awake()
	{
		// Needs an AVInitializeBehaviour in the scene, or SwitchRegion hits a null reference.
		theAVinit = FindObjectOfType<AVInitializeBehaviour> ();
		SwitchRegion ();
	}

	void SwitchRegion ()
	{
		if (Application.systemLanguage == SystemLanguage.Chinese
			|| Application.systemLanguage == SystemLanguage.ChineseSimplified
			|| Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			theAVinit.applicationID = "YOUR_CN_APPLICATION_ID";
			theAVinit.applicationKey = "YOUR_CN_APPLICATION_KEY";
			AVClient.SwitchAVRegion (AVClient.AVRegion.CN);
		} else {
			theAVinit.applicationID = "YOUR_US_APPLICATION_ID";
			theAVinit.applicationKey = "YOUR_US_APPLICATION_KEY";
			AVClient.SwitchAVRegion (AVClient.AVRegion.US);
		}
	}
}
