/*
 * Extends each purchase invoice line so that, while the parent invoice has delete control on, lots
 * and series removed from the line between saves are queued as delete records. Each _Save runs
 * twice: the After phase records the line's current lots and series, and the Before phase of the
 * next save reloads them and queues records for each captured value that is no longer present.
 * Parent state (_ControlBorrados, _DeleteNetID, _TipoBorrado) is read through _Parent cast to
 * ExtensionDocFactCompra, so the line must belong to that document.
 */
using System.Collections.Generic;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocFactCompraLinea : brinoria.ewbase._ExtensionDocCompraDocumentoFacturaLinea
    {
        private gardenix.offline.DataAccess.IExtensionDocLineaDA _extensionDocCompraLinea;

        /// <summary>
        /// Value of the global "wc_any". It is used as the period or year filter and passed with
        /// every record.
        /// </summary>
        private readonly string cEjercicio = string.Empty;

        /// <summary>
        /// Holds the lots captured in the After phase of one save and compared against in
        /// the Before phase of the next save.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();

        /// <summary>
        /// Holds the series captured in the After phase of one save and compared against in
        /// the Before phase of the next save.
        /// </summary>
        private List<string> lisSeries = new List<string>();

        /// <summary>
        /// Resolves the line data access and OfflineConfig; the readonly field declared below is
        /// assigned here.
        /// </summary>
        public ExtensionDocFactCompraLinea()
        {
            cEjercicio = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            _extensionDocCompraLinea = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.DataAccess.IExtensionDocLineaDA>();
            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        private readonly OfflineConfig _offlineConfig;

        /// <summary>
        /// Runs the base save first and returns its result whatever the lot and series handling
        /// does; both handlers run in the same phase as this call.
        /// </summary>
        public override bool _Save()
        {
            bool retorno = base._Save();
            // Controlled by the parent's flag from its last load. While the flag is off, the lists
            // are neither refreshed nor compared.
            if ((_Parent as ExtensionDocFactCompra)._ControlBorrados)
            {
                if ((_LineaDocumento as brinoria.docscompra.ewDocCompraLinFACTURA)._UsaLotes)
                {
                    GestionarLotes();
                }
                if ((_LineaDocumento as brinoria.docscompra.ewDocCompraLinFACTURA)._UsaSeries)
                {
                    GestionarSeries();
                }
            }
            return retorno;
        }

        /// <summary>
        /// In Before, with a non-empty list, reloads the current lots. For each captured lot that
        /// is missing from them, it queues two records with consecutive orders: one for the line's
        /// lot row and one filtered by article, year and lot. In After, it replaces the list with
        /// the current lots. On a line's first save the list is empty, so nothing is queued until
        /// an earlier After has filled it.
        /// </summary>
        private void GestionarLotes()
        {
            System.Data.DataTable dtLotes;
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                if (lisPropiedades.Count > 0)
                {
                    dtLotes = _extensionDocCompraLinea.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, (_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, _LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranCompra);

                    string originT = "FACTURAC";
                    int intOrd = _offlineConfig.GetNewOrdenDeleteNet(originT);
                    string sqlWhere = string.Empty;
                    //Recorremos la lista
                    foreach (string lote in lisPropiedades)
                    {
                        // Quotes are doubled to escape the DataTable filter literal: the lot O'K
                        // becomes LOTE = 'O''K'. No match means the lot was removed since the last
                        // save. Example: After captured [A, B] and Before now finds only A, so B
                        // yields orders n and n+1.
                        if (dtLotes.Select("LOTE = '" + lote.Replace("'", "''") + "'").Length == 0)
                        {
                            sqlWhere = " Where empresa = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Empresa)
                                                       + " and numero = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Numero, 10, ' ', true)
                                                       + " and proveedor = " + _extensionDocCompraLinea.SQLString((_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, 2)
                                                       + " and linia = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Linea)
                                                       + " and periodo = " + _extensionDocCompraLinea.SQLString(cEjercicio)
                                                       + " and lote = " + _extensionDocCompraLinea.SQLString(lote);
                            _offlineConfig.InsertDeleteNet((_Parent as ExtensionDocFactCompra)._DeleteNetID, originT, "LOTES", "LTALBCO", (_Parent as ExtensionDocFactCompra)._TipoBorrado, intOrd, cEjercicio, sqlWhere);
                            intOrd++;

                            sqlWhere = " Where empresa = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Empresa)
                                                       + " and articulo = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Articulo)
                                                       + " and ejercicio = " + _extensionDocCompraLinea.SQLString(cEjercicio)
                                                       + " and lote = " + _extensionDocCompraLinea.SQLString(lote);
                            // Second record for the same lot, matched by article and year instead
                            // of by the document line.
                            _offlineConfig.InsertDeleteNet((_Parent as ExtensionDocFactCompra)._DeleteNetID, "STOCKS", "LOTES", "COSTELOT", (_Parent as ExtensionDocFactCompra)._TipoBorrado, intOrd, cEjercicio, sqlWhere);
                            intOrd++;
                        }
                    }
                }
            }
            else
            {
                lisPropiedades.Clear();
                dtLotes = _extensionDocCompraLinea.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, (_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, _LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranCompra);
                foreach (System.Data.DataRow rowLote in dtLotes.Rows)
                {
                    lisPropiedades.Add(rowLote["lote"].ToString());
                }
            }
        }

        /// <summary>
        /// Same comparison for series, but it queues a single record per removed serial, filtered
        /// on albaran, proveedor, linea and serie.
        /// </summary>
        private void GestionarSeries()
        {
            System.Data.DataTable dtSeries;
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                if (lisSeries.Count > 0)
                {
                    dtSeries = _extensionDocCompraLinea.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, (_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, _LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranCompra);

                    string originT = "FACTURAC";
                    int intOrd = _offlineConfig.GetNewOrdenDeleteNet(originT);
                    string sqlWhere = string.Empty;
                    //Recorremos la lista
                    foreach (string serie in lisSeries)
                    {
                        // Same quote escaping as the lot filter; no match means the serial was
                        // removed since the last save.
                        if (dtSeries.Select("SERIE = '" + serie.Replace("'", "''") + "'").Length == 0)
                        {
                            sqlWhere = " Where empresa = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Empresa)
                                                       + " and albaran = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Numero, 10, ' ', true)
                                                       + " and proveedor = " + _extensionDocCompraLinea.SQLString((_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, 2)
                                                       + " and linea = " + _extensionDocCompraLinea.SQLString(_LineaDocumento._Linea)
                                                       + " and serie = " + _extensionDocCompraLinea.SQLString(serie);
                            _offlineConfig.InsertDeleteNet((_Parent as ExtensionDocFactCompra)._DeleteNetID, originT, "GESTION", "COMSER", (_Parent as ExtensionDocFactCompra)._TipoBorrado, intOrd, cEjercicio, sqlWhere);
                            intOrd++;
                        }
                    }
                }
            }
            else
            {
                // The After phase always refreshes the list, so the next Before compares against
                // this save's series.
                lisSeries.Clear();
                dtSeries = _extensionDocCompraLinea.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, (_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, _LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranCompra);
                foreach (System.Data.DataRow rowSerie in dtSeries.Rows)
                {
                    lisSeries.Add(rowSerie["serie"].ToString());
                }
            }
        }
    }
}
