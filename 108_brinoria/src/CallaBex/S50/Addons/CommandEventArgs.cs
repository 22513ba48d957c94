/*
 * Event data naming the command and the addon module it is acting on; both are set once, when the
 * object is built.
 */
using System;

namespace CallaBex.S50.Addons
{
    public class CommandEventArgs : EventArgs
    {
        public string CommandName { get; }
        public string AddonsNane { get; }

        public CommandEventArgs(string commandName, string addonsName)
        {
            CommandName = commandName;
            AddonsNane = addonsName;
        }

    }
}
