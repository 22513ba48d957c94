namespace CallaBex.AutoUpdateClient.Interfaces.Plugins
{
    /// <summary>
    /// interface to a plugin for knowing if it can handle the desired plugin operation
    /// </summary>
    public interface IKnowHowToHandle
    {
        /// <summary>
        /// Method to check out if know how a desired plugin operation
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <returns>True: if its ok to handle a desired plugin operation | False: if not</returns>
        bool KnowHowToHandle(string productId, string keyFile);
    }
}
