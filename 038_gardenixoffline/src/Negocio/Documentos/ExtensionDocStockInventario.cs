/*
 * Tracks lot and series removals on stock inventory documents and mirrors document and line
 * deletions into offline delete records and a control table. It does this only when
 * OfflineConfig's conditions hold for the document type list it passes. After a load, it decides
 * from the control table whether the document is read-only and whether removals are tracked. If
 * they are tracked, it records the lots and series stored for each line. Each save re-reads what
 * is stored, writes a delete record for each recorded value that is gone, and records the new
 * state. Deleting a document or a line writes delete records and removes the matching
 * control-table rows.
 */
using System;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using System.ComponentModel;
using gardenix.offline.Negocio.Clases;
using System.Linq;
using brinoria.interficies;
using velnetor;
using static velnetor.StockInventario;
using System.Data;
using brinoria.@global;
using brinoria.ewbase;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
    /// Each override calls the base operation first, then reads _eBeforeAfter to tell the Before
    /// phase from the After phase; nearly all extra work happens in After.
    /// </summary>
    public class ExtensionDocStockInventario : _ExtensionDocStocks
    {
        /// <summary>
        /// Set only by _Load from the control table and read by _Validar_Solo_Lectura, so it stays
        /// false until a successful After-phase load.
        /// </summary>
        private bool bSoloLectura;
        /// <summary>
        /// Fixed when the object is built and put into every control-table key, filter and delete
        /// record this class writes.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        private OfflineConfig _offlineConfig ;
        private IExtensionDocLineaDA _extensionDocLineaDA;
        /// <summary>
        /// Control table name used for the read-only check, the tracking check and the control-row
        /// deletions.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_REGUL";
        /// <summary>
        /// True only when the control table has a row for the loaded document; it gates the
        /// snapshot on load, the comparison on save and the document-level delete record.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// True whenever the control condition held on load, even if no control row was found; it
        /// gates only the removal of control-table rows.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Regenerated on each load where the control condition holds, and shared by every line,
        /// lot and series delete record written until the next load.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        /// <summary>
        /// Passed unchanged to each InsertDeleteNet call; only _Delete changes it, setting it to 2
        /// for its own call and back to 0 afterwards.
        /// </summary>
        protected internal int _TipoBorrado ;
        /// <summary>
        /// Lines walked by GestionarLotesSeries; it is replaced with the document's lines only on a
        /// load where _ControlBorrados is true, and a save iterates whatever was taken then.
        /// </summary>
        private BindingList<ArticuloStockInventario> listaLineasDetalle = new BindingList<ArticuloStockInventario>();
        /// <summary>
        /// Keyed by _LineaReal and holding the series stored for that line at the last snapshot; a
        /// line with no series has no key.
        /// </summary>
        private Dictionary<int, List<string>> seriesOriginales = new Dictionary<int, List<string>>();
        private Dictionary<int, List<string>> lotesOriginales = new Dictionary<int, List<string>>();


        public ExtensionDocStockInventario()
        {
            // The exercise value comes from the global variable wc_any at construction, so a later
            // change to that variable is not seen by this instance.
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocLineaDA = DependencyInjection.DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }

        public override bool _Load(Dictionary<string, object> toDicKey)
        {
            // When the base load fails or this is the Before phase, the flags keep their previous
            // values and nothing else is done.
            bool bl = base._Load(toDicKey);
            if (bl && _eBeforeAfter == TipoExecute.After)
            {
                // The same single-entry list is given to both the priority check and the control
                // check below.
                List<string> tipoDocCierre = new List<string> {"59"};
                // The flags are reset so that a previous load's state cannot leak into this
                // document.
                bSoloLectura = false;
                _ControlBorrados = false;
                _ControlBorradosTablaControl = false;

                // A missing document or one with no lines leaves every flag false, so the document
                // is editable and no removals are tracked.
                if (_Documento != null && _Documento._DocumentLineas != null && _Documento._DocumentLineas.Count > 0)
                {
                    Dictionary<string,string> dicKey;

                    // Under the priority condition, the document becomes read-only when the
                    // control table has a row matching company, warehouse, date, document and
                    // exercise.
                    if (_offlineConfig.CondicionPrioridadDocumentos(tipoDocCierre))
                    {
                        dicKey = new Dictionary<string, string>();
                        dicKey.Add("empresa", _Documento._Empresa);
                        dicKey.Add("almacen", _Documento._Almacen);
                        dicKey.Add("fecha",Convert.ToString(_Documento._Fecha));
                        dicKey.Add("documento",_Documento._Documento);
                        dicKey.Add("ejercicio", cEjercicio);

                        bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, dicKey);
                    }
                    
                    _ControlBorradosTablaControl= false;

                    // The control condition makes the same key lookup; a match turns on removal
                    // tracking, and either way control-row deletion is enabled and a new delete id
                    // is made.
                    if (_offlineConfig.CondicionControlDocumentos(tipoDocCierre))
                    {
                        dicKey = new Dictionary<string, string>();
                        dicKey.Add("empresa", _Documento._Empresa);
                        dicKey.Add("almacen", _Documento._Almacen);
                        dicKey.Add("fecha",Convert.ToString(_Documento._Fecha));
                        dicKey.Add("documento",_Documento._Documento);
                        dicKey.Add("ejercicio", cEjercicio);
                        _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, dicKey);
                        _ControlBorradosTablaControl= true;
                        _DeleteNetID = _offlineConfig.GenerarRandomId();

                        if (_ControlBorrados)
                        {
                            // Clearing the snapshots first means that GestionarLotes and
                            // GestionarSeries find no recorded values, write no deletes, and only
                            // record the current lots and series as the baseline.
                            this.listaLineasDetalle = this._Documento._DocumentLineas;
                            seriesOriginales.Clear(); lotesOriginales.Clear();
                            GestionarLotesSeries();
                        }

                    }
                    
                }
            }

            return bl;
        }

        /// <summary>
        /// On a save, the After phase compares the snapshot with the lots and series stored for
        /// each line and writes a delete for each one that is gone. It then takes a
        /// new snapshot for the next save.
        /// </summary>
        public override bool _Save()
        {
            // The base save runs first so that, in the After phase, the stored lots and series
            // already hold the saved values when they are compared with the snapshot.
            bool bl = base._Save();

            // Without a control row found on load there is no snapshot, so no comparison is made.
            if (_ControlBorrados)
            {
                GestionarLotesSeries();
            }

            return bl;
        }

        public override bool _Delete()
        {
            // The value is set before the base call, so it is in place during both phases; it is
            // reset only further down in the After phase.
            _TipoBorrado = 2;
            bool bl = base._Delete();
            // The Before phase returns true even if the base delete reported false, so it never
            // blocks the delete from here.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            //Borrado DELETENET en caso de que la tabla de control esté activa
            if (_ControlBorrados)
            {
                string cKeysCondicion = string.Empty;
                // The condition matches the document by company, warehouse, date and document,
                // with each value passed through SQLString.
                cKeysCondicion = " Where empresa = " + _extensionDocLineaDA.SQLString(((StockInventario)this._Documento)._Empresa) + " \r\n                            and almacen = " + _extensionDocLineaDA.SQLString(((StockInventario)this._Documento)._Almacen) + " \r\n                            and fecha = " + _extensionDocLineaDA.SQLString(((StockInventario)this._Documento)._Fecha) + "\r\n                            and documento = " + _extensionDocLineaDA.SQLString(((StockInventario)this._Documento)._Documento);
                // This writes one document-level delete record under module REGULARI, carrying the
                // _TipoBorrado value set at the top of this method.
                _offlineConfig.InsertDeleteNet("REGULARI", "GESTION", "REGULARI", _TipoBorrado, cEjercicio, cKeysCondicion);
            }
            // The reset means later line and lot deletes carry 0 again.
            _TipoBorrado = 0;
            
            // Borrado en la tabla de control
            if (_ControlBorradosTablaControl)
            {
                // These five filters select every control row of the document, whatever its line.
                List<OfflineConfig.CamposFiltro> filtros = new List<OfflineConfig.CamposFiltro>()
                {
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Empresa",
                        valor = ((StockInventario)_Documento)._Empresa
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Ejercicio",
                        valor = cEjercicio
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Almacen",
                        valor = ((StockInventario)_Documento)._Almacen
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Fecha",
                        valor = ((StockInventario)_Documento)._Fecha
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Documento",
                        valor = ((StockInventario)_Documento)._Documento
                    }
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, filtros);
            }
            
            return bl;
        }
        
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            // The Before phase returns true regardless of the base result, as in _Delete.
            bool bl = base._Delete_Linea(toLineaDocumento);
            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            //Borrado DELETENET en caso de que la tabla de control esté activa y la linea tenia regularizaciones
            Dictionary<string, object> dicKeyTablaControl = new Dictionary<string, object>
            {
                { "empresa", toLineaDocumento._Empresa },
                { "almacen", toLineaDocumento._Almacen },
                { "fecha", toLineaDocumento._Fecha },
                { "documento", ((IDocStockLinea)toLineaDocumento)._Documento },
                { "linia", toLineaDocumento._Linea },
                { "ejercicio", cEjercicio }
            };
            // This check runs for each deleted line on its own key, including the line number, and
            // does not depend on _ControlBorrados.
            if (_offlineConfig.RevisarTablaControl(tablaExtendida, dicKeyTablaControl))
            {
                string cModulo = "REGULARI";
                string cKeysCondicion = " Where empresa = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Empresa) +
                                        " and almacen = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Almacen) +
                                        " and fecha = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Fecha) +
                                        " and documento = " + _extensionDocLineaDA.SQLString(((IDocStockLinea)toLineaDocumento)._Documento) +
                                        " and linia = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Linea);
                // This uses the _DeleteNetID from the last load, so it is grouped with the lot and
                // series deletes written since then.
                _offlineConfig.InsertDeleteNet(_DeleteNetID, cModulo, "GESTION", "REGULARI", _TipoBorrado, cEjercicio, cKeysCondicion);
            }

            // Borrado en la tabla de control
            if (_ControlBorradosTablaControl)
            {
                // Adding Linia to the document filters removes only this line's control rows.
                List<OfflineConfig.CamposFiltro> filtros = new List<OfflineConfig.CamposFiltro>()
                {
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Empresa",
                        valor = toLineaDocumento._Empresa
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Ejercicio",
                        valor = cEjercicio
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Almacen",
                        valor = toLineaDocumento._Almacen
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Fecha",
                        valor = toLineaDocumento._Fecha
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Documento",
                        valor = ((IDocStockLinea)toLineaDocumento)._Documento
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Linia",
                        valor = toLineaDocumento._Linea
                    }
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, filtros);
            
            }
            return bl;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Read-only is reported only in the After phase, and only when the load found a
            // control row under the priority condition.
            return _eBeforeAfter == TipoExecute.After && this.bSoloLectura;
        }

        /// <summary>
        /// What this does depends on the phase. In the After phase it writes deletes for missing
        /// lots and series and then refreshes the snapshots. A line can use both lots
        /// and series.
        /// </summary>
        private void GestionarLotesSeries()
        {
            // Lots and series are handled independently, so a line flagged for both gets both
            // comparisons and both snapshots.
            foreach (ArticuloStockInventario linea in listaLineasDetalle)
            {
                if (linea._UsaLotes)
                {
                    GestionarLotes(linea);
                }
            
                if (linea._UsaSeries)
                {
                    GestionarSeries(linea);
                }
            }
        }
        
        private void GestionarLotes(ArticuloStockInventario toLinia)
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                // With no recorded entry for the line, the empty list makes the comparison below
                // write nothing.
                List<string> lotesOriginalesTemporal = new List<string>();

                //Recupera la situacion de los lotes principales
                if (lotesOriginales.ContainsKey(toLinia._LineaReal)) lotesOriginalesTemporal = lotesOriginales[toLinia._LineaReal];
              
                // ¿Existen lotesOriginales \ Sino no generamos nada del modulo LOTES.
                if (lotesOriginalesTemporal.Count > 0)
                {
                    // ITERARA LOS NUEVOS
                    List<string> lotesFinales = GetLotesFinales(toLinia);
                    
                    //Genera casos de borrado de lotes iniciales
                    /* 
                     * Si el lote principal ya no existe en lotesFinales (al final hemos cambiado su lote por otro) se tiene que generar un borrado de este lote.
                     */
                    
                    string cModulo = "REGULARI";
                    // An order number is fetched once per line, and each delete written for that
                    // line takes the next value; for example, if it returns 7, originals are
                    // [A,B,C] and final is [B], then A gets 7 and C gets 8.
                    int nOrden = _offlineConfig.GetNewOrdenDeleteNet(cModulo);
                    foreach (string loteOriginal in lotesOriginalesTemporal)
                    {
                        // The comparison is an exact string match, so any difference in text
                        // counts as a removed lot.
                        if (!lotesFinales.Contains(loteOriginal))
                        {
                            string cKeysCondicion =
                                    " Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa) +
                                    " and almacen = " + _extensionDocLineaDA.SQLString(toLinia._Almacen) +
                                    " and fecha = " + _extensionDocLineaDA.SQLString(toLinia._Fecha) +
                                    " and documento = " + _extensionDocLineaDA.SQLString(toLinia._Documento) +
                                    " and linia = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal) +
                                    " and lote = " + _extensionDocLineaDA.SQLString(loteOriginal);
                            // Lot deletes carry the load's id and the current _TipoBorrado, and
                            // their condition adds the line and lot to the document keys.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, cModulo, "LOTES", "LTREGUL", _TipoBorrado, nOrden, cEjercicio, cKeysCondicion);
                            nOrden++;
                        }
                    }
                }
            }
            // The snapshot is refreshed after the comparison, so the next save compares against
            // the state just saved and does not repeat these deletes.
            if (_eBeforeAfter == TipoExecute.After)
            {
       
                LotesIniciales(toLinia);
            }
        }
        
        private void GestionarSeries(ArticuloStockInventario toLinia)
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                List<string> seriesOriginalesTemporal = new List<string>();

                //Recupera la situacion de las series principales
                if (seriesOriginales.ContainsKey(toLinia._LineaReal)) seriesOriginalesTemporal = seriesOriginales[toLinia._LineaReal];
                // ¿Existen seriesOriginales \ Sino no generamos nada del modulo SERIES.
                if (seriesOriginalesTemporal.Count > 0)
                {
                    //ITERARA LOS NUEVOS
                    List<string> seriesFinales = GetSeriesFinales(toLinia);
                    //Genera casos de borrado de series iniciales
                    /* 
                     * Si la serie principal era la 123456C54 y no existe en seriesFinales (al final hemos cambiado su serie por la 123456C55) se tiene que generar un borrado de este serie.
                     */
                    string cModulo = "REGULARI";
                    // The order numbering works as for lots: one fetch per line, incremented per
                    // written delete.
                    int nOrden = _offlineConfig.GetNewOrdenDeleteNet(cModulo);
                    foreach (string serieOriginal in seriesOriginalesTemporal)
                    {
                        // A series that is still present, even if it was moved or re-entered,
                        // produces no delete.
                        if (!seriesFinales.Contains(serieOriginal))
                        {
                            string cKeysCondicion =
                                    " Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa) +
                                    " and almacen = " + _extensionDocLineaDA.SQLString(toLinia._Almacen) +
                                    " and fecha = " + _extensionDocLineaDA.SQLString(toLinia._Fecha) +
                                    " and documento = " + _extensionDocLineaDA.SQLString(toLinia._Documento) +
                                    " and linea = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal) +
                                    " and serie = " + _extensionDocLineaDA.SQLString(serieOriginal);
                            // Series deletes are written under GESTION and REGULARISER, keyed on
                            // linea and serie, and not under the LOTES module used for lots.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, cModulo, "GESTION", "REGULARISER", _TipoBorrado, nOrden, cEjercicio, cKeysCondicion);
                            nOrden++;
                        }
                    }
                }
            }
            if (_eBeforeAfter == TipoExecute.After)
            {
                // This refresh is the same as for lots, so the next save compares against the
                // series stored now.
                SeriesIniciales(toLinia);
            }
        }

        private List<string> GetSeriesFinales(ArticuloStockInventario toLinia)
        {
            List<string> lSeriesFinales = new List<string>();
            // This reads the series as stored now, which in the After phase of a save is the
            // state after the new values are written.
            foreach (DataRow dr in _extensionDocLineaDA.GetSeries(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInventario).Rows)
            {
                // Each row's serie value is turned into a string; the order follows the rows
                // returned by GetSeries.
                lSeriesFinales.Add(dr["serie"].ToString());
            }

            return lSeriesFinales;
        }

        private List<string> GetLotesFinales(ArticuloStockInventario toLinia)
        {
            List<string> lLotesFinales = new List<string>();
            // This runs the same query that LotesIniciales uses, so the snapshot and the final
            // lists are built from the same source and can be compared directly.
            foreach (DataRow dr in _extensionDocLineaDA.GetLotes(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInventario).Rows)
            {
                lLotesFinales.Add(dr["lote"].ToString());
                
            }

            return lLotesFinales;
        }

        private void LotesIniciales(ArticuloStockInventario toLinia)
        {
            // The existing list is cleared rather than replaced, and a new list is created only
            // for a line seen for the first time.
            if (lotesOriginales.ContainsKey(toLinia._LineaReal))
            {
                lotesOriginales[toLinia._LineaReal].Clear();
            }
            else
            {
                lotesOriginales.Add(toLinia._LineaReal, new List<string>());
            }
            // The stored lots are read again here, after any deletes were written, so the snapshot
            // reflects the current state.
            DataTable dt = _extensionDocLineaDA.GetLotes(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInventario);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dtRow in dt.Rows)
                {
                    lotesOriginales[toLinia._LineaReal].Add(Convert.ToString(dtRow["lote"]));
                }
            }
            else
            {
                // The key is dropped when the line has no lots, so the next After phase treats it
                // the same as a line never seen and writes no lot deletes.
                lotesOriginales.Remove(toLinia._LineaReal);
            }
        }
        
        private void SeriesIniciales(ArticuloStockInventario toLinia)
        {
            // This is the same as for lots: the list is reused when the line already has one and
            // is added otherwise.
            if (seriesOriginales.ContainsKey(toLinia._LineaReal))
            {
                seriesOriginales[toLinia._LineaReal].Clear();
            }
            else
            {
                seriesOriginales.Add(toLinia._LineaReal, new List<string>());
            }
            DataTable dt = _extensionDocLineaDA.GetSeries(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInventario);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    seriesOriginales[toLinia._LineaReal].Add(dr["serie"].ToString());
                }
            }
            else
            {
                // As with lots, a line with no stored series loses its key, so the next comparison
                // for it writes no series deletes.
                seriesOriginales.Remove(toLinia._LineaReal);
            }
        }
    }
}
