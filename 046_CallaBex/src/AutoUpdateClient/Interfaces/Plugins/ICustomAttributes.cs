namespace CallaBex.AutoUpdateClient.Interfaces.Plugins
{
    using System.Collections.Generic;

    /// <summary>
    /// interface to a plugin for getting custom attributes for product registration at Sage feed center
    /// </summary>
    public interface ICustomAttributes: IKnowHowToHandle
    {
        /// <summary>
        /// This method gets custom attributes
        /// </summary>
        /// <param name="productId">product identifier</param>
        /// <param name="keyFile">version identifier</param>
        /// <param name="serialNumber">serial number of the product instalation</param>
        /// <param name="automaticRequest">If the request is automatic or manual launch by user</param>
        /// <returns>Custom attributes</returns>
        List<KeyValuePair<string, string>> GetCustomAttributes(string productId, string keyFile, string serialNumber, bool automaticRequest);
    }
}
