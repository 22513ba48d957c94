using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;


using brinoria.articulo;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.contabilidad.Form;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul;

using CallaBex.S50.Addons;
using brinoria.botones.Clases;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.enumerations;
using System.Diagnostics.CodeAnalysis;
using brinoria.empresa;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
    {
    /// <summary>
    /// Purchase-side generator: supplier, delivery-note, prorrata and CEE state live here, while
    /// the VAT lines, counterpart lines, totals and generated entry come from the base class. Many
    /// setters below call _Recalcular_Totales, so bulk loads set _NoRecalcularTotales first and
    /// recalculate once at the end.
    /// </summary>
    public class AsientosFacturasCompraGenerador : AsientosFacturasGenerador
        {

        #region "ELEMENTOS PRIVADOS"

        /// <summary>
        /// Company prorrata settings are copied from EW_GLOBAL in the constructor and are not
        /// assigned anywhere else. An instance therefore keeps the values that were in force when
        /// it was created.
        /// </summary>
        private bool _lProrrataEmpAplicar;
        private bool _lProrrataEmpBaja;
        private DateTime? _dProrrataEmpFini;
        private DateTime? _dProrrataEmpFfin;
        private brinoria.empresa.Empresa.ProrrataTipoRegimen _eProrrataEmpRegimen;
        private decimal _nProrrataEmpPorcen;
        /// <summary>
        /// Decides whether the _Fecha_Asiento setter puts today's date or the entry date into
        /// _Fecha_Registro.
        /// </summary>
        private brinoria.empresa.Empresa.TipoFechaRegistro _eTipoFechaRegistro;
        /// <summary>
        /// Registration date; _GenerarAsientoFactura_Before_Errors rejects it when it falls in a
        /// closed month.
        /// </summary>
        protected DateTime _dFechaRegistro;

        /// <summary>
        /// Per-invoice choices under the special prorrata regime. The two property setters keep
        /// them mutually exclusive, so at most one can be true after going through the properties.
        /// </summary>
        protected bool _lProrrataRegEspAplicar;
        protected bool _lProrrataRegEspOperNoDeducible;

        /// <summary>
        /// Delivery notes being invoiced. The _CliPro setter calls Clear on it directly, so it must
        /// never be left null; the constructor creates it for that reason.
        /// </summary>
        public List<ewDocCompraALBARAN> _lstAlbaranesFacturar = null;
        public Proveedor _oProveedor = null;
        /// <summary>
        /// Backing field for _Isp. Changing the value through the property also recalculates
        /// totals, because it switches _Generar_Intracomunitario for national suppliers in
        /// direct-entry mode.
        /// </summary>
        protected bool _lIsp = false;
        /// <summary>
        /// CEE self-invoice data. A number of 0 means none has been assigned yet;
        /// Obtener_Datos_FacturaCEE or _GenerarFacturaRapida assign one before the entry is
        /// written.
        /// </summary>
        private bool _lPresentarFacturaCEE = true;
        private int _nFacturaCEE = 0;
        private DateTime? _dFechaFacturaCEE = null;
        private string _cConceptoFacturaCEE = "";
        private int _nOrden = 0;//Hemos de guardar el nº de albarán al que pertenece el IVA ya que en Repefac el criterio de creación de tipos de IVA es que sea diferente por cada albarán
        /// <summary>
        /// When non-empty, overrides the supplier's _FactBanco as the bank written into payment
        /// forecasts.
        /// </summary>
        private string _cBancoPrevisiones = "";

        #endregion

        #region "PROPIEDADES PUBLICAS"

        /// <summary>
        /// Exposed so callers can set a registration date other than the one the _Fecha_Asiento
        /// setter derived.
        /// </summary>
        public DateTime _Fecha_Registro
            {
            get
                {
                return _dFechaRegistro;
                }

            set
                {
                _dFechaRegistro = value;
                }
            }
        
        /// <summary>
        /// Setting true clears _ProrrataRegEspOperNoDeducible and notifies for that property only;
        /// setting false leaves the other flag alone. For example, if NoDeducible is true and
        /// Aplicar is set to true, NoDeducible becomes false. No notification is raised for this
        /// property itself.
        /// </summary>
        public bool _ProrrataRegEspAplicar
            {
            get
                {
                return _lProrrataRegEspAplicar;
                }

            set
                {
                if (_lProrrataRegEspAplicar != value)
                    {
                    _lProrrataRegEspAplicar = value;
                    if(_lProrrataRegEspAplicar)
                        {
                        _lProrrataRegEspOperNoDeducible = false;
                        NotifyPropertyChanged("_ProrrataRegEspOperNoDeducible");
                        }
                    }
                }
            }

        /// <summary>
        /// Mirror of _ProrrataRegEspAplicar: turning this on switches that flag off.
        /// prorrataTratamientoTipoIva then marks every non-exempt VAT line as non-deductible
        /// instead of splitting it.
        /// </summary>
        public bool _ProrrataRegEspOperNoDeducible
            {
            get
                {
                return _lProrrataRegEspOperNoDeducible;
                }

            set
                {
                if (_lProrrataRegEspOperNoDeducible != value)
                    {
                    _lProrrataRegEspOperNoDeducible = value;
                    if (_lProrrataRegEspOperNoDeducible)
                        {
                        _lProrrataRegEspAplicar = false;
                        NotifyPropertyChanged("_ProrrataRegEspAplicar");
                        }
                    }
                }
            }

        /// <summary>
        /// The getter lazily creates the list, so callers never receive null.
        /// </summary>
        public List<ewDocCompraALBARAN> _ListaAlbaranesFacturarGenerador
            {
            get
                {
                if (_lstAlbaranesFacturar == null)
                    _lstAlbaranesFacturar = new List<ewDocCompraALBARAN>();
                
                return _lstAlbaranesFacturar;
                }

            set
                {
                // A non-empty list is accepted only if base.Factualb_DatosPreviosOk passes;
                // otherwise the assignment is silently dropped and the previous list stays. An
                // empty list skips the check and is always accepted.
                if (value.Count > 0)
                    {
                    if (!base.Factualb_DatosPreviosOk())
                        return;
                    }

                _lstAlbaranesFacturar = value;
                // Every accepted assignment rebuilds VAT lines, counterparts, freight and
                // withholding from the new notes.
                _Factualb_CargarDatosAlbaranes_A_Generador();
                }
            }

        /// <summary>
        /// Decides whether a self-assessed intra-community VAT section is generated. Community
        /// suppliers always qualify. National suppliers qualify through _Isp in direct entry, or
        /// when any coded VAT line is flagged CEE when invoicing notes. Non-EU suppliers qualify
        /// only when every coded VAT line is a services type and there is at least one. Requires
        /// _oProveedor to be non-null.
        /// </summary>
        public bool _Generar_Intracomunitario
            {
            get
                {
                bool llRetorno = false;

                if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
                    {
                    llRetorno = true;
                    }
                else if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Nacional)
                    {
                    if (_ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto)
                        {
                        if (_Isp)
                            llRetorno = true;
                        }
                    else
                        {
                        if (_TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._EsIvaCEE).Count() > 0)
                            llRetorno = true;
                        }
                    }
                else if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario)
                    {
                    // Example: two coded lines, one service and one non-service, give counts 1 and
                    // 1, so the result is false. _GenerarAsientoFactura_Before_Errors rejects that
                    // mix anyway.
                    int lnNumTiposIvaConServicios = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaServicios).Count();
                    int lnNumTiposIvaSinServicios = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !x._IvaServicios).Count();

                    if (lnNumTiposIvaConServicios >= 1 && lnNumTiposIvaSinServicios == 0)
                        {
                        llRetorno = true;
                        }
                    }

                return llRetorno;
                }

            }


        /// <summary>
        /// Classifies where the intra-community treatment comes from, for the exempt-VAT checks in
        /// _GenerarAsientoFactura_Before_Errors. A national supplier without _Isp that qualifies
        /// only through CEE-flagged lines gets NoDeterminado here, even though
        /// _Generar_Intracomunitario is true.
        /// </summary>
        public OrigenIvaIntracomunitario _Origen_Intracomunitario
            {
            get
                {
                OrigenIvaIntracomunitario lResult = OrigenIvaIntracomunitario.NoDeterminado;

                if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
                    {
                    lResult = OrigenIvaIntracomunitario.ProveedorComunitario;
                    }
                else if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Nacional && _Isp)
                    {
                    lResult = OrigenIvaIntracomunitario.ProveedorNacionalIsp;
                    }
                else if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario)
                    {
                    int lnNumTiposIvaConServicios = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaServicios).Count();
                    int lnNumTiposIvaSinServicios = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !x._IvaServicios).Count();

                    if (lnNumTiposIvaConServicios >= 1 && lnNumTiposIvaSinServicios == 0)
                        {
                        lResult = OrigenIvaIntracomunitario.ProveedorExtracomServicios;
                        }
                    }

                return lResult;
                }
            }

        /// <summary>
        /// ISP flag for national suppliers. It is forced false for community and non-EU suppliers
        /// in ActualizarCamposRelacionados_Proveedor.
        /// </summary>
        public bool _Isp
            {
            get
                {
                return _lIsp;
                }

            set
                {
                if (_lIsp != value)
                    {
                    _lIsp = value;

                    NotifyPropertyChanged("_Isp");
                    // Recalculates only when the value actually changes, since the intra-community
                    // decision changes which amounts make up the invoice total.
                    _Recalcular_Totales();
                    }
                }
            }

        public bool _PresentarFacturaCEE
            {
            get
                {
                return _lPresentarFacturaCEE;
                }

            set
                {
                _lPresentarFacturaCEE = value;
                }
            }

        /// <summary>
        /// 0 means unassigned. Obtener_Datos_FacturaCEE treats 0 as a request to reserve the next
        /// number from the counter.
        /// </summary>
        public int _FacturaCEE
            {
            get
                {
                return _nFacturaCEE;
                }

            set
                {
                _nFacturaCEE = value;
                }
            }

        public DateTime? _Fecha_FacturaCEE
            {
            get
                {
                return _dFechaFacturaCEE;
                }

            set
                {
                _dFechaFacturaCEE = value;
                }
            }

        public string _ConceptoFacturaCEE
            {
            get
                {
                return _cConceptoFacturaCEE;
                }

            set
                {
                _cConceptoFacturaCEE = value;
                }
            }

        public int _Orden
            {
            get
                {
                return _nOrden;
                }
            set
                {
                _nOrden = value;
                }
            }

        public string _BancoPrevisiones
            {
            get
                {
                return _cBancoPrevisiones;
                }

            set
                {
                _cBancoPrevisiones = value;
                }

            }

        /// <summary>
        /// A non-empty one-off supplier name is accepted only if _PermitirDeclararCliProVarios
        /// passes, which leaves its reason in _Error_Message; clearing the name is always accepted.
        /// The debit description is then rebuilt. For example, invoice "123" with name "VARIOS"
        /// gives "S/ FRA. [123] VARIOS". An empty name falls back to the supplier's _Nombre.
        /// </summary>
        public override string _NombreCliProVarios
            {
            get
                {
                return _cNombreCliProVarios;
                }
            set
                {
                if (value == _cNombreCliProVarios)
                    return;

                if (!string.IsNullOrWhiteSpace(value) && !_PermitirDeclararCliProVarios())
                    return;

                _cNombreCliProVarios = value;

                if (!string.IsNullOrWhiteSpace(_cNombreCliProVarios))
                    _Definicion_Debe = "S/ FRA. [" + _cFactura.Trim() + "] " + _cNombreCliProVarios.Trim();
                else
                    _Definicion_Debe = "S/ FRA. [" + _cFactura.Trim() + "] " + _Nombre.Trim();
                }
            }

        /// <summary>
        /// The getter has a side effect: it creates _oProveedor on first access. Many members
        /// dereference _oProveedor without a null check, so reading _CliPro once makes them usable.
        /// </summary>
        public override string _CliPro
            {
            get
                {
                if (_oProveedor == null)
                    _oProveedor = new Proveedor(_cCliPro);

                return _cCliPro;
                }
            set
                {
                if (_cCliPro != value)
                    {
                    // A supplier change discards the one-off CIF and name, and makes the supplier
                    // account the entry's counterpart.
                    _cCifCliProVarios = "";
                    _cNombreCliProVarios = "";

                    _cCliPro = value;
                    _cContrapartidaAsiento = value;

                    // The delivery notes belong to the previous supplier, so they are dropped.
                    _lstAlbaranesFacturar.Clear();

                    if (_oProveedor == null)
                        _oProveedor = new Proveedor(_cCliPro);
                    else
                        _oProveedor._Codigo = _cCliPro;

                    _cNombre = _oProveedor._Nombre;

                    // Loads the supplier's defaults (surcharge, currency, ISP, withholding, cash
                    // criterion, early-payment discount) and recalculates. Anything a caller wants
                    // to override must therefore be set after _CliPro.
                    ActualizarCamposRelacionados_Proveedor();

                    // A further recalculation, made only when some coded VAT line already has a
                    // non-zero base.
                    if (_TipoIvaLineas.Where(x=> !string.IsNullOrWhiteSpace(x._Codigo) && x._Base != 0).Count() > 0)
                        _Recalcular_Totales();
                    }
                }

            }

        /// <summary>
        /// Rebuilds both entry descriptions from the invoice number. The credit side carries the
        /// supplier name only when _lDesLrgAsi is set. For example, invoice "55" gives a debit of
        /// "S/ FRA. [55] " plus the name, and a credit of "S/ FRA. [55]". An empty number clears
        /// both descriptions.
        /// </summary>
        public override string _Factura
            {
            get
                {
                return _cFactura;
                }

            set
                {
                if (_cFactura != value)
                    {
                    _cFactura = value;

                    if (!string.IsNullOrWhiteSpace(_cFactura))
                        {
                        _Definicion_Debe = "S/ FRA. [" + _cFactura.Trim() + "] " + _Nombre.Trim();
                        if (!_lDesLrgAsi)
                            _Definicion_Haber = "S/ FRA. [" + _cFactura.Trim() + "]";
                        else
                            _Definicion_Haber = "S/ FRA. [" + _cFactura.Trim() + "] " + _Nombre.Trim();
                        }
                    else
                        {
                        _Definicion_Debe = "";
                        _Definicion_Haber = "";
                        }
                    }
                }
            }

        /// <summary>
        /// The assignment always happens, but the recalculation below runs only when the value
        /// changes. Turning withholding on takes the percentage, code and account from the
        /// supplier's withholding type. A supplier without fiscal withholding gets 0% and the
        /// account from a global setting; with no supplier the percentage is 0.
        /// </summary>
        public override bool _Retencion
            {
            get { return _lRetencion; }
            set
                {
                bool llRaisePropertyChanged = _lRetencion != value;

                _lRetencion = value;

                if (llRaisePropertyChanged)
                    {
                    NotifyPropertyChanged("_Retencion");

                    //
                    // IMPORTANTE: SIEMPRE REESTABLECER VALORES DEL CALCULO DE RETENCION AL CAMBIAR ESTA VARIABLE (YA SEA TRUE O FALSE)
                    //
                    _Retencion_Codigo = "";
                    _Retencion_Cuenta = "";

                    if (!_lRetencion)
                        {
                        _PrcRetencion = 0;
                        }
                    else
                        {
                        if (!string.IsNullOrWhiteSpace(_cCliPro))
                            {
                            if (_oProveedor._RetencionFiscal)
                                {
                                if (string.IsNullOrWhiteSpace(_oProveedor._RetencionTipo))
                                    {
                                    _PrcRetencion = 0;
                                    }
                                else
                                    {
                                    TipoRetencion loTipoRetencion = new TipoRetencion();

                                    loTipoRetencion._Codigo = _oProveedor._RetencionTipo;

                                    _PrcRetencion = loTipoRetencion._Retencion;

                                    _Retencion_Codigo = _oProveedor._RetencionTipo;
                                    _Retencion_Cuenta = loTipoRetencion._CTA_RE_REP;
                                    }
                                }
                            else
                                {
                                _PrcRetencion = 0;
                                _Retencion_Cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_retreper"));
                                }
                            }
                        else
                            {
                            _PrcRetencion = 0;
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Also overwrites _Fecha_Factura with the same date. A different invoice date must
        /// therefore be set after this property, as _GenerarFacturaRapida does. The registration
        /// date becomes today or the entry date, according to the company's registration-date
        /// setting.
        /// </summary>
        public override DateTime _Fecha_Asiento
            {
            get
                {
                return _dFechaAsiento;
                }
            set
                {
                _dFechaAsiento = value;
                _Fecha_Factura = _dFechaAsiento;

                if (_eTipoFechaRegistro == Empresa.TipoFechaRegistro.FechaGrabacion)
                    _Fecha_Registro = DateTime.Today.Date;
                else
                    _Fecha_Registro = _dFechaAsiento;
                }
            }

        #endregion

        /// <summary>
        /// Reads the company settings once: prorrata parameters, registration-date mode, default
        /// purchase, freight and discount accounts, foreign-currency mode and the advance-payment
        /// flag. Also marks the generator as a purchase-invoice generator.
        /// </summary>
        public AsientosFacturasCompraGenerador()
            {
            _lProrrataEmpAplicar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            _lProrrataEmpBaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_baja"));

            // Direct casts to DateTime?; a null setting leaves the corresponding boundary unset,
            // and validation then skips that boundary.
            _dProrrataEmpFini = (DateTime?)EW_GLOBAL._GetVariable("wd_prorrata_fini");  
            _dProrrataEmpFfin = (DateTime?)EW_GLOBAL._GetVariable("wd_prorrata_ffin");
            _eProrrataEmpRegimen = (Empresa.ProrrataTipoRegimen)Enum.ToObject(typeof(Empresa.ProrrataTipoRegimen), Convert.ToInt32(EW_GLOBAL._GetVariable("wn_prorrata_regimen")));
            _nProrrataEmpPorcen = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));

            // The cast through dynamic converts whatever the company property holds into the enum
            // at run time.
            _eTipoFechaRegistro = (Empresa.TipoFechaRegistro)(dynamic)EW_GLOBAL._Empresa._TipoFechaRegistro;

            _dFechaRegistro = DateTime.Today;
            _lstAlbaranesFacturar = new List<ewDocCompraALBARAN>();

            _lPresentarFacturaCEE = true;
            _cConceptoFacturaCEE = "";
            _cBancoPrevisiones = "";

            _eTipoGenerador = TipoGenerador.FacturasCompra;

            _lcCtaContrapartida = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra"));
            _lcCtaContrapartidaArtDolar = Convert.ToString(EW_GLOBAL._GetVariable("wc_cdolar"));

            // When the separate account is empty, it falls back to the general purchase account
            // read on the line above.
            if (string.IsNullOrWhiteSpace(_lcCtaContrapartidaArtDolar))
                _lcCtaContrapartidaArtDolar = _lcCtaContrapartida;

            _lcCuentaPortes = Convert.ToString(EW_GLOBAL._GetVariable("wc_portescom"));
            _lcCuentaDtoPronto = Convert.ToString(EW_GLOBAL._GetVariable("wc_cdtos"));
            _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

            // Advance-payment handling is on when either of the two global flags is set.
            _llEntFac = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp2"));
            }

        /// <summary>
        /// Picks the expense account for a delivery-note line. The line's own account comes first,
        /// then the separate account, then the general purchase account. Only
        /// _Factualb_CargarDatosAlbaranes_A_Generador calls it, and only when the supplier has no
        /// fixed counterpart.
        /// </summary>
        private string getCuentaContrapartidaLinea(ewDocCompraLinALBARAN toLineaAlbaran)
            {
            string lcCtaLinea = "";

            lcCtaLinea = toLineaAlbaran._Cuenta;
            if (string.IsNullOrWhiteSpace(lcCtaLinea))
                {
                lcCtaLinea = _lcCtaContrapartidaArtDolar;

                if (string.IsNullOrWhiteSpace(lcCtaLinea))
                    lcCtaLinea = _lcCtaContrapartida;
                }

            return lcCtaLinea;
            }


        /// <summary>
        /// Rewrites the VAT lines for the prorrata rule before the entry is written. First it
        /// removes the equivalence surcharge, which the warning in
        /// _GenerarAsientoFactura_Before_Warnings declares incompatible. For intra-community
        /// invoices it then clones the lines before they are split. Finally it either marks all
        /// lines non-deductible (special regime, non-deductible operation) or splits each line into
        /// a deductible part and a new non-deductible line. The clones are returned through the out
        /// parameter for the REPEFAC section.
        /// </summary>
        private void prorrataTratamientoTipoIva(bool tlGenerarIntraComunitario, out List<TipoIvaLinea> toListaTipoIvaLineaCopia)
            {
            // With VAT-included amounts the split applies to the VAT-included total; otherwise it
            // applies to the base.
            bool llModoSaldoEnBase = _IvaIncluido;
            decimal lnPorcenProrrata = _nProrrataEmpPorcen;

            toListaTipoIvaLineaCopia = null;

            if (_RecEquiv)
                {
                _RecEquiv = false;

                // Recalculation is suppressed while each line's surcharge percentage is zeroed.
                // Totals are then recomputed once with the flag forced off, and the caller's flag
                // value is restored afterwards.
                bool llSaveNoRecalcularTotales = _NoRecalcularTotales;
                _NoRecalcularTotales = true;

                foreach (TipoIvaLinea loIvaLinea in _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !x._IvaExento).ToList())
                    {
                    loIvaLinea._PrcRecEquiv = 0;
                    }

                _NoRecalcularTotales = false;
                _Recalcular_Totales();

                _NoRecalcularTotales = llSaveNoRecalcularTotales;
                }

            if (tlGenerarIntraComunitario)
                {
                // Cloned after the surcharge is removed but before the split, so the self-assessed
                // output VAT is posted on the unsplit amounts.
                toListaTipoIvaLineaCopia = new List<TipoIvaLinea>();

                foreach (TipoIvaLinea loIvaLinea in _TipoIvaLineas)
                    {
                    TipoIvaLinea loIvaLineaCopia = loIvaLinea._Clonar();

                    toListaTipoIvaLineaCopia.Add(loIvaLineaCopia);
                    }
                }

            // The whole VAT of each non-exempt line goes to the non-deductible account, chosen
            // later in _GenerarAsientoFactura through _Prorrata_IvaNoDeduc. This path returns
            // before the final recalculation below.
            if (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.Especial && _ProrrataRegEspOperNoDeducible)
                {
                foreach (TipoIvaLinea loIvaLinea in _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !x._IvaExento).ToList())
                    {
                    loIvaLinea._Prorrata_IvaNoDeduc = true;
                    }

                return;
                }
            else
                {
                List<TipoIvaLinea> tlListaTipoIvaLineaSegundaPartida = new List<TipoIvaLinea>();

                decimal lnBase;
                decimal lnTotaIva;
                decimal lnTotaIvaInclu;
                decimal lnNodeducB = 0;
                decimal lnNodeducCS = 0;
                decimal lnBase2 = 0;
                decimal lnTotaIvaInclu2 = 0;

                // The loop runs over a ToList snapshot, and the new lines are appended only after
                // it ends, so they are never split again.
                foreach (TipoIvaLinea loIvaLinea in _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !x._IvaExento).ToList())
                    {
                    lnBase = loIvaLinea._Base;
                    lnTotaIva = loIvaLinea._TotalIva;
                    lnTotaIvaInclu = loIvaLinea._TotalIvaIncluido;

                    if (llModoSaldoEnBase)
                        {
                        // The original line keeps the prorrata percentage and the new line flagged
                        // non-deductible gets the remainder. Example: base 1000 at 80% with 2
                        // decimals leaves 800.00 on the original line and 200.00 on the new one.
                        lnNodeducCS = FUNCTIONS._Round((lnTotaIvaInclu * lnPorcenProrrata) / 100, _oDivisa._Decimales);
                        loIvaLinea._TotalIvaIncluido = lnNodeducCS;
                        }
                    else
                        {
                        lnNodeducB = FUNCTIONS._Round((lnBase * lnPorcenProrrata) / 100, _oDivisa._Decimales);
                        loIvaLinea._Base = lnNodeducB;
                        }

                    // The new line repeats the VAT code so it posts to the same type's
                    // non-deductible account.
                    TipoIvaLinea loIvaLinea2 = new TipoIvaLinea(this);

                    loIvaLinea2._Prorrata_IvaNoDeduc = true;

                    loIvaLinea2._Codigo = loIvaLinea._Codigo;

                    if (llModoSaldoEnBase)
                        {
                        lnTotaIvaInclu2 = FUNCTIONS._Round(lnTotaIvaInclu - lnNodeducCS, _oDivisa._Decimales);
                        loIvaLinea2._TotalIvaIncluido = lnTotaIvaInclu2;
                        }
                    else
                        {
                        lnBase2 = FUNCTIONS._Round(lnBase - lnNodeducB, _oDivisa._Decimales);
                        loIvaLinea2._Base = lnBase2;
                        }

                    // Control descuadres por redondeos
                    decimal lnDesc = 0;

                    // Rounding can make the two halves' base plus VAT differ from the original.
                    // Example: 30% of base 10.03 gives 3.01 and 7.02. If their VAT comes out as
                    // 0.63 and 1.47 while the original VAT was 2.11, the difference is 0.01.
                    decimal lnImporteFacturaOrg = lnBase + lnTotaIva;
                    decimal lnImporteTipoIva1 = loIvaLinea._Base + loIvaLinea._TotalIva;
                    decimal lnImporteTipoIva2 = loIvaLinea2._Base + loIvaLinea2._TotalIva;

                    if (lnImporteFacturaOrg != (lnImporteTipoIva1 + lnImporteTipoIva2))
                        {
                        lnDesc = lnImporteFacturaOrg - (lnImporteTipoIva1 + lnImporteTipoIva2);

                        // The difference goes to the larger share: the original line when the
                        // percentage is 50 or more, otherwise the new line (so 0.01 is added to
                        // 1.47 in the example). _PermitirActTotalIvaCompras is opened only around
                        // that write and closed again right after.
                        if (lnPorcenProrrata >= 50)
                            {
                            loIvaLinea._PermitirActTotalIvaCompras = true;
                            loIvaLinea._TotalIva = loIvaLinea._TotalIva + lnDesc;
                            loIvaLinea._PermitirActTotalIvaCompras = false;
                            }
                        else
                            {
                            loIvaLinea2._PermitirActTotalIvaCompras = true;
                            loIvaLinea2._TotalIva = loIvaLinea2._TotalIva + lnDesc;
                            loIvaLinea2._PermitirActTotalIvaCompras = false;
                            }
                        }

                    tlListaTipoIvaLineaSegundaPartida.Add(loIvaLinea2);
                    }

                foreach (var loDato in tlListaTipoIvaLineaSegundaPartida)
                    {
                    _TipoIvaLineas.Add(loDato);
                    }
                }

            //
            // Forzar un nuevo recalculo de los totales: Pueden existir cálculos de retenciones que se calcularán con unos datos que ya no son válidos al haber cambiado por el tratamiento de IVA de prorrata
            //
            _Recalcular_Totales();
            }


        /// <summary>
        /// Totals freight from the delivery notes that include freight in the invoice, have a
        /// freight VAT type and a non-zero amount. All outputs are reset first, so with no notes
        /// they stay zero or empty. tnImporte returns the net freight and tnImporteIva the freight
        /// including VAT.
        /// </summary>
        private void Calcular_Datos_Portes(ref decimal tnImporte, ref decimal tnImporteIva, ref string tcTipoIva, ref bool tlIvaIncluido, ref bool tlIncluirProntoPago)
            {
            tnImporte = tnImporteIva = 0;
            tlIncluirProntoPago = tlIvaIncluido = false;
            tcTipoIva = "";

            if (_ListaAlbaranesFacturarGenerador.Count == 0)
                return;

            decimal lnPorti = 0;
            decimal lnPorcentajeIva = 0;
            string lcDivisa = _Divisa;
            // Foreign-currency amounts are used only when foreign-currency purchasing is on and
            // the invoice currency differs from the company currency.
            bool llDivisa = (_llDivisa && lcDivisa != _cMonedaEmpresa);
            int lnNumPortesSobreTipoIva = 0;
            TipoIVA loTipoIva = new TipoIVA();

            foreach (ewDocCompraALBARAN loAlbaran in _lstAlbaranesFacturar.Where(x => x._Pie._Portes._Incluir_EnFactura
                                                                                    && !string.IsNullOrWhiteSpace(x._Pie._Portes._Tipo_Iva)
                                                                                    && (x._Pie._Portes._Importe != 0 || x._Pie._Portes._ImporteDivisa != 0)
                                                                                   ))
                {
                // The VAT type, rate and flags come from the first qualifying note. Freight from
                // later notes is converted with that same rate.
                if (lnNumPortesSobreTipoIva == 0) //Inicializamos con los datos del primer albarán, si aplica
                    {
                    tlIvaIncluido = loAlbaran._Pie._Portes._Iva_Incluido;
                    tlIncluirProntoPago = loAlbaran._Pie._Portes._Incluir_ProntoPago;
                    tcTipoIva = loAlbaran._Pie._Portes._Tipo_Iva;

                    loTipoIva._Codigo = tcTipoIva;
                    loTipoIva._Load();

                    lnPorcentajeIva = loTipoIva._IVA;
                    lnNumPortesSobreTipoIva = 1;
                    }

                // Freight included in the early-payment discount is added at face value, whatever
                // its VAT-included flag.
                if (loAlbaran._Pie._Portes._Incluir_ProntoPago == false)
                    {
                    if (loAlbaran._Pie._Portes._Iva_Incluido == false)
                        {
                        tnImporte += llDivisa ? loAlbaran._Pie._Portes._ImporteDivisa : loAlbaran._Pie._Portes._Importe;
                        }
                    else
                        {
                        // VAT-included freight adds its gross amount to tnImporteIva. Its base,
                        // worked out with the first note's rate and rounded with the currency
                        // mask, goes to tnImporte.
                        lnPorti = llDivisa ? loAlbaran._Pie._Portes._ImporteDivisa : loAlbaran._Pie._Portes._Importe;

                        tnImporteIva += lnPorti;

                        lnPorti = _oDivisa._MascaraImporte.Redondeo(FUNCTIONS._Calcular_Base(lnPorti, lnPorcentajeIva));

                        tnImporte += lnPorti;
                        }
                    }
                else
                    {
                    tnImporte += llDivisa ? loAlbaran._Pie._Portes._ImporteDivisa : loAlbaran._Pie._Portes._Importe;
                    }
                }

            // When the first note's freight is VAT-exclusive, the gross is rebuilt from the net
            // total. Example: net 100 at 21% with 2 decimals gives 121.00.
            if (tnImporte != 0 && tlIvaIncluido == false)
                tnImporteIva = tnImporte + FUNCTIONS._Round((tnImporte * lnPorcentajeIva) / decimal.Parse("100"), _oDivisa._MascaraImporte._Num_Decimales);
            }


        /// <summary>
        /// Fills the CEE self-invoice number, date and concept through the frmNumIntra dialog and
        /// returns them by reference. The caller's values are changed only through the ref
        /// parameters. When a number already exists, a date must be supplied, because .Value is
        /// read unconditionally.
        /// </summary>
        private void Obtener_Datos_FacturaCEE(ref int tnFacturaCEE, ref DateTime? tdFechaFacturaCEE, ref string tcConceptoFacturaCEE)
            {
            string lcFactura = "";
            brinoria.contabilidad.Form.frmNumIntra loFormFactCEE = new brinoria.contabilidad.Form.frmNumIntra();

            if (tnFacturaCEE == 0)
                {
                // With no number yet, the next number is reserved from the input-VAT order counter
                // for series "00" and padded to 10 characters. The date defaults to the entry date
                // and the concept is cleared.
                lcFactura = Convert.ToString(Convert.ToInt32(CONTABILIDAD._Suma_Numero_Orden_Soportado(_cEmpresa, "00", true))).Trim().PadLeft(10);
                tdFechaFacturaCEE = _Fecha_Asiento;
                tcConceptoFacturaCEE = "";
                }
            else
                {
                lcFactura = Convert.ToString(tnFacturaCEE).Trim().PadLeft(10);
                }

            // The dialog is put in repeat mode only when repeating an invoice that already had a
            // CEE number.
            loFormFactCEE._RepeticionFactura = _ModoRepeticionFactura && tnFacturaCEE != 0;
            loFormFactCEE._FacturaInicial = lcFactura;
            loFormFactCEE._Factura = lcFactura;
            loFormFactCEE._FechaFactura = tdFechaFacturaCEE.Value;
            loFormFactCEE._Concepto = tcConceptoFacturaCEE;
            loFormFactCEE._ShowDialog();

            // If the user replaced a number reserved here, the reserved number is given back to
            // the counter so it is not lost.
            if (tnFacturaCEE == 0 && loFormFactCEE._FacturaInicial.Trim() != loFormFactCEE._Factura)
                FUNCTIONS._RestaNumero(_cEmpresa, Convert.ToInt32(lcFactura), "FRACEE", "EMPRESA", "GESTION", "CODIGO");

            tnFacturaCEE = Convert.ToInt32(loFormFactCEE._Factura);
            tdFechaFacturaCEE = loFormFactCEE._FechaFactura.Date;
            tcConceptoFacturaCEE = loFormFactCEE._Concepto;
            }


        /// <summary>
        /// Actualiza RE, tipo y días de pago, según los datos del proveedor. Recalcula totales.
        /// También establece la divisa y el cambio del asiento.
        /// </summary>
        private void ActualizarCamposRelacionados_Proveedor()
            {
            // RE
            _RecEquiv = _oProveedor._Recargo;
            // The supplier's currency is used when it has one; otherwise the company currency.
            _Divisa = (!string.IsNullOrWhiteSpace(_oProveedor._Moneda) ? _oProveedor._Moneda : _cMonedaEmpresa);

            // ISP
            if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario
                || _oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario)
                _Isp = false;

            // Non-EU suppliers never keep the equivalence surcharge, even if their record has it.
            if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario && _RecEquiv)
                _RecEquiv = false;

            // En caso de cambiar el estado de REC a activo/so configura en los tipos IVA.
            _TipoIva_Cambiar_RecEquiv();

            // Pronto pago
            _PrcDtoPP = _oProveedor._ProntoPago;

            // Retención
            _Retencion = _oProveedor._RetencionFiscal;
            // Withholding type is reset to fiscal on every supplier load.
            _TipoRetFiscNoFisc = TipoRetencionFiscNoFisc.Fiscal;

            // When the supplier's withholding mode is neither on-base nor on-invoice, both flags
            // keep their previous values.
            if (_Retencion)
                {
                if (_oProveedor._RetencionBaseFactura == Proveedor.TipoRetencion.SobreBase)
                    {
                    _RetencionSobreBase = true;
                    _RetencionSobreTotal = false;
                    }
                else if (_oProveedor._RetencionBaseFactura == Proveedor.TipoRetencion.SobreFactura)
                    {
                    _RetencionSobreTotal = true;
                    _RetencionSobreBase = false;
                    }
                }
            else
                {
                _RetencionSobreTotal = false;
                _RetencionSobreBase = false;
                }

            // Datos del tipo de retención del proveedor, si lo tiene.
            if (_Retencion && !string.IsNullOrWhiteSpace(_oProveedor._RetencionTipo))
                {
                TipoRetencion loTipoRetencion = new TipoRetencion();

                loTipoRetencion._Codigo = _oProveedor._RetencionTipo;

                _PrcRetencion = loTipoRetencion._Retencion;

                _Retencion_Codigo = _oProveedor._RetencionTipo;

                _Retencion_Cuenta = loTipoRetencion._CTA_RE_REP;
                }
            else
                {
                _PrcRetencion = 0;
                _Retencion_Codigo = "";
                _Retencion_Cuenta = "";
                }

            // Criterio de caja
            if (_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario
                || _oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario)
                _Recc = false;
            else
                {
                // Cash criterion applies only to national suppliers, and is dropped when the
                // invoice is in a foreign currency under foreign-currency mode. Example: a
                // national supplier with cash criterion invoicing in a second currency ends with
                // _Recc false.
                bool llRecc = _oProveedor._RECC;

                if (_llDivisa && _Divisa != _cMonedaEmpresa && llRecc)
                    llRecc = false;

                _Recc = llRecc;
                }

            _Recalcular_Totales();
            }

        /// <summary>
        /// Exposes the supplier type as an integer for the base class.
        /// </summary>
        protected override int obtenerTipoCliPro() { return (int)_oProveedor._TipoProveedor; }

        [Obsolete("Método obsoleto a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice la sobrecarga de este mismo método que utiliza como parámetro para recibir los giros una List<LineaGiro>.", false)]
        public override bool _GenerarPrevisiones(bool tlRecc, List<int> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = null, DateTime? tdFechaOper = null)
            {
            // Converts the plain giro list to percentage giros and defers to the LineaGiro
            // overload, so both overloads share one implementation.
            List<LineaGiro> llstGiros = CONTABILIDAD._Giros2GirosPrc(tlstGiros);

            return _GenerarPrevisiones(tlRecc, llstGiros, tcDivisa, tnCambio, tnImporteTotal, tdFechaOper);
            }

        public override bool _GenerarPrevisiones(bool tlRecc, List<LineaGiro> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = null, DateTime? tdFechaOper = null)
            {
            // Creates payment forecasts for the saved invoice. It refuses when forecasts already
            // exist for the same company, padded invoice, supplier and period; that early return
            // skips the After add-on call. Any exception is caught into _Error_Message, the method
            // returns false, and the After add-on hook still runs.
            _Addons_GenerarPrevisiones(TipoExecute.Before);

            // Only when no currency is passed are both the currency and the rate taken from the
            // generator. A caller-supplied currency keeps the caller's rate as given. An empty
            // generator currency becomes the company currency at rate 1, and a zero rate becomes
            // 1.
            if (string.IsNullOrWhiteSpace(tcDivisa))
                {
                tcDivisa = _Divisa;
                tnCambio = _Cambio;

                if (string.IsNullOrWhiteSpace(tcDivisa))
                    {
                    tcDivisa = _cMonedaEmpresa;
                    tnCambio = 1;
                    }

                if (tnCambio == 0)
                    tnCambio = 1;
                }

            // The invoice is matched left-padded to the purchase-invoice width. For example, "123"
            // at width 10 becomes seven spaces followed by 123.
            string lcSql = ("Select factura"
                         + "  From " + DB.SQLDatabase("comunes", "previs")
                         + " Where empresa = " + DB.SQLString(_cEmpresa)
                         + "  and factura = " + DB.SQLString(_Factura.Trim().PadLeft(_lnFactCompra))
                         + "  and proveedor = " + DB.SQLString(_CliPro)
                         + "  and periodo = " + DB.SQLString(_lnAny)
                         + " ");
            DataTable loDTFacturasPrevisiones = new DataTable();
            bool llOk = DB.SQLExec(lcSql, ref loDTFacturasPrevisiones);

            if (llOk && (loDTFacturasPrevisiones.Rows.Count > 0))
                {
                _Error_Message = "No se generarán las previsiones de pago, ya existen.";
                return false;
                }

            llOk = true;

            try
                {
                if (string.IsNullOrWhiteSpace(tcDivisa))
                    {
                    tcDivisa = _cMonedaEmpresa;
                    tnCambio = 1;
                    }

                List<LineaGiro> llstGirosPrc = new List<LineaGiro>();

                using (Proveedor loProv = new Proveedor(_CliPro))
                    {
                    if (tlstGiros == null)
                        llstGirosPrc = loProv._GirosPrc();
                    else
                        llstGirosPrc = tlstGiros;

                    // With no giros from the caller or the supplier, one giro at 0 days for 100%
                    // is used, so exactly one forecast is produced.
                    if (llstGirosPrc.Count == 0)
                        llstGirosPrc.Add(new LineaGiro { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });

                    using (PrevisionPago loPrev = new PrevisionPago())
                        {
                        loPrev._Proveedor = _CliPro;
                        loPrev._Divisa = tcDivisa;
                        loPrev._Cambio = tnCambio;

                        // The date that due dates start from is chosen in this order: the entry
                        // date, then the invoice date, then the operation date. When none of the
                        // three flags is set, the invoice date is used.
                        DateTime ldVtosPorFecha = _VencimPorFechaAsiento ? _Fecha_Asiento : (_VencimPorFechaFactura ? _Fecha_Factura : (_VencimPorFechaOperacion ? _Fecha_Operacion : _Fecha_Factura));

                        loPrev._Fecha_Emision = Convert.ToDateTime(ldVtosPorFecha);

                        loPrev._Num_Banco = BancoPredet(loProv._FormaPago, loProv._Banco_Predeterminado());

                        loPrev._Banco = (string.IsNullOrEmpty(_BancoPrevisiones)) ? loProv._FactBanco : _BancoPrevisiones;

                        loPrev._Fecha_Operacion = tdFechaOper.HasValue ? tdFechaOper : Convert.ToDateTime(ldVtosPorFecha);
                        loPrev._Fecha_Vencim = Convert.ToDateTime(ldVtosPorFecha);

                        // Requires _AsientoGenerado, so this must run after a successful
                        // _GenerarAsientoFactura. Without it, the resulting exception is caught
                        // and the method returns false.
                        List<IAsientosLinea> llsAsientosLinea = _AsientoGenerado._Lineas.Select(l => l).Where(l => l._Cuenta == _CliPro).ToList();
                        if (llsAsientosLinea != null && llsAsientosLinea.Count > 0)
                            {
                            // The concept copies the supplier line's description, with the
                            // automatic-number placeholder replaced by that line's invoice number.
                            if (llsAsientosLinea[0]._Definicion.Contains("<<NúmeroAutomático1>>"))
                                loPrev._Concepto = llsAsientosLinea[0]._Definicion.Replace("<<NúmeroAutomático1>>", llsAsientosLinea[0]._Factura.ToString().Trim());
                            else
                                loPrev._Concepto = llsAsientosLinea[0]._Definicion;
                            }

                        // The amount goes to the foreign-currency field or the company-currency
                        // field. The default is _TotalFacturaAsiento, which is already net of
                        // withholding; an explicit tnImporteTotal replaces it.
                        if (_llDivisa && !string.IsNullOrWhiteSpace(tcDivisa) && tcDivisa != _cMonedaEmpresa)
                            {
                            if (!tnImporteTotal.HasValue)
                                loPrev._ImporteDiv = _TotalFacturaAsiento;
                            else
                                loPrev._ImporteDiv = tnImporteTotal.Value;
                            }
                        else
                            {
                            if (!tnImporteTotal.HasValue)
                                loPrev._Importe = _TotalFacturaAsiento;
                            else
                                loPrev._Importe = tnImporteTotal.Value;
                            }

                        loPrev._Recc = tlRecc;
                        loPrev._Referencia = (_AsientoGenerado != null ? _AsientoGenerado._Referencia : "");
                        loPrev._Forma_Pago = !string.IsNullOrWhiteSpace(_Fpag) ? _Fpag : loProv._FormaPago;

                        loPrev._Empresa = _cEmpresa;
                        loPrev._Ejercicio = _lnAny;
                        loPrev._Numereb = 1;

                        loPrev._GuidFactura = _GuidFactura;

                        loPrev._Factura = _Factura.Trim().PadLeft(_lnFactCompra);

                        bool? llGirosMesesCompletos = null;
                        // The full-months giro option is read from the first delivery note, and
                        // only when invoicing notes; in direct entry null is passed.
                        if (_ModoGenerador != ModoGenerador.AsientoDirecto
                            && _ListaAlbaranesFacturarGenerador != null && _ListaAlbaranesFacturarGenerador.Count > 0)
                            llGirosMesesCompletos = _ListaAlbaranesFacturarGenerador[0]._Cabecera._GirosMesesCompletos;

                        loPrev.Generar_Vencimientos(llstGirosPrc, llGirosMesesCompletos);
                        }
                    }
                }
            catch (Exception loEx)
                {
                _Error_Message = loEx.Message;
                llOk = false;
                }

            _Addons_GenerarPrevisiones(TipoExecute.After);

            return llOk;
            }

        /// <summary>
        /// Checks, in this order, that a supplier, an invoice number, a national supplier type and
        /// no fiscal withholding are all present. The first failure sets _Error_Message and returns
        /// false. The _CliPro getter creates _oProveedor before it is dereferenced here.
        /// </summary>
        public override bool _PermitirDeclararCliProVarios()
            {
            if (string.IsNullOrWhiteSpace(_CliPro))
                {
                _Error_Message = "Antes de introducir CIF y NOMBRE para proveedor varios debe declarar el código de proveedor/acreedor al que se va a hacer la factura.";
                return false;
                }

            if (string.IsNullOrWhiteSpace(_Factura))
                {
                _Error_Message = "Antes de introducir CIF y NOMBRE para proveedor varios debe declarar el nº de factura.";
                return false;
                }

            if (_oProveedor._TipoProveedor != Proveedor.TipoProveedor.Nacional)
                {
                _Error_Message = "La opción de proveedores varios es exclusiva para proveedores nacionales.";
                return false;
                }

            if (_oProveedor._RetencionFiscal)
                {
                _Error_Message = "La opción de proveedores varios es exclusiva para proveedores sin retenciones.";
                return false;
                }

            return true;
            }

        /// <summary>
        /// Returns true as soon as any line, in any note, has an article whose _Retencion flag is
        /// set. An empty note list gives false. _Recalcular_Totales and
        /// _Factualb_CargarDatosAlbaranes_A_Generador use this result to choose how withholding is
        /// calculated.
        /// </summary>
        public override bool _HayArtSinRetencionEnAlba()
            {
            if (_ListaAlbaranesFacturarGenerador.Count == 0)
                return false;

            foreach (ewDocCompraALBARAN loAlbaran in _ListaAlbaranesFacturarGenerador)
                {
                if (loAlbaran._Lineas.Where(x => !string.IsNullOrWhiteSpace(x._Articulo) && x._oArticulo._Retencion).Count() > 0)
                    return true;
                }

            return false;
            }


        /// <summary>
        /// Actualiza el campo Factura en la cabecera de los albaranes que participan del asiento de la factura.
        /// </summary>
        /// <returns>True: Si se ha registrado correctamente el asiento. False: Si se ha producido algún error.</returns>
        public override bool _ActualizarFacturaEnAlbaranes()
            {
            // The result starts true, so when no entry has been generated nothing is updated and
            // the method still reports success.
            bool llResult = true;
            bool llOk = false;

            _Addons_Actualizar_Factura_Albaranes(TipoExecute.Before);

            string lcAsiento = "";

            // The entry number is taken from the first line of the generated entry.
            if (_AsientoGenerado != null && _AsientoGenerado._Lineas.Count > 0)
                lcAsiento = _AsientoGenerado._Lineas[0]._Asi;

            if (!string.IsNullOrWhiteSpace(lcAsiento))
                {
                foreach (ewDocCompraALBARAN loAlbaran in _ListaAlbaranesFacturarGenerador)
                    {
                    // Every note is attempted even after a failure; the result is the AND of all
                    // of them.
                    llOk = loAlbaran._Actualizar_Campo_Factura(_Factura, _Fecha_Factura, lcAsiento);
                    llResult &= llOk;
                    }

                if (!llResult)
                    _Error_Message = "No se pudo actualizar los datos de la factura (número, fecha, etc.) en la cabecera de los albaranes de compra.";
                }

            _Addons_Actualizar_Factura_Albaranes(TipoExecute.After);

            return llResult;
            }

        /// <summary>
        /// When prorrata applies on the entry date under the general regime or either
        /// special-regime choice, and the invoice carries a non-zero equivalence surcharge, it
        /// returns false with warning -6 so the user can confirm. prorrataTratamientoTipoIva later
        /// removes the surcharge as the message says. Add-on hooks run before and after the check.
        /// </summary>
        public override bool _GenerarAsientoFactura_Before_Warnings()
            {
            _Warning_Message = "";
            if (!_Addons_GenerarAsientoFactura_Before_Warnings(TipoExecute.Before))
                return false;

            if (!base._GenerarAsientoFactura_Before_Warnings())
                return false;

            if ((CONTABILIDAD._ProrrataAplicar(_Fecha_Asiento)
                && (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.General || _ProrrataRegEspAplicar || _ProrrataRegEspOperNoDeducible) 
                && _RecEquiv && _TotalRecEquiv != 0))
                {
                _Warning_Message = "La aplicación de la regla de prorrata y la presencia de importes de recargo de equivalencia en la factura son incompatibles. " 
                                    + Environment.NewLine + Environment.NewLine
                                    + "Se aplicará la regla de prorrata pero se eliminará el recargo de equivalencia de la factura." + Environment.NewLine + Environment.NewLine
                                    + "¿Está seguro de continuar la generación del asiento?";

                _Warning_Num = -6;

                return false;
                }

            if (!_Addons_GenerarAsientoFactura_Before_Warnings(TipoExecute.After))
                return false;

            return true;
            }

        /// <summary>
        /// Always reports success for purchase invoices.
        /// </summary>
        protected override bool _FechaFactura()
            {
            return true;
            }

        public override bool _GenerarAsientoFactura_Before_Errors()
            {
            // The validation chain returns at the first failure, with its reason in
            // _Error_Message. When everything passes and advance payments apply (company currency,
            // invoicing notes, no withholding), it also captures the supplier's advances. A
            // successful call therefore has that side effect and is not a pure check.
            _Error_Message = "";
            if (!_Addons_GenerarAsientoFactura_Before_Errors(TipoExecute.Before))
                return false;

            if (!base._GenerarAsientoFactura_Before_Errors())
                return false;

            // Comprobar mes cerrado
            if (FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha_Registro))
                {
                // The closed-month check uses the registration date, not the entry date.
                _Error_Message = "La fecha de registro pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.";
                return false;
                }

            // Buscar si existe la misma factura en el mismo proveedor
            if (CONTABILIDAD._Existe_Factura_Compra(_cEmpresa, _Factura, _CliPro, true, true))
                {
                // The duplicate check runs before the empty-supplier check below.
                _Error_Message = "La factura de compra '" + _Factura + "' del proveedor '" + _CliPro + "' ya existe, introduzca otro número de factura.";
                return false;
                }

            if (string.IsNullOrWhiteSpace(_CliPro))
                {
                _Error_Message = "No ha declarado el código de proveedor al que realizar la factura.";
                return false;
                }

            //
            // Control para proveedor extracomunitario que entran tipos de IVA servicios y tipos de IVA de NO servicios a la vez: 
            // Este caso no se puede dar como tal dado que Sage50 al calcular el Modelo 347 no puede distinguir los importes de bases de un mismo proveedor
            // por servicios o no servicios.
            //
            if(_oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario)
                {
                int lnNumTiposIvaConServicios = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaServicios).Count();
                int lnNumTiposIvaSinServicios = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !x._IvaServicios).Count();

                if (lnNumTiposIvaConServicios > 0 && lnNumTiposIvaSinServicios > 0)
                    {
                    _Error_Message = "No se puede generar factura a un proveedor extracomunitario con tipos de " + _lcIva + " de servicios y tipos de " + _lcIva + " NO de servicios en la misma factura.";
                    return false;
                    }
                }

            // Control de regla de prorrata
            if (_lProrrataEmpAplicar && _eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.Especial)
                {
                // The activation window is enforced only for the special regime when one of its
                // two choices is set. An entry dated before the start date is rejected. If
                // prorrata has been withdrawn, an entry dated on or after the end date is also
                // rejected; dated exactly on the end date fails.
                if (_ProrrataRegEspAplicar || _ProrrataRegEspOperNoDeducible)
                    {
                    // No permitir operaciones en esta fecha porque no estaba aplicado el régimen de prorrata.
                    // Fecha de inicio de la prorrata declarada
                    if (_dProrrataEmpFini != null)
                        {
                        if (_Fecha_Asiento < _dProrrataEmpFini)
                            {
                            DateTime ldProrrataEmpFini = Convert.ToDateTime(_dProrrataEmpFini);
                            _Error_Message = "No se puede aplicar la regla de prorrata en esta factura puesto que " +
                                        "la fecha de asiento de la factura ("
                                        + _Fecha_Asiento.ToString(EW_GLOBAL._CustomFormatDate) + ") es anterior a la "
                                        + "fecha de activación de la regla de prorrata ("
                                        + ldProrrataEmpFini.ToString(EW_GLOBAL._CustomFormatDate) + ").";
                            return false;
                            }
                        }

                    // No permitir operaciones en esta fecha porque se desactivó la aplicación de la prorrata.
                    if (_lProrrataEmpBaja && _dProrrataEmpFfin != null)
                        {
                        if (_Fecha_Asiento >= _dProrrataEmpFfin)
                            {
                            DateTime ldProrrataEmpFfin = Convert.ToDateTime(_dProrrataEmpFfin);
                            _Error_Message = "No se puede aplicar la regla de prorrata en esta factura puesto que " +
                                    "la fecha de asiento de la factura (" + _Fecha_Asiento.ToString(EW_GLOBAL._CustomFormatDate) + ") " +
                                    "es igual o superior a la fecha de desactivación de la regla de prorrata " +
                                    "(" + ldProrrataEmpFfin.ToString(EW_GLOBAL._CustomFormatDate) + ").";
                            return false;
                            }
                        }
                    }
                }

            // Comprobar que si se aplica prorrata, los tipos de IVA están correctamente declarados.
            bool llAplicarProrrataGeneral = CONTABILIDAD._ProrrataAplicar(_Fecha_Asiento) && (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.General || _ProrrataRegEspAplicar || _ProrrataRegEspOperNoDeducible);
            foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)))
                {
                // Each coded VAT line needs an input VAT account, a surcharge account when it
                // carries a surcharge, and a non-deductible account when prorrata applies.
                if (string.IsNullOrWhiteSpace(loTipoIva._Cta_Iv_Sop))
                    {
                    _Error_Message = "No está declarada la cuenta contable de " + _lcIva + " soportado en el tipo de " + _lcIva + " '" + loTipoIva._Codigo + "' en el mantenimiento de tipos de " + _lcIva + ".";
                    return (false);
                    }

                if (loTipoIva._TotalRecEquiv != 0 && string.IsNullOrWhiteSpace(loTipoIva._Cta_Re_Sop))
                    {
                    _Error_Message = "No está declarada la cuenta contable de recargo de equivalencia soportado en el tipo de " + _lcIva + " '" + loTipoIva._Codigo + "' en el mantenimiento de tipos de " + _lcIva + ".";
                    return false;
                    }

                if (llAplicarProrrataGeneral && string.IsNullOrWhiteSpace(loTipoIva._Cta_Iv_Sop_Nodeduc))
                    {
                    _Error_Message = "No está declarada la cuenta contable de " + _lcIva + " soportado no deducible (prorrata) en el tipo de " + _lcIva + " '" + loTipoIva._Codigo + "' en el mantenimiento de tipos de " + _lcIva + ".";
                    return (false);
                    }

                if (_Recc)
                    {
                    string lcCta;
                    string lcCtaRec;
                    string lcCtaNoEduc;

                    // For the cash criterion the accounts are only looked up here; the out values
                    // are discarded and only success matters.
                    if (!Obtener_Cuentas_IvaRecEquiv_CriterioCaja(eTipoCuenta.IVASoportado, _Fecha_Factura, loTipoIva._Codigo, loTipoIva._TotalRecEquiv, llAplicarProrrataGeneral, out lcCta, out lcCtaRec, out lcCtaNoEduc))
                        return false;
                    }
                }

            //
            // Comprobar que el tipo de operación es correcta en el proveedor
            //
            if (_Generar_Intracomunitario)
                {
                // Exempt VAT types are allowed on the intra-community path only for community
                // suppliers. Non-EU service and national ISP origins are rejected; NoDeterminado
                // passes this check.
                OrigenIvaIntracomunitario lOrigen = _Origen_Intracomunitario;
                int lnSaveTiposIvaConEstaCondicion = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento).Count();
                if (lnSaveTiposIvaConEstaCondicion > 0)
                    {
                    if (!(lOrigen == OrigenIvaIntracomunitario.ProveedorComunitario))
                        {
                        if (lOrigen == OrigenIvaIntracomunitario.ProveedorExtracomServicios)
                            {
                            _Error_Message = "No se puede generar factura a un proveedor extracomunitario con tipos de " + _lcIva + " exentos.";
                            return (false);
                            }

                        if (lOrigen == OrigenIvaIntracomunitario.ProveedorNacionalIsp)
                            {
                            _Error_Message = "No se puede generar factura a un proveedor nacional y ISP con tipos de " + _lcIva + " exentos.";
                            return (false);
                            }
                        }
                    }

                // crear factura CEE
                if (!_LinkForm || !_PresentarFacturaCEE)
                    {
                    // Without an interactive CEE dialog, the number and date must already be set,
                    // because _GenerarAsientoFactura asks for them only when _LinkForm and
                    // _PresentarFacturaCEE are both true.
                    if (_FacturaCEE == 0 || !_Fecha_FacturaCEE.HasValue)
                        {
                        _Error_Message = "Va a generar asiento de factura de compra que va a generar intracomunitario pero no se ha declarado el nº de factura CEE o su fecha.";
                        return false;
                        }
                    }

                }
            else
                {
                //
                // Control para múltiples contadores de IVA soportado dentro de la misma factura:
                // Si existen tipos de IVA con diferente serie de orden de soportado entonces salir por error.
                //
                List<TipoIvaLinea> tlListaTipoIva = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)).ToList();
                // Groups the coded lines by input-VAT order series. Two or more distinct series
                // mean the invoice would need two counters, so it is rejected.
                var loRes = tlListaTipoIva.GroupBy(regTipoIva => regTipoIva._SerieOrdSopor).Select(gsc => new { Key = gsc.Key }).ToList();
                if (loRes.Count > 1)
                    {
                    _Error_Message = "Esta factura contiene tipos de " + _lcIva + " que utilizan contadores de " + _lcIva + " soportado diferentes. "
                                        + Environment.NewLine + Environment.NewLine
                                        + "Revise los tipos de " + _lcIva + " del documento o la configuración de contadores de " + _lcIva + " para poder realizar el asiento de factura de compra.";
                    return false;
                    }
                }


            // Used only as the label in the next error message.
            string lcContador = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            //
            // Comprobar que las cuentas contables declaradas existen.
            //
            foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas)
                {
                // Runs over every VAT line, coded or not; only accounts that are filled in are
                // checked for existence.
                if (!string.IsNullOrWhiteSpace(loTipoIva._Cta_Iv_Sop) && !CONTABILIDAD._Cuenta_Existe(loTipoIva._Cta_Iv_Sop))
                    {
                    _Error_Message = "La cuenta contable de " + lcContador + " soportado '" + loTipoIva._Cta_Iv_Sop + "' no existe.";
                    return false;
                    }

                if (!string.IsNullOrWhiteSpace(loTipoIva._Cta_Iv_Sop_Nodeduc) && !CONTABILIDAD._Cuenta_Existe(loTipoIva._Cta_Iv_Sop_Nodeduc))
                    {
                    _Error_Message = "La cuenta contable de IVA soportado no deducible '" + loTipoIva._Cta_Iv_Sop_Nodeduc + "' no existe.";
                    return false;
                    }

                if (_RecEquiv && _TotalRecEquiv != 0 && !string.IsNullOrWhiteSpace(loTipoIva._Cta_Re_Sop) && !CONTABILIDAD._Cuenta_Existe(loTipoIva._Cta_Re_Sop))
                    {
                    _Error_Message = "La cuenta contable de recargo soportado '" + loTipoIva._Cta_Re_Sop + "' no existe.";
                    return false;
                    }
                }


            //
            // Control de entregas a cuenta del cliente
            //
            // Llegados a este punto del codigo significa que no ha habido error y que por tanto ya se puede
            // facturar la factura. En este caso, antes de retornar true, podemos realizar la inserción en especial en la tabla
            // de aplicación de entregas en factura (d_entrega)
            //
            if (_llEntFac && _Divisa == _cMonedaEmpresa && _ModoGenerador == ModoGenerador.FacturacionAlbaranes && _TotalRetencion == 0)
                EntregasCliPro_CaptarEntregas();



            // Reached only when every check above passed. The advance-payment capture has already
            // happened at this point.
            if (!_Addons_GenerarAsientoFactura_Before_Errors(TipoExecute.After))
                return false;

            return true;
            }

        public override void _DescargarDatos(bool tlDescargarTodo = false)
            {
            // Notes are cleared before the base reset, so the base works on an empty note list.
            _ListaAlbaranesFacturarGenerador.Clear();

            base._DescargarDatos(tlDescargarTodo);

            // A full reset also restores the default due-date basis to the invoice date.
            if (tlDescargarTodo)
                {
                _VencimPorFechaAsiento = false;
                _VencimPorFechaFactura = true;
                _VencimPorFechaOperacion = false;
                }

            // These go through their setters, so _Isp may trigger a recalculation and the prorrata
            // flags may raise change notifications.
            _Isp = false;
            _PresentarFacturaCEE = true;
            _FacturaCEE = 0;
            _Fecha_FacturaCEE = null;
            _ConceptoFacturaCEE = "";
            _BancoPrevisiones = "";
            _Orden = 0;

            _ProrrataRegEspAplicar = false;
            _ProrrataRegEspOperNoDeducible = false;

            _RepefacCondiRetencion.Clear();
            }

        /// <summary>
        /// Opens the generator form without waiting and returns true at once, whatever the user
        /// later does. The form and the generator keep references to each other.
        /// </summary>
        public override bool _Show()
            {
            frmAsientosFacturasComprasGenerador loForm = new frmAsientosFacturasComprasGenerador();

            loForm._AsientosFacturasGenerador = this;
            loForm._AsientosFacturasGenerador._LinkForm = true;
            loForm._AsientosFacturasGenerador._LinkFormGenerador = true;
            ((AsientosFacturasGenerador)loForm._AsientosFacturasGenerador)._oFormGenerador = loForm;
            loForm._Show();

            return true;
            }

        /// <summary>
        /// Modal version: reports true only when the form closes with OK, and disposes of the form
        /// afterwards.
        /// </summary>
        public override bool _ShowDialog()
            {
            bool llOK = false;

            using (frmAsientosFacturasComprasGenerador loForm = new frmAsientosFacturasComprasGenerador())
                {
                loForm._AsientosFacturasGenerador = this;
                loForm._AsientosFacturasGenerador._LinkForm = true;
                loForm._AsientosFacturasGenerador._LinkFormGenerador = true;
                ((AsientosFacturasGenerador)loForm._AsientosFacturasGenerador)._oFormGenerador = loForm;
                loForm._ShowDialog();

                if (loForm.DialogResult == DialogResult.OK)
                    llOK = true;
                }

            return llOK;
            }

        /// <summary>
        /// After the base totals, works out the amount owed to the supplier and the withholding;
        /// _TotalFacturaAsiento becomes the supplier credit in _GenerarAsientoFactura. It does
        /// nothing while _NoRecalcularTotales is set.
        /// </summary>
        public override void _Recalcular_Totales()
            {
            if (_NoRecalcularTotales)
                {
                return;
                }

            base._Recalcular_Totales();

            decimal lnRetencion = 0;
            decimal lnTotalAsientoFactura = 0;

            if (!_Generar_Intracomunitario)
                {
                // Ordinary invoice: base plus VAT plus surcharge. Example: base 1000 with 21% VAT
                // gives 1210.
                lnTotalAsientoFactura = _nTotalBaseIva + _nTotalIva + _nTotalRecEquiv;
                }
            else if (_ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto)
                {
                // Intra-community, direct entry: the supplier is owed only the base. The
                // self-assessed VAT is posted on both sides by _GenerarAsientoFactura and does not
                // reach the supplier.
                lnTotalAsientoFactura = _nTotalBaseIva;
                }
            else if (_oProveedor._TipoProveedor != Proveedor.TipoProveedor.Nacional)
                {
                lnTotalAsientoFactura = _nTotalBaseIva;
                }
            else
                {
                // National supplier invoicing notes with some CEE lines: only the VAT and
                // surcharge of non-CEE lines are owed to the supplier.
                lnTotalAsientoFactura = _nTotalBaseIva + _nTotalIvaNoCEE + _nTotalRecEquivNoCEE;
                }

            //
            // Cálculo total retención
            //
            if (_Retencion && _PrcRetencion != 0)
                {
                // Si proviene de un albarán y NO se ha detectado ningún artículo que lleve retención.
                if (_ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto || ((_ModoGenerador == AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes && !_HayArtSinRetencionEnAlbaranes && !_ModoCuadrarFactura)))
                    {
                    // Si es para directo o si para albaranes no se ha detectado ningún artículo con retención se calcula igualmente con la base.
                    if (_RetencionSobreBase)
                        {
                        // The non-subject base is excluded only when the invoice mixes subject and
                        // non-subject types. Example: base 1000 at 15% gives a withholding of
                        // 150.00, so a 1210 invoice leaves 1060.00 owed.
                        _TotalBaseCalcRetencion = (_nTotalBaseIva - ((_NumTiposIVaSujetos > 0 && _NumTiposNoIVaSujetos > 0) ? _nTotalBaseIvaNoSujeto : 0));
                        lnRetencion = FUNCTIONS._Round((_TotalBaseCalcRetencion * _PrcRetencion) / 100, _oDivisa._Decimales);
                        }
                    else if (_RetencionSobreTotal)
                        {
                        _TotalBaseCalcRetencion = (lnTotalAsientoFactura - ((_NumTiposIVaSujetos > 0 && _NumTiposNoIVaSujetos > 0) ? _nTotalBaseIvaNoSujeto : 0));
                        lnRetencion = FUNCTIONS._Round((_TotalBaseCalcRetencion * _PrcRetencion) / 100, _oDivisa._Decimales);
                        }
                    }
                else if(!_ModoCuadrarFactura)
                    {
                    // Si proviene de albarán y SI se ha detectado algún artículo con retención marcado, automáticamente detraer el importe retenido
                    _TotalBaseCalcRetencion = FUNCTIONS._Round((_TotalRetencionAlbaranes * 100)/ _PrcRetencion, _oDivisa._Decimales);
                    // When notes contain articles with withholding, the amount summed from the
                    // notes is used and the base is worked back from it. Example: 150 at 15% gives
                    // a base of 1000.
                    lnRetencion = _TotalRetencionAlbaranes;
                    }
                else
                    {
                    // Si proviene de albarán y SI se ha detectado algún artículo con retención marcado, y se está cuadrando la factura
                    // no se ha de calcular el importe de retención, sino que se mantendrá el importe ya grabado.
                    _TotalBaseCalcRetencion = FUNCTIONS._Round((_TotalRetencion * 100) / _PrcRetencion, _oDivisa._Decimales);
                    // When squaring an invoice, the recorded withholding is kept and only its base
                    // is recomputed. _ShowDialog_CuadrarFactura sets this mode.
                    lnRetencion = _TotalRetencion;
                    }
                }
            else
                {
                _TotalBaseCalcRetencion = 0;
                lnRetencion = 0;
                }

            _TotalRetencion = lnRetencion;

            // The supplier is credited net of withholding.
            _TotalFacturaAsiento = lnTotalAsientoFactura - _TotalRetencion;
            }

        public override bool _GenerarAsientoFactura()
            {
            bool llResult = true;
            _Error_Message = _Warning_Message = "";
            _Error_Num = _Warning_Num = 0;
            if (!_Addons_GenerarAsientoFactura(TipoExecute.Before, false))
                return false;

            // Captured before prorrataTratamientoTipoIva adds and rewrites VAT lines, so the
            // decision reflects the invoice as entered.
            bool llGenerarIntracomunitario = _Generar_Intracomunitario;
            bool llAplicarProrrata = CONTABILIDAD._ProrrataAplicar(_Fecha_Asiento);
            bool llAplicarProrrataGeneral = (llAplicarProrrata && (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.General || _ProrrataRegEspAplicar || _ProrrataRegEspOperNoDeducible));

            List<TipoIvaLinea> tlListaTipoIva = null;

            //
            // PASO 1: Aplicar tratamiento de prorrata
            //
            if (llAplicarProrrataGeneral)
                {
                // tlListaTipoIva stays null unless prorrata applies and the invoice is
                // intra-community; the REPEFAC loop below reads it only in that case.
                prorrataTratamientoTipoIva(llGenerarIntracomunitario, out tlListaTipoIva);
                }



            //
            // PASO X: GENERAR NÚMERO DE ASIENTO GUID
            //
            if (string.IsNullOrWhiteSpace(_GuidFactura))
                {
                // An existing identifier is kept, so the entry and its forecasts share the one
                // already assigned.
                _GuidFactura = Guid.NewGuid().ToString().Trim();
                }

            Asientos loAsiento = new Asientos();

            loAsiento._New(_cEmpresa, eTipoOrigenAsiento.GeneradorCompras);

            loAsiento._Fecha = _Fecha_Asiento;
            loAsiento._Factura = _Factura;

            loAsiento._GuidFactura = _GuidFactura;

            loAsiento._Divisa = _Divisa;
            loAsiento._Cambio = _Cambio;
            loAsiento._CuentaContrapartidaAsiento = _ContrapartidaAsiento;
            loAsiento._Referencia = _Referencia;
            loAsiento._Cif = _CifCliProVarios;
            loAsiento._Nombre = _NombreCliProVarios;

            // Garantizar los valores de generador
            ModoGenerador lModoGenerador = _ModoGenerador;

            // The dialog is shown only with a linked form and presentation enabled; otherwise the
            // CEE values must already be set, as _GenerarAsientoFactura_Before_Errors requires.
            if (llGenerarIntracomunitario)
                {
                if (_LinkForm && _PresentarFacturaCEE)
                    {
                    int lnFacturaCEE = _FacturaCEE;
                    DateTime? ldFechaFacturaCEE = _Fecha_FacturaCEE;
                    string lcConceptoFacturaCEE = _ConceptoFacturaCEE;

                    Obtener_Datos_FacturaCEE(ref lnFacturaCEE, ref ldFechaFacturaCEE, ref lcConceptoFacturaCEE);

                    _FacturaCEE = lnFacturaCEE;
                    _Fecha_FacturaCEE = ldFechaFacturaCEE;
                    _ConceptoFacturaCEE = lcConceptoFacturaCEE;
                    }
                }

            //
            // PASO 2: Crear línea asiento
            //
            Asiento_NuevaLinea(loAsiento, _CliPro, _Definicion_Haber, _TotalFacturaAsiento, Asientos.DebeHaber.Haber);

            // Asset records are created only when the amortisation module is both active and
            // loaded.
            bool llAmortiza = (EW_GLOBAL._ModuloActivo("AMORTIZA") && AddonsController.Instance.AddonsManager.IsLoaded("AMORTIZA"));

            // Length of the level-3 account prefix, used to find amortisable accounts after
            // saving.
            int lliDigito3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));

            // PASO 4: Añadir las líneas de gasto por familias y proveedor
            foreach (ContraPartidaLinea loContraPartida in _ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta)))
                {
                //
                // Crear linea asiento
                //
                loContraPartida._AsientoLinea._oAsiento = loAsiento;
                // Counterpart lines without an account are skipped. Each remaining line's prepared
                // entry line is attached to this entry and given the debit description.
                loContraPartida._AsientoLinea._Definicion = _Definicion_Debe;
                loAsiento._AddLinea(loContraPartida._AsientoLinea);
                }

            //
            // PASO 5: Añadir las líneas del IVA
            string lcCtaIv = "";
            // Exempt types post no VAT line here; they go only to the exempt register further
            // down.
            string lcCtaRec = "";
            string lcCtaNoEduc = "";

            bool llOkGenerarRegIvaSuplidos = false;

            foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas.Where(x=> !string.IsNullOrWhiteSpace(x._Codigo)))
                {
                if (!(loTipoIva._IvaExento))
                    {
                    // Lines marked non-deductible by the prorrata step post to the non-deductible
                    // account. Under the cash criterion the lookup replaces both accounts, and the
                    // prorrata choice is applied again to its result.
                    lcCtaIv = ((llAplicarProrrataGeneral && loTipoIva._Prorrata_IvaNoDeduc) ? loTipoIva._Cta_Iv_Sop_Nodeduc : loTipoIva._Cta_Iv_Sop);
                    lcCtaRec = loTipoIva._Cta_Re_Sop;

                    if (_Recc)
                        {
                        Obtener_Cuentas_IvaRecEquiv_CriterioCaja(eTipoCuenta.IVASoportado, _Fecha_Factura, loTipoIva._Codigo, loTipoIva._TotalRecEquiv, llAplicarProrrataGeneral, out lcCtaIv, out lcCtaRec, out lcCtaNoEduc);
                        lcCtaIv = ((llAplicarProrrataGeneral && loTipoIva._Prorrata_IvaNoDeduc) ? lcCtaNoEduc : lcCtaIv);
                        }

                    AsientosLinea lLineaIva = Asiento_NuevaLinea(loAsiento, lcCtaIv, _Definicion_Debe, loTipoIva._TotalIva, Asientos.DebeHaber.Debe);

                    if (llGenerarIntracomunitario)
                        {
                        //
                        // Caso 1: Proveedor nacional: Solo indica que esta línea va dentro del calculo de intracomunitario si la línea es un tipo de IVA con marca ISP.
                        //         Esto siempre y cuando la factura proviene directamente de la introducción de datos del usuario (No del generador por albaranes).
                        // Caso 2: Si a parte este tipo de IVA es del tipo CEE entonces esta línea será la que se registrará dentro del REGISIVA con los datos de
                        //         la operación intracomunitaria y por tanto ese tipo de IVA será utilizado para generar la autofactura.
                        //
                        if (lModoGenerador == ModoGenerador.FacturacionAlbaranes && _oProveedor._TipoProveedor == Proveedor.TipoProveedor.Nacional)
                            llOkGenerarRegIvaSuplidos = loTipoIva._EsIvaCEE;
                        else
                            llOkGenerarRegIvaSuplidos = true;
                        }
                    else
                        {
                        llOkGenerarRegIvaSuplidos = false;
                        }

                    // Unlike llAplicarProrrataGeneral, this leaves out the special-regime
                    // non-deductible operation, so those invoices are not flagged as prorrata in
                    // the VAT register.
                    bool llAplicarProrrataRegIva = (llAplicarProrrata && (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.General || _ProrrataRegEspAplicar));

                    // Lines that belong to the self-assessment carry the CEE number and concept.
                    // The order number is passed only when invoicing notes in repeat-invoice mode;
                    // otherwise 0 is passed.
                    AsientoFacturaLinea_AñadirRegIva(lLineaIva, loTipoIva, llOkGenerarRegIvaSuplidos ? _FacturaCEE : 0, null, llOkGenerarRegIvaSuplidos ? _ConceptoFacturaCEE : "", 0, _ModoGenerador == AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes && _ModoRepeticionFactura ? _Orden : 0, llAplicarProrrataRegIva);

                    // Añadir asiento linea de RE en parte deudora
                    if (loTipoIva._TotalRecEquiv != 0 || (_oProveedor._Recargo && loTipoIva._Iva0 && loTipoIva._TotalRecEquiv == 0 && !string.IsNullOrWhiteSpace(lcCtaRec)))
                        Asiento_NuevaLinea(loAsiento, lcCtaRec, _Definicion_Debe, loTipoIva._TotalRecEquiv, Asientos.DebeHaber.Debe);
                    }
                }

            // DtosPP
            if (_TotalDtoPP != 0)
                {
                // The early-payment discount is credited to the discount account, balancing the
                // reduced bases computed while loading notes.
                Asiento_NuevaLinea(loAsiento, _lcCuentaDtoPronto, _Definicion_Debe, _TotalDtoPP, Asientos.DebeHaber.Haber);
                }

            //
            // PASO 6: Añadir las líneas de RET en parte haber.
            //
            if (_TotalRetencion != 0)
                {
                // Withholding is credited to its account and also recorded in the withholding
                // register for the supplier.
                AsientosLinea loLineaRetPro = Asiento_NuevaLinea(loAsiento, _Retencion_Cuenta, _Definicion_Debe, _TotalRetencion, Asientos.DebeHaber.Haber);
                AsientoFacturaLinea_AñadirRegRetencion(loLineaRetPro, _CliPro, eTipoCuenta.RetencionRepercutida);
                }

            //
            // Sección especial REPEFAC
            //
            if (llGenerarIntracomunitario)
                {
                // Posts the self-assessed output VAT on the credit side, matching the input VAT
                // debits. After a prorrata split, the unsplit clones are used so the full output
                // VAT is posted. Under the non-deductible operation choice the unsplit current
                // lines are used.
                foreach (TipoIvaLinea loTipoIva in (llAplicarProrrataGeneral && (_eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.General || _ProrrataRegEspAplicar)) ? tlListaTipoIva : _TipoIvaLineas.ToList())
                    {
                    if (string.IsNullOrWhiteSpace(loTipoIva._Codigo))
                        continue;

                    if (!(loTipoIva._IvaExento))
                        {
                        // Same rule as the debit side: national suppliers invoicing notes
                        // self-assess only CEE-flagged types.
                        if (lModoGenerador == ModoGenerador.FacturacionAlbaranes && _oProveedor._TipoProveedor == Proveedor.TipoProveedor.Nacional)
                            llOkGenerarRegIvaSuplidos = loTipoIva._EsIvaCEE;
                        else
                            llOkGenerarRegIvaSuplidos = true;

                        if (llOkGenerarRegIvaSuplidos)
                            {
                            lcCtaIv = loTipoIva._Cta_Iv_Rep;
                            lcCtaRec = loTipoIva._Cta_Re_Rep;
                            lcCtaNoEduc = "";

                            // Cash-criterion output accounts, looked up without prorrata.
                            if (_Recc)
                                Obtener_Cuentas_IvaRecEquiv_CriterioCaja(eTipoCuenta.IVARepercutido, _Fecha_Factura, loTipoIva._Codigo, loTipoIva._TotalRecEquiv, false, out lcCtaIv, out lcCtaRec, out lcCtaNoEduc);

                            if (loTipoIva._TotalRecEquiv != 0)
                                Asiento_NuevaLinea(loAsiento, lcCtaRec, _Definicion_Debe, loTipoIva._TotalRecEquiv, Asientos.DebeHaber.Haber);

                            AsientosLinea lLineaIva = Asiento_NuevaLinea(loAsiento, lcCtaIv, _Definicion_Debe, loTipoIva._TotalIva, Asientos.DebeHaber.Haber);

                            //
                            // Registro de REPEFAC
                            //
                            AsientoFacturaLinea_AñadirRegIva(lLineaIva, loTipoIva, 0, _Fecha_FacturaCEE, "", 0, 0, false);
                            // The register line's invoice is replaced by the CEE number, padded to
                            // the configured invoice width.
                            lLineaIva._Factura = Convert.ToString(_FacturaCEE).PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
                            }
                        }
                    }
                }

            // REPEFAC. Añadir el IVA Exento de la siguiente manera, en cada factura sólo puede haber 1 IVA exento calculado con el total de la compra exenta.
            int lnNumTiposIvaExento = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento).Count();
            if (lnNumTiposIvaExento > 0)
                {
                // Only the first exempt coded line is passed; the register entry is built from it
                // for the whole exempt purchase.
                TipoIvaLinea loTipoIva = _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento).FirstOrDefault();
                AsientoFacturaLinea_AñadirRegIvaExento(loAsiento, loTipoIva);
                }

            // Aplicar las entregas a cuenta en el asiento de la factura
            if (_llEntFac && _Divisa == _cMonedaEmpresa && _ModoGenerador == ModoGenerador.FacturacionAlbaranes)
                {
                // Advances are applied only in company currency when invoicing notes.
                EntregasCliPro_Aplicar_EnAsientoFactura(loAsiento);
                }

            //
            // Llamar a la rutina de cuadre de asiento moneda empresa <=> moneda secundaria de la empresa.
            //
            if (_llDivisa && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _cMonedaEmpresa)
                {
                // Settles rounding differences between the company currency and the second
                // currency before saving.
                Revisar_Descuadre_Asiento_MonedaEmpresa(loAsiento);
                }


            llResult = loAsiento._Save();

            if (llResult == true)
                {
                // _GenerarPrevisiones, _ActualizarFacturaEnAlbaranes and _GenerarFacturaRapida
                // rely on this being set only after a successful save.
                _AsientoGenerado = loAsiento;

                //
                // Crear partidas de inventario para las cuentas de amortización del asiento
                //----------------------------------------------------------------------------------
                if (llAmortiza && (lModoGenerador == ModoGenerador.AsientoDirecto) && _LinkForm)
                    {
                    // The asset-record step runs only for direct entry through a form. It tries to
                    // pair each VAT register line with an entry line of the same amount, so
                    // acquisition VAT can be filled in.
                    bool llPartidasInventarioPuedenCrearse = false;
                    List<Tuple<string, decimal, decimal>> llLineasDatosAdquisicionIva = new List<Tuple<string, decimal, decimal>>();
                    switch (loAsiento._LineasIVA.Count)
                        {
                        case 0:
                            llPartidasInventarioPuedenCrearse = false;
                            break;
                        case 1:
                            llPartidasInventarioPuedenCrearse = true;
                            llLineasDatosAdquisicionIva.Add(new Tuple<string, decimal, decimal>(loAsiento._LineasIVA[0]._TipoIva, loAsiento._LineasIVA[0]._Bimpo, loAsiento._LineasIVA[0]._IVA));
                            break;
                        default:
                            // With several VAT lines, each is matched to the first entry line
                            // whose debit plus credit equals its base. The flag ends true only
                            // when every VAT line found a match. Example: bases 500 and 300
                            // against expense lines of 500 and 300 match; expense lines of 400 and
                            // 400 match nothing.
                            foreach (IAsientosDatosIva loLineaDatosIva in loAsiento._LineasIVA)
                                {
                                foreach (IAsientosLinea loLinea in loAsiento._Lineas)
                                    {
                                    if (loLineaDatosIva._Bimpo == (loLinea._Debe + loLinea._Haber))
                                        {
                                        llLineasDatosAdquisicionIva.Add(new Tuple<string, decimal, decimal>(loLineaDatosIva._TipoIva, loLineaDatosIva._Bimpo, loLineaDatosIva._IVA));
                                        llPartidasInventarioPuedenCrearse = (llLineasDatosAdquisicionIva.Count == loAsiento._LineasIVA.Count);
                                        break;
                                        }
                                    }
                                }
                            break;
                        }

                    foreach (IAsientosLinea loLinea in loAsiento._Lineas)
                        {
                        // The level-3 prefix of the account decides whether the line is
                        // amortisable.
                        Nivel3 lo3Digitos = new Nivel3(loLinea._Cuenta.Substring(0, lliDigito3));
                        if (lo3Digitos._Amortiza)
                            {
                            brinoria.interficies.IModuloAmortiza loModAmortiza = (brinoria.interficies.IModuloAmortiza)(AddonsController.Instance.AddonsManager.GetAddon("AMORTIZA"));
                            if (loModAmortiza != null)
                                {
                                PartidasDesdeAsientos loPartidasDesdeAsientos = new PartidasDesdeAsientos();

                                loPartidasDesdeAsientos._Empresa = _cEmpresa;
                                loPartidasDesdeAsientos._Cuenta = loLinea._Cuenta;
                                loPartidasDesdeAsientos._BaseImponible = (loLinea._Debe + loLinea._Haber);
                                loPartidasDesdeAsientos._FechaAdquision = _Fecha_Asiento;
                                loPartidasDesdeAsientos._FechaOperacion = _Fecha_Factura;
                                loPartidasDesdeAsientos._AsiCompra = loLinea._Asi;

                                if (llPartidasInventarioPuedenCrearse)
                                    {
                                    if (llLineasDatosAdquisicionIva.Count == 1)
                                        {
                                        // With one VAT line and one counterpart, the register's
                                        // own quotas are used.
                                        if (_lisContrapartidas.Count == 1)
                                            {
                                            loPartidasDesdeAsientos._Tipo_IVA = loAsiento._LineasIVA[0]._TipoIva;
                                            loPartidasDesdeAsientos._CuotaSoportada = loAsiento._LineasIVA[0]._FraCuotaSoportada;
                                            loPartidasDesdeAsientos._CuotaDeducible = loAsiento._LineasIVA[0]._FraCuotaDeducible;
                                            }
                                        else
                                            {
                                            loPartidasDesdeAsientos._Tipo_IVA = llLineasDatosAdquisicionIva[0].Item1;
                                            // Otherwise the VAT is apportioned by base. Example:
                                            // an asset line of 600 against a VAT base of 1000 with
                                            // 210 VAT gives 126.00.
                                            loPartidasDesdeAsientos._CuotaSoportada = _oDivisa._MascaraImporte.Redondeo(loPartidasDesdeAsientos._BaseImponible / llLineasDatosAdquisicionIva[0].Item2 * llLineasDatosAdquisicionIva[0].Item3);
                                            loPartidasDesdeAsientos._CuotaDeducible = _oDivisa._MascaraImporte.Redondeo(loPartidasDesdeAsientos._BaseImponible / llLineasDatosAdquisicionIva[0].Item2 * llLineasDatosAdquisicionIva[0].Item3);
                                            }
                                        }
                                    else
                                        {
                                        foreach (Tuple<string, decimal, decimal> lLineaIVA in llLineasDatosAdquisicionIva)
                                            {
                                            string lcTipoIva = lLineaIVA.Item1;
                                            decimal lnBase = lLineaIVA.Item2;
                                            decimal lnCuota = lLineaIVA.Item3;

                                            // With several VAT lines, the one whose base equals
                                            // this line's amount supplies the type and quota.
                                            if (lnBase == loPartidasDesdeAsientos._BaseImponible)
                                                {
                                                loPartidasDesdeAsientos._Tipo_IVA = lcTipoIva;
                                                loPartidasDesdeAsientos._CuotaSoportada = lnCuota;
                                                loPartidasDesdeAsientos._CuotaDeducible = lnCuota;
                                                break;
                                                }
                                            }
                                        }

                                    loPartidasDesdeAsientos._Proveedor = loAsiento._Proveedor;
                                    loPartidasDesdeAsientos._Factura = loAsiento._Factura;

                                    // Equal supported and deductible quotas mean no prorrata;
                                    // otherwise the company percentage is recorded.
                                    if (loPartidasDesdeAsientos._CuotaSoportada == loPartidasDesdeAsientos._CuotaDeducible)
                                        loPartidasDesdeAsientos._Porcentaje_Prorrata = 0;
                                    else
                                        loPartidasDesdeAsientos._Porcentaje_Prorrata = _nProrrataEmpPorcen;
                                    }

                                string lcNumIntraPartida = loModAmortiza.CrearPartidaAmortizacionDesdeAsientosCompra(loPartidasDesdeAsientos);
                                if (!string.IsNullOrWhiteSpace(lcNumIntraPartida))
                                    {
                                    // A record was created but its acquisition data could not be
                                    // matched, so the user is warned to complete it by hand.
                                    if (!llPartidasInventarioPuedenCrearse)
                                        FUNCTIONS._MessageBox("No ha sido posible informar los Datos de adquisición del bien en las partida de inventario porque no hay una relación directa entre las Bases de IVA y los importes de las cuentas contables de amortización." + System.Environment.NewLine + System.Environment.NewLine + "Informe los datos manualmente en la partida de inventario generada.", "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                                    // Opens the asset-record maintenance for the new record, keyed
                                    // by company, account and record number.
                                    btMantes loBoton = new btMantes();
                                    loBoton._NombreMante = "PARTINV";
                                    loBoton._Codigo = _cEmpresa + "|" + loLinea._Cuenta + "|" + lcNumIntraPartida;
                                    loBoton._ShowDialog = true;
                                    loBoton.PerformClick();
                                    }
                                }
                            }
                        }
                    }
                //-----------------------------------------------------------------

                if (_llEntFac && _Divisa == _cMonedaEmpresa && _ModoGenerador == ModoGenerador.FacturacionAlbaranes)
                    {
                    if (_EntregasAlbaranes == 0)
                        {
                        // Advances are liquidated only when the notes themselves carried no
                        // advances.
                        _EntregasCliProLiquidadas = EntregasCliPro_Liquidar_Aplicadas_A_Factura();
                        }
                    }
                }
            else
                {
                string lcMensajeError = loAsiento._Mensaje_Error;
                if (!string.IsNullOrWhiteSpace(lcMensajeError))
                    {
                    // The entry's own error gets the invoice and account appended; when the entry
                    // gives no message, _Error_Message is left as it was.
                    lcMensajeError = lcMensajeError + Environment.NewLine + Environment.NewLine + "No se ha podido generar el asiento de la factura " + _Factura.Trim() + " y cuenta " + _CliPro.Trim() + ".";
                    _Error_Message = lcMensajeError;
                    }
                }

            _Addons_GenerarAsientoFactura(TipoExecute.After, llResult);

            return (llResult);
            }

        public override bool _Contabilizar_CobroPago()
            {
            bool llResult = false;

            _Addons_Contabilizar_CobroPago(TipoExecute.Before, false);

            // Loads the first forecast (giro 1) of this invoice. If the loaded keys do not match,
            // no forecast exists and the method returns true with nothing posted; that path skips
            // the After add-on call.
            PrevisionPago loPrev = new PrevisionPago(_cEmpresa, _CliPro, _Factura, 1, 0, _lnAny, "");

            if (loPrev._Empresa != _cEmpresa || loPrev._Proveedor != _CliPro || loPrev._Factura != _Factura)
                return true;

            List<PrevisionPago> llistaPrev = loPrev._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);
            llResult = true;

            foreach (PrevisionPago loPrevision in llistaPrev)
                {
                // A forecast in company currency keeps its own rate. A foreign one uses the latest
                // quote on the payment date, falling back to the forecast's rate when the quote is
                // 0 or 1.
                bool llUsePreDiv = !_llDivisa || string.IsNullOrWhiteSpace(loPrevision._Divisa) || (loPrevision._Divisa == _cMonedaEmpresa);
                decimal lnCambioContabilizacion = 0;

                if (llUsePreDiv)
                    {
                    lnCambioContabilizacion = loPrevision._Cambio;
                    }
                else
                    {
                    lnCambioContabilizacion = Divisa._Ultima_Cotizacion(loPrevision._Divisa, _ContabilizarCobroPago_Fecha.Value);
                    if(lnCambioContabilizacion == 0 || lnCambioContabilizacion == 1)
                        lnCambioContabilizacion = loPrevision._Cambio;
                    }

                if(_LinkForm)
                    {
                    // Al ser generado a través de los formularios de generador, hemos de poner a true para que al generar la reconversión a essencial se capture
                    // el nº de obra que hay en el pago/remesa que al contabilizarlo da lugar a la reconversión.
                    loPrevision._Mostrar_Mensajes = true;
                    }
                
                // Every forecast is posted with the bank and date set beforehand;
                // _ContabilizarCobroPago_Fecha must have a value. The result is the AND of all
                // postings.
                llResult &= loPrevision._Contabilizar(_ContabilizarCobroPago_Banco, _ContabilizarCobroPago_Fecha.Value, (llUsePreDiv) ? loPrevision._Importe : loPrevision._ImporteDiv, lnCambioContabilizacion, null, false, false);
                }

            _Addons_Contabilizar_CobroPago(TipoExecute.After, llResult);

            return llResult;
            }

        /// <summary>
        /// With a supplier, the supplier's agreed rate for the invoice date is returned, even for
        /// the company currency. Without one, the company currency gives 1 and any other currency
        /// gives its latest quote.
        /// </summary>
        public override decimal _ObtenerCambioAsientoGenerador(string tcMoneda)
            {
            decimal lnResult = 0m;

            if (!string.IsNullOrWhiteSpace(_CliPro))
                {
                lnResult = _oProveedor._CambioPactado(tcMoneda, _Fecha_Factura);
                }
            else
                {
                if (tcMoneda == _cMonedaEmpresa)
                    return 1m;

                lnResult = Divisa._Ultima_Cotizacion(tcMoneda, _Fecha_Factura);
                }

            return lnResult;
            }

        /// <summary>
        /// Returns the company-currency total of the invoice's forecasts, and whether every
        /// non-zero forecast is already posted. If an invoice number is set but no forecast is
        /// found, the outputs stay 0 and false. An empty list gives 0 and true.
        /// </summary>
        public override void _ImportePrevisionesGeneradas(out decimal tnTotalPrevisiones, out bool tlTodasContabilizadas)
            {
            tnTotalPrevisiones = 0;
            tlTodasContabilizadas = false;

            PrevisionPago loPrev = new PrevisionPago(_cEmpresa, _CliPro, _Factura, 1, 0, _lnAny, "");

            if (!string.IsNullOrWhiteSpace(_Factura) && string.IsNullOrWhiteSpace(loPrev._Factura))
                return;

            List<PrevisionPago> llistaPrev = loPrev._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);
            tnTotalPrevisiones = llistaPrev.Sum(x => x._Importe);

            tlTodasContabilizadas = (llistaPrev.Where(x => string.IsNullOrWhiteSpace(x._Asi) && x._Importe != 0).Count() == 0);
            }

        public override bool _Factualb_CargarDatosAlbaranes_A_Generador()
            {
            bool llRetorno = false;

            decimal lnTotalFactura = 0;

            string lcTipoIva = "";
            decimal lnImpor = 0;
            string lcCuenta = "";

            decimal lnPorceRetenTotal = 0;
            decimal lnPreciRetenTotal = 0;
            decimal lnTotalRetencion = 0;

            decimal lnPortesImporte = 0;
            decimal lnPortesImporteIvaInc = 0;
            string lcPortesTipoIva = "";
            bool llPortesIvaIncluido = false;
            bool llPortesIncluirProntoPago = false;

            bool llLineaExenta = false;

            // Rebuilds VAT lines, counterparts, freight, withholding and the early-payment
            // discount from the delivery notes, with recalculation suppressed until the end.
            _Addons_Factualb_CargarDatosAlbaranes_A_Generador(TipoExecute.Before);

            Vaciar_Listas_Internas();

            _NoRecalcularTotales = true;

            // Counterpart accumulator: Item1 is the account and Item3 the amount; the other items
            // are not read here.
            List<Tuple<string, bool, decimal, decimal>> llstContrapar = new List<Tuple<string, bool, decimal, decimal>>();

            // A fixed supplier counterpart, when present, takes every line and overrides the
            // account choice below.
            string lcContrapartidaAsiento = _oProveedor._Contrapartida;
            Familia loFamilia = new Familia();

            //
            // Verificación de artículos marcados con campo 'RETENCION_ARTCOMPRAS' igual a Si
            //
            _HayArtSinRetencionEnAlbaranes = _HayArtSinRetencionEnAlba();

            lnPorceRetenTotal = 0;
            lnTotalRetencion = 0;

            clsRetencionCompras loRetencionCompras = new clsRetencionCompras();

            // Trabajar con importes en moneda empresa si la factura no se realiza en divisa secundaria de la empresa
            bool llOkDivisa = !_llDivisa || string.IsNullOrWhiteSpace(_Divisa) || (_Divisa == _cMonedaEmpresa);

            // Freight is computed before the lines so its figures are ready for the discount step
            // below.
            Calcular_Datos_Portes(ref lnPortesImporte, ref lnPortesImporteIvaInc, ref lcPortesTipoIva, ref llPortesIvaIncluido, ref llPortesIncluirProntoPago);

            _PortesImporte = lnPortesImporte;
            _PortesImporteIvaInc = lnPortesImporteIvaInc;

            _PortesIncluir_ProntoPago = llPortesIncluirProntoPago;
            _PortesIva_Incluido = llPortesIvaIncluido;
            _PortesTipo_Iva = lcPortesTipoIva;

            foreach (ewDocCompraALBARAN oCabeza in _ListaAlbaranesFacturarGenerador)
                {
                foreach (ewDocCompraLinALBARAN oLinea in oCabeza._Lineas.Where(x=> !string.IsNullOrWhiteSpace(x._TipoIva)))
                    {
                    lcTipoIva = oLinea._TipoIva;
                    // Company-currency line amounts are used unless the invoice is in a second
                    // currency under foreign-currency mode.
                    lnImpor = llOkDivisa ? oLinea._Importe : oLinea._ImporteDivisa;

                    lnTotalFactura += lnImpor;

                    if (!string.IsNullOrWhiteSpace(lcTipoIva))
                        Factualb_Anadir_TipoIva(lcTipoIva, lnImpor, false, 0);

                    lcCuenta = lcContrapartidaAsiento;
                    if (string.IsNullOrWhiteSpace(lcCuenta))
                        {
                        if (string.IsNullOrWhiteSpace(oLinea._Articulo))
                            {
                            if (!string.IsNullOrWhiteSpace(oLinea._TipoIva))
                                {
                                lcCuenta = getCuentaContrapartidaLinea(oLinea);
                                }
                            }
                        else
                            {
                            // Articles whose _Tipo is 2 use the line's account chain; other
                            // articles use their family's purchase account, falling back to the
                            // general purchase account.
                            if (oLinea._oArticulo._Tipo == 2)
                                {
                                lcCuenta = getCuentaContrapartidaLinea(oLinea);
                                }
                            else
                                {
                                loFamilia._Codigo = oLinea._oArticulo._Familia;
                                lcCuenta = loFamilia._CtaCompra;
                                if (string.IsNullOrWhiteSpace(lcCuenta))
                                    lcCuenta = _lcCtaContrapartida;
                                }
                            }
                        }

                    if (!string.IsNullOrWhiteSpace(lcCuenta))
                        {
                        Factualb_Anadir_Contrapartida(llstContrapar, lcCuenta, lnImpor, false, 0);
                        }
                    }

                // Cálculo retención
                if(_Retencion && _PrcRetencion != 0 && _HayArtSinRetencionEnAlbaranes)
                    {
                    lnPreciRetenTotal = 0;

                    // Withholding is computed per note. Repeat-invoice mode uses the saved
                    // withholding conditions instead of the note's own.
                    if (!_ModoRepeticionFactura)
                        lnPreciRetenTotal = loRetencionCompras._Calcular_Retencion(oCabeza, null);
                    else
                        lnPreciRetenTotal = loRetencionCompras._Calcular_Retencion(_RepefacCondiRetencion, oCabeza);

                    lnTotalRetencion += lnPreciRetenTotal;

                    // The percentage comes from the first note that yields a non-zero one.
                    if (lnPorceRetenTotal == 0)
                        lnPorceRetenTotal = loRetencionCompras._RetencionPorcen;
                    }
                }

            // The generator's percentage is replaced only when notes contain articles with
            // withholding.
            if (_HayArtSinRetencionEnAlbaranes)
                {
                _PrcRetencion = lnPorceRetenTotal;
                _TotalRetencionAlbaranes = lnTotalRetencion;
                }

            lnImpor = _PortesImporte;
            llLineaExenta = _PortesIncluir_ProntoPago;

            if (lnImpor != 0)
                {
                // Freight included in the early-payment discount joins the VAT bases now, so the
                // discount below reduces it too. Its counterpart line goes to the freight account
                // either way.
                if (llLineaExenta && !string.IsNullOrWhiteSpace(_PortesTipo_Iva))
                    {
                    lnTotalFactura += lnImpor;

                    Factualb_Anadir_TipoIva(_PortesTipo_Iva, lnImpor, false, 0);
                    }

                Factualb_Anadir_Contrapartida(llstContrapar, _lcCuentaPortes, lnImpor, false, 0);
                }

            decimal lnImporPrepro;
            lnImporPrepro = 0;

            if (_PrcDtoPP != 0)
                {
                foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas)
                    {
                    // Example: base 1000 at 2% gives a discount of 20.00 and a new base of 980.00.
                    // The discount is rounded first and subtracted, so old base equals new base
                    // plus discount on each line.
                    lnImporPrepro += FUNCTIONS._Round((loTipoIva._Base * _PrcDtoPP) / 100, _oDivisa._Decimales);

                    lnImpor = FUNCTIONS._Round(loTipoIva._Base - FUNCTIONS._Round(loTipoIva._Base * _PrcDtoPP / 100, _oDivisa._Decimales), _oDivisa._Decimales);
                    loTipoIva._Base = lnImpor;
                    }

                _TotalDtoPP = lnImporPrepro;
                }

            // Freight outside the discount is not included in this pre-discount total.
            _TotalBaseAntesPP = lnTotalFactura;

            // Freight outside the discount is added only after the discount has been applied, so
            // it keeps its full base.
            if (_PortesImporte != 0 && _PortesIncluir_ProntoPago == false && !string.IsNullOrWhiteSpace(_PortesTipo_Iva))
                {
                Factualb_Anadir_TipoIva(_PortesTipo_Iva, _PortesImporte, false, 0);
                }

            foreach (Tuple<string, bool, decimal, decimal> lLineaContraPar in llstContrapar)
                {
                ContraPartidaLinea lLineaFactura = new ContraPartidaLinea(this);

                lLineaFactura._Cuenta = lLineaContraPar.Item1;
                lLineaFactura._Importe = lLineaContraPar.Item3;
                lLineaFactura._Almacen = _Almacen;
                _ContrapartidasLineas.Add(lLineaFactura);
                }

            // With no counterpart at all, a zero line on the general purchase account is still
            // created.
            if (llstContrapar.Count == 0)
                {
                ContraPartidaLinea lLineaFactura = new ContraPartidaLinea(this);

                lLineaFactura._Cuenta = _lcCtaContrapartida;
                lLineaFactura._Importe = 0;
                _ContrapartidasLineas.Add(lLineaFactura);
                }

            // Recalculation is re-enabled and run once over everything loaded above.
            _NoRecalcularTotales = false;
            _Recalcular_Totales();

            _Addons_Factualb_CargarDatosAlbaranes_A_Generador(TipoExecute.After);

            return llRetorno;
            }

        /// <summary>
        /// Returns the distinct non-blank VAT types on the lines of the selected notes for this
        /// supplier. With no supplier or no notes it returns an empty table.
        /// </summary>
        protected override DataTable Factualb_Obtener_TiposIva_Albaranes()
            {
            DataTable loDtRetorno = new DataTable();

            if (string.IsNullOrWhiteSpace(_CliPro))
                return loDtRetorno;

            if (_ListaAlbaranesFacturarGenerador.Count == 0)
                return loDtRetorno;

            string lcWhere = "";
            foreach (ewDocCompraALBARAN loAlbaranFact in _ListaAlbaranesFacturarGenerador)
                {
                lcWhere = lcWhere + "numero=" + DB.SQLString(loAlbaranFact._Numero) + " or ";
                }

            // Removes the trailing " or " (4 characters) left by the loop.
            if (!string.IsNullOrWhiteSpace(lcWhere))
                lcWhere = lcWhere.Substring(0, lcWhere.Length - 4);

            DB.SQLExec("select distinct tipo_iva from " + DB.SQLDatabase("gestion", "d_albcom")
                        + " where empresa=" + DB.SQLString(_cEmpresa)
                        + " and proveedor=" + DB.SQLString(_CliPro) + " "
                        + ((!string.IsNullOrWhiteSpace(lcWhere)) ? " and (" + lcWhere + ")" : "")
                        + " and tipo_iva!=' '", ref loDtRetorno);



            return loDtRetorno;
            }

        /// <summary>
        /// Loads the purchase-invoice add-ons once per instance, and only when the add-on system
        /// has add-ons loaded.
        /// </summary>
        protected override void _Addons_Cargar()
            {
            if (!AddonsController.Instance.AddonsManager.HasAddonsLoaded())
                return;
            if (_Addons.Count > 0)
                return;

            AddonsController.Instance.Commands.CargarExtensionesAsientosFactura(this, "asientosfacturascompra");
            }

        /// <summary>
        /// Rejects a withholding that is not already rounded to the currency's decimals. With no
        /// currency set, the company currency's decimals are used. Example: with 2 decimals,
        /// 150.005 fails.
        /// </summary>
        protected override bool validarDecimales()
        {
            if (!base.validarDecimales()) { return false; }

            int decimales = 0;
            if(null == _oDivisa || string.IsNullOrWhiteSpace(_oDivisa._Codigo))
            {
                Divisa d = new Divisa(this._cMonedaEmpresa);
                decimales = Convert.ToInt32(d._Decimales);
            } else
            {
                decimales = Convert.ToInt32(_oDivisa._Decimales);
            }

            if (_TotalRetencion != 0 && (_TotalRetencion - FUNCTIONS._Round(_TotalRetencion, decimales) != 0.0m))
            {
                this._Error_Message = String.Format("El importe total de la retención ({0}) no está redondeado a {1} decimales tal como indica la moneda de la empresa.", this._TotalRetencion, decimales);
                return false;
            }

            return true;
        }

        public bool _GenerarFacturaRapida(ParamGenFactCompra toCfgGenFactCompra)
            {
            // llResult becomes true only when the invoice number is autonumbered here. Failure
            // paths use it to hand that number back to the counter.
            bool llResult = false;
            string lcFactura = "";
            string lcDato = "";

            if (string.IsNullOrWhiteSpace(toCfgGenFactCompra._Proveedor))
                {
                _Error_Message = "La cuenta de proveedor está vacía.";
                return false;
                }

            if (toCfgGenFactCompra._DtTiposIva == null || toCfgGenFactCompra._DtTiposIva.Rows.Count == 0)
                {
                _Error_Message = "Los tipos de IVA de la factura no se han recibido correctamente.";
                return false;
                }

            if (!toCfgGenFactCompra._DtTiposIva.Columns.Contains("codigo") || !toCfgGenFactCompra._DtTiposIva.Columns.Contains("importe"))
                {
                _Error_Message = "El DataTable de tipos de IVA no tiene el formato correcto. Debería tener las columnas (codigo, importe).";
                return false;
                }

            if (toCfgGenFactCompra._DtContraPartidas == null || toCfgGenFactCompra._DtContraPartidas.Rows.Count == 0)
                {
                _Error_Message = "Las cuentas contrapartidas de la factura no se han recibido correctamente.";
                return false;
                }

            if (!toCfgGenFactCompra._DtContraPartidas.Columns.Contains("cuenta") || !toCfgGenFactCompra._DtContraPartidas.Columns.Contains("importe"))
                {
                _Error_Message = "El DataTable de cuentas contrapartidas no tiene el formato correcto. Debería tener las columnas (cuenta, importe).";
                return false;
                }

            // Rejected when hayDescuadreImpotesTablasConfiguracion reports that the VAT table and
            // the counterpart table do not agree.
            if (hayDescuadreImpotesTablasConfiguracion(toCfgGenFactCompra))
                {
                string lcContador = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                _Error_Message = "Los importes de "+lcContador+" no cuadran con los de las contrapartidas";

                return false;
                }


            bool llAutonumerar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom"));

            // After this check, lcFactura below is always non-empty: either autonumbered or taken
            // from the caller.
            if (!llAutonumerar && string.IsNullOrWhiteSpace(toCfgGenFactCompra._Factura))
                {
                _Error_Message = "Sage50 no está configurado para trabajar con contador de facturas de compra, debe pasar obligatoriamente un nº de factura.";
                return false;
                }


            _Addons_Acciones_InicioFactura();

            // A full reset first, so nothing from a previous invoice (notes, CEE data, ISP,
            // prorrata choices) carries over.
            _DescargarDatos(true);

            _ModoGenerador = AsientosFacturasGenerador.ModoGenerador.AsientoDirecto;

            _ModoRepeticionFactura = false;
            _ModoCuadrarFactura = false;

            // The entry date is set first because its setter overwrites the invoice date.
            _Fecha_Asiento = toCfgGenFactCompra._FechaAsiento;
            _Fecha_Factura = toCfgGenFactCompra._FechaFactura;
            _Fecha_Operacion = toCfgGenFactCompra._FechaFactura;

            _PresentarVencimientos = toCfgGenFactCompra._PresentarVencimientos;
            _GenerarPrev = toCfgGenFactCompra._GenerarPrev;
            _ContabilizarCobroPago = toCfgGenFactCompra._ContabilizarPago;
            _PresentarAsiento = toCfgGenFactCompra._PresentarAsiento;

            _Referencia = toCfgGenFactCompra._Referencia;

            _ProrrataRegEspAplicar = toCfgGenFactCompra._ProrrataRegEspAplicar;
            _ProrrataRegEspOperNoDeducible = toCfgGenFactCompra._ProrrataRegEspOperNoDeducible;

            // Any requested dialog makes the run interactive, which among other things lets
            // _GenerarAsientoFactura show the CEE dialog.
            _LinkForm = (toCfgGenFactCompra._PresentarVencimientos || toCfgGenFactCompra._PresentarAsiento || toCfgGenFactCompra._PresentarFechaBancoPago || toCfgGenFactCompra._PresentarFacturaCEE);

            // Setting the supplier applies its defaults. The overrides that follow (currency,
            // rate, discount, surcharge, cash criterion, withholding) must come after this line or
            // they would be overwritten.
            _CliPro = toCfgGenFactCompra._Proveedor;

            if (!string.IsNullOrWhiteSpace(toCfgGenFactCompra._ContrapartidaAsientos))
                {
                _ContrapartidaAsiento = toCfgGenFactCompra._ContrapartidaAsientos;
                }

            if (string.IsNullOrWhiteSpace(toCfgGenFactCompra._Factura))
                {
                if (llAutonumerar)
                    {
                    lcDato = CONTABILIDAD._Suma_Numero_Factura_Compra(_cEmpresa);
                    lcFactura = lcDato.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));

                    llResult = true;
                    toCfgGenFactCompra._Factura = lcFactura;
                    }
                }
            else
                {
                lcFactura = toCfgGenFactCompra._Factura.Trim().PadLeft(_lnFactCompra, ' ');
                }

            _Factura = lcFactura;

            if (!string.IsNullOrWhiteSpace(toCfgGenFactCompra._DefinicionDebe))
                _Definicion_Debe = toCfgGenFactCompra._DefinicionDebe;

            if (!string.IsNullOrWhiteSpace(toCfgGenFactCompra._DefinicionHaber))
                _Definicion_Haber = toCfgGenFactCompra._DefinicionHaber;

            if (!string.IsNullOrWhiteSpace(toCfgGenFactCompra._Divisa))
                _Divisa = toCfgGenFactCompra._Divisa;

            if (toCfgGenFactCompra._Cambio != 0)
                _Cambio = toCfgGenFactCompra._Cambio;

            if (toCfgGenFactCompra._PrcDtoPP.HasValue)
                _PrcDtoPP = toCfgGenFactCompra._PrcDtoPP.Value;

            if (toCfgGenFactCompra._RecEquiv.HasValue)
                _RecEquiv = toCfgGenFactCompra._RecEquiv.Value;

            if (toCfgGenFactCompra._Recc != null)
                _Recc = (bool)toCfgGenFactCompra._Recc;

            // Si está marcado el criterio de caja, forzosamente marcar el generar previsiones.
            if (_Recc && !_GenerarPrev)
                _GenerarPrev = true;

            // False clears all withholding settings; true with a configuration applies it; true
            // without one keeps the supplier's defaults.
            if (toCfgGenFactCompra._AplicaRetPro.HasValue)
                {
                if (!((bool)toCfgGenFactCompra._AplicaRetPro))
                    {
                    _Retencion = false;
                    _Retencion_Codigo = "";
                    _Retencion_Cuenta = "";
                    _RetencionSobreBase = false;
                    _RetencionSobreTotal = false;
                    _PrcRetencion = 0;
                    }
                else
                    {
                    if (toCfgGenFactCompra._ConfiguracionParaRetencion.HasValue)
                        {
                        RetencionGenFact loConfigRetencion = (RetencionGenFact)toCfgGenFactCompra._ConfiguracionParaRetencion;

                        _Retencion = true;
                        _Retencion_Codigo = loConfigRetencion._Retencion_Codigo;
                        _Retencion_Cuenta = loConfigRetencion._Retencion_Cuenta;
                        _RetencionSobreBase = loConfigRetencion._RetencionSobreBase;
                        _RetencionSobreTotal = loConfigRetencion._RetencionSobreTotal;
                        _PrcRetencion = loConfigRetencion._PrcRetencion;
                        }
                    }
                }

            // Each row becomes a VAT line. Its amount is read as a base or as a VAT-included
            // total, depending on the configuration.
            _TipoIvaLineas.Clear();
            foreach (DataRow dr in toCfgGenFactCompra._DtTiposIva.Rows)
                {
                TipoIvaLinea loTipoIvaLinea = new TipoIvaLinea(this);

                _TipoIvaLineas.Add(loTipoIvaLinea);

                loTipoIvaLinea._Codigo = Convert.ToString(dr["codigo"]);

                if (!toCfgGenFactCompra._IvaIncluido)
                    loTipoIvaLinea._Base = Convert.ToDecimal(dr["importe"]);
                else
                    loTipoIvaLinea._TotalIvaIncluido = Convert.ToDecimal(dr["importe"]);
                }

            // ISP is set after the VAT lines exist, so its recalculation and the intra-community
            // decision below see them.
            if (toCfgGenFactCompra._Isp != null)
                _Isp = (bool)toCfgGenFactCompra._Isp;


            _ContrapartidasLineas.Clear();
            foreach (DataRow dr in toCfgGenFactCompra._DtContraPartidas.Rows)
                {
                ContraPartidaLinea loContraPartida = new ContraPartidaLinea(this);

                _ContrapartidasLineas.Add(loContraPartida);

                loContraPartida._Cuenta = Convert.ToString(dr["cuenta"]);
                loContraPartida._Importe = Convert.ToDecimal(dr["importe"]);
                }


            // The CEE number is the caller's when given. Otherwise, when no dialog will ask, it is
            // reserved from the counter. The date defaults to the entry date.
            if (_Generar_Intracomunitario)
                {
                if (toCfgGenFactCompra._FacturaCEE != 0)
                    _FacturaCEE = toCfgGenFactCompra._FacturaCEE;
                else if (toCfgGenFactCompra._PresentarFacturaCEE == false)
                    _FacturaCEE = CONTABILIDAD._Suma_Numero_Orden_Soportado(_cEmpresa, "00", true);

                if (toCfgGenFactCompra._Fecha_FacturaCEE != null)
                    _Fecha_FacturaCEE = toCfgGenFactCompra._Fecha_FacturaCEE;
                else
                    _Fecha_FacturaCEE = _Fecha_Asiento;

                if (!string.IsNullOrWhiteSpace(toCfgGenFactCompra._ConceptoFacturaCEE))
                    _ConceptoFacturaCEE = toCfgGenFactCompra._ConceptoFacturaCEE;
                else
                    _ConceptoFacturaCEE = "";
                }


            // Comprobar errores antes de generar la factura.
            _Recalcular_Totales();
            // On validation failure, an autonumbered invoice number is returned to the counter and
            // cleared.
            if (!_GenerarAsientoFactura_Before_Errors())
                {
                if (llResult)
                    {
                    if (!string.IsNullOrWhiteSpace(_Factura))
                        CONTABILIDAD._Resta_Numero_Factura_Compra(_cEmpresa, _Factura);
                    _Factura = "";
                    }
                return false;
                }


            if (toCfgGenFactCompra._ContabilizarPago)
                {
                bool llPreguntarFechaBanco = true;

                string lcBanco = toCfgGenFactCompra._CuentaBancoPago;
                // The payment date defaults to the entry date.
                DateTime? ldFecha = (toCfgGenFactCompra._FechaPago != null) ? toCfgGenFactCompra._FechaPago : toCfgGenFactCompra._FechaAsiento;
                _ContabilizarCobroPago_Banco = lcBanco;
                _ContabilizarCobroPago_Fecha = ldFecha;

                if (toCfgGenFactCompra._PresentarFechaBancoPago)
                    {
                    if (CONTABILIDAD._Preguntar_Fecha_Banco(out lcBanco, out ldFecha, this) != DialogResult.OK)
                        llPreguntarFechaBanco = false;
                    }
                else
                    {
                    // Without a dialog, an empty bank falls back to one global setting and then to
                    // another.
                    if (string.IsNullOrWhiteSpace(lcBanco))
                        {
                        lcBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
                        if (string.IsNullOrWhiteSpace(lcBanco))
                            lcBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco"));
                        }
                    }

                if (llPreguntarFechaBanco)
                    {
                    _ContabilizarCobroPago_Banco = lcBanco;
                    _ContabilizarCobroPago_Fecha = ldFecha;
                    if (!_Contabilizar_CobroPago_Before_Errors())
                        return (false);
                    }
                else
                    {
                    _Error_Message = "Usuario ha cancelado la introducción de banco/fecha para la contabilización del pago.";
                    return false;
                    }
                }



            _Error_Message = "";
            // Same release of an autonumbered number if posting fails.
            if (!_GenerarAsientoFactura())
                {
                if (llResult)
                    {
                    if (!string.IsNullOrWhiteSpace(_Factura))
                        CONTABILIDAD._Resta_Numero_Factura_Compra(_cEmpresa, _Factura);
                    _Factura = "";
                    }
                return false;
                }


            //
            // Comprobar descuadres del asiento generado en ambas divisas
            //
            Asientos loAsientosGenerado = (Asientos)_AsientoGenerado;
            if (loAsientosGenerado == null)
                {
                _Error_Message = "No se ha generado el asiento de factura de compra correctamente.";
                return false;
                }

            // The entry must balance in the company currency and, for a foreign invoice, in that
            // currency too.
            if (loAsientosGenerado._TotalDebe - loAsientosGenerado._TotalHaber != 0)
                {
                _Error_Message = "Asiento generado descuadrado en divisa empresa. Descuadre = " + (loAsientosGenerado._TotalDebe - loAsientosGenerado._TotalHaber).ToString();
                return false;
                }

            if (_Divisa != _cMonedaEmpresa && (loAsientosGenerado._TotalDebeDiv - loAsientosGenerado._TotalHaberDiv) != 0)
                {
                _Error_Message = "Asiento generado descuadrado en divisa (" + _Divisa + "). Descuadre = " + (loAsientosGenerado._TotalDebeDiv - loAsientosGenerado._TotalHaberDiv).ToString();
                return false;
                }

            toCfgGenFactCompra._AsientoGenerado = _AsientoGenerado;

            // Keeps the entry number so the entry can be reloaded after it is shown.
            lcDato = _AsientoGenerado._Lineas[0]._Asi;

            // Generar previsiones en caso necesario.
            if (toCfgGenFactCompra._GenerarPrev)
                {
                List<LineaGiro> llstGirosPrc = null;

                // The plain giro list is used only when no percentage list is given. When the
                // payment is posted at once, a single giro at 0 days for 100% replaces either
                // list. With neither list, null lets _GenerarPrevisiones use the supplier's giros.
                if (toCfgGenFactCompra._Giros != null && toCfgGenFactCompra._GirosPrc == null)
                    {
                    List<int> llstGiros = toCfgGenFactCompra._Giros;
                    if (_ContabilizarCobroPago)
                        {
                        llstGiros = new List<int>();
                        llstGiros.Add(0);
                        }

                    llstGirosPrc = CONTABILIDAD._Giros2GirosPrc(llstGiros);
                    }
                else if (toCfgGenFactCompra._GirosPrc != null)
                    {
                    llstGirosPrc = toCfgGenFactCompra._GirosPrc;
                    if (_ContabilizarCobroPago)
                        {
                        llstGirosPrc = new List<LineaGiro>();
                        llstGirosPrc.Add(new LineaGiro { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
                        }
                    }


                _GenerarPrevisiones(_Recc, llstGirosPrc, _Divisa, _Cambio);

                if (toCfgGenFactCompra._PresentarVencimientos)
                    _AsientoGenerado._MostrarPrevisiones();
                }

            // Cash-criterion invoices update their VAT register data after the forecasts exist.
            if (_Recc)
                _Actualizar_InfoRecc_RegIva();

            if (toCfgGenFactCompra._ContabilizarPago)
                _Contabilizar_CobroPago();

            _Addons_Acciones_FinalFactura();

            if (toCfgGenFactCompra._PresentarAsiento)
                {
                _AsientoGenerado._Show();
                // Reloaded by number, so the caller receives the entry as it stands after the
                // viewer closes, or null if it has no lines.
                Asientos loAsientos = new Asientos(lcDato, eTipoOrigenAsiento.Defecto);

                toCfgGenFactCompra._AsientoGenerado = (loAsientos._Lineas.Count > 0) ? loAsientos : null;
                }

            return true;
            }

        public bool _GenerarFacturaRapidaAlbaranes(ParamGenFactAlbaranesCompra toCfgGenFactCompra)
            {
            // Invoices a list of note keys by building an ewDocCompraFACTURA. Each key holds the
            // supplier code in its first _lnDigitos characters and the note number in the next 10.
            // For example, with _lnDigitos of 8, characters 0 to 7 give the supplier and 8 to 17
            // the note.
            bool bFraAutonumerada = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom"));

            if (!bFraAutonumerada && string.IsNullOrWhiteSpace(toCfgGenFactCompra._Factura))
                {
                _Error_Message = "Sage50 no está configurado para trabajar con contador de facturas de compra, debe pasar obligatoriamente un nº de factura.";
                return false;
                }

            if (toCfgGenFactCompra._ListaAlbaranes.Count == 0)
                {
                _Error_Message = "No ha especificado ningún nº de albarán en la lista de albaranes a facturar. Debe dar valor a la propiedad _ListaAlbaranes del objeto de configuración.";
                return false;
                }

            DataTable loDtCabedeAdal = new DataTable();
            string lcProveedor = "";
            decimal lnCambio = 0;

            // Comprobar que los albaranes a facturar existen y no están facturados todavía
            foreach (string lcAlbaran in toCfgGenFactCompra._ListaAlbaranes)
                {
                // Each note must exist and not be invoiced yet.
                DB.SQLExec("select distinct c.factura, c.proveedor, c.cambio from " + DB.SQLDatabase("gestion", "c_albcom")
                                + " c "
                                + " inner join " + DB.SQLDatabase("gestion", "d_albcom")
                                + " d on c.empresa=d.empresa and c.proveedor=d.proveedor and c.numero=d.numero"
                                + " where c.empresa=" + DB.SQLString(_cEmpresa)
                                + " and c.proveedor=" + DB.SQLString(lcAlbaran.Substring(0, _lnDigitos))
                                + " and c.numero=" + DB.SQLString(lcAlbaran.Substring(_lnDigitos, 10))
                                + "", ref loDtCabedeAdal);

                if (loDtCabedeAdal.Rows.Count == 0)
                    {
                    _Error_Message = "El albarán " + lcAlbaran.Substring(0, _lnDigitos).Trim()
                        + "-" + lcAlbaran.Substring(_lnDigitos, 10).Trim()
                        + " no existe, no se realizará la factura.";
                    return false;
                    }

                string lcNumFactura = Convert.ToString(loDtCabedeAdal.Rows[0]["factura"]);

                if (!string.IsNullOrWhiteSpace(lcNumFactura))
                    {
                    _Error_Message = "El albarán " + lcAlbaran.Substring(0, _lnDigitos).Trim()
                        + "-" + lcAlbaran.Substring(_lnDigitos, 10).Trim()
                        + " ya está facturado, no se realizará la factura.";
                    return false;
                    }

                // Supplier and rate come from the first note that supplies them; later notes do
                // not change them.
                if (string.IsNullOrWhiteSpace(lcProveedor))
                    lcProveedor = Convert.ToString(loDtCabedeAdal.Rows[0]["proveedor"]);

                if (lnCambio == 0)
                    lnCambio = Convert.ToDecimal(loDtCabedeAdal.Rows[0]["cambio"]);
                }

            if (string.IsNullOrWhiteSpace(lcProveedor))
                {
                _Error_Message = "No se ha detectado el código de proveedor en ninguno de los albaranes de la lista, no se realizará la factura.";
                return false;
                }
            //------------------------------------------------------------------------------------------


            string lcFactura = "";
            bool llNumFraCompraAutonumerado = false;
            bool llAutonumerarFraCEE = false;

            // Crear o revisar el nº de factura
            if (string.IsNullOrWhiteSpace(toCfgGenFactCompra._Factura))
                {
                if (bFraAutonumerada)
                    {
                    // Autonumerar
                    lcFactura = CONTABILIDAD._Suma_Numero_Factura_Compra(_cEmpresa);
                    lcFactura = lcFactura.Trim().PadLeft(_lnFactCompra);

                    llNumFraCompraAutonumerado = true;
                    toCfgGenFactCompra._Factura = lcFactura;
                    }
                }
            else
                {
                lcFactura = toCfgGenFactCompra._Factura.Trim().PadLeft(_lnFactCompra);
                }

            // The duplicate check runs against the padded number and the detected supplier.
            if (!string.IsNullOrWhiteSpace(lcFactura) && CONTABILIDAD._Existe_Factura_Compra(_cEmpresa, lcFactura, lcProveedor, true))
                {
                _Error_Message = "La factura " + toCfgGenFactCompra._Factura.Trim() + " del proveedor " + lcProveedor + " ya existe, no se realizará la factura.";
                return false;
                }
            //------------------------------------------------------------------------------------------


            if (!string.IsNullOrWhiteSpace(lcProveedor) && lnCambio == 0)
                lnCambio = 1;


            ewDocCompraFACTURA loFactura = new ewDocCompraFACTURA();

            loFactura._GuidFactura = Guid.NewGuid().ToString().Trim();

            loFactura._Empresa = _cEmpresa;
            loFactura._Numero = lcFactura;
            loFactura._Cabecera._Proveedor = lcProveedor;
            loFactura._Cabecera._FechaFac = toCfgGenFactCompra._FechaFactura;
            loFactura._Cabecera._Fecha_Asi = toCfgGenFactCompra._FechaAsiento;
            loFactura._FechaOrigenGenVencim = toCfgGenFactCompra._FechaOrigenGenVencim;
            // An explicit rate from the caller wins; otherwise the rate from the notes is used,
            // with 0 already replaced by 1.
            if (toCfgGenFactCompra._Cambio != null)
                loFactura._Cabecera._Cambio = (decimal)toCfgGenFactCompra._Cambio;
            else
                loFactura._Cabecera._Cambio = lnCambio;

            loFactura._PresentarFechasAsiFacGenVenc = toCfgGenFactCompra._PresentarFechasAsiFacGenVenc;
            loFactura._PresentarCuadrarFacturaCompra = toCfgGenFactCompra._PresentarCuadrarFacturaCompra;
            loFactura._PresentarEntregasACuentaProveedor = toCfgGenFactCompra._PresentarEntregasACuentaProveedor;

            loFactura._ProrrataRegEspAplicar = toCfgGenFactCompra._ProrrataRegEspAplicar;
            loFactura._ProrrataRegEspOperNoDeducible = toCfgGenFactCompra._ProrrataRegEspOperNoDeducible;


            loFactura._PresentarFacturaCEE = toCfgGenFactCompra._PresentarFacturaCEE;

            if (toCfgGenFactCompra._FacturaCEE != 0)
                {
                loFactura._Cabecera._FacturaCEE = toCfgGenFactCompra._FacturaCEE;
                }
            else
                {
                // Without a dialog, a CEE number is reserved from the document counter and flagged
                // so failures can hand it back.
                if (toCfgGenFactCompra._PresentarFacturaCEE == false)
                    {
                    loFactura._Cabecera._FacturaCEE = Convert.ToInt32(FUNCTIONS._SumaNumero(_cEmpresa, "FRACEE", "EMPRESA", "GESTION", "CODIGO"));
                    llAutonumerarFraCEE = true;
                    }
                }

            if (toCfgGenFactCompra._Fecha_FacturaCEE != null)
                loFactura._Cabecera._FechaFacturaCEE = toCfgGenFactCompra._Fecha_FacturaCEE;
            else
                loFactura._Cabecera._FechaFacturaCEE = toCfgGenFactCompra._FechaAsiento;


            if (!string.IsNullOrWhiteSpace(toCfgGenFactCompra._ConceptoFacturaCEE))
                loFactura._Cabecera._ConceptoFacturaCEE = toCfgGenFactCompra._ConceptoFacturaCEE;
            else
                loFactura._Cabecera._ConceptoFacturaCEE = "";

            loFactura._PresentarPrevisiones = toCfgGenFactCompra._PresentarVencimientos;

            foreach (string lcAlbaran in toCfgGenFactCompra._ListaAlbaranes)
                {
                // Only the note-number part of each key is passed.
                if (!loFactura._AddCompra(lcAlbaran.Substring(_lnDigitos, 10), false, false))
                    {
                    _Error_Message = loFactura._Mensaje_Error;

                    //
                    // Liberar nº de factura por si succede algún error en la generación de la factura.
                    //
                    if (llNumFraCompraAutonumerado)
                        {
                        if (!string.IsNullOrWhiteSpace(loFactura._Numero))
                            CONTABILIDAD._Resta_Numero_Factura_Compra(loFactura._Empresa, loFactura._Numero);
                        }

                    // The reserved CEE number is handed back too, alongside the invoice number
                    // above.
                    if (llAutonumerarFraCEE)
                        {
                        if (loFactura._Cabecera._FacturaCEE != 0)
                            FUNCTIONS._RestaNumero(loFactura._Empresa, loFactura._Cabecera._FacturaCEE, "FRACEE", "EMPRESA", "GESTION", "CODIGO");
                        }

                    loFactura = null;

                    return false;
                    }
                }


            loFactura._Cabecera._Referencia = toCfgGenFactCompra._Referencia;

            // Generar la factura
            if (!loFactura._Contabilizar("", "", null, ""))
                {
                _Error_Message = loFactura._Mensaje_Error;

                //
                // Liberar nº de factura por si succede algún error en la generación de la factura.
                //
                if (llNumFraCompraAutonumerado)
                    {
                    if (!string.IsNullOrWhiteSpace(loFactura._Numero))
                        CONTABILIDAD._Resta_Numero_Factura_Compra(loFactura._Empresa, loFactura._Numero);
                    }

                if (llAutonumerarFraCEE)
                    {
                    if (loFactura._Cabecera._FacturaCEE != 0)
                        FUNCTIONS._RestaNumero(loFactura._Empresa, loFactura._Cabecera._FacturaCEE, "FRACEE", "EMPRESA", "GESTION", "CODIGO");
                    }

                return false;
                }

            // The entry is loaded by the number the invoice document recorded, and reloaded after
            // display to pick up any edits.
            Asientos loAsientos = new Asientos(loFactura._Asi, eTipoOrigenAsiento.Defecto);

            if (toCfgGenFactCompra._PresentarAsiento)
                {
                loAsientos._Show();
                loAsientos = new Asientos(loFactura._Asi, eTipoOrigenAsiento.Defecto);
                }

            toCfgGenFactCompra._AsientoGenerado = (loAsientos._Lineas.Count > 0) ? loAsientos : null;

            loFactura._DescargarDatos();
            loFactura = null;

            return true;
            }

        /// <summary>
        /// Opens the generator in invoice-squaring mode on both the form and this generator;
        /// _Recalcular_Totales then keeps the recorded withholding. Succeeds only on OK with no
        /// error message.
        /// </summary>
        public bool _ShowDialog_CuadrarFactura()
            {
            bool llOK = false;

            frmAsientosFacturasComprasGenerador loForm = new frmAsientosFacturasComprasGenerador();

            loForm._AsientosFacturasGenerador = this;
            loForm._AsientosFacturasGenerador._LinkForm = true;
            loForm._ModoCuadrarFactura = true;


            //
            // Indicar que hace falta tener en cuenta para lógica interna que se está cuadrando la factura.
            ((AsientosFacturasCompraGenerador)loForm._AsientosFacturasGenerador)._ModoCuadrarFactura = true;

            loForm._ShowDialog();

            llOK = (loForm.DialogResult == DialogResult.OK && string.IsNullOrWhiteSpace(_Error_Message));

            loForm.Dispose();

            return llOK;
            }

        public void _Imprimir_FraCee()
            {
            if (_Generar_Intracomunitario)
                {
                string lcNumFra;
                IVARepercutidoInterno loInfRepercutido = new IVARepercutidoInterno();
                IVARepercutidoInternoAutofactura loInfCerrado = new IVARepercutidoInternoAutofactura();

                brinoria.enumerations.ImpresionNormalMultiple numPrint;

                // The CEE number is padded to 10 characters to match the report's invoice field.
                lcNumFra = Convert.ToString(_FacturaCEE).PadLeft(10);

                loInfRepercutido._Opciones.Add("nTodosDeducibleNod", 0);
                loInfRepercutido._Opciones.Add("nPeriodosFechascom", 1);
                loInfRepercutido._Opciones.Add("nIVAIGICTodoscombo", 2);
                loInfRepercutido._Opciones.Add("nLiquidadasNoliqui", 2);
                loInfRepercutido._Filtros.Add("FacturaAutorepercutidaUnico", lcNumFra);

                loInfRepercutido._Valid();


                DataTable ldtListadoCee = loInfRepercutido._DataTable();
                // Keeps only the report rows for this CEE number and this supplier.
                List<DataRow> llresCee = ldtListadoCee.AsEnumerable().Where(loRow => (Convert.ToString(loRow["numfra"]) == lcNumFra) && (Convert.ToString(loRow["cuenta"]) == _CliPro)).ToList();

                if (llresCee.Count > 0)
                    {
                    // Prints the first matching row as a self-invoice document, named from the
                    // padded number. Printing happens only when the print dialog returns true.
                    loInfCerrado._Nombre = "FA" + Convert.ToString(lcNumFra);


                    DocPrintAutorepercutidas myDoc = loInfCerrado._DocPrint as DocPrintAutorepercutidas;

                    myDoc._RowInvoice = llresCee.First();

                    numPrint = brinoria.enumerations.ImpresionNormalMultiple.Normal;
                    myDoc._ImpresionNormalMultiple = numPrint;

                    if (loInfCerrado._Show_Print(1))
                        loInfCerrado._DocPrint._Print();
                    }

                loInfCerrado = null;

                loInfRepercutido.Dispose();

                FUNCTIONS._DisposeDatatable(ldtListadoCee);
                }
            }


        #region "ENUMERATED"

        /// <summary>
        /// One value for each branch of _Origen_Intracomunitario; NoDeterminado covers every other
        /// case.
        /// </summary>
        public enum OrigenIvaIntracomunitario
            {
            NoDeterminado=0,
            ProveedorComunitario=1,
            ProveedorNacionalIsp=2,
            ProveedorExtracomServicios=3
            }

        #endregion

        }
    }
