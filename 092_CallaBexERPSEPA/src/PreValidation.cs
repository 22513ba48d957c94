/*
 * Chooses and runs a version-specific pre-validation for either a direct-debit header
 * (IGroupHeader) or a credit-transfer header (ICTGroupHeader). Each constructor stores the version
 * string and one header, and the other header stays null. Process dispatches on the version to
 * PreValidationV7 or PreValidationV9, passes whichever header is set and returns that validator's
 * result. A version that matches no case, or a missing header, ends with false.
 */
using System;

namespace CallaBex.ERP.SEPA
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    internal class PreValidation
    {
        #region Atributos

        /// <summary>
        /// Version string compared in Process against the literals "5", "7", "9" and "default".
        /// </summary>
        private string _Version;

        /// <summary>
        /// Objeto que contiene la cabecera interna de proceso
        /// </summary>
        private IGroupHeader _Header = null;

        /// <summary>
        /// Objeto que contiene la cabecera interna de proceso de las solicitudes de transferencias
        /// </summary>
        private ICTGroupHeader _CTHeader = null;

        #endregion
        #region Constructores

        /// <summary>
        /// Constructor con la cabecera de adeudos
        /// </summary>
        /// <param name="_Version"></param>
        /// <param name="_GroupHeader"></param>
        public PreValidation(string _Version, IGroupHeader _GroupHeader)
        {
            try
            {
                Logging.Info("Setting values PreValidation with IGroupHeader", "PreValidation");
                Logging.Info("Version: " + _Version, "PreValidation");
                // The header may be null. It is only logged when present, and Process later logs
                // an error and returns false if no header was set.
                if (_GroupHeader != null)
                {
                    Logging.Info("HeaderId: " + _GroupHeader.Identification, "PreValidation");
                }
                this._Version = _Version;
                _Header = _GroupHeader;
            }
            catch
            {
                // The bare catch only rethrows, so constructor failures reach the caller
                // unchanged.
                throw;
            }
        }
        /// <summary>
        /// Constructor con la cabecera de transferencias
        /// </summary>
        /// <param name="_Version"></param>
        /// <param name="_CTGroupHeader"></param>
        public PreValidation(string _Version, ICTGroupHeader _CTGroupHeader)
        {
            try
            {
                Logging.Info("Setting values PreValidation with ICTGroupHeader", "PreValidation");
                Logging.Info("Version: " + _Version, "PreValidation");
                if (_CTGroupHeader != null)
                {
                    Logging.Info("HeaderId: " + _CTGroupHeader.MessageIdentification, "PreValidation");
                }
                this._Version = _Version;
                _CTHeader = _CTGroupHeader;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Métodos

        public bool Process()
        {
            try
            {
                Logging.Info("Entering Process", "PreValidation");
                // Both headers are null only when the constructor received null. The error is
                // logged and execution falls through to return false.
                if (_Header == null && _CTHeader == null)
                {
                    Logging.Error(new Exception("No object informed"), "PreValidation");
                }
                else
                {
                    // _Header is checked first; since each constructor sets only one header, at
                    // most one branch applies.
                    if (_Header != null)
                    {
                        switch (_Version)
                        {
                            // For direct-debit headers, versions "5" and "7" share the V7 path.
                            case "5":
                            case "7":
                                return ProcessV7();
                            case "9":
                            // This case matches only the literal string "default"; any other
                            // unlisted version hits the default label and falls through to return
                            // false.
                            case "default":
                                return ProcessV9();
                            default:
                                break;
                        }
                    }
                    else if (_CTHeader != null)
                    {
                        // Credit-transfer headers accept only "7", "9" and the literal "default";
                        // "5" is not listed here, so it returns false.
                        switch (_Version)
                        {
                            case "7":
                                return ProcessV7();
                            case "9":
                            case "default":
                                return ProcessV9();
                        }
                    }
                }
                // Reached only when no case returned, so the result is false.
                Logging.Info("Exit Process", "PreValidation");
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives PreValidationV7 whichever header is set, with _Header taking precedence, and
        /// returns its Process result.
        /// </summary>
        private bool ProcessV7()
        {
            try
            {
                PreValidationV7 _PreValidationV7;
                if (_Header != null)
                {
                    _PreValidationV7 = new PreValidationV7(_Header);
                }
                else
                {
                    _PreValidationV7 = new PreValidationV7(_CTHeader);
                }
                if (_PreValidationV7 != null)
                {
                    return _PreValidationV7.Process();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same selection as ProcessV7 but for PreValidationV9; _Header is preferred when both
        /// could be set.
        /// </summary>
        private bool ProcessV9()
        {
            try
            {
                PreValidationV9 _PreValidationV9;
                if (_Header != null)
                {
                    _PreValidationV9 = new PreValidationV9(_Header);
                }
                else
                {
                    _PreValidationV9 = new PreValidationV9(_CTHeader);
                }
                if (_PreValidationV9 != null)
                {
                    return _PreValidationV9.Process();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion
    }
}
