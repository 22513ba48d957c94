/*
 * Extends the sales-quote document so that deletions of the quote, its lines and its delivery
 * entries are queued through OfflineConfig, and the quote can be reported as read-only. Every
 * override calls the base method first, returns true at once on the Before call and does its own
 * work on the After call. _Load sets the read-only flag and _ControlBorrados from the CTRL_PRESV
 * control table, generates a _DeleteNetID and records the entries' _Asi values. _Save and
 * _Delete_Linea use that state to decide what to queue, and _Delete also removes the control-table
 * row when _Load allowed it.
 */
using System.Collections.Generic;
using System.Linq;
using gardenix.offline.Negocio.Clases;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocPresuVenta : _ExtensionDocVentaDocumentoPresupuesto
    {
        /// <summary>
        /// Filled by _Load from the control-table check and exposed through _bSoloLectura.
        /// </summary>
        private bool bSoloLectura;
        private OfflineConfig _offlineConfig = null;
        private IBaseDA _extensionDocPresuVentaDA = null;
        /// <summary>
        /// Only _Load assigns this, and only when the control condition holds; otherwise it keeps
        /// its previous value.
        /// </summary>
        protected internal bool _ControlBorrados;
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Holds 2 while a document delete is between its Before and After calls, otherwise 0. It
        /// is sent as the deletion type of each queued row.
        /// </summary>
        protected internal int _TipoBorrado;
        public bool _bSoloLectura
        {
            get => this.bSoloLectura;
            set => this.bSoloLectura = value;
        }
        /// <summary>
        /// Taken from the global variable wc_any in the constructor and used as the exercise for
        /// the control-table filter and every queued deletion.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        private readonly string tablaExtendida = "CTRL_PRESV";
        /// <summary>
        /// Delivery entry _Asi values remembered at load and after each controlled save.
        /// </summary>
        private List<string> lisEntregas = new List<string>();
        /// <summary>
        /// Generated per load under the control condition and shared by the line and entry
        /// deletions.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

        /// <summary>
        /// OfflineConfig is fetched from the shared DependencyInjector, while data access is
        /// supplied by the caller.
        /// </summary>
        public ExtensionDocPresuVenta(IBaseDA baseDA)
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocPresuVentaDA = baseDA;
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            var result = base._Load(tcEmpresa, tcNumero, tcLetra);
            if (result)
            {
                // Nothing is decided on the Before call; the checks below run on the After call.
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }

                // The same one-element list drives both the read-only check and the
                // deletion-control check.
                var lis = new List<string>() { "65" };
                if (_offlineConfig.CondicionPrioridadDocumentos(lis))
                {
                    this.bSoloLectura = _offlineConfig.RevisarTablaControl(this.tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                }

                // Reset on each successful After load, so the control-table row is removed by
                // _Delete only when the control condition held at the latest load.
                this._ControlBorradosTablaControl = false;
                lisEntregas = new List<string>();
                if (_offlineConfig.CondicionControlDocumentos(lis))
                {
                    _ControlBorrados = _offlineConfig.RevisarTablaControl(this.tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                    this._ControlBorradosTablaControl = true;
                    this._DeleteNetID = _offlineConfig.GenerarRandomId();

                    // The snapshot is taken only under the control condition; otherwise it stays
                    // the empty list created above.
                    foreach (var item in ((obveVanPRESUP)this._Documento)._Entregas.ToList())
                    {
                        EntregaPresupuesto line = (EntregaPresupuesto)item;
                        lisEntregas.Add(line._Asi);
                    }
                }
            }

            return result;
        }

        public override bool _Delete()
        {
            // Assigned before the base delete so the value is in place during it. The early return
            // on the Before call skips the reset, so the value survives until the After call.
            this._TipoBorrado = 2;
            var result = base._Delete();
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                var sql = string.Empty;
                // The whole-quote filter covers company, number and letter, formatted with the
                // same SQLString arguments as the line filter below.
                sql = $" Where empresa = {_extensionDocPresuVentaDA.SQLString(((obveVanPRESUP)_Documento)._Empresa, 0, ' ', false)} and numero = {_extensionDocPresuVentaDA.SQLString(((obveVanPRESUP)_Documento)._Numero, 10, ' ', true)} and letra = {_extensionDocPresuVentaDA.SQLString(((obveVanPRESUP)_Documento)._Letra, 2, ' ', false)}";
                // This overload receives no _DeleteNetID and no ordering value.
                _offlineConfig.InsertDeleteNet("C_PRESUV", "GESTION", "C_PRESUV", _TipoBorrado, cEjercicio, sql);
            }

            _TipoBorrado = 0;
            if (this._ControlBorradosTablaControl)
            {
                // Row filters by column name, including the exercise from wc_any, which the queued
                // filter above does not use.
                var filtros = new List<OfflineConfig.CamposFiltro>() {
                    new OfflineConfig.CamposFiltro() { campo = "Empresa", valor = ((obveVanPRESUP)_Documento)._Empresa },
                    new OfflineConfig.CamposFiltro() { campo = "Ejercicio", valor = cEjercicio },
                    new OfflineConfig.CamposFiltro() { campo = "Numero", valor = ((obveVanPRESUP)_Documento)._Numero },
                    new OfflineConfig.CamposFiltro() { campo = "Letra", valor = ((obveVanPRESUP)_Documento)._Letra }
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, filtros);
            }

            return result;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            var result = base._Delete_Linea(toLineaDocumento);
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                string table = "C_PRESUV";
                // The line filter adds the linia column to the document key.
                var sql = $" Where empresa = {_extensionDocPresuVentaDA.SQLString(toLineaDocumento._Empresa, 0, ' ', false)} and numero = {_extensionDocPresuVentaDA.SQLString(toLineaDocumento._Numero, 10, ' ', true)} and letra = {_extensionDocPresuVentaDA.SQLString(toLineaDocumento._Letra, 2, ' ', false)} and linia = {_extensionDocPresuVentaDA.SQLString(toLineaDocumento._Linea, 0, ' ', false)}";
                // The deletion type is whatever _TipoBorrado holds at the time: 2 during a
                // document delete, otherwise 0.
                _offlineConfig.InsertDeleteNet(_DeleteNetID, table, "GESTION", "D_PRESUV", _TipoBorrado, cEjercicio, sql);
            }

            return result;
        }

        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            var result = base._Save(tbForzarGuardarLineas);
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                // Gathered after the base save, so the list reflects the entries as saved.
                var lisNewEntregas = new List<string>();
                foreach (var item in ((obveVanPRESUP)this._Documento)._Entregas.ToList())
                {
                    EntregaPresupuesto line = (EntregaPresupuesto)item;
                    lisNewEntregas.Add(line._Asi);
                }

                string table = "C_PRESUV";
                // For example, a snapshot {B1, B2} against current {B1, B3} queues only B2, with
                // the value returned here.
                int orden = _offlineConfig.GetNewOrdenDeleteNet(table);
                string sql = string.Empty;

                foreach (string item in lisEntregas)
                {
                    if (!lisNewEntregas.Contains(item))
                    {
                        // _Empresa is read through dynamic, so the lookup is resolved at run time.
                        // The filter uses only company and the entry's _Asi.
                        sql = $" Where empresa = {_extensionDocPresuVentaDA.SQLString(((dynamic)this._Documento)._Empresa, 0, ' ', false)} and asi = {_extensionDocPresuVentaDA.SQLString(item, 0, ' ', false)}";
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, table, "GESTION", "ENTRE_PR", _TipoBorrado, orden, cEjercicio, sql);
                        orden++;
                    }
                }

                // The new list becomes the baseline for the next save, so B3 from the example
                // would be checked from then on.
                lisEntregas = lisNewEntregas;
            }

            return result;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Reports read-only only on the After call and only when _Load found the quote in the
            // control table.
            return this._eBeforeAfter == TipoExecute.After && this._bSoloLectura == true;
        }
    }
}
