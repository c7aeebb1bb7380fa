// Stand-in for Unity's Standard Assets CrossPlatformInputManager: on a desktop it reads the
// engine's Input, so it hands on to Input.GetAxis.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name)
        {
            return Input.GetAxis(name);
        }
    }
}
