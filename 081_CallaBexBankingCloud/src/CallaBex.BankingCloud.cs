using System;
using System.IO;
using Sage.BankingCloud.Client.Defaults;
using Sage.BankingCloud.Client.Interfaces;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.BankingCloud.Common.UI;

namespace CallaBex.BankingCloud
    {
        #region BcEsDefaultBankCloudDetails
        /// <summary>
        /// 	Default specification of BankCloudDetails for testing purposes.
        /// </summary>
        public class BcEsDefaultBankCloudDetails : DefaultBankCloudDetails
        {
            #region Constructors and Destructors
            /// <summary>
            /// 	Initializes a new instance of the <see cref="BcEsDefaultBankCloudDetails" /> class.
            /// </summary>
            public BcEsDefaultBankCloudDetails()
            {
            }
            #endregion
        }
        #endregion

        #region BcEsDefaultAppInfo

        /// <summary>
        /// Generic Clould Manager APP Information (info provided by banking SaaS).
        /// </summary>
        public class BcEsDefaultAppInfo : DefaultAppInfo
    {
            #region Constructors and Destructors

            /// <summary>
            /// 	Initializes a new instance of the <see cref="BcEsDefaultAppInfo" /> class.
            /// </summary>
            public BcEsDefaultAppInfo()
            {
            }

            #endregion
        }

        #endregion

    /// <summary>
    /// 	Contains keys and settings that are to shared inside existing Sage product.
    /// </summary>
    public class BcEsKeyStorage : IKeyStorage
    {
        #region Constants

        /// <summary>
        /// 	Name of file with test signing key.
        /// </summary>
        private const string KEY_FILE_NAME = "signingKey.txt";

        #endregion

        #region Fields

        /// <summary>
        /// 	Path to current folder.
        /// </summary>
        private string currentFolder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 	The logger.
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// 	Store safely handles that are accessible and modifiable by the current product app process.
        /// </summary>
        private dynamic objKeyStorageProductApp;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// 	Initializes a new instance of the <see cref="BcEsKeyStorage" /> class.
        /// </summary>
        public BcEsKeyStorage()
        {
            // With no product-app storage object, ReadKey and WriteKey always fall back to the
            // signingKey.txt file in the application base folder.
            this.objKeyStorageProductApp = null;
            // The default constructor always sets a logger, so the null checks before logging only
            // matter if the field is cleared later.
            logger = new DefaultLogger();
        }

        /// <summary>
        /// 	Initializes a new instance of the <see cref="BcEsKeyStorage" /> class.
        /// </summary>
        /// <param name="objKeyStorProductApp"> The object key storage product application.   </param>
        /// <param name="bcEsLogger">logger</param>
        public BcEsKeyStorage(object objKeyStorProductApp, ILogger bcEsLogger = null)
        {
            // The object is held as dynamic, so it only needs public ReadKey() and
            // WriteKey(string) members; a missing member fails at run time, not at compile time.
            this.objKeyStorageProductApp = objKeyStorProductApp;
            // A null logger argument is replaced by DefaultLogger, so callers may omit it.
            if (bcEsLogger != null)
            {
                logger = bcEsLogger;
            }
            else
            {
                logger = new DefaultLogger();
            }
        }

        #endregion

        #region Public Class Methods

        /// <summary>
        /// 	Returns signing key.
        /// </summary>
        /// <returns> The <see cref="string" /> . </returns>
        public string ReadKey()
        {
            // An empty string, not null, is returned when the test file does not exist.
            string readKey = string.Empty;

            if (this.objKeyStorageProductApp != null)
            {
                // Whatever the product app returns is passed through unchanged, including null or
                // an empty string.
                readKey = this.objKeyStorageProductApp.ReadKey();

                // The log line is written only after the read returns, so an exception thrown by
                // the product app leaves no log entry.
                if (logger != null) logger.Info("[BankDriveClientEsLibrary] reading key from storage PRODUCT APP mechanism.");

            }
            else
            {
                // The base directory is captured when the instance is created, so the file path
                // follows the executable's folder, not the working directory.
                var readKeyFullFilename = Path.Combine(currentFolder, KEY_FILE_NAME);
                if (logger != null) logger.Info("[BankDriveClientLibrary] reading key from storage TEST mechanism " + readKeyFullFilename);

                // A missing file is not an error; the caller gets an empty key and must treat that
                // as "no key stored".
                if (File.Exists(readKeyFullFilename))
                {
                    // The whole file is returned as is, so a trailing newline written by an editor
                    // stays part of the key.
                    readKey = File.ReadAllText(readKeyFullFilename);
                }
            }

            return readKey;
        }

        /// <summary>
        /// 	Saves signing key.
        /// </summary>
        /// <param name="key"> The key. </param>
        public void WriteKey(string key)
            {
                if (this.objKeyStorageProductApp != null)
                {
                    // The key goes to the product app unchanged, with no check for null or empty.
                    this.objKeyStorageProductApp.WriteKey(key);

                    if (logger != null) logger.Info("[BankDriveClientEsLibrary] writing key to storage PRODUCT APP mechanism.");

                }
                else
                {
                    // This path must match the one ReadKey builds, or a key that has been written
                    // will not be found again.
                    var saveKeyFullFilename = Path.Combine(this.currentFolder, KEY_FILE_NAME);
                    if (logger != null) logger.Info("[BankDriveClientLibrary] writing key to storage TEST mechanism " + saveKeyFullFilename);

                    // This overwrites any existing file, and an I/O or permission error is not
                    // caught and reaches the caller.
                    File.WriteAllText(saveKeyFullFilename, key);
                }
            }
            #endregion
        }
    }

    namespace CallaBex.BankingCloud.Properties {
    
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        // This class was auto-generated by the StronglyTypedResourceBuilder
        // class via a tool like ResGen or Visual Studio.
        // To add or remove a member, edit your .ResX file then rerun ResGen
        // with the /str option, or rebuild your VS project.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal class Resources {
            
            private static global::System.Resources.ResourceManager resourceMan;
            
            private static global::System.Globalization.CultureInfo resourceCulture;
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal Resources() {
            }
            
            /// <summary>
            ///   Returns the cached ResourceManager instance used by this class.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager {
                get {
                    // The check and the assignment are not locked, so two threads may each build a
                    // ResourceManager; either one is equivalent, so the result is the same.
                    if (object.ReferenceEquals(resourceMan, null)) {
                        // This name must match the embedded .resources name (root namespace plus
                        // folder plus file), or every lookup fails with
                        // MissingManifestResourceException.
                        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CallaBex.BankingCloud.Properties.Resources", typeof(Resources).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }
            
            /// <summary>
            ///   Overrides the current thread's CurrentUICulture property for all
            ///   resource lookups using this strongly typed resource class.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture {
                get {
                    // While this is null, lookups use the current thread's CurrentUICulture.
                    return resourceCulture;
                }
                set {
                    resourceCulture = value;
                }
            }
        }
    }
