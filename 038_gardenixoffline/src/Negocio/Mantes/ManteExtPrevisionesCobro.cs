/*
 * Adds offline handling to collection forecasts (PrevisionCobro) through _ExtensionPrevisionCobro.
 * In the After phase, _Load looks up control table CTRL_PREVV by the forecast's six key fields. It
 * keeps the matched idTabrel, decides the read-only flag and, when document control applies,
 * creates a fresh _DeleteNetID and turns on control-row deletion. _Delete uses that state in its
 * After phase to record a net deletion, purge control rows and recalculate customer risk, so _Load
 * must run first or idTabrel stays 0 and _DeleteNetID stays empty. _New and _Clonar copy the
 * control origin of the invoice's order 1 onto the new forecast.
 */
using brinoria.ewbase;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.global;
using brinoria.global.DependencyInjection;
using gardenix.offline.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtPrevisionesCobro : _ExtensionPrevisionCobro
    {
        #region Variables

        private readonly string tablaExtendida = "CTRL_PREVV";
        /// <summary>
        /// Read once, when the object is built, from a global variable; it is passed to
        /// InsertDeleteNet as the exercise.
        /// </summary>
        private readonly string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        private bool bSoloLectura = false;
        /// <summary>
        /// Filled by reference in _Load and read by _Delete; it stays 0 until a load runs.
        /// </summary>
        private int idTabrel = 0;

        private PrevisionCobro oPrevisionCobro;

        /// <summary>
        /// Set in _Load when CondicionControlDocumentos holds; _Delete purges control rows only
        /// when it is true.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl = false;
        /// <summary>
        /// Resolved from the dependency injector when the object is built and shared by every
        /// method here.
        /// </summary>
        private OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        /// <summary>
        /// Regenerated on each qualifying load and passed as the first argument of InsertDeleteNet.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        #endregion

        public ManteExtPrevisionesCobro(IMante _mantePrincipal)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtPrevisionesCobro()
        {

        }

        #region _Events
        public override bool _Load()
        {
            bool rNoError = base._Load();
            if (rNoError && this._eBeforeAfter == TipoExecute.After)
            {

                // Empresa and factura go in raw, while the numeric keys go through SQLString.
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "empresa", ((PrevisionCobro)this._Mante)._Empresa },
                    { "periodo", this._offlineConfig.SQLString(((PrevisionCobro)this._Mante)._Ejercicio) },
                    { "factura", ((PrevisionCobro)this._Mante)._Factura },
                    { "orden", this._offlineConfig.SQLString(((PrevisionCobro)this._Mante)._Orden) },
                    { "impagado", this._offlineConfig.SQLString(((PrevisionCobro)this._Mante)._Impagado) },
                    { "pendiente", this._offlineConfig.SQLString(((PrevisionCobro)this._Mante)._Pendiente) }
                };

                // Reset on every load so that a flag from the previously loaded forecast does not
                // carry over.
                bSoloLectura = false;
                // On a match, RevisarTablaControl writes the control row's relation id into the
                // field through ref.
                if (this._offlineConfig.RevisarTablaControl(this.tablaExtendida, filtros, ref this.idTabrel))
                {
                    bSoloLectura = _offlineConfig.CondicionPrioridadDocumentos(new List<string> { this._offlineConfig.SQLString(idTabrel) });
                }

                _ControlBorradosTablaControl = false;
                // Runs whether or not the lookup matched, using whatever idTabrel holds after it.
                if (this._offlineConfig.CondicionControlDocumentos(new List<string> { this._offlineConfig.SQLString(idTabrel) }))
                {
                    _DeleteNetID = this._offlineConfig.GenerarRandomId();
                    _ControlBorradosTablaControl = true;
                }

            }

            return rNoError;
        }

        public override bool _Delete()
        {
            bool returnValue = true;


            // New forecasts, or ones still waiting for a code, have no offline footprint and
            // return true untouched.
            if (((PrevisionCobro)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((PrevisionCobro)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {

                if (this.oPrevisionCobro == null) { this.oPrevisionCobro = (PrevisionCobro)base._Mante; }
                returnValue = base._Delete();

                // The base delete still runs in the Before phase, but all offline bookkeeping is
                // left to the After phase.
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }

                // The code is expected to hold empresa|periodo|factura|orden|impagado|pendiente;
                // for example, "E1|7|F9|2|0|1" splits into six parts.
                string[] partesCodigo = this.oPrevisionCobro._Codigo.Split('|');

                if (!string.IsNullOrEmpty(this.oPrevisionCobro._Codigo))
                {
                    // Goes on only when the control table holds a row for all six key parts; any
                    // other part count gives false.
                    if (RevisarTablaControlPrevision(this.tablaExtendida, this.oPrevisionCobro._Codigo))
                    {
                        // Maps the loaded idTabrel to the table name passed to InsertDeleteNet;
                        // for example, 300 gives "TPVCONARQUEO" and both 67 and 68 give
                        // "FACTURAS".
                        Dictionary<int, string> dicTablaControlFiltro = new Dictionary<int, string>
                        {
                            { 67, "FACTURAS" },
                            { 68, "FACTURAS" },
                            { 300, "TPVCONARQUEO" },
                            { 325, "TPVSINARQUEO" },
                            { 360, "CLIENTES" }
                        };

                        // Stays empty when the maintenance-control condition fails or the id is
                        // not in the map.
                        string cTabla = "";
                        if (this._offlineConfig.CondicionControlMantenimiento(idTabrel) && dicTablaControlFiltro.ContainsKey(idTabrel))
                        {
                            cTabla = dicTablaControlFiltro[idTabrel];
                        }

                        // This fallback filter on codigo is replaced whenever the code has six
                        // parts.
                        string cWhere = " where codigo = " + this._offlineConfig.SQLString(this.oPrevisionCobro._Codigo);

                        if (partesCodigo.Length == 6)
                        {
                            cWhere = " where empresa = " + this._offlineConfig.SQLString(partesCodigo[0]);
                            // Numeric parts are inserted unquoted and text parts through
                            // SQLString; "E1|7|F9|2|0|1" yields where empresa = 'E1' AND periodo =
                            // 7 AND factura = 'F9' AND orden = 2 AND impagado = 0 AND pendiente =
                            // 1, assuming SQLString quotes text.
                            cWhere += " AND periodo = " + partesCodigo[1];
                            cWhere += " AND factura = " + this._offlineConfig.SQLString(partesCodigo[2]);
                            cWhere += " AND orden = " + partesCodigo[3];
                            cWhere += " AND impagado = " + partesCodigo[4];
                            cWhere += " AND pendiente = " + partesCodigo[5];
                        }

                        // INSERT DELETE NET
                        this._offlineConfig.InsertDeleteNet(this._DeleteNetID, cTabla, this.oPrevisionCobro._DataBase, this.oPrevisionCobro._Tabla, 1, this.cEjercicio, cWhere);
                    }

                    // Control rows are purged only when _Load enabled deletion control and the
                    // code has six parts.
                    if (!string.IsNullOrEmpty(this.oPrevisionCobro._Codigo))
                    {
                        if (this._ControlBorradosTablaControl)
                        {
                            if (partesCodigo.Length == 6)
                            {
                                List<OfflineConfig.CamposFiltro> lstCamposFiltro = new List<OfflineConfig.CamposFiltro>
                                {
                                    new OfflineConfig.CamposFiltro{campo = "Empresa", valor = partesCodigo[0]},
                                    new OfflineConfig.CamposFiltro{campo = "Periodo", valor = partesCodigo[1]},
                                    new OfflineConfig.CamposFiltro{campo = "Factura", valor = partesCodigo[2]},
                                    new OfflineConfig.CamposFiltro{campo = "Orden", valor = partesCodigo[3]},
                                    new OfflineConfig.CamposFiltro{campo = "Impagado", valor = partesCodigo[4]},
                                    new OfflineConfig.CamposFiltro{campo = "Pendiente", valor = partesCodigo[5]},
                                };

                                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lstCamposFiltro);
                            }
                        }
                    }
                }

                // Customer risk is recalculated after any After-phase delete of a stored forecast,
                // even when its code is empty.
                _offlineConfig._RecalcularRiesgoClienteOffline(oPrevisionCobro._Empresa, oPrevisionCobro._Cliente);

                return returnValue;
            }

            return true;
        }

        public override bool _Save()
        {
            // In the After phase, risk is recalculated before base._Save runs.
            if (this._eBeforeAfter == TipoExecute.After)
            {
                _offlineConfig._RecalcularRiesgoClienteOffline(((PrevisionCobro)this._Mante)._Empresa, ((PrevisionCobro)this._Mante)._Cliente);
            }

            return base._Save();
        }

        /// <summary>
        /// Clones register their control row only after the base clone, in the After phase, with
        /// tnEjercicio used as the periodo.
        /// </summary>
        public override void _Clonar(PrevisionCobro toPrevision, string tcEmpresa, int tnEjercicio, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente)
        {
            base._Clonar(toPrevision, tcEmpresa, tnEjercicio, tcFactura, tnOrden, tnImpagado, tnPendiente);
            if (this._eBeforeAfter == TipoExecute.After)
            {
                this.GestionarAltas(tcEmpresa, tnEjercicio, tcFactura, tnOrden, tnImpagado, tnPendiente);
            }
        }

        public override void _New(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, DateTime? tdFecha_Oper, string tcVendedor, string tcFpago, string tcMandato, bool tlRecc, int tnPeriodo, string tcCobrador, decimal tnCambio, decimal tnImporteDiv, string tcImpreso, string tcImpago, string tcConcepto)
        {
            base._New(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto);
            if (this._eBeforeAfter == TipoExecute.After)
            {
                // Here the control row is keyed by tnPeriodo, not by any date, as the periodo.
                this.GestionarAltas(tcEmpresa, tnPeriodo, tcFactura, tnOrden, tnImpagado, tnPendiente);
            }
        }

        /// <summary>
        /// The flag computed in _Load matters only in the After phase; the Before phase never
        /// reports read-only.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                return bSoloLectura;
            }
            else return false;
        }

        #endregion


        #region Metodes

        /// <summary>
        /// Rebuilds the six key filters from the pipe-separated code, this time as object values
        /// with no SQLString; returns false when the part count is not six.
        /// </summary>
        private bool RevisarTablaControlPrevision(string tabla, string codigo)
        {
            string[] partesCodigo = codigo.Split('|');

            if (partesCodigo.Length != 6)
            {
                return false;
            }

            Dictionary<string, object> filtros = new Dictionary<string, object>
            {
                { "empresa", partesCodigo[0] },
                { "periodo", partesCodigo[1] },
                { "factura", partesCodigo[2] },
                { "orden", partesCodigo[3] },
                { "impagado", partesCodigo[4] },
                { "pendiente", partesCodigo[5] },
            };

            return this._offlineConfig.RevisarTablaControl(tabla, filtros);
        }

        /// <summary>
        /// Finds the control row of the same empresa, periodo and factura with orden 1, and copies
        /// its origen and idtabrel into a new control row for the given keys with an empty
        /// doccargo. If no such row exists, nothing is inserted.
        /// </summary>
        private void GestionarAltas(string tcEmpresa, int tnEjercicio, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente)
        {
            Dictionary<string, object> filtros = new Dictionary<string, object>
            {
                { "empresa", tcEmpresa },
                { "periodo", tnEjercicio },
                { "factura", tcFactura },
                { "orden", 1 }
            };

            DataTable dt = new DataTable();
            dt = this._offlineConfig.Find(this.tablaExtendida, filtros);

            if (dt.Rows.Count > 0)
            {
                string origen = dt.Rows[0]["origen"].ToString();
                // This local hides the field, so the idTabrel loaded by _Load is left unchanged.
                int idTabrel = Convert.ToInt32(dt.Rows[0]["idtabrel"]);

                Dictionary<string, object> claves = new Dictionary<string, object>
                {
                    { "empresa", tcEmpresa },
                    { "periodo", tnEjercicio },
                    { "factura", tcFactura },
                    { "orden", tnOrden },
                    { "impagado", tnImpagado },
                    { "pendiente", tnPendiente },
                    { "doccargo", ""},
                    { "origen", origen },
                    { "idtabrel", idTabrel }
                };


                this._offlineConfig.InsertTablaControl(tablaExtendida, claves);

            }
        }

        #endregion


    }

}
