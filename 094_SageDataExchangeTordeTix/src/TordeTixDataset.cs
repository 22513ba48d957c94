using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>
    /// Represents a dataset based on the Sage 50cES Sql Database.
    /// </summary>
    /// <seealso cref="Sage.Data.Exchange.SQL.SQLDataset" />
    public class TordeTixDataset:SQLDataset
    {
        /// <summary>
        /// The temporal file names used while backing up the dataset.
        /// </summary>
        public List<string> TemporalBackupFilenames;

        /// <summary>
        /// Intializes a new instance of the Sage 50cES dataset with a connection string.
        /// </summary>
        /// <param name="persistSecurityInfo">True if security information is to be persisted in the configuration; otherwise false.</param>
        /// <param name="server">The name of the Sql Server that is hosting the source datasets.</param>
        /// <param name="database">The name of the Sql Database containing the source data.</param>
        /// <param name="timeout">Determines the timeout (in seconds) for a connection to the Sql Database.</param>
        /// <param name="uid">The user id to be used for the connection to the Sql Database.</param>
        /// <param name="pwd">The password to be used for the connection to the Sql Database.</param>
        /// <param name="identifier">The unique identifier of the dataset.</param>
        /// <param name="name">The name of the dataset.</param>
        /// <param name="description">The short description of the dataset.</param>
        public TordeTixDataset(string _S50AppPath, bool persistSecurityInfo, string server, string database, string commonDatabase, int timeout, string uid, string pwd, string identifier = "", string name = "", string description = "")
            : base(persistSecurityInfo, server, database, timeout, uid, pwd, identifier, name, description)
        {
            // The install path is needed later to load the product libraries that decode the
            // password.
            S50AppPath = _S50AppPath;
            S50CommonDatabase = commonDatabase;
        }

        /// <summary>
        /// Intializes a new instance of the Sage 50cES dataset with a connection string.
        /// </summary>
        /// <param name="persistSecurityInfo">True if security information is to be persisted in the configuration; otherwise false.</param>
        /// <param name="server">The name of the Sql Server that is hosting the source datasets.</param>
        /// <param name="database">The name of the Sql Database containing the source data.</param>
        /// <param name="timeout">Determines the timeout (in seconds) for a connection to the Sql Database.</param>
        /// <param name="uid">The user id to be used for the connection to the Sql Database.</param>
        /// <param name="pwd">The password to be used for the connection to the Sql Database.</param>
        /// <param name="identifier">The unique identifier of the dataset.</param>
        /// <param name="name">The name of the dataset.</param>
        /// <param name="description">The short description of the dataset.</param>
        /// <param name="installLocation">The direct file path to the installation location of the dataset.</param>
        /// <param name="globalIdentifier">The global unique identifier (GUID) of the dataset on behalf of a tenant.</param>
        /// <param name="isRoleEnabled">True if the dataset is enabled only when the user has certification for a specific role; otherwise false.</param>
        public TordeTixDataset(string _S50AppPath, bool persistSecurityInfo, string server, string database, string commonDatabase, int timeout, string uid, string pwd, string identifier, string name, string description,
            string installLocation, string globalIdentifier, bool isRoleEnabled)
            : base(persistSecurityInfo, server, database, timeout, uid, pwd, identifier, name, description, installLocation, globalIdentifier, isRoleEnabled)
        {
            S50AppPath = _S50AppPath;
            S50CommonDatabase = commonDatabase;
        }

        /// <summary>
        /// Gets or sets the URI for TordeTix installation folder.
        /// </summary>
        /// <value>A string containing the TordeTix installation folders URI.</value>
        public string S50AppPath { get; private set; }
        /// <summary>
        /// Name of the common database passed to the product sign-in alongside the company
        /// database.
        /// </summary>
        public string S50CommonDatabase { get; private set; }

        /// <summary>
        /// Gets the password unencrypted compatible with SQL Cadeñas.
        /// </summary>
        /// <value>The password in unencrypted plain text.</value>
        internal string PwdUnencrypted
        {
            get
            {
                // The stored Pwd is passed through the product's own _Encripta routine, loaded
                // from its libraries folder under S50AppPath; a wrong path or missing library
                // throws here.
                var myPassword = TordeTixBizRuleConnector.CargarLibreriaS50(System.IO.Path.Combine(S50AppPath, @"librerias\brinoria.functions.dll")).GetType("brinoria.functions.FUNCTIONS").GetMethod("_Encripta").Invoke(null, new[] { Pwd, null });
                // The result is lower-cased before use, so the connection string always carries
                // the lower-case form.
                return myPassword.ToString().ToLower();
            }
        }

        /// <inheritdoc />
        protected override string OnGetConnectionString()
        {
            //manejo de la password de SQL
            return string.Format("Persist Security Info = {0}; Server = {1}; Database = {2}; Connection Timeout = {3}; Uid = {4}; Pwd = {5};", PersistSecurityInfo, Server, Database, Timeout, Uid, PwdUnencrypted);
        }


        #region Sage 50cES App specific

        /// <summary>
        /// Gets or sets a value indicating whether dashboard workbooks are included.
        /// </summary>
        public bool IncludeDashboardWorkbooks { get; set; }

        #endregion

        #region Licencing

        /// <summary>
        /// Gets or sets the license provider used to determine the valid product licensing key.
        /// </summary>
        /// <value>The license provider. If no provider has been specified, will return null.</value>
        public string LicenseProvider { get; set; }

        /// <summary>
        /// Gets or sets the product whose licensing key is to be used to validate the dataset.
        /// </summary>
        /// <value>The license product. May not be null.</value>
        public string LicenseProduct { get; set; }

        /// <summary>
        /// Gets or sets the licensing key registration attributes.
        /// </summary>
        /// <value>The licensing attributes. May be null.</value>
        public IEnumerable<KeyValuePair<string, string>> LicensingAttributes { get; set; }

        /// <inheritdoc />
        protected override string OnGetLicenseProvider()
        {
            // Returns whatever was assigned, including null when no provider was set.
            return LicenseProvider;
        }

        /// <inheritdoc />
        protected override string OnGetLicenseProduct()
        {
            return LicenseProduct;
        }

        /// <inheritdoc />
        protected override IEnumerable<KeyValuePair<string, string>> OnGetLicensingAttributes()
        {
            // May return null; callers of the base class must allow for that.
            return LicensingAttributes;
        }

        #endregion

        #region owner email address

        /// <summary>
        /// Gets or sets the dataset owner's email address (or Microsoft live ID) used to associate the dataset
        /// to the platform subscription or trial account.
        /// </summary>
        /// <value>The email address of the dataset owner.</value>
        public string OwnerEmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the domain name to use for resolving users that are licensed or have trial accounts for the Sources/Destinations.
        /// </summary>
        /// <value>The SDI domain.</value>
        public string SDIDomain { get; set; }

        /// <inheritdoc />
        protected override string OnGetOwnerEmailAddress()
        {
            return OwnerEmailAddress;
        }

        #endregion
    }
}
