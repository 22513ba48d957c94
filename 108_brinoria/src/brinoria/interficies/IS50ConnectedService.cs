/*
 * Describes a connected service by name, key and state. Execute receives the calling
 * IUserControlConnectedServices and an argument string.
 */
using CallaBex.S50.ServConnected;

namespace brinoria.interficies
{
    public interface IS50ConnectedService
    {
        string                 ServiceName { get; }

        string                 Key { get; }

        ConnectedServiceState  State { get; }

        bool                   Execute(IUserControlConnectedServices sender, string args);
    }
}
