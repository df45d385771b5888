// Stand-in for the CnControls on-screen joystick and buttons: the host feeds the axes and buttons
// that a player's touches would.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        // True once for each press.
        public static bool GetButtonDown(string buttonName) => pressed.Remove(buttonName);

        // Not CnControls API: the host's input.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void Press(string buttonName)
        {
            held.Add(buttonName);
            pressed.Add(buttonName);
        }

        public static void Release(string buttonName) => held.Remove(buttonName);
    }
}
