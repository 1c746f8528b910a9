// Stand-in for the engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, onEnabled;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (value && awoken && gameObject.Live)
                    Engine.Enable(this);
                else if (!value)
                    Engine.Disable(this);
            }
        }
    }
}
