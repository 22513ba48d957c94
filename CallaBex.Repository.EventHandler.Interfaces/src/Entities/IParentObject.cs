namespace CallaBex.Repository.EventHandler.Interfaces.Entities
{
    /// <summary>
    /// A window hosted by another program: the object that receives its events, and the name of
    /// the method called on it when that object has no INotifiyEvent.
    /// </summary>
    public interface IParentObject
    {
        object ParentObject { get; }

        string ParentMethodName { get; }
    }
}
