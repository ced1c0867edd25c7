// Stand-in for Standard Assets' CrossPlatformInput: the on-screen sticks' axes, set by the host.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes;

        public static float GetAxis(string name) { return axes != null && axes.TryGetValue(name, out float v) ? v : 0; }

        public static void SetAxis(string name, float value)
        {
            if (axes == null) axes = new Dictionary<string, float>();
            axes[name] = value;
        }
    }
}
