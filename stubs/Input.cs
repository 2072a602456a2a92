// Stand-in for Unity's input: the keyboard, mouse and touch screen, whose state the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), heldLastFrame = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition;

        /// <summary>The host holds or releases a key ("h"), a button ("Jump") or a mouse button ("mouse 0").</summary>
        public static void Hold(string name, bool down)
        {
            if (down) held.Add(name); else held.Remove(name);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        /// <summary>While a finger is down, the mouse follows the first one, as Unity simulates.</summary>
        public static void SetTouches(params Touch[] fingers)
        {
            touches = new List<Touch>(fingers);
            if (touches.Count > 0) mousePosition = touches[0].position;
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => GetButtonDown(name);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !heldLastFrame.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && heldLastFrame.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        /// <summary>A touch that begins counts as a click of button 0, as Unity simulates.</summary>
        public static bool GetMouseButtonDown(int button) =>
            GetButtonDown("mouse " + button) || button == 0 && touches.Exists(t => t.phase == TouchPhase.Began);

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void EndFrame() => heldLastFrame = new HashSet<string>(held);

        internal static void Reset()
        {
            held.Clear(); heldLastFrame.Clear(); axes.Clear(); touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
