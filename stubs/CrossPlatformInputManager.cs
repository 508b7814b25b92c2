// Stand-in for Standard Assets' CrossPlatformInputManager: virtual axes that the example (the
// input device) holds at a value.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0f; }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        internal static void Reset() { axes.Clear(); }
    }
}
