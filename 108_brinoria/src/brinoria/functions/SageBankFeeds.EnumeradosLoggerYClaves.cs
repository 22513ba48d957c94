/*
 * Declares the working-environment, add-on-state and transaction-download enums nested in
 * SageBankFeeds, an ILogger implementation, and a key store for a signing key.
 * SageBankFeedsKeyStorage.ReadKey and WriteKey pass to private helpers. These find the current
 * company group, trim its principal code, and build the scope "COMU" plus that code. They then
 * decrypt the stored database variable on read, or encrypt and save it on write. Both paths need
 * the same group context, so a key written under one group is read back only from that group's
 * scope.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.functions.Clases;
using brinoria.ewbase;
using System.Diagnostics.CodeAnalysis;
using brinoria.@global;


namespace brinoria.functions
{
    #region COMMONS
    public partial class SageBankFeeds 
    {

        #region CONSTRUCTOR

        #endregion
        #region CONSTRUCTOR EXTERNO
        #endregion

        #region Configuracion del cliente

        /// <summary>
        /// NOTESTABLISHED is the first member, so it is the value 0 and what an uninitialized field
        /// of this type holds.
        /// </summary>
        public enum EntornoTrabajo
        {
            NOTESTABLISHED,
            QA,
            SANDBOX,
            PREPRODUCTION,
            PRODUCTION
        }

        #endregion

        #region Gestion del Producto Management
        /// <summary>
        /// NoDeterminado is value 0 and therefore the default state.
        /// </summary>
        public enum EstadoAddon
        {
            NoDeterminado,
            NoInstalado,
            DesInstalado,
            InstaladoActivo,
            InstaladoInactivoSinCuentasConectadas,
            InstaladoInactivoConCuentasConectadas
        }

        #endregion Gestion del Producto Management

        #region Gestion del producto bancario en el ERP DBF - Aplicación ABN 

        #endregion Gestion del producto bancario en el ERP DBF - Aplicación ABN 

        #region WEB CALLS

        #endregion

        #region Descarga y carga de movimientos bancarios

        /// <summary>
        /// Todas is value 0 and therefore the default download mode.
        /// </summary>
        public enum TransaccionesTipoDownload
        {
            Todas,
            Pendientes,
            Intervalo
        }

        #endregion Descarga y carga de movimientos bancarios

    }
    public class SageBankFeedsLogger : ILogger
    {
        public void Debug(string msg)
        {
        }

        public void Error(string msg)
        {
        }

        public void Info(string msg)
        {
        }

        public void Warning(string msg)
        {
        }
    }
    public class SageBankFeedsKeyStorage : IKeyStorage
    {
        /// <summary>
        /// Variable name shared by the read and write paths; changing it leaves keys already saved
        /// under the old name unreadable.
        /// </summary>
        private string SIGNINGKEY_VARNAME = "wc_sbfsigningkey";

        private Criptografia oCripto = new Criptografia();

        public SageBankFeedsKeyStorage()
        {
        }


        public string ReadKey()
        {
            return GetSigningKey();
        }

        public void WriteKey(string key)
        {
            SetSigningKey(key);
        }


        /// <summary>
        /// Returns an empty string when there is no current group, the group has a blank principal
        /// code, or the variable is missing.
        /// </summary>
        private string GetSigningKey()
        {
            string lbRes = "";

            string lcCodPripalGrupoEmpresaActual;
            GrupoEmpresa oGrupoEmpresaActual;

            string lcGrupoEmpresaActual;
            lcGrupoEmpresaActual = GrupoEmpresa._CodigoGrupoActual();

            if (!string.IsNullOrWhiteSpace(lcGrupoEmpresaActual))
            {
                oGrupoEmpresaActual = new GrupoEmpresa(lcGrupoEmpresaActual);
                // Trimmed the same way as in SetSigningKey, so a padded code such as " 001 " maps
                // to scope "COMU001" on both paths.
                lcCodPripalGrupoEmpresaActual = oGrupoEmpresaActual._CodPripal.Trim();

                if (!string.IsNullOrWhiteSpace(lcCodPripalGrupoEmpresaActual))
                {
                    string pcScope = "COMU" + lcCodPripalGrupoEmpresaActual;

                    // Starts non-null and is passed by ref, so the null test below depends on the
                    // lookup having set it to null.
                    var luRes = new Object();
                    EW_GLOBAL._GetDbVariable(SIGNINGKEY_VARNAME, ref luRes, pcScope);
                    if (luRes != null)
                    {
                        lbRes = Convert.ToString(luRes);

                        // Blank values skip decryption and are returned unchanged.
                        if (!string.IsNullOrWhiteSpace(lbRes))
                        {
                            lbRes = oCripto.DesencriptaSimetricaAES(lbRes, "<SIGNING_KEY_PASSPHRASE>");
                        }
                    }
                }
            }

            return lbRes;

        }

        /// <summary>
        /// Returns false without saving when the group or its principal code is blank; otherwise
        /// returns the save call's result.
        /// </summary>
        private bool SetSigningKey(string tcSigningKey)
        {
            bool lbRes = false;
            string lcCodPripalGrupoEmpresaActual;
            GrupoEmpresa oGrupoEmpresaActual;

            string lcGrupoEmpresaActual;
            lcGrupoEmpresaActual = GrupoEmpresa._CodigoGrupoActual();

            if (!string.IsNullOrWhiteSpace(lcGrupoEmpresaActual))
            {
                oGrupoEmpresaActual = new GrupoEmpresa(lcGrupoEmpresaActual);
                lcCodPripalGrupoEmpresaActual = oGrupoEmpresaActual._CodPripal.Trim();

                if (!string.IsNullOrWhiteSpace(lcCodPripalGrupoEmpresaActual))
                {
                    string pcScope = "COMU" + lcCodPripalGrupoEmpresaActual;

                    // A blank key is saved unencrypted, which matches GetSigningKey skipping
                    // decryption for blank values.
                    if (!string.IsNullOrWhiteSpace(tcSigningKey))
                    {
                        tcSigningKey = oCripto.EncriptaSimetricaAES(tcSigningKey, "<SIGNING_KEY_PASSPHRASE>", "", true);
                    }

                    lbRes = EW_GLOBAL._SaveDbVariable(SIGNINGKEY_VARNAME, tcSigningKey, "C", pcScope);
                }
            }

            return lbRes;
        }

    }
    #endregion Common

}
