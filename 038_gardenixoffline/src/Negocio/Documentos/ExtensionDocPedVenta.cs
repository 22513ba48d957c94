/*
 * Extends the sales-order document so that deletions of the order, its lines and its delivery
 * entries are queued through OfflineConfig, and the order can be reported as read-only. Each
 * override lets the base method run first and acts only on the After call; on the Before call it
 * returns true early. _Load sets up the state the other methods depend on: the read-only flag,
 * _ControlBorrados, whether the control-table row may be removed, a fresh _DeleteNetID and a
 * snapshot of the delivery entries' _Asi values. _Save compares that snapshot with the current
 * entries. _Delete and _Abandonar_Documento also recalculate the customer's risk.
 */
using System;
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
    public class ExtensionDocPedVenta : _ExtensionDocVentaDocumentoPedido
    {
        /// <summary>
        /// Set in _Load from the control-table check. _Validar_Solo_Lectura reports it only during
        /// the After call.
        /// </summary>
        private bool bSoloLectura;
        private OfflineConfig _offlineConfig = null;
        private IBaseDA _extensionDocPedVentaDA = null;
        /// <summary>
        /// Assigned only in _Load when the control condition holds and not cleared otherwise, so it
        /// keeps the value from an earlier load on the same instance.
        /// </summary>
        protected internal bool _ControlBorrados;
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Holds 2 from the start of _Delete until its After call ends and 0 otherwise. It is
        /// passed as the deletion type of every queued row.
        /// </summary>
        protected internal int _TipoBorrado;
        public bool _bSoloLectura
        {
            get => this.bSoloLectura;
            set => this.bSoloLectura = value;
        }
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Control table read by RevisarTablaControl and cleaned by DeleteTablaControlManten.
        /// </summary>
        private string tablaExtendida = "CTRL_PEDV";
        /// <summary>
        /// _Asi values of the delivery entries as of the last load or save; _Save compares against
        /// them.
        /// </summary>
        private List<string> lisEntregas = new List<string>();
        /// <summary>
        /// Stays empty until _Load generates one under the control condition. The line and entry
        /// deletions pass it; the whole-document deletion does not.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

        /// <summary>
        /// The data-access object is injected, while OfflineConfig comes from the shared
        /// DependencyInjector.
        /// </summary>
        public ExtensionDocPedVenta(IBaseDA baseDA)
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocPedVentaDA = baseDA;
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            var result = base._Load(tcEmpresa, tcNumero, tcLetra);
            if (result)
            {
                // Nothing is decided on the Before call; all state below is set on the After call.
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }

                // The same one-element list is passed to both condition checks.
                var lis = new List<string>() { "56" };
                if (_offlineConfig.CondicionPrioridadDocumentos(lis))
                {
                    this.bSoloLectura = _offlineConfig.RevisarTablaControl(this.tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                }

                // Reset on every successful After load, so a load where the control condition
                // fails leaves the control-table row untouched by _Delete.
                this._ControlBorradosTablaControl = false;
                lisEntregas = new List<string>();
                if (_offlineConfig.CondicionControlDocumentos(lis))
                {
                    _ControlBorrados = _offlineConfig.RevisarTablaControl(this.tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                    this._ControlBorradosTablaControl = true;
                    // A new ID per load, so the deletions queued from this load's lines and
                    // entries share one ID.
                    this._DeleteNetID = _offlineConfig.GenerarRandomId();

                    foreach (var item in ((obveVanPED)this._Documento)._Entregas.ToList())
                    {
                        EntregaPedido line = (EntregaPedido)item;
                        lisEntregas.Add(line._Asi);
                    }
                }
            }

            return result;
        }

        public override bool _Delete()
        {
            // Set before the base call so the value is already 2 while the base delete runs. On
            // the Before call the method returns before the reset below, so the value stays 2
            // until the After call.
            this._TipoBorrado = 2;
            var result = base._Delete();
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                var sql = string.Empty;
                sql = $" Where empresa = {_extensionDocPedVentaDA.SQLString(((obveVanPED)_Documento)._Empresa, 0, ' ', false)} and numero = {_extensionDocPedVentaDA.SQLString(((obveVanPED)_Documento)._Numero, 10, ' ', true)} and letra = {_extensionDocPedVentaDA.SQLString(((obveVanPED)_Documento)._Letra, 2, ' ', false)}";
                // This overload is passed no _DeleteNetID and no ordering value.
                _offlineConfig.InsertDeleteNet("C_PEDIVE", "GESTION", "C_PEDIVE", _TipoBorrado, cEjercicio, sql);
            }

            _TipoBorrado = 0;
            if (this._ControlBorradosTablaControl)
            {
                // Filters match columns by name: company, exercise from wc_any, number and letter.
                var filtros = new List<OfflineConfig.CamposFiltro>() {
                    new OfflineConfig.CamposFiltro() { campo = "Empresa", valor = ((obveVanPED)_Documento)._Empresa },
                    new OfflineConfig.CamposFiltro() { campo = "Ejercicio", valor = cEjercicio },
                    new OfflineConfig.CamposFiltro() { campo = "Numero", valor = ((obveVanPED)_Documento)._Numero },
                    new OfflineConfig.CamposFiltro() { campo = "Letra", valor = ((obveVanPED)_Documento)._Letra }
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, filtros);
            }
            // Runs on every After call of _Delete, whether or not anything was queued.
            _offlineConfig._RecalcularRiesgoClienteOffline(((obveVanPED)_Documento)._Empresa, ((obveVanPED)_Documento)._Cabecera._Cliente);
            return result;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            var result = base._Delete_Linea(toLineaDocumento);
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            // Passes whatever _TipoBorrado holds at the time: 2 between the two calls of _Delete,
            // otherwise 0.
            if (_ControlBorrados)
            {
                string table = "C_PEDIVE";
                var sql = $" Where empresa = {_extensionDocPedVentaDA.SQLString(toLineaDocumento._Empresa, 0, ' ', false)} and numero = {_extensionDocPedVentaDA.SQLString(toLineaDocumento._Numero, 10, ' ', true)} and letra = {_extensionDocPedVentaDA.SQLString(toLineaDocumento._Letra, 2, ' ', false)} and linia = {_extensionDocPedVentaDA.SQLString(toLineaDocumento._Linea, 0, ' ', false)}";
                _offlineConfig.InsertDeleteNet(_DeleteNetID, table, "GESTION", "D_PEDIVE", _TipoBorrado, cEjercicio, sql);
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
                // Current entries are collected after the base save, so entries removed in this
                // edit are absent here.
                var lisNewEntregas = new List<string>();
                foreach (var item in ((obveVanPED)this._Documento)._Entregas.ToList())
                {
                    EntregaPedido line = (EntregaPedido)item;
                    lisNewEntregas.Add(line._Asi);
                }

                string table = "C_PEDIVE";
                // One ordering value per batch, incremented per row. For example, snapshot {A1,
                // A2, A3} against current {A2} queues A1 with n and A3 with n+1.
                int orden = _offlineConfig.GetNewOrdenDeleteNet(table);
                string sql = string.Empty;

                foreach (string item in lisEntregas)
                {
                    if (!lisNewEntregas.Contains(item))
                    {
                        // The dynamic access to _Empresa is resolved at run time. The filter keys
                        // only on company and _Asi.
                        sql = $" Where empresa = {_extensionDocPedVentaDA.SQLString(((dynamic)this._Documento)._Empresa, 0, ' ', false)} and asi = {_extensionDocPedVentaDA.SQLString(item, 0, ' ', false)}";
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, table, "GESTION", "ENTRE_PV", _TipoBorrado, orden, cEjercicio, sql);
                        orden++;
                    }
                }

                // Replacing the snapshot makes the next save compare against what was just saved,
                // so a removed entry is queued once rather than again on later saves.
                lisEntregas = lisNewEntregas;
            }

            return result;
        }

        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // The risk is recalculated before the base abandon runs, and only on the After call.
            // The base result is returned either way.
            if (this._eBeforeAfter == TipoExecute.After)
            {
                _offlineConfig._RecalcularRiesgoClienteOffline(((obveVanPED)_Documento)._Empresa, ((obveVanPED)_Documento)._Cabecera._Cliente);
            }

            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Returns false on every Before call, so the read-only flag only takes effect once the
            // After load has set it.
            return this._eBeforeAfter == TipoExecute.After && this._bSoloLectura == true;
        }
    }
}
