// Stand-in for the on-screen joystick plug-in's CnInputManager: its axes are the engine stand-in's Input axes.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName)
        {
            return Input.GetAxis(axisName);
        }
    }
}
