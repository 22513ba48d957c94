namespace CallaBex.AutoUpdateClient.Interfaces.Plugins
{
    /// <summary>
    /// interface to a plugin for getting custom version identification
    /// </summary>
    public interface ICustomGetVersion : IKnowHowToHandle
    {
        /// <summary>
        /// This method gets a custom version identification
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <returns>Version identification</returns>
        string GetVersion(string productId, string keyFile);
    }
}
