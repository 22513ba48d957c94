/*
 * Adds offline handling to payment forecasts (PrevisionPago) through _ExtensionPrevisionPago. In
 * the After phase, _Load matches control table CTRL_PREVC by empresa, proveedor, factura, numereb,
 * pendiente and emision. It stores idTabrel, sets the read-only flag and, when document control
 * applies, creates a fresh _DeleteNetID and turns on control-row deletion. _Delete relies on that
 * state in its After phase to record a net deletion and purge control rows, so _Load has to run
 * first. _New copies the control origin of the invoice's numereb 1 onto the new forecast.
 */
using brinoria.ewbase;
using brinoria.docscompra;
using brinoria.interficies;
using brinoria.global;
using brinoria.global.DependencyInjection;
using gardenix.offline.Negocio.Clases;
using System.Collections.Generic;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtPrevisionesPago : _ExtensionPrevisionPago
    {
        #region Variables

        private readonly string tablaExtendida = "CTRL_PREVC";
        /// <summary>
        /// Read once, when the object is built, from a global variable and passed to
        /// InsertDeleteNet as the exercise.
        /// </summary>
        private readonly string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        private bool bSoloLectura = false;
        /// <summary>
        /// Written by reference in _Load and read by _Delete; it is 0 before any load.
        /// </summary>
        int idTabrel = 0;

        private PrevisionPago oPrevisionPago;

        /// <summary>
        /// Set in _Load when CondicionControlDocumentos holds; it gates the purge of control rows
        /// in _Delete.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl = false;
        private OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        /// <summary>
        /// Regenerated on each qualifying load and given to InsertDeleteNet as its first argument.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        #endregion

        public ManteExtPrevisionesPago(IMante _mantePrincipal)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtPrevisionesPago()
        {

        }

        #region _Events
        public override bool _Load()
        {
            bool rNoError = base._Load();
            if (rNoError && this._eBeforeAfter == TipoExecute.After)
            {
                // Every value is passed raw; numereb, pendiente and the emission date go through
                // ToString, so the date text follows the current culture's format.
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "empresa", ((PrevisionPago)this._Mante)._Empresa },
                    { "proveedor", ((PrevisionPago)this._Mante)._Proveedor },
                    { "factura", ((PrevisionPago)this._Mante)._Factura },
                    { "numereb", ((PrevisionPago)this._Mante)._Numereb.ToString() },
                    { "pendiente", ((PrevisionPago)this._Mante)._Pendiente.ToString() },
                    { "emision", ((PrevisionPago)this._Mante)._Fecha_Emision.ToString() }
                };

                // Cleared on each load so a previous forecast's state does not persist.
                bSoloLectura = false;
                if (this._offlineConfig.RevisarTablaControl(this.tablaExtendida, filtros, ref this.idTabrel))
                {
                    bSoloLectura = _offlineConfig.CondicionPrioridadDocumentos(new List<string> { this._offlineConfig.SQLString(idTabrel) });
                }

                _ControlBorradosTablaControl = false;
                // Evaluated even when no control row matched, with idTabrel as left by the lookup.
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


            // New forecasts, or ones awaiting a code, skip all offline work and return true.
            if (((PrevisionPago)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((PrevisionPago)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {

                if (this.oPrevisionPago == null) { this.oPrevisionPago = (PrevisionPago)base._Mante; }
                returnValue = base._Delete();

                // The base delete runs in both phases, but offline bookkeeping happens only in
                // After.
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }

                // The code is expected to hold empresa|emission
                // year|proveedor|factura|numereb|pendiente; for example, "E1|7|P3|F9|2|0" gives
                // six parts.
                string[] partesCodigo = this.oPrevisionPago._Codigo.Split('|');

                if (!string.IsNullOrEmpty(this.oPrevisionPago._Codigo))
                {
                    // Continues only when the control table has a row for all six parts; a code
                    // with another part count yields false.
                    if (RevisarTablaControlPrevision(this.tablaExtendida, this.oPrevisionPago._Codigo))
                    {
                        // Maps idTabrel to the table name for InsertDeleteNet; for example, 216
                        // and 245 both give "FACTURAC", and unmapped ids leave it empty.
                        Dictionary<int, string> dicTablaControlFiltro = new Dictionary<int, string>
                        {
                            { 216, "FACTURAC" },
                            { 245, "FACTURAC" },
                            { 361, "PROVEED" },
                            { 387, "C_TRANSDUA" }
                        };

                        string cTabla = "";
                        if (this._offlineConfig.CondicionControlMantenimiento(idTabrel) && dicTablaControlFiltro.ContainsKey(idTabrel))
                        {
                            cTabla = dicTablaControlFiltro[idTabrel];
                        }

                        // Used only when the code does not split into six parts.
                        string cWhere = " where codigo = " + this._offlineConfig.SQLString(this.oPrevisionPago._Codigo);

                        if (partesCodigo.Length == 6)
                        {
                            cWhere = " where empresa = " + this._offlineConfig.SQLString(partesCodigo[0]);
                            // The year part is compared with YEAR(emision) rather than a full
                            // date; "E1|7|P3|F9|2|0" yields where empresa = 'E1' AND YEAR(emision)
                            // = 7 AND proveedor = 'P3' AND factura = 'F9' AND numereb = 2 AND
                            // pendiente = 0, assuming SQLString quotes text.
                            cWhere += " AND YEAR(emision) = " + partesCodigo[1];
                            cWhere += " AND proveedor = " + this._offlineConfig.SQLString(partesCodigo[2]);
                            cWhere += " AND factura = " + this._offlineConfig.SQLString(partesCodigo[3]);
                            cWhere += " AND numereb = " + partesCodigo[4];
                            cWhere += " AND pendiente = " + partesCodigo[5];
                        }

                        // INSERT DELETE NET
                        this._offlineConfig.InsertDeleteNet(this._DeleteNetID, cTabla, this.oPrevisionPago._DataBase, this.oPrevisionPago._Tabla, 1, this.cEjercicio, cWhere);
                    }

                    if (!string.IsNullOrEmpty(this.oPrevisionPago._Codigo))
                    {
                        // Purges control rows only when _Load enabled deletion control and the
                        // code has six parts.
                        if (this._ControlBorradosTablaControl)
                        {
                            if (partesCodigo.Length == 6)
                            {
                                // The second field is the expression YEAR(Emision), so the purge
                                // matches every emission date in that year.
                                List<OfflineConfig.CamposFiltro> lstCamposFiltro = new List<OfflineConfig.CamposFiltro>
                                {
                                        new OfflineConfig.CamposFiltro{campo = "Empresa", valor = partesCodigo[0]},
                                        new OfflineConfig.CamposFiltro{campo = "YEAR(Emision)", valor = partesCodigo[1]},
                                        new OfflineConfig.CamposFiltro{campo = "Proveedor", valor = partesCodigo[2]},
                                        new OfflineConfig.CamposFiltro{campo = "Factura", valor = partesCodigo[3]},
                                        new OfflineConfig.CamposFiltro{campo = "Numereb", valor = partesCodigo[4]},
                                        new OfflineConfig.CamposFiltro{campo = "Pendiente", valor = partesCodigo[5]},
                                };

                                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lstCamposFiltro);
                            }
                        }

                    }

                }

                return returnValue;
            }

            return true;
        }

        public override void _New(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, DateTime? tdFecha_Oper, string tcFpago, bool tlRecc, int tnPeriodo, decimal tnCambio, decimal tnImporteDiv, string lcConcepto)
        {
            base._New(tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto);
            if (this._eBeforeAfter == TipoExecute.After)
            {
                // After the base creation, the new forecast inherits its control row, with tnOrden
                // stored as numereb.
                this.GestionarAltas(tcEmpresa, tcProveedor, tcFactura, tnOrden, tnPendiente,tdEmision);
            }
        }

        /// <summary>
        /// Read-only is reported only in the After phase, from the flag set by _Load.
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

        private bool RevisarTablaControlPrevision(string tabla, string codigo)
        {
            string[] partesCodigo = codigo.Split('|');

            if (partesCodigo.Length != 6)
            {
                return false;
            }

            // The key for the year part is an SQL expression rather than a plain column, and every
            // value is passed raw as a string.
            Dictionary<string, string> filtros = new Dictionary<string, string>
            {
               { "empresa", partesCodigo[0] },
               { "YEAR(emision)", partesCodigo[1] },
               { "proveedor", partesCodigo[2] },
               { "factura", partesCodigo[3] },
               { "numereb", partesCodigo[4] },
               { "pendiente", partesCodigo[5] },
            };

            return this._offlineConfig.RevisarTablaControl(tabla, filtros);
        }

        /// <summary>
        /// Finds the control row for the same empresa, exact emission date, proveedor and factura
        /// with numereb 1, and clones its origen and idtabrel into a row for the given keys with an
        /// empty doccargo. Nothing is inserted when no row matches.
        /// </summary>
        private void GestionarAltas(string tcEmpresa, string tcProveedor, string tcFactura, int tnOrden, int tnPendiente, DateTime tdEmision)
        {
            Dictionary<string, object> filtros = new Dictionary<string, object>
            {
                { "empresa", tcEmpresa },
                { "emision", tdEmision },
                { "proveedor", tcProveedor },
                { "factura", tcFactura },
                { "numereb", 1 }
            };

            DataTable dt = new DataTable();
            dt = this._offlineConfig.Find(this.tablaExtendida, filtros);

            if (dt.Rows.Count > 0)
            {
                string origen = dt.Rows[0]["origen"].ToString();
                // This local hides the field of the same name, so _Delete keeps the value set by
                // _Load.
                int idTabrel = Convert.ToInt32(dt.Rows[0]["idtabrel"]);

                Dictionary<string, object> claves = new Dictionary<string, object>
                {
                    { "empresa", tcEmpresa },
                    { "proveedor", tcProveedor },
                    { "factura", tcFactura },
                    { "numereb", tnOrden },
                    { "pendiente", tnPendiente },
                    { "emision", tdEmision },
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
