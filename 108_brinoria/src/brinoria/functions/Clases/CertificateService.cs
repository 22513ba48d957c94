/*
 * Turns a named certificate into a PFX file on disk and returns its path, remembering every path
 * it writes so the files can be deleted later. The bytes come from embedded resources chosen by
 * name and by the environment FUNCTIONS._EntornoFaceB2B() reports. SAGESPAIN and SAGESPAIN_SHA1
 * are imported as X509Certificate2 and exported again with the caller's password, while
 * ENTIDAD_FACEB2B bytes are written as stored. _GetFileCertificate does not throw: on failure it
 * returns an empty path and leaves text in _MensajeError. Temp files are removed by _CloseService
 * or by the finalizer.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace brinoria.functions.Clases
{
    public class CertificateService : ICertificateService
    {
        #region Members

        /// <summary>
        /// Paths of every temp file written by _GetFileCertificate; emptied only by CloseService.
        /// </summary>
        private List<string> _lstFileNameCert = new List<string>();
        /// <summary>
        /// Last error text, set on failure paths and read through _MensajeError.
        /// </summary>
        private string _cMensajeError = string.Empty;



        #endregion Members

        #region Constructor/Destructor

        public CertificateService()
        {
        }

        #endregion Constructor/Destructor

        #region Public Properties

        public string _MensajeError
        {
            get { return _cMensajeError; }
        }

        #endregion Public Properties

        #region Destructor

        /// <summary>
        /// Runs CloseService so temp certificate files are still deleted when the finalizer runs,
        /// even if no caller used _CloseService.
        /// </summary>
        ~CertificateService()
        {
            this.CloseService();
        }

        #endregion Destructor

        #region Public methods

        public string _GetFileCertificate(string tcCertificateName, string tcCertificatePassword = "")
        {
            X509Certificate2 X509Certificate2 = null;
            string cFileName = string.Empty;
            try
            {
                byte[] certificate2Bytes = null;
                // ENTIDAD_FACEB2B skips X509 import: its stored bytes are written unchanged, so
                // the password is not used for it.
                if (tcCertificateName == "ENTIDAD_FACEB2B")
                {
                    certificate2Bytes = RawCertificate(tcCertificateName);
                }
                else
                {
                    X509Certificate2 = GetCertificate(tcCertificateName, tcCertificatePassword);

                    if (X509Certificate2 != null)
                    {
                        // Export works because GetCertificate imports with
                        // X509KeyStorageFlags.Exportable; the same password protects the exported
                        // PFX.
                        certificate2Bytes = X509Certificate2.Export(X509ContentType.Pfx, tcCertificatePassword);
                    }
                }

                // Null or zero-length bytes mean there is nothing to write, so the caller gets an
                // empty string and the message below.
                if (certificate2Bytes != null && certificate2Bytes.Length > 0)
                {
                    // GetTempFileName creates an empty unique file; WriteAllBytes overwrites it,
                    // and the path is recorded for later deletion.
                    cFileName = Path.GetTempFileName();
                    File.WriteAllBytes(cFileName, certificate2Bytes);
                    this._lstFileNameCert.Add(cFileName);
                }
                else
                {
                    cFileName = string.Empty;
                    this._cMensajeError = string.Format("El certificado '{0}' no se ha importado correctamente. ", tcCertificateName);
                }
            }
            catch (System.Security.SecurityException exSecurity)
            {
                // A SecurityException, including the one GetCertificate throws for an empty name,
                // reports only its Message; the general catch below appends the whole exception
                // text.
                this._cMensajeError = string.Format("El certificado '{0}' no se ha importado correctamente. {1}", tcCertificateName, exSecurity.Message);
            }
            catch (Exception ex)
            {
                this._cMensajeError = string.Format("El certificado '{0}' no se ha importado correctamente. {1}", tcCertificateName, ex);
            }
            return cFileName;
        }

        public void _CloseService()
        {
            this.CloseService();
        }

        #endregion Public methods

        #region Private methods

        private void CloseService()
        {
            // Clear after the loop makes repeated calls, such as _CloseService followed by the
            // finalizer, do nothing.
            if (this._lstFileNameCert.Count > 0)
            {
                foreach (string fileName in this._lstFileNameCert)
                {
                    DeleteFile(fileName);
                }
                
                this._lstFileNameCert.Clear();
            }
        }

        /// <summary>
        /// Best-effort delete: missing files are skipped and IO errors are swallowed, so cleanup
        /// never throws, even from the finalizer.
        /// </summary>
        private void DeleteFile(string tcFileName)
        {
            try
            {
                if (File.Exists(tcFileName))
                {
                    File.Delete(tcFileName);
                }
            }
            catch(Exception)
            {
                //Ignore errors
            }
        }

        /// <summary>
        /// Maps a name to embedded resource bytes. Each known name has two resources, and
        /// eEntornos.Pre selects the first; in Pre, SAGESPAIN and SAGESPAIN_SHA1 share the same
        /// resource. Any other name returns null.
        /// </summary>
        private byte[] RawCertificate(string tcCertificateName)
        {
            byte[] certificate2Bytes = null;
            switch (tcCertificateName)
            {
                case "SAGESPAIN_SHA1":

                    if (FUNCTIONS._EntornoFaceB2B() == brinoria.@global.eEntornos.Pre)
                    {
                        certificate2Bytes = brinoria.functions.Properties.Resources.MELDALIN_PF_PRUEBAS;
                    }
                    else
                    {
                        certificate2Bytes = brinoria.functions.Properties.Resources.MELDALIN_SHA1;
                    }
                    break;

                case "SAGESPAIN":

                    if (FUNCTIONS._EntornoFaceB2B() == brinoria.@global.eEntornos.Pre)
                    {
                        certificate2Bytes = brinoria.functions.Properties.Resources.MELDALIN_PF_PRUEBAS;
                    }
                    else
                    {
                        certificate2Bytes = brinoria.functions.Properties.Resources.MELDALIN;
                    }
                    break;


                case "ENTIDAD_FACEB2B":

                    if (FUNCTIONS._EntornoFaceB2B() == brinoria.@global.eEntornos.Pre)
                    {
                        certificate2Bytes = brinoria.functions.Properties.Resources.SELLO_ENTIDAD_SGAD_PRUEBAS;
                    }
                    else
                    {
                        certificate2Bytes = brinoria.functions.Properties.Resources.SELLO_DE_ENTIDAD_SGAD;
                    }
                    break;
            }
            return certificate2Bytes;
        }

        /// <summary>
        /// SAGESPAIN tries its own resource first and falls back to SAGESPAIN_SHA1 when that gives
        /// no certificate; other names are imported directly. Returns null on failure, with
        /// _cMensajeError set.
        /// </summary>
        private X509Certificate2 GetCertificate(string tcCertificateName, string tcCertificatePassword)
        {
            // Throws rather than returning null; _GetFileCertificate catches this as a
            // SecurityException.
            if (string.IsNullOrEmpty(tcCertificateName))
            {
                throw new System.Security.SecurityException("Nombre del certificado no informado.");
            }

            string cError = string.Empty;
            X509Certificate2 X509Certificate2 = null;
            try
            {
                if (tcCertificateName == "SAGESPAIN")
                {
                    X509Certificate2 = this.GetCertificateFromResources(tcCertificateName, tcCertificatePassword, out cError);

                    if (X509Certificate2 == null)
                    {
                        X509Certificate2 = this.GetCertificateFromResources("SAGESPAIN_SHA1", tcCertificatePassword, out cError);
                    }
                }
                else
                {
                    byte[] fileBytes = RawCertificate(tcCertificateName);

                    // RawCertificate returns null for names outside its cases, so reading Length
                    // throws here for them and the catch below records the message.
                    if (fileBytes.Length > 0)
                    {
                        X509Certificate2 = new X509Certificate2();
                        X509Certificate2.Import(fileBytes, tcCertificatePassword, X509KeyStorageFlags.Exportable);
                    }
                }
            }
            catch (Exception ex)
            {
                this._cMensajeError = string.Format("El certificado '{0}' no se ha importado correctamente. {1}", tcCertificateName, ex.Message);
            }

            // With no fallback error text, a generic not-found-or-expired message is used;
            // otherwise the SAGESPAIN_SHA1 error is kept. Either way this replaces a message set
            // by the catch above.
            if (X509Certificate2 == null)
            {
                if (string.IsNullOrWhiteSpace(cError))
                {
                    this._cMensajeError = string.Format("El certificado '{0}' indicado no se encuentra o está caducado.", tcCertificateName);
                }
                else
                {
                    this._cMensajeError = cError;
                }
            }
            return X509Certificate2;
        }

        /// <summary>
        /// Performs the same import as the direct branch, but reports failure through tcError
        /// instead of _cMensajeError, so GetCertificate decides which message is kept.
        /// </summary>
        private X509Certificate2 GetCertificateFromResources(string tcCertificateName, string tcCertificatePassword, out string tcError)
        {
            X509Certificate2 X509Certificate2 = null;
            tcError = "";

            try
            {
                byte[] fileBytes = RawCertificate(tcCertificateName);

                if (fileBytes.Length > 0)
                {
                    X509Certificate2 = new X509Certificate2();
                    X509Certificate2.Import(fileBytes, tcCertificatePassword, X509KeyStorageFlags.Exportable);
                }
            }
            catch (Exception ex1)
            {
                tcError = string.Format("El certificado '{0}' no se ha importado correctamente. {1}", tcCertificateName, ex1.ToString());
                X509Certificate2 = null;
            }
            return X509Certificate2;
        }

        #endregion
    }
}
