using UnityEngine;

public class KTInfoWindow : MonoBehaviour {

	public Rect winRect;
	public Vector2 scrollPosition = Vector2.zero;
	
	
	/// <summary>
	/// Read in Start, where the engine allows it, so the window size follows the screen size at that
	/// time and does not change if the screen is resized later.
	/// </summary>
	private static float width;
	private static float height;

	private static string s_info = "The info display here!";

	void Start () {
		width = Screen.width * 4 / 5;
		height = Screen.height / 4;
		winRect = new Rect(40,40,width,height);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI () {
        winRect = GUI.Window (0, winRect, DoMyWindow, "Info");
    }
	void DoMyWindow(int windowID) {
        GUI.DragWindow (new Rect(0,20,width,height));
    	GUI.TextArea(new Rect (0,40,width, height), s_info); 
    }

	public static void Info(string info) {
		// Prepends, so the newest message shows first; the oldest text is cut so the text area can
		// still draw it.
		s_info = info + "\n" + s_info;
		if (s_info.Length > 10000) s_info = s_info.Substring(0, 10000);
	}
}
