/*
 * Maps one row of the BANCOS table in the GESTION database onto typed properties for bank account
 * maintenance. Each stored property reads and writes its column through the inherited _Campo
 * accessor and converts the value on the way out. Both constructors first run _CargaPropiedades,
 * which sets the table, key, titles, form type and browser columns, adding the connection columns
 * when the bank-feed add-on variable is true. Feed identifiers are stored encrypted and decrypted
 * on read, while a group of auto-properties holds feed details that this class keeps only in
 * memory. Two query methods count rows of the concilia table for this account's ledger account,
 * either as one total or split by company.
 */
using System;
using brinoria.functions;
using System.Data;
using brinoria.interficies;
using brinoria.db;
using System.ComponentModel;
using brinoria.functions.Clases;
using CallaBex.SII.Interfaces;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Windows.Forms;
using static brinoria.functions.SageBankFeeds;
using CallaBex.ERP.SignXAdES;
using System.Linq;
using Newtonsoft.Json;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase asociada a la tabla BANCOS.
    /// Mantenimiento cuentas bancarias.
    /// </summary>
    public partial class CuentaBancaria : ewMante, IDatosContacto
    {
        /// <summary>
        /// Public backing field of _VeDeCuentas, so setting either the field or the property
        /// changes the same value.
        /// </summary>
        public bool _lVeDeCuentas = false;
        public bool _VeDeCuentas
        {
            get { return _lVeDeCuentas; }
            set { _lVeDeCuentas = value; }
        }

        /// <summary>
        /// String properties of this kind go through Convert.ToString, so a null or DBNull column
        /// reads as an empty string rather than throwing.
        /// </summary>
        [DefaultValue("")]
        public string _Direccion
        {
            get { return Convert.ToString(_Campo("DIRECCION")); }
            set { _Campo("DIRECCION", value); }
        }
        public string _CodPost
        {
            get { return Convert.ToString(_Campo("CODPOST")); }
            set { _Campo("CODPOST", value); }
        }
        [DefaultValue("")]
        public string _Provincia
        {
            get { return Convert.ToString(_Campo("PROVINCIA")); }
            set { _Campo("PROVINCIA", value); }
        }
        [DefaultValue("")]
        public string _Poblacion
        {
            get { return Convert.ToString(_Campo("POBLACION")); }
            set { _Campo("POBLACION", value); }
        }
        [DefaultValue("")]
        public string _Pais
        {
            get
            {
                // PAIS may be absent from the loaded column set _lisCampos. In that case the
                // getter returns an empty string and the setter silently does nothing, whereas the
                // unguarded properties such as _Direccion always call _Campo.
                if (!_lisCampos.ContainsKey("PAIS")) return string.Empty;
                return Convert.ToString(_Campo("PAIS"));
            }
            set { if (_lisCampos.ContainsKey("PAIS")) _Campo("PAIS", value); }
        }
        [DefaultValue("")]
        public string _Telefono
        {
            get
            {
                if (!_lisCampos.ContainsKey("TELEFONO")) return string.Empty;
                return Convert.ToString(_Campo("TELEFONO"));
            }
            set { if (_lisCampos.ContainsKey("TELEFONO")) _Campo("TELEFONO", value); }
        }
        [DefaultValue("")]
        public string _Fax
        {
            get
            {
                if (!_lisCampos.ContainsKey("FAX")) return string.Empty;
                return Convert.ToString(_Campo("FAX"));
            }
            set { if (_lisCampos.ContainsKey("FAX")) _Campo("FAX", value); }
        }
        [DefaultValue("")]
        public string _Email
        {
            get
            {
                if (!_lisCampos.ContainsKey("EMAIL")) return string.Empty;
                return Convert.ToString(_Campo("EMAIL"));
            }
            set { if (_lisCampos.ContainsKey("EMAIL")) _Campo("EMAIL", value); }
        }
        /// <summary>
        /// DefaultValue is only attribute metadata; the getter returns whatever TIPOCTA currently
        /// holds.
        /// </summary>
        [DefaultValue("IBAN")]
        public string _TipoCuenta
        {
            get { return Convert.ToString(_Campo("TIPOCTA")); }
            set { _Campo("TIPOCTA", value); }
        }
        [DefaultValue("")]
        public string _Iban
        {
            get { return Convert.ToString(_Campo("IBAN")); }
            set { _Campo("IBAN", value); }
        }
        [DefaultValue("")]
        public string _CuentaBanco
        {
            get { return Convert.ToString(_Campo("CTABANCO")); }
            set { _Campo("CTABANCO", value); }
        }
        [DefaultValue("")]
        public string _CuentaIban
        {
            get { return Convert.ToString(_Campo("CUENTAIBAN")); }
            set { _Campo("CUENTAIBAN", value);
                  // The setter stores CUENTAIBAN first and then derives CTABANCO from the first
                  // four characters when the trimmed value is longer than three. For example,
                  // "ES9121000418450200051332" sets CTABANCO to "ES91", while "ES9" leaves
                  // CTABANCO unchanged. The length test uses the trimmed value but Substring takes
                  // the untrimmed one, so leading spaces count among the four characters.
                  if (value.Trim().Length > 3)
                  {
                    _CuentaBanco = value.Substring(0, 4);
                  }
                }
        }
        [DefaultValue("")]
        public string _Swift
        {
            get { return Convert.ToString(_Campo("SWIFT")); }
            set { _Campo("SWIFT", value); }
        }
        [DefaultValue(0)]
        public decimal _Limite
        {
            // Convert.ToDecimal turns a null field into 0.
            get { return Convert.ToDecimal(_Campo("LIMITE")); }
            set { _Campo("LIMITE", value); }
        }
        [DefaultValue("")]
        public string _Serie
        {
            get { return Convert.ToString(_Campo("SERIE")); }
            set { _Campo("SERIE", value); }
        }
        [DefaultValue(0)]
        public decimal _Numero
        {
            get { return Convert.ToDecimal(_Campo("NUMERO")); }
            set { _Campo("NUMERO", value); }
        }
        [DefaultValue("")]
        public string _Cuenta
        {
            get { return Convert.ToString(_Campo("CUENTA")); }
            set { _Campo("CUENTA", value); }
        }
        [DefaultValue("")]
        public string _DivisaCuenta
        {
            // Read-only and not stored in BANCOS. It looks up the divisa column of the cuentas row
            // whose codigo equals CUENTA through DB.SQLValor, so every read runs a query. A blank
            // CUENTA returns an empty string without querying.
            get
            {
                string tcCuenta = Convert.ToString(_Campo("CUENTA"));
                if (string.IsNullOrWhiteSpace(tcCuenta))
                {
                    return "";
                }
                return Convert.ToString(DB.SQLValor("cuentas", "codigo", tcCuenta, "divisa"));
            }
        }
        [DefaultValue("")]
        public string _CuentaDescontados
        {
            get { return Convert.ToString(_Campo("CTADESCON")); }
            set { _Campo("CTADESCON", value); }
        }
        [DefaultValue("")]
        public string _SufijoSDD
        {
            get { return Convert.ToString(_Campo("SUFIJO19")); }
            set { _Campo("SUFIJO19", value); }
        }
        [DefaultValue("")]
        public string _SufijoSDDFinanciado
        {
            get { return Convert.ToString(_Campo("SUFIJO58")); }
            set { _Campo("SUFIJO58", value); }
        }
        [DefaultValue("")]
        public string _CifOrdenante
        {
            get { return Convert.ToString(_Campo("CIF19")); }
            set { _Campo("CIF19", value); }
        }
        [DefaultValue("")]
        public string _NombreOrdenante
        {
            get { return Convert.ToString(_Campo("NOMBRE19")); }
            set { _Campo("NOMBRE19", value); }
        }
        [DefaultValue("")]
        public string _ActividadOrdenante
        {
            get { return Convert.ToString(_Campo("OR_ACT")); }
            set { _Campo("OR_ACT", value); }
        }
        [DefaultValue("")]
        public string _IneOrdenante
        {
            get { return Convert.ToString(_Campo("OR_INE")); }
            set { _Campo("OR_INE", value); }
        }
        [DefaultValue("")]
        public string _CedenteOrdenante
        {
            get { return Convert.ToString(_Campo("ID_CEDENTE")); }
            set { _Campo("ID_CEDENTE", value); }
        }
        [DefaultValue("")]
        public string _SufijoSDDOrdenante
        {
            get { return Convert.ToString(_Campo("OR_SUF19")); }
            set { _Campo("OR_SUF19", value); }
        }
        [DefaultValue("")]
        public string _SufijoSDDFinanciadoOrdenante
        {
            get { return Convert.ToString(_Campo("OR_SUF58")); }
            set { _Campo("OR_SUF58", value); }
        }
        [DefaultValue("")]
        public string _CifPresentador
        {
            get { return Convert.ToString(_Campo("CIF58")); }
            set { _Campo("CIF58", value); }
        }
        [DefaultValue("")]
        public string _NombrePresentador
        {
            get { return Convert.ToString(_Campo("NOMBRE58")); }
            set { _Campo("NOMBRE58", value); }
        }
        [DefaultValue("")]
        public string _ActividadPresentador
        {
            get { return Convert.ToString(_Campo("PRE_ACT")); }
            set { _Campo("PRE_ACT", value); }
        }
        [DefaultValue("")]
        public string _SufijoSDDPresentador
        {
            get { return Convert.ToString(_Campo("PRE_SUF19")); }
            set { _Campo("PRE_SUF19", value); }
        }
        [DefaultValue("")]
        public string _SufijoSDDFinanciadoPresentador
        {
            get { return Convert.ToString(_Campo("PRE_SUF58")); }
            set { _Campo("PRE_SUF58", value); }
        }
        /// <summary>
        /// Filled once per instance at the end of _CargaPropiedades from ObtenerEstadoAddon.
        /// </summary>
        private EstadoAddon estadoAddon;

        [DefaultValue(false)]
        public bool _SbfConnected
        {
            // Convert.ToBoolean reads a null field as false.
            get { return Convert.ToBoolean(_Campo("BCCONECTED")); }
            set { _Campo("BCCONECTED", value); }
        }

        /// <summary>
        /// Fecha de la última conexión.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _SbfConnectionDate
        {
            get
            {
                // Both null and DBNull map to a null date instead of reaching Convert.ToDateTime.
                // The setter writes the nullable value straight into BCDATECONN.
                object oDateConnection = _Campo("BCDATECONN");
                if (oDateConnection != null && oDateConnection != DBNull.Value)
                {
                    return Convert.ToDateTime(oDateConnection);
                }
                return null;
            }
            set { _Campo("BCDATECONN", value); }
        }


        /// <summary>
        /// ID de identificación de la cuenta bancaria en el feed bancario.
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankId
        {
            get
            {
                string tcBankId = "";
                // The stored text is trimmed before decryption, and a blank column short-circuits
                // to an empty string without calling the decryptor. The setter trims and encrypts
                // with the same fixed key, so setting " ABC " stores the cipher of "ABC" and the
                // getter later returns "ABC". A null or blank value stores an empty string.
                tcBankId = Convert.ToString(_Campo("BCBNKID")).Trim();
                if (!string.IsNullOrWhiteSpace(tcBankId))
                {
                    tcBankId = oCripto.DesencriptaSimetricaAES(tcBankId, "SBF_AES_KEY_PLACEHOLDER");
                }
                else
                {
                    tcBankId = "";
                }
                return tcBankId;
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _Campo("BCBNKID", oCripto.EncriptaSimetricaAES(value.Trim(), "SBF_AES_KEY_PLACEHOLDER"));
                }
                else
                {
                    _Campo("BCBNKID", "");
                }
            }
        }

        /// <summary>
        /// ID de identificación del feed bancario del entresijo con el banco.
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankAccountId
        {
            get
            {
                // Same scheme as _SbfBankId: the column holds AES ciphertext, and trimming, blank
                // handling and the key are identical, so the getter and setter round-trip the
                // plain identifier.
                string tcBankAccId = Convert.ToString(_Campo("BCBNKACCID")).Trim();
                if (!string.IsNullOrWhiteSpace(tcBankAccId))
                {
                    tcBankAccId = oCripto.DesencriptaSimetricaAES(tcBankAccId, "SBF_AES_KEY_PLACEHOLDER");
                }
                else
                {
                    tcBankAccId = "";
                }
                return tcBankAccId;
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _Campo("BCBNKACCID", oCripto.EncriptaSimetricaAES(value.Trim(), "SBF_AES_KEY_PLACEHOLDER"));
                }
                else
                {
                    _Campo("BCBNKACCID", "");
                }
            }
        }

        /// <summary>
        /// ID de la última transacción que se ha descargado en S50.
        /// </summary>
        [DefaultValue(0)]
        public int _SbfLastTransactionId
        {
            // Convert.ToInt32 reads a null field as 0, which matches the DefaultValue(0)
            // attribute.
            get { return Convert.ToInt32(_Campo("BCLASTTRID")); }
            set { _Campo("BCLASTTRID", value); }
        }

        /// <summary>
        /// Fecha de la última descarga.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _SbfDateLastDownload
        {
            get
            {
                object oDateLastDownload = _Campo("BCLASTDDWN");
                // Null and DBNull give null, so a download that never happened reads as no date
                // rather than raising an error.
                if (oDateLastDownload != null && oDateLastDownload != DBNull.Value)
                {
                    return Convert.ToDateTime(oDateLastDownload);
                }
                return null;
            }
            set { _Campo("BCLASTDDWN", value); }
        }

        /// <summary>
        /// Fecha de la última vez que se obtuvieron transacciones para esta cuenta.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _SbfDateLastTransactionDownloaded
        {
            get
            {
                // Same null handling as the other date properties. The setter stores null as
                // given.
                object oDateLastTransaction = _Campo("BCLASTDTRN");
                if (oDateLastTransaction != null && oDateLastTransaction != DBNull.Value)
                {
                    return Convert.ToDateTime(oDateLastTransaction);
                }
                return null;
            }
            set { _Campo("BCLASTDTRN", value); }
        }

        /// <summary>
        /// Nombre banco.
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankName { get; set; }

        /// <summary>
        /// Identificador banco. BIC (Bank Identifier Code).
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankIdentifier { get; set; }

        /// <summary>
        /// Tipo de cuenta bancaria (IBAN, NATIONAL, OTHER).
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankAccountType { get; set; }

        /// <summary>
        /// Nombre para identificar la cuenta bancaria, no tiene que ser único.
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankAccountName { get; set; }

        /// <summary>
        /// Identificador de la cuenta bancaria (BBAN/IBAN).
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankAccountIdentifier { get; set; }

        /// <summary>
        /// Nombre del proveedor del feed bancario.
        /// </summary>
        [DefaultValue("")]
        public string _SbfDataProvider { get; set; }

        /// <summary>
        /// Like the other auto-properties in this group, it has no _Campo column behind it and
        /// lives only in memory; ResetearCamposVirtualesSageBankFeeds sets it back to false.
        /// </summary>
        [DefaultValue(false)]
        public bool _SbfAuthAlwaysRequired { get; set; }

        /// <summary>
        /// Email del administrador del feed bancario, al que hay que mandarle la invitación.
        /// </summary>
        [DefaultValue("")]
        public string _SbfEmailAdmin { get; set; }

        /// <summary>
        /// Estado de la cuenta bancaria. Si esta conectada o no.
        /// </summary>
        [DefaultValue("")]
        public string _SbfBankAccountStatus { get; set; }

        /// <summary>
        /// Última fecha de modificación del estado de la cuenta bancaria.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _SbfStatusModifiedDate { get; set; }

        /// <summary>
        /// (Solo si cuenta conectada) Fecha a partir de la que se descargan transacciones;
        /// (Solo si cuenta no conectada) Fecha desde la que se quiere recuperar transacciones.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _SbfRequestedStartDate { get; set; }

        /// <summary>
        /// ID de la última transacción disponible para descargar.
        /// </summary>
        [DefaultValue(0)]
        public int _SbfLastTrIdAvailable { get; set; }
        
        /// <summary>
        /// Captured once when the instance is created. The counting queries filter by this value,
        /// so a later change of the active company does not affect an existing instance.
        /// </summary>
        private string _cEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Static, so this value is shared by every CuentaBancaria instance rather than held per
        /// record.
        /// </summary>
        private static bool _lImpresionFactura = false;
        private static bool _lImprimirCuentaBancariaDesencriptada = false;
        /// <summary>
        /// Set in _CargaPropiedades from the add-on global variable. It decides which browser
        /// columns are configured.
        /// </summary>
        private bool _lSageBankFeedsInstalado;
        /// <summary>
        /// Per-instance helper that does the AES encryption and decryption for the BCBNKID and
        /// BCBNKACCID columns.
        /// </summary>
        Criptografia oCripto = new Criptografia();

        public CuentaBancaria()
        {
            // Configures table, key and titles on a new instance with no code assigned.
            _CargaPropiedades();
        }
        public CuentaBancaria(string tcCodigo)
        {
            // _CargaPropiedades runs before _Codigo is assigned, so the table, key column and
            // database are already configured when the code is set.
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            // _Clave, _DataBase and _Tabla together name the CODIGO key of the BANCOS table in the
            // GESTION database that the inherited maintenance base works against.
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "BANCOS";
            _TituloMantenimiento = "Mantenimiento de cuentas bancarias";
            _TituloCabecera = "Cuentas bancarias";
            _TituloMenu = "Cuenta bancaria";
            _FormManteBaseType = typeof(Forms.frmCuentasBancarias);
            _Pantalla = "BANCOS";
            // Convert.ToBoolean reads a missing (null) global variable as false, so the
            // four-column browser is then used.
            _lSageBankFeedsInstalado = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable(SageBankFeeds.ADDON_VARNAME));
            if (_lSageBankFeedsInstalado)
            {
                // Field names and titles are matched by position in these comma lists, so both
                // lists must keep the same count and order. Here there are seven of each; the
                // four-column variant below also pairs one to one.
                _Browser_Campos = "Codigo, Nombre, Direccion, Poblacion, Bcconected, Bcdateconn, Bclastddwn";
                _Browser_Titulos_Campos = "Código, Nombre, Dirección, Población, Conectada, Fecha conexión, Última descarga";
            }
            else
            {
                _Browser_Campos = "Codigo, Nombre, Direccion, Poblacion";
                _Browser_Titulos_Campos = "Código, Nombre, Dirección, Población";
            }
            // Runs last, after every other setting in this method.
            estadoAddon = ObtenerEstadoAddon();
        }

        /// <summary>
        /// Clears the in-memory feed fields to the same values their DefaultValue attributes
        /// declare: empty strings, false, null dates and 0. Stored columns such as BCBNKID are left
        /// untouched.
        /// </summary>
        void ResetearCamposVirtualesSageBankFeeds()
        {
            _SbfBankName = "";
            _SbfBankIdentifier = "";
            _SbfBankAccountType = "";
            _SbfBankAccountName = "";
            _SbfBankAccountIdentifier = "";
            _SbfDataProvider = "";
            _SbfAuthAlwaysRequired = false;
            _SbfEmailAdmin = "";
            _SbfBankAccountStatus = "";
            _SbfStatusModifiedDate = null;
            _SbfRequestedStartDate = null;
            _SbfLastTrIdAvailable = 0;
        }

        /// <summary>
        /// Appends one error row to a table supplied by the caller. That table must already have
        /// the columns trid, trfecha, trimporte, trconcepto and error; the DataRow indexer throws
        /// if any of them is missing. The row is added to tdtError.Rows immediately, so the caller
        /// sees it without a further step.
        /// </summary>
        void AgregarRegistroError(DataTable tdtError, int transactionID, DateTime transactionDate,double transactionImport, string transactionConcept, string mensajeError)
        {
            DataRow oFila = tdtError.NewRow();
            oFila["trid"] = transactionID;
            oFila["trfecha"] = transactionDate;
            oFila["trimporte"] = transactionImport;
            oFila["trconcepto"] = transactionConcept;
            oFila["error"] = mensajeError;
            tdtError.Rows.Add(oFila);
        }

        /// <summary>
        /// Counts concilia rows for the ledger account in _Cuenta that match the reconciled flag.
        /// The query can also be limited to the active company and, through bcidtrans!=0, to rows
        /// carrying a feed transaction id. Because conciliado is fixed to one value and the result
        /// is grouped by it, at most one row comes back. For example, five unreconciled feed rows
        /// return 5.
        /// </summary>
        public int GetNumberTransactionsDownloaded(bool transConciliadas, bool tlSoloMovBankingCloud = true, bool tlSoloEmpresaActiva = true) {
            int count = 0;
            DB.SQLExec("select conciliado, count(*) as cuantos from " + DB.SQLDatabase("gestion", "concilia") + " where" +
                (tlSoloEmpresaActiva ? " empresa =" + DB.SQLString(_cEmpresa) + " and " : " ") + " cuenta=" + DB.SQLString(_Cuenta)+" "+
                (tlSoloMovBankingCloud ? " and bcidtrans!=0 " : " ") + " and conciliado=" + 
                (transConciliadas ? DB.SQLTrue() : DB.SQLFalse()) + " group by conciliado", out DataTable dsResult);
            // No matching rows means no group, so the method returns the initial 0.
            if (dsResult.Rows.Count > 0)
            {
                count = Convert.ToInt32(dsResult.Rows[0]["cuantos"]);
            }
            return count;
        }
        /// <summary>
        /// Uses the same filters as GetNumberTransactionsDownloaded but groups by company and
        /// returns one text line per company. Company "01" with three unreconciled rows yields
        /// "Empresa '01': 3 transacciones no conciliadas." followed by Environment.NewLine. It
        /// returns an empty string when nothing matches.
        /// </summary>
        public string empresasTransactionsDownloaded(bool transConciliadas, bool tlSoloMovBankingCloud = true, bool tlSoloEmpresaActiva = true)
        {
            string empresas = "";
            int count = 0;
            DB.SQLExec("select empresa, count(*) as cuantos from " + DB.SQLDatabase("gestion", "concilia") + " where" +
                (tlSoloEmpresaActiva ? " empresa =" + DB.SQLString(_cEmpresa) + " and " : " ")+ " cuenta=" + DB.SQLString(_Cuenta)+" "+
                (tlSoloMovBankingCloud ? " and bcidtrans!=0 " : " ") + " and conciliado=" +
                (transConciliadas ? DB.SQLTrue() : DB.SQLFalse()) + " group by empresa", out DataTable dsResult);
            if (dsResult.Rows.Count > 0)
            {
                empresas = "";
                // Each row is one company, so the returned text has one line per company, in the
                // order the database returns them.
                foreach (DataRow dr in dsResult.Rows)
                {
                    count += Convert.ToInt32(dr["cuantos"]);
                    empresas += "Empresa '" + Convert.ToString(dr["empresa"]) + "': " + Convert.ToString(dr["cuantos"])
                    +" transacciones "+(transConciliadas?"conciliadas.":"no conciliadas.") + Environment.NewLine;
                }
            }
            // The text is fully built before the DataTable is handed to the disposal helper, so
            // nothing reads the table afterwards.
            brinoria.functions.FUNCTIONS._DisposeDatatable(dsResult);
            return empresas;
        }
    }
}
