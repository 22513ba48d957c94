/*
 * Hooks into saving an invoice line so that lots and serial numbers removed from the line are
 * queued as pending deletions for the offline data. On the non-Before call of _Save, the line's
 * current lots and series are read into two lists. On a later Before call, each remembered value
 * missing from a fresh read is queued through OfflineConfig.InsertDeleteNet under the parent
 * document's delete-net ID and deletion type. This happens only when the parent
 * ExtensionDocFactVenta has _ControlBorrados set and the line says it uses lots or series, so the
 * snapshot from one pass is what the next pass compares against.
 */
using System.Collections.Generic;
using System.Data;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocFactVentaLinea : _ExtensionDocVentaDocumentoFacturaLinea
    {
        private OfflineConfig _offlineConfig = null;
        private IExtensionDocLineaDA _extensionDocVentaLineaDA = null;
        /// <summary>
        /// Read once per instance from the global variable wc_any. It is used as the periodo filter
        /// for lots and passed as the exercise to every queued deletion.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Lot codes captured at the last non-Before save. The list is empty until then, so the
        /// first Before pass queues nothing.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();
        /// <summary>
        /// Snapshot of serial numbers, kept and refilled independently of the lot snapshot.
        /// </summary>
        private List<string> lisPropiedadesSeries = new List<string>();

        public ExtensionDocFactVentaLinea()
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocVentaLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }

        /// <summary>
        /// The base save always runs first and its result is returned unchanged; the lot and series
        /// bookkeeping never alters it.
        /// </summary>
        public override bool _Save()
        {
            var result = base._Save();
            // The casts require the parent to be an ExtensionDocFactVenta and the line an
            // obveVanLinFRA; any other type throws InvalidCastException.
            if (((ExtensionDocFactVenta)this._Parent)._ControlBorrados)
            {
                if (((obveVanLinFRA)_LineaDocumento)._UsaLotes)
                {
                    GestionarLotes();
                }

                if (((obveVanLinFRA)_LineaDocumento)._UsaSeries)
                {
                    GestionarSeries();
                }
            }
            return result;
        }

        private void GestionarLotes()
        {
            DataTable dt;
            // On the Before call the snapshot is compared with what is stored now. Any other call
            // refreshes the snapshot instead.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (lisPropiedades.Count > 0)
                {
                    dt = _extensionDocVentaLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.AlbaranVenta);
                    string table = "FACTURAS";
                    // One ordering value is fetched per batch and incremented per queued row. For
                    // example, if it returns 7 and lots L1 and L3 are missing, they are queued
                    // with 7 and 8.
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(table);
                    string sql = string.Empty;
                    foreach (string item in lisPropiedades)
                    {
                        // Single quotes are doubled so that a lot such as O'B stays one literal in
                        // the DataTable filter expression. No match means the lot is no longer
                        // present, so it is queued.
                        if (dt.Select("LOTE = '" + item.Replace("'", "''") + "'").Length == 0)
                        {
                            // The filter text starts with a space and Where and names no table;
                            // the target is passed separately to InsertDeleteNet.
                            sql = $" Where empresa = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Empresa, 0, ' ', false)} and numero = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true)} and letra = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Letra, 2, ' ', false)} and linia = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Linea, 0, ' ', false)} and periodo = {_extensionDocVentaLineaDA.SQLString(cEjercicio, 0, ' ', false)} and lote = {_extensionDocVentaLineaDA.SQLString(item, 0, ' ', false)}";
                            _offlineConfig.InsertDeleteNet(((ExtensionDocFactVenta)_Parent)._DeleteNetID, table, "LOTES", "LTALBVE", ((ExtensionDocFactVenta)_Parent)._TipoBorrado, orden, cEjercicio, sql);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // The list is cleared before refilling so that a lot removed since the last pass
                // does not linger in the snapshot.
                lisPropiedades.Clear();
                dt = _extensionDocVentaLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.AlbaranVenta);
                foreach (DataRow rw in dt.Rows)
                {
                    lisPropiedades.Add(rw["lote"].ToString());
                }
            }
        }

        private void GestionarSeries()
        {
            DataTable dt;
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (lisPropiedadesSeries.Count > 0)
                {
                    dt = _extensionDocVentaLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.AlbaranVenta);
                    string table = "FACTURAS";
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(table);
                    string sql = string.Empty;
                    foreach (string item in lisPropiedadesSeries)
                    {
                        // Same quote doubling as for lots, here against the SERIE column.
                        if (dt.Select("SERIE = '" + item.Replace("'", "''") + "'").Length == 0)
                        {
                            // Unlike the lot filter, this one uses the albaran and linea columns
                            // and has no periodo condition.
                            sql = $" Where empresa = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Empresa, 0, ' ', false)} and albaran = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true)} and letra = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Letra, 2, ' ', false)} and linea = {_extensionDocVentaLineaDA.SQLString(_LineaDocumento._Linea, 0, ' ', false)} and serie = {_extensionDocVentaLineaDA.SQLString(item, 0, ' ', false)}";
                            _offlineConfig.InsertDeleteNet(((ExtensionDocFactVenta)_Parent)._DeleteNetID, table, "GESTION", "VENSER", ((ExtensionDocFactVenta)_Parent)._TipoBorrado, orden, cEjercicio, sql);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                lisPropiedadesSeries.Clear();
                dt = _extensionDocVentaLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.AlbaranVenta);
                foreach (DataRow rw in dt.Rows)
                {
                    lisPropiedadesSeries.Add(rw["serie"].ToString());
                }
            }
        }
    }
}
