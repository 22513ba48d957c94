/*
 * Tracks deletions on transfer delivery notes (the "albaranes de traspaso") for offline sync, on
 * top of the base stock document extension. In the After phase, _Load asks OfflineConfig two
 * questions about local code "62" and checks the control table for this empresa/numero/ejercicio.
 * The answers set the read-only flag and the deletion-tracking flag, and a fresh DeleteNet id is
 * generated. When tracking is on, the lots and series of each line are recorded into per-line
 * dictionaries. A Before-phase save compares that record with the rows now in the database and
 * logs the missing ones through InsertDeleteNet. An After-phase save takes the record again.
 * _Delete and _Delete_Linea log header and line removals, and the control-table row is removed
 * when the document is deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using velnetor;
using static velnetor.StockAlbTraspaso;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocAlbTraspaso : _ExtensionDocStocks
    {
        #region VARIABLES
        /// <summary>
        /// Assigned once in the constructor from the global "wc_any" value. Used as the
        /// "ejercicio"/"periodo" filter in every control-table key, where clause and lot/series
        /// query.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Control table checked in _Load and cleaned in _Delete, always keyed by empresa, numero
        /// and ejercicio.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_ALBTR";
        /// <summary>
        /// Set only in _Load. _Validar_Solo_Lectura reports it only during the After phase.
        /// </summary>
        private bool bSoloLectura;
        private OfflineConfig _offlineConfig;
        private IExtensionDocLineaDA _extensionDocLineaDA;
        /// <summary>
        /// Empty until _Load assigns it, which happens only when deletion tracking is on, so
        /// GestionarLotesSeries does nothing before that.
        /// </summary>
        private BindingList<ArticuloStockAlbTraspaso> listaLineasDetalle = new BindingList<ArticuloStockAlbTraspaso>();
        /// <summary>
        /// Serials per line, keyed by _LineaReal, as recorded at load or last After-phase save. A
        /// list holding one empty string means the line had units but no serial rows.
        /// </summary>
        private Dictionary<int, List<string>> seriesOriginales = new Dictionary<int, List<string>>();
        /// <summary>
        /// Lots per line, keyed by _LineaReal, with the same empty-string convention as
        /// seriesOriginales.
        /// </summary>
        private Dictionary<int, List<string>> lotesOriginales = new Dictionary<int, List<string>>();
        protected internal bool _ControlBorrados;
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// 2 while _Delete is running, 0 afterwards. It is passed to every InsertDeleteNet call as
        /// the deletion type.
        /// </summary>
        protected internal int _TipoBorrado;
        /// <summary>
        /// Generated in _Load so that line and lot/series deletions logged during one session share
        /// a single id.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        #endregion

        #region INICIALIZADORES
        public ExtensionDocAlbTraspaso() : base()
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }
        #endregion

        #region FUNCIONES
        public override bool _Load(Dictionary<string, object> toDicKey)
        {
            var result = base._Load(toDicKey);

            // All checks run only after a successful base load. In the Before phase only the base
            // result is returned.
            if (result && _eBeforeAfter == TipoExecute.After)
            {
                var listLocales = new List<string> { "62"};
                bSoloLectura = false;
                _ControlBorrados = false;

                // A document without lines skips both checks, so bSoloLectura and _ControlBorrados
                // stay false.
                if (_Documento != null && _Documento._DocumentLineas != null && _Documento._DocumentLineas.Count > 0)
                {
                    if (_offlineConfig.CondicionPrioridadDocumentos(listLocales))
                    {
                        var dicCondicionPrioridad = new Dictionary<string, string>();
                        dicCondicionPrioridad.Add("empresa", _Documento._Empresa);
                        dicCondicionPrioridad.Add("numero", _Documento._Numero);
                        dicCondicionPrioridad.Add("ejercicio", this.cEjercicio);
                        // bSoloLectura takes whatever RevisarTablaControl returns for this
                        // empresa/numero/ejercicio key.
                        bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, dicCondicionPrioridad);

                    }
                    _ControlBorradosTablaControl = false;

                    if (_offlineConfig.CondicionControlDocumentos(listLocales))
                    {
                        var dicCondicionControl = new Dictionary<string, string>();
                        dicCondicionControl.Add("empresa", _Documento._Empresa);
                        dicCondicionControl.Add("numero", _Documento._Numero);
                        dicCondicionControl.Add("ejercicio", this.cEjercicio);
                        _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, dicCondicionControl);
                        // Set even when RevisarTablaControl returns false, so _Delete still
                        // removes the control-table row for documents that passed
                        // CondicionControlDocumentos.
                        _ControlBorradosTablaControl = true;
                        _DeleteNetID = _offlineConfig.GenerarRandomId();

                        if (_ControlBorrados)
                        {
                            // Shares the document's own BindingList rather than copying it, so
                            // lines added later are included in later snapshots and comparisons.
                            this.listaLineasDetalle = _Documento._DocumentLineas;
                            seriesOriginales.Clear();
                            lotesOriginales.Clear();
                            // The phase is After here, so each lot/series line takes the
                            // LotesIniciales/SeriesIniciales path and records its starting values.
                            GestionarLotesSeries();
                        }
                    }
                }
            }
            return result;
        }

        public override bool _Save()
        {
            var result = base._Save();
            if (_ControlBorrados)
            {
                // In the Before phase this logs lots and series that have disappeared since the
                // last record. In the After phase it records the saved state, so the next save
                // compares against it.
                GestionarLotesSeries();
            }
            
            return result;
        }

        public override bool _Delete()
        {
            // Set before the base delete so that line deletions triggered by it log type 2. The
            // Before-phase early return leaves it at 2 until the After phase resets it.
            _TipoBorrado = 2;

            var result = base._Delete();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                // Returns true whatever the base Before-phase delete returned.
                return true;
            }

            //INSERTAR EN C_ALBATR ----------------------------------
            if (_ControlBorrados)
            {
                var sWhereLinea = string.Empty;

                // Header key is empresa plus numero only; no line number, because the whole
                // document goes.
                sWhereLinea = @" Where empresa = " + _extensionDocLineaDA.SQLString(this._Documento._Empresa, 0) + @" 
                            and numero = " + _extensionDocLineaDA.SQLString((this._Documento as StockAlbTraspaso)._Numero, 0);

                _offlineConfig.InsertDeleteNet("C_ALBATR", "GESTION", "C_ALBATR", _TipoBorrado, cEjercicio, sWhereLinea);


            }
            _TipoBorrado = 0;

            //ELIMINAR EN TABLA CONTROL --------------------------------------
            if (_ControlBorradosTablaControl)
            {
                // The same key used to check the control table in _Load, with capitalised field
                // names.
                var listaWhereControl = new List<OfflineConfig.CamposFiltro>
                {
                    new OfflineConfig.CamposFiltro { campo="Empresa", valor=this._Documento._Empresa},
                    new OfflineConfig.CamposFiltro { campo="Ejercicio", valor=this.cEjercicio},
                    new OfflineConfig.CamposFiltro { campo="Numero", valor=(this._Documento as StockAlbTraspaso)._Numero},
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, listaWhereControl);
            }

            return result;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {

            var result = base._Delete_Linea(toLineaDocumento);

            if (_eBeforeAfter == TipoExecute.Before)
            {
                // Nothing is logged before the line is actually removed.
                return true;
            }

            if (_ControlBorrados)
            {

                var campoid = "C_ALBATR";
                // Line-level key, which adds the linia column to the header key of empresa and
                // numero.
                var sWhereLinea = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Empresa, 0)
                               + " and numero = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Numero, 0)
                               + " and linia = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Linea, 0);

                // Uses the session _DeleteNetID and the current _TipoBorrado: 2 during a document
                // delete, 0 for a single line removal.
                _offlineConfig.InsertDeleteNet(_DeleteNetID, campoid, "GESTION", "D_ALBATR", _TipoBorrado, cEjercicio, sWhereLinea);

            }


            return result;
        }

        public override bool _Validar_Solo_Lectura()
        {
            return _eBeforeAfter == TipoExecute.After && bSoloLectura;
        }
        #endregion

        #region LOTES O SERIES
        private void GestionarLotesSeries()
        {
            // A line can use both lots and series, and then both are handled, lots first.
            foreach (var item in listaLineasDetalle)
            {
                if (item._UsaLotes)
                {
                    GestionarLotes(item);
                }
                if (item._UsaSeries)
                {
                    GestionarSeries(item);
                }
            }
        }

        private void GestionarLotes(ArticuloStockAlbTraspaso toLinia)
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                var lotesOriginalesLocales = new List<string>();

                // A line with no record, such as one added after load, gets an empty list and logs
                // nothing.
                if (lotesOriginales.ContainsKey(toLinia._LineaReal))
                {
                    lotesOriginalesLocales = lotesOriginales[toLinia._LineaReal];
                }

                if (lotesOriginalesLocales.Count > 0)
                {
                    var lotesFinales = GetLotesFinales(toLinia);
                    var campoid = "C_ALBATR";
                    // Each logged lot takes the next order number. With a record {A,B,C}, final
                    // lots {B} and a starting iCrono of 7, lot A is logged with 7 and lot C with
                    // 8.
                    var iCrono = _offlineConfig.GetNewOrdenDeleteNet(campoid);

                    foreach (var lote in lotesOriginalesLocales)
                    {
                        // Exact string match through List.Contains against the rows now stored for
                        // this line.
                        if (!lotesFinales.Contains(lote))
                        {
                            var whereCondition = string.Empty;

                            // numero uses a different SQLString overload here than in the header
                            // and line clauses.
                            whereCondition = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa, 0) +
                                            " and numero = " + _extensionDocLineaDA.SQLString(toLinia._Numero, 10, ' ', true) +
                                            " and linia = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal, 0) +
                                            " and periodo = " + _extensionDocLineaDA.SQLString(cEjercicio, 0) +
                                            " and lote = " + _extensionDocLineaDA.SQLString(lote, 0);

                            // Logged under "LOTES" as "LTALBTR", with the period added to the key.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, campoid, "LOTES", "LTALBTR", _TipoBorrado, iCrono, cEjercicio, whereCondition);

                            iCrono++;
                        }
                    }
                }
            }
            else
            {
                // After phase: records the lots as now saved, for the next Before-phase
                // comparison.
                LotesIniciales(toLinia);
            }
        }

        private void GestionarSeries(ArticuloStockAlbTraspaso toLinia)
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                var seriesOriginalesLocales = new List<string>();

                if (seriesOriginales.ContainsKey(toLinia._LineaReal))
                {
                    seriesOriginalesLocales = seriesOriginales[toLinia._LineaReal];
                }

                if (seriesOriginalesLocales.Count > 0)
                {
                    // Same comparison as GestionarLotes, but it reads serials and logs to
                    // "TRASPSER" under "GESTION".
                    var seriesFinales = GetSeriesFinales(toLinia);
                    var campoid = "C_ALBATR";
                    var iCrono = _offlineConfig.GetNewOrdenDeleteNet(campoid);

                    foreach (var serie in seriesOriginalesLocales)
                    {
                        if (!seriesFinales.Contains(serie))
                        {
                            var sWhereLinea = string.Empty;

                            // The serial key uses albaran/linea/articulo columns, where the lot
                            // key uses numero/linia/periodo.
                            sWhereLinea = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa, 0) +
                                            " and albaran = " + _extensionDocLineaDA.SQLString(toLinia._Numero, 10, ' ', true) +
                                            " and linea = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal, 0) +
                                            " and articulo = " + _extensionDocLineaDA.SQLString(toLinia._Articulo, 0) +
                                            " and serie = " + _extensionDocLineaDA.SQLString(serie, 0);

                            _offlineConfig.InsertDeleteNet(_DeleteNetID, campoid, "GESTION", "TRASPSER", _TipoBorrado, iCrono, cEjercicio, sWhereLinea);

                            iCrono++;
                        }

                    }
                }
            }
            else
            {
                SeriesIniciales(toLinia);
            }

        }

        private List<string> GetSeriesFinales(ArticuloStockAlbTraspaso toLinia)
        {
            var listaSeries = new List<string>();

            // One string per row from the "serie" column, duplicates kept. An empty table gives an
            // empty list.
            var dataTableSeries = _extensionDocLineaDA.GetSeries(this.cEjercicio, toLinia._Empresa, toLinia._Numero, string.Empty, toLinia._LineaReal, Documento.AlbaranTraspaso);
            foreach (DataRow dataRowSerie in dataTableSeries.Rows)
            {
                listaSeries.Add(dataRowSerie["serie"].ToString());
            }

            return listaSeries;
        }

        private List<string> GetLotesFinales(ArticuloStockAlbTraspaso toLinia)
        {
            var listaLotes = new List<string>();

            // One string per row from the "lote" column, queried with the same arguments as
            // GetSeriesFinales.
            var dataTableSeries = _extensionDocLineaDA.GetLotes(this.cEjercicio, toLinia._Empresa, toLinia._Numero, string.Empty, toLinia._LineaReal, Documento.AlbaranTraspaso);
            foreach (DataRow dataRowSerie in dataTableSeries.Rows)
            {
                listaLotes.Add(dataRowSerie["lote"].ToString());
            }

            return listaLotes;
        }

        private void LotesIniciales(ArticuloStockAlbTraspaso toLinea)
        {
            // An existing entry is emptied and reused. A new entry is created only for lines with
            // nonzero units, so a zero-unit line either has no entry or keeps an empty one.
            if (lotesOriginales.ContainsKey(toLinea._LineaReal))
            {
                lotesOriginales[toLinea._LineaReal].Clear();
            }
            else if (toLinea._Unidades != 0)
            {
                lotesOriginales.Add(toLinea._LineaReal, new List<string>());
            }

            if (toLinea._Unidades != 0)
            {
                var tablaLotes = _extensionDocLineaDA.GetLotes(this.cEjercicio, toLinea._Empresa, toLinea._Numero, string.Empty, toLinea._LineaReal, Documento.AlbaranTraspaso);
                if (tablaLotes.Rows.Count > 0)
                {
                    foreach (DataRow dataRowSerie in tablaLotes.Rows)
                    {
                        lotesOriginales[toLinea._LineaReal].Add(Convert.ToString(dataRowSerie["lote"]));
                    }
                }
                else
                {
                    // The placeholder gives the entry a count of 1. A later Before-phase save then
                    // compares this line even though it had no lots when recorded.
                    lotesOriginales[toLinea._LineaReal].Add(string.Empty);
                }
            }
        }

        private void SeriesIniciales(ArticuloStockAlbTraspaso toLinea)
        {
            // Mirrors LotesIniciales for serials: reuse or create the entry, then fill it from
            // GetSeries.
            if (seriesOriginales.ContainsKey(toLinea._LineaReal))
            {
                seriesOriginales[toLinea._LineaReal].Clear();
            }
            else if(toLinea._Unidades != 0)
            {
                seriesOriginales.Add(toLinea._LineaReal, new List<string>());
            }

            if (toLinea._Unidades != 0)
            {
                var tablaSeries = _extensionDocLineaDA.GetSeries(this.cEjercicio, toLinea._Empresa, toLinea._Numero, string.Empty, toLinea._LineaReal, Documento.AlbaranTraspaso);
                if (tablaSeries.Rows.Count > 0)
                {
                    foreach (DataRow dataRowSerie in tablaSeries.Rows)
                    {
                        seriesOriginales[toLinea._LineaReal].Add(dataRowSerie["serie"].ToString());
                    }
                }
                else
                {
                    // Same single empty-string placeholder as for lots when a line with units has
                    // no serial rows.
                    seriesOriginales[toLinea._LineaReal].Add(string.Empty);
                }
            }
        }
        #endregion
    }
}
