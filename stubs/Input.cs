// Stand-in for the Unity engine: input, time and the cursor, fed by the stand-in's loop. Not Unity's code.
using System;

namespace UnityEngine
{
    public enum KeyCode { Return, Space, LeftShift, A, D, E, Q, S, W, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0, Mouse1 }

    public enum CursorLockMode { None, Locked }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.heldBefore.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        /// <summary>
        /// Names other than Jump give false here, unlike Unity, which throws for a button that is
        /// not set up.
        /// </summary>
        public static bool GetButton(string name) => name == "Jump" && GetKey(KeyCode.Space);

        public static float GetAxis(string name)
        {
            switch (name)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.A);
                case "Vertical": return Axis(KeyCode.W, KeyCode.S);
                case "Mouse X": return Engine.mouseX;
                case "Mouse Y": return Engine.mouseY;
                default: throw new ArgumentException("no axis " + name);
            }
        }

        /// <summary>
        /// Axes jump straight to -1, 0 or 1 here, unlike Unity, which eases keyboard axes over
        /// several frames.
        /// </summary>
        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Cursor
    {
        static CursorLockMode mode;
        static bool shown = true;

        public static CursorLockMode lockState
        {
            get => mode;
            set { if (mode != value) Engine.Print("cursor " + value); mode = value; }
        }

        public static bool visible
        {
            get => shown;
            set { if (shown != value) Engine.Print(value ? "cursor shown" : "cursor hidden"); shown = value; }
        }
    }
}
