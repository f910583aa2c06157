// Stand-in for the Unity engine: Input, read by the scripts and set by the host before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape,
        Space,
        DownArrow,
        Alpha1,
        Alpha2,
        Alpha3,
        D,
        P,
        R,
        S,
        W,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] touchList = new Touch[0];
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        static readonly HashSet<int> buttonsDown = new HashSet<int>();
        static readonly HashSet<int> buttonsUp = new HashSet<int>();

        public static Touch[] touches => (Touch[])touchList.Clone();

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);
        public static Vector3 mousePosition { get; private set; }

        // ----- set by the host; touches, downs and ups last one frame -----

        public static void SetTouches(params Touch[] touches) => touchList = touches ?? new Touch[0];

        // the key goes down this frame and stays held until ReleaseKey
        public static void PressKey(KeyCode key)
        {
            if (keysHeld.Add(key)) keysDown.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            keysHeld.Remove(key);
        }

        // down: the button goes down (held until set up); up: it is released
        public static void SetMouseButton(int button, bool down)
        {
            if (down && buttonsHeld.Add(button)) buttonsDown.Add(button);
            if (!down && buttonsHeld.Remove(button)) buttonsUp.Add(button);
        }

        public static void SetMousePosition(Vector3 position) => mousePosition = position;

        internal static void EndFrame()
        {
            touchList = new Touch[0];
            keysDown.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            keysHeld.Clear();
            buttonsHeld.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
