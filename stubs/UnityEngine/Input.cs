// Stand-in for the Unity engine: Input, fed by the host with the keys held, pressed this frame
// and released this frame. The axes follow the arrow keys and A/D, W/S, as Unity's default
// input settings do.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        RightShift, LeftShift, RightControl, LeftControl,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3,
        JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        // For the host: a key goes down (true) or up (false) in the coming frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
        }

        // Keys are kept over a scene load, as in Unity; a test lets them all go before it starts.
        internal static void Clear()
        {
            held.Clear();
            NextFrame();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        static KeyCode[] Keys(string axis)
        {
            switch (axis)
            {
                case "Horizontal": return new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.A, KeyCode.D };
                case "Vertical": return new[] { KeyCode.DownArrow, KeyCode.UpArrow, KeyCode.S, KeyCode.W };
                default: return new KeyCode[0];
            }
        }

        // No smoothing: -1, 0 or 1. An axis that the default settings lack reads 0.
        public static float GetAxis(string axis)
        {
            KeyCode[] keys = Keys(axis);
            float value = 0;
            for (int i = 0; i < keys.Length; i++)
                if (held.Contains(keys[i])) value += i % 2 == 0 ? -1 : 1;
            return Mathf.Clamp(value, -1, 1);
        }

        public static bool GetButtonDown(string axis)
        {
            foreach (KeyCode key in Keys(axis))
                if (down.Contains(key)) return true;
            return false;
        }
    }
}
