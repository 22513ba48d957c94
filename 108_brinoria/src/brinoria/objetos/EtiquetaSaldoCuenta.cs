/*
 * Shows an accounting balance on a desktop label. The user picks an account or an account level,
 * which is validated and stored, and each result request turns it into a formatted euro amount. In
 * system-date mode, an account with the full configured digit count is read from its Cuenta
 * record. In any other case, and whenever that record does not exist, debits minus credits are
 * summed over the current company's entries whose account starts with the stored text, up to
 * _dFechaFin. _CalcularIntervaloFechas moves that end date to today in system-date mode, and
 * _Saving/_Loading keep the account and balance type as strings.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.contabilidad;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.objetos
{
    public class EtiquetaSaldoCuenta : EtiquetaBase
    {
        #region PROPIEDADES
        [
        Category("Personalizado"),
        DisplayName("Cuenta"),
        DefaultValue(""),
        Description("Indica la cuenta o nivel sobre la que calcular el saldo"),
        Browsable(true),
        ReadOnly(false)
        ]
        public string _Cuenta
        {
            get
            {
                return _cCuenta;
            }
            // Every assignment goes through validarCuentaCandidata, including those from _Loading.
            // A valid value is replaced by its `_Punto_Por_Ceros` form when ewCampo reports that
            // this form differs from the typed text. An invalid value is discarded: the previous
            // account is kept and the reason is shown in a message box.
            set
            {
                string lcMensaje = "";
                if (validarCuentaCandidata(value, out lcMensaje))
                {
                    ewCampo lcc = new ewCampo();
                    lcc._OldVal = value;
                    lcc._NewVal = value._Punto_Por_Ceros();
                    if (lcc._Changed())
                    {
                        value = Convert.ToString(lcc._NewVal);
                    }
                }
                else
                {
                    value = _cCuenta;
                    FUNCTIONS._MessageBox(lcMensaje, "Validacion de valores", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                _cCuenta = value;
            }
        }
        /// <summary>
        /// Hidden from the property grid; this label offers _TipoCalculoSaldo as its own
        /// calculation choice instead.
        /// </summary>
        [
        Category("Personalizado"),
        DisplayName("Tipo de cálculo"),
        DefaultValue(eTipoCalculo.Anual),
        Description("Indica el tipo de cálculo para el resultado"),
        Browsable(false)
        ]
        public override eTipoCalculo _TipoCalculo
        {
            get
            {
                return _oTipoCalculo;
            }
            set
            {
                _oTipoCalculo = value;
            }
        }
        private eTipoCalculo _oTipoCalculo;

        [
        Category("Personalizado"),
        DisplayName("Tipo de cálculo"),
        TypeConverter(typeof(cmb_TipoCalculoSaldo)),
        Description("Indica el tipo de cálculo para el saldo de la cuenta")
        ]
        public string _TipoCalculoSaldo
        {
            get
            {
                return _tipoCalculoSaldo;
            }
            set
            {
                _tipoCalculoSaldo = value;
            }
        }

        [
            Browsable(false)
        ]
        public List<string> _TiposCalculosSaldo
        {
            // Built anew on every read from the descriptions of each eTipoCalculoEjercicio value,
            // in enum order. cmb_TipoCalculoSaldo uses it as the dropdown contents for
            // _TipoCalculoSaldo.
            get
            {
                List<string> lstTiposCalculos = new List<string>();
                foreach (eTipoCalculoEjercicio lnTipoCalculoSaldo in Enum.GetValues(typeof(eTipoCalculoEjercicio)).Cast<eTipoCalculoEjercicio>())
                {
                    lstTiposCalculos.Add(lnTipoCalculoSaldo._GetEnumDescription());
                }
                return lstTiposCalculos;
            }
        }
        #endregion PROPIEDADES

        #region VARIABLES
        /// <summary>
        /// Full length of an account code, read once from the global field-length table. It is the
        /// upper bound in validarCuentaCandidata and also the exact length that makes
        /// _Obtener_Resultado try a direct Cuenta lookup.
        /// </summary>
        private int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private string _cCuenta = "";
        /// <summary>
        /// Default balance type. tipoCalculoFechaSistema compares against this exact text, so any
        /// other stored description leaves the end date as the base period calculation set it.
        /// </summary>
        private string _tipoCalculoSaldo = "Fecha de sistema";
        #endregion VARIABLES

        #region FUNCIONES
        private System.ComponentModel.IContainer components = null;
        #endregion
        public EtiquetaSaldoCuenta()
            : base()
        {
            InitializeComponent();
            _Titulo = "Saldo contable";
            _Comentario = "Saldo contable";
        }

        /// <summary>
        /// Both date arguments are ignored: the prefix sum uses _dFechaFin as
        /// _CalcularIntervaloFechas left it, and the colour is always red. Take _nDigitos as 8 in
        /// system-date mode: an existing account whose converted form has 8 characters is answered
        /// by Cuenta._Saldo. A level whose converted form is shorter, such as 43, is summed over
        /// every account starting with 43. An empty account returns zero formatted with the
        /// grand-total mask.
        /// </summary>
        public override string _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out string tcComentario)
        {
            toColorEtiqueta = Color.Red;
            tcComentario = _Comentario;
            ewMascara lcMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
            _TotalResultado = 0.0M;
            if (!string.IsNullOrWhiteSpace(_cCuenta))
            {
                string cuentaSinPuntos = _cCuenta._Punto_Por_Ceros();
                if (tipoCalculoFechaSistema() && cuentaSinPuntos.Length == _nDigitos)
                {
                    using (Cuenta cuenta = new Cuenta(cuentaSinPuntos))
                    {
                        if (cuenta._Existe_Registro())
                            return cuenta._Saldo().ToString(lcMascara._Mascara_Net) + " €";
                        else
                            return saldoLike(_cCuenta).ToString(lcMascara._Mascara_Net) + " €";
                    }
                }
                else
                {
                    // Passes _cCuenta as stored rather than cuentaSinPuntos, so the LIKE prefix is
                    // exactly the text the _Cuenta setter kept.
                    return saldoLike(_cCuenta).ToString(lcMascara._Mascara_Net) + " €";
                }
            }
            else
            {
                return _TotalResultado.ToString(lcMascara._Mascara_Net) + " €";
            }
            
        }

        /// <summary>
        /// Adds or overwrites the "cuenta" and "tipocalculosaldo" keys on top of whatever
        /// base._Saving returns, so a key the base already holds does not cause a duplicate-key
        /// failure.
        /// </summary>
        public override Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> lstPersonalizada = base._Saving();
            if (!lstPersonalizada.ContainsKey("cuenta"))
                lstPersonalizada.Add("cuenta", _Cuenta);
            else
                lstPersonalizada["cuenta"] = _Cuenta;

            string tcCalcSaldo = Convert.ToString(_TipoCalculoSaldo);
            if (!lstPersonalizada.ContainsKey("tipocalculosaldo"))
                lstPersonalizada.Add("tipocalculosaldo", tcCalcSaldo);
            else
                lstPersonalizada["tipocalculosaldo"] = tcCalcSaldo;

            return lstPersonalizada;
        }

        /// <summary>
        /// Reads the two keys from _Configuracion only after base._Loading succeeds. A stored
        /// account passes through the _Cuenta setter again, so one that fails validation shows a
        /// message and leaves the current account in place. A missing key keeps its current value.
        /// </summary>
        public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            if (base._Loading(tdictPersonalizado))
            {
                if (_Configuracion.ContainsKey("cuenta"))
                    _Cuenta = Convert.ToString(_Configuracion["cuenta"]);

                if (_Configuracion.ContainsKey("tipocalculosaldo"))
                    _TipoCalculoSaldo = Convert.ToString(_Configuracion["tipocalculosaldo"]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base computes the whole period first. In system-date mode only the end date is then
        /// replaced with today, and the start date stays as the base set it.
        /// </summary>
        public override void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
        {
            base._CalcularIntervaloFechas(toPeriodicidad);
            if (tipoCalculoFechaSistema())
            {
                _dFechaFin = DateTime.Today.Date;
            }
        }

        private bool tipoCalculoFechaSistema() => _tipoCalculoSaldo == "Fecha de sistema";

        /// <summary>
        /// Sums debe and haber from the gestion asientos table for the global wc_empresa, for
        /// accounts matching the trimmed text followed by %, with dates up to _dFechaFin. It
        /// returns debe minus haber and also leaves that value in _TotalResultado. If the query
        /// fails, returns no row, or debe is null because nothing matched, the total stays zero.
        /// </summary>
        private decimal saldoLike(string tcCuenta)
        {
            _TotalResultado = 0.0M;
            DataTable ldtSaldoLike = new DataTable();
            if ((DB.SQLExec("select sum(debe) as debe, SUM(haber) as haber from " + DB.SQLDatabase("gestion", "asientos") +
                " where empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
                " and cuenta like " + DB.SQLString(tcCuenta.TrimEnd() + "%") +
                " and fecha <= " + DB.SQLString(_dFechaFin.ToString(EW_GLOBAL._CustomFormatDate)), ref ldtSaldoLike) && ldtSaldoLike.Rows.Count > 0) && ldtSaldoLike.Rows[0]["debe"] != DBNull.Value)
                _TotalResultado = Convert.ToDecimal(ldtSaldoLike.Rows[0]["debe"]) - Convert.ToDecimal(ldtSaldoLike.Rows[0]["haber"]);
            ldtSaldoLike._DisposeDatatable();
            return _TotalResultado;
        }

        /// <summary>
        /// An empty or blank candidate is valid. Otherwise the `_Punto_Por_Ceros` form must be all
        /// digits, and neither the typed text nor the converted form, trailing spaces removed, may
        /// exceed _nDigitos. The first failing check sets the message. With _nDigitos 8,
        /// "430000001" has 9 characters and is rejected as too long.
        /// </summary>
        private bool validarCuentaCandidata(string tcCandidato, out string tcErrorMessage)
        {
            string numericPattern = @"^[0-9]+$";
            tcErrorMessage = "";
            bool toIsValid = true;
            if (string.IsNullOrWhiteSpace(tcCandidato))
                return toIsValid;
            var tcPuntosPorCeros = tcCandidato._Punto_Por_Ceros();
            if (!Regex.IsMatch(tcPuntosPorCeros, numericPattern))
            {
                toIsValid = false;
                tcErrorMessage = "La cuenta debe ser numérica.";
            } else if (tcCandidato.TrimEnd().Length > _nDigitos)
            {
                toIsValid = false;
                tcErrorMessage = "La cuenta indicada es demasiado larga.";
            } else if (tcPuntosPorCeros.TrimEnd().Length > _nDigitos)
            {
                toIsValid = false;
                tcErrorMessage = $"La cuenta {tcCandidato} al sustituir puntos por ceros queda demasiado larga {tcPuntosPorCeros}.";
            }
            return toIsValid;
        }
        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_TiposCalculosSaldo != null) {
                    _TiposCalculosSaldo.Clear();
                }
                if (components != null)
                {
                    components.Dispose();
                }
                
            }

            base.Dispose(disposing);
        }
        #endregion


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
    /// <summary>
    /// Dropdown converter for _TipoCalculoSaldo. When the property grid supplies an instance and a
    /// property descriptor, it lists that label's _TiposCalculosSaldo; otherwise it returns the
    /// base list. The instance is cast directly, so it fits only EtiquetaSaldoCuenta.
    /// </summary>
    public class cmb_TipoCalculoSaldo : objetos.Widgets.cmb_List
    {
        public override List<string> _CargarDatos(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                EtiquetaSaldoCuenta lPersonalizada = (EtiquetaSaldoCuenta)context.Instance;

                return lPersonalizada._TiposCalculosSaldo;
            }

            return base._CargarDatos(context);
        }
    }

}
