/*
 * Keeps the exempt-VAT (IVA exento) register data for one accounting entry line. When the account,
 * VAT type or amounts change, it proposes and recalculates base, VAT and surcharge, and it writes
 * the record to the IVA_EXEN table. A constructor either loads a DataRow or builds a proposal from
 * the owning line's account and invoice. _CopiaLinea takes a snapshot of the public underscore
 * properties, and _Save compares against it through InsertUpdateLinea to pick insert, update or
 * nothing. The SII data belongs to the owning entry and is cloned into a private copy for change
 * detection. For issued (type 2) records, saving and deleting also reconcile a copy in the
 * previous financial year's database, based on the operation date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using brinoria.cliente;
using brinoria.db;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.@global;
using brinoria.articulo;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Many members read _oAsientoLinea and its _oAsiento directly. They expect an instance built
    /// with the AsientosLinea constructor, or one whose line has been set that way.
    /// </summary>
    public class AsientosDatosIvaExento : IAsientosDatosIvaExento
    {
        #region "VAR. PRIVADAS"

        /// <summary>
        /// Cached company code. The _Empresa getter rewrites it on every read, so a value stored
        /// here by _Clonar is replaced the next time _Empresa is read.
        /// </summary>
        private string _cEmpresa = string.Empty;
        /// <summary>
        /// Holds the previous and the new account code so that _Changed() can tell a real change
        /// from a repeated assignment. The line event also receives this field.
        /// </summary>
        private ewCampo _ewCampoCuenta = new ewCampo();
        /// <summary>
        /// Base amount in the company currency. _ImporteDiv keeps the same amount in the entry's
        /// currency, and each setter converts one into the other.
        /// </summary>
        protected internal decimal _nImporte;
        private Cliente _oCli;
        private Proveedor _oProv;
        private DateTime _dFecha = System.DateTime.Today;
        /// <summary>
        /// 1 means borne VAT and 2 means issued VAT. The default of 2 stays in place when
        /// CargarDatosIvaExento finds an account that is neither a client, a supplier nor a worker.
        /// </summary>
        private int _nTipo = 2;
        /// <summary>
        /// Key of the record together with the company. Load reads it from asi_exen, and _Save
        /// copies it from the line before building SQL. UpdateIVA and _Delete filter on it.
        /// </summary>
        private string _cAsi = string.Empty;
        private TipoIVA _oTIva;
        private string _cTipoIva = string.Empty;
        private decimal _nImporteDiv;
        private decimal _nPorcenIVA;
        private decimal _nIVA;
        private decimal _nPorcenRec;
        private decimal _nRecargo;
        /// <summary>
        /// Null means the date has not been determined yet. The _FechaRegistro and _FechaOper
        /// getters fill in defaults on first read and keep them.
        /// </summary>
        private DateTime? _dFechaRegistro;
        private DateTime? _dFechaOper;
        /// <summary>
        /// Set from the client or supplier type when the account changes, with a stored 0 turned
        /// into 1. Any other account gets 0.
        /// </summary>
        private int _nTipoCuenta;
        /// <summary>
        /// Used only when the entry is multi-invoice. Otherwise _SIIFraMod reads and writes the
        /// entry's shared SII data.
        /// </summary>
        private string _cSIIFraMod = string.Empty;
        private int _nEjercicioLiquidacion;
        private int _nLiquidacion;
        private int _nEjerliqOp;
        private int _nLiqOp;
        /// <summary>
        /// _lTrasEjAnt and _lAsiEjePost are the flags written as TRASEJANT and ASIEJEPOST. They are
        /// switched around while a copy is written into the previous year's database.
        /// </summary>
        private bool _lTrasEjAnt;
        private bool _lAsiEjePost;
        private int _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        /// <summary>
        /// Owning entry. The AsientosLinea constructor takes it from the line, so in that case it
        /// is the same object as _oAsientoLinea._oAsiento.
        /// </summary>
        private IAsientos _oAsiento;
        private AsientosLinea _oAsientoLinea;
        /// <summary>
        /// Recomputed by InsertUpdateLinea on every _Save. When it is Nothing, _Save sends no SQL
        /// and reports success.
        /// </summary>
        private eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
        /// <summary>
        /// Snapshot of the public underscore properties as they were at the last copy or save. Null
        /// means there is no baseline, and InsertUpdateLinea then chooses Insert.
        /// </summary>
        private Dictionary<string, object> _dicLineaCopia;
        /// <summary>
        /// Private clone of the entry's SII data. It serves as the comparison baseline, so SII-only
        /// changes can still trigger an update.
        /// </summary>
        private IAsientosSII _oDatosSII;
        private string _cGuid_Id = "";
        /// <summary>
        /// Set by InsertUpdateLinea when it chooses Insert. InsertIVA consumes it and resets it
        /// after deciding whether to guard the INSERT with an IF EXISTS on ASIENTOS.
        /// </summary>
        private bool lValidarExisteLineaAsiento;
        #endregion

        #region "PROPIEDADES"

        /// <summary>
        /// True when there is no entry. Otherwise it follows the entry's _Conversion flag, and both
        /// conversion paths between _Importe and _ImporteDiv are skipped when it is false.
        /// </summary>
        private bool _llConversion
        {
            get
            {
                if (_oAsiento == null) return true;
                return _oAsiento._Conversion;
            }
        }

        /// <summary>
        /// Decides where the rectified-invoice series lives: in this object for multi-invoice
        /// entries, in the entry's SII data otherwise.
        /// </summary>
        private bool _lEsMultifactura
        {
            get
            {
                if (_oAsientoLinea != null && _oAsientoLinea._oAsiento != null && _oAsientoLinea._oAsiento._MultiFactura) { return true; }
                return false;
            }
        }

        /// <summary>
        /// Devuelve la empresa.
        /// </summary>
        public string _Empresa
        {
            get
            {
                // The entry's company wins; the global wc_empresa variable is used only when there
                // is no entry.
                if (_oAsiento != null) { _cEmpresa = _oAsiento._Empresa; }
                else { _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")); }
                return _cEmpresa;
            }
        }

        /// <summary>
        /// Devuelve o define la cuenta.
        /// </summary>
        public string _Cuenta
        {
            get
            {
                // A null value is replaced with an empty string, so callers can always trim or
                // compare the result.
                if (_ewCampoCuenta._NewVal == null) _ewCampoCuenta._NewVal = "";
                return Convert.ToString(_ewCampoCuenta._NewVal);
            }
            set
            {
                if (_ewCampoCuenta._NewVal == null) _ewCampoCuenta._NewVal = string.Empty;
                // The typed code is normalised by FUNCTIONS._Punto_Por_Ceros before validation,
                // and the normalised code is what gets stored.
                string lc_CodCuenta = FUNCTIONS._Punto_Por_Ceros(value, 0);
                if (!string.IsNullOrWhiteSpace(lc_CodCuenta))
                {
                    // A non-empty code must have exactly wn_digitos characters and must exist in
                    // the chart of accounts. If it fails, a message is shown and the setter
                    // returns, keeping the previous account and firing no event. A blank code
                    // skips the check, which lets the account be cleared.
                    if (lc_CodCuenta.Trim().Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) || !CONTABILIDAD._Cuenta_Existe(lc_CodCuenta)) { FUNCTIONS._MessageBox("La cuenta " + lc_CodCuenta.Trim() + " no existe en cuentas contables."); return; }

                }
                // The old value is saved before the new one is stored, so the _Changed() check
                // below compares the two.
                _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal;
                _ewCampoCuenta._NewVal = lc_CodCuenta;

                // The line event fires on every accepted assignment, even when the code is
                // unchanged, because it comes before the change check.
                _oAsientoLinea?._DisparaEventLin(CamposAsientosLinea.IVANOSujetoCuenta, _oAsientoLinea, _ewCampoCuenta);
                // Type and amounts are recalculated only for a real change to a non-empty code.
                // Assigning the same account again does nothing more.
                if (_ewCampoCuenta._Changed() && !string.IsNullOrWhiteSpace(lc_CodCuenta))
                {
                    if (FUNCTIONS._Es_Cliente(lc_CodCuenta))
                    {
                        // A client whose type is 0 is treated as type 1. Reading _oCliente also
                        // reloads the client when its code differs from the new account.
                        _nTipoCuenta = _oCliente._nTipoCliente;
                        _nTipoCuenta = _nTipoCuenta == 0 ? 1 : _nTipoCuenta;
                    }
                    else if (FUNCTIONS._Es_Proveedor(lc_CodCuenta))
                    {
                        _nTipoCuenta = _oProveedor._nTipoProveedor;
                        _nTipoCuenta = _nTipoCuenta == 0 ? 1 : _nTipoCuenta;
                    }
                    else
                    {
                        // Accounts that are neither clients nor suppliers have no account type.
                        _nTipoCuenta = 0;
                    }
                    // The VAT type is proposed first so the percentages come from the new type.
                    // Then base, VAT and surcharge are split again from the current total.
                    PropuestaTipoIVA();
                    _RecalcularBaseIvaRecargo();
                }
            }
        }

        /// <summary>
        /// Devuelve el número de factura.
        /// </summary>
        public string _Factura
        {
            get
            {
                // The invoice number always comes from the owning line. Without a line it is
                // empty, and _Save treats an empty invoice as nothing to store.
                if (_oAsientoLinea != null) return _oAsientoLinea._Factura;
                return "";
            }
        }

        /// <summary>
        /// Devuelve _cAsi
        /// </summary>
        public string _Asi
        {
            get
            {
                return _cAsi;
            }
        }

        /// <summary>
        /// Devuelve o define el importe.
        /// </summary>
        public decimal _Importe
        {
            get { return _nImporte; }
            set
            {
                // The change is checked before storing, so assigning the same amount neither
                // converts nor recalculates VAT.
                bool llChanged = _nImporte != value;
                _nImporte = value;
                if (llChanged)
                {
                    #region Copiado en  AsientosLineaSIIIvaExento > _Importe, AsientosDatosIvaExento > _Importe, y  AsientosDatosIvaExento > CalcularImporte
                    if (_llConversion)
                    {
                        // True when there is no entry or the entry's currency is the company
                        // currency. In that case the currency amount simply equals the base
                        // amount.
                        dynamic lbValidoMonedaOrigen = _oAsiento == null || _oAsiento._Divisa == EW_GLOBAL._Moneda._Codigo;

                        if (lbValidoMonedaOrigen || string.IsNullOrWhiteSpace(_oAsiento._Divisa))
                        {
                            _nImporteDiv = value;
                        }
                        else
                        {
                            // Converts from the company currency into the entry's currency at the
                            // entry's _Cambio rate. CalcularImporte converts in the opposite
                            // direction.
                            _nImporteDiv = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(value, EW_GLOBAL._Moneda._Codigo, _oAsiento._Divisa, _oAsiento._Cambio);
                        }
                    }
                    #endregion
                    // VAT follows the new base only for manual entry with automatic proposal on.
                    // Otherwise the stored VAT is kept as it is.
                    if (_oAsientoLinea._lEsTipoEntradaAsientos && _oAsientoLinea._oAsiento._PropuestaAutomatica)
                    {
                        _RecalcularIva();
                    }
                }
            }
        }
        /// <summary>
        /// Devuelve o define el importe en divisa.
        /// </summary>
        public decimal _ImporteDiv
        {
            get { return _nImporteDiv; }
            set
            {
                bool llChanged = _nImporteDiv != value;
                _nImporteDiv = value;

                if (llChanged)
                {
                    // CalcularImporte writes the _nImporte field directly, so the _Importe setter
                    // does not run and convert the value back or recalculate VAT.
                    CalcularImporte(value);
                }
            }
        }

        /// <summary>
        /// Devuelve o define el tipo: 1 - Iva Soportado, 2 - Iva Repercutido.
        /// </summary>
        public int _Tipo
        {
            // Changing the type here does not refresh the surcharge percentage. That happens only
            // when _TipoIva or _RecalcularIva picks the client or supplier again.
            get { return _nTipo; }
            set { _nTipo = value; }
        }

        /// <summary>
        /// Devuelve o define la fecha.
        /// </summary>
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set
            {
                // The entry is marked as having a changed invoice date only during manual entry
                // and only when the date part actually differs. The stored value always drops the
                // time.
                if (_oAsientoLinea != null && _oAsientoLinea._oAsiento != null && _oAsientoLinea._lEsTipoEntradaAsientos && _dFecha != value.Date) { _oAsientoLinea._oAsiento._lFechaFacturaChanged = true; }
                _dFecha = value.Date;
            }
        }

        /// <summary>
        /// Devuelve o define el objeto tipo de IVA.
        /// </summary>
        public TipoIVA _oTipoIva
        {
            get
            {
                if (_oTIva == null){ _oTIva = new TipoIVA(); }
                // The cached TipoIVA is reset and reloaded only when its code no longer matches
                // _cTipoIva, so repeated reads do not hit the database again.
                if (_oTIva._Codigo != _cTipoIva)
                {
                    _oTIva._New("");
                    _oTIva._Codigo = _cTipoIva;
                    _oTIva._Load();
                }
                return _oTIva;
            }
            set { _oTIva = value; }
        }

        /// <summary>
        /// Devuelve o define el tipo de IVA.
        /// </summary>
        public string _TipoIva
        {
            get { return _cTipoIva; }
            set
            {
                // Percentages and amounts are refreshed only when the code actually changes.
                bool lbChanged = _cTipoIva != value;
                _cTipoIva = value;

                if (lbChanged)
                {
                    _PorcenIVA = _oTipoIva._IVA; //Se obtiene el porcentaje del Iva
                    // Issued records take the surcharge setting from the client, and every other
                    // type takes it from the supplier. Both are read through the lazy getters that
                    // reload on an account change.
                    bool lbRecargo = _nTipo == 2 ? _oCliente._Recargo : _oProveedor._Recargo;
                    // The surcharge percentage is the type's own only when the party applies
                    // surcharge; otherwise it is zero.
                    _PorcenRec = lbRecargo ? _oTipoIva._Recargo : 0.00M;
                    // The total of base, VAT and surcharge is kept and split again with the new
                    // percentages.
                    _RecalcularBaseIvaRecargo();
                }
            }
        }

        /// <summary>
        /// Devuelve o define el porcentaje del IVA.
        /// </summary>
        public decimal _PorcenIVA
        {
            get { return _nPorcenIVA; }
            set
            {
                _nPorcenIVA = value;
            }
        }

        /// <summary>
        /// Devuelve o define el importe del IVA.
        /// </summary>
        public decimal _IVA
        {
            get { return _nIVA; }
            set
            {
                // Assigning the VAT amount triggers nothing else: the base and the surcharge stay
                // as they are.
                bool llChanged = _nIVA != value;
                _nIVA = value;
            }
        }

        /// <summary>
        /// Devuelve o define el porcentaje del recargo.
        /// </summary>
        public decimal _PorcenRec
        {
            get { return _nPorcenRec; }
            set
            {
                _nPorcenRec = value;
            }
        }

        /// <summary>
        /// Devuelve o define el importe del recargo.
        /// </summary>
        public decimal _Recargo
        {
            get { return _nRecargo; }
            set
            {
                bool llChanged = _nRecargo != value;
                _nRecargo = value;
            }
        }
        /// <summary>
        /// Datos SII, campos de información para generar en el xml con la información del SII.
        /// </summary>
        public IAsientosSII _DatosSII
        {
            get
            {
                // The SII data belongs to the entry, not to this object. Without an entry this
                // returns null.
                if (_oAsiento != null) { return _oAsiento._DatosSII; }
                return null;
            }
        }

        /// <summary>
        /// Devuelve o define la fecha del registro contable.
        /// </summary>
        public DateTime? _FechaRegistro
        {
            get
            {
                // The default applies only to borne (type 1) records. It is today when the line
                // has no entry or the company registers by recording date, and the entry date
                // otherwise. Issued records keep null, and once filled the value is cached.
                if (!_dFechaRegistro.HasValue && _Tipo == 1)
                {
                    Empresa.TipoFechaRegistro lType = EW_GLOBAL._Empresa._TipoFechaRegistro;
                    if (_oAsientoLinea._oAsiento == null || lType == Empresa.TipoFechaRegistro.FechaGrabacion)
                    {
                        _dFechaRegistro = DateTime.Today.Date;
                    }
                    else
                    {
                        _dFechaRegistro = _oAsiento._Fecha;
                    }
                }
                return _dFechaRegistro;
            }
            set
            {
                if (value.HasValue)
                {
                    // The time part is removed, so stored and compared registration dates are pure
                    // dates.
                    var ld = value.Value.Date;
                    value = ld;
                }
                _dFechaRegistro = value;
            }
        }

        /// <summary>
        /// Devuelve la fecha de la línea.
        /// </summary>
        public DateTime _FechaAsi
        {
            // The entry-line date, written as FECHA_ASI. It needs the owning line.
            get { return _oAsientoLinea._Fecha; }
        }

        /// <summary>
        /// Devuelve o define la fecha de la operación.
        /// </summary>
        public DateTime? _FechaOper
        {
            get
            {
                // On first read the operation date defaults to the invoice date _Fecha. It keeps
                // that value even if _Fecha changes later, and after this read it is never null.
                if (!_dFechaOper.HasValue)
                {
                    _dFechaOper = _Fecha;
                }
                return _dFechaOper;
            }
            set
            {
                // The time part is removed, as for the registration date.
                if (value.HasValue)
                {
                    var ld = value.Value.Date;
                    value = ld;
                }
                _dFechaOper = value;
            }
        }

        /// <summary>
        /// Devuelve o define el tipo de cuenta: 1 - Nacional, 2 - Europeo y 3 - Resto del Mundo.
        /// </summary>
        public int _TipoCuenta
        {
            // Holds the codes described above; CargarDatosIvaExento, Load and the _Cuenta setter
            // set it.
            get { return _nTipoCuenta; }
            set { _nTipoCuenta = value; }
        }

        /// <summary>
        /// Serie de la factura rectificativa.
        /// </summary>
        public string _SIIFraMod
        {
            get {
                // Without multi-invoice the value is read from and written to the entry's SII
                // data, so every record of the entry shares it. A null private value reads as
                // empty.
                if (!_lEsMultifactura) { return _DatosSII._SIIFraMod.Trim(); }
                if (_cSIIFraMod == null) { return string.Empty; }
                return _cSIIFraMod.Trim();
            }
            set
            {
                // The value is trimmed before it is stored in either place.
                if (!_lEsMultifactura) { _DatosSII._SIIFraMod = value.Trim(); }
                else { _cSIIFraMod = value.Trim(); }
            }
        }

        /// <summary>
        /// Devuelve o define el objeto cliente de los asientos.
        /// </summary>
        public Cliente _oCliente
        {
            get
            {
                // Created on first use from the current account, and reloaded whenever the account
                // has changed since.
                if (_oCli == null) { _oCli = new Cliente(_Cuenta); }
                else if (_oCli._Codigo != _Cuenta) { _oCli._Codigo = _Cuenta; _oCli._Load(); }
                return _oCli;
            }
            set { _oCli = value; }
        }

        /// <summary>
        /// Devuelve o define el objeto proveedor del asiento.
        /// </summary>
        public Proveedor _oProveedor
        {
            get
            {
                // Same lazy pattern as _oCliente, keyed on the current account.
                if (_oProv == null) { _oProv = new Proveedor(_Cuenta); }
                else if (_oProv._Codigo != _Cuenta) { _oProv._Codigo = _Cuenta; _oProv._Load(); }
                return _oProv;
            }
            set { _oProv = value; }
        }

        /// <summary>
        /// Identificador del padre (ASIENTOS_LIN.GUID_ID).
        /// </summary>
        public string _Guid_Id { get { return _cGuid_Id; } }

        /// <summary>
        /// Ejercicio presentación.
        /// </summary>
        public int _EjerLiq { get { return _nEjercicioLiquidacion; } set { _nEjercicioLiquidacion = value; } }
        /// <summary>
        /// Liquidación.
        /// </summary>
        public int _Liquidacion { get { return _nLiquidacion; } set { _nLiquidacion = value; } }
        /// <summary>
        /// Ejercicio presentación de la operación.
        /// </summary>
        public int _EjerliqOp { get { return _nEjerliqOp; } set { _nEjerliqOp = value; } }
        /// <summary>
        /// Liquidación de la operación.
        /// </summary>
        public int _LiqOp { get { return _nLiqOp; } set { _nLiqOp = value; } }
        /// <summary>
        /// Transición de ejercicio anterior.
        /// </summary>
        public bool _TrasEjAnt { get { return _lTrasEjAnt; } set { _lTrasEjAnt = value; } }
        /// <summary>
        /// Asiento en ejercicio posterior
        /// </summary>
        public bool _AsiEjePost { get { return _lAsiEjePost; } set { _lAsiEjePost = value; } }
        /// <summary>
        /// identificador del guid del documento origen del asiento.
        /// </summary>
        public string _GuidFactura { get { return _oAsientoLinea?._oAsiento?._GuidFactura??string.Empty; } }
        #endregion

        #region"CONSTRUCTOR / DESTRUCTOR"

        /// <summary>
        /// Contructor del objeto Auxiliar de tipo IVA EXENTO.
        /// </summary>
        /// <param name="toAsiento">Objeto Asiento de tipo IAsientos.</param>
        /// <param name="tdrIvaExento">DataRow del datatable de IVA EXENTO.</param>
        /// <param name="tlClonar">Indica que esta clonando parte de los datos de IVA EXENTO y no debe pasar por el método>CargarDatosIvaExento().</param>
        public AsientosDatosIvaExento(IAsientos toAsiento, DataRow tdrIvaExento = null, bool tlClonar = false)
        {
            // The global currency must exist before any amount conversion. With tlClonar the
            // object keeps its defaults for _Clonar to fill. Otherwise it is loaded from the row,
            // or proposed from the line when no row is given.
            InicializarDatosIvaExento();
            _oAsiento = toAsiento;
            if (tlClonar) { return; }
            if (tdrIvaExento != null) { Load(tdrIvaExento); }
            else { CargarDatosIvaExento(); }
        }

        /// <summary>
        /// Contructor del objeto Auxiliar de tipo IVA EXENTO.
        /// </summary>
        /// <param name="toAsientoLinea">Objeto Asiento de tipo IAsientosLinea.</param>
        /// <param name="tdrIvaExento">DataRow del datatable de IVA EXENTO.</param>
        /// <param name="tlClonar">Indica que esta clonando parte de los datos de IVA EXENTO y no debe pasar por el método>CargarDatosIvaExento().</param>
        public AsientosDatosIvaExento(AsientosLinea toAsientoLinea, DataRow tdrIvaExento = null, bool tlClonar = false)
        {
            InicializarDatosIvaExento();
            _oAsientoLinea = toAsientoLinea;
            // The entry is taken from the line, so both references point to the same entry.
            _oAsiento = _oAsientoLinea._oAsiento;
            if (tlClonar) { return; }
            if (tdrIvaExento != null){ Load(tdrIvaExento); }
            else { CargarDatosIvaExento(); }
        }

        /// <summary>
        /// Revisa cambios producidos en asiento y datos para duplicar/borrar registros en ejercicio anterior.
        /// </summary>
        /// <param name="tdFechaOperAnt">Antigua fecha de la operación.</param>
        /// <param name="tdFechaOperNew">Nueva fecha de la operación.</param>
        [ExcludeFromCodeCoverage]
        private void RevisarDuplicarRegIvaExenReperEjerAntSegunFechaOper(DateTime? tdFechaOperAnt, DateTime? tdFechaOperNew)
        {
            // When a previous operation date is known, the entry first removes or updates the
            // previous-year duplicate that corresponded to it. The trailing 2 is the issued-VAT
            // type.
            if (tdFechaOperAnt != null)
            {
                _oAsientoLinea._oAsiento.RevisarBorrarRegIvaReperExenDuplEjerAnt(_Empresa, _Factura, _Asi, tdFechaOperAnt, tdFechaOperNew, 2);
            }

            // Bounds of the current financial period, taken from the global variables.
            DateTime ldIniEj = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFinEj = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            bool llExisteWhereRegEjerAnt = false;
            // A previous-year copy is needed only when the new operation date is before the
            // current period and falls inside the previous year's periodoini..periodofin range,
            // and only when the entry holds that range. A date before the current period but
            // outside that range leaves the flag false.
            if (tdFechaOperNew != null && tdFechaOperNew < ldIniEj && _oAsientoLinea._oAsiento._DicEjerAntDatos.Count > 0)
            {
                if (tdFechaOperNew >= Convert.ToDateTime(_oAsientoLinea._oAsiento._DicEjerAntDatos["periodoini"]) && tdFechaOperNew <= Convert.ToDateTime(_oAsientoLinea._oAsiento._DicEjerAntDatos["periodofin"]))
                {
                    llExisteWhereRegEjerAnt = true;
                }
            }

            // These parameters are shared by the previous-year queries and by the final
            // current-year update; @trasejant is added at the end.
            List<DB.QueryParams> lQuery = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", _Empresa, SqlDbType.NVarChar),
                new DB.QueryParams("@factura", _Factura, SqlDbType.NVarChar),
                new DB.QueryParams("@asi", _Asi, SqlDbType.NVarChar)
            };
            if (llExisteWhereRegEjerAnt)
            {
                DataTable ldt = new DataTable();
                // Table name for the previous-year database, resolved by DB.SQLDatabase for
                // "gestion-1".
                string lstrDatabase = DB.SQLDatabase("gestion-1", "iva_exen");
                DB.SQLExecParams("select empresa, factura from " + lstrDatabase + " where empresa=@empresa and asi=@asi", ref ldt, lQuery);
                // True when this record's asi is not yet in the previous-year table. That decides
                // between INSERT and UPDATE below.
                bool dsOriLineNoExiste = ldt.Rows.Count == 0;
                FUNCTIONS._DisposeDatatable(ldt);
                if (dsOriLineNoExiste)
                {
                    DataTable ldtds = new DataTable();
                    // Collects the asi of every issued exempt line in the entry. Each becomes an
                    // asi!= condition, so the next query looks only for records of the same
                    // invoice that belong to none of them. If none are found, the query falls back
                    // to asi!=@asi.
                    List<string> lstAsiNoExc = (from lin in _oAsientoLinea._oAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == 2) select lin._DatosIvaExento._Asi).ToList();
                    string lstValoresWhereAsi = string.Empty;
                    //Por cada línea a diferencia de la actual, insertar/actualizar una sola vez el registro de asiento origen
                    foreach (string lcIvaExenAsientoPartidItem in lstAsiNoExc)
                    {
                        lstValoresWhereAsi += (!string.IsNullOrWhiteSpace(lstValoresWhereAsi) ? " and " : " ") + " asi!=" + DB.SQLString(lcIvaExenAsientoPartidItem) + " ";
                    }
                    if (string.IsNullOrWhiteSpace(lstValoresWhereAsi))
                    {
                        lstValoresWhereAsi = " asi!=@asi ";
                    }
                    // If another issued record of the same invoice is already in the previous
                    // year, the method returns early. Only one record per invoice is copied, and
                    // the final TRASEJANT update is skipped.
                    DB.SQLExecParams("select empresa, factura, fecha, fechaoper from " + lstrDatabase + " where empresa=@empresa and factura=@factura and tipo=2 and " + lstValoresWhereAsi, ref ldtds, lQuery);
                    bool lbExisteMismoOriginal = ldtds.Rows.Count > 0;
                    FUNCTIONS._DisposeDatatable(ldtds);
                    if (lbExisteMismoOriginal) { return; }
                }
                // While the copy is written, TrasEjAnt is false and AsiEjePost is true, so the
                // previous-year row is marked as coming from a later year. The flags are set back
                // to the current-year values afterwards.
                _TrasEjAnt = false;
                _AsiEjePost = true;
                string sqlIva = string.Empty;
                // Insert when the row is absent, update when it exists. For "gestion-1", InsertIVA
                // never adds the IF EXISTS guard, because that guard is only built for GESTION.
                if (dsOriLineNoExiste){ sqlIva = InsertIVA("gestion-1"); }
                else{ sqlIva = UpdateIVA("gestion-1"); }
                DB.SQLExec(sqlIva);
                if (dsOriLineNoExiste)
                {
                    // The guid_id of the current-year record is read and written into the new
                    // previous-year row, so both rows share the identifier.
                    string lcGuid = Convert.ToString(DB.SQLValor("iva_exen", "empresa=" + DB.SQLString(_Empresa) + " and asi" , _Asi, "guid_id", "gestion"));
                    sqlIva = "update " + DB.SQLDatabase("gestion-1", "iva_exen") + " set guid_id=" + DB.SQLString(lcGuid) + " where empresa=" + DB.SQLString(_Empresa) + " and asi=" + DB.SQLString(_Asi);
                    DB.SQLExec(sqlIva);
                }
                // From here TrasEjAnt means a copy exists in the previous year. In every path that
                // reaches the final update, AsiEjePost is reset to false.
                _TrasEjAnt = true;
            }
            else
            {
                _TrasEjAnt = false;
            }
            _AsiEjePost = false;
            // The bit parameter is passed as the text "true" or "false".
            lQuery.Add(new DB.QueryParams("@trasejant", _TrasEjAnt ? "true" : "false", SqlDbType.Bit));

            // Updates the current-year row only: it stores the TRASEJANT flag and always clears
            // ASIEJEPOST.
            DB.SQLExecParams("update " + DB.SQLDatabase("gestion", "iva_exen") + " set trasejant=@trasejant, asiejepost=0 where empresa=@empresa and asi=@asi", lQuery);
                        
        }

        /// <summary>
        /// Crea copia de la línea antes de modificarla para que se pueda saber si se ha modificado y se envíe al SII.
        /// </summary>
        protected internal void _CopiaLinea()
        {
            // Call this before editing. The snapshot, together with the SII data's own copy, is
            // what InsertUpdateLinea later compares to tell Update from Nothing.
            _dicLineaCopia = DiccionarioLinea();
            ((AsientosSII)_DatosSII)._CopiaLinea();
        }

        /// <summary>
        /// Inicializa las variables del objeto
        /// </summary>
        private void InicializarDatosIvaExento()
        {
            // Amount conversions compare against EW_GLOBAL._Moneda._Codigo, so the global currency
            // is created from wc_moneda if it is missing.
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new Divisa();
                EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }
        }
        /// <summary>
        /// Carga un datarow con los datos de IVA EXENTO a los atributos del objeto.
        /// </summary>
        /// <param name="tdrIvaExento">DataRow.</param>
        [ExcludeFromCodeCoverage]
        private void Load(DataRow tdrIvaExento)
        {
            // Old and new account are set to the same value, so loading does not count as a
            // change.
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = Convert.ToString(tdrIvaExento["cuenta_exen"]);
            _cAsi = Convert.ToString(tdrIvaExento["asi_exen"]);
            _nImporte = Convert.ToDecimal(tdrIvaExento["importe_exen"]);
            _nImporteDiv = Convert.ToDecimal(tdrIvaExento["importediv_exen"]);
            _nPorcenIVA = Convert.ToDecimal(tdrIvaExento["porcen_iva_exen"]);
            _nIVA = Convert.ToDecimal(tdrIvaExento["iva_exen"]);
            _nPorcenRec = Convert.ToDecimal(tdrIvaExento["porcen_rec_exen"]);
            _nRecargo = Convert.ToDecimal(tdrIvaExento["recargo_exen"]);
            _nTipo = Convert.ToInt32(tdrIvaExento["tipo_exen"]);
            _dFecha = Convert.ToDateTime(tdrIvaExento["fecha_exen"]);
            _cTipoIva = Convert.ToString(tdrIvaExento["tipo_iva_exen"]);
            // Operation and registration dates are taken only when the column holds a DateTime. A
            // DBNull leaves them null, so the getters apply their defaults later.
            if (tdrIvaExento["fechaoper"].GetType().ToString().Trim().ToLower() == "system.datetime") _dFechaOper = Convert.ToDateTime(tdrIvaExento["fechaoper"]);
            if (tdrIvaExento["fecharegis"].GetType().ToString().Trim().ToLower() == "system.datetime") _dFechaRegistro = Convert.ToDateTime(tdrIvaExento["fecharegis"]);
            _nTipoCuenta = Convert.ToInt32(tdrIvaExento["tipoc"]);
            _cSIIFraMod = Convert.ToString(tdrIvaExento["siiframod"]).Trim();
            _cGuid_Id = Convert.ToString(tdrIvaExento["guid_id_exen"]).Trim();
            _nEjercicioLiquidacion = Convert.ToInt32(tdrIvaExento["ejer_liq_exen"]);
            _nLiquidacion = Convert.ToInt32(tdrIvaExento["liquidacio_exen"]);
            _nEjerliqOp = Convert.ToInt32(tdrIvaExento["ejerliq_op_exen"]);
            _nLiqOp = Convert.ToInt32(tdrIvaExento["liq_op_exen"]);
            _lTrasEjAnt = Convert.ToBoolean(tdrIvaExento["trasejant"]);
            _lAsiEjePost = Convert.ToBoolean(tdrIvaExento["asiejepost"]);

            #region "Revisar si es exento"
            // The VAT type counts as excluded from SII when MODTIPO has a row for this company and
            // type with tipo EXCLUI or DOI and model 340. Model 417 is also accepted when the
            // company's SII territory, or its second managed territory, is 5.
            bool lbEsExento = false;
            try
            {
                DataTable ldtti = new DataTable();
                try
                {
                    string lcSQL = "SELECT TOP 1 tipo_iva " +
                    "FROM " + DB.SQLDatabase("MODTIPO") +
                    " WHERE empresa = " + DB.SQLString(_Empresa) +
                    " AND tipo_iva = " + DB.SQLString(_cTipoIva) +
                    " AND (tipo = " + DB.SQLString("EXCLUI") + " OR tipo = " + DB.SQLString("DOI") + ")" +
                    " AND (modelo = " + DB.SQLString("340");
                    bool llPesoque = EW_GLOBAL._Empresa._SIITerri == 5;
                    llPesoque = llPesoque || (EW_GLOBAL._Empresa._SIIGestionTerritorios && EW_GLOBAL._Empresa._SIITerriTerritorio2 == 5);
                    if (llPesoque) { lcSQL += " OR modelo = " + DB.SQLString("417"); }
                    lcSQL += ")";
                    // If the query fails, an error is logged and the type is treated as not
                    // excluded. Exceptions are logged too, never thrown.
                    if (DB.SQLExec(lcSQL, ref ldtti))
                    {
                        lbEsExento = ldtti != null && ldtti.Rows.Count > 0;
                    }
                    else
                    {
                        DB.Registrar_Error(new Exception("No se ha podido comprobar si el tipo de IVA esta excluido del SII."));
                    }
                }
                finally
                {
                    // The DataTable is released in every path.
                    FUNCTIONS._DisposeDatatable(ref ldtti);
                }
            }
            catch (Exception ex){ DB.Registrar_Error(new Exception("Error al comprobar si el tipo de IVA esta excluido del SII.", ex)); }
            #endregion

            //Si no hemos cargado los datos del SII cargamos, evitando que tenga sentido si no tiene datos.
            if (_DatosSII != null && !_DatosSII._SIICargado && !lbEsExento) { _DatosSII._Load(tdrIvaExento); }
            //Cuando ha sido cargado se crea el objeto auxiliar y se copian los datos, para que luego se compare el copiado de la línea con el original.
            if (_DatosSII._SIICargado)
            {
                // Once SII data is loaded, a private clone is taken and snapshotted, so later
                // edits to the entry's SII data can be detected by InsertUpdateLinea.
                if (_oDatosSII == null) { _oDatosSII = new AsientosSII(_oAsientoLinea._oAsiento._eTipoAsiento); }
                _oDatosSII._Clonar(_oAsientoLinea._oAsiento._DatosSII);
                ((AsientosSII)_oDatosSII)._CopiaLinea();
            }
        }

        /// <summary>
        /// Carga los datos del asiento o línea con los datos del IVA EXENTO que queremos para la propuesta.
        /// </summary>
        private void CargarDatosIvaExento()
        {
            // Clients give issued (2) records, and suppliers or workers give borne (1) records.
            // Other accounts keep the current type.
            string lcC = string.Empty;
            lcC = _oAsientoLinea._Cuenta;
            if (CONTABILIDAD._EsCliente(lcC)) { _nTipo = 2; }
            else if (CONTABILIDAD._EsProveedor(lcC) || CONTABILIDAD._EsTrabajador(lcC)){ _nTipo = 1; }
            // Assigned through the property, so validation, account type, VAT-type proposal and
            // amount recalculation all run.
            _Cuenta = lcC;
            // The invoice lookup has to come before the dates, because the entry returns the dates
            // for the _Factura that this call stores on the line.
            ConsultarFacturaProveedor();
            _dFecha = ((Asientos)_oAsiento)._FechaFactura(_Factura);
            // The operation date and the registration date are looked up per invoice and per line
            // number; the invoice date per invoice only.
            _dFechaOper = ((Asientos)_oAsiento)._FechaFactura(_Factura, true, _oAsientoLinea._Linea);
            _dFechaRegistro = ((Asientos)_oAsiento)._FechaRegistroContable(_Factura, _oAsientoLinea._Linea);
        }

        /// <summary>
        /// Busca la factura en asiento no en líneas, por si la línea todavía no está creada esta capturando la del asiento.
        /// </summary>
        private void ConsultarFacturaProveedor()
        {
            // Runs only when the entry has an invoice list. When several entries match the
            // account, the last one wins.
            if (_oAsientoLinea._oAsiento._Facturas != null)
            {
                string lcFactura = string.Empty;
                string lcProveedorFactura = string.Empty;
                IEnumerable<IAsientosBaseDatosIva> lopaListaFactura = _oAsientoLinea._oAsiento._Facturas.Where(lin => lin._Cuenta == _Cuenta);
                if (lopaListaFactura.Count() > 0)
                {
                    lcFactura = lopaListaFactura.Last()._Factura;
                    // The supplier is recorded only for purchase-invoice entries with a non-empty
                    // invoice.
                    if (!string.IsNullOrWhiteSpace(lcFactura) && _oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        lcProveedorFactura = lopaListaFactura.Last()._Cuenta;
                    }
                }
                // The line's supplier and invoice are overwritten even when nothing matched, in
                // which case both become empty.
                _oAsientoLinea._Proveedor = lcProveedorFactura;
                _oAsientoLinea._cFactura = lcFactura;
            }
        }

        /// <summary>
        /// Descarga los datos del objeto
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void DescargarDatos(bool tlBorrarLinea = false)
        {
            // Resets every field to the constructor-like state after a delete. The registration
            // date becomes today rather than null, and the line's invoice is cleared as well.
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = string.Empty;
            _cAsi = string.Empty;
            _nImporte = 0;
            _nImporteDiv = 0;
            _nPorcenIVA = 0;
            _IVA = 0.0M;
            _nPorcenRec = 0;
            _nRecargo = 0;
            _nTipo = 2;
            _dFecha = DateTime.Today;
            _cTipoIva = string.Empty;
            _dFechaRegistro = DateTime.Today;
            _dFechaOper = null;
            if (_oAsientoLinea != null)
            {
                _oAsientoLinea._cFactura = string.Empty;
            }
            _nTipoCuenta = 0;
            _cSIIFraMod = string.Empty;
            _cGuid_Id = string.Empty;
            _nEjercicioLiquidacion = 0;
            _nLiquidacion = 0;
            _nEjerliqOp = 0;
            _nLiqOp = 0;
            
            // Clearing the snapshot and cached objects makes the next save an Insert and forces
            // the client, supplier and VAT type to reload.
            _dicLineaCopia = null;
            _oDatosSII = null;
            _oTIva = null;
            _oCli = null;
            _oProv = null;
            lValidarExisteLineaAsiento = false;
            _lTrasEjAnt = false;
            _lAsiEjePost = false;
        }

        /// <summary>
        /// Devuelve el importe en la moneda del asiento.
        /// </summary>
        /// <param name="tnImporteDiv">Importe.</param>
        private void CalcularImporte(decimal tnImporteDiv)
        {
            // Converts the entry-currency amount into the company currency, the reverse of the
            // _Importe setter. When conversion is off, _nImporte is left untouched.
            if (!_llConversion) { return; }
            dynamic lbValidoMonedaOrigen = _oAsiento == null || _oAsiento._Divisa == EW_GLOBAL._Moneda._Codigo;
            if (lbValidoMonedaOrigen || string.IsNullOrWhiteSpace(_oAsiento._Divisa))
            {
                _nImporte = tnImporteDiv;
            }
            else
            {
                _nImporte = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(tnImporteDiv, _oAsiento._Divisa, EW_GLOBAL._Moneda._Codigo, _oAsiento._Cambio);
            }
        }

        /// <summary>
        /// Calcula el recargo en función del importe y porcentaje de recargo.
        /// </summary>
        private void CalcularRecargo()
        {

            // Example: base 100, surcharge 5.2%, 2 decimals gives 5.20. With no surcharge
            // percentage, a positive stored surcharge is set to zero and other values are left as
            // they are.
            if (_PorcenRec > 0)
            {
                int ln_deci = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                _Recargo = FUNCTIONS._Round(_Importe * _PorcenRec / 100, ln_deci);
            }
            else
            {
                if (_Recargo > 0) _Recargo = 0;
            }
        }

        /// <summary>
        /// Propuesta de referencia de iva cuando se introduce la cuenta.
        /// </summary>
        private void PropuestaTipoIVA()
        {
            // A proposal is made only during manual entry with automatic proposal on, and only for
            // a non-empty client or supplier account.
            if (!(!_oAsientoLinea._lEsTipoEntradaAsientos || !_oAsientoLinea._oAsiento._PropuestaAutomatica || string.IsNullOrWhiteSpace(_Cuenta) || (!CONTABILIDAD._EsCliente(_Cuenta) && !CONTABILIDAD._EsProveedor(_Cuenta))))
            {
                string lcRefIVA = string.Empty;
                // The party's own VAT type is tried first: the client's for issued records, the
                // supplier's for borne ones.
                if (_Tipo == 2) { lcRefIVA = _oCliente._TipoIVA; }
                else if (_Tipo == 1) { lcRefIVA = _oProveedor._TipoIVA; }

                if (string.IsNullOrWhiteSpace(lcRefIVA))
                {
                    DataTable ldtri = new DataTable();
                    // Fallback: the TIPO_IVA code flagged exempt is used only when exactly one
                    // exists. With zero or several, no type is proposed.
                    if (DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") +" where exento = 1", ref ldtri) && ldtri.Rows.Count == 1)
                    {
                        lcRefIVA = Convert.ToString(ldtri.Rows[0]["codigo"]);
                    }
                    FUNCTIONS._DisposeDatatable(ref ldtri);
                }

                if (!string.IsNullOrWhiteSpace(lcRefIVA))
                {
                    using (TipoIVA loIva = new TipoIVA())
                    {
                        loIva._Codigo = lcRefIVA;
                        // A candidate that is not an exempt VAT type is discarded, so this object
                        // only proposes exempt types.
                        if (!loIva._IVA_Exento) { lcRefIVA = string.Empty; }
                    }
                }

                // Assigning through the property reloads the percentages and splits the amounts
                // again. The amount proposal runs even when no type was found.
                if (!string.IsNullOrWhiteSpace(lcRefIVA)) _TipoIva = lcRefIVA;
                PropuestaImporte();
            }
        }

        /// <summary>
        /// Propone un importe para la propuesta automática si no tiene.
        /// </summary>
        private void PropuestaImporte()
        {
            // An amount is proposed only when base, VAT and surcharge add up to zero, so an amount
            // already entered is never overwritten.
            decimal lnTotal = _Importe + _IVA + _Recargo;
            if (!(!_oAsientoLinea._lEsTipoEntradaAsientos || !_oAsientoLinea._oAsiento._PropuestaAutomatica || string.IsNullOrWhiteSpace(_Cuenta) || (!CONTABILIDAD._EsCliente(_Cuenta) && !CONTABILIDAD._EsProveedor(_Cuenta)) || lnTotal != 0))
            {
                decimal lnImporte;
                List<IAsientosLinea> lstLinies;
                // The line helper returns a candidate amount and the other lines it considered.
                // That amount is used unless the check below replaces it.
                _oAsientoLinea._LineaAsientos._ImporteLineaAsiento(_oAsiento, _oAsientoLinea, out lstLinies, out lnImporte);
                // When the line has debit or credit, no other lines were returned and the
                // not-subject helper returns false, the line's own balance is used. For example, a
                // client line with debit 121 and credit 0 gives 121, and a supplier line gives
                // credit minus debit. Multi-currency lines use the currency columns.
                if (_oAsientoLinea._Debe + _oAsientoLinea._Haber != 0 && lstLinies != null && lstLinies.Count == 0 && !_oAsientoLinea._LineaAsientos._ImporteLineaNoSujeto(_oAsiento, _oAsientoLinea, out lnImporte))
                {
                    if (CONTABILIDAD._EsCliente(_Cuenta)) { lnImporte = _oAsientoLinea._Multidivisa ? _oAsientoLinea._DebeDiv - _oAsientoLinea._HaberDiv : _oAsientoLinea._Debe - _oAsientoLinea._Haber; }
                    else { lnImporte = _oAsientoLinea._Multidivisa ? _oAsientoLinea._HaberDiv - _oAsientoLinea._DebeDiv : _oAsientoLinea._Haber - _oAsientoLinea._Debe; }
                }
                // The total is split into base, VAT and surcharge and assigned as the base.
                _AsignarImporte(lnImporte);
            }
        }
        #endregion

        #region"FUNCIONES PUBLICAS"

        /// <summary>
        /// Clonar los datos de otro objeto IAsientosDatosIvaExento a una variable de tipo IAsientosDatosIvaExento.
        /// </summary>
        /// <param name="toIIvaExento">Objeto de tipo IAsientosDatosIvaExento.</param>
        public void _Clonar(IAsientosDatosIvaExento toIIvaExento)
        {
            // Fields are copied directly, bypassing the validating setters, so cloning fires no
            // account event and does no recalculation. The account is set as both old and new
            // value.
            _cEmpresa = toIIvaExento._Empresa;
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = toIIvaExento._Cuenta;
            // A fresh client or supplier object is built for the copied account, so the lazy
            // getters do not reload it on first use.
            if (FUNCTIONS._Es_Cliente(toIIvaExento._Cuenta)) { _oCli = new Cliente(toIIvaExento._Cuenta); }
            else if (FUNCTIONS._Es_Proveedor(toIIvaExento._Cuenta)) { _oProv = new Proveedor(toIIvaExento._Cuenta); }
            _cAsi = toIIvaExento._Asi;
            _nImporte = toIIvaExento._Importe;
            _nImporteDiv = toIIvaExento._ImporteDiv;
            _PorcenIVA = toIIvaExento._PorcenIVA;
            _IVA = toIIvaExento._IVA;
            _PorcenRec = toIIvaExento._PorcenRec;
            _Recargo = toIIvaExento._Recargo;
            _nTipo = toIIvaExento._Tipo;
            _dFecha = toIIvaExento._Fecha;
            _cTipoIva = toIIvaExento._TipoIva;
            // Both dates are read through the source's getters, which can fill default values on
            // the source object as a side effect.
            _dFechaRegistro = toIIvaExento._FechaRegistro;
            _dFechaOper = toIIvaExento._FechaOper;
            _nTipoCuenta = toIIvaExento._TipoCuenta;
            _cSIIFraMod = toIIvaExento._SIIFraMod;
            _nEjercicioLiquidacion = toIIvaExento._EjerLiq;
            _nLiquidacion = toIIvaExento._Liquidacion;
            _nEjerliqOp = toIIvaExento._EjerliqOp;
            _nLiqOp = toIIvaExento._LiqOp;
            _lTrasEjAnt = toIIvaExento._TrasEjAnt;
            _lAsiEjePost = toIIvaExento._AsiEjePost;
            // The source must be an AsientosDatosIvaExento, because it is cast to reach its line.
            // When both objects have entries, the invoice-date-changed flag is carried over.
            if (((AsientosDatosIvaExento)toIIvaExento)._oAsientoLinea != null && ((AsientosDatosIvaExento)toIIvaExento)._oAsientoLinea._oAsiento != null)
            {
                _oAsientoLinea._oAsiento._lFechaFacturaChanged = ((AsientosDatosIvaExento)toIIvaExento)._oAsientoLinea._oAsiento._lFechaFacturaChanged;
            }
            // The target entry gets an SII object before cloning. Its entry type comes from the
            // source entry when one exists, and is AsientoDefecto otherwise.
            if (_oAsientoLinea._oAsiento._oDatosSII == null)
            {
                eTipoAsiento leTipoAsiento = eTipoAsiento.AsientoDefecto;
                if (((AsientosDatosIvaExento)toIIvaExento)._oAsientoLinea != null && ((AsientosDatosIvaExento)toIIvaExento)._oAsientoLinea._oAsiento != null) { leTipoAsiento = ((AsientosDatosIvaExento)toIIvaExento)._oAsientoLinea._oAsiento._eTipoAsiento; }
                _oAsientoLinea._oAsiento._DatosSII = new AsientosSII(leTipoAsiento);
            }
            _DatosSII._Clonar(toIIvaExento._DatosSII);
        }

        /// <summary>
        /// Inserta o modifica un registro IVA EXENTO.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _Save()
        {
            // An invalid entry number fails the save. When the line has no VAT or retention to
            // save, or there is no account or invoice, the method returns true without touching
            // the database.
            if (_oAsientoLinea != null && !_oAsientoLinea._ValidarNumeroAsiento()) { return false; }
            if (_oAsientoLinea != null && !_oAsientoLinea._SaveIVAoRetencion()){ return true; }
            if (string.IsNullOrWhiteSpace(_Cuenta) || string.IsNullOrWhiteSpace(_Factura)) { return true; }

            bool llInsert = false;
            bool llRet = true;
            string lcSQL = string.Empty;

            //Registra por si borra y pone en tránsito a inserción de nuevo, así no entra en modo inserción.
            DateTime? ldFechaOperAnt = _dicLineaCopia != null && _dicLineaCopia.ContainsKey("_FechaOper") ? (DateTime?)_dicLineaCopia["_FechaOper"] : null;

            // The previous snapshot is kept so it can be restored on failure. That way the next
            // save still sees the pending changes, because InsertUpdateLinea replaces the
            // snapshot.
            Dictionary<string, object> ldicLineaCopiaPrevia = _dicLineaCopia;
            InsertUpdateLinea();

            // Nothing changed since the last snapshot: no SQL is sent and llRet stays true.
            if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing)
            {
                // Fails when the invoice already has a borne or issued VAT record for this account
                // in the entry. The entry's error message is written to the analysis log.
                if (!ValidacionesLineaExento())
                {
                    _dicLineaCopia = ldicLineaCopiaPrevia;
                    DB.Escribir_En_Log_Analisis(_oAsientoLinea._oAsiento._Mensaje_Error);
                    return false;
                }

                var ls = _Asi;
                // The key is taken from the line before any SQL is built, because INSERT writes it
                // and UPDATE filters by it.
                _cAsi = _oAsientoLinea._Asi;
                // The line is flagged as exempt before the entry type is recomputed. For sales and
                // purchase invoice entries, the rectification data for the invoice is then
                // reviewed.
                _oAsientoLinea._llEsIvaExento = true;
                ((Asientos)_oAsiento)._Tipo_Asiento();
                if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta || _oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    _oAsientoLinea._oAsiento._RevisionSiiRectDatos(_Factura);
                }

                switch (_eInsertUpdate)
                {
                    case eTipoActualizacionAsiento.Insert:
                        llInsert = true;
                        lcSQL = InsertIVA();
                        break;
                    case eTipoActualizacionAsiento.Update:
                        lcSQL = UpdateIVA();
                        break;
                }

                // On failure the previous snapshot is restored, so a retry compares against the
                // same baseline.
                llRet = DB.SQLExec(lcSQL);
                if (!llRet) { _dicLineaCopia = ldicLineaCopiaPrevia; }

                // Only issued records of non-rectifying invoices are reconciled with the previous
                // year, using the operation date before and after this save.
                if (llRet && _Tipo == 2 && !CONTABILIDAD._EsNumeroFacturaRectificativa(_Factura)){ RevisarDuplicarRegIvaExenReperEjerAntSegunFechaOper(ldFechaOperAnt, _FechaOper); }
            
                // A failed insert clears the exempt flag on the line. A failed update leaves it as
                // it was.
                if (!llRet && llInsert)
                {
                    _oAsientoLinea._llEsIvaExento = false;
                }
                else if (llRet)
                {
                    // On success the account, invoice, dates and rectified-invoice series are
                    // pushed to the entry for this invoice and line. A null registration date
                    // reaches the entry as DateTime.MinValue through Convert.ToDateTime.
                    if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra){ _oAsientoLinea._Proveedor = _Cuenta; }
                    _oAsientoLinea._Factura = _Factura;
                    ((Asientos)_oAsiento)._RevisionClienteProveedor(_Cuenta, _Factura);
                    ((Asientos)_oAsiento)._RevisionFechaFactura(_Fecha, _Factura, false,_oAsientoLinea._Linea);
                    ((Asientos)_oAsiento)._RevisionFechaFactura(Convert.ToDateTime(_FechaOper), _Factura, true, _oAsientoLinea._Linea);
                    ((Asientos)_oAsiento)._RevisionFechaRegistroContable(Convert.ToDateTime(_FechaRegistro), _Factura, _oAsientoLinea._Linea);
                    ((Asientos)_oAsiento)._RevisionSiiFraMod(_SIIFraMod, _Factura, _oAsientoLinea._Linea);
                    // The counterpart is assigned only when a manual-entry line is inserted, not
                    // on updates.
                    if (_oAsientoLinea._lEsTipoEntradaAsientos && _eInsertUpdate == eTipoActualizacionAsiento.Insert) { _oAsientoLinea._AsignarContrapartidaAsientoManual(); }
                    _oAsientoLinea._oAsiento?._RevisarReferenciaCatastral(_Cuenta, false);
                }
            }
            return llRet;
        }

        /// <summary>
        /// Generar sentencia de inserción en BBDD.
        /// </summary>
        /// <param name="tcDatabase">Database donde hay que insertar.</param>
        /// <returns>Devuelve la sentencia de inserción.</returns>
        [ExcludeFromCodeCoverage]
        private string InsertIVA(string tcDatabase = "GESTION")
        {
            #region "Sentencia SQL"
            StringBuilder sqlIVAExt = new StringBuilder();
            // The user stamp has the form user#MACHINE#osuser, with user and machine in upper
            // case.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();

            string lcValidarExisteLineaAsiento = string.Empty;
            tcDatabase = tcDatabase.ToUpper().Trim();

            // The IF EXISTS guard is built only for GESTION, when InsertUpdateLinea found the line
            // in the database and the entry is balanced. The row is then inserted only if the
            // entry's ASIENTOS row exists. For an unbalanced entry the error message is cleared
            // and no guard is added.
            if (tcDatabase == "GESTION")
            {
                if (lValidarExisteLineaAsiento)
                {
                    if (!_oAsientoLinea._oAsiento._Asiento_Descuadrado())
                    {
                        lcValidarExisteLineaAsiento = "IF EXISTS(SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + "\r\n" +
                                    "                       where empresa = " + DB.SQLString(_Empresa) + " and asi = " + DB.SQLString(_Asi) + ")";
                    }
                    else{ _oAsiento._Mensaje_Error = ""; }
                }
                // The flag is consumed here, so a later insert decides again.
                lValidarExisteLineaAsiento = false;
            }

            sqlIVAExt.Append("\r\n" + lcValidarExisteLineaAsiento + " " );
            // Values follow the column list one to one, so a new column needs an added value at
            // the same position. Unlike UpdateIVA, the insert does not write SIIESTADO or
            // MODIFIED.
            sqlIVAExt.Append("\r\n" +
            "                        Insert Into " + DB.SQLDatabase(tcDatabase, "IVA_EXEN") + "\r\n" +
            "                            (USUARIO, EMPRESA, CUENTA, FACTURA, ASI, IMPORTE, TIPO, FECHA, TIPO_IVA, PORCEN_IVA, IVA, PORCEN_REC, RECARGO,\r\n" +
            "                            SIIF1NOID,SIIF2,SIIF2ID,SIIGAS,SIIPREVIO,SIINIFSUC,SIIRAZSUC,SIIEXENTA,SIIDUAORI,SIIDUAFRE,SIIORITIP,SIIORICAN,SIIORIFRA,\r\n" +
            "                            SIIORIFEC,SIIORIFOP,SIIORIEJE,SIIORIBAS,SIIORIIVA,SIIORIREC,SIIORIMOT,SIITERCERO,TBTERCERO,SIINUMINI,SIINUMFIN,SIITRANSF,SIIDESCOPE,\r\n" +
            "                            FEORIRAZCO,FEORIRAZDE,FEORITIPDE,FEULTFRA,SIINUMDER,SII25PAGO,SII25TBIEN,SII25TDOC,SII25PROT,SII25NOTA,SIIRECM,SII412JUS,\r\n" +
            "                            SII412FEC,SII424JUS,SII424FEC,SIIDUA599,SIIDUACLC,SIIDUALC,SIIDEVFRA,SIIDEVFEC,SIIDEVFOP,SIIDEVEJE,SIIDEVBAS,SIIDEVTPC,SIIDEVCUO,\r\n" +            
            "                            SIIDEVREC,SIIPERIOD,SIIFRAMOD,IMPORTEDIV,SIIFREGIS,FECHA_ASI,FECHAOPER,TIPOC,SIICASUEX,SIICASECA,SIICANOSU,SIIDOIOPE,\r\n" +
            "                            SIIDOIDEC,SIIDOIPLA,SIIDOIDES,SIIDOIDOC,SIITIPENV,SIIAUTORIZ,SIIRECTDAT,EJER_LIQ,LIQUIDACIO,EJERLIQ_OP,LIQ_OP, \r\n" +
            "                            TRASEJANT,ASIEJEPOST, SIICUOTAAIEM, SIICAC, SIICUOTACAC, SIIEXENCAC, SIIREGSUSCAC, INVOICEID, SIIENCADEP) \r\n" +
            "                        Values(\r\n" +
            "                            " + DB.SQLString(lcUsuario) + " , " + DB.SQLString(_Empresa) + " , " + DB.SQLString(_Cuenta) + " , " + DB.SQLString(_Factura) + " , \r\n" +
            "                            " + DB.SQLString(_Asi) + " , " + DB.SQLString(_Importe) + " ," + DB.SQLString(_Tipo) + " , " + DB.SQLString(_Fecha) + " , " + DB.SQLString(_TipoIva) + " ,\r\n" +
            "                            " + DB.SQLString(_PorcenIVA) + " ," + DB.SQLString(_IVA) + " ," + DB.SQLString(_PorcenRec) + " ," + DB.SQLString(_Recargo) + " ,\r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIF1NoId) + " , " + DB.SQLString(_DatosSII._SIIF2) + " , " + DB.SQLString(_DatosSII._SIIF2Id) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIGas) + " , " + DB.SQLString(_DatosSII._SIIPrevio) + " , " + DB.SQLString(_DatosSII._SIINifSuc) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIRazSuc) + " , " + DB.SQLString(_DatosSII._SIIExenta) + " , " + DB.SQLString(_DatosSII._SIIDuaOri) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDuaFRe) + " , " + DB.SQLString(_DatosSII._SIITipo) + " , " + DB.SQLString(_DatosSII._SIIRectificar)+ " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIFactura) + " , " + DB.SQLString(_DatosSII._SIIFechaRecti) + " ,  " + DB.SQLString(_DatosSII._SIIFechaOperRecti) + " ,\r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIEjercicio) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIBase) + " , " + DB.SQLString(_DatosSII._SIIIVA) + " , " + DB.SQLString(_DatosSII._SIIRecargo) + " , \r\n" + 
            "                            " + DB.SQLString(_DatosSII._SIIMotivo) + " , " + DB.SQLString(_DatosSII._SIITercero) + " , " + DB.SQLString(_DatosSII._TBTercero) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIINumIni) + " , " + DB.SQLString(_DatosSII._SIINumFin) + " , " + DB.SQLString(_DatosSII._SIITransfer) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDescOpe) + " , " + DB.SQLString(_DatosSII._FEOriRazCo) + " , " + DB.SQLString(_DatosSII._FEOriRazDe) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._FEOriTipDe) + " , " + DB.SQLString(_DatosSII._FEUltFra) + " , " + DB.SQLString(_DatosSII._SIINumDER) + " ,\r\n" +
            "                            " + DB.SQLString(_DatosSII._SII25Pago) + " , " + DB.SQLString(_DatosSII._SII25TBien) + " , " + DB.SQLString(_DatosSII._SII25TDoc) + " ,\r\n" +
            "                            " + DB.SQLString(_DatosSII._SII25Prot) + " , " + DB.SQLString(_DatosSII._SII25Nota) + " , " + DB.SQLString(_DatosSII._SIIRECM) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SII412Jus) + " , " + DB.SQLString(_DatosSII._SII412Fec) + " , " + DB.SQLString(_DatosSII._SII424Jus) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SII424Fec) + " , " + DB.SQLString(_DatosSII._SIIDua599) + " , " + DB.SQLString(_DatosSII._SIIDuaCLC) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDuaLC) + " , " + DB.SQLString(_DatosSII._SIIDevengoFraIni) + " , " + DB.SQLString(_DatosSII._SIIDevengoFechaIni) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDevengoFechaOper) + " , " + DB.SQLString(_DatosSII._SIIDevengoEjerIni) + " , " + DB.SQLString(_DatosSII._SIIDevengoBase) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDevengoTPCIva) + " , " + DB.SQLString(_DatosSII._SIIDevengoCuota) + " , " + DB.SQLString(_DatosSII._SIIDevengoRecargo) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIPeriod) + " , " + DB.SQLString(_SIIFraMod) + " , " + DB.SQLString(_ImporteDiv) + " , " + DB.SQLString(_FechaRegistro) + " , \r\n" +
            "                            " + DB.SQLString(_FechaAsi) + " , " + DB.SQLString(_FechaOper) + " , " + DB.SQLString(_TipoCuenta)+ " , " + DB.SQLString(_DatosSII._SIICausaExencion) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIICausaExencionCanarias) + " , " + DB.SQLString(_DatosSII._SIICausaNoSujeta) + ",\r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDOIOpe) + " , " + DB.SQLString(_DatosSII._SIIDOIDec) + ", " + DB.SQLString(_DatosSII._SIIDOIPla) + ",\r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIDOIDes) + " , " + DB.SQLString(_DatosSII._SIIDOIDoc) + ", " + DB.SQLString(_DatosSII._SIITipEnv) + ",\r\n" +
            "                            " + DB.SQLString(_DatosSII._SIIAutoriz) + " , " + DB.SQLString(Convert.ToInt32(_DatosSII._SIIRectificativaDatos)) + ",\r\n" +
            "                            " + DB.SQLString(_EjerLiq) + "," + DB.SQLString(_Liquidacion) + "," + DB.SQLString(_EjerliqOp) + "," + DB.SQLString(_LiqOp) + ",\r\n" +
            "                            " + DB.SQLString(_TrasEjAnt) + "," + DB.SQLString(_AsiEjePost) + ", " + DB.SQLString(_DatosSII._SIICuotaAIEM) + " , " + DB.SQLString(_DatosSII._SIICAC) + " , \r\n" +
            "                            " + DB.SQLString(_DatosSII._SIICuotaCAC) + " , " + DB.SQLString(_DatosSII._SIIExenCAC) + " , " + DB.SQLString(_DatosSII._SIIRegSusCAC) + ", \r\n" +
            "                            " + DB.SQLString(_GuidFactura) + ", " + DB.SQLString(_DatosSII._SIIEnCaDep) + ")\r\n" +
            "                        ");
            #endregion
            return sqlIVAExt.ToString();
        }

        /// <summary>
        /// Generar sentencia de actualización en BBDD.
        /// </summary>
        /// <param name="tcDatabase">Database donde hay que insertar.</param>
        /// <returns>Devuelve la sentencia de actualización.</returns>
        [ExcludeFromCodeCoverage]
        private string UpdateIVA(string tcDatabase = "GESTION")
        {
            #region "Sentencia SQL"
            StringBuilder sqlIVAExt = new StringBuilder();
            // Same user stamp format as in InsertIVA.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();

            tcDatabase = tcDatabase.ToUpper().Trim();
            // The update is keyed by EMPRESA and ASI, rewrites every stored field and stamps
            // MODIFIED with the current time. The tcDatabase argument lets the previous-year
            // routine reuse it.
            sqlIVAExt.Append("\r\n" +
            "                        UPDATE " + DB.SQLDatabase(tcDatabase, "IVA_EXEN") + " \r\n" +
            "                        SET \r\n" +
            "                            USUARIO = " + DB.SQLString(lcUsuario) + ", CUENTA = " + DB.SQLString(_Cuenta) + ", \r\n" +
            "                            FACTURA = " + DB.SQLString(_Factura) + ", ASI = " + DB.SQLString(_Asi) + ",\r\n" +
            "                            IMPORTE = " + DB.SQLString(_Importe) + ", TIPO = " + DB.SQLString(_Tipo) + ",\r\n" +
            "                            PORCEN_IVA = " + DB.SQLString(_PorcenIVA) + ", IVA = " + DB.SQLString(_IVA) + ",\r\n" +
            "                            PORCEN_REC = " + DB.SQLString(_PorcenRec) + ", RECARGO = " + DB.SQLString(_Recargo) + ",\r\n" +
            "                            FECHA = " + DB.SQLString(_Fecha) + ", TIPO_IVA = " + DB.SQLString(_TipoIva) + ",\r\n" +
            "                            SIIESTADO = " + DB.SQLString(_DatosSII._SIIEstado) + ", SIIF1NOID = " + DB.SQLString(_DatosSII._SIIF1NoId) + ",\r\n" +
            "                            SIIF2 = " + DB.SQLString(_DatosSII._SIIF2) + ", SIIF2ID = " + DB.SQLString(_DatosSII._SIIF2Id) + ",\r\n" +
            "                            SIIGAS = " + DB.SQLString(_DatosSII._SIIGas) + ", SIIPREVIO = " + DB.SQLString(_DatosSII._SIIPrevio) + ",\r\n" +
            "                            SIINIFSUC = " + DB.SQLString(_DatosSII._SIINifSuc) + ", SIIRAZSUC = " + DB.SQLString(_DatosSII._SIIRazSuc) + ",\r\n" +
            "                            SIIEXENTA = " + DB.SQLString(_DatosSII._SIIExenta) + ", SIIDUALC = " + DB.SQLString(_DatosSII._SIIDuaLC) + ",\r\n" +
            "                            SIIDUAORI = " + DB.SQLString(_DatosSII._SIIDuaOri) + ", SIIDUAFRE = " + DB.SQLString(_DatosSII._SIIDuaFRe) + ",\r\n" +
            "                            SIIORITIP = " + DB.SQLString(_DatosSII._SIITipo) + ", SIIORICAN = " + DB.SQLString(_DatosSII._SIIRectificar) + ",\r\n" +
            "                            SIIORIFRA = " + DB.SQLString(_DatosSII._SIIFactura) + ", SIIORIFEC = " + DB.SQLString(_DatosSII._SIIFechaRecti) + ",\r\n" +
            "                            SIIORIFOP = " + DB.SQLString(_DatosSII._SIIFechaOperRecti) + ",\r\n" +
            "                            SIIORIEJE  = " + DB.SQLString(_DatosSII._SIIEjercicio) + ", SIIORIBAS  = " + DB.SQLString(_DatosSII._SIIBase) + ",\r\n" +
            "                            SIIORIIVA  = " + DB.SQLString(_DatosSII._SIIIVA) + ", SIIORIREC  = " + DB.SQLString(_DatosSII._SIIRecargo) + ",\r\n" +
            "                            SIIORIMOT  = " + DB.SQLString(_DatosSII._SIIMotivo) + ", SIITERCERO = " + DB.SQLString(_DatosSII._SIITercero) + ",\r\n" +
            "                            TBTERCERO = " + DB.SQLString(_DatosSII._TBTercero) + ", SIINUMINI  = " + DB.SQLString(_DatosSII._SIINumIni) + ",\r\n" +
            "                            SIINUMFIN  = " + DB.SQLString(_DatosSII._SIINumFin) + ", SIITRANSF  = " + DB.SQLString(_DatosSII._SIITransfer) + ",\r\n" +
            "                            SIIDESCOPE = " + DB.SQLString(_DatosSII._SIIDescOpe) + ", FEORIRAZCO = " + DB.SQLString(_DatosSII._FEOriRazCo) + ",\r\n" +
            "                            FEORIRAZDE = " + DB.SQLString(_DatosSII._FEOriRazDe) + ", FEORITIPDE = " + DB.SQLString(_DatosSII._FEOriTipDe) + ",\r\n" +
            "                            FEULTFRA = " + DB.SQLString(_DatosSII._FEUltFra) + ", SIINUMDER = " + DB.SQLString(_DatosSII._SIINumDER) + ",\r\n" +
            "                            SII25PAGO  = " + DB.SQLString(_DatosSII._SII25Pago) + ", SII25TBIEN  = " + DB.SQLString(_DatosSII._SII25TBien) + ",\r\n" +
            "                            SII25TDOC  = " + DB.SQLString(_DatosSII._SII25TDoc) + ", SII25PROT  = " + DB.SQLString(_DatosSII._SII25Prot) + ",\r\n" +
            "                            SII25NOTA  = " + DB.SQLString(_DatosSII._SII25Nota) + ", SIIRECM = " + DB.SQLString(_DatosSII._SIIRECM) + ",\r\n" +
            "                            SII412JUS  = " + DB.SQLString(_DatosSII._SII412Jus) + ", SII412FEC = " + DB.SQLString(_DatosSII._SII412Fec) + ",\r\n" +
            "                            SII424JUS  = " + DB.SQLString(_DatosSII._SII424Jus) + ", SII424FEC = " + DB.SQLString(_DatosSII._SII424Fec) + ",\r\n" +
            "                            SIIDUA599  = " + DB.SQLString(_DatosSII._SIIDua599) + ", SIIDUACLC = " + DB.SQLString(_DatosSII._SIIDuaCLC) + ",\r\n" +
            "                            SIIDEVFRA  = " + DB.SQLString(_DatosSII._SIIDevengoFraIni) + ", SIIDEVFEC = " + DB.SQLString(_DatosSII._SIIDevengoFechaIni) + ",\r\n" +
            "                            SIIDEVFOP = " + DB.SQLString(_DatosSII._SIIDevengoFechaOper) + ",\r\n" +
            "                            SIIDEVEJE  = " + DB.SQLString(_DatosSII._SIIDevengoEjerIni) + ", SIIDEVBAS = " + DB.SQLString(_DatosSII._SIIDevengoBase) + ",\r\n" +
            "                            SIIDEVTPC  = " + DB.SQLString(_DatosSII._SIIDevengoTPCIva) + ", SIIDEVCUO = " + DB.SQLString(_DatosSII._SIIDevengoCuota) + ",\r\n" +
            "                            SIIDEVREC = " + DB.SQLString(_DatosSII._SIIDevengoRecargo) + ", SIIPERIOD = " + DB.SQLString(_DatosSII._SIIPeriod) + ",\r\n" +
            "                            IMPORTEDIV = " + DB.SQLString(_ImporteDiv) + ", SIIFRAMOD = " + DB.SQLString(_SIIFraMod) + ",\r\n" +
            "                            SIICASUEX = " + DB.SQLString(_DatosSII._SIICausaExencion) + ", SIICASECA = " + DB.SQLString(_DatosSII._SIICausaExencionCanarias) + ",\r\n" +
            "                            SIICANOSU = " + DB.SQLString(_DatosSII._SIICausaNoSujeta) + ", SIIFREGIS = " + DB.SQLString(_FechaRegistro) + ",\r\n" +
            "                            FECHA_ASI = " + DB.SQLString(_FechaAsi) + ", FECHAOPER = " + DB.SQLString(_FechaOper) + ", TIPOC = " + DB.SQLString(_TipoCuenta) + ",\r\n" +
            "                            SIIDOIOPE = " + DB.SQLString(_DatosSII._SIIDOIOpe) + ", SIIDOIDEC = " + DB.SQLString(_DatosSII._SIIDOIDec) + ",\r\n" +
            "                            SIIDOIPLA = " + DB.SQLString(_DatosSII._SIIDOIPla) + ", SIIDOIDES = " + DB.SQLString(_DatosSII._SIIDOIDes) + ",\r\n" +
            "                            SIIDOIDOC = " + DB.SQLString(_DatosSII._SIIDOIDoc) + ", SIITIPENV = " + DB.SQLString(_DatosSII._SIITipEnv) + ",\r\n" +
            "                            SIIAUTORIZ = " + DB.SQLString(_DatosSII._SIIAutoriz) + ", \r\n" +
            "                            SIIRECTDAT = " + DB.SQLString(Convert.ToInt32(_DatosSII._SIIRectificativaDatos)) + ", \r\n" +
            "                            EJER_LIQ = " + DB.SQLString(_EjerLiq) + ", \r\n" +
            "                            LIQUIDACIO = " + DB.SQLString(_Liquidacion) + ", \r\n" +
            "                            EJERLIQ_OP = " + DB.SQLString(_EjerliqOp) + ", \r\n" +
            "                            LIQ_OP = " + DB.SQLString(_LiqOp) + ",\r\n" +
            "                            TRASEJANT = " + DB.SQLString(_TrasEjAnt) + ",\r\n" +
            "                            ASIEJEPOST = " + DB.SQLString(_AsiEjePost) + ",\r\n" +
            "                            MODIFIED = " + DB.SQLString(DateTime.Now) + ",\r\n" +
            "                            SIICUOTAAIEM = " + DB.SQLString(_DatosSII._SIICuotaAIEM) + ",\r\n" +
            "                            SIICAC = " + DB.SQLString(_DatosSII._SIICAC) + ",\r\n" +
            "                            SIICUOTACAC = " + DB.SQLString(_DatosSII._SIICuotaCAC) + ",\r\n" +
            "                            SIIEXENCAC = " + DB.SQLString(_DatosSII._SIIExenCAC) + ",\r\n" +
            "                            SIIREGSUSCAC = " + DB.SQLString(_DatosSII._SIIRegSusCAC) + ",\r\n" +
            "                            INVOICEID = " + DB.SQLString(_GuidFactura)+ ", \r\n" +
            "                            SIIENCADEP =  " + DB.SQLString(_DatosSII._SIIEnCaDep) + "\r\n" +
            "                            WHERE EMPRESA = " + DB.SQLString(_Empresa) + " AND ASI = " + DB.SQLString(_Asi) + "\r\n" +
            "                            ");
            #endregion
            return sqlIVAExt.ToString();
        }

        /// <summary>
        /// Borrar Reg. IVA Exento
        /// </summary>
        /// <returns>Devuelve true si se ha podido borrar con exito</returns>
        [ExcludeFromCodeCoverage]
        public bool _Delete(bool tlBorrarLinea=false, bool tlDesdeBorrarAsiento = false)
        {
            // A read-only entry refuses the delete, unless the call comes from deleting the whole
            // entry.
            if (!tlDesdeBorrarAsiento && _oAsiento._Solo_Lectura) { _oAsiento._Mensaje_Error = "El asiento es de solo lectura."; return false; }
            // When this line holds the invoice's last VAT record and the entry's
            // ExisteFacturaCompraVenta check returns true, the delete is refused.
            if (!tlDesdeBorrarAsiento && _oAsientoLinea._oAsiento._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura) && _oAsientoLinea._oAsiento.ExisteFacturaCompraVenta(true, tlDesdeBorrarAsiento, _Factura, _Cuenta, false)) { return false; }
            // Deletes by company and asi, the same key UpdateIVA uses.
            string lc_SQL = "Delete from " + DB.SQLDatabase("GESTION", "IVA_EXEN") +
                            " Where empresa   = " + DB.SQLString(_Empresa) +
                            "  and asi    = " + DB.SQLString(_Asi);

            if (DB.SQLExec(lc_SQL))
            {
                if (_Tipo == 2 ) 
                { 
                    // For issued, non-rectifying invoices, the previous-year duplicate is removed
                    // according to the operation date and the TRASEJANT flag.
                    if (_FechaOper.HasValue && !CONTABILIDAD._EsNumeroFacturaRectificativa(_Factura)) { _oAsientoLinea._oAsiento.BorrarRegIvaReperExenDuplEjerAntSegunFechaOper(_Empresa, _Factura, _Asi, _FechaOper,_TrasEjAnt, 2); }
                }
                // These steps use this record's invoice, asi and line before DescargarDatos clears
                // the data, so DescargarDatos has to run last.
                _oAsientoLinea._oAsiento._RestarNumeroFactura(_oAsientoLinea._oAsiento._eTipoAsiento, _oAsientoLinea, true);
                _oAsientoLinea._llEsIvaExento = false;
                _oAsientoLinea._oAsiento._Tipo_Asiento();
                DescargarDatos(tlBorrarLinea);
                return true;
            }
            // When the DELETE fails, all data stays loaded and false is returned.
            return false;
        }

        /// <summary>
        /// Recalcula el iva.
        /// </summary>
        /// <param name="tcCodigo">Código del tipo de IVA.</param>
        public void _RecalcularIva(string tcCodigo = "")
        {
            int ln_deci = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            // With a code, the current VAT amount is kept and a new base is derived from it.
            // Without a code, VAT and surcharge are recalculated from the current base and
            // percentage.
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                bool llRecargo = false;
                using (TipoIVA loIva = new TipoIVA())
                {
                    loIva._Codigo = tcCodigo;
                    decimal lnTmpPorcenIVA = _PorcenIVA;
                    _PorcenIVA = Convert.ToDecimal(loIva._IVA);

                    llRecargo = _nTipo == 2 ? _oCliente._Recargo : _oProveedor._Recargo;
                    _PorcenRec = llRecargo ? loIva._Recargo : 0.0M;

                    decimal lnIVA = _IVA;
                    if (_PorcenIVA != 0)
                    {
                        decimal lnBase = _IVA;
                        // lnBase holds the VAT amount under the old percentage. For example, base
                        // 100 at an old 21% gives 21. Without a base or an old percentage, the
                        // stored VAT is used instead.
                        if (_Importe != 0 && lnTmpPorcenIVA != 0) { lnBase = (_Importe * lnTmpPorcenIVA) / 100; }
                        // lnIVA holds the new base. For example, 21 at a new 10% gives 210.00,
                        // with _IVA staying 21.00. A new percentage of 0 leaves the base and
                        // zeroes the VAT.
                        lnIVA = FUNCTIONS._Round(((lnBase * 100) / _PorcenIVA), ln_deci);
                        _IVA = FUNCTIONS._Round(lnBase, ln_deci);
                        _Importe = lnIVA;
                    }
                    else { _IVA = 0.0M; }

                    // The surcharge follows the new base only when the party applies surcharge;
                    // otherwise it is zero.
                    if (_PorcenRec > 0 & llRecargo) { _Recargo = FUNCTIONS._Round(_Importe * _PorcenRec / 100, ln_deci); }
                    else { _Recargo = 0.0M; }
                }
            }
            else
            {
                // Example: 21% of a base of 100 with 2 decimals gives a VAT amount of 21.00.
                decimal lnDiv = (_PorcenIVA / 100) * _nImporte;
                _IVA = FUNCTIONS._Round(lnDiv, ln_deci);
                CalcularRecargo();
            }
        }

        /// <summary>
        /// Validaciones para saber si se puede actualizar el exento.
        /// </summary>
        /// <returns>bool: true si se puede actualizar, false si no se puede actualizar.</returns>
        private bool ValidacionesLineaExento()
        {
            // The message is cleared first, so a stale error from an earlier step is not logged on
            // failure.
            _oAsientoLinea._oAsiento._Mensaje_Error = "";
            // The duplicate-invoice check runs for lines that are not business-entry lines, and
            // always for entries whose origin is Negocio.
            if (!_oAsientoLinea._lEsTipoEntradaAsientosNegocio || _oAsientoLinea._oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio)
            {
                if (_oAsientoLinea._oAsiento._ExisteFacturaAsiento(eTipoCuenta.IVASoportado, _Factura, _Cuenta))
                {
                    return false;
                }
                if (_oAsientoLinea._oAsiento._ExisteFacturaAsiento(eTipoCuenta.IVARepercutido, _Factura, _Cuenta))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Genera el diccionario con las variables del objeto.
        /// </summary>
        /// <returns>Devuelve diccionario.</returns>
        private Dictionary<string, object> DiccionarioLinea()
        {
            // Reflection picks public instance properties whose names start with "_", leaving out
            // _DatosSII, which is compared through its own clone. Reading getters such as
            // _oCliente, _oTipoIva or _FechaOper can load data or fill defaults as a side effect.
            List<string> lstName = new List<string>() { "_DatosSII" };
            var properties = from prop in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                             where !string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name)
                             select new
                             {
                                 prop.Name,
                                 value = prop.GetValue(this, null)
                             };

            // Values are compared later with their own Equals: decimals and dates by value,
            // reference types as their classes define it.
            var datos = properties.ToDictionary(p => p.Name, p => p.value);
            return datos;
        }

        /// <summary>
        /// Calcula si se trata de un insert/update.
        /// </summary>
        private void InsertUpdateLinea()
        {
            Dictionary<string, object> ldicLineaSumas = DiccionarioLinea();
            // No snapshot means Insert, and whether the line already exists in the database is
            // recorded for InsertIVA's guard. A differing snapshot means Update. When the
            // snapshots match, the SII clone decides between Update and Nothing.
            if (_dicLineaCopia != null)
            {
                // Both dictionaries are ordered by key, so reflection order does not affect the
                // comparison.
                if (!_dicLineaCopia.OrderBy(k => k.Key).SequenceEqual(ldicLineaSumas.OrderBy(k => k.Key)))
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Update;
                }
                else
                {
                    if (_oDatosSII == null) { _oDatosSII = new AsientosSII(_oAsientoLinea._oAsiento._eTipoAsiento); }
                    // The private SII copy is refreshed from the entry's SII data and then asked
                    // whether it changed against its own snapshot.
                    _oDatosSII._Clonar(_oAsientoLinea._oAsiento._DatosSII);
                    ((AsientosSII)_oDatosSII)._InsertUpdateLinea();
                    if (((AsientosSII)_oDatosSII)._eInsertUpdate == eTipoActualizacionAsiento.Update) { _eInsertUpdate = eTipoActualizacionAsiento.Update; }
                    else { _eInsertUpdate = eTipoActualizacionAsiento.Nothing; }
                }
            }
            else
            {
                lValidarExisteLineaAsiento = _oAsientoLinea._ExisteLineaAsientoBD();
                _eInsertUpdate = eTipoActualizacionAsiento.Insert;
            }

            _dicLineaCopia = null;
            // The current state becomes the new baseline, so saving twice without changes gives
            // Nothing the second time.
            _dicLineaCopia = ldicLineaSumas;
        }

        /// <summary>
        /// Recalputa el importe en caso de cambio de cotización.
        /// </summary>
        protected internal void _RecalcularImportesCotizacion()
        {
            // After the exchange rate changes, the base in the company currency is recomputed from
            // the unchanged currency amount.
            CalcularImporte(_ImporteDiv);
        }

        /// <summary>
        /// Asigna el importe y calcula la base a través del cálculo propuesto.
        /// </summary>
        /// <param name="tnImporte">Importe a repartir.</param>
        protected internal void _AsignarImporte(decimal tnImporte)
        {
            // Same guard as the VAT-type proposal: manual entry, automatic proposal on, and a
            // client or supplier account.
            if (!(!_oAsientoLinea._lEsTipoEntradaAsientos || !_oAsientoLinea._oAsiento._PropuestaAutomatica || string.IsNullOrWhiteSpace(_Cuenta) || (!CONTABILIDAD._EsCliente(_Cuenta) && !CONTABILIDAD._EsProveedor(_Cuenta))))
            {
                decimal lnIva = 0.00M;
                decimal lnRecargo = 0.00M;
                // Only the base is used. The VAT and surcharge returned here are dropped, because
                // the amount setter recomputes VAT from the percentage.
                _ObtenerBaseIvaRecargoDesdeTotal(ref tnImporte, ref lnIva, ref lnRecargo);
                if (_oAsientoLinea._Multidivisa)
                {
                    // Multi-currency lines receive the base as a currency amount rounded to the
                    // currency's decimals, and the setter converts it. Other lines receive it
                    // directly, rounded to wn_decimales.
                    _ImporteDiv = FUNCTIONS._Round(tnImporte, _oAsientoLinea._oDivisa._Decimales);
                }
                else
                {
                    _Importe = FUNCTIONS._Round(tnImporte, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                }
            }
        }

        /// <summary>
        /// Con los datos de IVA y RE, obtener base, importeIva e importeRecargo a partir de un importe.
        /// </summary>
        /// <param name="tnBase">Base imponible.</param>
        /// <param name="tnIva">Importe de IVA.</param>
        /// <param name="tnRecargo">Importe de recargo/retención.</param>
        protected internal void _ObtenerBaseIvaRecargoDesdeTotal(ref decimal tnBase, ref decimal tnIva, ref decimal tnRecargo)
        {
            // Works only for client accounts. For other accounts the refs come back unchanged,
            // which means the whole total stays as the base.
            if (CONTABILIDAD._EsCliente(_Cuenta))
            {
                bool llRecargo = _oCliente._Recargo;
                decimal lnRound = FUNCTIONS._Round(tnBase, _oAsientoLinea._oDivisa._Decimales);

                // Example: 21% VAT with surcharge 5.2% gives a divisor of 126.2, and a total of
                // 126.20 splits into base 100.00, VAT 21.00 and surcharge 5.20.
                decimal lnOperadorDivisionIVA = 100 + _oTipoIva._IVA + (llRecargo ? _oTipoIva._Recargo : 0.0M);
                tnIva = FUNCTIONS._Round(tnBase * _oTipoIva._IVA / lnOperadorDivisionIVA, _oAsientoLinea._oDivisa._Decimales);
                tnRecargo = FUNCTIONS._Round(llRecargo ? tnBase * _oTipoIva._Recargo / lnOperadorDivisionIVA : 0.0M, _oAsientoLinea._oDivisa._Decimales);
                tnBase = FUNCTIONS._Round(tnBase - tnIva - tnRecargo, _oAsientoLinea._oDivisa._Decimales);
                // VAT and surcharge are recalculated from the rounded base, so each one is exactly
                // its percentage of the base.
                tnIva = FUNCTIONS._Round(tnBase * _oTipoIva._IVA / 100, _oAsientoLinea._oDivisa._Decimales);
                tnRecargo = FUNCTIONS._Round(tnBase * (llRecargo ? _oTipoIva._Recargo : 0.0M) / 100, _oAsientoLinea._oDivisa._Decimales);
                //Si se produce descuadre por decimales en divisas por las conversiones se ajusta.
                decimal lnDifImporte = lnRound - (tnBase + tnIva + tnRecargo);
                // Rounding gaps under 0.02 go into the base. Example: total 10.00 at 21% gives
                // base 8.26 and VAT 1.73, a gap of 0.01, so the base becomes 8.27.
                if (lnDifImporte!=0 && Math.Abs(lnDifImporte) < 0.02M)
                {
                    tnBase = tnBase + lnDifImporte;
                }
            }
        }

        /// <summary>
        /// Recalcula base, iva y re.
        /// </summary>
        protected internal void _RecalcularBaseIvaRecargo()
        {
            decimal lnBase = 0.00M;
            decimal lnIva = 0.00M;
            decimal lnRecargo = 0.00M;
            // Entries built by the collection, purchase, payment, predefined or sales generators
            // keep their amounts untouched.
            if (_oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorCobros || _oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorCompras || _oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorPagos || _oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorPredefinidos || _oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorVentas) { return; }
            // The current sum is treated as the total to split. For a non-client account, base 100
            // with VAT 21 becomes base 121 with VAT and surcharge 0.
            lnBase = _Importe + _IVA + _Recargo;
            _ObtenerBaseIvaRecargoDesdeTotal(ref lnBase, ref lnIva, ref lnRecargo);
            // VAT and surcharge are assigned after the base, so they replace anything the _Importe
            // setter recalculated.
            _Importe = lnBase;
            _IVA = lnIva;
            _Recargo = lnRecargo;
        }

        #endregion

    }
}
