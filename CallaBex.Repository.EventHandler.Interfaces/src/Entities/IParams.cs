namespace CallaBex.Repository.EventHandler.Interfaces.Entities
{
    /// <summary>
    /// The ordered arguments of an event, as its receiver reads them.
    /// </summary>
    public interface IParams
    {
        int Count { get; }

        object Get(int index);

        object[] ToArray();
    }
}
