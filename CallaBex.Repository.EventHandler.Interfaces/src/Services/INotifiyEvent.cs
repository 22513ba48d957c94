using CallaBex.Repository.EventHandler.Interfaces.Entities;

namespace CallaBex.Repository.EventHandler.Interfaces.Services
{
    /// <summary>
    /// A receiver of the events that NotifyEventHandler sends.
    /// </summary>
    public interface INotifiyEvent
    {
        void EventRaised(string name, IParams parameters);
    }
}
