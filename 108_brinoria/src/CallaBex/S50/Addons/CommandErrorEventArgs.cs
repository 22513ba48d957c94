/*
 * Event data for a failed command or addon, adding the error message to the command and addon
 * names.
 */
using System;

namespace CallaBex.S50.Addons
{
    public class CommandErrorEventArgs : CommandEventArgs
    {
        public string MessageError { get; } = String.Empty;
        public CommandErrorEventArgs(string commandName, string addonsName, string messageError) : base(commandName, addonsName)
        {
            MessageError = messageError;
        }
    }
}
