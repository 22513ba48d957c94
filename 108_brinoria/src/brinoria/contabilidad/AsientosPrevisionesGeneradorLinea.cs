/*
 * Holds one line of a provisions entry generator: account, bank account, amounts, dates, invoice
 * and currency data, tied to a header generator object. Setting the account runs the virtual
 * validation hook, and a non-blank result accepts the account. The line then takes that text as
 * its concept, builds the entry definition from the header, copies currency and rate from the
 * header and, for manual lines, asks the header to search provisions for this line. The header
 * must be assigned before either account setter runs, since both read it.
 */
using System;
using System.Windows.Forms;
using static brinoria.contabilidad.AsientosPrevisionesGenerador;

namespace brinoria.contabilidad
{
    public class AsientosPrevisionesGeneradorLinea : brinoria.interficies.IAsientosPrevisionesGeneradorLinea
    {
        private decimal _nCambioPrevision = 1;
        public decimal _CambioPrevision
        {
            get { return _nCambioPrevision; }
            set { _nCambioPrevision = value; }
        }
        /// <summary>
        /// When true, assigning _Cuenta skips the header's provision search for this line.
        /// </summary>
        private bool _lAutomatico = false;
        public bool _Automatico
        {
            get { return _lAutomatico; }
            set { _lAutomatico = value; }
        }
        private string _cAsi = "";
        public string _Asi
        {
            get { return _cAsi; }
            set { _cAsi = value; }
        }
        /// <summary>
        /// Must be set before _Cuenta or _CuentaBancaria is assigned, because both setters read it.
        /// </summary>
        public brinoria.interficies.IAsientosPrevisionesGenerador _CabeceraPrevisiones { get; set; }
        private string _cConcepto = string.Empty;
        public string _Concepto
        {
            get { return _cConcepto; }
            set { _cConcepto = value; }
        }
        private string _cCuenta = "";
        public string _Cuenta
        {
            get
            {
                return _cCuenta;
            }

            set
            {
                // A null assignment reuses the current account, which then goes through
                // normalisation and validation again.
                if (value == null) value = _cCuenta;
                // The value is normalised before validation, so the stored account is the
                // normalised form.
                value = functions.FUNCTIONS._Punto_Por_Ceros(value);
                // The hook returns the account's concept text, and blank or whitespace means the
                // account is rejected.
                var lcConcepto = this._Validar_Cuenta(value);
                if (!String.IsNullOrWhiteSpace(lcConcepto))
                {
                    _cCuenta = value;
                    _cConcepto = lcConcepto;
                    // The definition comes from the header's account and name joined by a space,
                    // not from this line's account.
                    _cDefinicionAsiento = _CabeceraPrevisiones._Cuenta + " " + _CabeceraPrevisiones._CuentaNombre;
                    // Currency and rate are refreshed only after the account is accepted.
                    _CargarValoresDivisa(value);
                    // Automatic lines skip the search, so only manually entered accounts trigger
                    // it.
                    if (!_Automatico) _CabeceraPrevisiones._Buscar_Previsiones(this);

                }
                else
                {
                    // The message appears only when the header is linked to a form. Otherwise the
                    // rejection is silent.
                    if (_CabeceraPrevisiones._LinkForm) functions.FUNCTIONS._MessageBox("No existe la cuenta indicada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    // Reassigning the local value leaves the field untouched, so the previous
                    // account stays in place.
                    value = _cCuenta;

                }

            }
        }
        private string _cCuentaBancaria = "";
        public string _CuentaBancaria
        {
            get { return _cCuentaBancaria; }
            set
            {
                if (value == null) value = _cCuentaBancaria;
                value = functions.FUNCTIONS._Punto_Por_Ceros(value);
                // The bank account is accepted when looking up NOMBRE by CODIGO in CUENTAS under
                // GESTION gives non-blank text.
                if (!String.IsNullOrWhiteSpace(db.DB.SQLValor("CUENTAS", "CODIGO", value, "NOMBRE", "GESTION").ToString()))
                {
                    _cCuentaBancaria = value;
                }
                else
                {
                    if (_CabeceraPrevisiones._LinkForm) functions.FUNCTIONS._MessageBox("No existe la cuenta indicada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    value = _cCuentaBancaria;

                }
            }
        }
        private string _cDefinicionAsiento = string.Empty;
        public string _DefinicionAsiento
        {
            get { return _cDefinicionAsiento; }
            set { _cDefinicionAsiento = value; }
        }
        private string _cDocCargo = "";
        public string _DocCargo
        {
            get { return _cDocCargo; }
            set { _cDocCargo = value; }
        }
        private DateTime? _dEmision = null;
        public DateTime? _Emision
        {
            get { return _dEmision; }
            set { _dEmision = value; }
        }
        private decimal _nEntrega = 0;
        public decimal _Entrega
        {
            get { return _nEntrega; }
            set { _nEntrega = value; }
        }

        private string _cFactura = string.Empty;
        public string _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }
        private decimal _nImporte = 0;
        public decimal _Importe
        {
            get { return _nImporte; }
            set { _nImporte = value; }
        }
        private int _nOrden_Numereb = 0;
        public int _Orden_Numereb
        {
            get { return _nOrden_Numereb; }
            set { _nOrden_Numereb = value; }
        }
        private int _nPendiente = 0;
        public int _Pendiente
        {
            get { return _nPendiente; }
            set { _nPendiente = value; }
        }
        private int _nPeriodo = 0;
        public int _Periodo
        {
            get { return _nPeriodo; }
            set { _nPeriodo = value; }
        }
        private bool _lPrevision = false;
        public bool _Prevision
        {
            get { return _lPrevision; }
            set { _lPrevision = value; }
        }
        private DateTime? _dVencimiento = null;
        public DateTime? _Vencimiento
        {
            get { return _dVencimiento; }
            set { _dVencimiento = value; }
        }
        private decimal _nCambio = 1;
        public decimal _Cambio
        {
            get
            {
                return _nCambio;
            }

            set
            {
                _nCambio = value;
            }
        }

        private string _cDivisa = String.Empty;
        public string _Divisa
        {
            get
            {
                return _cDivisa;
            }

            set
            {
                _cDivisa = value;
            }
        }
        private Boolean _lCambioFijo = false;
        public bool _CambioFijo
        {
            get
            {
                return _lCambioFijo;
            }

            set
            {
                _lCambioFijo = value;
            }
        }

        private string _cReferencia = String.Empty;
        public string _Referencia
        {
            get { return _cReferencia; }
            set { _cReferencia = value; }
        }

        private string _cFacturaExpedicion;
        public string _FacturaExpedicion
        {
            get { return _cFacturaExpedicion; }
            set { _cFacturaExpedicion = value; }
        }
        #region Constructores
        /// <summary>
        /// The header is assigned first because the _CuentaBancaria setter reads it. The header's
        /// account is validated as the bank account, so if it is not found the field stays empty.
        /// Rate and currency are then copied without any check.
        /// </summary>
        public AsientosPrevisionesGeneradorLinea(AsientosPrevisionesGenerador tacGenerador)
        {
            _CabeceraPrevisiones = tacGenerador;
            _CuentaBancaria = tacGenerador._Cuenta;
            _Cambio = tacGenerador._Cambio;
            _Divisa = tacGenerador._Divisa;
        }
        /// <summary>
        /// Leaves the header null, so the caller must set _CabeceraPrevisiones before assigning
        /// either account.
        /// </summary>
        public AsientosPrevisionesGeneradorLinea() { }
        #endregion

        /// <summary>
        /// The base version ignores tcCuenta and copies the header's currency and rate. Subclasses
        /// can override it to use the account.
        /// </summary>
        protected virtual void _CargarValoresDivisa(string tcCuenta)
        {
            this._cDivisa = this._CabeceraPrevisiones._Divisa;
            this._nCambio = this._CabeceraPrevisiones._Cambio;
        }

        /// <summary>
        /// The base version returns empty, so with this class alone every _Cuenta assignment is
        /// rejected. Subclasses override it to return the concept text for a valid account.
        /// </summary>
        public virtual string _Validar_Cuenta(string tcCuenta) { return string.Empty; }
    }
}
