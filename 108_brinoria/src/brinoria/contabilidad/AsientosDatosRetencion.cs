/*
 * Keeps the withholding data of one journal-entry line and stores it as a row of the Retsopor
 * table (supported withholding) or the Retreper table (passed-on withholding), plus an optional
 * record in mod347i. An instance is tied to an AsientosLinea. It either loads a stored DataRow or
 * derives account, invoice, date, code, percentage and amounts from that line and its entry.
 * Setters cascade from code to percentage to withholding amount, and between company-currency and
 * line-currency amounts. _Save compares a reflection snapshot of the public properties
 * (_dicLineaCopia) with the current values to choose between insert, update or nothing. _Delete
 * removes the rows and resets the object, reloading it from the line unless the line itself is
 * being deleted.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.contabilidad {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;

    using brinoria.db;
    using brinoria.cliente;
    using brinoria.docscompra;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.ewbase;
    using brinoria.functions;

    /// <summary>
    /// Most members read _oAsientoLinea and its _oAsiento directly, so apart from the fallbacks in
    /// _Empresa, _Factura, _Asi and the currency checks, an instance needs a line before use.
    /// </summary>
    public class AsientosDatosRetencion : IAsientosDatosRetencion {
        //  Gets & Sets
        private ewCampo _ewCampoCuenta = new ewCampo();

        /// <summary>
        /// Always holds a date with no time part, because the _Fecha setter keeps only value.Date.
        /// </summary>
        private DateTime _dFecha = DateTime.Today;

        /// <summary>
        /// _nBase is in the company currency and _nBaseDiv in the line's currency; the setters keep
        /// the two in step when conversion is on.
        /// </summary>
        private decimal _nBase = 0;
        private decimal _nBaseDiv = 0;
        /// <summary>
        /// Old and new retention code, so that the percentage is looked up again only when the code
        /// really changes.
        /// </summary>
        private ewCampo _ewCampoCodigoRetencion = new ewCampo();
        private decimal _nPorcenRetencion = 0;
        private decimal _nRetencion = 0;
        private decimal _nRetencionDiv = 0;
        private int _nLiquidacion = 0;
        private int _nModoRetencion = 0;
        private int _nEjercicioLiquidacion = 0;
        private string _cClave = String.Empty;
        private string _cSubclave = String.Empty;
        private string _cReferencia = String.Empty;
        /// <summary>
        /// Set by InsertUpdateLinea on each save and read by _Save to choose the INSERT or UPDATE
        /// script, or to skip writing.
        /// </summary>
        private eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
        /// <summary>
        /// Read once, when the object is built; the _Retencion setter rounds to this many decimals.
        /// </summary>
        private int _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        private int _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

        private AsientosLinea _oAsientoLinea = null;
        /// <summary>
        /// Snapshot of the public "_" properties as last saved or copied. Null means this
        /// withholding was never saved, so the next _Save inserts.
        /// </summary>
        private Dictionary<string, object> _dicLineaCopia = null;
        /// <summary>
        /// Set by InsertUpdateLinea when the line already exists in the database, and consumed
        /// (then reset) by InsertRetencion to add an existence guard to the insert.
        /// </summary>
        private bool lValidarExisteLineaAsiento = false;

        /// <summary>
        /// The parameterless form only makes sure the global currency exists. No line is attached,
        /// so the line-dependent members cannot be used until one is set through _Clonar.
        /// </summary>
        public AsientosDatosRetencion() {
            //  Initialization Of Rentiation
            InicializarAsientosDatosRetencion();
        }

        public AsientosDatosRetencion(AsientosLinea toAsientoLinea, DataRow tdrRet = null, bool tlClonar = false) {
            //  Initialization Of Rentiation
            InicializarAsientosDatosRetencion();
            // The line is linked before the clone check so that _Clonar can keep it, since _Clonar
            // only borrows the source's line when this one is null.
            _oAsientoLinea = toAsientoLinea;
            // When cloning, nothing is loaded; the caller is expected to fill the fields through
            // _Clonar.
            if (tlClonar) {
                return;
            }
            // A stored row takes priority. Without one, the values are derived from the line and
            // its entry.
            if (tdrRet != null) {
                Load(tdrRet);
            } else {
                //  CARGA LOS DATOS DE LA RETENCIÓN
                CargarDatosRetencion();
            }
        }

        /// <summary>
        /// Only the two withholding line types pass through. Any other type, or no line, yields
        /// Defecto, which makes _Save, _Delete and CargarDatosRetencion return early.
        /// </summary>
        public eTipoCuenta _eTipoRet { //  No Set
            get {
                if (_oAsientoLinea != null && (_oAsientoLinea._TipoLinea == eTipoCuenta.RetencionSoportada || _oAsientoLinea._TipoLinea == eTipoCuenta.RetencionRepercutida)) {
                    return _oAsientoLinea._TipoLinea;
                }
                return eTipoCuenta.Defecto;
            }
        }

        public string _Empresa { //  No Set
            get {
                if (_oAsientoLinea != null) {
                    return _oAsientoLinea._Empresa;
                } else {
                    // Without a line, the company comes from the global variable wc_empresa.
                    return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }
            }
        }

        /// <summary>
        /// This getter has side effects: it normalizes null to "" and may run a pattern that fills
        /// the account. Every read can trigger it, including the reflection snapshot taken in
        /// DiccionarioLinea.
        /// </summary>
        public string _Cuenta {
            get {
                //  Para asientos de entrada por Nominas cuando se situan en la cuenta Retenciones y no han informado el campo en el pase a CA.
                if (_ewCampoCuenta._NewVal == null) {
                    _ewCampoCuenta._NewVal = "";
                }
                // For manually entered lines with no account yet, the default withholding pattern
                // of the entry runs before the value is read. It uses the passed-on or supported
                // action depending on _eTipoRet.
                if (_oAsientoLinea._lEsTipoEntradaAsientos && String.IsNullOrWhiteSpace(Convert.ToString(_ewCampoCuenta._NewVal))) {
                    //  Cargamos la cuenta por defecto de la retención.
                    _oAsientoLinea._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronFacturaRetencion, _oAsientoLinea._oAsiento, _oAsientoLinea,
                          (_eTipoRet == eTipoCuenta.RetencionRepercutida ? eAccionAsientos.RetencionRepercutida : eAccionAsientos.RetencionSoportada));
                }
                return Convert.ToString(_ewCampoCuenta._NewVal);
            }
            // The previous value is copied to _OldVal before the new one is set, so _Changed()
            // compares against the value just replaced.
            set {
                //  Es necesario tener el campo informado sino da error porque es nulo, por eso asignamos OldVal = string.Empty.
                if (_ewCampoCuenta._NewVal == null) {
                    _ewCampoCuenta._NewVal = string.Empty;
                }
                _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal;
                _ewCampoCuenta._NewVal = value;
                // The line event fires on every assignment, before the change test, so listeners
                // see even unchanged values.
                _oAsientoLinea?._DisparaEventLin(CamposAsientosLinea.RetencionCuenta, _oAsientoLinea, _ewCampoCuenta);
                if (_ewCampoCuenta._Changed()) {
                    // A worker account clears the line's invoice and becomes the line's supplier.
                    // The withholding mode, type and a forced cadastral-reference lookup are then
                    // refreshed, in that order.
                    if (CONTABILIDAD._EsTrabajador(value)) {
                        _oAsientoLinea._Factura = "";
                        _oAsientoLinea._Proveedor = value;
                    }
                    //  CONSULTAR MODO RETENCIÓN (SI ES CLIENTE O AUTOMONO)
                    ModoRetencionCuenta();
                    //  CONSULTAR TIPO DE RETENCIÓN
                    ConsultarTipoRetencion();
                    //  CONSULTAR SI TIENE RERERENCIA CATASTRAL
                    RevisarReferenciaCatastral(value, true);
                }
            }
        }

        public DateTime _Fecha {
            get { return _dFecha; }
            set {
                // Raises the entry's invoice-date-changed flag only for manually entered lines and
                // only when the day differs. For example, assigning the same day at 10:30 leaves
                // the flag untouched.
                if (_oAsientoLinea != null && _oAsientoLinea._oAsiento != null && _oAsientoLinea._lEsTipoEntradaAsientos && (_dFecha != value.Date)) {
                    _oAsientoLinea._oAsiento._lFechaFacturaChanged = true;
                }
                _dFecha = value.Date;
            }
        }

        /// <summary>
        /// Read-only view of the line's invoice. It is empty without a line, which makes _Save skip
        /// writing.
        /// </summary>
        public string _Factura {
            get {
                if (_oAsientoLinea != null) {
                    return _oAsientoLinea._Factura;
                } else {
                    return "";
                }
            }
        }

        public decimal _Base {
            get { return _nBase; }

            set {
                // The change test runs before the field is overwritten. _nBaseDiv is derived only
                // on a real change with conversion enabled; the withholding amount is not
                // recomputed here.
                bool llCambioValor = _nBase != value;
                _nBase = value;
                if (llCambioValor && _llConversion) {
                    // The same currency, or no currency on the line, copies the amount as is.
                    // Otherwise it converts from the company currency to the line currency at the
                    // line's rate. This writes the field, not _BaseDiv, so the reverse conversion
                    // does not run again.
                    if (_oAsientoLinea == null || string.IsNullOrWhiteSpace(_oAsientoLinea._Divisa) || _oAsientoLinea._Divisa == EW_GLOBAL._Moneda._Codigo) {
                        _nBaseDiv = value;
                    } else {
                        _nBaseDiv = Divisa._Convertir_Importe_Moneda(value, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Divisa, _oAsientoLinea._Cambio);
                    }
                }
            }
        }

        public decimal _BaseDiv {
            get {
                return _nBaseDiv;
            }
            set {
                // On a change, the company-currency base is derived back from the foreign amount
                // by CalcularImporteBase. That method writes _nBase directly, so the two setters
                // do not call each other in a loop.
                bool llCambioValor = _nBaseDiv != value;
                _nBaseDiv = value;
                if (llCambioValor) {
                    CalcularImporteBase(value);
                }
            }
        }

        public string _CodigoRetencion {
            get {
                // A null code is normalized to "" so callers never receive null.
                if (_ewCampoCodigoRetencion._NewVal == null) {
                    _ewCampoCodigoRetencion._NewVal = "";
                }
                return Convert.ToString(_ewCampoCodigoRetencion._NewVal);
            }
            set {
                // Setting the same code again leaves the percentage, and so the withholding
                // amount, untouched.
                _ewCampoCodigoRetencion._OldVal = _ewCampoCodigoRetencion._NewVal;
                _ewCampoCodigoRetencion._NewVal = value;
                if (_ewCampoCodigoRetencion._Changed()) {
                    if (!String.IsNullOrWhiteSpace(value)) {
                        // Reads the RETENCION percentage of the code from TIPO_RET and assigns it
                        // through the _PorcenRetencion setter, which then recomputes _Retencion.
                        // An empty code resets the percentage to zero.
                        _PorcenRetencion = Convert.ToDecimal(DB.SQLValor("TIPO_RET", "CODIGO", Convert.ToString(value), "RETENCION", "GESTION"));
                    } else {
                        _PorcenRetencion = decimal.Zero;
                    }
                }
            }
        }

        public decimal _PorcenRetencion {
            get { return _nPorcenRetencion; }
            set {
                bool llCambioValor = _nPorcenRetencion != value;
                _nPorcenRetencion = value;
                if (llCambioValor) {
                    // Only a changed percentage recomputes the amount from the current base. For
                    // example, base 1000 at 15 gives _Retencion 150. Changing the base alone does
                    // not update the amount.
                    _Retencion = _Base * value / 100;
                }
            }
        }

        public decimal _Retencion {
            get { return _nRetencion; }
            set {
                // The change is tested after rounding to _nDecimales. For example, with 2
                // decimals, 150.004 becomes 150.00 and counts as no change against 150.
                decimal dlValor = FUNCTIONS._Round(value, _nDecimales);
                bool llCambioValor = _nRetencion != dlValor;
                _nRetencion = dlValor;
                // Mirrors the base logic: the foreign amount is copied or converted from the
                // company currency only on a real change with conversion on.
                if (llCambioValor && _llConversion) {
                    if (_oAsientoLinea == null || string.IsNullOrWhiteSpace(_oAsientoLinea._Divisa) || _oAsientoLinea._Divisa == EW_GLOBAL._Moneda._Codigo) {
                        _nRetencionDiv = _nRetencion;
                    } else {
                        _nRetencionDiv = Divisa._Convertir_Importe_Moneda(_nRetencion, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Divisa, _oAsientoLinea._Cambio);
                    }
                }
            }
        }

        public decimal _RetencionDiv {
            get {
                return _nRetencionDiv;
            }
            set {
                bool llCambioValor = _nRetencionDiv != value;
                _nRetencionDiv = value;
                if (llCambioValor) {
                    // The reverse conversion into _nRetencion goes through
                    // CalcularImporteRetencion without rounding, unlike the _Retencion setter.
                    CalcularImporteRetencion(value);
                }
            }
        }

        public string _Asi { //  No Set
            get {
                if (_oAsientoLinea != null) {
                    return _oAsientoLinea._Asi;
                } else {
                    return "";
                }
            }
        }

        public int _Liquidacion {
            get { return _nLiquidacion; }
            set { _nLiquidacion = value; }
        }

        public int _ModoRetencion {
            get { return _nModoRetencion; }
            set { _nModoRetencion = value; }
        }

        public int _EjerLiq {
            get { return _nEjercicioLiquidacion; }
            set { _nEjercicioLiquidacion = value; }
        }

        public string _Clave {
            get { return _cClave; }
            set { _cClave = value; }
        }

        public string _Subclave {
            get { return _cSubclave; }
            set { _cSubclave = value; }
        }

        public string _Referencia {
            get { return _cReferencia; }
            set { _cReferencia = value; }
        }

        /// <summary>
        /// Filled only by Load from the guid_id column and cleared by DescargarDatos, so objects
        /// built from a line or a clone keep it empty.
        /// </summary>
        private string _cGuid_Id = "";

        public string _Guid_Id { //  No Set
            get {
                return _cGuid_Id;
            }
        }

        private TipoRetencion lotipoRetencion = null;
        /// <summary>
        /// Lazily created, then reloaded whenever the current retention code differs from the
        /// cached type's code. Reading it may therefore hit the database, and DiccionarioLinea
        /// reads it on every snapshot.
        /// </summary>
        public TipoRetencion _oTipoRetencion {
            get {
                if (lotipoRetencion == null) {
                    lotipoRetencion = new TipoRetencion();
                }
                // A value assigned through the setter is kept only while its code matches the
                // current retention code; otherwise the next read reloads it.
                if ((_ewCampoCodigoRetencion._NewVal != null) && (lotipoRetencion._Codigo != Convert.ToString(_ewCampoCodigoRetencion._NewVal))) {
                    lotipoRetencion._New();
                    lotipoRetencion._Codigo = Convert.ToString(_ewCampoCodigoRetencion._NewVal);
                    lotipoRetencion._Load();
                }
                return lotipoRetencion;
            }
            set {
                lotipoRetencion = value;
            }
        }

        /// <summary>
        /// Empty when there is no line, entry or invoice guid. The value goes to the invoiceid
        /// column on insert and update.
        /// </summary>
        public string _GuidFactura {
            get {
                return _oAsientoLinea?._oAsiento?._GuidFactura ?? string.Empty;
            }
        }
        //  / Gets & Sets
        //  Métodos Públicos
        public bool _Save() {
            /*
            * 
            * _oAsientoLinea._SaveIVAoRetencion(); revisa si están informado bien los campos iva, retencion y cuenta
            *
            * _oAsientoLinea._ValidarNumeroAsiento: CA revisa el _Numero copia de la clase este _Numero es el número de asiento de cada línea
            * para así decidir si debe coger del documento o de DB un nuevo número de asiento.
            * 
            * */
            if (_oAsientoLinea != null && !_oAsientoLinea._ValidarNumeroAsiento()) {
                // A false from entry-number validation stops the save with false. In the next
                // branch, when the line's VAT/withholding check fails, the method returns true
                // with nothing written.
                return false;
            } else if (_oAsientoLinea != null && !_oAsientoLinea._SaveIVAoRetencion()) {
                return true;
            }
            // Payroll lines with an account but no invoice get an invoice number built from
            // company and account before the guard below, so they are not skipped for lack of an
            // invoice.
            if (!String.IsNullOrWhiteSpace(_Cuenta) && String.IsNullOrWhiteSpace(_Factura) && _oAsientoLinea._EsSueldosSalarios) {
                _oAsientoLinea._Factura = _oAsientoLinea._LineaAsientos._NumeroFacturaNomina(_oAsientoLinea._Empresa, _Cuenta);
            }
            // Non-withholding lines, or lines still missing invoice or account, count as a
            // successful save with nothing written.
            if ((_eTipoRet != eTipoCuenta.RetencionSoportada && _eTipoRet != eTipoCuenta.RetencionRepercutida) || String.IsNullOrWhiteSpace(_Factura) || String.IsNullOrWhiteSpace(_Cuenta)) {
                return true;
            }
            bool llRetorno = true;
            bool llInsert = false;
            string lcScript = String.Empty;
            // InsertUpdateLinea replaces _dicLineaCopia unconditionally, so the previous snapshot
            // is kept here and restored on failure. Without it, a failed save would look already
            // saved and the next attempt would find Nothing to do.
            Dictionary<string, object> ldicLineaCopiaPrevia = _dicLineaCopia;
            InsertUpdateLinea();
            if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing) {
                if (!ValidacionesLineaRetencion()) {
                    _dicLineaCopia = ldicLineaCopiaPrevia;
                    // The validation leaves its reason in the entry's _Mensaje_Error, and that
                    // message is written to the analysis log.
                    DB.Escribir_En_Log_Analisis(_oAsientoLinea._oAsiento._Mensaje_Error);
                    return false;
                }
                // The line is marked as withholding and the entry type is recomputed before the
                // scripts run, so the entry-type tests further down see this line.
                _oAsientoLinea._llEsRetencion = true;
                _oAsientoLinea._oAsiento._Tipo_Asiento();
                if (_eInsertUpdate == eTipoActualizacionAsiento.Insert) {
                    lcScript = InsertRetencion();
                    llInsert = true;
                } else {
                    lcScript = UpdateRetencion();
                }
                llRetorno = DB.SQLExec(lcScript);
                if (!llRetorno) {
                    _dicLineaCopia = ldicLineaCopiaPrevia;
                }
                // A failed insert also clears the withholding mark set above; a failed update
                // keeps it.
                if (!llRetorno & llInsert) {
                    _oAsientoLinea._llEsRetencion = false;
                }
                if (llRetorno) {
                    // tnAfectados stays zero for inserts. An update first tries to update the
                    // existing mod347i row, and the count of rows changed decides the insert or
                    // delete below.
                    int tnAfectados = 0;
                    if (_eInsertUpdate == eTipoActualizacionAsiento.Update) {
                        lcScript = "UPDATE " + DB.SQLDatabase("gestion", "mod347i") +
                        "  SET codigo = " + DB.SQLString(_Referencia) +
                        ",  numfra = " + DB.SQLString(_Factura) +
                        ",  cuenta = " + DB.SQLString(_Cuenta) +
                        ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                        " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                        " AND ASIRET = " + DB.SQLString(_Asi);
                        llRetorno = DB.SQLExec(lcScript, out tnAfectados);
                    }
                    // REGISTRO DE LOS DATOS DE RETENCIÓN EN 347
                    if (!String.IsNullOrWhiteSpace(_Referencia)) {
                        // The mod347i row is inserted only when nothing was updated. For example,
                        // an update that matched 1 row skips the insert, while an insert always
                        // adds the row when a reference exists.
                        if (llRetorno && tnAfectados == 0) {
                            // The usuario value joins the application user and the machine name
                            // (both trimmed and upper-cased) with the OS user name (trimmed only),
                            // separated by "#".
                            string usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + Environment.MachineName.Trim().ToUpper() + "#" + Environment.UserName.Trim();
                            lcScript = "Insert Into " + DB.SQLDatabase("gestion", "mod347i") + "(usuario, empresa, numfra, asi, codigo, linea, cuenta, tipo, retencion, asiret) " +
                                "Values(" + DB.SQLString(usuario) + ", " + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Factura) + ", " + DB.SQLString(_Asi) + ", " + DB.SQLString(_Referencia) +
                                ", " + DB.SQLString(1) + ", " + DB.SQLString(_Cuenta) + ", " + DB.SQLString("S") + ", " + DB.SQLString(1) + ", " + DB.SQLString(_Asi) + ")";
                            llRetorno = DB.SQLExec(lcScript);
                        }
                    } else if (tnAfectados != 0) { //  LA REFERENCIA ESTÁ EN BLANCO, SIGNIFICA QUE SI HABÍA UN REGISTRO ANTERIOR SE DEBE BORRAR
                        // A blank reference, after an update that touched a mod347i row, deletes
                        // that row. In insert mode the count is zero, so nothing is deleted.
                        lcScript = "DELETE " + DB.SQLDatabase("gestion", "mod347i") +
                        "  WHERE EMPRESA = " + DB.SQLString(_Empresa) + " AND ASIRET = " + DB.SQLString(_Asi);
                        llRetorno = DB.SQLExec(lcScript);
                    }
                    //  guardar el id de proveedor en la linea de iva o base imponible de un asiento de factura de compra.
                    if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra) {
                        // Only purchase-invoice entries take the withholding account as the line's
                        // supplier. The invoice is always written back, and the entry's
                        // customer/supplier review runs in every case.
                        _oAsientoLinea._Proveedor = _Cuenta;
                    }
                    _oAsientoLinea._Factura = _Factura;
                    _oAsientoLinea._oAsiento._RevisionClienteProveedor(_Cuenta, _oAsientoLinea._Factura, _oAsientoLinea._Linea);

                    // GUARDAR LA FECHA SI ES COMPRA REPERCUTIDA O VENTA SOPORTADA RELACIONADA CON FACTURA
                    if (((_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta && _eTipoRet == eTipoCuenta.RetencionSoportada) ||
                         (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _eTipoRet == eTipoCuenta.RetencionRepercutida))) {
                        // The invoice date is recorded only for a sale entry with supported
                        // withholding or a purchase entry with passed-on withholding.
                        _oAsientoLinea._oAsiento._RevisionFechaFactura(_Fecha, _Factura, false, _oAsientoLinea._Linea);
                    }
                    // For manually entered lines, the patterns are validated and the counterpart
                    // assigned only on insert. The payroll modification pattern runs on every
                    // successful write.
                    if (_oAsientoLinea._lEsTipoEntradaAsientos) {
                        if (_eInsertUpdate == eTipoActualizacionAsiento.Insert) {
                            _oAsientoLinea._oAsiento._oPatrones._Validar(_oAsientoLinea._oAsiento, _oAsientoLinea, (_eTipoRet == eTipoCuenta.RetencionRepercutida ? eAccionAsientos.RetencionRepercutida : eAccionAsientos.RetencionSoportada));
                            _oAsientoLinea._AsignarContrapartidaAsientoManual();
                        }
                        _oAsientoLinea._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronSueldosSalariosModificacion, _oAsientoLinea._oAsiento, _oAsientoLinea, eAccionAsientos.Nada, 0.0m, 0.0m);
                    }
                }
            }
            // The result is that of the last statement run. A failed mod347i statement therefore
            // returns false even though the withholding row was already written.
            return llRetorno;
        }

        public void _Clonar(IAsientosDatosRetencion toIRetencion) {
            // Keeps its own line when it has one and otherwise borrows the source's. The casts
            // require the source to be an AsientosDatosRetencion.
            _oAsientoLinea = _oAsientoLinea ?? ((AsientosDatosRetencion)toIRetencion)._oAsientoLinea;
            // Backing fields are copied directly and old equals new, so no setter cascade, event
            // or lookup runs. _cGuid_Id and the snapshot are not copied, so the clone's first save
            // is an insert.
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = toIRetencion._Cuenta;
            _dFecha = toIRetencion._Fecha;
            _nBase = toIRetencion._Base;
            _ewCampoCodigoRetencion._OldVal = _ewCampoCodigoRetencion._NewVal = toIRetencion._CodigoRetencion;
            _nPorcenRetencion = toIRetencion._PorcenRetencion;
            _nRetencion = toIRetencion._Retencion;
            _nLiquidacion = toIRetencion._Liquidacion;
            _nModoRetencion = toIRetencion._ModoRetencion;
            _nEjercicioLiquidacion = toIRetencion._EjerLiq;
            _cClave = toIRetencion._Clave;
            _cSubclave = toIRetencion._Subclave;
            _cReferencia = toIRetencion._Referencia;
            // The foreign amounts are copied last and as stored, so they are not recomputed from
            // the base and the withholding amount.
            _nBaseDiv = toIRetencion._BaseDiv;
            _nRetencionDiv = toIRetencion._RetencionDiv;
            // The invoice-date-changed flag is carried over between entries only when both sides
            // have an entry.
            if (((AsientosDatosRetencion)toIRetencion)._oAsientoLinea != null && ((AsientosDatosRetencion)toIRetencion)._oAsientoLinea._oAsiento != null && _oAsientoLinea._oAsiento != null) {
                _oAsientoLinea._oAsiento._lFechaFacturaChanged = ((AsientosDatosRetencion)toIRetencion)._oAsientoLinea._oAsiento._lFechaFacturaChanged;
            }
        }

        public bool _Delete(bool tlBorrarLinea, bool tlDesdeBorrarAsiento = false) {
            // Read-only entries block the delete unless it comes from deleting the whole entry.
            // The message is left on the entry for the caller.
            if (!tlDesdeBorrarAsiento && _oAsientoLinea._oAsiento._Solo_Lectura) {
                _oAsientoLinea._oAsiento._Mensaje_Error = "El asiento es de solo lectura.";
                return false;
            }
            // Lines that are not withholding lines succeed without touching the database.
            if (_eTipoRet != eTipoCuenta.RetencionRepercutida && _eTipoRet != eTipoCuenta.RetencionSoportada) {
                return true;
            }
            // When only the data is being cleared (not the line), the delete is refused if this is
            // the invoice's last VAT record and the purchase or sale invoice exists.
            if (!tlBorrarLinea && _oAsientoLinea._oAsiento._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura) && _oAsientoLinea._oAsiento.ExisteFacturaCompraVenta(true, tlBorrarLinea, _Factura, _Cuenta)) {
                return false;
            }
            string tcBaseDatos = string.Empty, lcScript = string.Empty;
            if (_eTipoRet == eTipoCuenta.RetencionRepercutida) {
                tcBaseDatos = "Retreper";
                // Only passed-on withholding also deletes the mod347i row. That statement starts
                // with "; " so it is appended to the main DELETE and both run as one batch.
                lcScript = "; DELETE " + DB.SQLDatabase("gestion", "mod347i") +
                "  WHERE EMPRESA = " + DB.SQLString(_Empresa) + " AND ASIRET = " + DB.SQLString(_Asi);
            } else {
                tcBaseDatos = "Retsopor";
            }
            // Rows are located by company and entry number, the same key UpdateRetencion uses.
            lcScript = "Delete from " + DB.SQLDatabase("GESTION", tcBaseDatos) +
                          " Where empresa   = " + DB.SQLString(_Empresa) +
                           "  and asi    = " + DB.SQLString(_Asi) + lcScript;
            if (!DB.SQLExec(lcScript)) {
                return false;
            }
            // Supported withholding maps to a purchase invoice and passed-on withholding to a sale
            // invoice when the entry's invoice count is reduced.
            eTipoAsiento leTipoAsiento = _eTipoRet == eTipoCuenta.RetencionSoportada ? eTipoAsiento.AsientoFacturaCompra : eTipoAsiento.AsientoFacturaVenta;
            _oAsientoLinea._oAsiento._RestarNumeroFactura(leTipoAsiento, _oAsientoLinea);
            _oAsientoLinea._llEsRetencion = false;
            _oAsientoLinea._TipoCuentaLinea();
            // Clears all values and the snapshot, then reloads from the line unless the line
            // itself is being deleted.
            DescargarDatos(tlBorrarLinea);
            return true;
        }

        public bool _Delete(bool tlBorrarLinea = false) {
            // Forwards with tlDesdeBorrarAsiento false, so the read-only check always applies
            // here.
            return _Delete(tlBorrarLinea, false);
        }

        public decimal _PorcentajeRetencion() {
            // Unlike the _CodigoRetencion setter, this only reads the TIPO_RET percentage and
            // changes no state. An empty code gives zero without a query.
            if (string.IsNullOrWhiteSpace(_CodigoRetencion)) {
                return decimal.Zero;
            }

            return Convert.ToDecimal(DB.SQLValor("TIPO_RET", "CODIGO", Convert.ToString(_CodigoRetencion), "RETENCION", "GESTION"));
        }

        [ExcludeFromCodeCoverage]
        public void _ObtenerClaves190(out string tcClave, out string tcSubClave) {
            // Defaults stay in place when no mapping below matches, including when MODVARIO has no
            // row for the contribution group.
            tcClave = "G";
            tcSubClave = "01";
            int lnAnyo = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            DateTime ldRetencion = new DateTime(2015, 7, 11);//Fecha de cambio en las cláusulas 347/190
            // The code's contribution group (G_CONTRI) is looked up first. It is then matched
            // against MODVARIO rows for this company and model 190 to get a lower-cased, trimmed
            // type name.
            string lcRetencion = Convert.ToString(DB.SQLValor("TIPO_RET", "CODIGO", _CodigoRetencion, "G_CONTRI", "GESTION")).Trim();
            string lcModelosVario = Convert.ToString(DB.SQLValor("MODVARIO", new string[] { "EMPRESA", "MODELO", "VALOR" }, new object[] { _Empresa, "190", lcRetencion }, "TIPO", "GESTION")).ToLower().Trim();
            if (!String.IsNullOrWhiteSpace(lcModelosVario)) {
                // Each group of type names sets a fixed key and subkey. For the first group, the
                // subkey depends on the fiscal year read from wc_any.
                if (lcModelosVario == "trabadi" || lcModelosVario == "trabaes" || lcModelosVario == "trabailtdi" || lcModelosVario == "trabailtes") {
                    tcClave = "A"; // RENDIMIENTOS DEL TRABAJO
                    tcSubClave = (lnAnyo >= 2016 ? "00" : "01");
                } else if (lcModelosVario == "partidi" || lcModelosVario == "parties") {
                    tcClave = "K"; // RENDIMIENTOS DE ACTIVIDADES PROFESIONALES
                    tcSubClave = "01";
                } else if (lcModelosVario == "forestdi" || lcModelosVario == "forestes" || lcModelosVario == "concudi" || lcModelosVario == "concues") {
                    tcClave = "K"; // RENDIMIENTOS DE ACTIVIDADES PROFESIONALES
                    tcSubClave = "03";
                } else if (lcModelosVario == "derechos") {
                    tcClave = "J"; // RENDIMIENTOS DE PROPIEDAD INTELECTUAL
                    tcSubClave = "00";
                }
                // FUEREZAS NOTAS ACLARATORIAS
                if (lnAnyo >= 2014 && _nBase != decimal.Zero) {
                    // The 347/190 rules switch on the retention date against the fixed cut-off and
                    // on the rate recovered from the stored amounts. With base 1000 and retention
                    // 150, 150*100/1000 = 15, so subsclave "04" is returned. The first match
                    // returns at once, and a zero _nBase skips these rules.
                    if (tcClave == "G" && _dFecha <= ldRetencion && Math.Truncate(_nRetencion * 100 / _nBase) == 15) {
                        tcSubClave = "04"; // SOLO RESIDENTE
                        return;
                    } else if (tcClave == "G" && _dFecha <= ldRetencion && Math.Truncate(_nRetencion * 100 / _nBase * 10) == 75) {
                        // Here the truncated value is ten times the rate. For example, base 1000
                        // and retention 75 give 7.5, times 10 is 75, so subkey "04".
                        tcSubClave = "04"; // SOLO RESIDENTE
                        return;
                    } else if (tcClave == "G" && _dFecha <= ldRetencion && Math.Truncate(_nRetencion * 100 / _nBase) == 9) {
                        // Base 1000 with retention 90 gives a rate of 9, so subkey "03" for dates
                        // up to the cut-off.
                        tcSubClave = "03"; // SOLO RESIDENTE
                        return;
                    } else if (tcClave == "G" && _dFecha <= ldRetencion && Math.Truncate(_nRetencion * 100 / _nBase * 10) == 45) {
                        // A rate of 4.5 (retention 45 on base 1000) gives 45 after the times-ten
                        // step, so subkey "03".
                        tcSubClave = "03"; // SOLO RESIDENTE
                        return;
                    } else if (tcClave == "G" && _dFecha > ldRetencion && Math.Truncate(_nRetencion * 100 / _nBase * 10) >= 70 && Math.Truncate(_nRetencion * 100 / _nBase * 10) <= 74) {
                        // After the cut-off date, rates from 7.0 to 7.4 map to "03". For example,
                        // retention 72 on base 1000 gives 72.
                        tcSubClave = "03"; // SOLO RESIDENTE
                        return;
                    } else if (tcClave == "G" && _dFecha > ldRetencion && Math.Truncate(_nRetencion * 100 / _nBase * 10) == 35) {
                        // A rate of 3.5 after the cut-off (retention 35 on base 1000) also gives
                        // "03". This is the last branch, so no return is needed.
                        tcSubClave = "03";
                    }
                }
            }
        }
        //  / Métodos Públicos

        //  Métodos Privados

        #region inicializar campos

        private void InicializarAsientosDatosRetencion() {
            // Every currency comparison reads EW_GLOBAL._Moneda._Codigo, so the global currency is
            // created from wc_moneda if it is missing before any setter can run.
            if (brinoria.@global.EW_GLOBAL._Moneda == null) {
                brinoria.@global.EW_GLOBAL._Moneda = new Divisa();
                brinoria.@global.EW_GLOBAL._Moneda._Codigo = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
            }
        }
        #endregion inicializar campos

        #region  CalcularImporteBase / CalcularImporteRetencion - Revisión 3.0
        private void CalcularImporteBase(decimal tnBase) {
            // With conversion off, the company-currency base keeps its old value when the foreign
            // amount changes.
            if (!_llConversion) {
                return;
            }
            // This is the reverse of the _Base setter: it converts from the line currency to the
            // company currency and writes the field directly, so _BaseDiv is not touched again.
            if (_oAsientoLinea == null || string.IsNullOrWhiteSpace(_oAsientoLinea._Divisa) || _oAsientoLinea._Divisa == EW_GLOBAL._Moneda._Codigo) {
                _nBase = tnBase;
            } else {
                _nBase = Divisa._Convertir_Importe_Moneda(tnBase, _oAsientoLinea._Divisa, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Cambio);
            }
        }

        private void CalcularImporteRetencion(decimal tnRetencion) {
            // Same gate as the base. With conversion off, only the foreign withholding amount
            // changes.
            if (!_llConversion) {
                return;
            }
            // An empty line currency goes to the conversion branch here, whereas the base version
            // treats it as the company currency.
            if (_oAsientoLinea == null || _oAsientoLinea._Divisa == EW_GLOBAL._Moneda._Codigo) {
                _nRetencion = tnRetencion;
            } else {
                _nRetencion = Divisa._Convertir_Importe_Moneda(tnRetencion, _oAsientoLinea._Divisa, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Cambio);
            }
        }
        #endregion #region  CalcularImporteBase / CalcularImporteRetencion - Revisión 3.0

        #region  Métodos históricos LOAD / INSERT / UPDATE

        private void Load(DataRow tdrRetencion) {
            // Stored values go straight into the fields, so no recalculation, lookup or event
            // runs. Old equals new, so no change is pending. The text columns are trimmed.
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = Convert.ToString(tdrRetencion["cuenta"]);
            _dFecha = Convert.ToDateTime(tdrRetencion["fecha"]);
            _nBase = Convert.ToDecimal(tdrRetencion["base"]);
            _ewCampoCodigoRetencion._OldVal = _ewCampoCodigoRetencion._NewVal = Convert.ToString(tdrRetencion["codigo_ret"]);
            _nPorcenRetencion = Convert.ToDecimal(tdrRetencion["tipo_ret"]);
            _nRetencion = Convert.ToDecimal(tdrRetencion["retencio"]);
            _nLiquidacion = Convert.ToInt32(tdrRetencion["liquidacio"]);
            _nModoRetencion = Convert.ToInt32(tdrRetencion["modo_ret"]);
            _nEjercicioLiquidacion = Convert.ToInt32(tdrRetencion["ejer_liq"]);
            _cClave = Convert.ToString(tdrRetencion["clave"]).Trim();
            _cSubclave = Convert.ToString(tdrRetencion["subclave"]).Trim();
            _cReferencia = Convert.ToString(tdrRetencion["referencia"]).Trim();
            _nRetencionDiv = Convert.ToDecimal(tdrRetencion["retdiv"]);
            _nBaseDiv = Convert.ToDecimal(tdrRetencion["basediv"]);
            // The only place that sets the guid.
            _cGuid_Id = Convert.ToString(tdrRetencion["guid_id"]).Trim();
        }

        private Dictionary<string, object> DiccionarioLinea() {
            // The snapshot covers every public instance property whose name starts with "_",
            // except _eTipoRet. It includes line-derived ones such as _Factura, _Asi and
            // _GuidFactura, so a change on the line also counts as a change here.
            List<string> lstName = new List<string>() { "_eTipoRet" };
            Func<PropertyInfo, bool> getProperties = (prop => !string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name));
            Func<PropertyInfo, string> keySelector = (prop => prop.Name);
            // Each property is read through its getter. This can run the account pattern in
            // _Cuenta and reload _oTipoRetencion from the database.
            Func<PropertyInfo, object> valueSelector = (prop => prop.GetValue(this));
            Dictionary<string, object> diccionario = GetType()
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(getProperties)
                .ToDictionary(keySelector: keySelector, elementSelector: valueSelector);
            return diccionario;
        }

        /// <summary>
        /// Without a snapshot the row is new: the mode is Insert, and the line's existence in the
        /// database is remembered for InsertRetencion's guard.
        /// </summary>
        private void InsertUpdateLinea() {
            var dicLinea = DiccionarioLinea();
            if (_dicLineaCopia != null) {
                // Both dictionaries are ordered by key so that the comparison does not depend on
                // property order. For example, only _Base going from 1000 to 1200 makes the pairs
                // differ, which gives Update.
                bool iguales = _dicLineaCopia.OrderBy(k => k.Key)
                    .SequenceEqual(dicLinea.OrderBy(k => k.Key));
                if (iguales == false) {
                    _eInsertUpdate = eTipoActualizacionAsiento.Update;
                } else {
                    _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
                }
            } else {
                lValidarExisteLineaAsiento = _oAsientoLinea._ExisteLineaAsientoBD();
                _eInsertUpdate = eTipoActualizacionAsiento.Insert;
            }
            // The new snapshot replaces the old one even before the write succeeds, which is why
            // _Save keeps and restores the previous one.
            _dicLineaCopia = null;
            _dicLineaCopia = dicLinea;
        }

        private string InsertRetencion() {
            string tcBaseDatos = string.Empty, tcCampos = string.Empty;
            // Retreper rows also store clave and subclave. tcCampos closes the column list with or
            // without them, and the values list is closed the same way below.
            if (_eTipoRet == eTipoCuenta.RetencionRepercutida) {
                tcBaseDatos = "Retreper";
                tcCampos = ",clave,subclave) ";
            } else {
                tcBaseDatos = "Retsopor";
                tcCampos = ")";
            }
            string scriptQueryExtra = string.Empty;
            // When the line already existed and the entry is balanced, the INSERT is prefixed with
            // IF EXISTS on ASIENTOS for this company and entry. The row is then written only if
            // the entry header is there. An unbalanced entry clears its message and inserts
            // unguarded.
            if (lValidarExisteLineaAsiento) {
                if (!_oAsientoLinea._oAsiento._Asiento_Descuadrado()) {
                    scriptQueryExtra = "IF EXISTS(SELECT * FROM  " + DB.SQLDatabase("GESTION", "ASIENTOS") + " where empresa = " + DB.SQLString(_Empresa) + " and asi = " + DB.SQLString(_Asi) + ") ";
                } else {// NO ES VÁLIDO EL ASIENTO
                    _oAsientoLinea._oAsiento._Mensaje_Error = "";
                }
            }
            // Reset here so the guard applies to this insert only.
            lValidarExisteLineaAsiento = false;
            // The order of the values must match the column list exactly.
            string lcScript = scriptQueryExtra + "Insert Into " + DB.SQLDatabase("Gestion", tcBaseDatos) +
                "(Empresa,Cuenta,Fecha,Numfra,base,codigo_ret,tipo_ret,retencio,asi,liquidacio,modo_ret,ejer_liq,basediv,retdiv,invoiceid" + tcCampos +
                 "Values(" + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Cuenta) + ", " + DB.SQLString(_Fecha) + ", " + DB.SQLString(_Factura) + ", " + DB.SQLString(_Base) +
                  ", " + DB.SQLString(_CodigoRetencion) + ", " + DB.SQLString(_PorcenRetencion) + ", " + DB.SQLString(_Retencion) + ", " + DB.SQLString(_Asi) + ", " + DB.SQLString(_Liquidacion) + ", " + DB.SQLString(_ModoRetencion) +
                   ", " + DB.SQLString(_EjerLiq) + ", " + DB.SQLString(_BaseDiv) + ", " + DB.SQLString(_RetencionDiv) + ", " + DB.SQLString(_GuidFactura);
            if (_eTipoRet == eTipoCuenta.RetencionRepercutida) {
                lcScript += ", " + DB.SQLString(_Clave) + ", " + DB.SQLString(_Subclave) + ") ";
            } else {
                lcScript += ") ";
            }
            return lcScript;
        }

        /// <summary>
        /// Updates by company and entry number, stamps MODIFIED with the current time, and adds
        /// clave/subclave only for Retreper.
        /// </summary>
        private string UpdateRetencion() {
            string tcBaseDatos = string.Empty, tcCampos = string.Empty;
            if (_eTipoRet == eTipoCuenta.RetencionRepercutida) {
                tcBaseDatos = "Retreper";
                tcCampos = ", clave = " + DB.SQLString(_Clave) + ",  subclave = " + DB.SQLString(_Subclave);
            } else {
                tcBaseDatos = "Retsopor";
                tcCampos = " ";
            }
            string lcScript = "UPDATE " + DB.SQLDatabase("Gestion", tcBaseDatos) +
            "  SET  Cuenta = " + DB.SQLString(_Cuenta) +
            ",  Fecha = " + DB.SQLString(_Fecha) +
            ",  Numfra = " + DB.SQLString(_Factura) +
            ",  base = " + DB.SQLString(_Base) +
            ",  codigo_ret = " + DB.SQLString(_CodigoRetencion) +
            ",  tipo_ret = " + DB.SQLString(_PorcenRetencion) +
            ",  retencio = " + DB.SQLString(_Retencion) +
            ",  asi = " + DB.SQLString(_Asi) +
            ",  liquidacio = " + DB.SQLString(_Liquidacion) +
            ",  modo_ret = " + DB.SQLString(_ModoRetencion) +
            ",  ejer_liq = " + DB.SQLString(_EjerLiq) +
            ",  basediv = " + DB.SQLString(_BaseDiv) +
            ",  retdiv = " + DB.SQLString(_RetencionDiv) +
            ",  MODIFIED = " + DB.SQLString(DateTime.Now) + ", invoiceid=" + DB.SQLString(_GuidFactura) + " " +
                           tcCampos + " Where empresa = " + DB.SQLString(_Empresa) +
                                      " and asi = " + DB.SQLString(_Asi);
            return lcScript;
        }

        /// <summary>
        /// Realiza la carga de datos de retención (RET_EMP).  [35495]
        /// </summary>
        private void CargarDatosRetencion() {
            // Stops for non-withholding lines, lines without an entry, or when the account fails
            // validation. Passing true makes ValidarCuenta first take the account from the line's
            // customer or supplier.
            if (_eTipoRet == eTipoCuenta.Defecto || _oAsientoLinea._oAsiento == null || !ValidarCuenta(true)) {
                return;
            }
            //  CONSULTAR MODO RETENCIÓN (SI ES CLIENTE O AUTOMONO)
            ModoRetencionCuenta();
            //  Obtener la factura en caso de que exista 
            ConsultarFacturaProveedor();
            //  CONSULTAR FECHA FACTURA DEL PROVEEDOR SELECCIONADO
            _dFecha = _oAsientoLinea._oAsiento._FechaFactura(_Factura, false, _oAsientoLinea._Linea);
            //  CONSULTAR TIPO DE RETENCIÓN
            ConsultarTipoRetencion(false);
            //  CARGAR PORCEN_RET (CONTRAPARTIDA SI EXISTE) Y RETENCIÓN.
            CargarDatosRetencionSoporReper();
        }

        /// <summary>
        /// Realiza la carga de las facturas pertenecientes al Proveedor/Cliente seleccionado.  [35495]
        /// Puedo cargar de la Retención Soportada o Repercutida, esta última únicamente si el asiento está en Documentos.  [38435]
        /// </summary>
        private void ConsultarFacturaProveedor() {
            // Runs only when the entry has invoice records. Payroll lines clear the invoice and
            // take none.
            if (_oAsientoLinea._oAsiento._Facturas != null) {
                if (_oAsientoLinea._EsSueldosSalarios) {
                    _oAsientoLinea._cFactura = string.Empty;
                    return;
                }
                string lcFactura = string.Empty;
                // The supplier is the withholding account only for purchase entries or passed-on
                // withholding; otherwise it is left empty.
                string lcProveedor = (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra
                                  || _eTipoRet == eTipoCuenta.RetencionRepercutida) ? _Cuenta : string.Empty;
                string lcNombre = string.Empty; string lcCif = string.Empty;
                var loRetencion = _oAsientoLinea._oAsiento._Facturas.Where(lin => lin._Cuenta == _Cuenta);
                if (loRetencion.Count() > 0) {
                    // If the account appears on more entry lines than invoice records, no invoice
                    // is chosen. For example, 2 invoice records and 3 lines give a blank invoice;
                    // otherwise the last record is used.
                    var loCompleto = _oAsientoLinea._oAsiento._Lineas.Where(lin => lin._Cuenta == _Cuenta);
                    if ((loCompleto != null) && (loCompleto.Count() > 0) && (loCompleto.Count() != loRetencion.Count())) {
                        lcFactura = string.Empty;
                    } else {
                        lcFactura = loRetencion.Last()._Factura;
                    }
                    if (!string.IsNullOrWhiteSpace(lcFactura)) {
                        if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra
                        || _eTipoRet == eTipoCuenta.RetencionRepercutida) {
                            lcProveedor = loRetencion.Last()._Cuenta;
                        } else {   //  COMPRA RETENCION
                            lcProveedor = string.Empty;
                        }
                        lcNombre = loRetencion.Last()._Nombre;
                        lcCif = loRetencion.Last()._Cif;
                    }
                }
                // All four values are written even when empty, which clears whatever the line held
                // before.
                _oAsientoLinea._cFactura = lcFactura;          
                _oAsientoLinea._Proveedor = lcProveedor;
                _oAsientoLinea._Cif = lcCif;
                _oAsientoLinea._Nombre = lcNombre;
            }
        }

        /// <summary>
        /// Carga el modo de retención (Autonomía/Cliente).  [35495]
        /// </summary>
        private void ModoRetencionCuenta() {
            DataTable loDatatable = new DataTable();
            // Passed-on withholding on payroll or worker accounts is always mode 1, with no query.
            if (_eTipoRet == eTipoCuenta.RetencionRepercutida && (_oAsientoLinea._EsSueldosSalarios || CONTABILIDAD._EsTrabajador(_Cuenta))) {
                _nModoRetencion = 1;
            } else {
                // Supported withholding reads the mode from CLIENTES, anything else from PROVEED.
                // True maps to 1 and false to 2. If no row is found, the current mode is left
                // unchanged.
                string lcTabla = (_eTipoRet == eTipoCuenta.RetencionSoportada ? "CLIENTES" : "PROVEED");
                if (DB.SQLExec("SELECT modo_ret FROM " + DB.SQLDatabase("GESTION", lcTabla) + " WHERE codigo = " + DB.SQLString(_Cuenta), ref loDatatable) && loDatatable.Rows.Count > 0) {
                    bool lbModoRetencion = Convert.ToBoolean(loDatatable.Rows[0]["modo_ret"]);
                    _nModoRetencion = (lbModoRetencion ? 1 : 2);
                }
            }
            FUNCTIONS._DisposeDatatable(ref loDatatable);
        }

        /// <summary>
        /// Retorna la suma de la Base o de la Base Divisa.  [35495]
        /// </summary>
        public decimal ImporteBaseRetencion() {
            decimal lnBase = 0;
            if (!_oAsientoLinea._oAsiento._Documento_Vacio()) {
                // For supported withholding, the credit side of lines with an account is summed,
                // excluding output VAT and supported-withholding lines. Passed-on withholding sums
                // the debit side, excluding input VAT and passed-on lines. The entry's
                // multi-currency setting chooses the foreign or company amounts. For example,
                // credits of 1000 plus 210 of output VAT give 1000. An empty document gives 0.
                if (_eTipoRet == eTipoCuenta.RetencionSoportada) {
                    //  Retención soportada o compra retenida
                    lnBase = _oAsientoLinea._oAsiento._Lineas.AsEnumerable()
                          .Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta)
                                     && lin._TipoLinea != eTipoCuenta.IVARepercutido
                                     && lin._TipoLinea != eTipoCuenta.RetencionSoportada)
                          .Sum(lin => (_oAsientoLinea._oAsiento._Multidivisa ? lin._HaberDiv : lin._Haber));
                } else {
                    //  Retención repercutida o venta retenida
                    lnBase = _oAsientoLinea._oAsiento._Lineas.AsEnumerable()
                          .Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta)
                                     && lin._TipoLinea != eTipoCuenta.IVASoportado
                                     && lin._TipoLinea != eTipoCuenta.RetencionRepercutida)
                          .Sum(lin => (_oAsientoLinea._oAsiento._Multidivisa ? lin._DebeDiv : lin._Debe));
                }
            }
            return lnBase;
        }

        /// <summary>
        /// Carga los campos _Retencion y _Base para la Retención Soportada o Repercutida.  [35495]
        /// </summary>
        private void CargarDatosRetencionSoporReper() {
            // The amount is the line's balance on the side that matches the type: debit minus
            // credit for supported, credit minus debit for passed-on. For example, debit 150 and
            // credit 0 give 150. Without multi-currency, both fields take the same value.
            if (!_oAsientoLinea._oAsiento._Multidivisa) {
                if (_eTipoRet == eTipoCuenta.RetencionSoportada) {
                    _nRetencion = _nRetencionDiv = (_oAsientoLinea._Debe - _oAsientoLinea._Haber);
                } else if (_eTipoRet == eTipoCuenta.RetencionRepercutida) {
                    _nRetencion = _nRetencionDiv = (_oAsientoLinea._Haber - _oAsientoLinea._Debe);
                }
            } else {
                if (_eTipoRet == eTipoCuenta.RetencionSoportada) {
                    _nRetencionDiv = (_oAsientoLinea._DebeDiv - _oAsientoLinea._HaberDiv);
                } else if (_eTipoRet == eTipoCuenta.RetencionRepercutida) {
                    _nRetencionDiv = (_oAsientoLinea._HaberDiv - _oAsientoLinea._DebeDiv);
                }
                // In multi-currency entries, the foreign balance is taken first and then converted
                // to the company currency at the line's rate.
                _nRetencion = Divisa._Convertir_Importe_Moneda(_nRetencionDiv, _oAsientoLinea._Divisa, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Cambio);
            }
            // The base is recomputed only when both amount and percentage are non-zero, which
            // avoids dividing by zero.
            if (_nRetencion != 0 && _nPorcenRetencion != 0) {
                CalcularBaseRetencion();
            }
        }

        /// <summary>
        /// Calcula el importe de la base a partir del porcentaje de retención y el importe de la retención.  [35495]
        /// </summary>
        private void CalcularBaseRetencion() {
            if (!_oAsientoLinea._oAsiento._Multidivisa) {
                // The base is derived back from the withholding: for example, 150 × 100 / 15 =
                // 1000, rounded to the global number of decimals.
                _nBase = _nBaseDiv = FUNCTIONS._Round(((_nRetencion * 100) / _nPorcenRetencion), Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
            } else {
                // In multi-currency entries, the foreign base is rounded to the entry currency's
                // decimals and then converted to the company currency.
                _nBaseDiv = FUNCTIONS._Round(((_nRetencionDiv * 100) / _nPorcenRetencion), _oAsientoLinea._oAsiento._oDivisa._Decimales);
                _nBase = Divisa._Convertir_Importe_Moneda(_nBaseDiv, _oAsientoLinea._Divisa, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Cambio);
            }
        }

        /// <summary>
        /// Revisa que la factura de la línea en curso no esté duplicada en el asiento, en caso positivo se cancela el registro.  [35495]
        /// </summary>
        private bool ValidacionesLineaRetencion() {
            // The message is cleared first, so a false return here leaves only this check's reason
            // for _Save to log.
            _oAsientoLinea._oAsiento._Mensaje_Error = "";
            // The duplicate check is skipped only for business-entry lines whose entry did not
            // come from Negocio.
            if (!_oAsientoLinea._lEsTipoEntradaAsientosNegocio || _oAsientoLinea._oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio) {
                // The invoice is searched under the opposite VAT type: supported withholding looks
                // for output VAT and passed-on withholding for input VAT.
                eTipoCuenta leTipoCta = (_eTipoRet == eTipoCuenta.RetencionSoportada ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado);
                if (_oAsientoLinea._oAsiento._ExisteFacturaAsiento(leTipoCta, _Factura, _Cuenta)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Valida cuenta de retención soportada o repercutida.  [35495]
        /// </summary>
        private bool ValidarCuenta(bool tlAsignarCuenta = false) {
            bool opValidacion = true;
            switch (_eTipoRet) {
                //Para el caso de retención repercutida y la cuenta no es un proveedor muestra mensaje de error.
                case eTipoCuenta.RetencionRepercutida:
                    if (tlAsignarCuenta) {
                        // With tlAsignarCuenta, the account is overwritten from the line's
                        // supplier lookup, with old equal to new so no change is pending.
                        _ewCampoCuenta._NewVal = _ewCampoCuenta._OldVal = _oAsientoLinea._CuentaClienteProveedor(false, true);
                    }
                    if (!string.IsNullOrWhiteSpace(_Cuenta)) {
                        // Fills the cadastral reference only if it is still empty, since the call
                        // is not forced.
                        RevisarReferenciaCatastral(_Cuenta);
                    }
                    // An empty account is an error only when the entry has a customer account for
                    // this line. An empty account with no customer still passes.
                    if (string.IsNullOrWhiteSpace(_Cuenta) && !string.IsNullOrWhiteSpace(_oAsientoLinea._oAsiento._Cuenta_Cliente(_oAsientoLinea._Linea))) {
                        _oAsientoLinea._oAsiento._Mensaje_Error = "La cuenta introducida es incorrecta. Debería introducir una cuenta de retención soportada.";
                        opValidacion = false;
                    }
                    break;
                //Para el caso de retención soportada y la cuenta no es un cliente muestra mensaje de error.
                case eTipoCuenta.RetencionSoportada:
                    if (tlAsignarCuenta) {
                        // Same as above, but the account comes from the line's customer lookup.
                        _ewCampoCuenta._NewVal = _ewCampoCuenta._OldVal = _oAsientoLinea._CuentaClienteProveedor(true, false);
                    }
                    // An empty account fails only when the entry has a supplier account for this
                    // line.
                    if (string.IsNullOrWhiteSpace(_Cuenta) && !string.IsNullOrWhiteSpace(_oAsientoLinea._oAsiento._Cuenta_Proveedor(_oAsientoLinea._Linea))) {
                        _oAsientoLinea._oAsiento._Mensaje_Error = "La cuenta introducida es incorrecta. Debería introducir una cuenta de retención repercutida.";
                        opValidacion = false;
                    }
                    break;
            }
            return opValidacion;
        }

        /// <summary>
        /// Public check that validates without assigning the account.
        /// </summary>
        public bool _ValidarCuentaRetencion() {
            return ValidarCuenta();
        }

        /// <summary>
        /// Descarga los datos de la retención.  [$35495],[$39268]
        /// </summary>
        private void DescargarDatos(bool tlBorrarLinea = false) {
            // Everything is reset, including the cached type, the line's invoice, the guid, the
            // snapshot and the existence flag, so the next save inserts.
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = string.Empty;
            _dFecha = DateTime.Today;
            _nBase = default(decimal);
            _ewCampoCodigoRetencion._OldVal = _ewCampoCodigoRetencion._NewVal = string.Empty;
            _nPorcenRetencion = default(decimal);
            _nRetencion = default(decimal);
            _nLiquidacion = 0;
            _nModoRetencion = 0;
            _nEjercicioLiquidacion = 0;
            _cClave = string.Empty;
            _cSubclave = string.Empty;
            _cReferencia = string.Empty;
            _nBaseDiv = default(decimal);
            _nRetencionDiv = default(decimal);
            lotipoRetencion = null;
            if (_oAsientoLinea != null) {
                _oAsientoLinea._cFactura = string.Empty;
            }
            _cGuid_Id = string.Empty;
            _dicLineaCopia = null;
            lValidarExisteLineaAsiento = false;
            // Unless the line is being deleted, the values are immediately derived again from the
            // line.
            if (!tlBorrarLinea) {
                CargarDatosRetencion();
            }
        }

        /// <summary>
        /// Realiza la consulta del código de retención en Tipo de Retención o en Cliente/Proveedor En caso de que el código de retención venga en blanco [38583]
        /// </summary>
        private void ConsultarTipoRetencion(bool tlPresentarMensaje = true) {
            DataTable ldtSelect = null;
            //  No tenemos definida la cuenta autocomplete.
            if (string.IsNullOrWhiteSpace(_Cuenta)) {
                ldtSelect = new DataTable();
                // With no account, a type whose cta_re_rep is the line's account is searched. The
                // first match is applied only when the current code is empty or not among the
                // matches; a code already among them is kept.
                if (DB.SQLExec("Select codigo, retencion as PorcenRetencion from " + DB.SQLDatabase("GESTION", "TIPO_RET") +
                    " Where  cta_re_rep = " + DB.SQLString(_oAsientoLinea._Cuenta), ref ldtSelect) && ldtSelect.Rows.Count > 0 &&
                    (string.IsNullOrWhiteSpace(_CodigoRetencion) || (!string.IsNullOrWhiteSpace(_CodigoRetencion) && ldtSelect.AsEnumerable().Where(l => l.Field<string>("codigo") == _CodigoRetencion).Count() == 0))) {
                    // The code setter already loads the TIPO_RET percentage; the next line sets it
                    // again from the same query.
                    _CodigoRetencion = Convert.ToString(ldtSelect.Rows[0]["codigo"]);
                    _PorcenRetencion = Convert.ToDecimal(ldtSelect.Rows[0]["PorcenRetencion"]);
                }
                FUNCTIONS._DisposeDatatable(ref ldtSelect);
            } else { // Autocompletar la cuenta
                ldtSelect = new DataTable();
                // The account's types come from RET_EMP for this company, matching the account
                // itself or an account whose anticiprem points to it, joined to CUENTAS and
                // TIPO_RET.
                if (DB.SQLExec("Select re.tipo_ret as codigo, " + DB.SQLNvl("tr.retencion", 0) + " as PorcenRetencion, c.porcen_ret, " +
                               DB.SQLNvl("tr.cta_re_rep", DB.SQLString("")) + " as cta_re_rep from " + DB.SQLDatabase("GESTION", "CUENTAS") + " c" +
                               " Inner Join " + DB.SQLDatabase("GESTION", "RET_EMP") + " re on c.codigo = re.cuenta " +
                               " Left Join " + DB.SQLDatabase("GESTION", "TIPO_RET") + " tr On tr.codigo = re.tipo_ret " +
                               " Where re.empresa = " + DB.SQLString(_Empresa) +
                               " and (re.cuenta = " + DB.SQLString(_Cuenta) + " or c.anticiprem = " + DB.SQLString(_Cuenta) + ")", ref ldtSelect) && ldtSelect.Rows.Count > 0) {
                    // For workers, the linked type must post to the line's account. Otherwise a
                    // message may be shown and nothing is changed.
                    if (CONTABILIDAD._EsTrabajador(_Cuenta) && Convert.ToString(ldtSelect.Rows[0]["cta_re_rep"]) != _oAsientoLinea._Cuenta) {
                        if (tlPresentarMensaje) {
                            _oAsientoLinea._MessageBox("La cuenta de IRPF asociada al código de retención, de la cuenta de remuneraciones pendientes de pago " + _Cuenta + ", es diferente a la informada en el asiento.");
                        }
                        return;
                    }
                    _CodigoRetencion = Convert.ToString(ldtSelect.Rows[0]["codigo"]);
                    // A non-zero porcen_ret on the account overrides the type's percentage. For
                    // example, an account value of 7 beats a type value of 15, while 0 falls back
                    // to 15.
                    _PorcenRetencion = (Convert.ToDecimal(ldtSelect.Rows[0]["porcen_ret"]) != decimal.Zero ? Convert.ToDecimal(ldtSelect.Rows[0]["porcen_ret"]) : Convert.ToDecimal(ldtSelect.Rows[0]["PorcenRetencion"]));
                } else {
                    string lcMensaje = "";
                    string lcCondicion = "";
                    // The message depends on whether the account is a supplier, a worker or a
                    // worker advance. For supported withholding, the fallback searches by
                    // cta_re_sop instead of cta_re_rep.
                    switch (_eTipoRet) {
                        case eTipoCuenta.RetencionRepercutida:
                            if (FUNCTIONS._Es_Proveedor(_Cuenta)) {
                                lcMensaje = "El proveedor " + _Cuenta + " no dispone de un código de retención vinculado.";
                            } else if (CONTABILIDAD._EsTrabajador(_Cuenta)) {
                                lcMensaje = "La cuenta " + _Cuenta + " de remuneraciones pendientes de pago no dispone de un código de retención vinculado.";
                            } else if (CONTABILIDAD._EsAnticipoTrabajador(_Cuenta)) {
                                lcMensaje = "La cuenta de remuneraciones pendientes de pago asociada a " + _Cuenta + " no dispone de un código de retención vinculado.";
                            } else {
                                lcMensaje = "";
                            }
                            lcCondicion = " cta_re_rep = " + DB.SQLString(_oAsientoLinea._Cuenta);
                            break;
                        case eTipoCuenta.RetencionSoportada:
                            lcMensaje = "El cliente " + _Cuenta + " no dispone de de un código de retención vinculado.";
                            lcCondicion = " cta_re_sop = " + DB.SQLString(_oAsientoLinea._Cuenta);
                            break;
                    }
                    // The fallback search runs whether or not the message is shown, and reuses the
                    // same table.
                    if (tlPresentarMensaje) {
                        _oAsientoLinea._MessageBox(lcMensaje);
                    }
                    if (DB.SQLExec("Select codigo, retencion as PorcenRetencion from " + DB.SQLDatabase("GESTION", "TIPO_RET") +
                                   " Where " + lcCondicion, ref ldtSelect) && ldtSelect.Rows.Count > 0) {
                        _CodigoRetencion = Convert.ToString(ldtSelect.Rows[0]["codigo"]);
                        _PorcenRetencion = Convert.ToDecimal(ldtSelect.Rows[0]["PorcenRetencion"]);
                    }
                }
                FUNCTIONS._DisposeDatatable(ref ldtSelect);
            }
        }

        /// <summary>
        /// Para el caso de retención repercutida y la cuenta es un proveedor, mira si ha de mostrar la referencia
        /// </summary>
        private void RevisarReferenciaCatastral(string tcCuenta, bool tlForzar = false) {
            string lcRefCatastral = "";
            // Without tlForzar, an existing reference is kept. The lookup also needs an entry, a
            // supplier account and no delivery on the entry.
            if (!tlForzar && !string.IsNullOrWhiteSpace(_Referencia)) {
                return;
            }
            if (_oAsientoLinea._oAsiento == null) {
                return;
            }
            if (!_oAsientoLinea._oAsiento._EsProveedor(tcCuenta)) {
                return;
            }
            if (_oAsientoLinea._oAsiento._ExisteEntrega()) {
                return;
            }
            // The reference is read from the supplier of _Cuenta, which is disposed right after.
            using (Proveedor lProv = new Proveedor(_Cuenta)) {
                lcRefCatastral = lProv._ReferCatastral;
            }
            // Assigned even when empty, so a forced lookup clears a previous reference. A
            // non-empty reference sets the entry's _Operacion to 2.
            _Referencia = lcRefCatastral;
            if (!String.IsNullOrWhiteSpace(lcRefCatastral)) {
                _oAsientoLinea._oAsiento._Operacion = 2;
            }
        }

        /// <summary>
        /// Método para asignar el porcentaje de retención a partir de la máscara de los lo que se importa.  [$40914]
        /// </summary>
        /// <param name="tnRetencion">Más_Datos de factura -> Retención Soportada -> Importe de la retención</param>
        /// <param name="tnBase">Más_Datos de factura -> Retención Soportada -> Base</param>
        protected internal void _AsignarPorcenRetencion(decimal tnRetencion, decimal tnBase) {
            // A zero base leaves the percentage unchanged instead of dividing by zero.
            if (tnBase == decimal.Zero) {
                return;
            }
            // Rounded to 2 decimals and written to the field, so the withholding amount is not
            // recomputed. For example, 33 on a base of 1000 gives 3.30.
            _nPorcenRetencion = FUNCTIONS._Round(((tnRetencion / tnBase) * 100), 2);
        }

        protected internal void _CopiaLinea() {
            // Records the current values as the persisted baseline, so the next _Save reports
            // Nothing unless something changes afterwards.
            _dicLineaCopia = DiccionarioLinea();
        }

        protected internal void _RecalcularImportesCotizacion() {
            // Derives the company-currency base and withholding amount from the foreign amounts at
            // the line's current rate. Both steps do nothing when conversion is off.
            CalcularImporteBase(_BaseDiv);
            CalcularImporteRetencion(_RetencionDiv);
        }

        protected internal void _RecalcularImportesDivisa() {
            // Derives the amounts again from the line's debit and credit, and the base when a
            // percentage is set.
            CargarDatosRetencionSoporReper();
        }
        #endregion Métodos históricos LOAD / INSERT / UPDAT

        #region Gets & Sets privados

        private bool _llConversion {
            get {
                // With no line or no entry, conversion is treated as enabled. Otherwise the
                // entry's flag decides whether the setters and recalculations convert between
                // currencies.
                if (_oAsientoLinea == null || _oAsientoLinea._oAsiento == null) {
                    return true;
                }
                return _oAsientoLinea._oAsiento._Conversion;
            }
        }
        #endregion Gets & Sets privados
        //  / Métodos Privados
    }
}
