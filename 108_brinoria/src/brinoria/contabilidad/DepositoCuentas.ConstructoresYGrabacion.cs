/*
 * Manages a company's annual accounts deposit record, stored in the DC_EMPRE table of the GESTION
 * database, together with company settings held in the MODCONFI and MODCCAN tables. Column
 * properties read and write the loaded record through _Campo. The settings properties work on
 * dictionaries of ewCampo that _Load fills after the main record is read, so they return empty or
 * zero until then. _Load creates a default DC_EMPRE row for the current company when none exists,
 * then fills a blank D2 tool path and blank report file codes. _Save runs the base save first and
 * then saves every deposit module in a fixed order. Helper members find the installed D2 tool in
 * the registry, open the generated PDF, post usage data, rebuild the schema of the data-to-report
 * table and walk the annual-accounts rows as a tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.ewbase.Clases;
using brinoria.botones.Clases;
using System.Web.Script.Serialization;
using System.Text.Json;
using CallaBex.S50.Addons;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        #region "Campos"
        /// <summary>
        /// [FIT_BS]<br />
        /// </summary>
        [FieldName("FIT_BS")]
        [DefaultValue("")]
        public string _Fitxer_BS
        {
            get
            {
                // Reads the FIT_BS column of the loaded record. _Load writes N1, N2 or N3 here
                // when it finds the column blank, and the four FIT_ properties below follow the
                // same pattern for their own columns.
                return Convert.ToString(_Campo("FIT_BS"));
            }
            set
            {
                _Campo("FIT_BS", value);
            }
        }

        /// <summary>
        /// [FIT_PYG]<br />
        /// </summary>
        [FieldName("FIT_PYG")]
        [DefaultValue("")]
        public string _Fitxer_PYG
        {
            get
            {
                return Convert.ToString(_Campo("FIT_PYG"));
            }
            set
            {
                _Campo("FIT_PYG", value);
            }
        }

        /// <summary>
        /// [FIT_ECPNA]<br />
        /// </summary>
        [FieldName("FIT_ECPNA")]
        [DefaultValue("")]
        public string _Fitxer_ECPNA
        {
            get
            {
                return Convert.ToString(_Campo("FIT_ECPNA"));
            }
            set
            {
                _Campo("FIT_ECPNA", value);
            }
        }

        /// <summary>
        /// [FIT_ECPNB]<br />
        /// </summary>
        [FieldName("FIT_ECPNB")]
        [DefaultValue("")]
        public string _Fitxer_ECPNB
        {
            get
            {
                return Convert.ToString(_Campo("FIT_ECPNB"));
            }
            set
            {
                _Campo("FIT_ECPNB", value);
            }
        }

        /// <summary>
        /// [FIT_EFE]<br />
        /// </summary>
        [FieldName("FIT_EFE")]
        [DefaultValue("")]
        public string _Fitxer_EFE
        {
            get
            {
                return Convert.ToString(_Campo("FIT_EFE"));
            }
            set
            {
                _Campo("FIT_EFE", value);
            }
        }

        /// <summary>
        /// [CNAE2]<br />
        /// </summary>
        [FieldName("CNAE2")]
        [DefaultValue("")]
        public string _CNAE2
        {
            get
            {
                // Both the getter and the setter go through _Campo, so the value comes from, and
                // is written to, the DC_EMPRE record that base._Load loaded.
                return Convert.ToString(_Campo("CNAE2"));
            }
            set
            {
                _Campo("CNAE2", value);
            }

        }

        /// <summary>
        /// Holds the MODCONFI columns for this company, keyed by column name; _Load fills it
        /// through _CrearCargarCampos, and until then every property that depends on it returns an
        /// empty string or zero.
        /// </summary>
        private Dictionary<string, ewCampo> _lisCamposMODCONFI = new Dictionary<string, ewCampo>();
        /// <summary>
        /// Campo de MODCANARIAS Cuenta Correo contacto.<br />
        /// </summary>
        public string _EmailCanarias
        {
            get
            {
                // A missing key returns an empty string rather than throwing, and the setter below
                // silently ignores writes when the key is absent.
                if (!_lisCamposMODCANARIAS.ContainsKey("EMAIL"))
                {
                    return string.Empty;
                }

                // Works on _NewVal, the pending value, not the stored one, and trims trailing
                // spaces that a fixed-width column would pad on.
                return Convert.ToString(_lisCamposMODCANARIAS["EMAIL"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("EMAIL"))
                {
                    _lisCamposMODCANARIAS["EMAIL"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Holds the MODCCAN columns for this company, keyed by column name; _Load fills it in the
        /// same call sequence as the MODCONFI dictionary.
        /// </summary>
        private Dictionary<string, ewCampo> _lisCamposMODCANARIAS = new Dictionary<string, ewCampo>();

        /// <summary>
        /// Campo de MODCANARIAS TIPO CONTACTO fax.<br />
        /// </summary>
        public string _FaxContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_FAX"))
                {
                    return string.Empty;
                }

                // Returns the pending fax value with trailing spaces trimmed; stays empty until
                // _Load has filled the MODCCAN fields.
                return Convert.ToString(_lisCamposMODCANARIAS["C_FAX"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_FAX"))
                {
                    _lisCamposMODCANARIAS["C_FAX"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Campo de MODCANARIAS TIPO EMAIL.<br />
        /// </summary>
        public string _EmailContactoCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("C_EMAIL"))
                {
                    return string.Empty;
                }

                return Convert.ToString(_lisCamposMODCANARIAS["C_EMAIL"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCANARIAS.ContainsKey("C_EMAIL"))
                {
                    _lisCamposMODCANARIAS["C_EMAIL"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Campo de MODCONFI CorreoTC Direccion correo.<br />
        /// </summary>
        public string _EmailTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("EMAIL"))
                {
                    return string.Empty;
                }

                // This email comes from MODCONFI, not MODCCAN, even though _EmailCanarias reads a
                // column with the same EMAIL key from the other dictionary.
                return Convert.ToString(_lisCamposMODCONFI["EMAIL"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("EMAIL"))
                {
                    _lisCamposMODCONFI["EMAIL"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Campo de MODCONFI TIPO CONTACTO Email.<br />
        /// </summary>
        public string _EmailContactoTC
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("C_EMAIL"))
                {
                    return string.Empty;
                }

                return Convert.ToString(_lisCamposMODCONFI["C_EMAIL"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("C_EMAIL"))
                {
                    _lisCamposMODCONFI["C_EMAIL"]._NewVal = value;
                }
            }
        }

        [DefaultValue("")]
        public string _CNAE
        {
            get
            {
                if (!_lisCamposMODCONFI.ContainsKey("CNAE"))
                {
                    return string.Empty;
                }

                // The CNAE code lives in MODCONFI, unlike _CNAE2, which maps directly to a
                // DC_EMPRE column.
                return Convert.ToString(_lisCamposMODCONFI["CNAE"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("CNAE"))
                {
                    _lisCamposMODCONFI["CNAE"]._NewVal = value;
                }
            }
        }

        private string _cNombre = "NOMBRE";
        [DefaultValue("")]
        public string _CNAEDesc
        {
            get
            {
                // Runs a database lookup on every read, taking NOMBRE from the COMUNES CNAE table
                // where CODIGO equals the current _CNAE; with no match it returns whatever
                // Convert.ToString makes of DB.SQLValor's result.
                return Convert.ToString(DB.SQLValor("CNAE", "CODIGO", this._CNAE, "NOMBRE", "COMUNES"));
            }
            set
            {
                this._cCNAEDesc = value;
            }
        }

        private string _cCNAEDesc = string.Empty;
        public TipoFjuridica _TipoFjuridica
        {
            get
            {
                // Converts the stored integer through its string form. Enum.Parse accepts numeric
                // strings, so a stored 0 parses to the enum value 0 even when TipoFjuridica
                // defines no member with that value.
                return (TipoFjuridica)Enum.Parse(typeof(TipoFjuridica), Convert.ToString(_Tipo_Fjuridica));
            }
            set
            {
                _Tipo_Fjuridica = Convert.ToInt32(value);
            }
        }

        public int _Tipo_Fjuridica
        {
            get
            {
                // Yields 0 when MODCONFI has not been loaded or has no FJURIDIC column.
                if (_lisCamposMODCONFI.ContainsKey("FJURIDIC"))
                {
                    return Convert.ToInt32(_lisCamposMODCONFI["FJURIDIC"]._NewVal);
                }

                return 0;
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("FJURIDIC"))
                {
                    // The new legal form is stored before _Exportar_Null runs; when the key is
                    // absent neither step happens.
                    _lisCamposMODCONFI["FJURIDIC"]._NewVal = value;
                    _Exportar_Null();
                }


            }
        }

        public string _FjuridicaOtros
        {
            get
            {
                // Holds the free-text legal form. It reads empty whenever the MODCONFI fields are
                // not loaded or lack FJURIOTR.
                if (!_lisCamposMODCONFI.ContainsKey("FJURIOTR"))
                {
                    return string.Empty;
                }

                return Convert.ToString(_lisCamposMODCONFI["FJURIOTR"]._NewVal).TrimEnd();
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("FJURIOTR"))
                {
                    _lisCamposMODCONFI["FJURIOTR"]._NewVal = value;
                }
            }
        }

        [FieldName("ACUERFIRM")]
        [DefaultValue(false)]
        public bool _AcuerFirm
        {
            get
            {
                // Reads and writes the field named AcuerFirm through _Campo.
                return Convert.ToBoolean(_Campo("AcuerFirm"));
            }
            set
            {
                _Campo("AcuerFirm", value);
            }
        }

        /// <summary>
        /// Built once per instance as application user, machine name and OS user joined by '#',
        /// with the first two upper-cased; for example the inputs u1, pc1 and w1 give "U1#PC1#w1".
        /// </summary>
        internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
        /// <summary>
        /// Company code, exercise dates, year and level-4 digit count are taken from global
        /// variables when the object is created, so later changes to those globals do not reach an
        /// existing instance.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal DateTime _ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        internal DateTime _ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
        /// <summary>
        /// Stays empty unless _Load finds an earlier exercise year in COMUNES EJERCICI; _Load uses
        /// it to decide whether to fill the prior-period dates of a new row.
        /// </summary>
        internal string _lcAnyAnt = "";
        internal int _numDigitosNivel4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
        internal DataTable _dtAnuales = new DataTable();

        //array de los datos a informar
        internal DataTable _dtDades = new DataTable();
        internal DataTable _dtCuentas = new DataTable();
        internal DataTable _dtPerGan = new DataTable();
        internal DataTable _dtFormulas = new DataTable();
        internal DataTable _dtCuentasAnt = new DataTable();
        internal DataTable _dtPerGanAnt = new DataTable();
        internal DataTable _dtColumnas = new DataTable();
        internal DataTable _dtAnualesIS = new DataTable();
        /// <summary>
        /// When non-empty, ReestablecerDades adds the adjustment columns and one group of five
        /// columns for each row of _dtColumnas to _dtDades.
        /// </summary>
        internal string _PbColumna { get; set; } = string.Empty;
        internal DataTable _dtApertura = new DataTable();
        internal DataTable _dtAperturaAnt = new DataTable();
        internal DataTable _dtCierre = new DataTable();
        internal DataTable _dtCierreAnt = new DataTable();

        private DataTable _dtDC_BS = new DataTable();
        private DataTable _dtDC_ECPNA = new DataTable();
        private DataTable _dtDC_ECPNB = new DataTable();
        private DataTable _dtPerGanAnt2 = new DataTable();
        private DataTable _dtCuentasAnt2 = new DataTable();
        private DataTable _dtAperturaAnt2 = new DataTable();
        private DataTable _dtCierreAnt2 = new DataTable();
        private DataTable _dtDC_EFE = new DataTable();

        #region ENTIDAD DEFINITIVA
        internal List<int> _lstFilasManuales = new List<int>();

        internal List<int> _lstColsManuales = new List<int>();

        protected internal string lcRuta = string.Empty;

        #region DC_PYG
        private DataTable _dtDC_PYG = new DataTable();
        #endregion DC_PYG

        #endregion ENTIDAD DEFINITIVA

        #endregion

        #region "Constructors"
        public DepositoCuentas()
        {
            inicializarConstructor();
            // The parameterless constructor binds the entity to the global company code and loads
            // it at once. The overload only sets the code and leaves loading to the caller.
            _Codigo = _lcEmpresa;
            _Load();
        }
        public DepositoCuentas(string tcCodigo)
        {
            inicializarConstructor(tcCodigo);
        }
        /// <summary>
        /// Función de inicialización del constructor
        /// </summary>
        /// <param name="tcCodigo"></param>
        private void inicializarConstructor(string tcCodigo = "")
        {
            // Identifies the record by the CODIGO key in the DC_EMPRE table of the GESTION
            // database, and ties the entity to the frmDepositoCuentas form.
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "DC_EMPRE";

            _Pantalla = "DEPOCUEN";         //UPPER(Nombre de la clase o programa de uso interno en Sage)
            _FormManteBaseType = typeof(frmDepositoCuentas);

            _Codigo = tcCodigo;
        }
        #endregion

        private Dictionary<string, string> _cacheCodigosISOPaises = new Dictionary<string, string>();

        #region "Overrides"
        /// <summary>
        /// Load records. After read, load the related records.
        /// </summary>
        public override void _Load()
        {
            _Pantalla = "DEPOCUEN";         //UPPER(Nombre de la clase o programa de uso interno en Sage)

            //Buscamos el año anterior de la empresa, para comprobar si hay o no datos en los viewstate anteriores
            DataTable dtyear = new DataTable();
            // Sorts earlier exercises in descending order so the first row is the most recent year
            // before the current one; the comparison is made in SQL on the quoted year value.
            DB.SQLExec(" SELECT [any] as ano, conexion, predet  FROM " + DB.SQLDatabase("COMUNES", "EJERCICI")
                        + " WHERE [any] < " + DB.SQLString(_lcAny) + " ORDER BY [any] DESC", ref dtyear);
            if (dtyear.Rows.Count > 0)
            {
                _lcAnyAnt = Convert.ToString(dtyear.Rows[0]["ano"]).Trim();
            }

            DataTable dt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                        + " WHERE codigo = " + DB.SQLString(_lcEmpresa), ref dt);

            bool bNuevo = false;
            string tipInfD2 = string.Empty;
            // The existence check and the insert use the global company code _lcEmpresa, not
            // _Codigo, so a row is only ever created for the current company.
            if (dt != null && dt.Rows.Count == 0)
            {
                // Reads PLAN_CONTA from CONTACNF for the current company. Plans 1, 2 and 3 map to
                // the file codes N1, N2 and N3; any other plan leaves the code empty.
                int empresaTipoPlan = Convert.ToInt32(DB.SQLValor("CONTACNF", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "PLAN_CONTA", "GESTION"));

                switch (empresaTipoPlan)
                {
                    case 1:
                        tipInfD2 = "N1";
                        break;
                    case 2:
                        tipInfD2 = "N2";
                        break;
                    case 3:
                        tipInfD2 = "N3";
                        break;
                    default:
                        break;
                }

                string admVal = string.Empty;
                string tom = string.Empty;
                string fol = string.Empty;
                string hoj = string.Empty;
                string irus = string.Empty;

                DataTable dtAdmin = new DataTable();
                // Registry data comes from MODCONFI. Tomo and folio keep only their digits, so a
                // tomo of "T-12/A" is stored as "12", while hoja and irus are copied as read, irus
                // trimmed.
                DB.SQLExec("SELECT CODADMIN, TOMO, FOLIO, HOJA, IRUS FROM " + DB.SQLDatabase("GESTION", "MODCONFI")
                            + " WHERE empresa = " + DB.SQLString(_lcEmpresa), ref dtAdmin);
                if (dtAdmin != null && dtAdmin.Rows.Count > 0)
                {
                    admVal = dtAdmin.Rows[0]["codadmin"].ToString();
                    tom = Regex.Replace(dtAdmin.Rows[0]["tomo"].ToString(), @"[^\d]", "");
                    fol = Regex.Replace(dtAdmin.Rows[0]["folio"].ToString(), @"[^\d]", "");
                    hoj = dtAdmin.Rows[0]["hoja"].ToString();
                    irus = dtAdmin.Rows[0]["irus"].ToString().Trim();
                }

                // Creates the default row. The company name is empty, and the period dates come
                // from the globals. The prior-period dates are set one year earlier and ejerant is
                // set to 1 only when an earlier exercise exists; otherwise both dates are NULL and
                // ejerant is 0. The plan number goes to t_informe, and its code goes to all five
                // FIT_ columns.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " (codigo, nombre, "
                                + "fechaini, fechafin, "
                                + "fechainia, fechafina, "
                                + "ejerant, "
                                + "t_informe, "
                                + "registro, tomo, folio, "
                                + "hoja, irus, "
                                + "fit_bs, fit_pyg, fit_ecpna, fit_ecpnb, fit_efe) "
                            + "VALUES("
                                + DB.SQLString(_lcEmpresa) + ", " + DB.SQLString("") + ", "
                                + DB.SQLString(_ldPeriodoIni) + ", " + DB.SQLString(_ldPeriodoFin) + ", "
                                + (!string.IsNullOrWhiteSpace(_lcAnyAnt) ? DB.SQLString(_ldPeriodoIni.AddYears(-1)) : "NULL") + ", "
                                + (!string.IsNullOrWhiteSpace(_lcAnyAnt) ? DB.SQLString(_ldPeriodoFin.AddYears(-1)) : "NULL") + ", "
                                + (!string.IsNullOrWhiteSpace(_lcAnyAnt) ? 1 : 0) + ", "
                                + DB.SQLString(empresaTipoPlan) + ", "
                                + DB.SQLString(admVal) + ", " + DB.SQLString(tom) + ", " + DB.SQLString(fol) + ", "
                                + DB.SQLString(hoj) + ", " + DB.SQLString(irus) + ", "
                                + DB.SQLString(tipInfD2) + ", " + DB.SQLString(tipInfD2) + ", "
                                + DB.SQLString(tipInfD2) + ", " + DB.SQLString(tipInfD2) + ", "
                                + DB.SQLString(tipInfD2) + ")");
                bNuevo = true;
                // Re-reads the new row into dt so that the rutaint check below has a row 0 to
                // inspect.
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " WHERE codigo = " + DB.SQLString(_lcEmpresa), ref dt);
            }
            // Loads the entity's own record by _Codigo; the FIT_ and RUTAINT fixes below rely on
            // it being loaded.
            base._Load();

            // Fills an empty RUTAINT both in the database and in memory. Registry errors raised by
            // RecuperarInstalacionD2 are not caught here and leave _Load unfinished.
            if (string.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[0]["rutaint"])))
            {
                var rutaIntD2 = RecuperarInstalacionD2();
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " SET RUTAINT = " + DB.SQLString(rutaIntD2) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                this._RutaIntD2 = rutaIntD2;
                this._Codigo = _lcEmpresa;
            }

            // Recomputes the file code from _TipoInforme of the loaded record, which can differ
            // from the plan-based code used at insert; only blank FIT_ columns receive it, and an
            // unmapped type leaves them blank.
            tipInfD2 = ComprobarTipoInforme();
            if (string.IsNullOrWhiteSpace(_Fitxer_BS))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " SET FIT_BS = " + DB.SQLString(tipInfD2) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                _Fitxer_BS = tipInfD2;
            }
            if (string.IsNullOrWhiteSpace(_Fitxer_PYG))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " SET FIT_PYG = " + DB.SQLString(tipInfD2) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                _Fitxer_PYG = tipInfD2;
            }
            if (string.IsNullOrWhiteSpace(_Fitxer_ECPNA))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " SET FIT_ECPNA = " + DB.SQLString(tipInfD2) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                _Fitxer_ECPNA = tipInfD2;
            }
            if (string.IsNullOrWhiteSpace(_Fitxer_ECPNB))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " SET FIT_ECPNB = " + DB.SQLString(tipInfD2) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                _Fitxer_ECPNB = tipInfD2;
            }
            if (string.IsNullOrWhiteSpace(_Fitxer_EFE))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                            + " SET FIT_EFE = " + DB.SQLString(tipInfD2) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                _Fitxer_EFE = tipInfD2;
            }

            // The settings dictionaries are loaded last, keyed by _Codigo, so the dependent
            // properties keep returning defaults during the earlier steps.
            _CrearCargarCampos("GESTION", "MODCONFI", this._Codigo, ref _lisCamposMODCONFI);
            _CrearCargarCampos("GESTION", "MODCCAN", this._Codigo, ref _lisCamposMODCANARIAS);

            if (bNuevo)
            {
                // A freshly inserted record is put in the showing-record state.
                this._Estado = _EstadosMantenimiento.MostrandoRegistro;
            }
            
        }

        /// <summary>
        /// Función para obtener el codigo de inf5o xq el fichero
        /// </summary>
        /// <returns></returns>
        private string ComprobarTipoInforme()
        {
            string tipInfD2 = string.Empty;
            // Maps Normal to N1, Abreviado to N2 and PYME to N3; any other value returns an empty
            // string, which _Load then treats as nothing to write.
            switch (_TipoInforme)
            {
                case TipoInforme.Normal:
                    tipInfD2 = "N1";
                    break;
                case TipoInforme.Abreviado:
                    tipInfD2 = "N2";
                    break;
                case TipoInforme.PYME:
                    tipInfD2 = "N3";
                    break;
                default:
                    break;
            }

            return tipInfD2;
        }

        public override void _Cancel()
        {
            // _IsCancel stays true for the whole sequence, so code that checks it while the child
            // cancels run sees a cancel in progress. It is reset only after the last child has
            // been cancelled.
            _IsCancel = true;
            _CancelTitularReal();
            base._Cancel();

            // Child entities are cancelled only when they have already been created; a null child
            // has nothing to undo.
            if (__DepositoCuentas_Administradores != null)
            {
                __DepositoCuentas_Administradores._Cancel();
            }
            if (_DepositoCuentasA1 != null)
            {
                _DepositoCuentasA1._Cancel();
            }
            if (_DepositoCuentas_InstD != null)
            {
                _CancelDepositoCuentasDatosInstD();
            }
            if (_DepositoCuentas_InsP != null)
            {
                _DepositoCuentas_InsP._Cancel();
            }
            _IsCancel = false;
        }

        public override bool _Save()
        {
            // The titular real data is saved before the main record, and _IsSaving marks the
            // sequence until LimpiezaDatos has run.
            _IsSaving = true;
            _SaveTitularReal();
            // The base result is returned, but the module saves below run whether or not it
            // succeeded.
            bool result = base._Save();

            //grabar situacion
            _SaveDepositoCuentasSituacion();
            _SaveDepositoCuentasPerdidasGanancias();
            _SaveDepositoCuentasECPNA();
            _SaveDepositoCuentasECPNB();
            _SaveDepositoCuentasEFE();
            _SaveDepositoCuentasDatosBalanceI();
            _SaveDepositoCuentasDatosBalanceII();
            _SaveDepositoCuentasAdministradores();
            _SaveDepositoCuentasDatosInsP();
            _SaveDepositoCuentasDatosInstD();
            _SaveDepositoCuentasCOVID();
            _SaveDepositoCuentasA1();
            _SaveDepositoCuentasServTerceros();

            LimpiezaDatos();
            _IsSaving = false;

            return result;
        }
        #endregion

        #region Metodes
        public string RecuperarInstalacionD2()
        {
            // Returns every SharedDlls registry entry whose path contains the D2 component name,
            // or null when none does. A missing registry key raises an exception that is not
            // caught here.
            string[] result = RecuperarInstalacionD2Internal("Adhoc.EDN.Tiff.dll"); //buscamos el componente "principal" dentro del programa
            if (result == null)
            {
                return "";
            }

            // Picks the installation for the previous calendar year: in year N it takes the first
            // registered path containing the digits of N−1 and returns the batch client executable
            // in that directory. With no match it returns an empty string.
            string strD2Year = (DateTime.Today.Year - 1).ToString().Trim();
            foreach (string str in result)
            {
                if (str.Contains(strD2Year))
                {
                    return Path.Combine(Path.GetDirectoryName(str), "ColReg.D2.ClienteBatch.exe");
                }
            }

            return "";
        }

        public void ReiniciarHuellaEstado()
        {
            // Resets the fingerprint to empty and the deposit state to 1 in memory and in
            // DC_EMPRE, then calls _Existe_Registro.
            this._Huella = string.Empty;
            this._EstadoDeposito = 1;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "DC_EMPRE")
                + " SET huella = " + DB.SQLString(string.Empty) + ", estado = 1 "
                + " WHERE codigo = " + DB.SQLString(this._Codigo));
            this._Existe_Registro();
        }

        protected internal bool SePuedeModificarTipoInforme()
        {
            // Whether the report type may be changed is decided entirely by the add-on controller.
            return AddonsController.Instance.Methods.DepositoCuentasTipoInformeSePuedeModificarMethod();
        }

        protected internal bool LimpiarDatosModulosDeposito()
        {
            // Clearing of module data on a report type change is delegated to the add-on
            // controller, and its result is returned unchanged.
            return AddonsController.Instance.Methods.DepositoCuentasLimpiarDatosCambioTipoInforme();
        }


        protected internal void _GenerarPDF()
        {
            string strFichero = string.Empty;
            try
            {
                // GeneratePDFXBRL returns the path of the PDF, or an empty string when nothing was
                // produced. The file is opened through the shell, so the default PDF viewer
                // handles it.
                strFichero = GeneratePDFXBRL();

                if (!string.IsNullOrWhiteSpace(strFichero))
                {
                    Process p = new Process();

                    p.StartInfo = new ProcessStartInfo()
                    {
                        FileName = strFichero,
                        UseShellExecute = true,
                        WorkingDirectory = Path.GetDirectoryName(strFichero)
                    };
                    p.Start();
                }
            }
            catch (Exception ex)
            {
                _Error_Message = "Se ha producido un error intentando abrir el archivo \"" + strFichero + "\"." + Environment.NewLine + ex.Message;
                // Clearing the path after a failure stops the success message below, so only the
                // error message set here remains.
                strFichero = "";
            }

            if (!string.IsNullOrWhiteSpace(strFichero))
            {
                _Info_Message = "El fichero PDF se ha generado correctamente en: " + Environment.NewLine + strFichero;
                return;
            }

            // With no file, the rows of errores decide the message. When it has rows, the
            // DEPOCUENTASERRORES listing opens straight away to show the D2 component's errors;
            // when it is empty, a generic error is set.
            if (errores.Rows.Count > 0)
            {
                _Error_Message = "Se produjo un error durante la generación del PDF del Depósito. Se mostrarán a continuación los errores devueltos por el componente D2 de generación del Depósito.";
                btListados d = new btListados
                {
                    _NombreListado = "DEPOCUENTASERRORES",
                    _NavegacionDirecta = true
                };
                d.PerformClick();
                return;
            }

            _Error_Message = "Se produjo un error indeterminado durante la generación del PDF del Depósito pero el componente D2 de Generación de Depósitos no reportó ningún mensaje.";
        }
        #endregion
        #region "Datos Uso"
        public void EnviarDatosUsoDepositoCuentas()
        {
            // Identifies the usage record by license, the DEPCUEN model and the annual type.
            DatosUsoModelos u = new DatosUsoModelos();
            u.Licencia = LICENCIAS._Licencia;
            u.Modelo = "DEPCUEN";
            u.Tipo = "Anual";

            //apis - serialize

            var serializado = new JavaScriptSerializer().Serialize(u);

            Criptografia Crypt = new Criptografia();
            string key = "<AES_KEY>";
            string encrypted_data = Crypt.EncriptaSimetricaAES(serializado, key);

            string respWS = "";
            // Posts to the datosUsoModelos endpoint under the services base address from the
            // global variables. The response and its out text are not examined.
            String responseServer = FUNCTIONS._WebServicePost(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS").ToString() + "datosUsoModelos/", encrypted_data, out respWS);
        }
        #endregion
        #region "Funções"
        public bool ExistenRegistros(string tabla, string where)
        {
            bool existe = false;

            string strSQL = string.Empty;

            DataTable dtConsulta = new DataTable();
            // The where text is appended directly after the company filter, so callers must start
            // it with a connector such as " AND estado = 1"; an empty string returns true if the
            // table has any row for the company.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", tabla)
                        + " WHERE codigo = " + DB.SQLString(_lcEmpresa) + where, ref dtConsulta);

            if (dtConsulta.Rows.Count > 0)
            {
                existe = true;
            }
            return existe;
        }

        #region ENTIDAD DEFINITIVA
        /// <summary>
        /// Funció per obtenir la ruta D2
        /// </summary>
        /// <param name="nomFich"></param>
        /// <returns></returns>
        private string[] RecuperarInstalacionD2Internal(string nomFich)
        {
            string[] Resultado = null;
            string val = null;

            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;

                // On 64-bit Windows the 32-bit view under Wow6432Node is read, where 32-bit
                // installers register their shared DLLs.
                if (Environment.Is64BitOperatingSystem)
                {
                    rk = rk.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\SharedDlls", false);
                }
                else
                {
                    rk = rk.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs", false);
                }

                if (rk != null)
                {
                    Resultado = rk.GetValueNames();
                    for (int i = Resultado.GetLowerBound(0); i <= Resultado.GetUpperBound(0); i++)
                    {
                        // Value names in SharedDlls are file paths. A name is kept when nomFich
                        // occurs in it at an index above zero, and matches are joined with '|'.
                        if (Resultado[i].IndexOf(nomFich) > 0)
                        {
                            if (val != null)
                            {
                                val += "|" + Resultado[i];
                            }
                            else
                            {
                                val = Resultado[i];
                            }
                        }
                    }
                    if (val != null)
                    {
                        // "|"[0] is the character '|', so splitting the joined names gives one
                        // array element per matching path.
                        Resultado = val.Split("|"[0]);
                    }
                    else
                    {
                        Resultado = null;
                    }
                    return Resultado;
                }

                // A missing registry key ends in this exception. Any failure, including this one,
                // is rethrown as a plain Exception that keeps only the message.
                throw new Exception("No existe la clave en el registro");

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        #region ARRAYDADES
        /// <summary>
        /// resetear array de datos a informar
        /// </summary>
        private void ReestablecerDades()
        {
            // Rows are cleared before the columns, and the whole schema is rebuilt on every call.
            _dtDades.Clear();
            _dtDades.Columns.Clear();
            // The base schema has sixteen columns, from empresa to imprimible.
            _dtDades.Columns.Add(new DataColumn("empresa", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("clau", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("ap", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("fet", typeof(bool)));
            _dtDades.Columns.Add(new DataColumn("definicio", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("actual", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("anterior", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("notas", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("codigodc", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("codigois", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("pare", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("fc", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("descripcion", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("coloractual", typeof(bool)));
            _dtDades.Columns.Add(new DataColumn("coloranterior", typeof(bool)));
            _dtDades.Columns.Add(new DataColumn("imprimible", typeof(int)));

            // With _PbColumna set, the method adds ajuste and soloajuste plus five columns for
            // each _dtColumnas row, numbered from 1. Two column rows give COL1, COLANT1, CODCOL1,
            // ISCOL1, COLOR1, then the same for 2, for 28 columns in all.
            if (!string.IsNullOrWhiteSpace(this._PbColumna))
            {
                _dtDades.Columns.Add(new DataColumn("ajuste", typeof(bool)));
                _dtDades.Columns.Add(new DataColumn("soloajuste", typeof(bool)));
                int posCol = 1;
                foreach (DataRow dr in this._dtColumnas.Rows)
                {
                    _dtDades.Columns.Add(new DataColumn("COL" + posCol.ToString(), typeof(decimal)));
                    _dtDades.Columns.Add(new DataColumn("COLANT" + posCol.ToString(), typeof(decimal)));
                    _dtDades.Columns.Add(new DataColumn("CODCOL" + posCol.ToString(), typeof(string)));
                    _dtDades.Columns.Add(new DataColumn("ISCOL" + posCol.ToString(), typeof(string)));
                    _dtDades.Columns.Add(new DataColumn("COLOR" + posCol.ToString(), typeof(bool)));
                    posCol++;
                }
            }
        }
        #endregion
        #region MONTAR_ARBOL
        private void NuevoHijo()
        {

            decimal actual; decimal anterior; string codigodc; string codigois;

            // tratamientoDatos handles the row at _nIndice and returns its amounts and its DC and
            // IS codes, which the parent tests below compare against the next row.
            tratamientoDatos(out actual, out anterior, out codigodc, out codigois);

            // _nIndice is shared by the recursion, so each call moves the cursor one row forward
            // and callers resume after every row their children used up.
            _nIndice = _nIndice + 1;

            if (_nIndice < _dtAnuales.Rows.Count)
            {
                // Only the next row is tested, so a row is treated as a child only when it
                // directly follows its parent, or a sibling that has already been processed, in
                // _dtAnuales. For example, a row whose codigodc is "10" followed by a row whose
                // PARE is "10" recurses into that row.
                if (codigodc == _dtAnuales.Rows[_nIndice].Field<string>("PARE"))
                {
                    NuevoHijo();
                }
                // Checked again because the recursive call may have moved the cursor past the last
                // row.
                if (_nIndice < _dtAnuales.Rows.Count)
                {
                    // The next row is handled as a sibling when its PARE equals this row's
                    // codigois, or when both are blank, which covers the top level.
                    if (codigois == _dtAnuales.Rows[_nIndice].Field<string>("PARE")
                        || (string.IsNullOrWhiteSpace(codigois) && string.IsNullOrWhiteSpace(_dtAnuales.Rows[_nIndice].Field<string>("PARE"))))
                    {
                        NuevoHermano();
                    }
                }
            }
        }
        #endregion

        #endregion ENTIDAD DEFINITIVA

        #region Extra
        #endregion
        #endregion

        private string _cRutaGen = string.Empty;
    }
}
