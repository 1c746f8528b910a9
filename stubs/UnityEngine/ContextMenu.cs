// Stand-in for the engine's ContextMenu attribute: an editor menu item that the player runs with "menu".
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }
}
