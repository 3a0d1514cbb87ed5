// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI): answers the player's clicks and typing.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class ImGui
    {
        internal static readonly List<string> Clicks = new List<string>();
        internal static readonly Dictionary<int, string> Typed = new Dictionary<int, string>();
        internal static readonly List<string> Areas = new List<string>();
        internal static int Frame = -1, Fields;

        static ImGui() { Host.OnReset += () => { Clicks.Clear(); Typed.Clear(); Areas.Clear(); Frame = -1; }; }

        // The first GUI call of a frame starts a new pass: field numbers from 0, no text areas yet.
        internal static void Touch()
        {
            if (Frame == Host.frameCount) return;
            Frame = Host.frameCount;
            Fields = 0;
            Areas.Clear();
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static bool Button(Rect position, string text)
        {
            ImGui.Touch();
            // The position is ignored: this returns true only when a click with this label was
            // queued in Clicks, once per queued click, while Unity tests the mouse.
            return ImGui.Clicks.Remove(text);
        }

        public static string TextField(Rect position, string text)
        {
            ImGui.Touch();
            int n = ImGui.Fields++;
            if (!ImGui.Typed.TryGetValue(n, out string typed)) return text;
            ImGui.Typed.Remove(n);
            return typed;
        }

        public static string TextArea(Rect position, string text)
        {
            ImGui.Touch();
            ImGui.Areas.Add(text);
            return text;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            ImGui.Touch();
            func(id);
            return clientRect;
        }

        /// <summary>
        /// Empty here, while Unity drags the window.
        /// </summary>
        public static void DragWindow(Rect position) { }
    }
}
