/*
 * Extends the stock-document hooks of a regularisation delivery note with offline control-table
 * tracking. On load, after the base load, it checks the "CTRL_ALBRE" control table to decide
 * whether the document is read-only and whether deletions must be logged. When logging is on, it
 * snapshots each line's lots and series. Each later save compares that snapshot with the lots and
 * series read back through the data-access layer. Lots or series that have gone are written as
 * delete records through OfflineConfig. Header and line deletes are logged the same way, and a
 * header delete also clears the document's control-table row.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess;
using brinoria.ewbase;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using velnetor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using static velnetor.StockAlbRegulari;
using static velnetor.StockAlbRegulari.ArticuloStockAlbRegulari;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocAlbRegulari : _ExtensionDocStocks
    {
        /// <summary>
        /// Read-only flag returned by _Validar_Solo_Lectura. It is recomputed on every After-phase
        /// load.
        /// </summary>
        bool bSoloLectura;
        /// <summary>
        /// Exercise year, read once in the constructor from the global variable "wc_any". It is
        /// used as the year filter in every control-table, lot, series and delete record.
        /// </summary>
        private readonly string cEjercicio = string.Empty;

        private OfflineConfig _offlineConfig;
        private IExtensionDocLineaDA _extensionDocLineaDA;

        private readonly string tablaExtendida = "CTRL_ALBRE";

        /// <summary>
        /// True when the control table has a record for this document. Save, delete and line delete
        /// only log removals while it is set.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// Set when the control-table check ran on load. It tells _Delete to remove the
        /// control-table row even if _ControlBorrados ended up false.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Delete type passed to every InsertDeleteNet call. It is 2 from the start of _Delete
        /// until its After phase ends, and the field's default 0 otherwise.
        /// </summary>
        protected internal int _TipoBorrado;
        /// <summary>
        /// Identifier shared by the line, lot and series delete records of one loaded document. It
        /// is regenerated on each load that passes the control condition.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

        private BindingList<ArticuloStockAlbRegulari> listaLineasDetalle = new BindingList<ArticuloStockAlbRegulari>();
        /// <summary>
        /// Snapshot of series per real line number, filled when not in the Before phase and
        /// compared against in the Before phase.
        /// </summary>
        private Dictionary<int, List<string>> seriesOriginales = new Dictionary<int, List<string>>();
        /// <summary>
        /// Same as seriesOriginales but for lots.
        /// </summary>
        private Dictionary<int, List<string>> lotesOriginales = new Dictionary<int, List<string>>();

        public ExtensionDocAlbRegulari()
        {
            // Dependencies come from the global injector. A failed lookup surfaces later as a null
            // reference, not here.
            cEjercicio = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();

            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocLineaDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }
        public override bool _Load(Dictionary<string, object> toDicKey)
        {
            bool bret = base._Load(toDicKey);
            if (bret)
            {
                // The extension is called before and after the base operation; all load logic only
                // runs in the After phase.
                if (_eBeforeAfter == TipoExecute.After)
                {
                    //ARTÍCULOS "ANULADOS", que solo se pueden hacer ENTRADAS de producto, es decir cargarlos en el almacén no por un documento de traspaso
                    List<string> lsListaReferencias = new List<string> { "66" };
                    // Both flags are reset first, so a document loaded after a controlled one does
                    // not inherit its state.
                    bSoloLectura = false;
                    _ControlBorrados = false;

                    if (_Documento != null && _Documento._DocumentLineas != null && _Documento._DocumentLineas.Count > 0)
                    {
                        // First check, gated by the priority condition: a match in the control
                        // table marks the document read-only.
                        if (_offlineConfig.CondicionPrioridadDocumentos(lsListaReferencias))
                        {
                            Dictionary<string, string> ldicParams = new Dictionary<string, string>();
                            ldicParams.Add("empresa", _Documento._Empresa);
                            ldicParams.Add("numero", _Documento._Numero);
                            ldicParams.Add("ejercicio", cEjercicio);

                            // bSoloLectura is reset on every load and only set to true here.
                            bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, ldicParams);
                        }
                        // Second check, gated by the control condition, which may differ from the
                        // priority one. Its result enables deletion logging, independently of
                        // read-only.
                        _ControlBorradosTablaControl = false;
                        if (_offlineConfig.CondicionControlDocumentos(lsListaReferencias))
                        {
                            Dictionary<string, string> ldicParams = new Dictionary<string, string>();
                            ldicParams.Add("empresa", _Documento._Empresa);
                            ldicParams.Add("numero", _Documento._Numero);
                            ldicParams.Add("ejercicio", cEjercicio);

                            // dicValores is the same dictionary instance as ldicParams, not a
                            // copy.
                            Dictionary<string, string> dicValores = ldicParams;

                            _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, dicValores);
                            _ControlBorradosTablaControl = true;
                            _DeleteNetID = _offlineConfig.GenerarRandomId();
                            if (_ControlBorrados)
                            {
                                // Saves iterate this list, captured here, rather than re-reading
                                // the document's lines.
                                listaLineasDetalle = _Documento._DocumentLineas;
                                // Snapshots are cleared so lots or series from a previously loaded
                                // document cannot be compared against this one.
                                seriesOriginales.Clear();
                                lotesOriginales.Clear();

                                // Still in the After phase here, so this fills the lot and series
                                // snapshots rather than comparing them.
                                GestionarLotesSeries();
                            }
                        }
                    }
                }
            }
            return bret;
        }

        public override bool _Save()
        {
            bool bret = base._Save();

            // Runs in both phases of a save: the Before phase logs removed lots and series, and
            // the After phase refreshes the snapshot for the next save.
            if (_ControlBorrados)
            {
                GestionarLotesSeries();
            }

            return bret;
        }
        public override bool _Delete()
        {
            // Set before the base delete and left at 2 when the Before phase returns. Line, lot
            // and series records written until the After phase therefore carry type 2.
            _TipoBorrado = 2;
            bool bret = base._Delete();

            // In the Before phase the base result is ignored and true is returned.
            if (_eBeforeAfter == TipoExecute.Before) { return true; }

            if (_ControlBorrados)
            {
                string WHERE = string.Empty;

                // The header delete record filters on company and number only.
                WHERE = @" Where empresa = " + _extensionDocLineaDA.SQLString((_Documento as StockAlbRegulari)._Empresa) + @" 
                            and numero = " + _extensionDocLineaDA.SQLString((_Documento as StockAlbRegulari)._Numero);

                _offlineConfig.InsertDeleteNet("C_ALBARE", "GESTION", "C_ALBARE", _TipoBorrado, cEjercicio, WHERE);
            }

            // Reset after the header record is written, so later line deletes on this instance use
            // type 0.
            _TipoBorrado = 0;

            if (_ControlBorradosTablaControl)
            {
                // The control-table row is identified by company, exercise year and number,
                // matching the keys used to look it up on load.
                List<OfflineConfig.CamposFiltro> camposFiltro = new List<OfflineConfig.CamposFiltro> {
                    new OfflineConfig.CamposFiltro { campo="Empresa", valor=(_Documento as StockAlbRegulari)._Empresa},
                    new OfflineConfig.CamposFiltro { campo="Ejercicio", valor=cEjercicio},
                    new OfflineConfig.CamposFiltro { campo="Numero", valor=(_Documento as StockAlbRegulari)._Numero},
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, camposFiltro);
            }

            return bret;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            bool bret = base._Delete_Linea(toLineaDocumento);
            // Only the After phase logs the line. The record is tagged with the shared
            // _DeleteNetID and filtered down to the single line.
            if (_eBeforeAfter == TipoExecute.Before) { return true; }
            if (_ControlBorrados)
            {
                string sTable = "C_ALBARE";

                string WHERE = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Empresa) + @" and numero = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Numero) + @" and linia = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Linea);

                _offlineConfig.InsertDeleteNet(_DeleteNetID, sTable, "GESTION", "D_ALBARE", _TipoBorrado, cEjercicio, WHERE);
            }

            return bret;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Outside the After phase the document is never reported read-only.
            if (_eBeforeAfter != TipoExecute.After)
            { return false; }

            if (bSoloLectura) { return true; }
            else { return false; }
        }


        /// <summary>
        /// The phase decides the effect. Before compares the snapshot with current lots and series,
        /// and any other phase retakes the snapshot.
        /// </summary>
        private void GestionarLotesSeries()
        {
            // Verificar si alguna de las líneas hay lotes o series
            foreach (ArticuloStockAlbRegulari ltLinia in listaLineasDetalle)
            {
                if (ltLinia._UsaLotes)
                {
                    GestionarLotes(ltLinia);
                }

                if (ltLinia._UsaSeries)
                {
                    GestionarSeries(ltLinia);
                }
            }
        }
        /// <summary>
        /// Lines with no snapshot entry get an empty list and write nothing. Additions are not
        /// logged, only lots present in the snapshot and absent now. Example: snapshot {"A","B"}
        /// and current {"B","C"} yield one record, for lot "A".
        /// </summary>
        private void GestionarLotes(ArticuloStockAlbRegulari toLinia)
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                List<string> llistaLotes = new List<string>();
                if (lotesOriginales.ContainsKey(toLinia._LineaReal))
                {
                    llistaLotes = lotesOriginales[toLinia._LineaReal];
                }

                if (llistaLotes.Count > 0)
                {
                    List<string> llistaLotesALB = GetLotesFinales(toLinia);

                    string sTable = "C_ALBARE";
                    // Order numbers start at the value returned for the table and increase by one
                    // per written record, so each removal in this loop gets its own order.
                    int liDefOrdenLote = _offlineConfig.GetNewOrdenDeleteNet(sTable);

                    foreach (string loLote in llistaLotes)
                    {
                        // En la lista de lotesOriginales le he añadido un vacio desde el principio cuando el artículo no tiene lotes para que entre aqui de todos modos
                        if (!llistaLotesALB.Contains(loLote))
                        {
                            //Baja de la linia de lotesOriginales al DELETENET
                            string WHERE = string.Empty;
                            // The lot filter also includes the exercise year as "periodo" and
                            // targets the "LOTES" section.
                            WHERE = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa) + @" and numero = " + _extensionDocLineaDA.SQLString(toLinia._Numero, 10, ' ', true) + @" and linia = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal) + @" and periodo = " + _extensionDocLineaDA.SQLString(cEjercicio) + @" and lote = " + _extensionDocLineaDA.SQLString(loLote) + @"";

                            _offlineConfig.InsertDeleteNet(_DeleteNetID, sTable, "LOTES", "LTALBRE", _TipoBorrado, liDefOrdenLote, cEjercicio, WHERE);
                            liDefOrdenLote = liDefOrdenLote + 1;
                        }
                    }
                }
            }
            else
            {
                LotesIniciales(toLinia);
            }
        }
        /// <summary>
        /// Mirrors GestionarLotes for series. The filter uses the columns albaran, linea and
        /// articulo instead of numero and linia, and it is logged under "GESTION" as "REGUSER".
        /// </summary>
        private void GestionarSeries(ArticuloStockAlbRegulari toLinia)
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // Coger lista series al empezar
                List<string> llistaSeries = new List<string>();
                if (seriesOriginales.ContainsKey(toLinia._LineaReal))
                {
                    llistaSeries = seriesOriginales[toLinia._LineaReal];
                }

                if (llistaSeries.Count > 0)
                {
                    // Coger lista Final
                    List<string> llistaSeriesALB = GetSeriesFinales(toLinia);

                    string sTable = "C_ALBARE";
                    int liDefOrdenLote = _offlineConfig.GetNewOrdenDeleteNet(sTable);

                    // Comparar series:
                    // Marcar las que faltan en la lista final.
                    foreach (string loSeries in llistaSeries)
                    {
                        // En la lista de lotesOriginales le he añadido un vacio desde el principio cuando el artículo no tiene lotes para que entre aqui de todos modos
                        if (!llistaSeriesALB.Contains(loSeries))
                        {
                            //Baja de la linia de lotesOriginales al DELETENET
                            string WHERE = string.Empty;
                            WHERE = @" Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa) + @" and albaran = " + _extensionDocLineaDA.SQLString(toLinia._Numero, 10, ' ', true) + @" and linea = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal) + @" and articulo = " + _extensionDocLineaDA.SQLString(toLinia._Articulo) + @" and serie = " + _extensionDocLineaDA.SQLString(loSeries) + @"";

                            _offlineConfig.InsertDeleteNet(_DeleteNetID, sTable, "GESTION", "REGUSER", _TipoBorrado, liDefOrdenLote, cEjercicio, WHERE);
                            liDefOrdenLote = liDefOrdenLote + 1;
                        }
                    }
                }
            }
            else
            {
                SeriesIniciales(toLinia);
            }
        }
        /// <summary>
        /// Reads the line's current series through the data-access layer, with an empty string in
        /// the fourth argument and the regularisation document type.
        /// </summary>
        private List<string> GetSeriesFinales(ArticuloStockAlbRegulari toLinia)
        {
            List<string> llistaSeries = new List<string>();

            DataTable ldtDatosLote = _extensionDocLineaDA.GetSeries(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranRegularizacion);
            foreach (DataRow loDataRow in ldtDatosLote.Rows)
            {
                llistaSeries.Add(loDataRow["serie"].ToString());
            }

            return llistaSeries;
        }
        /// <summary>
        /// Lot counterpart of GetSeriesFinales, returning the "lote" column of each row.
        /// </summary>
        private List<string> GetLotesFinales(ArticuloStockAlbRegulari toLinia)
        {
            List<string> llistaLotes = new List<string>();

            DataTable ldtDatosLote = _extensionDocLineaDA.GetLotes(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranRegularizacion);
            foreach (DataRow loDataRow in ldtDatosLote.Rows)
            {
                llistaLotes.Add(loDataRow["lote"].ToString());
            }

            return llistaLotes;
        }

        /// <summary>
        /// Snapshots are keyed by _LineaReal. If two lines share that value, the later line clears
        /// and replaces the earlier one's lots.
        /// </summary>
        private void LotesIniciales(ArticuloStockAlbRegulari toLinia)
        {
            // vaciar lista lotesOriginales
            if (lotesOriginales.ContainsKey(toLinia._LineaReal))
            {
                lotesOriginales[toLinia._LineaReal].Clear();
            }
            else
            {
                lotesOriginales.Add(toLinia._LineaReal, new List<string>());
            }

            // Coger lista lotes antes modif
            DataTable ldtDatosLote = _extensionDocLineaDA.GetLotes(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranRegularizacion);
            if (ldtDatosLote.Rows.Count > 0)
            {
                foreach (DataRow loDataRow in ldtDatosLote.Rows)
                {
                    lotesOriginales[toLinia._LineaReal].Add(Convert.ToString(loDataRow["lote"]));
                }
            }
            else
            {
                // With no rows, an empty-string entry is stored, so the list is never empty and
                // the Before-phase comparison still runs for this line.
                lotesOriginales[toLinia._LineaReal].Add(string.Empty);
            }
        }
        /// <summary>
        /// Series counterpart of LotesIniciales, with the same keying and empty-string handling.
        /// </summary>
        private void SeriesIniciales(ArticuloStockAlbRegulari toLinia)
        {
            // vaciar lista lotesOriginales
            if (seriesOriginales.ContainsKey(toLinia._LineaReal))
            {
                seriesOriginales[toLinia._LineaReal].Clear();
            }
            else
            {
                seriesOriginales.Add(toLinia._LineaReal, new List<string>());
            }

            // Coger lista lotes antes modif
            DataTable ldtDatoSeries = _extensionDocLineaDA.GetSeries(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranRegularizacion);
            if (ldtDatoSeries.Rows.Count > 0)
            {
                foreach (DataRow loDataRow in ldtDatoSeries.Rows)
                {
                    seriesOriginales[toLinia._LineaReal].Add(loDataRow["serie"].ToString());
                }
            }
            else
            {
                // Like the lot case: if the current series list lacks an empty string, a delete
                // record is written with an empty serie value.
                seriesOriginales[toLinia._LineaReal].Add(string.Empty);
            }
        }
    }
}
