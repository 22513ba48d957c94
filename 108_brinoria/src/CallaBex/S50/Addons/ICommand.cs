/*
 * Contract for an addon command with begin, end and error events and a variadic Execute that
 * returns an object.
 */
namespace CallaBex.S50.Addons
{
    public interface ICommand
    {
        event Command.ActionAddonsEventHandler OnBeginActionAddon;

        event Command.ActionAddonsEventHandler OnEndActionAddons;

        event Command.ActionErrorEventHandler OnErrorActionAddons;

        object Execute(params object[] parameters);
    }
}
