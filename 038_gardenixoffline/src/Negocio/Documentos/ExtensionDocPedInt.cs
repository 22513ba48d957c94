/*
 * Adds offline control-table handling to a document, on top of _ExtensionDocStocks. In the Before
 * phase, _Load checks the CTRL_PEDIN control table, keyed by company, document number and the
 * fiscal year read at construction. That check sets the read-only flag and the deletion-tracking
 * flags. _Delete and _Delete_Linea read those flags to log deletions through InsertDeleteNet and
 * to clear control-table rows, so they depend on _Load having run first.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.@global.DependencyInjection;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocPedInt : _ExtensionDocStocks
    {
        private readonly string cEjercicio = string.Empty;
        private bool bSoloLectura;
        private readonly string tablaExtendida = "CTRL_PEDIN";
        private OfflineConfig _offlineConfig;
        private IExtensionDocLineaDA _extensionDocLineaDA;

        public ExtensionDocPedInt()
        {
            // The year is read from the global variable once, when the object is built, and every
            // later control-table key and deletion record uses that value.
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }

        protected internal bool _ControlBorrados = false;
        protected internal bool _ControlBorradosTablaControl = false;
        protected internal int _TipoBorrado = 0;
        protected internal string _DeleteNetID = string.Empty;

        public override bool _Load(Dictionary<string, object> toDicKey)
        {
            bool bReturn = base._Load(toDicKey);
            // The flags are only recalculated in the Before phase of a successful load; in any
            // other case they keep whatever values they already had.
            if (bReturn && _eBeforeAfter == TipoExecute.Before)
            {
                List<string> LstFormPriori = new List<string> { "223" };
                bSoloLectura = false;
                _ControlBorrados = false;
                // A document with no lines skips both checks, so bSoloLectura and _ControlBorrados
                // stay false, and _ControlBorradosTablaControl keeps its previous value.
                if (_Documento != null && _Documento._DocumentLineas != null && _Documento._DocumentLineas.Count > 0)
                {
                    if (_offlineConfig.CondicionPrioridadDocumentos(LstFormPriori))
                    {
                        var dicComprobar = new Dictionary<string, string>();

                        dicComprobar.Add("empresa", _Documento._Empresa);
                        dicComprobar.Add("numero", _Documento._Numero);
                        dicComprobar.Add("ejercicio", cEjercicio);
                        bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, dicComprobar);
                    }

                    // Reset here so it becomes true only when the control-document condition
                    // passes during this load.
                    _ControlBorradosTablaControl = false;
                    if (_offlineConfig.CondicionControlDocumentos(LstFormPriori))
                    {
                        var dicComprobar = new Dictionary<string, string>();

                        dicComprobar.Add("empresa", _Documento._Empresa);
                        dicComprobar.Add("numero", _Documento._Numero);
                        dicComprobar.Add("ejercicio", cEjercicio);
                        _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, dicComprobar);
                        _ControlBorradosTablaControl = true;
                        // One ID is generated per load, so every line deleted afterwards through
                        // _Delete_Linea is logged under the same ID.
                        _DeleteNetID = _offlineConfig.GenerarRandomId();
                    }
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Adds nothing of its own; it returns the base result unchanged.
        /// </summary>
        public override bool _Save()
        {
            bool bReturn = base._Save();
            return bReturn;
        }

        public override bool _Delete()
        {
            // The header deletion is logged with type 2, and the type is reset to 0 at the end, so
            // line deletions logged later through _Delete_Linea record type 0.
            _TipoBorrado = 2;
            bool bReturn = base._Delete();
            // In the After phase this returns true whatever the base delete returned, and it skips
            // all logging.
            if (_eBeforeAfter == TipoExecute.After) return true;
            if (_ControlBorrados)
            {
                string sFiltros = string.Empty;

                // Company and number go through SQLString before they are joined into the WHERE
                // clause passed to InsertDeleteNet.
                sFiltros = @" Where empresa = " + _extensionDocLineaDA.SQLString((_Documento as DocPedInt)._Empresa) + @" 
                            and numero = " + _extensionDocLineaDA.SQLString((_Documento as DocPedInt)._Numero);
                _offlineConfig.InsertDeleteNet("PEDINT_C", "COMUNES", "PEDINT_C", _TipoBorrado, cEjercicio, sFiltros);
            }

            _TipoBorrado = 0;
            // Removes the CTRL_PEDIN row matched by company, year and number, but only when the
            // control-document check ran during load.
            if (_ControlBorradosTablaControl)
            {
                var LstFiltros = new List<OfflineConfig.CamposFiltro>()
                    {
                        new OfflineConfig.CamposFiltro(){campo = "Empresa", valor = (_Documento as DocPedInt)._Empresa},
                        new OfflineConfig.CamposFiltro(){campo = "Ejercicio", valor = cEjercicio},
                        new OfflineConfig.CamposFiltro(){campo = "Numero", valor = (_Documento as DocPedInt)._Numero}
                    };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, LstFiltros);
            }

            return bReturn;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            bool bReturn = base._Delete_Linea(toLineaDocumento);
            // As in _Delete, the After phase returns true and skips logging, and the Before phase
            // returns the base result.
            if (_eBeforeAfter == TipoExecute.After) return true;
            if (_ControlBorrados)
            {
                string tablaSinComunes = "PEDINT_C";
                // Unlike the header filter, this one adds the line's _LineaReal, so only that
                // single line is targeted.
                string sFiltros = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Empresa) + 
                    @" and numero = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Numero) +
                    @" and linea = " + _extensionDocLineaDA.SQLString(toLineaDocumento._LineaReal);

                _offlineConfig.InsertDeleteNet(_DeleteNetID, tablaSinComunes, "GESTION", "PEDINT_D", _TipoBorrado, cEjercicio, sFiltros);
            }

            return bReturn;
        }
        public override bool _Validar_Solo_Lectura() {
            // Reports read-only only in the Before phase, and only when the load-time priority
            // check found a control-table entry.
            return _eBeforeAfter == TipoExecute.Before && bSoloLectura;
        }
    }
}
