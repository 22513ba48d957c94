// Stand-in for the third-party shell browser controls (Jam.Shell): the events the tree and the
// list raise while they fill and before they run a shell command.
using System;

namespace Jam.Shell
{
    public class InvokeCommandEventArgs : EventArgs
    {
        public InvokeCommandEventArgs(string command) { Command = command; }

        public string Command { get; }

        /// <summary>Set by a handler that has dealt with the command, so the control does not run it.</summary>
        public bool InvocationProcessed { get; set; }
    }

    public class BeforeShellCommandEventArgs : EventArgs
    {
        public BeforeShellCommandEventArgs(string command) { Command = command; }

        public string Command { get; }
    }

    public class AddItemEventArgs : EventArgs
    {
        public AddItemEventArgs(ShellListItem item) { Item = item; }

        public ShellListItem Item { get; }

        public bool CanAdd { get; set; } = true;
    }

    public class AddTreeNodeEventArgs : EventArgs
    {
        public AddTreeNodeEventArgs(ShellTreeNode node) { Node = node; }

        public ShellTreeNode Node { get; }

        public bool CanAdd { get; set; } = true;
    }

    public class UpdateFolderEventArgs : EventArgs
    {
        public UpdateFolderEventArgs(ShellTreeNode node) { Node = node; }

        public ShellTreeNode Node { get; }
    }
}
