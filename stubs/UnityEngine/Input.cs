// Stand-in for the game engine: input and screen, fed by the host before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size; Unity reports the real screen.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<string> keysDown = new HashSet<string>(), buttons = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// An unknown axis gives 0 here; Unity throws an ArgumentException for an axis not set up
        /// in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        /// <summary>
        /// Any key name is accepted; Unity throws for a name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) => keysDown.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());

        /// <summary>Host: a finger goes down at a point in screen pixels from the bottom left.</summary>
        public static void Press(int fingerId, Vector2 position) =>
            touches.Add(new Touch { fingerId = fingerId, position = position, phase = TouchPhase.Began });

        /// <summary>Host: the finger slides to a point; the next frame sees it Moved.</summary>
        public static void Move(int fingerId, Vector2 position) => Change(fingerId, TouchPhase.Moved, position);

        /// <summary>Host: the finger lifts where it is; the next frame sees it Ended.</summary>
        public static void Lift(int fingerId) => Change(fingerId, TouchPhase.Ended, null);

        static void Change(int fingerId, TouchPhase phase, Vector2? position)
        {
            int i = touches.FindIndex(t => t.fingerId == fingerId);
            if (i >= 0) touches[i] = new Touch { fingerId = fingerId, position = position ?? touches[i].position, phase = phase };
        }

        public static void PressKey(string name) => keysDown.Add(name.ToLowerInvariant());

        public static void SetButton(string name, bool held)
        {
            if (held) buttons.Add(name); else buttons.Remove(name);
        }

        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void EndFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
            keysDown.Clear();
            GUI.click = null;
        }

        internal static void Clear()
        {
            touches.Clear();
            buttons.Clear();
            axes.Clear();
            EndFrame();
        }
    }
}
