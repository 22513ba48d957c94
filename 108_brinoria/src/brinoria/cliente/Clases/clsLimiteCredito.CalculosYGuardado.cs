/****************************************************************/
/* Clase que permite controlar el límite de crédito de los clientes.                   */
/* Si se utiliza GESTIÓN DE CONTACTOS (SageContact) graba sus datos en la BD.                    */
/****************************************************************/
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.functions.Clases.DiccionariosLoader;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.cliente.Clases {
    public partial class clsLimiteCredito : IDisposable {
        /// <summary>
        /// Assigning a different code drops the cached customer, so the next read of _Cliente
        /// builds it again from the new code. Assigning the same code keeps the cache.
        /// </summary>
        public string _CodigoCliente {
            get => _cCodigoCliente;
            set {
                if (_cCodigoCliente != value) {
                    _cCodigoCliente = value;
                    _oCliente = null;
                }
            }
        }
        /// <summary>
        /// The ERP code is empty unless _llTorbetro is set and a customer code exists. Reading it may
        /// load the customer.
        /// </summary>
        public string _CodigoClienteERP => _llTorbetro && !string.IsNullOrEmpty(_cCodigoCliente) ? _Cliente._ClienteERP : string.Empty;

        /// <summary>
        /// On the first read after the code changes, this builds a Cliente from _CodigoCliente and
        /// caches it in _oCliente. It returns null while the code is null or empty and no customer
        /// has been set.
        /// </summary>
        public Cliente _Cliente {
            get {
                if (_oCliente == null && !string.IsNullOrEmpty(_cCodigoCliente))
                    _oCliente = new Cliente(_CodigoCliente);
                return _oCliente;
            }
            set {
                _oCliente = value;
                // Setting a customer also syncs the code, and under _llTorbetro the ERP code. Setting
                // null clears both codes.
                if (value != null) {
                    _cCodigoCliente = value._Codigo;
                    if (_llTorbetro)
                        _cCodigoClienteERP = value._ClienteERP;
                    return;
                }
                _cCodigoCliente = _cCodigoClienteERP = "";
            }
        }

        public string _Idioma {
            get => _cIdioma;
            set => _cIdioma = value;
        }

        /// <summary>
        /// This is true only when _Idioma has non-blank text that differs from the global wc_moneda
        /// value. A blank _Idioma gives false, whatever wc_moneda holds. The result is passed to
        /// every query helper below.
        /// </summary>
        public bool _Multidivisa => !string.IsNullOrEmpty(_Idioma.Trim()) && _Idioma != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// This is the local-currency sum of the pending parts. Pending orders are added only when
        /// the company's _NoPedidosLimiteCredito flag is false. For example, orders 100, delivery
        /// notes 50 and the other parts 0 give 150, or 50 when the flag is set. Unpaid items and
        /// effects (_TotalImpagados, _TotalEfectos) are not part of it.
        /// </summary>
        public decimal _Total {
            get {
                decimal total = 0;
                if (!EW_GLOBAL._Empresa._NoPedidosLimiteCredito)
                    total = _TotalPedidosPendiente;
                return total + _TotalAlbaranesPendiente + _TotalRemesas + _TotalPrevisiones + _TotalFacturasNegociacionCobros + _TotalFacturasPendientesContabilizar;
            }
        }

        /// <summary>
        /// This has the same make-up as _Total, built from the Divisa counterparts, with pending
        /// orders skipped under the same company flag.
        /// </summary>
        public decimal _TotalDiv {
            get {
                decimal total = 0;
                if (!EW_GLOBAL._Empresa._NoPedidosLimiteCredito)
                    total = _TotalPedidosPendienteDivisa;
                return total + _TotalAlbaranesPendienteDivisa + _TotalPrevisionesDivisa + _TotalRemesasDivisa + _TotalFacturasNegociacionCobrosDivisa + _TotalFacturasPendientesContabilizarDivisa;
            }
        }

        /// <summary>
        /// If an add-on supplies a value, both totals take it and no report runs. Otherwise the
        /// pending-orders report is filtered to this single customer. Its importeivapte column is
        /// summed over every row, with nulls counted as zero, and the same sum goes to both the
        /// local and the Divisa total.
        /// </summary>
        public virtual void _CalcularPedidosPendientesServir() {
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.ped_pend);
            if (llimite.HasValue) {
                _TotalPedidosPendiente = _TotalPedidosPendienteDivisa = llimite.Value;
                return;
            }
            var report = new brinoria.listados.Listados.PedidosPendientesServir();
            var lcUnico = new Dictionary<string, object>();
            var opciones = new Dictionary<string, object>();
            // Under _llTorbetro the report filters by the ERP customer code.
            lcUnico.Add("ClienteUnico", _llTorbetro ? _CodigoClienteERP : _CodigoCliente);
            opciones.Add("lAgrupadoporarticulo", false);
            opciones.Add("nClienteArticulo", 1);
            opciones.Add("Riesgo", 1);
            report._Filtros = lcUnico;
            report._Opciones = opciones;
            _dtPedidosPendientesServir = report._DataTable();
            // The totals are reset before summing, so an empty report leaves zero rather than the
            // result of an earlier run.
            _TotalPedidosPendiente = _TotalPedidosPendienteDivisa = 0;
            if (_dtPedidosPendientesServir.Rows.Count > 0)
                _TotalPedidosPendiente = _TotalPedidosPendienteDivisa = _dtPedidosPendientesServir.AsEnumerable()
                    .Select(r => r.IsNull("importeivapte") ? 0 : r.Field<decimal>("importeivapte"))
                    .Sum();
        }

        /// <summary>
        /// This follows the pattern of _CalcularPedidosPendientesServir for delivery notes not yet
        /// invoiced. It sums the totaldoc column into both totals, with nulls counted as zero,
        /// unless an add-on answers first.
        /// </summary>
        public virtual void _CalcularPendientesFacturar() {
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.alb_pend);
            if (llimite.HasValue) {
                _TotalAlbaranesPendiente = _TotalAlbaranesPendienteDivisa = llimite.Value;
                return;
            }
            var lcUnico = new Dictionary<string, object>();
            var opciones = new Dictionary<string, object>();
            var report = new brinoria.listados.Listados.AlbaranesPendientesFacturar();
            lcUnico.Add("ClienteUnico", _llTorbetro ? _CodigoClienteERP : _CodigoCliente);
            opciones.Add("lAgrupadoporarticulo", false);
            opciones.Add("nClienteArticulo", 1);
            opciones.Add("Riesgo", 1);
            report._Filtros = lcUnico;

            opciones.Clear();
            opciones.Add("Facturadas", 2);
            opciones.Add("Riesgo", 1);
            opciones.Add("nTicketAlbaranTodo", 2);
            report._Opciones = opciones;
            report._Filtros = lcUnico;
            _dtAlbaranesPendientes = report._DataTable();
            // The totals are reset first, so a customer with no pending delivery notes ends at
            // zero instead of keeping a previous value.
            _TotalAlbaranesPendiente = _TotalAlbaranesPendienteDivisa = 0;
            if (_dtAlbaranesPendientes.Rows.Count > 0)
                _TotalAlbaranesPendiente = _TotalAlbaranesPendienteDivisa = _dtAlbaranesPendientes.AsEnumerable()
                    .Select(r => r.IsNull("totaldoc") ? 0 : r.Field<decimal>("totaldoc"))
                    .Sum();
        }

        /// <summary>
        /// The customer's add-ons are walked in enumeration order. The first one that implements
        /// IModuloLimiteCredito and returns a non-null amount for this part decides the value. Null
        /// means no add-on answered, and the caller then computes the part itself. Reading _Cliente
        /// here may load the customer.
        /// </summary>
        private decimal? AddonsLimiteCreditoBefore(TipoLimiteCredito tipo) {
            foreach (KeyValuePair<string, object> res in _Cliente._Addons) {
                if (res.Value is IModuloLimiteCredito _moduloLimiteCredito) {
                    if (_moduloLimiteCredito != null) {
                        // Under _llTorbetro the add-on receives the ERP customer code, otherwise the
                        // local code.
                        decimal? llimite = _moduloLimiteCredito._CalcularTipoLimiteCredito(_Empresa._Codigo, _llTorbetro ? _CodigoClienteERP : _CodigoCliente, tipo);
                        if (llimite != null)
                            return llimite.Value;
                    }
                }
            }
            return null;
        }

        // Calcular los Límites de Crédito.
        public void _Calcular() {
            switch (_oTipoRecalculo) {
                case _TipoRecalculo.PedidosPendServir:
                    _CalcularPedidosPendientesServir();
                    break;
                case _TipoRecalculo.AlbPendFacturar:
                case _TipoRecalculo.FactPendCobro:
                    _CalcularPendientesFacturar();
                    _CalcularFacturasPendientesCobro();
                    _CalcularFacturasPendientesContabilizar();
                    break;
                case _TipoRecalculo.FactNegCobro:
                    _CalcularFacturasNegociacionCobro();
                    break;
                case _TipoRecalculo.Remesas:
                    _CalcularRemesas();
                    break;
                case _TipoRecalculo.Impagados:
                    _CalcularImpagados();
                    _CalcularEfectos();
                    break;
                case _TipoRecalculo.MedDiasPago:
                    _CalcularMedDiasPago();
                    break;
                case _TipoRecalculo.Todos:
                default:
                    _CalcularPedidosPendientesServir();
                    _CalcularPendientesFacturar();
                    _CalcularFacturasNegociacionCobro();
                    _CalcularFacturasPendientesCobro();
                    _CalcularFacturasPendientesContabilizar();
                    _CalcularRemesas();
                    _CalcularImpagados();
                    _CalcularEfectos();
                    _CalcularMedDiasPago();
                    break;
            }
        }

        /// <summary>
        /// If no add-on answers, the TOTAL column of the first returned row becomes _TotalEfectos,
        /// or zero when no rows come back. The local customer code is passed here whatever
        /// _llTorbetro holds.
        /// </summary>
        private void _CalcularEfectos() {
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.impag4315);
            if (llimite.HasValue) {
                _TotalEfectos = llimite.Value;
                return;
            }
            _TotalEfectos = 0;
            _dtEfectos = _EfectosImpagados(_CodigoCliente, _Idioma, "", "", _Multidivisa);
            if (_dtEfectos.Rows.Count > 0)
                _TotalEfectos = Convert.ToDecimal(_dtEfectos.Rows[0]["TOTAL"]);
        }

        // Calcula los Impagados.
        private void _CalcularImpagados() {
            // An add-on amount replaces only the local total here. _TotalImpagadosDivisa is left
            // as it was on that path.
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.impagos);
            if (llimite.HasValue) {
                _TotalImpagados = llimite.Value;
                return;
            }
            // A new table is created on each call because _PrevisionesImpagadas fills it through
            // the ref parameter.
            _dtImpagados = new DataTable();
            _PrevisionesImpagadas(ref _dtImpagados, _CodigoCliente, _Idioma, "A", "", "", _Multidivisa);
            // Only the first row is read, taking TOTAL for the local total and TOTALDIV for the
            // Divisa total. Both become zero when the query returns no rows.
            if (_dtImpagados.Rows.Count > 0) {
                _TotalImpagados = Convert.ToDecimal(_dtImpagados.Rows[0]["TOTAL"]);
                _TotalImpagadosDivisa = Convert.ToDecimal(_dtImpagados.Rows[0]["TOTALDIV"]);
            }
            else {
                _TotalImpagados = 0.0M;
                _TotalImpagadosDivisa = 0.0M;
            }
        }

        // Calcula las Facturas Pendientes de Cobro.
        private void _CalcularFacturasPendientesCobro() {
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.fac_pend);
            if (llimite.HasValue) {
                _TotalPrevisiones = llimite.Value;
                return;
            }
            // Under _llTorbetro no query is run and both totals stay at zero. The same applies to
            // remittances and negotiated invoices.
            _TotalPrevisiones = _TotalPrevisionesDivisa = 0;
            if (!_llTorbetro) {
                _dtPrevisiones = _FacturasPendientesCobros(_CodigoCliente, _Idioma, "A", "", "", _Multidivisa);
                if (_dtPrevisiones.Rows.Count > 0) {
                    _TotalPrevisiones = Convert.ToDecimal(_dtPrevisiones.Rows[0]["TOTAL"]);
                    // Only the first row of the result is read: TOTAL goes to the local total and
                    // TOTALDIV to the Divisa total.
                    _TotalPrevisionesDivisa = Convert.ToDecimal(_dtPrevisiones.Rows[0]["TOTALDIV"]);
                }
            }
        }

        // Calcula las Facturas Pendientes de Contabilizar.
        public void _CalcularFacturasPendientesContabilizar() {
            // With an add-on answer, only the local total is set and the Divisa total keeps its
            // previous value.
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.fac_nocont);
            if (llimite.HasValue) {
                _TotalFacturasPendientesContabilizar = llimite.Value;
                return;
            }
            _TotalFacturasPendientesContabilizar = _TotalFacturasPendientesContabilizarDivisa = 0;
            // Unlike the other invoice parts, this call passes "D" instead of "A", and it runs
            // whatever _llTorbetro holds.
            _dtFacturasPendientesContabilizar = _FacturasPendientesContabilizar(_CodigoCliente, _Idioma, "D", "", "", _Multidivisa);
            if (_dtFacturasPendientesContabilizar.Rows.Count > 0) {
                // Every returned row is summed here, with nulls counted as zero. Importe feeds the
                // local total and ImporteDiv the Divisa total. For example, rows of 30, null and
                // 20 give 50.
                _TotalFacturasPendientesContabilizar = _dtFacturasPendientesContabilizar.AsEnumerable()
                    .Select(r => r.IsNull("Importe") ? 0 : r.Field<decimal>("Importe")).Sum();

                _TotalFacturasPendientesContabilizarDivisa = _dtFacturasPendientesContabilizar.AsEnumerable()
                    .Select(r => r.IsNull("ImporteDiv") ? 0 : r.Field<decimal>("ImporteDiv")).Sum();
            }
        }

        // Calcula los Remesas.
        private void _CalcularRemesas() {
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.fac_rempag);
            if (llimite.HasValue) {
                _TotalRemesas = llimite.Value;
                return;
            }
            // Both remittance totals start at zero, and the query runs only when _llTorbetro is
            // false. The first row's TOTAL and TOTALDIV columns then become the local and Divisa
            // totals.
            _TotalRemesas = _TotalRemesasDivisa = 0;
            if (!_llTorbetro) {
                _dtRemesa = _FacturasPendientesCobrosRemesas(_CodigoCliente, _Idioma, "A", "", "", _Multidivisa);
                if (_dtRemesa.Rows.Count > 0) {
                    _TotalRemesas = Convert.ToDecimal(_dtRemesa.Rows[0]["TOTAL"]);
                    _TotalRemesasDivisa = Convert.ToDecimal(_dtRemesa.Rows[0]["TOTALDIV"]);
                }
            }
        }

        // Calcula las Facturas Pendientes de Negociar Cobros.
        private void _CalcularFacturasNegociacionCobro() {
            decimal? llimite = AddonsLimiteCreditoBefore(TipoLimiteCredito.fac_neg);
            if (llimite.HasValue) {
                _TotalFacturasNegociacionCobros = llimite.Value;
                return;
            }
            // Both totals start at zero. Without _llTorbetro, the first row of the
            // negotiated-invoices query supplies TOTAL and TOTALDIV.
            _TotalFacturasNegociacionCobros = _TotalFacturasNegociacionCobrosDivisa = 0;
            if (!_llTorbetro) {
                _dtFacturasNegociacionCobros = _FacturasNegociacionCobros(_CodigoCliente, _Idioma, "A", "", "", _Multidivisa);
                if (_dtFacturasNegociacionCobros.Rows.Count > 0) {
                    _TotalFacturasNegociacionCobros = Convert.ToDecimal(_dtFacturasNegociacionCobros.Rows[0]["TOTAL"]);
                    _TotalFacturasNegociacionCobrosDivisa = Convert.ToDecimal(_dtFacturasNegociacionCobros.Rows[0]["TOTALDIV"]);
                }
            }
        }

        // Calcula las Medias de Pago.
        private void _CalcularMedDiasPago() => _MediaDiasPago = FUNCTIONS._MediaDiasCobro(2, _dperiodoini, _dperiodoFin, _cCodigoCliente, true);

        //Crear limite de crédito
        public void _CrearLimiteCredito() {
            // When neither _lSageContacts nor _lComunicacionesOffline is set, this does nothing.
            // Otherwise it inserts a bare RIESGO row keyed by the active company and customer
            // code, with a new upper-case GUID and the current time. The amounts are filled in
            // later by the UPDATE in _Save.
            if (_lSageContacts || _lComunicacionesOffline)
                DB.SQLExec("INSERT INTO " +
                    DB.SQLDatabase("GESTION", "RIESGO") +
                    " (empresa, codigo, guid_id, modified) " +
                    " VALUES(" + DB.SQLString(_lcEmpresaActiva) + ", " +
                    DB.SQLString(_CodigoCliente) + ", " +
                    DB.SQLString(Guid.NewGuid().ToString().ToUpper()) + ", " +
                    DB.SQLString(DateTime.Now) + ")");
        }

        // Borra el registro de riesgo correspondiente al Cliente.
        public void _DeleteRiesgo() =>
            DB.SQLExec("DELETE FROM " +
                DB.SQLDatabase("GESTION", "RIESGO") +
                " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva) + " AND codigo = " + DB.SQLString(_CodigoCliente));

        //Recalcular el límite de crédito de un cliente y guardar en la BBDD
        public void _RecalcularYGuardar(bool tbComprobarConsolida = true, bool tlRecalculoObligatorio = false) {
            // A forced recalculation runs even without the two flags. A blank or whitespace
            // customer code skips everything.
            if (_lSageContacts || _lComunicacionesOffline || tlRecalculoObligatorio) {
                if (!string.IsNullOrWhiteSpace(_CodigoCliente)) {
                    //Recalculo cliente para todas las empresas de consolidación.
                    if (tbComprobarConsolida) {
                        // This finds the companies whose CONSOLID rows name the active company as
                        // their seccion. For each one, the active company and the global
                        // wc_empresa are switched and the dictionaries are reloaded. The method
                        // then recurses with tbComprobarConsolida set to false, so the recursion
                        // goes only one level deep.
                        string sql = "SELECT empresa FROM " + DB.SQLDatabase("CONSOLID") + " WHERE seccion = " +
                                DB.SQLString(_lcEmpresaActiva);
                        DataTable dtConsolidacion = new DataTable();
                        DB.SQLExec(sql, ref dtConsolidacion);
                        // When no consolidation rows come back, the active company is never
                        // switched, and only the table disposal runs.
                        if (dtConsolidacion != null && dtConsolidacion.Rows.Count > 0) {
                            string empActual = _lcEmpresaActiva;
                            foreach (DataRow row in dtConsolidacion.Rows) {
                                _lcEmpresaActiva = Convert.ToString(row["empresa"]);
                                EW_GLOBAL._SetVariable("wc_empresa", _lcEmpresaActiva);
                                DiccionariosLoader.ReCargarDiccionarios();
                                _RecalcularYGuardar(false);
                            }

                            // The original company, global variable and dictionaries are restored.
                            // Without this step, the calculation and save below would run against
                            // the last consolidated company instead of the starting one.
                            _lcEmpresaActiva = empActual;
                            EW_GLOBAL._SetVariable("wc_empresa", empActual);
                            DiccionariosLoader.ReCargarDiccionarios();
                        }

                        FUNCTIONS._DisposeDatatable(dtConsolidacion);

                    }

                    // An existing record is loaded before recalculating. Because of this, the
                    // fields that the selected recalculation type does not touch keep their stored
                    // values when _Save writes _Total and estado.
                    if (_Exists())
                        _Load();
                    _Calcular();
                    _Save();
                }
            }
        }

        // Actualiza los registros.
        public void _Save() {
            // Nothing is written unless one of the two flags is set, even when _RecalcularYGuardar
            // was forced. A missing row is created first, so that the UPDATE below has a row to
            // change.
            if (_lSageContacts || _lComunicacionesOffline) {
                string sSQL = string.Empty;
                if (!_Exists())
                    _CrearLimiteCredito();

                sSQL = "UPDATE " + DB.SQLDatabase("riesgo") + " SET ";
                // The SET list mirrors the switch in _Calcular, so only the columns just
                // recomputed are written. Every branch writes at least one column, which keeps the
                // comma before tot_pend valid. Only local-currency totals are stored; the Divisa
                // totals are not written.
                switch (_oTipoRecalculo) {
                    case _TipoRecalculo.PedidosPendServir:
                        sSQL += " ped_pend = " + DB.SQLString(_TotalPedidosPendiente);
                        break;
                    case _TipoRecalculo.AlbPendFacturar:
                    case _TipoRecalculo.FactPendCobro:
                        sSQL += " alb_pend = " + DB.SQLString(_TotalAlbaranesPendiente);
                        sSQL += ", fac_pend = " + DB.SQLString(_TotalPrevisiones);
                        sSQL += ", fac_nocont = " + DB.SQLString(_TotalFacturasPendientesContabilizar);
                        break;
                    case _TipoRecalculo.FactNegCobro:
                        sSQL += " fac_neg = " + DB.SQLString(_TotalFacturasNegociacionCobros);
                        break;
                    case _TipoRecalculo.Remesas:
                        sSQL += " fac_rempag = " + DB.SQLString(_TotalRemesas);
                        break;
                    case _TipoRecalculo.Impagados:
                        sSQL += " impagos = " + DB.SQLString(_TotalImpagados) + ", " +
                                " impag4315 = " + DB.SQLString(_TotalEfectos) + ", " +
                                " num_impago = " + DB.SQLString(_NumImpagos);
                        break;
                    case _TipoRecalculo.MedDiasPago:
                        sSQL += " med_dias = " + DB.SQLString(_MediaDiasPago);
                        break;
                    case _TipoRecalculo.Todos:
                    default:
                        sSQL += " ped_pend = " + DB.SQLString(_TotalPedidosPendiente) + ", " +
                                " alb_pend = " + DB.SQLString(_TotalAlbaranesPendiente) + ", " +
                                " fac_pend = " + DB.SQLString(_TotalPrevisiones) + ", " +
                                " fac_nocont = " + DB.SQLString(_TotalFacturasPendientesContabilizar) + ", " +
                                " fac_neg = " + DB.SQLString(_TotalFacturasNegociacionCobros) + ", " +
                                " fac_rempag = " + DB.SQLString(_TotalRemesas) + ", " +
                                " impagos = " + DB.SQLString(_TotalImpagados) + ", " +
                                " impag4315 = " + DB.SQLString(_TotalEfectos) + ", " +
                                " num_impago = " + DB.SQLString(_NumImpagos) + ", " +
                                " med_dias = " + DB.SQLString(_MediaDiasPago);
                        break;
                }

                // tot_pend and modified are written on every save. tot_pend takes the whole
                // _Total, which includes parts not recomputed in this run at their current values.
                sSQL += ", tot_pend = " + DB.SQLString(_Total) + ", " +
                        " modified = " + DB.SQLString(DateTime.Now);

                // estado is added only when it is non-zero, so a zero value leaves the stored
                // estado unchanged.
                if (_Estado != 0)
                    sSQL += ", estado = " + DB.SQLString(_Estado);
                // The row is matched by the active company and the customer code. This is the same
                // key used by _CrearLimiteCredito and _DeleteRiesgo.
                sSQL += " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva) +
                        " AND codigo = " + DB.SQLString(_CodigoCliente);
                DB.SQLExec(sSQL);
                _ActualizarModifiedClientesAsientos();
            }
        }
    }
}
