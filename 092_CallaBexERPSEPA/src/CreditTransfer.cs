/*
 * Routes loading, validation and processing of a credit transfer file to a version-specific
 * implementation chosen by a version string. The version, header, file path and text flag are
 * fixed when the object is built. Each public call then creates a new CreditTransferVersion7 or
 * CreditTransferVersion9 and hands it these values. Nothing carries over between calls, so they
 * can be made in any order. An unrecognised version makes each dispatcher return false rather than
 * throw.
 */
using System;
using System.Xml.Schema;

using System.Security.Cryptography.X509Certificates;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Hidden from COM, so it is reached only from managed code in this assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    class CreditTransfer
    {
        //Vars
        private string _Version = null;
        private ICTGroupHeader _Header = null;
        private string _UriFile = null;
        /// <summary>
        /// Only Process passes this flag on. Validate and Load build their version objects without
        /// it.
        /// </summary>
        private bool _IsTxt = false;

        /// <summary>
        /// Keeps the original three-argument form and sets the text flag to false.
        /// </summary>
        public CreditTransfer(string _Version, ICTGroupHeader _Header, string _UriXML)
        {
            Logging.Info("Setting values CreditTransfer", "CreditTransfer");
            Logging.Info("Version: " + _Version, "CreditTransfer");
            // The header may be null here. It is passed on unchanged to the version classes.
            if (_Header != null) Logging.Info("HeaderId: " + _Header.InitiatingPartyIdentification, "CreditTransfer");
            Logging.Info("UriFile: " + _UriXML, "CreditTransfer");
            this._Version = _Version;
            this._Header = _Header;
            this._UriFile = _UriXML;
            this._IsTxt = false;
        }


        public CreditTransfer(string _Version, ICTGroupHeader _Header, string _UriFile, bool _IsTxt)
        {
            Logging.Info("Setting values CreditTransfer", "CreditTransfer");
            Logging.Info("Version: " + _Version, "CreditTransfer");
            if (_Header != null) Logging.Info("HeaderId: " + _Header.InitiatingPartyIdentification, "CreditTransfer");
            Logging.Info("UriFile: " + _UriFile, "CreditTransfer");
            this._Version = _Version;
            this._Header = _Header;
            this._UriFile = _UriFile;
            this._IsTxt = _IsTxt;
        }

        public bool Process() 
        {
            try
            {
                Logging.Info("Entering Process", "CreditTransfer");
                // Matching is exact and case-sensitive. For example, "7" selects version 7, while
                // "07" or " 7" falls through to the default branch and returns false.
                switch (_Version)
                {
                    case "7":
                        return this.ProcessV7();

                    case "9":
                    // The literal string "default" is a separate case label from the switch's
                    // default branch. Passing it selects version 9.
                    case "default":
                        return this.ProcessV9();

                    // Only this branch logs on exit, so an unsupported version can be told apart
                    // in the log from a dispatched call.
                    default:
                        Logging.Info("Exit Process", "CreditTransfer");
                        return false;
                }
            }
            catch
            {

                // A bare throw rethrows the exception with its original stack trace, so the catch
                // adds no handling of its own.
                throw;
            }
        }

        private bool ProcessV7()
        {
            CreditTransferVersion7 objCT = null;
            try
            {
                // Processing is the only path that gives the version class the text flag, which
                // presumably lets it write text output as well as XML.
                objCT = new CreditTransferVersion7(this._Header, this._UriFile, this._IsTxt);
                if (objCT != null) return objCT.Process();
                else return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                objCT = null;
            }
        }

        private bool ProcessV9()
        {
            CreditTransferVersion9 objCT = null;
            try
            {
                objCT = new CreditTransferVersion9(this._Header, this._UriFile, this._IsTxt );
                if (objCT != null) return objCT.Process();
                else return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                objCT = null;
            }
        }

        public bool Validate()
        {
            try
            {
                // Uses the same version mapping as Process, so "9" and "default" both validate
                // against version 9.
                switch (_Version)
                {
                    case "7":
                        return this.ValidateV7();

                    case "9":
                    case "default":
                        return this.ValidateV9();

                    default:
                        return false;
                }
            }
            catch
            {

                throw;
            }
        }

        private bool ValidateV7()
        {
            CreditTransferVersion7 objCT = null;
            try
            {
                // Uses the two-argument constructor, so validation runs without the text flag.
                objCT = new CreditTransferVersion7(this._Header, this._UriFile);
                if (objCT != null) return objCT.Validate();
                else return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                objCT = null;
            }
        }

        private bool ValidateV9()
        {
            CreditTransferVersion9 objCT = null;
            try
            {
                objCT = new CreditTransferVersion9(this._Header, this._UriFile);
                if (objCT != null) return objCT.Validate();
                else return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                objCT = null;
            }
        }

        /// <summary>
        /// Returns whatever the version-specific Load reports, or false for an unknown version.
        /// </summary>
        public bool Load()
        {
            try
            {
                switch (_Version)
                {
                    case "7":
                        return this.LoadV7();

                    case "9":
                    case "default":
                        return this.LoadV9();

                    default:
                        return false;
                }
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// Public, so callers can reach version 7 directly and bypass the version switch in Load.
        /// </summary>
        public bool LoadV7()
        {
            CreditTransferVersion7 objCT = null;
            try
            {
                objCT = new CreditTransferVersion7(this._Header, this._UriFile);
                if (objCT != null) return objCT.Load();
                else return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                objCT = null;
            }
        }

        public bool LoadV9()
        {
            CreditTransferVersion9 objCT = null;
            try
            {
                // Builds a new instance each time, so data loaded here isn't kept by this object
                // for a later Process or Validate call.
                objCT = new CreditTransferVersion9(this._Header, this._UriFile);
                if (objCT != null) return objCT.Load();
                else return false;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                objCT = null;
            }
        }

    }
}
