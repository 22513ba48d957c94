/*
 * Part of the journal-entry class `Asientos`: it holds the entry's state and the totals used to
 * check invoice VAT. The fields keep several kinds of data: header values, flags for the kind of
 * entry, posting accounts, lists of incidents, and per-account caches. The company, currency and
 * year are read from global variables when the object is built. `_TotalAgrupado` adds up the VAT
 * breakdown (`_LineasIVA`) and the retention lines for one invoice and account. It calls
 * `ImporteRecargoFinanciero` to add any financing surcharge to the grand total.
 * `_ConDistintaDivisa` checks the currencies of the lines and keeps its result in
 * `_lConDistintaDivisa`, and `_Multidivisa` builds on that result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.empresa;
using brinoria.usuario;
using brinoria.functions;

namespace brinoria.contabilidad
{
    /// <summary>
    /// AsientosContabilidad
    /// </summary>
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        #region Den
        #region Variables

        private string _cEmpresa = string.Empty;
        private int _nNumero = 0;
        private DateTime _dFecha;
        private int _nArqueo = 0;
        private string _cFactura = string.Empty;
        private string _cProveedor = string.Empty;
        private ewCampo _ewCampoCambio = null;
        private string _cGuid = string.Empty;
        private string _cTipo = string.Empty;
        private brinoria.docscompra.Proveedor _oProv = null;
        private string _cReferencia = string.Empty;
        private string _cArchivo = string.Empty;
        private string _cLibro = string.Empty;
        private bool _lISV = false;
        private bool _lExpenses = false;
        private string _cReportId = string.Empty;
        private System.Nullable<System.DateTime> _dExportarISV = null;
        private string _cMensaje_Error = string.Empty;
        private bool _lEsNuevo;
        private bool _lEnUso = false;
        private Usuario _oUsuario = null;
        private brinoria.formul.FormBase _loForm;
        private BindingList<IAsientosLinea> _lisLineas;
        private Dictionary<int, AsientosLinea> _ldicLineas;
        private System.Nullable<System.DateTime> _dFechaGenerarPrevision;

        private bool _lRecc = false;

        private int _nOperacion = 0;
        private ewBonotera _oNavegacion = null;
        private eTipoOrigenAsiento _eOrigen = eTipoOrigenAsiento.Defecto;
        private bool _lConversion = false;
        private bool _lErrorAsiento = false;
        private bool _lPropuestaAutomatica = false;
        private bool _lEvaluacionBloqueada = false;
        private Empresa.TipoFechaRegistro _eTipoFechaRegistro;

        /// <summary>
        /// These three field initialisers run when the object is constructed, so the company,
        /// currency and year stay as they were at creation even if the global variables change
        /// later.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private int _lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));

        private int _nLongFactCompra;

        private bool llFactSer = false;
        private bool llSerFact = false;

        private bool llDivisaConta = false;
        private bool llDivisaCompra = false;
        private bool llDivisaVenta = false;

        private int _nDigitos;
        private bool _llNumasiref;

        private string _cCuentaPortesVenta;
        private string _cCuentaPortesCompra;
        private string _cCuentaRecFinan;
        private string _cCuentaDtosCompra;
        private string _cCuentaDtosVenta;

        private bool _lTodacuen = false;

        private IAsientosDatosIvaExento _oDatosIvaExento;
        private BindingList<IAsientosDatosReferenciaCatastral> _oDatosReferenciaCatastral;
        private BindingList<IAsientosDatosEOS> _oDatosEOS;

        BindingList<string> _lstIncidBloq;
        BindingList<string> _lstIncidNoBloq;
        BindingList<string> _lstIncidBloqAdvert;
        bool lbIncidBloqAdvert;

        private string _cCif = string.Empty;
        private string _cNombre = string.Empty;
        private string _cCuentaTransitario = string.Empty;
        private string _cFacturaTransitario = string.Empty;
        private bool _lEsTransitarioDua = false;
        private int _nAsientoTransitario = 0;
        private int _nDTS = 0;

        private string _cFormAcceso = string.Empty;
        private EnUso _loEnUso;
        private string _lcKeyCopy;
        private string _cKeyCopy;
        private int _nTipo_mov;
        private bool _lValidaciones;
        private string _cDatabaseDocumento;
        private Dictionary<string, List<string>> _loPlanesAnaliticos;
        private Dictionary<string, Cuenta> _loCuentasAsiento;
        private Dictionary<string, bool> _loEsCliente;
        private Dictionary<string, bool> _loEsProveedor;
        private Dictionary<string, bool> _loEsAcreedor;
        private Dictionary<string, bool> _loEsTrabajador;
        private bool _lConDistintaDivisa;
        private PatronesLineaAsientosController _loPatrones;
        private IDatosAdicionalesFactura _oDatosAdicionalesFactura;
        private string _cNombrePlanAnalitico1;
        private string _cNombrePlanAnalitico2;
        private Dictionary<string, string> _loDefinicionPA;
        private IAsientosValidacionesOperaciones _oAsientosValidacionesOperaciones;
        private bool _lSoloLecturaDisabled;
        protected internal brinoria.formul.Forms.frmProgreso _ofrmProgreso;
        protected internal List<string> _ListaCamposLineaAsientos;
        protected internal ewCampo _ewCampoDivisa = null;
        protected internal Divisa _loDivisa = null;
        protected internal bool _lGeneradorGestion;
        protected internal eTipoAsiento _eTipoAsiento;
        protected internal bool _llRepeticionFacturas;
        protected internal bool _lLoadAsiento;
        protected internal Dictionary<string, eTipoCuenta> _loTipoCuenta;
        protected internal IAsientosSII _oDatosSII;
        protected internal bool _llDocumentoEjercicioAnterior;
        protected internal string _lcAny;
        private Dictionary<string, object> _oDicEjerAntDatos;
        private Dictionary<string, object> _oDicEjerPostDatos;
        private string _cCuentaContrapartidaAsiento;
        protected internal bool? _lFechaFacturaChanged;
        protected internal Dictionary<string, Dictionary<string, object>> _TiposIvaAsiento;
        public bool _SaltarComprobacionSII;
        private string _cGuidFactura;
        private List<string> _oListaCuentasDiferenciasCambio;
        private bool disposedValue;

        public event Delegar_Refresh_Object _Refresco_Objecto_Visual;
        private void ForceRefreshProperty(string tcPropiedad)
        {
            // With no subscribers the null-conditional call does nothing, so forcing a refresh is
            // harmless when no view is attached.
            _Refresco_Objecto_Visual?.Invoke(this, tcPropiedad);
        }

        //WARNING OJO!! EN CASO DE REALIZAR MODIFICACIONES EN ESTA VARIABLE COMPROBAR SI _OTHERS_ PUEDE EJECUTARSE EN ALGUN MOMENTO MODIFICADO
        private bool _llOtherLayout => _oForm != null && !(_oForm is frmAsientos);

        /// <summary>
        /// The first matching test wins, so the payroll checks come before the invoice type: an
        /// entry marked as payroll returns `Nomina` whatever `_eTipoAsiento` holds.
        /// </summary>
        private TipoAsientoCambioCuentas _TipoAsientoCambioCuentas => (this == null ? TipoAsientoCambioCuentas.Otro :
            _EsAsientoDeNomina ? TipoAsientoCambioCuentas.Nomina :
            _EsAsientoAnticipoDeNomina ? TipoAsientoCambioCuentas.AnticipoNomina :
            _eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? TipoAsientoCambioCuentas.FacturaVenta :
            _eTipoAsiento == eTipoAsiento.AsientoFacturaCompra ? TipoAsientoCambioCuentas.FacturaCompra : TipoAsientoCambioCuentas.Otro);

        #endregion

        #region VALIDACIONES EN CONTABILIDAD

        /// <summary>
        /// This only applies to sale invoices; every other entry type returns 0. For each line on
        /// `tcCuenta` it takes the line's absolute amount minus `tnBase`, and keeps that difference
        /// only if some line on the `wc_recfinan` account has exactly that absolute amount. For
        /// example, a customer line of 1210 with `tnBase` 1200 gives 10. The method returns 10 if a
        /// surcharge line of 10 exists; otherwise it goes on with 0.
        /// </summary>
        private decimal ImporteRecargoFinanciero(string tcCuenta, decimal tnBase)
        {
            decimal lnTotalRecFin = 0.0M;
            if(this._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                var de_linea_rec_fin = _Lineas.Where(lin => lin._Cuenta == tcCuenta);
                if (de_linea_rec_fin != null && (de_linea_rec_fin?.Count() ?? 0) > 0)
                {
                    foreach (var d in de_linea_rec_fin)
                    {
                        // `_Debe` and `_Haber` are added before `Math.Abs`, so the amount is read
                        // the same way on either side when the other side is zero.
                        lnTotalRecFin = Math.Abs(d._Debe + d._Haber) - tnBase;
                        if(lnTotalRecFin != 0)
                        {
                            var linea_rec_fin = _Lineas.Where(lin => lin._Cuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_recfinan")) && Math.Abs(lin._Debe + lin._Haber) == lnTotalRecFin);
                            if (linea_rec_fin != null && (linea_rec_fin?.Count() ?? 0) > 0)
                            {
                                break;
                            }
                            // This reset means a difference with no matching surcharge line is
                            // never returned; if no line matches, the result is 0.
                            lnTotalRecFin = 0.0M;
                        }
                    }
                }
            }
            return lnTotalRecFin;
        }

        protected internal bool _Multidivisa
        {
            // Needs `llDivisaConta` to be set, and then either a header currency that is not blank
            // and differs from the company currency, or lines in more than one currency.
            get { return llDivisaConta && (!string.IsNullOrWhiteSpace(_Divisa) && _Divisa != EW_GLOBAL._Moneda._Codigo || _ConDistintaDivisa); }
        }

        protected internal bool _llIvaExento
        {
            get
            {
                // True when at least one line is VAT-exempt and carries exempt data with a
                // non-blank account.
                var llCumple = _Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta));
                return (llCumple != null && (llCumple?.Count() ?? 0) > 0);
            }
        }

        protected internal int _DTS => _nDTS;

        /// <summary>
        /// Plain `_lEsTipoEntradaAsientos` also needs a form attached; the business origin
        /// qualifies here without one.
        /// </summary>
        protected internal bool _lEsTipoEntradaAsientosNegocio => _lEsTipoEntradaAsientos || _OrigenAsiento == eTipoOrigenAsiento.Negocio;
        protected internal bool _lEsTipoEntradaAsientos => (_oForm != null && _OrigenAsiento == eTipoOrigenAsiento.EntradaAsientos);

        /// <summary>
        /// Devuelve el importe total de una linea según el que se le pase tnCalculo
        /// </summary>
        /// <param name="tnCalculo">Calculo - 1: Base Imponible; 2: Cuota IVA; 3: Cuota IVA Resp.; 4: rec. Equiv; 5: Retencion; 6: Deducible; 7: Recargo Financiero; 8: Total + IVA + Recargo Financiero</param>
        /// <param name="tcFactura">Factura lo que significa que sólo son las operaciones de una factura y nada más. Esto es por lo que significa un agrupación de operaciones de IVA: Una Factura, Una Cuenta y Un Registro Factura Emitida o Recibida</param>
        /// <param name="tcCuenta">Cuenta agrupada por Factura</param>
        /// <returns></returns>	
        protected internal decimal _TotalAgrupado(int tnCalculo, String tcFactura, String tcCuenta)
        {
            // Returns 0 when `_LineasIVA` is null or empty, and also when `tnCalculo` is outside 1
            // to 8, because none of the branches below return.
            if (_LineasIVA?.Count > 0)
            {
                decimal lnBase, lnIvaSoportado, lnIvaRepercutido, lnRecEquiv, lnRetencion, lnIva, lnRecFinanciero, lnTotalIVA;

                // For purchase entries whose `_Factura` is numeric, `tcFactura` is read as an
                // order number. The code takes the first input-VAT line whose linked entry line
                // has `tcCuenta` as supplier and whose `_Orden` equals that number. It then
                // replaces `tcFactura` with that line's invoice, so all the filters below use the
                // real invoice reference.
                if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _Factura.__IsNumeric())
                {
                    var llCumpleRL = _LineasIVA?.Where(lin => ((AsientosDatosIva)lin)._oAsientoLinea._Proveedor == tcCuenta && lin._eTipoIVA == eTipoCuenta.IVASoportado && lin._Orden == Convert.ToInt32(tcFactura));
                    if (llCumpleRL != null && llCumpleRL.Count() > 0) tcFactura = llCumpleRL.First()._Factura;
                }

                lnBase = _LineasIVA == null ? 0 : _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._Bimpo);
                lnIvaSoportado = _LineasIVA == null ? 0 : _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta && lin._eTipoIVA == eTipoCuenta.IVASoportado).Sum(lin => lin._IVA);

                lnIvaRepercutido = 0.0M;
                if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra) {
                    // On purchases, output VAT is matched through the linked entry line's invoice
                    // and supplier, not through the VAT line's own `_Factura` and `_Cuenta` as in
                    // the other sums.
                    lnIvaRepercutido = _LineasIVA == null ? 0 : _LineasIVA.Where(
                        lin => ((AsientosDatosIva)lin)._oAsientoLinea._Factura == tcFactura &&
                               ((AsientosDatosIva)lin)._oAsientoLinea._Proveedor == tcCuenta &&
                               lin._eTipoIVA == eTipoCuenta.IVARepercutido).Sum(lin => lin._IVA);
                }else
                    lnIvaRepercutido = _LineasIVA == null ? 0 : _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta && lin._eTipoIVA == eTipoCuenta.IVARepercutido).Sum(lin => lin._IVA);

                lnRecEquiv = _LineasIVA == null ? 0 : _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._Recargo);

                // Retention comes from `_Lineas`, not `_LineasIVA`. It is matched on the retention
                // data's invoice and account, and lines with a blank retention invoice are
                // skipped.
                lnRetencion = _Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && lin._DatosRetencion._Factura == tcFactura && lin._DatosRetencion._Cuenta == tcCuenta).Sum(lin => lin._DatosRetencion._Retencion);

                // Deductible VAT counts only input-VAT lines that are not marked non-deductible by
                // the prorata rule and whose VAT type is flagged deductible.
                lnIva = _LineasIVA == null ? 0 : _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta && lin._eTipoIVA == eTipoCuenta.IVASoportado && !lin._ProrrataNoDeducible && ((AsientosDatosIva)lin)._oTipoIva._IVA_Deducible).Sum(lin => lin._IVA);

				// The total is base plus equivalence surcharge minus retention, plus VAT. Sales
				// add output VAT. Every other type adds input VAT and subtracts output VAT, since
				// the inner multiplier is -1 in that branch. Example purchase: base 1000, input
				// 210, output 210, retention 150 gives 1000 + 0 - 150 + 210 - 210 = 850.
				lnTotalIVA = lnBase + lnRecEquiv - lnRetencion;
                lnTotalIVA += (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? lnIvaRepercutido : (lnIvaSoportado + (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? 1 : -1)*lnIvaRepercutido));

                // The surcharge is measured against the total built so far and then added, so only
                // option 8 includes it; option 7 returns it alone.
                lnRecFinanciero = ImporteRecargoFinanciero(tcCuenta, lnTotalIVA);
                lnTotalIVA += lnRecFinanciero;

                if (tnCalculo == 1) return lnBase;
                else if (tnCalculo == 2) return lnIvaSoportado;
                else if (tnCalculo == 3) return lnIvaRepercutido;
                else if (tnCalculo == 4) return lnRecEquiv;
                else if (tnCalculo == 5) return lnRetencion;
                else if (tnCalculo == 6) return lnIva;
                else if (tnCalculo == 7) return lnRecFinanciero;
                else if (tnCalculo == 8) return lnTotalIVA;
			}
            return 0.0m;
        }

		/// <summary>
		/// Devuelve True si el Asiento es Multidivisa
		/// </summary>
		/// <returns></returns>	
		protected internal bool _ConDistintaDivisa
        {
            get
            {
                bool llCondicion = false;
                if ((_Lineas != null) && (_Lineas.Count > 0))
                {
                    // Lines with a blank currency are left out and the rest are grouped by
                    // currency code. More than one group means the entry mixes currencies.
                    var llMasDeUnaDivisa = _Lineas?.Where(l => !string.IsNullOrWhiteSpace(Convert.ToString(((AsientosLinea)l)._ewCampoDivisa._NewVal))).GroupBy(l => Convert.ToString(((AsientosLinea)l)._ewCampoDivisa._NewVal));
                    if (llMasDeUnaDivisa != null)
                        llCondicion = llMasDeUnaDivisa.Count() > 1;

                    llMasDeUnaDivisa = null;
                }

                // The flag only ever turns on: once it is true it stays true for this instance,
                // even if the lines later share one currency. With no lines, the stored value is
                // returned.
                _lConDistintaDivisa = _lConDistintaDivisa || llCondicion;
                return _lConDistintaDivisa;
            }
        }

        #endregion
        #endregion Den
    }
}
