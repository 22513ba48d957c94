/*
 * Models one row of the EOS table tied to an accounting entry (IAsientos), holding its bases, IVA
 * and surcharge percentages and quotas, dates and settlement numbers. Each constructor first
 * assigns the parent entry through _oAsiento, which caches whether that entry has deliveries or
 * retentions. A Load overload then fills the fields from a stored DataRow, or from an entry line
 * plus an IVA, exempt IVA, retention or delivery-note line. Each Load ends by appending the object
 * to the parent's _DatosEOS collection. Property setters validate codes against database tables
 * and recompute quotas. _CopiaLinea takes a DataRow snapshot; _Save compares a fresh snapshot with
 * it to choose INSERT, UPDATE, DELETE or no statement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using brinoria.contabilidad;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class AsientosDatosEOS : IAsientosDatosEOS
    {
        #region Privadas

        /// <summary>
        /// Holds whatever a Load assigns, but the _Empresa getter overwrites it from the parent
        /// entry or the global company variable every time it is read.
        /// </summary>
        private string _cEmpresa = string.Empty;
        private string _cAsi = string.Empty;
        private string _cAsiIVA = string.Empty;
        /// <summary>
        /// Starts at 1. Loads built from an entry line replace it with the next free number in the
        /// parent's collection, and a DataRow load takes the stored value.
        /// </summary>
        private int _nLinea = 1;
        private string _cFactura = string.Empty;
        private string _cConcepto = string.Empty;
        private string _cNombreConcepto = string.Empty;
        private decimal _nBaseImponible;
        private decimal _nBaseImponibleDeducible;
        private decimal _nBaseImponibleNoDeducible;
        /// <summary>
        /// Keeps the account code as an old/new pair. The _Cuenta setter compares the two to decide
        /// whether to look up the account name and reassign the concept.
        /// </summary>
        private ewCampo _ewCampoCuenta = new ewCampo();
        private string _cNombreCuenta = string.Empty;
        private string _cCodigoIVA = string.Empty;
        private decimal _nTpcIVA;
        private decimal _nCuotaIVA;
        private decimal _nTpcRecargo;
        private decimal _nCuotaRecargo;
        /// <summary>
        /// Set by TipoEOS to 1 for income lines or customer-delivery accounts and to 0 otherwise. A
        /// DataRow load reads it from the "tipo" column instead.
        /// </summary>
        private int _nTipoEOS;
        /// <summary>
        /// When true, _Save issues a DELETE for a line that already has a snapshot, instead of an
        /// UPDATE.
        /// </summary>
        private bool _lDeleteEOS;
        private bool _lExcluir;
        private bool _lProNoDedu;
        private bool _lPropuesta;
        private decimal _nProrrataEmpPorcen = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));
        private string _cClaveIdentificacionBien = "";
        /// <summary>
        /// Computed only when the _oAsiento setter runs, which happens in the constructors. Later
        /// changes to the parent entry do not refresh these two flags.
        /// </summary>
        private bool _lHayEntregas;
        private bool _lHayRetencion;
        /// <summary>
        /// Only the constructor that takes tlEntregasConPortes sets this. When it is true, the IVA
        /// Load computes quotas from percentages even if the entry has deliveries.
        /// </summary>
        private bool _lHayEntregasConPortes;
        /// <summary>
        /// Both flags are derived in CargarDatosLineaAsiento from the parent's movement type and,
        /// for the unclassified case, from the line's account.
        /// </summary>
        private bool _lHayEntregasClasificado17_28;
        private bool _lHayEntregasNoClasificado17_28;
        private bool _lEntradaManual;
        /// <summary>
        /// Backing store for _drLineaCopia. A null value means no snapshot exists yet, and _Save
        /// then treats the line as new and inserts it.
        /// </summary>
        DataRow drLin;
        private DateTime? _dFecha;
        private DateTime? _dFechaOper;
        private int _nLiquidacion;
        private int _nEjercicioLiquidacion;
        private int _nLiqOp;
        private int _nEjerliqOp;
        #endregion


        #region Asientos
        /// <summary>
        /// Backing field of _oAsiento. Read it through the property so that the setter's flag
        /// caching has run.
        /// </summary>
        private IAsientos _oAsientoPrivado;
        private IAsientos _oAsiento
        {
            // The setter casts to the concrete Asientos class, so the value passed in must be an
            // Asientos instance, or an invalid cast exception is thrown. It then caches the
            // delivery and retention flags from that entry.
            set
            {
                _oAsientoPrivado = value;
                _lHayEntregas = ((Asientos)_oAsientoPrivado)._ExisteEntrega();
                _lHayRetencion = ((Asientos)_oAsientoPrivado)._ExisteRetencion();
            }
            get { return _oAsientoPrivado; }
        }
        #endregion

        #region Insert Update 
        /// <summary>
        /// Result of the last InsertUpdateLinea call, which _Save uses to pick the SQL statement.
        /// </summary>
        private eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
        /// <summary>
        /// Column layout for the snapshot rows. It is built once per instance from the interface's
        /// properties and reused by later DataRowLinea calls.
        /// </summary>
        private DataTable _dtLineaCopia = null;
        #endregion Insert Update 

        #region Constructores

        /// <summary>
        /// Only links the parent entry. Nothing is loaded, and the object is not added to
        /// _DatosEOS.
        /// </summary>
        public AsientosDatosEOS(IAsientos toAsiento)
        {
            _oAsiento = toAsiento;
        }

        /// <summary>
        /// The null local is typed IAsientosDatosIva so that the call binds to the IVA Load
        /// overload. That overload then takes the invoice number from the delivery-note line.
        /// </summary>
        public AsientosDatosEOS(IAsientos toAsiento, LineaGestionEOS toLinAlbEOS = null, IAsientosLinea toLineaAsiEOS = null)
        {
            _oAsiento = toAsiento;

            IAsientosDatosIva toIVA = null;
            Load(toLineaAsiEOS, toLinAlbEOS, toIVA);
        }

        public AsientosDatosEOS(IAsientos toAsiento, IAsientosLinea toLineaAsiEOS = null, LineaGestionEOS toLinAlbEOS = null, IAsientosDatosIva toLinIVA = null)
        {
            _oAsiento = toAsiento;

            Load(toLineaAsiEOS, toLinAlbEOS, toLinIVA);
        }

        /// <summary>
        /// The freight flag is stored before Load runs, because Load reads it to choose between
        /// copied and computed quotas.
        /// </summary>
        public AsientosDatosEOS(IAsientos toAsiento, IAsientosLinea toLineaAsiEOS = null, LineaGestionEOS toLinAlbEOS = null, IAsientosDatosIva toLinIVA = null, bool tlEntregasConPortes = false)
        {
            _oAsiento = toAsiento;
            _lHayEntregasConPortes = tlEntregasConPortes;
            Load(toLineaAsiEOS, toLinAlbEOS, toLinIVA);
        }

        public AsientosDatosEOS(IAsientos toAsiento, IAsientosLinea toLineaAsiEOS = null, LineaGestionEOS toLinAlbEOS = null, IAsientosDatosIvaExento toLinIVAEx = null)
        {
            _oAsiento = toAsiento;

            Load(toLineaAsiEOS, toLinAlbEOS, toLinIVAEx);
        }

        /// <summary>
        /// With a null row nothing is loaded, and the object is not added to the parent's
        /// collection.
        /// </summary>
        public AsientosDatosEOS(IAsientos toAsiento, DataRow tdrEOS = null)
        {
            _oAsiento = toAsiento;

            if (tdrEOS != null)
            {
                Load(tdrEOS);
            }
        }

        /// <summary>
        /// Loads and registers the object only when an entry line is given. Otherwise it stays
        /// empty and outside _DatosEOS.
        /// </summary>
        public AsientosDatosEOS(IAsientos toAsiento, IAsientosLinea toLineaAsiEOS = null, IAsientosDatosIva toLineaIVA = null, decimal tnImporteEOS = 0.0M, bool tlRecargoFinanciero = false)
        {
            _oAsiento = toAsiento;

            if (toLineaAsiEOS != null)
            {
                Load(toLineaAsiEOS, toLineaIVA, tnImporteEOS, tlRecargoFinanciero);
            }
        }

        public AsientosDatosEOS(IAsientos toAsiento, IAsientosLinea toLineaAsiEOS = null, IAsientosDatosIvaExento toLineaIVA = null, decimal tnImporteEOS = 0.0M)
        {
            _oAsiento = toAsiento;

            if (toLineaAsiEOS != null)
            {
                Load(toLineaAsiEOS, toLineaIVA, tnImporteEOS);
            }
        }

        /// <summary>
        /// Same guard as the other entry-line constructors, here routing to the retention Load.
        /// </summary>
        public AsientosDatosEOS(IAsientos toAsiento, IAsientosLinea toLineaAsiEOS = null, IAsientosDatosRetencion toLineaRet = null, decimal tnImporteEOS = 0.0M)
        {
            _oAsiento = toAsiento;

            if (toLineaAsiEOS != null)
            {
                Load(toLineaAsiEOS, toLineaRet, tnImporteEOS);
            }
        }

        #endregion

        #region Privadas

        /// <summary>
        /// Carga un dataRow
        /// </summary>
        /// <param name="tdrEOS"></param>
        private void Load(DataRow tdrEOS)
        {
            #region Asignaciones

            // Reads the stored columns one by one. The concept and account names are not stored in
            // the row, so they are looked up by code in the CONGASING and CUENTAS tables.
            _cEmpresa = Convert.ToString(tdrEOS["empresa"]);
            _cAsi = Convert.ToString(tdrEOS["asi"]);
            _cAsiIVA = Convert.ToString(tdrEOS["asiiva"]);
            _nLinea = Convert.ToInt32(tdrEOS["linea"]);
            _cFactura = Convert.ToString(tdrEOS["factura"]);
            _cConcepto = Convert.ToString(tdrEOS["concepto"]);
            // The table name passed here ends with a space, exactly as in the other lookups of
            // this class.
            _cNombreConcepto = Convert.ToString(DB.SQLValor("CONGASING ", "CODIGO", _cConcepto, "NOMBRE", "GESTION"));
            _nBaseImponible = Convert.ToDecimal(tdrEOS["baseimp"]);
            _nBaseImponibleDeducible = Convert.ToDecimal(tdrEOS["baseimpde"]);
            _nBaseImponibleNoDeducible = Convert.ToDecimal(tdrEOS["baseimpnd"]);
            _ewCampoCuenta._NewVal = Convert.ToString(tdrEOS["cuenta"]);
            _cNombreCuenta = Convert.ToString(DB.SQLValor("CUENTAS ", "CODIGO", Convert.ToString(_ewCampoCuenta._NewVal), "NOMBRE", "GESTION"));
            _cCodigoIVA = Convert.ToString(tdrEOS["codiva"]);
            _nTpcIVA = Convert.ToDecimal(tdrEOS["tpciva"]);
            _nCuotaIVA = Convert.ToDecimal(tdrEOS["cuotaiva"]);
            _nTpcRecargo = Convert.ToDecimal(tdrEOS["tpcrec"]);
            _nCuotaRecargo = Convert.ToDecimal(tdrEOS["cuotarec"]);
            // The "tipo" value goes through a 16-bit conversion, so stored values outside the
            // Int16 range throw an overflow exception.
            _nTipoEOS = Convert.ToInt16(tdrEOS["tipo"]);
            _lExcluir = Convert.ToBoolean(tdrEOS["excluir"]);
            _lProNoDedu = Convert.ToBoolean(tdrEOS["pronodedu"]);
            _cClaveIdentificacionBien = Convert.ToString(tdrEOS["claveidbie"]);
            // DBNull dates are kept as null rather than converted, because Convert.ToDateTime
            // would throw on DBNull.
            if (tdrEOS["fecha"] != DBNull.Value)
            {
                _dFecha = Convert.ToDateTime(tdrEOS["fecha"]);
            }
            else
            {
                _dFecha = null;
            }
            if (tdrEOS["fechaoper"] != DBNull.Value)
            {
                _dFechaOper = Convert.ToDateTime(tdrEOS["fechaoper"]);
            }
            else
            {
                _dFechaOper = null;
            }
            _nLiquidacion = Convert.ToInt32(tdrEOS["liquidacio"]);
            _nEjercicioLiquidacion = Convert.ToInt32(tdrEOS["ejer_liq"]);
            _nLiqOp = Convert.ToInt32(tdrEOS["liq_op"]);
            _nEjerliqOp = Convert.ToInt32(tdrEOS["ejerliq_op"]);
            // This overload does not set _drLineaCopia. A caller that loads a stored line must
            // call _CopiaLinea afterwards, or _Save will try to INSERT it again.
            _lPropuesta = false;
            _lDeleteEOS = false;

            #endregion

            // Agregamos a la coleccion
            _oAsiento._DatosEOS.Add(this);
        }

        /// <summary>
        /// Builds the line from an entry line, a delivery-note line and an optional IVA line.
        /// toLinAlb is read unconditionally at the first step, so it must not be null. Without an
        /// IVA line only the invoice number is taken from the delivery note.
        /// </summary>
        private void Load(IAsientosLinea toLinAsiEOS = null, LineaGestionEOS toLinAlb = null, IAsientosDatosIva toLinIVA = null)
        {
            #region Inicializamos datos de la linea de asientoEOS

            CargarDatosLineaAsiento(toLinAsiEOS);

            #endregion

            #region Operaciones

            // The delivery-note amount is the starting base. The deductible split below is
            // computed from this value.
            _nBaseImponible = toLinAlb._Importe;

            if (toLinIVA != null)
            {
                _cFactura = toLinIVA._Factura;

                _cCodigoIVA = toLinAlb._TipoIva;
                _nTpcIVA = toLinIVA._PorcenIVA;
                _nTpcRecargo = toLinIVA._PorcenRec;
                _lProNoDedu = toLinIVA._ProrrataNoDeducible;

                _cAsiIVA = toLinIVA._Asi;

                // When the entry has deliveries and no freight flag, the quotas are copied from
                // the IVA line. Otherwise they are computed from the delivery-note amount: for a
                // base of 200 at 21%, the IVA quota is 200 * 21 / 100 = 42. A zero percentage
                // leaves the quota at its previous value, which is 0 for a new object.
                if (_lHayEntregas && !_lHayEntregasConPortes)
                {
                    _nCuotaIVA = toLinIVA._IVA;
                    _nCuotaRecargo = toLinIVA._Recargo;
                }
                else
                {
                    if (_nTpcIVA > 0)
                    {
                        _nCuotaIVA = _nBaseImponible * _nTpcIVA / 100;
                    }
                    if (_nTpcRecargo > 0)
                    {
                        _nCuotaRecargo = _nBaseImponible * _nTpcRecargo / 100;
                    }
                }

                _dFecha = toLinIVA._Fecha;
                _dFechaOper = toLinIVA._FechaOper;
            }
            else
            {
                _cFactura = toLinAlb._Factura;
            }

            // Runs before the base is swapped below, so with deliveries the deductible and
            // non-deductible amounts reflect the delivery-note amount, not the IVA line base.
            CargarDatosDeducibles(toLinIVA, toLinAsiEOS);

            // Same condition as the quota copy above: with deliveries and no freight flag, the
            // stored base becomes the IVA line's base, so base and quotas come from the same line.
            if (_lHayEntregas && !_lHayEntregasConPortes && toLinIVA != null)
            {
                _nBaseImponible = toLinIVA._Bimpo;
            }

            _nTipoEOS = TipoEOS(toLinAsiEOS);
            _lDeleteEOS = false;

            #endregion

            // Agregamos a la coleccion
            _oAsiento._DatosEOS.Add(this);
        }

        /// <summary>
        /// Variant for exempt-IVA data. The quotas are copied as they are, never recomputed, and
        /// the deductible split ignores any IVA line.
        /// </summary>
        private void Load(IAsientosLinea toLinAsiEOS = null, LineaGestionEOS toLinAlb = null, IAsientosDatosIvaExento toLinIVAEx = null)
        {
            #region Inicializamos datos de la linea de asientoEOS

            CargarDatosLineaAsiento(toLinAsiEOS);

            #endregion

            #region Operaciones

            _nBaseImponible = toLinAlb._Importe;

            if (toLinIVAEx != null)
            {
                _cFactura = toLinIVAEx._Factura;
                _cAsiIVA = toLinIVAEx._Asi;

                _cCodigoIVA = toLinIVAEx._TipoIva;
                _nTpcIVA = toLinIVAEx._PorcenIVA;

                _nCuotaIVA = toLinIVAEx._IVA;

                _nTpcRecargo = toLinIVAEx._PorcenRec;
                _nCuotaRecargo = toLinIVAEx._Recargo;

                _dFecha = toLinIVAEx._Fecha;
                _dFechaOper = toLinIVAEx._FechaOper;
            }
            else
            {
                _cFactura = toLinAlb._Factura;
            }

            CargarDatosDeducibles(null, toLinAsiEOS);

            _nTipoEOS = TipoEOS(toLinAsiEOS);

            _lDeleteEOS = false;

            #endregion

            // Agregamos a la coleccion
            _oAsiento._DatosEOS.Add(this);
        }

        /// <summary>
        /// Builds the line from an entry line, an optional IVA line and an explicit amount.
        /// tlRecargoFinanciero marks a financial surcharge, which takes only the invoice and IVA
        /// entry references from the IVA line.
        /// </summary>
        private void Load(IAsientosLinea toLinAsiEOS, IAsientosDatosIva toLinIVA, decimal tnImporte, bool tlRecargoFinanciero = false)
        {
            #region Inicializamos datos de la linea de asientoEOS

            CargarDatosLineaAsiento(toLinAsiEOS);

            #endregion

            #region Operaciones

            // An amount of 0 means "use the IVA line's base", except for a financial surcharge,
            // whose base stays 0.
            if (tnImporte == 0 && toLinIVA != null && !tlRecargoFinanciero)
            {
                tnImporte = toLinIVA._Bimpo;
            }

            _nBaseImponible = tnImporte;

            if (toLinIVA != null)
            {
                if (!tlRecargoFinanciero)
                {
                    _cFactura = toLinIVA._Factura;

                    _cCodigoIVA = toLinIVA._TipoIva;
                    _nTpcIVA = toLinIVA._PorcenIVA;
                    _nTpcRecargo = toLinIVA._PorcenRec;
                    _lProNoDedu = toLinIVA._ProrrataNoDeducible;
                    _cAsiIVA = toLinIVA._Asi;

                    // The quotas are copied from the IVA line when the entry has deliveries or the
                    // amount matches the IVA base, unless the account is an unclassified delivery.
                    // Otherwise they are computed proportionally: an amount of 400 out of an IVA
                    // base of 1000 at 21% gives 400 * 21 / 100 = 84.
                    if ((_lHayEntregas || tnImporte == toLinIVA._Bimpo) && !_lHayEntregasNoClasificado17_28)
                    {
                        _nCuotaIVA = toLinIVA._IVA;
                        _nCuotaRecargo = toLinIVA._Recargo;
                    }
                    else
                    {
                        if (_nTpcIVA > 0)
                        {
                            _nCuotaIVA = tnImporte * _nTpcIVA / 100;
                        }
                        if (_nTpcRecargo > 0)
                        {
                            _nCuotaRecargo = tnImporte * _nTpcRecargo / 100;
                        }
                    }
                }
                else
                {
                    // For a financial surcharge the IVA code, percentages and quotas stay empty,
                    // and only the invoice and IVA entry references are taken.
                    _cFactura = toLinIVA._Factura;

                    _cAsiIVA = toLinIVA._Asi;
                }

                _dFecha = toLinIVA._Fecha;
                _dFechaOper = toLinIVA._FechaOper;
            }

            CargarDatosDeducibles(toLinIVA, toLinAsiEOS);

            // Mirrors the copy condition above without the amount-match case: with deliveries,
            // outside a financial surcharge and an unclassified delivery, the base is reset to the
            // IVA line's base after the deductible split was computed.
            if (_lHayEntregas && toLinIVA != null && !tlRecargoFinanciero && !_lHayEntregasNoClasificado17_28)
            {
                _nBaseImponible = toLinIVA._Bimpo;
            }

            _nTipoEOS = TipoEOS(toLinAsiEOS);
            _lDeleteEOS = false;
            #endregion

            // Agregamos a la coleccion
            _oAsiento._DatosEOS.Add(this);
        }

        /// <summary>
        /// Exempt-IVA variant with an explicit amount. An amount of 0 is replaced by the exempt
        /// line's _Importe, and the quotas are copied, never computed.
        /// </summary>
        private void Load(IAsientosLinea toLinAsiEOS, IAsientosDatosIvaExento toLinIVA, decimal tnImporte)
        {
            #region Inicializamos datos de la linea de asientoEOS

            CargarDatosLineaAsiento(toLinAsiEOS);

            #endregion

            #region Operaciones

            if (tnImporte == 0 && toLinIVA != null)
            {
                tnImporte = toLinIVA._Importe;
            }

            _nBaseImponible = tnImporte;

            if (toLinIVA != null)
            {
                _cAsiIVA = toLinIVA._Asi;
                _cFactura = toLinIVA._Factura;

                _cCodigoIVA = toLinIVA._TipoIva;
                _nTpcIVA = toLinIVA._PorcenIVA;

                _nCuotaIVA = toLinIVA._IVA;

                _nTpcRecargo = toLinIVA._PorcenRec;
                _nCuotaRecargo = toLinIVA._Recargo;

                _dFecha = toLinIVA._Fecha;
                _dFechaOper = toLinIVA._FechaOper;
            }

            CargarDatosDeducibles(null, toLinAsiEOS);

            _nTipoEOS = TipoEOS(toLinAsiEOS);
            _lDeleteEOS = false;
            #endregion

            // Agregamos a la coleccion
            _oAsiento._DatosEOS.Add(this);
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="toLinAsiEOS"></param>
        /// <param name="toLinRet"></param>
        /// <param name="tnImporte"></param>
        private void Load(IAsientosLinea toLinAsiEOS, IAsientosDatosRetencion toLinRet, decimal tnImporte)
        {
            #region Inicializamos datos de la linea de asientoEOS

            CargarDatosLineaAsiento(toLinAsiEOS);

            #endregion

            #region Operaciones

            if (tnImporte == 0 && toLinRet != null)
            {
                tnImporte = toLinRet._Base;
            }

            _nBaseImponible = tnImporte;

            // The retention counts as a proposal when it has a code and the parent entry has no
            // IVA lines yet. In that case the invoice and IVA entry references are not copied.
            // This local value is not stored in _lPropuesta.
            bool tlpropuesta = toLinRet != null && !string.IsNullOrWhiteSpace(toLinRet._CodigoRetencion) && _oAsiento != null && _oAsiento._LineasIVA.Count == 0;
            if (toLinRet != null && !tlpropuesta)
            {
                _cAsiIVA = toLinRet._Asi;
                _cFactura = toLinRet._Factura;
            }

            CargarDatosDeducibles(null, toLinAsiEOS);

            _nTipoEOS = TipoEOS(toLinAsiEOS);

            _lDeleteEOS = false;

            #endregion

            // Agregamos a la coleccion
            _oAsiento._DatosEOS.Add(this);
        }

        /// <summary>
        /// Returns 1 when the entry line is an income line or its account is a customer delivery
        /// account, otherwise 0. The entry line must not be null.
        /// </summary>
        private int TipoEOS(IAsientosLinea toLinAsiEOS)
        {
            if (toLinAsiEOS._TipoLinea == eTipoCuenta.IngresosEOS
                || CONTABILIDAD._EsEntregaCliente(toLinAsiEOS._Cuenta))
            {
                return 1;
            }

            return 0;
        }


        /// <summary>
        /// Copies the key fields from the entry line and fills the display names from the database.
        /// The line number is taken before this object joins _DatosEOS.
        /// </summary>
        private void CargarDatosLineaAsiento(IAsientosLinea toLinAsiEOS)
        {
            _cEmpresa = toLinAsiEOS._Empresa;
            _cAsi = toLinAsiEOS._Asi;
            _nLinea = ObtenerSiguienteNumeroLinea();
            _cConcepto = toLinAsiEOS._oCuenta._ConceptoEOS;
            _cNombreConcepto = Convert.ToString(DB.SQLValor("CONGASING ", "CODIGO", _cConcepto, "NOMBRE", "GESTION"));
            // The account must be set before the delivery flags below, because they read it back
            // through the _Cuenta getter.
            _ewCampoCuenta._NewVal = toLinAsiEOS._Cuenta;
            _cNombreCuenta = Convert.ToString(DB.SQLValor("CUENTAS ", "CODIGO", Convert.ToString(_ewCampoCuenta._NewVal), "NOMBRE", "GESTION"));
            _lEntradaManual = toLinAsiEOS._EntradaMan;
            // An unclassified delivery is a provider or customer delivery account used in an entry
            // whose movement type is neither of the two delivery-on-account invoice types. Such
            // lines get no deductible split and take their base and quotas from computed values.
            _lHayEntregasNoClasificado17_28 = (_oAsiento._TipoMovimientoAsiento != eTipoMovimientoAsiento.FacturaCompraEntregaCuenta &&
                                              _oAsiento._TipoMovimientoAsiento != eTipoMovimientoAsiento.FacturaVentaEntregaCuenta) &&
                                              (CONTABILIDAD._EsEntregaProveedor(_Cuenta) || CONTABILIDAD._EsEntregaCliente(_Cuenta));
            // True for either delivery-on-account invoice type, whatever the line's account is.
            _lHayEntregasClasificado17_28 = (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta ||
                                              _oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta);
        }

        /// <summary>
        /// Splits the current base into the deductible or the non-deductible bucket. Only one
        /// bucket is written, so the other keeps its prior value, which is 0 on a freshly built
        /// object.
        /// </summary>
        private void CargarDatosDeducibles(IAsientosDatosIva toLinIVA, IAsientosLinea toLinAsiEOS)
        {
            decimal lnImporte = _nBaseImponible;
            // Unclassified delivery lines get zero in both buckets.
            if (_lHayEntregasNoClasificado17_28)
            {
                _nBaseImponibleDeducible = _nBaseImponibleNoDeducible = 0;

            }
            else {
                // The concept's deductible flag decides the bucket. A line with no concept name,
                // for example because the concept code was not found, counts as fully deductible.
                if (!string.IsNullOrWhiteSpace(_cNombreConcepto))
                {
                    ConceptoGastosIngresos lConcepto = new ConceptoGastosIngresos(_cConcepto);
                    if (lConcepto._Deducible)
                    {
                        _nBaseImponibleDeducible = lnImporte;                       
                    }
                    else
                    {
                        _nBaseImponibleNoDeducible = lnImporte;
                    }
                }
                else
                {
                    _nBaseImponibleDeducible = lnImporte;
                }
            }
        }


        /// <summary>
        /// Descargamos todos los datos del EOS
        /// </summary>
        private void DescargarDatos()
        {
            #region Variables

            _cAsi = string.Empty;
            _cAsiIVA = string.Empty;
            _nLinea = 1;
            _cFactura = string.Empty;
            _cConcepto = string.Empty;
            _cNombreConcepto = string.Empty;
            _nBaseImponible = 0;
            _nBaseImponibleDeducible = 0;
            _nBaseImponibleNoDeducible = 0;
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = string.Empty;
            _cNombreCuenta = string.Empty;
            _cCodigoIVA = string.Empty;
            _nTpcIVA = 0;
            _nCuotaIVA = 0;
            _nTpcRecargo = 0;
            _nCuotaRecargo = 0;
            _nTipoEOS = 0;
            _lDeleteEOS = false;
            _lExcluir = false;
            _lProNoDedu = false;
            _lPropuesta = false;
            _cClaveIdentificacionBien = "";
            _dFecha = null;
            _dFechaOper = null;
            _nLiquidacion = 0;
            _nEjercicioLiquidacion = 0;
            _nLiqOp = 0;
            _nEjerliqOp = 0;
            _drLineaCopia = null;

            #endregion
        }


        private int ObtenerSiguienteNumeroLinea()
        {
            int liNuevaLinea = 1;

            if (_oAsiento._DatosEOS != null &&
                _oAsiento._DatosEOS.Count > 0)
            {
                liNuevaLinea = _oAsiento._DatosEOS.Max(lin => lin._Linea) + 1;
            }

            return liNuevaLinea;
        }

        /// <summary>
        /// Datarow linea
        /// </summary>
        /// <returns></returns>
        DataRow DataRowLinea()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(IAsientosDatosEOS));
            List<string> lInterfaceColumnas = new List<string>();

            // The schema is created on the first call only. Nullable property types are unwrapped
            // because a DataColumn cannot have a Nullable<T> type.
            if (_dtLineaCopia == null)
            {
                _dtLineaCopia = new DataTable();
                foreach (PropertyDescriptor prop in props)
                {
                    if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lInterfaceColumnas.Contains(prop.Name))
                        _dtLineaCopia.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                }
            }


            DataRow drRow = _dtLineaCopia.NewRow();

            foreach (PropertyDescriptor prop in props)
            {
                if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lInterfaceColumnas.Contains(prop.Name))
                {
                    try
                    {
                        // Null values become DBNull. Strings are trimmed, except the invoice
                        // number, so a change that only adds or removes padding in other text
                        // fields does not count as a modification.
                        drRow[prop.Name] = prop.GetValue(this) ?? DBNull.Value;
                        if (drRow[prop.Name] is string && prop.Name != "_Factura")
                        {
                            drRow[prop.Name] = drRow[prop.Name].ToString().Trim();
                        }
                    }
                    catch (System.Exception)
                    {
                        // A property getter that throws, for example _FechaAsi without a parent
                        // entry, stores DBNull instead of aborting the snapshot.
                        drRow[prop.Name] = DBNull.Value;
                    }
                }
            }

            return drRow;
        }

        /// <summary>
        /// Decides what _Save must do. With no snapshot the line is new (Insert). Otherwise
        /// DataRowComparer compares the column values one by one, giving Update on any difference
        /// or Nothing when all match.
        /// </summary>
        private void InsertUpdateLinea()
        {
            DataRow drRowNew = DataRowLinea();
            if (_drLineaCopia != null)
            {
                if (!DataRowComparer.Default.Equals(_drLineaCopia, drRowNew))
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Update;
                }
                else {
                    _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
                }
            }
            else
            {
                _eInsertUpdate = eTipoActualizacionAsiento.Insert;
            }

            // The fresh row becomes the new snapshot, so a second save with no changes in between
            // yields Nothing.
            _drLineaCopia = null;
            _drLineaCopia = drRowNew;
        }
        #endregion

        #region Protegidas

        /// <summary>
        /// Copies every stored value from another EOS line, including its snapshot reference, so
        /// the copy is saved as an update or not at all instead of an insert. The company is read
        /// through the source's _Empresa getter. The proposal flag is reset, and the parent entry
        /// and the cached flags are not copied.
        /// </summary>
        public void _Clonar(IAsientosDatosEOS toIEOS)
        {
            this._cEmpresa = toIEOS._Empresa;
            this._cAsi = toIEOS._Asi;
            this._cAsiIVA = toIEOS._AsiIVA;

            this._cFactura = toIEOS._Factura;
            this._nLinea = toIEOS._Linea;
            this._cConcepto = toIEOS._Concepto;
            this._cNombreConcepto = toIEOS._NombreConcepto;
            this._nBaseImponible = toIEOS._BaseImponible;
            this._nBaseImponibleDeducible = toIEOS._BaseImponibleDeducible;
            this._nBaseImponibleNoDeducible = toIEOS._BaseImponibleNoDeducible;
            // Both old and new values are set to the same code, so the account pair starts with no
            // pending change.
            this._ewCampoCuenta._OldVal = this._ewCampoCuenta._NewVal = toIEOS._Cuenta;
            this._cNombreCuenta = toIEOS._NombreCuenta;
            this._cCodigoIVA = toIEOS._CodigoIVA;
            this._nTpcIVA = toIEOS._TpcIVA;
            this._nCuotaIVA = toIEOS._CuotaIVA;
            this._nTpcRecargo = toIEOS._TpcRecargo;
            this._nCuotaRecargo = toIEOS._CuotaRecargo;
            this._nTipoEOS = toIEOS._TipoEOS;
            this._lDeleteEOS = toIEOS._DeleteEOS;
            this._lExcluir = toIEOS._Excluir;
            this._lProNoDedu = toIEOS._ProNoDedu;
            this._lPropuesta = false;
            this._cClaveIdentificacionBien = toIEOS._ClaveIdentificacionBien;
            this._drLineaCopia = toIEOS._drLineaCopia;
            this._dFecha = toIEOS._Fecha;
            this._dFechaOper = toIEOS._FechaOper;
            this._nLiquidacion = toIEOS._Liquidacion;
            this._nEjercicioLiquidacion = toIEOS._EjerLiq;
            this._nLiqOp = toIEOS._LiqOp;
            this._nEjerliqOp = toIEOS._EjerliqOp;
        }

        /// <summary>
        /// Writes the line to the EOS table and returns the database result. A line without an
        /// entry code counts as saved, and nothing is written.
        /// </summary>
        public bool _Save()
        {
            if (String.IsNullOrWhiteSpace(_Asi))
            {
                return true;
            }

            _lPropuesta = false;

            bool llResult = true;
            string lcComando = string.Empty;

            // The snapshot is refreshed here even if the statement below fails, so a retry with no
            // further changes finds nothing to update.
            InsertUpdateLinea();
            // No statement is issued when nothing changed and the line is not marked for deletion.
            if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing || this._DeleteEOS)
            {
                // A line without a prior snapshot is inserted, even when _DeleteEOS is set.
                // FECHA_ASI is taken from the parent entry's date, so the parent must be set.
                if (_eInsertUpdate == eTipoActualizacionAsiento.Insert) // Crear
                {
                    lcComando = "Insert Into " + DB.SQLDatabase("GESTION", "EOS") + "(" +
                                                                            "EMPRESA, " +
                                                                            "ASI, " +
                                                                            "LINEA, " +
                                                                            "FACTURA, " +
                                                                            "CUENTA, " +
                                                                            "TIPO, " +
                                                                            "BASEIMP, " +
                                                                            "BASEIMPDE, " +
                                                                            "BASEIMPND, " +
                                                                            "CONCEPTO, " +
                                                                            "CODIVA, " +
                                                                            "TPCIVA, " +
                                                                            "CUOTAIVA, " +
                                                                            "TPCREC, " +
                                                                            "CUOTAREC, " +
                                                                            "EXCLUIR, " +
                                                                            "PRONODEDU, " +
                                                                            "ASIIVA, " +
                                                                            "CLAVEIDBIE, " +
                                                                            "FECHA, " +
                                                                            "FECHA_ASI, " +
                                                                            "FECHAOPER" +
                                                                        ") Values(" +
                      DB.SQLString(_Empresa) + ", " +
                      DB.SQLString(_Asi) + ", " +
                      DB.SQLString(_Linea) + ", " +
                      DB.SQLString(_Factura) + ", " +
                      DB.SQLString(_Cuenta) + ", " +
                      DB.SQLString(_TipoEOS) + ", " +
                      DB.SQLString(_BaseImponible) + ", " +
                      DB.SQLString(_BaseImponibleDeducible) + ", " +
                      DB.SQLString(_BaseImponibleNoDeducible) + ", " +
                      DB.SQLString(_Concepto) + ", " +
                      DB.SQLString(_CodigoIVA) + ", " +
                      DB.SQLString(_TpcIVA) + ", " +
                      DB.SQLString(_CuotaIVA) + ", " +
                      DB.SQLString(_TpcRecargo) + ", " +
                      DB.SQLString(_CuotaRecargo) + ", " +
                      DB.SQLString(_Excluir) + ", " +
                      DB.SQLString(_ProNoDedu) + ", " +
                      DB.SQLString(_AsiIVA) + ", " +
                      DB.SQLString(_ClaveIdentificacionBien) + ", " +
                      DB.SQLString(_Fecha) + ", " +
                      DB.SQLString(_FechaAsi) + ", " +
                      DB.SQLString(_FechaOper) + ")";
                }
                else if (!_DeleteEOS)
                {
                    if (_eInsertUpdate == eTipoActualizacionAsiento.Update)  // Editar
                    {
                        // The key columns EMPRESA, ASI and LINEA identify the row and are not
                        // changed. MODIFIED is stamped with the local clock.
                        lcComando = "UPDATE " + DB.SQLDatabase("GESTION", "EOS") + "  SET " +
                                                "FACTURA = " + DB.SQLString(_Factura) + ", " +
                                                "TIPO = " + DB.SQLString(_TipoEOS) + ", " +
                                                "BASEIMP = " + DB.SQLString(_BaseImponible) + ", " +
                                                "BASEIMPDE = " + DB.SQLString(_BaseImponibleDeducible) + ", " +
                                                "BASEIMPND = " + DB.SQLString(_BaseImponibleNoDeducible) + ", " +
                                                "CONCEPTO = " + DB.SQLString(_Concepto) + ", " +
                                                "CUENTA = " + DB.SQLString(_Cuenta) + ", " +
                                                "CODIVA = " + DB.SQLString(_CodigoIVA) + ", " +
                                                "TPCIVA = " + DB.SQLString(_TpcIVA) + ", " +
                                                "CUOTAIVA = " + DB.SQLString(_CuotaIVA) + ", " +
                                                "TPCREC = " + DB.SQLString(_TpcRecargo) + ", " +
                                                "CUOTAREC = " + DB.SQLString(_CuotaRecargo) + ", " +
                                                "EXCLUIR = " + DB.SQLString(_Excluir) + ", " +
                                                "PRONODEDU = " + DB.SQLString(_ProNoDedu) + ", " +
                                                "ASIIVA = " + DB.SQLString(_AsiIVA) + ", " +
                                                "MODIFIED = " + DB.SQLString(DateTime.Now) + ", " +
                                                "CLAVEIDBIE = " + DB.SQLString(_ClaveIdentificacionBien) + ", " +
                                                "FECHA = " + DB.SQLString(_Fecha) + ", " +
                                                "FECHA_ASI = " + DB.SQLString(_FechaAsi) + ", " +
                                                "FECHAOPER = " + DB.SQLString(_FechaOper) +
                                                "  WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                                         " AND ASI = " + DB.SQLString(_Asi) +
                                         " AND LINEA = " + DB.SQLString(_Linea);
                    }
                }
                else // Borrar
                {
                    // Reached when the line has a snapshot and _DeleteEOS is true, whether or not
                    // its values changed.
                    lcComando = "DELETE FROM " + DB.SQLDatabase("GESTION", "EOS") +
                                            " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                                         "  AND ASI = " + DB.SQLString(_Asi) +
                                         "  AND LINEA = " + DB.SQLString(_Linea);
                }

                if (!string.IsNullOrWhiteSpace(lcComando))
                {
                    llResult = DB.SQLExec(lcComando);
                }

            }

            return llResult;
        }

        /// <summary>
        /// Deletes the row at once, without going through _Save. A read-only entry refuses the
        /// deletion and stores an error message on the entry. The object is removed from the
        /// collection and cleared only if the SQL succeeds.
        /// </summary>
        public bool _Delete()
        {
            if (_oAsiento._Solo_Lectura)
            {
                _oAsiento._Mensaje_Error = "El asiento es de sólo lectura.";
                return false;
            }

            string comand = "DELETE FROM " + DB.SQLDatabase("GESTION", "EOS") +
                                " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                               " AND ASI = " + DB.SQLString(_Asi) +
                               " AND LINEA = " + DB.SQLString(_Linea);

            if (DB.SQLExec(comand))
            {
                _oAsiento._DatosEOS.Remove(this);
                DescargarDatos();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores the current state as the baseline for the next _Save. Call it after loading a
        /// stored line or after saving by other means, so that later changes are detected as
        /// updates.
        /// </summary>
        protected internal void _CopiaLinea()
        {
            _drLineaCopia = DataRowLinea();
        }

        #endregion

        #region Publicas

        /// <summary>
        /// Always refreshes the cached company from the parent entry. When no parent exists, it
        /// uses the global variable "wc_empresa".
        /// </summary>
        public string _Empresa
        {
            get
            {
                if (_oAsiento != null)
                {
                    _cEmpresa = _oAsiento._Empresa;
                }
                else
                {
                    _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }

                return _cEmpresa;
            }

        }

        public string _Asi
        {
            get { return _cAsi; }

        }

        public string _AsiIVA
        {
            get { return _cAsiIVA; }

        }

        public int _Linea
        {
            get { return _nLinea; }
            set { _nLinea = value; }
        }

        public string _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }

        /// <summary>
        /// Moving the base also moves whichever bucket is in use. A non-zero deductible base is
        /// replaced; otherwise the new base goes to the non-deductible bucket, even when both were
        /// 0. The quotas are recomputed: a base of 500 with 21% IVA and 5.2% surcharge gives 105
        /// and 26. A zero percentage sets the matching quota to 0.
        /// </summary>
        public decimal _BaseImponible
        {
            get { return _nBaseImponible; }
            set
            {
                _nBaseImponible = value;

                if (_BaseImponibleDeducible != 0)
                {
                    _BaseImponibleDeducible = _nBaseImponible;
                }
                else
                {
                    _BaseImponibleNoDeducible = _nBaseImponible;
                }

                if (_nTpcIVA > 0)
                {
                    _CuotaIVA = _nBaseImponible * _nTpcIVA / 100;
                }
                else
                {
                    _CuotaIVA = 0;
                }

                if (_nTpcRecargo > 0)
                {
                    _CuotaRecargo = _nBaseImponible * _nTpcRecargo / 100;
                }
                else
                {
                    _CuotaRecargo = 0;
                }
            }
        }

        /// <summary>
        /// A null value is treated as empty, and a value equal to the current code after trimming
        /// does nothing.
        /// </summary>
        public string _Concepto
        {
            get { return _cConcepto; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                if (_cConcepto.Trim() == value.Trim())
                {
                    return;
                }

                // The code must exist (have a name) and be allowed in the book (_Libro). Otherwise
                // a message is shown and the previous concept stays in place. An empty code has no
                // name, so it is always rejected here.
                ConceptoGastosIngresos loConcepto = new ConceptoGastosIngresos(value);

                if (string.IsNullOrWhiteSpace(loConcepto._Nombre))
                {
                    ((Asientos)this._oAsiento)._MessageBox("El código " + value.Trim() + " no existe en conceptos de gastos e ingresos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                if (!loConcepto._Libro)
                {
                    ((Asientos)this._oAsiento)._MessageBox("No se puede asignar el código " + value.Trim() + " de concepto en el libro de registro de ingresos y gastos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                _cConcepto = value;
                _cNombreConcepto = loConcepto._Nombre;

                // Both buckets are cleared, and the whole base then goes to the one matching the
                // new concept's deductible flag.
                _nBaseImponibleDeducible = _nBaseImponibleNoDeducible = 0;

                if (loConcepto._Deducible)
                {
                    _nBaseImponibleDeducible = _nBaseImponible;
                }
                else
                {
                    _nBaseImponibleNoDeducible = _nBaseImponible;
                }
            }
        }

        public string _NombreConcepto
        {
            get { return _cNombreConcepto; }
            set { _cNombreConcepto = value; }
        }

        public decimal _BaseImponibleDeducible
        {
            get { return _nBaseImponibleDeducible; }
            set { _nBaseImponibleDeducible = value; }
        }

        public decimal _BaseImponibleNoDeducible
        {
            get { return _nBaseImponibleNoDeducible; }
            set { _nBaseImponibleNoDeducible = value; }
        }

        /// <summary>
        /// A null account is stored back as an empty string, so callers always get a non-null
        /// value.
        /// </summary>
        public string _Cuenta
        {
            get
            {
                if (_ewCampoCuenta._NewVal == null)
                {
                    _ewCampoCuenta._NewVal = "";
                }

                return Convert.ToString(_ewCampoCuenta._NewVal);
            }
            set
            {

                // The code is normalized by FUNCTIONS._Punto_Por_Ceros. A non-empty result must
                // have exactly wn_digitos characters and exist in the chart of accounts, or a
                // message is shown and the account is left unchanged. An empty value skips
                // validation and clears the account.
                string lcCuenta = FUNCTIONS._Punto_Por_Ceros(value);
                if (!string.IsNullOrWhiteSpace(lcCuenta))
                {
                    if (lcCuenta.Trim().Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) ||
                        !CONTABILIDAD._Cuenta_Existe(lcCuenta))
                    {
                        ((Asientos)this._oAsiento)._MessageBox("La cuenta " + lcCuenta.Trim() + " no existe en cuentas contables.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                }

                if (_ewCampoCuenta._NewVal == null)
                {
                    _ewCampoCuenta._NewVal = string.Empty;
                }

                _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal;
                _ewCampoCuenta._NewVal = lcCuenta;

                // Only a real change reloads the account name and reassigns the concept from the
                // account's EOS concept. That assignment goes through the _Concepto setter and may
                // be rejected with its own message.
                if (_ewCampoCuenta._NewVal != _ewCampoCuenta._OldVal)
                {
                    _cNombreCuenta = Convert.ToString(DB.SQLValor("CUENTAS ", "CODIGO", lcCuenta, "NOMBRE", "GESTION"));

                    Cuenta loCuenta = new Cuenta(lcCuenta);
                    _Concepto = loCuenta._ConceptoEOS;
                }
            }
        }

        public string _NombreCuenta
        {
            get { return _cNombreCuenta; }
            set { _cNombreCuenta = value; }
        }

        /// <summary>
        /// An unchanged code, compared after trimming, does nothing. An empty code clears both
        /// percentages. Any other code is looked up in TIPO_IVA, and its iva and recarg columns
        /// become the percentages. Afterwards the quotas are recomputed from the current base: a
        /// base of 300 with 10% IVA and 1.4% surcharge gives 30 and 4.2.
        /// </summary>
        public string _CodigoIVA
        {
            get { return _cCodigoIVA; }
            set
            {
                if (value == null)
                {
                    value = "";
                }

                if (_cCodigoIVA.Trim() == value.Trim())
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(value) == false)
                {
                    Dictionary<string, object> dicREGtIpoIva = DB.SQLREGValor("TIPO_IVA", "CODIGO", value, "GESTION");
                    // The error is shown when no record comes back or the record has an empty
                    // code.
                    if (dicREGtIpoIva == null || string.IsNullOrWhiteSpace(Convert.ToString(dicREGtIpoIva["codigo"])))
                    {
                        ((Asientos)this._oAsiento)._MessageBox("El código de IVA " + value.Trim() + " no existe.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    _nTpcIVA = Convert.ToDecimal(dicREGtIpoIva["iva"]);
                    _nTpcRecargo = Convert.ToDecimal(dicREGtIpoIva["recarg"]);
                }
                else
                {
                    _nTpcIVA = _nTpcRecargo = 0;
                }
                _cCodigoIVA = value;

                if (_nTpcIVA > 0)
                {
                    _CuotaIVA = _nBaseImponible * _nTpcIVA / 100;
                }
                else
                {
                    _CuotaIVA = 0;
                }

                if (_nTpcRecargo > 0)
                {
                    _CuotaRecargo = _nBaseImponible * _nTpcRecargo / 100;
                }
                else
                {
                    _CuotaRecargo = 0;
                }

            }
        }

        public decimal _TpcIVA
        {
            get { return _nTpcIVA; }
            set { _nTpcIVA = value; }
        }

        public decimal _CuotaIVA
        {
            get { return _nCuotaIVA; }
            set { _nCuotaIVA = value; }
        }

        public decimal _TpcRecargo
        {
            get { return _nTpcRecargo; }
            set { _nTpcRecargo = value; }
        }

        public decimal _CuotaRecargo
        {
            get { return _nCuotaRecargo; }
            set { _nCuotaRecargo = value; }
        }

        public int _TipoEOS
        {
            get { return _nTipoEOS; }
            set { _nTipoEOS = value; }
        }

        public bool _DeleteEOS
        {
            get { return _lDeleteEOS; }
            set { _lDeleteEOS = value; }
        }

        public bool _Excluir
        {
            get { return _lExcluir; }
            set { _lExcluir = value; }
        }

        public bool _ProNoDedu
        {
            get { return _lProNoDedu; }
            set { _lProNoDedu = value; }
        }

        public bool _Propuesta    // Propuesta de IVA S/c_IVA y S/Cuota IVA, no Propuesta = Modificación manual de IVA, c_IVA y S/Cuota IVA
        {
            get { return _lPropuesta; }
            set { _lPropuesta = value; }
        }

        public string _ClaveIdentificacionBien
        {
            get { return _cClaveIdentificacionBien; }
            set { _cClaveIdentificacionBien = value; }
        }

        /// <summary>
        /// Read-only. It is set from the entry line in CargarDatosLineaAsiento and not copied by
        /// _Clonar.
        /// </summary>
        public bool _EntradaManual
        {
            get { return _lEntradaManual; }
        }

        /// <summary>
        /// En una copia de la linea que sufre una modificacion
        /// </summary>
        public DataRow _drLineaCopia
        {
            get { return drLin; }
            set { drLin = value; }
        }

        /// <summary>
        /// Reads the parent entry's date directly, so it requires a parent entry.
        /// </summary>
        public DateTime _FechaAsi { get { return _oAsiento._Fecha; } }
        /// <summary>
        /// The setter drops the time part, so only the calendar day is kept and compared.
        /// </summary>
        public DateTime? _Fecha
        {
            set
            {
                if (value != null)
                {
                    _dFecha = ((DateTime)value).Date;
                }
                else
                {
                    _dFecha = null;
                }
            }
            get
            {
                return _dFecha;
            }
        }

        /// <summary>
        /// The setter also drops the time part. The getter falls back to _Fecha when no operation
        /// date exists and stores it, so a later change to _Fecha no longer affects an operation
        /// date that has already been read.
        /// </summary>
        public DateTime? _FechaOper
        {
            set
            {
                if (value != null)
                {
                    value = ((DateTime)value).Date;
                }

                _dFechaOper = value;
            }
            get
            {
                if (_dFechaOper == null)
                {
                    _dFechaOper = _Fecha;
                }

                return _dFechaOper;
            }
        }

        /// <summary>
        /// The settlement fields come from a DataRow load or _Clonar. The SQL statements built in
        /// _Save do not include them.
        /// </summary>
        public int _Liquidacion
        {
            set { this._nLiquidacion = value; }
            get { return this._nLiquidacion; }
        }

        public int _EjerLiq
        {
            set { this._nEjercicioLiquidacion = value; }
            get { return _nEjercicioLiquidacion; }
        }

        public int _LiqOp
        {
            set { this._nLiqOp = value; }
            get { return this._nLiqOp; }
        }

        public int _EjerliqOp
        {
            set { this._nEjerliqOp = value; }
            get { return this._nEjerliqOp; }
        }
        #endregion
    }
}
