/*
 * Represents one payment line of a cash movement (`MovCaja`) and keeps it in step with the TPV
 * ticket table, the accounting ledger, vouchers and customer deliveries. A line is either loaded
 * from a TIKETS row through the `DataRow` constructor or filled in by the caller. It is then
 * written with `_Save`, which always runs `_Delete` first and then `_Insert` only when the amount
 * handed over is non-zero. `_Insert` numbers the line first, then posts or reuses the ledger
 * entry, runs the voucher redemption dialogs, writes the TIKETS row and, for deliveries against
 * delivery notes or orders, an ENTREGAS or ENTRE_PV row. `_MovCaja` must be set before any
 * persistence call, because almost every key, date and type comes from it. The ledger key `_cAsi`
 * and the voucher flag `_lHayVale` are shared across `_Asentar`, `_Delete`, `Delete_Vales` and
 * `_Insert`.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using System;
using System.Data;

namespace brinoria.tpv.Clases
{
    /// <summary>
    /// Most payment-form properties below query F_COBROS on every read instead of returning cached
    /// fields. Each read is therefore a database round trip, and the result reflects the table as
    /// it is at that moment.
    /// </summary>
    public class MovCajaLinea : brinoria.interficies.IMovCajaLinea
    {
        #region propiedades

        private int _nLinea;
        private decimal _nImporte;
        private decimal _nImporteOriginal;
        private decimal _nCotizacion;
        private decimal _nEntrega;
        private decimal _nCambio;
        private bool _lEfectivo;
        private bool _lTarjeta;
        private decimal _nNumcobro;
        /// <summary>
        /// Set to true by `Delete_Vales` when the latest voucher redeemed against this ticket has
        /// an amount equal to `_Entrega`. While it is true, `_Insert` returns true without asking
        /// for vouchers or writing a TIKETS row.
        /// </summary>
        private bool _lHayVale;
        private object _oDocumento;

        /// <summary>
        /// Stored as `object` but exposed as `dynamic`, so member access on it is resolved at run
        /// time. `_Delete` and `_Asentar` work with `_MovCaja._Documento`, not with this property.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public int _Linea
        {
            get { return _nLinea; }
            set { _nLinea = value; }
        }
        /// <summary>
        /// Read-only. Only the `DataRow` constructor fills `_cCuenta`, so a line built with the
        /// empty constructor keeps "" and writes an empty CUENTA and an empty debit account in
        /// `_Asentar`.
        /// </summary>
        public string _Cuenta
        {
            get { return _cCuenta; }
        }
        public string _CuentaERP
        {
            get { return _cCuentaERP; }
            set { _cCuentaERP = value; }
        }
        public string _Asi
        {
            get { return _cAsi; }
            set { _cAsi = value; }
        }
        /// <summary>
        /// Read-only; it is taken from the HORA column or defaults to the construction time.
        /// `_Insert` writes `DateTime.Now` to HORA rather than this value.
        /// </summary>
        public DateTime _Hora
        {
            get { return _dHora; }
        }
        /// <summary>
        /// Gets or sets the forma cob.
        /// </summary>
        /// <value>The forma cob.</value>
        public string _Forma_Cob
        {
            get { return _cForma_Cob; }
            // An assignment only takes effect when the code exists in F_COBROS in the TPV
            // database. An unknown code leaves the previous code and the cash and card flags
            // unchanged, and gives no error. On success it also caches the name and the cash and
            // card flags in fields.
            set
            {
                string value_ = Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", value, "CODIGO", "TPV"));
                if (!string.IsNullOrEmpty(value_))
                {
                    _cForma_Cob = value;
                    _cForma_Cob_Nombre = Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", value, "NOMBRE", "TPV")).Trim();
                    _lEfectivo = Convert.ToBoolean(DB.SQLValor("F_COBROS", "CODIGO", value, "EFECTIVO", "TPV"));
                    _lTarjeta = Convert.ToBoolean(DB.SQLValor("F_COBROS", "CODIGO", value, "TARJETA", "TPV"));
                }
            }
        }
        /// <summary>
        /// Gets the forma cob nombre.
        /// </summary>
        /// <value>The forma cob nombre.</value>
        public string _Forma_Cob_Nombre
        {
            get
            {
                // Queries F_COBROS on each read by the current code and trims the result.
                return Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "NOMBRE", "TPV")).Trim();
            }
        }
        /// <summary>
        /// Gets a value indicating whether [foma_ cob_ efectivo].
        /// </summary>
        /// <value><c>true</c> if [foma_ cob_ efectivo]; otherwise, <c>false</c>.</value>
        public bool _Foma_Cob_Efectivo
        {
            get
            {
                return Convert.ToBoolean(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "EFECTIVO", "TPV"));
            }
        }
        /// <summary>
        /// Gets a value indicating whether [foma_ cob_ vale].
        /// </summary>
        /// <value><c>true</c> if [foma_ cob_ vale]; otherwise, <c>false</c>.</value>
        public bool _Foma_Cob_Vale
        {
            get
            {
                // Identifies the voucher payment form by comparing the code with the global
                // variable wc_vales, with no database lookup. `_Insert` and `Delete_Vales` make
                // the same comparison inline.
                return _cForma_Cob == Convert.ToString(EW_GLOBAL._GetVariable("wc_vales"));
            }
        }
        /// <summary>
        /// Gets a value indicating whether [foma_ cob_ tarjeta].
        /// </summary>
        /// <value><c>true</c> if [foma_ cob_ tarjeta]; otherwise, <c>false</c>.</value>
        public bool _Foma_Cob_Tarjeta
        {
            get
            {
                return Convert.ToBoolean(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "TARJETA", "TPV"));
            }
        }
        /// <summary>
        /// Gets the forma cob comision.
        /// </summary>
        /// <value>The forma cob comision.</value>
        public decimal _Forma_Cob_Comision
        {
            get
            {
                // This percentage is divided by 100 in `_Asentar`. For example, 2 on a base of 100
                // gives a commission of 2.
                return Convert.ToDecimal(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "COMISION", "TPV"));
            }
        }
        /// <summary>
        /// Gets the forma cob ct a comis.
        /// </summary>
        /// <value>The forma cob ct a comis.</value>
        public string _Forma_Cob_CtaComis
        {
            get
            {
                // `_Asentar` posts the commission line only when this account is non-blank and the
                // commission is above zero.
                return Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "CTACOMIS", "TPV")).Trim();
            }
        }
        /// <summary>
        /// Gets or sets the importe.
        /// </summary>
        /// <value>The importe.</value>
        public decimal _Importe
        {
            get { return _nImporte; }
            set { _nImporte = value; }
        }
        /// <summary>
        /// Gets or sets the importe original.
        /// </summary>
        /// <value>The importe original.</value>
        public decimal _ImporteOriginal
        {
            get { return _nImporteOriginal; }
            set { _nImporteOriginal = value; }
        }
        /// <summary>
        /// Gets or sets the numcobro.
        /// </summary>
        /// <value>The numcobro.</value>
        public decimal _Numcobro
        {
            get { return _nNumcobro; }
            set { _nNumcobro = value; }
        }
        /// <summary>
        /// Gets or sets the cotizacion.
        /// </summary>
        /// <value>The cotizacion.</value>
        public decimal _Cotizacion
        {
            // The getter ignores any stored or assigned value. It looks up the currency (MONEDA)
            // of the payment form and returns its latest rate for `_MovCaja._Fecha`, overwriting
            // `_nCotizacion` each time. For this reason `_MovCaja` must be non-null before this is
            // read.
            get
            {
                string value = Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "MONEDA", "TPV"));
                _nCotizacion = Divisa._Ultima_Cotizacion(value, _MovCaja._Fecha);
                return _nCotizacion;
            }
            set { _nCotizacion = value; }
        }
        /// <summary>
        /// Gets or sets the entrega.
        /// </summary>
        /// <value>The entrega.</value>
        public decimal _Entrega
        {
            get { return _nEntrega; }
            set { _nEntrega = value; }
        }
        /// <summary>
        /// Gets or sets the cambio.
        /// </summary>
        /// <value>The cambio.</value>
        public decimal _Cambio
        {
            get { return _nCambio; }
            set { _nCambio = value; }
        }
        public decimal _Pendiente
        {
            get
            {
                // Works on the whole movement's totals, not on this line's amounts, and converts
                // the result into this payment form's currency. A rate of 0 is treated as 1.
                // Example: movement importe 50, entrega 30, rate 2 gives (30 - 50) / 2 * -1 = 10.
                // If the entrega exceeds the importe, the result is negative and 0 is returned
                // instead.
                decimal _nCot = _Cotizacion != 0 ? _Cotizacion : 1;
                decimal _nPendiente = (_MovCaja._Entrega - _MovCaja._Importe) / _nCot * -1;
                if (_nPendiente < 0) return 0;
                return _nPendiente;
            }
        }
        /// <summary>
        /// Gets or sets the divisa.
        /// </summary>
        /// <value>The divisa.</value>
        public string _Divisa
        {
            get { return _cDivisa; }
            set
            {
                // Like `_Forma_Cob`, this only accepts a code found in the MONEDA table of the
                // GESTION database; otherwise the previous currency is kept.
                string value_ = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", value, "CODIGO", "GESTION"));
                if (!string.IsNullOrEmpty(value_)) _cDivisa = value;
            }
        }
        /// <summary>
        /// Gets or sets the concepto.
        /// </summary>
        /// <value>The concepto.</value>
        public string _Concepto
        {
            get { return _cConcepto; }
            set { _cConcepto = value; }
        }
        /// <summary>
        /// Gets or sets the cobro caja.
        /// </summary>
        /// <value>The cobro caja.</value>
        public MovCaja _MovCaja { get; set; }
        /// <summary>
        /// Gets or sets the type cobro.
        /// </summary>
        /// <value>The type cobro.</value>
        public MovCaja.TipoCobro _oTipo {get; set;}

        private string _cCuenta = "";
        private string _cCuentaERP = "";
        private string _cAsi = "";
        /// <summary>
        /// Construction time is the default used when no row is loaded or the row's HORA is null.
        /// </summary>
        private DateTime _dHora = DateTime.Now;
        private string _cForma_Cob = "";
        private string _cForma_Cob_Nombre = "";
        private string _cDivisa = "";
        private string _cConcepto = "";

        /// <summary>
        /// Display mask for grand totals, used to format the amount in the cash-withdrawal message
        /// of `_Entrada_Vales`.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal));
        /// <summary>
        /// Read from the global wl_noasivar when the object is built. When it is true, `_Asentar`
        /// posts no ledger entry and only builds a key.
        /// </summary>
        protected internal bool _llNoAsientos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noasivar"));
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        #endregion

        #region constructores
        /// <summary>
        /// sobrecarga del constructor para crear un cobro sin datos
        /// </summary>
        public MovCajaLinea()
        {
        }
        /// <summary>
        /// sobrecarga del constructor que rellena el objeto a partir de un registro
        /// </summary>
        public MovCajaLinea(MovCaja tmcMovCaja, DataRow tdrItem)
        {
            // Stores the owning movement first, because `_oTipo` and every later persistence call
            // depend on it.
            _MovCaja = tmcMovCaja;

            // Each listed column must exist in the row, otherwise the indexer throws. Apart from
            // HORA, a null value in a numeric or boolean column makes the `Convert` call throw.
            _cCuenta = Convert.ToString(tdrItem["CUENTA"]);
            _cCuentaERP = Convert.ToString(tdrItem["CUENTAERP"]);
            _cAsi = Convert.ToString(tdrItem["ASI"]);
            if (tdrItem["HORA"] == System.DBNull.Value)
            {
                _dHora = DateTime.Now;
            }
            else
            {
                _dHora = Convert.ToDateTime(tdrItem["HORA"]);
            }
            // Assigned directly to the field, which bypasses the F_COBROS check of the
            // `_Forma_Cob` setter and keeps the stored code as is.
            _cForma_Cob = Convert.ToString(tdrItem["FORMA_COB"]);
            _nImporte = Convert.ToDecimal(tdrItem["IMPORTE"]);
            // Any value loaded here is replaced the first time `_Cotizacion` is read, since that
            // getter recomputes the rate.
            _nCotizacion = Convert.ToDecimal(tdrItem["COTIZACION"]);
            _nEntrega = Convert.ToDecimal(tdrItem["ENTREGA"]);
            _nCambio = Convert.ToDecimal(tdrItem["CAMBIO"]);
            _lEfectivo = Convert.ToBoolean(tdrItem["EFECTIVO"]);
            _cDivisa = Convert.ToString(tdrItem["MONEDA"]);
            _cConcepto = Convert.ToString(tdrItem["CONCEPTO"]);
            _lTarjeta = Convert.ToBoolean(tdrItem["TARJETA"]);
            _nNumcobro = Convert.ToDecimal(tdrItem["NUMCOBRO"]);

            // `_Delete` filters TIKETS by `_oTipo` while it chooses the branch by
            // `_MovCaja._Tipo`. This copy keeps the two aligned for lines loaded from the
            // database.
            _oTipo = tmcMovCaja._Tipo;
        }
        #endregion

        #region funciones basicas
        /// <summary>
        /// Removes this line's stored traces. The delete key depends on the movement type: ticket
        /// number for cash and delivery types, ledger key for the sundry and forecast types. After
        /// that it deletes the ledger entry and re-saves the linked document. A failed SQL delete
        /// returns false and stops before the ledger and document steps.
        /// </summary>
        public bool _Delete()
        {
            string SQL = string.Empty;
            switch (_MovCaja._Tipo)
            {
                case MovCaja.TipoCobro.CobrosCaja:
                    // `Delete_Vales` returns false either when a matching voucher sets `_lHayVale`
                    // or when its voucher query fails. Both cases end `_Delete` with true,
                    // skipping the TIKETS, ledger and document steps.
                    if (!Delete_Vales()) return true; //si devuelve false hay un vale que no puede eliminar y no es borrable
                    // There is no LINEA filter, so every row of this payment form on the ticket is
                    // removed, not only this line's row.
                    if (!DB.SQLExec(
                          "Delete from " + DB.SQLDatabase("TPV", "TIKETS") +
                          " Where ejercicio = " + DB.SQLString(_MovCaja._Ejercicio) +
                          "  and empresa = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and numero = " + DB.SQLString(_MovCaja._Numero) +
                          "  and tipo = " + DB.SQLString(Convert.ToInt32(_oTipo)) +
                          "  and letra = " + DB.SQLString(_MovCaja._Letra) +
                          "  and caja = " + DB.SQLString(_MovCaja._Caja) +
                          "  and forma_cob = " + DB.SQLString(_Forma_Cob)
                          ))
                    {
                        return false;
                    }
                    break;
                // Sundry receipts and payments have no ticket number of their own, so rows are
                // matched by ledger key instead.
                case MovCaja.TipoCobro.CobrosVarios:
                case MovCaja.TipoCobro.PagosVarios:
                    if (!DB.SQLExec(
                          "Delete from " + DB.SQLDatabase("TPV", "TIKETS") +
                          " Where ejercicio = " + DB.SQLString(_MovCaja._Ejercicio) +
                          "  and empresa = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and asi = " + DB.SQLString(_Asi) +
                          "  and tipo = " + DB.SQLString(Convert.ToInt32(_oTipo)) +
                          "  and letra = " + DB.SQLString(_MovCaja._Letra) +
                          "  and caja = " + DB.SQLString(_MovCaja._Caja) +
                          "  and forma_cob = " + DB.SQLString(_Forma_Cob)
                          ))
                    {
                        return false;
                    }
                    break;
                // Forecast rows are matched by ledger key without the series letter.
                case MovCaja.TipoCobro.CobrosPrevision:
                case MovCaja.TipoCobro.PagosPrevision:
                    if (!DB.SQLExec(
                          "Delete from " + DB.SQLDatabase("TPV", "TIKETS") +
                          " Where ejercicio = " + DB.SQLString(_MovCaja._Ejercicio) +
                          "  and empresa = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and asi = " + DB.SQLString(_Asi) +
                          "  and tipo = " + DB.SQLString(Convert.ToInt32(_oTipo)) +
                          "  and caja = " + DB.SQLString(_MovCaja._Caja) +
                          "  and forma_cob = " + DB.SQLString(_Forma_Cob)
                          ))
                    {
                        return false;
                    }
                    // The guard matters: with a blank `_Asi` the update would reset every forecast
                    // row of the period whose asi is also blank. The update clears the bank, the
                    // posted flag and the collection date so the forecast counts as pending again.
                    if (!string.IsNullOrWhiteSpace(_Asi))
                    {
                        if (!DB.SQLExec(
                              "Update " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                              " Set asi = '', Banco = '', Asiento = 'false', cobro =  NULL    " +
                              " Where periodo = " + DB.SQLString(_MovCaja._Ejercicio) +
                              "  and empresa = " + DB.SQLString(_MovCaja._Empresa) +
                              "  and asi = " + DB.SQLString(_Asi) + " "
                              ))
                        {
                            return false;
                        }
                    }

                    break;

                // The delivery types also clear their voucher links first and match TIKETS on both
                // ticket number and ledger key.
                case MovCaja.TipoCobro.EntregasPedidos:
                    if (!Delete_Vales()) return true; //si devuelve false hay un vale que no puede eliminar y no es borrable
                    if (!DB.SQLExec(
                          "Delete from " + DB.SQLDatabase("TPV", "TIKETS") +
                          " Where ejercicio = " + DB.SQLString(_MovCaja._Ejercicio) +
                          "  and empresa = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and numero = " + DB.SQLString(_MovCaja._Numero) +
                          "  and tipo = " + DB.SQLString(Convert.ToInt32(_oTipo)) +
                          "  and letra = " + DB.SQLString(_MovCaja._Letra) +
                          "  and asi = " + DB.SQLString(_Asi) +
                          "  and caja = " + DB.SQLString(_MovCaja._Caja) +
                          "  and forma_cob = " + DB.SQLString(_Forma_Cob)
                          )) return false;
                    // Uses the same 10-character space padding of the number as `_Insert`, so the
                    // keys match. Its result is not checked.
                    DB.SQLExec(
                       "DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_PV") +
                       " WHERE empresa = " + DB.SQLString(_MovCaja._Empresa) +
                       " AND numero = " + DB.SQLString(_MovCaja._Numero, 10, ' ', true) +
                       " AND letra = " + DB.SQLString(_MovCaja._Letra) +
                       " AND asi = " + DB.SQLString(_Asi) + " ");
                    break;

                // Same as the order branch, but the delivery rows live in ENTREGAS and are keyed
                // by albaran.
                case MovCaja.TipoCobro.EntregasAlbaranes:
                    if (!Delete_Vales()) return true; //si devuelve false hay un vale que no puede eliminar y no es borrable
                    if (!DB.SQLExec(
                          "Delete from " + DB.SQLDatabase("TPV", "TIKETS") +
                          " Where ejercicio = " + DB.SQLString(_MovCaja._Ejercicio) +
                          "  and empresa = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and numero = " + DB.SQLString(_MovCaja._Numero) +
                          "  and tipo = " + DB.SQLString(Convert.ToInt32(_oTipo)) +
                          "  and letra = " + DB.SQLString(_MovCaja._Letra) +
                          "  and asi = " + DB.SQLString(_Asi) +
                          "  and caja = " + DB.SQLString(_MovCaja._Caja) +
                          "  and forma_cob = " + DB.SQLString(_Forma_Cob)
                          )) return false;
                    DB.SQLExec(
                       "DELETE FROM " + DB.SQLDatabase("GESTION", "ENTREGAS") +
                       " WHERE empresa = " + DB.SQLString(_MovCaja._Empresa) +
                       " AND albaran = " + DB.SQLString(_MovCaja._Numero, 10, ' ', true) +
                       " AND letra = " + DB.SQLString(_MovCaja._Letra) +
                       " AND asi = " + DB.SQLString(_Asi) + " ");
                    break;

            }

            // Forecast payments stop here, so neither the ledger entry nor the document is
            // touched. Forecast receipts continue.
            if (_MovCaja._Tipo == MovCaja.TipoCobro.PagosPrevision)
            {
                return true;
            }

            // The ledger entry is deleted whenever a key is present. Because `_Save` inserts
            // afterwards, `_Asentar` then rebuilds it under a new key when none remains.
            if (!string.IsNullOrWhiteSpace(_Asi))
            {
                Asientos _Asiento = new Asientos(_Asi);
                _Asiento._Delete();
            }

            // A ticket document loses its invoice reference before it is saved again; any other
            // document is saved unchanged.
            if (_MovCaja._Documento != null)
            {
                if (EsTicket())
                {
                    _MovCaja._Documento._Cabecera._Factura = string.Empty;
                }
                _MovCaja._Documento._Save();
            }
            return true;
        }
        /// <summary>
        /// Returns true only when the movement's document is an `obveVanTPV` of type ticket and the
        /// addon validation run with `TipoExecute.After` also returns true. Any other document, or
        /// none, gives false.
        /// </summary>
        private bool EsTicket()
        {
            bool retorno = false;

            if (_MovCaja._Documento != null && _MovCaja._Documento is obveVanTPV)
            {
                retorno = (((obveVanTPV)_MovCaja._Documento)._TipoDocumento == eTipoDocumento.Ticket);
                if (!_MovCaja._Documento._Addons_Validar_Ticket0(brinoria.interficies.TipoExecute.After))
                {
                    retorno = false;
                }
            }
            return retorno;
        }
        /// <summary>
        /// Inserta un registro en efectivo si lo hay
        /// </summary>
        public bool _Insert()
        {
            // `_Get_Linea` must run first, because `_Asentar` embeds `_Linea` in the synthetic
            // keys for deliveries (NO1 and NO2).
            _Get_Linea();
            // The returned key is written to the ASI column and to the delivery rows below. Ledger
            // posting happens before the TIKETS insert.
            _Asi = _Asentar();

            // Voucher payments: if `Delete_Vales` has already found a voucher of exactly this
            // amount, nothing more is written. Otherwise `_Entrada_Vales` must succeed, and a
            // cancelled dialog returns false without a TIKETS row.
            if (_Forma_Cob == Convert.ToString(EW_GLOBAL._GetVariable("wc_vales")))
            {
                if (_lHayVale) return true;
                if (!_Entrada_Vales()) return false;
            }

            string SQL = string.Empty;
            // This local copy is taken after `_Entrada_Vales`, so it sees any change that method
            // set to zero. For deliveries, a negative change is stored as 0 in CAMBIO and
            // CAMBIO_E, while the field keeps its value.
            decimal _nCambio = _Cambio;
            if (_nCambio < 0)
            {
                if (_MovCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes || _MovCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos)
                {
                    _nCambio = 0;
                }
            }
            SQL = "Insert Into " + DB.SQLDatabase("TPV", "TIKETS") +
                              "(EMPRESA, NUMERO, EJERCICIO, CAJA, CUENTA, FORMA_COB, IMPORTE, COTIZACION, ENTREGA, CAMBIO, CAMBIO_E, MONEDA, TIPO, LINEA, OPERARIO, FECHA, ASI, CONCEPTO, ARQUEO, LETRA, USUARIO, NUMCOBRO, DEVOLUCION, HORA, CUENTAERP) " +
                              "Values(" + DB.SQLString(_MovCaja._Empresa) +
                              ", " + DB.SQLString(_MovCaja._Numero) +
                              ", " + DB.SQLString(_MovCaja._Ejercicio) +
                              ", " + DB.SQLString(_MovCaja._Caja) +
                              ", " + DB.SQLString(_Cuenta) +
                              ", " + DB.SQLString(_Forma_Cob) +
                              ", " + DB.SQLString(_Importe) +
                              ", " + DB.SQLString(_Cotizacion) +
                              ", " + DB.SQLString(_Entrega) +
                              ", " + DB.SQLString(_nCambio) +
                              ", " + DB.SQLString(_nCambio) +
                              ", " + DB.SQLString(_Divisa) +
                              ", " + DB.SQLString(Convert.ToInt32(_MovCaja._Tipo)) +
                              ", " + DB.SQLString(_Linea) +
                              ", " + DB.SQLString(_MovCaja._Operario) +
                              ", " + DB.SQLString(_MovCaja._Fecha) +
                              ", " + DB.SQLString(_Asi) +
                              ", " + DB.SQLString(_MovCaja._Concepto) +
                              ", " + DB.SQLString(_MovCaja._Arqueo) +
                              ", " + DB.SQLString(_MovCaja._Letra, 2, ' ', false) +
                              ", " + DB.SQLString(_MovCaja._Usuario) +
                              ", " + DB.SQLString(_Numcobro) +
                              ", " + DB.SQLString(0) +
                              ", " + DB.SQLString(DateTime.Now) +
                              ", " + DB.SQLString(_CuentaERP) + ")";

            // The SQL string is always built above, so in practice only the execution result
            // decides the outcome.
            if (!string.IsNullOrEmpty(SQL) && !DB.SQLExec(SQL)) return false;

            decimal _nEntregado;
            // The net amount kept only drops the change when entrega and change have the same sign
            // (`&&` binds before `||`). Examples: 50 and 5 give 45, -50 and -5 give -45, and 50
            // and -5 give 50.
            if (_Entrega > 0 && _Cambio > 0 || _Entrega < 0 && _Cambio < 0)
            {
                _nEntregado = _Entrega - _Cambio;
            }
            else
            {
                _nEntregado = _Entrega;
            }

            // Converted to the company currency with the current rate when the line's currency
            // differs. Otherwise the same value fills both IMPORTE and IMPORTEDIV below.
            decimal _nEntregado_Empresa = (_Divisa != EW_GLOBAL._Empresa._Moneda) ? Divisa._Convertir_Importe_Moneda(_nEntregado, _Divisa, EW_GLOBAL._Empresa._Moneda, _Cotizacion) : _nEntregado;


            // The next delivery line number is MAX(LINEA) + 1 for this note, or 1 when there are
            // no rows and MAX returns null. For example, an existing maximum of 3 gives 4.
            if (_MovCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes)
            {
                Int32 _nLinea = 1;
                DataTable _dt = new DataTable();
                DB.SQLExec(" SELECT MAX(LINEA) AS LINEA " +
                 " FROM " + DB.SQLDatabase("GESTION", "ENTREGAS") +
                 " WHERE EMPRESA = " + DB.SQLString(_MovCaja._Empresa) + " " +
                 " AND ALBARAN = " + DB.SQLString(_MovCaja._Numero) + " " +
                 " AND LETRA = " + DB.SQLString(_MovCaja._Letra) + " "
                 , ref _dt);
                if (_dt != null && _dt.Rows.Count > 0 && _dt.Rows[0][0] != DBNull.Value)
                {
                    _nLinea = Convert.ToInt32(_dt.Rows[0][0]) + 1;
                }
                _dt.Dispose();
                // IMPORTE holds the company-currency amount and IMPORTEDIV the amount in the
                // line's currency; CUENTA is left empty.
                SQL = "Insert Into " + DB.SQLDatabase("GESTION", "ENTREGAS") +
                    "(EMPRESA, ALBARAN, LINEA, IMPORTE, IMPORTEDIV, DIVISA, CAMBIO ,ASI, CUENTA, FECHA, LETRA) " +
                    "Values(" + DB.SQLString(_MovCaja._Empresa) +
                    ", " + DB.SQLString(_MovCaja._Numero, 10, ' ', true) +
                    ", " + DB.SQLString(_nLinea) +
                    ", " + DB.SQLString(_nEntregado_Empresa) +
                    ", " + DB.SQLString(_nEntregado) +
                    ", " + DB.SQLString(_Divisa) +
                    "," + DB.SQLString(_Cotizacion) +
                    "," + DB.SQLString(_Asi) +
                    ", " + DB.SQLString(string.Empty) +
                    ", " + DB.SQLString(_MovCaja._Fecha) +
                    ", " + DB.SQLString(_MovCaja._Letra, 2, ' ', false) + ")";
                // The result is not checked, so `_Insert` still returns true when this insert
                // fails.
                DB.SQLExec(SQL);
            }

            // Order deliveries follow the same numbering and insert pattern in ENTRE_PV, which
            // adds USUARIO.
            if (_MovCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos)
            {
                Int32 _nLinea = 1;
                DataTable _dt = new DataTable();
                DB.SQLExec(" SELECT MAX(LINEA) AS LINEA " +
                 " FROM " + DB.SQLDatabase("GESTION", "ENTRE_PV") +
                 " WHERE EMPRESA = " + DB.SQLString(_MovCaja._Empresa) + " " +
                 " AND NUMERO = " + DB.SQLString(_MovCaja._Numero) + " " +
                 " AND LETRA = " + DB.SQLString(_MovCaja._Letra) + " "
                 , ref _dt);
                if (_dt != null)
                {
                    if (_dt.Rows.Count > 0)
                    {
                        if (_dt.Rows[0][0] != System.DBNull.Value)
                        {
                            _nLinea = Convert.ToInt32(_dt.Rows[0][0]) + 1;
                        }
                    }
                }
                _dt.Dispose();
                SQL = "Insert Into " + DB.SQLDatabase("GESTION", "ENTRE_PV") +
                    "(EMPRESA, NUMERO, LINEA, IMPORTE, IMPORTEDIV, DIVISA, CAMBIO, ASI, CUENTA, FECHA, LETRA, USUARIO) " +
                    "Values(" + DB.SQLString(_MovCaja._Empresa) +
                    ", " + DB.SQLString(_MovCaja._Numero, 10, ' ', true) +
                    ", " + DB.SQLString(_nLinea) +
                    ", " + DB.SQLString(_nEntregado_Empresa) +
                    ", " + DB.SQLString(_nEntregado) +
                    ", " + DB.SQLString(_Divisa) +
                    "," + DB.SQLString(_Cotizacion) +
                    "," + DB.SQLString(_Asi) +
                    ", " + DB.SQLString(string.Empty) +
                    ", " + DB.SQLString(_MovCaja._Fecha) +
                    ", " + DB.SQLString(_MovCaja._Letra, 2, ' ', false) +
                    ", " + DB.SQLString(_MovCaja._Usuario) + ")";

                // As with ENTREGAS, a failure here does not change the return value.
                DB.SQLExec(SQL);
            }
            return true;
        }

        /// <summary>
        /// Saving is delete-then-insert. Both calls always run, because each sits on the left of
        /// its `&amp;&amp;`, and the result is false if either fails. An entrega of 0 simply
        /// removes the line. `_Delete` can set `_lHayVale`, which makes the following `_Insert`
        /// skip its writes.
        /// </summary>
        public bool _Save()
        {
            string SQL = string.Empty;
            bool lRetorno = true;
            lRetorno = _Delete() && lRetorno;
            if (_Entrega != 0)
            {
                lRetorno = _Insert() && lRetorno;
            }
            return lRetorno;
        }

        #endregion

        #region métodos privados
        /// <summary>
        /// Asks the user for vouchers in a loop until their applied amounts cover entrega minus
        /// change. Each voucher is applied for the amount still missing. When the total overshoots,
        /// the difference is settled either as a new voucher or as a cash withdrawal. Returns false
        /// if the user cancels or a voucher applies nothing.
        /// </summary>
        private bool _Entrada_Vales()
        {
            string lcSep = Convert.ToString(EW_GLOBAL._GetVariable("wc_separator"));
            string lcPoint = Convert.ToString(EW_GLOBAL._GetVariable("wc_point"));
            decimal _nResp, _nTotal, _nDiferencia;
            _nResp = _nTotal = _nDiferencia = 0;
            brinoria.tpv.Forms.frmEntradaVales _Form;
            bool _lEntRetorno = true;

            //reajusta el cambio en caso de que se esté realizando en 0 un tique multiple
            if (_MovCaja._Multiple && _MovCaja._Importe > _Entrega)
            {
                // Writes the field, not a copy, so both the loop target and the values `_Insert`
                // stores afterwards use a change of 0.
                this._Cambio = 0.00M;
            }
            //reajusta el cambio en caso de que se esté realizando en 0 un pedido, albaran, o abono
            if (_Cambio < 0 && (_MovCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes || _MovCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos))
            {
                this._Cambio = 0.00M;
            }

            // Example: entrega 30, change 0. A first voucher applying 20 leaves `_nResp` at 20 and
            // the loop repeats; a second applying 15 brings it to 35, which exceeds 30, so 5 is
            // treated as the difference.
            while (_nResp < this._Entrega - this._Cambio)
            {
                _Form = new brinoria.tpv.Forms.frmEntradaVales();
                _Form._Tactil = _MovCaja._Tactil;
                _Form._ShowDialog();
                // Any result other than OK stops the loop and makes the whole insertion fail.
                if (_Form.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    _lEntRetorno = false;
                    break;
                }

                // The amount offered is the part still missing (target minus `_nResp`); the call
                // returns how much it applied.
                _nTotal = Vales._Actualizar_Vales(new object[] { _Form._Ejercicio, _Form._Letra, _Form._Ticket, _Form._Orden, this._Entrega - this._Cambio - _nResp, _MovCaja._Empresa, 1, _MovCaja._Factura, _MovCaja._Numero, _MovCaja._Letra });
                // A voucher that applies nothing or a negative amount is treated as a failure
                // rather than skipped.
                if (_nTotal <= 0)
                {
                    _lEntRetorno = false;
                    break;
                }

                _nResp = _nResp + _nTotal;

                // An overshoot is only possible when the last voucher applied more than was still
                // missing. Settling it also ends the loop, because `_nResp` now exceeds the
                // target.
                if (_nResp > this._Entrega - this._Cambio)
                {
                    string lc_msg, lc_msgA, lc_Divisa;
                    decimal ln_DifPos;
                    ewMascara _oMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal));
                    _nDiferencia = _nResp - (this._Entrega - this._Cambio);
                    lc_msgA = "¿ Desea realizar un vale por la diferencia ?" + Environment.NewLine + "Si escoje NO, se realizará un retiro de caja por la diferencia.";

                    // The default button is No, so confirming without choosing leads to the
                    // cash-withdrawal branch.
                    if (_Form._MessageBox(lc_msgA, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No)
                        == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The two settlement branches call `_Generar_Vale_Diferencia` with the
                        // same arguments except the final flag, which is false here and true in
                        // the withdrawal branch.
                        Vales._Generar_Vale_Diferencia(new object[] { _Form._Ejercicio, _Form._Letra, _Form._Ticket, _Form._Orden, (this._Entrega - this._Cambio), _nResp, "", _MovCaja._Fecha, _MovCaja._Operario, false, false });

                        lc_Divisa = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", _cDivisa, "ABREV", "GESTION"));
                        ln_DifPos = _nDiferencia;
                        lc_msg = "Se ha generado un nuevo vale asociado al Ticket " + _Form._Letra + " " +
                                 _Form._Ticket.Trim() + " por valor de " + ln_DifPos.ToString(_oMascara._Mascara_Net)
                                 + " " + lc_Divisa;
                        _Form._MessageBox(lc_msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    }
                    else
                    {
                        //por defecto / actualmente la forma realizada es por recogida de efectivo con lo que hay que hacer una entrada de caja y una salida de caja
                        string lc_CuentaEfectivo = Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", _cForma_Cob, "CUENTA", "TPV"));
                        RetirosLinea _LineaCaja;
                        // The withdrawal header takes the till and company from the globals
                        // wc_cajatpv and wc_empresa, the exercise from the voucher dialog and an
                        // arqueo of 0.
                        Retiros _Caja = new Retiros();
                        _Caja._Caja = Convert.ToString((EW_GLOBAL._GetVariable("wc_cajatpv"))).ToString().Trim(); ;
                        _Caja._Fecha = _MovCaja._Fecha;
                        _Caja._Operario = _MovCaja._Operario;
                        _Caja._Ejercicio = _Form._Ejercicio;
                        _Caja._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                        _Caja._Arqueo = 0;
                        _LineaCaja = new RetirosLinea(_Caja);
                        _LineaCaja._Importe = _nDiferencia;
                        _LineaCaja._Concepto = "Entregado efectivo resto vale " + _Form._Letra.Trim() + _Form._Ticket.Trim();
                        _LineaCaja._CuentaOrigenDelImporte = lc_CuentaEfectivo;
                        // The cash drawer is opened only when the withdrawal line has been saved.
                        if (_LineaCaja._Save())
                        {
                            ((brinoria.tpv.Clases.Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
                        }
                        Vales._Generar_Vale_Diferencia(new object[] { _Form._Ejercicio, _Form._Letra, _Form._Ticket, _Form._Orden, (this._Entrega - this._Cambio), _nResp, "", _MovCaja._Fecha, _MovCaja._Operario, false, true });

                        lc_Divisa = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", _cDivisa, "ABREV", "GESTION"));
                        lc_msg = "Se ha generado un retiro de caja por valor de " + _nDiferencia.ToString(_oMascaraImport._Mascara_Net)
                                    + " " + lc_Divisa;
                        _Form._MessageBox(lc_msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    }
                }
                _Form = null;
            }

            return _lEntRetorno;
        }

        ///<summary>
        /// Elimina los vales asociados al registro en tiket teniendo en cuenta
        /// que este haya sido generados por pago incompleto y haya dado vale por 
        /// la diferencia.
        ///</summary>
        ///<returns>True si lo ha eliminado bien</returns>
        private bool Delete_Vales()
        {
            string _cSql = string.Empty, _cEjercicioOrigenVale = string.Empty;
            bool lRetorno = true;
            if (_Forma_Cob == Convert.ToString(EW_GLOBAL._GetVariable("wc_vales")))
            {
                DataTable dt = new DataTable();
                DataTable dtEjercicio = new DataTable();
                string cEjercicio = _MovCaja._Ejercicio;
                // Searches the current and earlier exercises, newest first, for a voucher whose
                // redemption fields (empresa2, ticket2, letra2) point at this ticket.
                lRetorno = DB.SQLExec("Select TOP 1 empresa, letra, ticket, orden, importe, ejercicio From " + DB.SQLDatabase("TPV", "VALES") +
                          " Where ejercicio <= " + DB.SQLString(_MovCaja._Ejercicio) +
                          "  and empresa2 = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and ticket2 = " + DB.SQLString(_MovCaja._Numero) +
                          "  and letra2 = " + DB.SQLString(_MovCaja._Letra) +
                          "  order by ejercicio desc", ref dt);
                if (lRetorno && dt.Rows.Count > 0)
                {
                    if (Convert.ToDecimal(dt.Rows[0]["importe"]) == this._Entrega)
                    {
                        this._lHayVale = true;

                    }
                }

                if (this._lHayVale)
                {
                    dt = null;
                    // Returning false here makes `_Delete` stop early and `_Insert` skip, so the
                    // existing voucher link is kept.
                    return false;
                }

                if (lRetorno && dt.Rows.Count > 0)
                {
                    // The row at the next order of the same voucher is removed only if it is
                    // linked to a ticket and has a negative amount.
                    int nOrden = Convert.ToInt32(dt.Rows[0]["orden"]) + 1;

                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("TPV", "VALES") +
                          " WHERE empresa = " + DB.SQLString(dt.Rows[0]["empresa"]) +
                          " AND ejercicio = " + DB.SQLString(dt.Rows[0]["ejercicio"]) +
                          " AND letra = " + DB.SQLString(dt.Rows[0]["letra"]) +
                          " AND ticket = " + DB.SQLString(dt.Rows[0]["ticket"]) +
                          " AND orden = " + nOrden + " AND ticket2 <> ''", ref dtEjercicio);
                    if (dtEjercicio != null && dtEjercicio.Rows.Count > 0 &&
                        Convert.ToDecimal(dtEjercicio.Rows[0]["importe"]) < 0)
                    {
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TPV", "VALES") +
                          " WHERE empresa = " + DB.SQLString(dt.Rows[0]["empresa"]) +
                          " AND ejercicio = " + DB.SQLString(dt.Rows[0]["ejercicio"]) +
                          " AND letra = " + DB.SQLString(dt.Rows[0]["letra"]) +
                          " AND ticket = " + DB.SQLString(dt.Rows[0]["ticket"]) +
                          " AND orden = " + nOrden + " AND ticket2 <> ''");
                    }

                    // The voucher's company and exercise, not the movement's, scope the COB_PAGO
                    // delete.
                    if (!string.IsNullOrWhiteSpace(_Asi) && dt != null && dt.Rows.Count > 0)
                    {
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TPV", "COB_PAGO") +
                          " WHERE empresa = " + DB.SQLString(dt.Rows[0]["empresa"]) +
                          " AND ejercicio = " + DB.SQLString(dt.Rows[0]["ejercicio"]) +
                          " AND asi = " + DB.SQLString(_Asi));
                    }

                    // The voucher may belong to an earlier exercise, so the unlinking update uses
                    // the voucher's exercise. When no voucher was found, the movement's exercise
                    // is kept.
                    cEjercicio = Convert.ToString(dt.Rows[0]["ejercicio"]);
                }

                // Clearing the redemption fields frees the voucher so it can be applied again.
                DB.SQLExec("Update " + DB.SQLDatabase("TPV", "VALES") +
                          " Set ticket2 = '', letra2 = '', empresa2 = ''  " +
                          " Where ejercicio = " + DB.SQLString(cEjercicio) +
                          "  and empresa2 = " + DB.SQLString(_MovCaja._Empresa) +
                          "  and ticket2 = " + DB.SQLString(_MovCaja._Numero) +
                          "  and letra2 = " + DB.SQLString(_MovCaja._Letra) + " ");

                dt = null;
            }
            return lRetorno;
        }

        private void _Get_Linea()
        {
            DataTable dt = null;
            switch (_MovCaja._Tipo)
            {
                case MovCaja.TipoCobro.CobrosCaja:
                case MovCaja.TipoCobro.EntregasAlbaranes:
                case MovCaja.TipoCobro.CobrosPrevision:
                case MovCaja.TipoCobro.EntregasPedidos:
                    _Linea = 1;
                    dt = new DataTable();
                    DB.SQLExec(" SELECT MAX(LINEA) AS LINEA " +
                    " FROM " + DB.SQLDatabase("TPV", "TIKETS") +
                    " WHERE EJERCICIO = " + DB.SQLString(_MovCaja._Ejercicio) + " " +
                    " AND EMPRESA = " + DB.SQLString(_MovCaja._Empresa) + " " +
                    " AND NUMERO = " + DB.SQLString(_MovCaja._Numero) + " " +
                    " AND LETRA = " + DB.SQLString(_MovCaja._Letra) + " " +
                    " AND TIPO = " + DB.SQLString(Convert.ToInt32(_MovCaja._Tipo)) + " "
                    , ref dt);
                    if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != System.DBNull.Value)
                    {
                        _Linea = Convert.ToInt32(dt.Rows[0][0]) + 1;
                    }
                    dt.Dispose();
                    break;
                case MovCaja.TipoCobro.CobrosVarios:
                case MovCaja.TipoCobro.PagosVarios:
                    _Linea = 1;
                    dt = new DataTable();
                    DB.SQLExec(" SELECT MAX(LINEA) AS LINEA " +
                    " FROM " + DB.SQLDatabase("TPV", "TIKETS") +
                    " WHERE EJERCICIO = " + DB.SQLString(_MovCaja._Ejercicio) + " " +
                    " AND EMPRESA = " + DB.SQLString(_MovCaja._Empresa) + " " +
                    " AND TIPO = " + DB.SQLString(Convert.ToInt32(_MovCaja._Tipo)) + " "
                    , ref dt);
                    if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != System.DBNull.Value)
                    {
                        _Linea = Convert.ToInt32(dt.Rows[0][0]) + 1;
                    }
                    dt.Dispose();
                    break;
                default:
                    _Linea = 1;
                    dt = new DataTable();
                    DB.SQLExec(" SELECT MAX(LINEA) AS LINEA " +
                    " FROM " + DB.SQLDatabase("TPV", "TIKETS") +
                    " WHERE EJERCICIO = " + DB.SQLString(_MovCaja._Ejercicio) + " " +
                    " AND EMPRESA = " + DB.SQLString(_MovCaja._Empresa) + " " +
                    " AND TIPO = " + DB.SQLString(Convert.ToInt32(_MovCaja._Tipo)) + " "
                    , ref dt);
                    if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != System.DBNull.Value)
                    {
                        _Linea = Convert.ToInt32(dt.Rows[0][0]) + 1;
                    }
                    dt.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Realiza los asientos en el diario para el cobro correspondiente
        /// </summary>
        private string _Asentar()
        {
            string Cuenta_Completa = string.Empty;
            bool lAAnadir_Asiento = false;
            Asientos Asiento;
            string CuentaCaja = string.Empty;
            string Concepto = string.Empty;
            DateTime hoy = DateTime.Today;
            int mn_decimales = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales"));

            // These three types never post from here, so the key they carry, possibly empty, is
            // returned unchanged.
            if (this._MovCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision
                || _MovCaja._Tipo == MovCaja.TipoCobro.CobrosCaja
                || this._MovCaja._Tipo == MovCaja.TipoCobro.PagosPrevision)
            {
                return _cAsi;
            }

            // In no-ledger mode an existing key is kept. A blank key gets a synthetic value: NO1
            // or NO2 followed by company, number, letter and line for deliveries, "NO3" plus a
            // random value for sundry receipts, and a random value without a prefix for sundry
            // payments.
            if (_llNoAsientos)
            {
                if (string.IsNullOrWhiteSpace(_cAsi))
                {
                    switch (this._MovCaja._Tipo)
                    {
                        case MovCaja.TipoCobro.EntregasAlbaranes:
                            this._cAsi = "NO1" + this._MovCaja._Empresa +
                                               this._MovCaja._Numero +
                                               this._MovCaja._Letra +
                                               System.Convert.ToString(this._Linea);
                            break;
                        case MovCaja.TipoCobro.CobrosVarios:
                            this._cAsi = "NO3" + FUNCTIONS._Random_Asi(14, '0');
                            break;
                        case MovCaja.TipoCobro.EntregasPedidos:
                            this._cAsi = "NO2" + this._MovCaja._Empresa +
                                               this._MovCaja._Numero +
                                               this._MovCaja._Letra +
                                               System.Convert.ToString(this._Linea);
                            break;
                        case MovCaja.TipoCobro.CobrosPrevision:
                            this._cAsi = FUNCTIONS._Random_Asi(14, '0');
                            break;
                        case MovCaja.TipoCobro.PagosVarios:
                            this._cAsi = FUNCTIONS._Random_Asi(14, '0');
                            break;
                        default:
                            this._cAsi = string.Empty;
                            break;
                    }
                }
                return _cAsi;
            }

            // A key whose entry has no lines is rebuilt as a new entry; a key with lines gets two
            // more lines appended at the end of the method.
            if (!string.IsNullOrWhiteSpace(_cAsi))
            {
                Asiento = new Asientos(this._cAsi);
                if (Asiento._Lineas.Count <= 0)
                {
                    lAAnadir_Asiento = true;
                }
            }
            else
            {
                lAAnadir_Asiento = true;
                Asiento = new Asientos();
            }

            Concepto = _MovCaja._Concepto;

            switch (this._MovCaja._Tipo)
            {
                case MovCaja.TipoCobro.CobrosCaja:
                    CuentaCaja = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", _MovCaja._Caja.ToString().Trim(), "COBRO", "TPV"));
                    break;
                case MovCaja.TipoCobro.EntregasAlbaranes:
                    // Delivery entries post the counterpart to the document's customer, so
                    // `_MovCaja._Documento` must be set for these types.
                    CuentaCaja = this._MovCaja._Documento._Cabecera._Cliente;
                    if (string.IsNullOrEmpty(Concepto))
                    {
                        string cLetraAlbaran = this._MovCaja._Documento._Letra.ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(cLetraAlbaran))
                        {
                            cLetraAlbaran += "-";
                        }
                        Concepto = "Entrega a cuenta alb. " + cLetraAlbaran + this._MovCaja._Documento._Numero.ToString().Trim();
                    }
                    break;
                case MovCaja.TipoCobro.CobrosVarios:
                    // Sundry receipts and payments use the movement's bridge accounts as the
                    // counterpart.
                    CuentaCaja = _MovCaja._CuentaPuenteCobro;
                    if (string.IsNullOrEmpty(Concepto))
                    {
                        Concepto = "Cobros Varios " + _MovCaja._Caja.ToString().Trim();
                    }
                    break;
                case MovCaja.TipoCobro.PagosVarios:
                    CuentaCaja = _MovCaja._CuentaPuentePago;
                    if (string.IsNullOrEmpty(Concepto))
                    {
                        Concepto = "Pagos Varios " + _MovCaja._Caja.ToString().Trim();
                    }
                    break;
                case MovCaja.TipoCobro.EntregasPedidos:
                    CuentaCaja = this._MovCaja._Documento._Cabecera._Cliente;
                    if (string.IsNullOrEmpty(Concepto))
                    {
                        string cLetraPedido = this._MovCaja._Documento._Letra.ToString().Trim();
                        if (!string.IsNullOrWhiteSpace(cLetraPedido))
                        {
                            cLetraPedido += "-";
                        }
                        Concepto = "Entrega a cuenta PED. VENTA " + cLetraPedido + this._MovCaja._Documento._Numero.ToString().Trim();
                    }
                    break;
                case MovCaja.TipoCobro.CobrosPrevision:
                    break;
            }

            Cuenta_Completa = _Cuenta;

            if (lAAnadir_Asiento)
            {
                Asiento._Empresa = _MovCaja._Empresa;
                Asiento._Fecha = _MovCaja._Fecha;
                Asiento._Factura = string.Empty;
                Asiento._Proveedor = string.Empty;
                Asiento._Divisa = _Divisa;
                Asiento._Arqueo = _MovCaja._Arqueo;

                // Example with 2% commission, 2 decimals, entrega 100 and change 0: commission is
                // 2.00 and the base is 98.00. `_Cuenta` is debited 98, the commission account is
                // debited 2 and the counterpart is credited 100, so the entry balances.
                decimal BaseImponible = _Cambio > 0 ? _Entrega - _Cambio : _Entrega;
                decimal Comision = 0.0M;
                if (_MovCaja._Tipo != MovCaja.TipoCobro.PagosVarios && _Forma_Cob_Comision > 0 && !string.IsNullOrWhiteSpace(_Forma_Cob_CtaComis))
                {
                    Comision = Math.Round((_Forma_Cob_Comision * BaseImponible) / 100, mn_decimales);
                    BaseImponible = BaseImponible - Comision;
                }

                // Sundry payments swap the sides and negate the amount, so an entrega of -40
                // credits `_Cuenta` with 40 and debits the bridge account with 40. They never
                // carry a commission.
                if (_MovCaja._Tipo == MovCaja.TipoCobro.PagosVarios)
                {
                    Asiento._Add(Cuenta_Completa, Concepto, Asientos.DebeHaber.Haber, _Entrega * -1, 0);
                }
                else
                {
                    Asiento._Add(Cuenta_Completa, Concepto, Asientos.DebeHaber.Debe, BaseImponible, 0);
                }

                if (_MovCaja._Tipo != MovCaja.TipoCobro.PagosVarios && _Forma_Cob_Comision > 0 && !string.IsNullOrWhiteSpace(_Forma_Cob_CtaComis))
                {
                    Asiento._Add(_Forma_Cob_CtaComis, "COMISIONES " + _Forma_Cob_Nombre, Asientos.DebeHaber.Debe, Comision, 0);
                }

                if (_MovCaja._Tipo == MovCaja.TipoCobro.PagosVarios)
                {
                    Asiento._Add(CuentaCaja, Concepto, Asientos.DebeHaber.Debe, _Entrega * -1, 0);
                }
                else
                {
                    Asiento._Add(CuentaCaja, Concepto, Asientos.DebeHaber.Haber, _Cambio > 0 ? _Entrega - _Cambio : _Entrega, 0);
                }
                Asiento._Save();

                // The new key is read from the first line after saving, so the save must have
                // assigned it.
                _cAsi = Asiento._Lineas[0]._Asi.ToString().Trim();
                return _cAsi;
            }

            // When the existing entry already has lines, two lines for the net amount are added
            // with 1 and 2 as the last argument instead of 0. The entry is then saved and the
            // existing key returned.
            Asiento._Factura = string.Empty;
            Asiento._Fecha = _MovCaja._Fecha;
            Asiento._Add(Cuenta_Completa, Concepto, Asientos.DebeHaber.Debe, _Cambio > 0 ? _Entrega - _Cambio : _Entrega, 1);
            Asiento._Add(CuentaCaja, Concepto, Asientos.DebeHaber.Haber, _Cambio > 0 ? _Entrega - _Cambio : _Entrega, 2);
            Asiento._Save();
            return _cAsi;
        }


        #endregion
    }
}
