// Stand-in for Unity's engine (UnityEngine): the pointer and IMGUI input that the player feeds in.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static partial class Host
    {
        static GameObject pressedObject;

        /// <summary>A tap on go: pointer down, then up, which clicks the pressed object.</summary>
        public static void Click(GameObject go)
        {
            PointerDown(go);
            PointerUp(go);
        }

        public static void PointerDown(GameObject go)
        {
            pressedObject = go;
            SendPointer<IPointerDownHandler>(go, (h, d) => h.OnPointerDown(d));
        }

        /// <summary>Pointer up on go; if go was the object pressed, its click handlers follow (Button, Toggle too).</summary>
        public static void PointerUp(GameObject go)
        {
            bool click = pressedObject == go;
            pressedObject = null;
            SendPointer<IPointerUpHandler>(go, (h, d) => h.OnPointerUp(d));
            if (click) SendPointer<IPointerClickHandler>(go, (h, d) => h.OnPointerClick(d));
        }

        // Every enabled handler of go gets the event, if go is active in the live scene and no raycast
        // filter on it or a parent turns the pointer away. A handler's exception is logged.
        static void SendPointer<T>(GameObject go, Action<T, PointerEventData> send) where T : class
        {
            if (go == null || go.isAsset || !go.activeInHierarchy) return;
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (var f in t.GetComponents<ICanvasRaycastFilter>())
                    if ((!(f is Behaviour b) || b.enabled) && !f.IsRaycastLocationValid(Vector2.zero, null)) return;
            var data = new PointerEventData();
            foreach (var h in go.GetComponents<T>())
            {
                if (h is Behaviour b && (b.dead || !b.enabled) || !go.activeInHierarchy) continue;
                try { send(h, data); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        /// <summary>A click on the IMGUI button with that label, taken by the next GUI.Button drawn with it.</summary>
        public static void GuiClick(string label) { ImGui.Clicks.Add(label); }

        /// <summary>Text typed into IMGUI text field n (the n-th GUI.TextField of a frame's OnGUI, from 0), taken when that field is next drawn.</summary>
        public static void SetGuiField(int n, string text) { ImGui.Typed[n] = text; }

        /// <summary>The texts of the GUI.TextArea calls in the latest frame's OnGUI.</summary>
        public static string[] GuiTextAreas { get { return ImGui.Frame == frameCount ? ImGui.Areas.ToArray() : new string[0]; } }
    }
}
