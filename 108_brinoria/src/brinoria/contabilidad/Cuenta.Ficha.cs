// Written from its callers: the account maintenance frmCuentasContables (code search and
// creation, the level check message, the fiscal and contact data switches, the employee
// withholding and the payment method, pay days, planned bank, remittance and full-months marks of
// accounts 465 and debt accounts, kept in CUENTAS as Nivel3 copies them, the Office sync box),
// frmCopiarPlanDesde (copy of an analytic plan from another account), the account tree
// tvCuentasContables (accounts of a level 4) and both forms' PropertyChanged subscriptions, which
// show the account's _Error_Message, and the customer and supplier saves, which hand their tax
// identification type to the account (_DatosFiscales, kept in MODIDFIS). Codes are built as
// AsientoPredefinido builds its own, with the shared GeneradorCodigosMantenimientos.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;

namespace brinoria.contabilidad
{
    public partial class Cuenta : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with "_Error_Message" each time the account leaves an error message.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { SuscribirAvisoError(); _ePropertyChanged += value; }
            remove { _ePropertyChanged -= value; }
        }

        private PropertyChangedEventHandler _ePropertyChanged;

        private bool _lAvisoErrorSuscrito;

        /// <summary>
        /// Subscribes, once, the error notice that the screens read through PropertyChanged.
        /// </summary>
        private void SuscribirAvisoError()
        {
            if (_lAvisoErrorSuscrito) return;
            _lAvisoErrorSuscrito = true;
            _Error_Message_After += tcMensaje => _ePropertyChanged?.Invoke(this, new PropertyChangedEventArgs("_Error_Message"));
        }

        #region Campos de CUENTAS (trabajadores y deudas)
        /// <summary>Forma de pago de la cuenta (cuentas 465 y de deudas, que llevan giros).</summary>
        public string _FormaPago
        {
            get { return Convert.ToString(_Campo("FPAG")); }
            set { _Campo("FPAG", value); }
        }

        /// <summary>Días de pago 1 y 2 de la cuenta (DIAPAG, DIAPAG2), que las previsiones de pago usan.</summary>
        public int _DiaPago1
        {
            get { return Convert.ToInt32(_Campo("DIAPAG")); }
            set { _Campo("DIAPAG", value); }
        }

        public int _DiaPago2
        {
            get { return Convert.ToInt32(_Campo("DIAPAG2")); }
            set { _Campo("DIAPAG2", value); }
        }

        /// <summary>Banco previsto (BANCO_PREV) de los pagos de la cuenta.</summary>
        public string _BancoPrevisto
        {
            get { return Convert.ToString(_Campo("BANCO_PREV")); }
            set { _Campo("BANCO_PREV", value); }
        }

        /// <summary>La cuenta se paga por remesa (CSB).</summary>
        public bool _CSB_Sepa
        {
            get { return Convert.ToBoolean(_Campo("CSB")); }
            set { _Campo("CSB", value); }
        }

        /// <summary>Giros por meses completos (GIRMESCOMP).</summary>
        public bool _GirosMesesCompletos
        {
            get { return Convert.ToBoolean(_Campo("GIRMESCOMP")); }
            set { _Campo("GIRMESCOMP", value); }
        }

        /// <summary>El trabajador lleva retención fiscal.</summary>
        public bool _RetencionFiscal
        {
            get { return Convert.ToBoolean(_Campo("RETENCION")); }
            set { _Campo("RETENCION", value); }
        }

        /// <summary>Tipo de retención (TIPO_RET) del trabajador.</summary>
        public string _RetencionTipo
        {
            get { return Convert.ToString(_Campo("TIPO_RET")); }
            set { _Campo("TIPO_RET", value); }
        }

        /// <summary>Porcentaje de retención del trabajador.</summary>
        public decimal _RetencionPorcen
        {
            get { return Convert.ToDecimal(_Campo("TPCRET")); }
            set { _Campo("TPCRET", value); }
        }
        #endregion

        /// <summary>
        /// The account keeps fiscal data (identification, CIF) when its level 3 asks for the CIF.
        /// </summary>
        public bool _TrabajaDatosFiscales
        {
            get { return !string.IsNullOrWhiteSpace(_Codigo) && _Nivel3._Cif; }
        }

        /// <summary>
        /// The account keeps contact data (address, phone, e-mail) under the same level 3 switch.
        /// </summary>
        public bool _TrabajaDatosContacto
        {
            get { return _TrabajaDatosFiscales; }
        }

        /// <summary>
        /// Levels 1 to 4 of the account that do not exist, one line each; empty when all exist or
        /// the account has no code. The screen adds the advice to review them.
        /// </summary>
        public string _Refresh_Message
        {
            get
            {
                string lcCodigo = (_Codigo ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(lcCodigo)) return string.Empty;

                string lcMensaje = string.Empty;
                string[] laTablas = { "NIVEL1", "NIVEL2", "NIVEL3", "NIVEL4" };
                for (int i = 0; i < laTablas.Length && i < lcCodigo.Length; i++)
                {
                    string lcNivel = lcCodigo.Substring(0, i + 1);
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor(laTablas[i], "CODIGO", lcNivel, "CODIGO", "GESTION"))))
                        lcMensaje += "No existe el nivel " + (i + 1) + " (" + lcNivel + ") de la cuenta." + Environment.NewLine;
                }
                return lcMensaje;
            }
        }

        /// <summary>
        /// Returns a full account code from what the user typed: a dotted code is expanded with
        /// zeros and returned when it exists or is free; otherwise the next free code under the
        /// prefix, or with preguntar, asking first, a deleted one. Empty when none can be had.
        /// </summary>
        public string BuscarCrearCodigo(string prefijo, bool preguntar = false)
        {
            int lnLenCodigo = _GetMaxLength("_Codigo");

            prefijo = (prefijo ?? string.Empty).Trim();
            if (prefijo.Contains("."))
            {
                string lcCodigo = FUNCTIONS._Punto_Por_Ceros(prefijo).Trim();
                if (lcCodigo.Length == lnLenCodigo)
                    return lcCodigo;
            }

            if (prefijo.Length >= lnLenCodigo)
                return prefijo;

            GeneradorCodigosMantenimientos<Cuenta> generador = new GeneradorCodigosMantenimientos<Cuenta>(this, prefijo);

            string resultado;
            if (!generador.ObtenerNuevoCodigoIncremental(prefijo, out resultado))
            {
                resultado = string.Empty;
                if (!preguntar || FUNCTIONS._MessageBox("No se ha podido dar número automático para el prefijo '" + prefijo + "' " + Environment.NewLine +
                    " ¿ Desea utilizar un código de cuenta borrado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    if (!generador.ObtenerCodigoRellenoHuecos(prefijo, out resultado))
                        resultado = string.Empty;
                }
            }

            if (string.IsNullOrWhiteSpace(resultado))
            {
                _Error_Message = "No se ha podido obtener código.";
                return string.Empty;
            }

            return resultado;
        }

        /// <summary>
        /// Cuentas (codigo, nombre y una descripción vacía) de un nivel 4; null si el código no es
        /// un nivel 4 numérico.
        /// </summary>
        public static DataTable _LoadAll(string codigoNivel4)
        {
            if (string.IsNullOrWhiteSpace(codigoNivel4) || codigoNivel4.Trim().Length != 4 || !int.TryParse(codigoNivel4.Trim(), out int aux))
                return null;

            DataTable dataTable = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@nivel4", codigoNivel4.Trim() + "%", SqlDbType.VarChar)
            };
            DB.SQLExecParams("SELECT CODIGO, NOMBRE, '' AS DESCRIP FROM " + DB.SQLDatabase("gestion", "cuentas") +
                             " WHERE CODIGO LIKE @nivel4 ORDER BY 1", ref dataTable, llParametros);
            return dataTable;
        }

        /// <summary>
        /// Replaces the distribution of this account in the analytic plan tcPlan (OTRAS) with the
        /// one of account tcCuentaOrigen. False, with _Error_Message, when it cannot.
        /// </summary>
        public bool CopiarPlanAnalitico(string tcCuentaOrigen, string tcPlan)
        {
            if (string.IsNullOrWhiteSpace(tcCuentaOrigen) || string.IsNullOrWhiteSpace(tcPlan))
            {
                _Error_Message = "Debe indicar la cuenta y el plan analítico a copiar.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_Codigo) || tcCuentaOrigen.Trim() == _Codigo.Trim())
            {
                _Error_Message = "La cuenta de origen debe ser distinta de la cuenta de destino.";
                return false;
            }

            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@origen", tcCuentaOrigen.Trim(), SqlDbType.VarChar),
                new DB.QueryParams("@destino", _Codigo.Trim(), SqlDbType.VarChar),
                new DB.QueryParams("@plan", tcPlan.Trim(), SqlDbType.VarChar)
            };
            string lcOtras = DB.SQLDatabase("GESTION", "OTRAS");
            bool llOk = DB.SQLExecParams("DELETE FROM " + lcOtras + " WHERE codigo = @destino AND plancont = @plan; " +
                                         "INSERT INTO " + lcOtras + " (codigo, plancont, secundaria, secnivel2, porcentaje) " +
                                         "SELECT @destino, plancont, secundaria, secnivel2, porcentaje FROM " + lcOtras +
                                         " WHERE codigo = @origen AND plancont = @plan", llParametros);
            if (!llOk)
            {
                _Error_Message = "No se ha podido copiar el plan analítico " + tcPlan.Trim() + " de la cuenta " + tcCuentaOrigen.Trim() + ".";
                return false;
            }
            _oSecundarias = null;
            _oCuentaPlanes?._Load();
            return true;
        }

        private DatosFiscalesCuenta _oDatosFiscales;

        /// <summary>
        /// Datos fiscales de la cuenta (MODIDFIS): los de su pestaña y el tipo de identificación
        /// fiscal, que el cliente y el proveedor pasan a su cuenta al guardarse. Se leen al usarlos
        /// y se guardan con la cuenta.
        /// </summary>
        public DatosFiscalesCuenta _DatosFiscales
        {
            get
            {
                if (_oDatosFiscales == null || _oDatosFiscales._Cuenta != (_Codigo ?? string.Empty).Trim())
                    _oDatosFiscales = new DatosFiscalesCuenta((_Codigo ?? string.Empty).Trim());
                return _oDatosFiscales;
            }
        }

        public override void _Save_After(bool tlOk)
        {
            base._Save_After(tlOk);
            if (tlOk && _oDatosFiscales != null && _oDatosFiscales._Modificado && !string.IsNullOrWhiteSpace(_Codigo))
                _oDatosFiscales._Save((_Codigo ?? string.Empty).Trim());
            if (tlOk && _oDatosRelacionados != null && _oDatosRelacionados._Codigo == _Codigo)
                _oDatosRelacionados._Save();
        }

        /// <summary>
        /// Datos fiscales de una cuenta: su fila de MODIDFIS (CUENTA, ID_FISCAL, A_NACIM, CONTRATO,
        /// NIF_CON, SITU_FAM), que la pestaña de datos fiscales muestra.
        /// </summary>
        public class DatosFiscalesCuenta
        {
            private TipoIdentificacionFiscal _eTipoIdentificacionFiscal = TipoIdentificacionFiscal.Vacio;
            private int _nAnyoNacimiento;
            private TipoContrato _eTipoContrato = TipoContrato.Vacio;
            private string _cNifConyuge = string.Empty;
            private TipoSituacionFamiliar _eTipoSituacionFamiliar = TipoSituacionFamiliar.Vacio;

            internal string _Cuenta { get; }

            internal bool _Modificado { get; private set; }

            public DatosFiscalesCuenta(string tcCuenta)
            {
                _Cuenta = tcCuenta;
                if (string.IsNullOrWhiteSpace(tcCuenta))
                    return;
                DataTable ldtDatos = new DataTable();
                List<DB.QueryParams> llParametros = new List<DB.QueryParams> { new DB.QueryParams("@cuenta", tcCuenta, SqlDbType.VarChar) };
                if (DB.SQLExecParams("SELECT ID_FISCAL, A_NACIM, CONTRATO, NIF_CON, SITU_FAM FROM " + DB.SQLDatabase("GESTION", "MODIDFIS") + " WHERE CUENTA = @cuenta", ref ldtDatos, llParametros)
                    && ldtDatos.Rows.Count > 0)
                {
                    DataRow ldrDatos = ldtDatos.Rows[0];
                    if (ldrDatos["ID_FISCAL"] != DBNull.Value)
                        _eTipoIdentificacionFiscal = (TipoIdentificacionFiscal)Convert.ToInt32(ldrDatos["ID_FISCAL"]);
                    if (ldrDatos["A_NACIM"] != DBNull.Value)
                        _nAnyoNacimiento = Convert.ToInt32(ldrDatos["A_NACIM"]);
                    if (ldrDatos["CONTRATO"] != DBNull.Value)
                        _eTipoContrato = (TipoContrato)Convert.ToInt32(ldrDatos["CONTRATO"]);
                    _cNifConyuge = Convert.ToString(ldrDatos["NIF_CON"]).Trim();
                    if (ldrDatos["SITU_FAM"] != DBNull.Value)
                        _eTipoSituacionFamiliar = (TipoSituacionFamiliar)Convert.ToInt32(ldrDatos["SITU_FAM"]);
                }
            }

            public TipoIdentificacionFiscal _TipoIdentificacionFiscal
            {
                get { return _eTipoIdentificacionFiscal; }
                set
                {
                    if (value != _eTipoIdentificacionFiscal)
                        _Modificado = true;
                    _eTipoIdentificacionFiscal = value;
                }
            }

            public int _AnyoNacimiento
            {
                get { return _nAnyoNacimiento; }
                set { _Modificado |= value != _nAnyoNacimiento; _nAnyoNacimiento = value; }
            }

            public TipoContrato _TipoContrato
            {
                get { return _eTipoContrato; }
                set { _Modificado |= value != _eTipoContrato; _eTipoContrato = value; }
            }

            public string _NifConyuge
            {
                get { return _cNifConyuge; }
                set { _Modificado |= value != _cNifConyuge; _cNifConyuge = value; }
            }

            public TipoSituacionFamiliar _TipoSituacionFamiliar
            {
                get { return _eTipoSituacionFamiliar; }
                set { _Modificado |= value != _eTipoSituacionFamiliar; _eTipoSituacionFamiliar = value; }
            }

            /// <summary>
            /// Updates the account's row in place, as the first commit's writers do, or inserts it
            /// when there is none.
            /// </summary>
            internal bool _Save(string tcCuenta)
            {
                List<DB.QueryParams> llParametros = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@cuenta", tcCuenta, SqlDbType.VarChar),
                    new DB.QueryParams("@idfiscal", Convert.ToString((int)_eTipoIdentificacionFiscal), SqlDbType.Int),
                    new DB.QueryParams("@anacim", Convert.ToString(_nAnyoNacimiento), SqlDbType.Int),
                    new DB.QueryParams("@contrato", Convert.ToString((int)_eTipoContrato), SqlDbType.Int),
                    new DB.QueryParams("@nifcon", _cNifConyuge ?? string.Empty, SqlDbType.VarChar),
                    new DB.QueryParams("@situfam", Convert.ToString((int)_eTipoSituacionFamiliar), SqlDbType.Int)
                };
                string lcTabla = DB.SQLDatabase("GESTION", "MODIDFIS");
                string lcSql = "IF EXISTS (SELECT CUENTA FROM " + lcTabla + " WHERE CUENTA = @cuenta) " +
                               "UPDATE " + lcTabla + " SET ID_FISCAL = @idfiscal, A_NACIM = @anacim, CONTRATO = @contrato, NIF_CON = @nifcon, SITU_FAM = @situfam WHERE CUENTA = @cuenta " +
                               "ELSE INSERT INTO " + lcTabla + " (CUENTA, ID_FISCAL, A_NACIM, CONTRATO, NIF_CON, SITU_FAM) VALUES (@cuenta, @idfiscal, @anacim, @contrato, @nifcon, @situfam)";
                bool llOk = DB.SQLExecParams(lcSql, llParametros);
                if (llOk)
                    _Modificado = false;
                return llOk;
            }
        }

        public partial class DatosRelacionadosCuenta
        {
            private EnviarOfficeCuenta _oEnviarOffice;

            /// <summary>
            /// Entidad (cliente o proveedor) cuyo _Sync_ctc dice si sus contactos se envían a Office.
            /// </summary>
            public EnviarOfficeCuenta _EnviarOffice
            {
                get { return _oEnviarOffice ?? (_oEnviarOffice = new EnviarOfficeCuenta(this)); }
            }
        }

        public class EnviarOfficeCuenta : DatosEntidadCuenta
        {
            public EnviarOfficeCuenta(DatosRelacionadosCuenta toDatos) : base(toDatos) { }

            public bool _Sync_ctc { get { return _Leer<bool>("_Sync_ctc"); } set { _Escribir("_Sync_ctc", value); } }
        }
    }
}
