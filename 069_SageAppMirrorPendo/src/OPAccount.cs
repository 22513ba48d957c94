using System.Web;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// OPAccount class
    /// </summary>
    [Guid("F4B8DEA9-287F-4C91-854D-1730F49C5C32")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IOPAccount))]
    [ComVisible(true)]
    public class OPAccount : OPDictionary<string, string>, IOPAccount
    {
        /// <summary>
        /// Initialize a new instance of OPAccount
        /// </summary>
        /// <param name="apiKey"><see cref="IOPAccount.ApiKey" /></param>
        /// <param name="accountId"><see cref="IOPAccount.Id" /></param>
        /// <param name="product"><see cref="IOPAccount.Product" /></param>
        /// <param name="app"><see cref="IOPAccount.App" /></param>
        /// <param name="version"><see cref="IOPAccount.Version" /></param>
        /// <param name="country"><see cref="IOPAccount.Country" /></param>
        /// <param name="plan"><see cref="IOPAccount.Plan" /></param>
        /// <param name="expires"><see cref="IOPAccount.Expires" /></param>
        public OPAccount(
            string apiKey,
            string accountId,
            string product,
            string app,
            int version,
            string country,
            string plan,
            int expires)
        {
            // The API key is held as a property, not a dictionary entry, so it never enters the
            // account's own serialised values; it is added to an address only when the worker is
            // in debug mode.
            ApiKey = apiKey;
            Add("Id", accountId);
            Add("Product", product);
            Add("App", app);
            // Numeric values are stored as strings and parsed back by the Version and Expires
            // getters, so any text written here must stay parseable as an integer.
            Add("Version", version.ToString());
            Add("Country", country);
            Add("Plan", plan);
            Add("Expires", expires.ToString());
        }

        public string ApiKey { get; }

        /// <summary>
        /// Maps to <see cref="IOPAccount.Id" />
        /// </summary>
        public string Id
        {
            get => TryGetValue("Id");
        }

        /// <summary>
        /// Maps to <see cref="IOPAccount.Product" />
        /// </summary>
        public string Product
        {
            get => TryGetValue("Product");
        }

        /// <summary>
        /// Maps to <see cref="IOPAccount.App" />
        /// </summary>
        public string App
        {
            get => TryGetValue("App");
        }

        /// <summary>
        /// Maps to <see cref="IOPAccount.Version" />
        /// </summary>
        public int Version
        {
            get => TryParseInt("Version");
        }

        /// <summary>
        /// Maps to <see cref="IOPAccount.Country" />
        /// </summary>
        public string Country
        {
            get => TryGetValue("Country");
        }

        /// <summary>
        /// Maps to <see cref="IOPAccount.Plan" />
        /// </summary>
        public string Plan
        {
            get => TryGetValue("Plan");
        }

        /// <summary>
        /// Maps to <see cref="IOPAccount.Expires" />
        /// </summary>
        public int Expires
        {
            get => TryParseInt("Expires");
        }

        /// <summary>
        /// Prefixing keeps account entries apart from the "user_" entries they share an address
        /// with, since both sets use the names "Id" and the like.
        /// </summary>
        internal override string CreateKey(string name)
        {
            return string.Concat("account_", base.CreateKey(name));
        }
    }
}
