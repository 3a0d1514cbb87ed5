using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void Buy() {
        // Both test buttons call the shared YiJieSDKManager singleton instance.
        MonoSingleton<YiJieSDKManager>.Instance.Billing("0");
    }

    public void Exit() {
        MonoSingleton<YiJieSDKManager>.Instance.Exit();
    }
}
