using UnityEngine;

public class KTInfoWindow : MonoBehaviour {

	public Rect winRect;
	public Vector2 scrollPosition = Vector2.zero;
	
	
	/// <summary>
	/// Read once when the class is first used, so the window size follows the screen size at that
	/// time and does not change if the screen is resized later.
	/// </summary>
	private static float with = Screen.width * 4 / 5;
	private static float height = Screen.height / 4;

	private static string s_info = "The info display here!";

	void Start () {
		winRect = new Rect(40,40,with,height);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI () {
        winRect = GUI.Window (0, winRect, DoMyWindow, "Info");
    }
	void DoMyWindow(int windowID) {
        GUI.DragWindow (new Rect(0,20,with,height));
    	GUI.TextArea(new Rect (0,40,with, height), s_info); 
    }

	public static void Info(string info) {
		// Prepends, so the newest message shows first; the text grows without limit because
		// nothing is ever removed.
		s_info = info + "\n" + s_info;
	}
}
