// Written for the build: the state of a listed calendar event (Sage.O365Forms.Interfaces.Enums),
// which the first commit names and lacks. A new event is unchanged (0).
namespace Sage.O365Forms.Interfaces.Enums
{
    public enum EventDataStatus
    {
        Unchanged,
        Updated,
        Deleted,
        Unlinked
    }
}
