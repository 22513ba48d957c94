/*
 * Extends the save of a sales delivery-note line so that, when the parent note has deletion
 * control on, batches and serial numbers removed from the line become queued delete instructions.
 * The value of _eBeforeAfter selects the step. A call in the After phase snapshots the line's
 * current batches and serials into lisPropiedades and lisSeries. A later call in the Before phase
 * reads them again and, for each remembered value no longer found, builds a WHERE clause and hands
 * it to OfflineConfig.InsertDeleteNet with the parent's _DeleteNetID and _TipoBorrado and
 * consecutive order numbers. Both lists are instance state, so a snapshot is only compared by the
 * same extension object.
 */
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Negocio.Documentos
{

    /// <summary>
    /// _Parent is cast to ExtensionDocAlbVenta and _LineaDocumento to obveVanLinTPV wherever they
    /// are used.
    /// </summary>
    public class ExtensionDocAlbVentaLinea : _ExtensionDocVentaDocumentoAlbaranLinea
    {
        // DATAACCESS
        private IExtensionDocLineaDA _extensionDocVentaLineaDA;

        /// <summary>
        /// Fiscal year read once from the global variable "wc_any". It filters the batch and serial
        /// lookups, is matched against periodo in batch keys and is passed with every delete
        /// instruction.
        /// </summary>
        private readonly string cEjercicio = string.Empty;

        //DEPENDENCIES
        List<string> lisPropiedades = new List<string>();
        /// <summary>
        /// Serial numbers of the line as they stood at the last After-phase pass; lisPropiedades
        /// plays the same role for batches.
        /// </summary>
        List<string> lisSeries = new List<string>();
        OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        public ExtensionDocAlbVentaLinea() : base()
        {
            this.cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            // Data access used to read the line's batches and serials and to quote values into SQL
            // literals for the WHERE clauses.
            this._extensionDocVentaLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }


        /// <summary>
        /// Runs the base save first and returns its result unchanged; the tracking below only adds
        /// queued deletes.
        /// </summary>
        public override bool _Save()
        {
            bool bResultado = base._Save();

            // Tracking is skipped entirely unless the parent's _ControlBorrados flag is set.
            if (((ExtensionDocAlbVenta)_Parent)._ControlBorrados)
            {
                // Batch and serial handling are independent; a line that uses both keeps batches
                // in lisPropiedades and serials in lisSeries.
                if (((_LineaDocumento as obveVanLinTPV)._UsaLotes))
                {
                    GestionarLotes();
                }
                if (((_LineaDocumento as obveVanLinTPV)._UsaSeries))
                {
                    GestionarSeries();
                }
            }
            return bResultado;
        }



        // LOTES - NEGOCIO
        private void GestionarLotes()
        {
            DataTable dtLotes;

            // An empty snapshot, as on the first Before pass for a line, queues nothing.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (lisPropiedades.Count > 0)
                {
                    // Current batches are looked up by _LineaReal, while the delete key below
                    // matches the linia column against _Linea.
                    dtLotes = this._extensionDocVentaLineaDA.GetLotes(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, this._LineaDocumento._Letra, this._LineaDocumento._LineaReal, Documento.AlbaranVenta);

                    string cTable = "C_ALBVEN";
                    // One base order is reserved per pass and incremented per queued delete: if it
                    // returns 7 and batches A and B are gone, A is queued with order 7 and B with
                    // 8.
                    int iOrden = _offlineConfig.GetNewOrdenDeleteNet(cTable);
                    string cWhere = string.Empty;

                    string cDocumento = this._LineaDocumento._Numero; // PARA EL CASO DE ANULAR FACTURA CON OFFLINE

                    // The replacement number only goes into the WHERE clause; the batch lookup
                    // above still reads by the line's own number.
                    if (OFFLINE._VieneDeAnulacionFactura)
                    {
                        cDocumento = OFFLINE._NumeroFactura;
                    }

                    foreach (var item in lisPropiedades)
                    {
                        // Single quotes are doubled so the DataTable filter literal stays intact:
                        // batch O'K gives LOTE = 'O''K'. No matching row means the batch was
                        // removed.
                        if (dtLotes.Select("LOTE = '" + item.Replace("'", "''") + "'").Length == 0)
                        {
                            // Batch row key: company, document number, letter, line, fiscal year
                            // as periodo, and the batch code.
                            cWhere = $" Where empresa = {this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Empresa)} and numero = {this._extensionDocVentaLineaDA.SQLString(cDocumento, 10, ' ', true)} and letra = {(this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Letra, 2))} and linia = {this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Linea)}" +
                                $" and periodo = { this._extensionDocVentaLineaDA.SQLString(cEjercicio)} and lote = {this._extensionDocVentaLineaDA.SQLString(item)}";

                            // Queued against C_ALBVEN with the labels "LOTES" and "LTALBVE".
                            _offlineConfig.InsertDeleteNet(((ExtensionDocAlbVenta)_Parent)._DeleteNetID, cTable, "LOTES", "LTALBVE", ((ExtensionDocAlbVenta)_Parent)._TipoBorrado, iOrden, cEjercicio, cWhere);
                            iOrden++;
                        }
                    }

                }
            }
            else
            {
                // Clearing first makes the snapshot exactly the current batches, so earlier values
                // don't linger and repeated passes don't add duplicates.
                lisPropiedades.Clear();
                dtLotes = this._extensionDocVentaLineaDA.GetLotes(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, this._LineaDocumento._Letra, this._LineaDocumento._LineaReal, Documento.AlbaranVenta);

                foreach (DataRow row in dtLotes.Rows)
                {
                    lisPropiedades.Add(row["lote"].ToString());
                }
            }
        }

        // SERIES - NEGOCIO
        private void GestionarSeries()
        {
            DataTable dtSeries;
            // Same snapshot-and-compare scheme as GestionarLotes, applied to serial numbers.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (lisSeries.Count > 0)
                {
                    dtSeries = this._extensionDocVentaLineaDA.GetSeries(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, this._LineaDocumento._Letra, this._LineaDocumento._LineaReal, Documento.AlbaranVenta);

                    string cTable = "C_ALBVEN";
                    // Reserved separately from the batch pass, so a line that uses both draws two
                    // base orders.
                    int iOrden = _offlineConfig.GetNewOrdenDeleteNet(cTable);
                    string cWhere = string.Empty;
                    string cDocumento = this._LineaDocumento._Numero; // PARA EL CASO DE ANULAR FACTURA CON OFFLINE

                    if (OFFLINE._VieneDeAnulacionFactura)
                    {
                        cDocumento = OFFLINE._NumeroFactura;
                    }

                    foreach (var item in lisSeries)
                    {
                        if (dtSeries.Select("SERIE = '" + item.Replace("'", "''") + "'").Length == 0)
                        {
                            // The serial key uses the columns albaran and linea instead of numero
                            // and linia, and has no fiscal-year condition.
                            cWhere = $" Where empresa = {this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Empresa)} and albaran = {this._extensionDocVentaLineaDA.SQLString(cDocumento, 10, ' ', true)} and letra = {(this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Letra, 2))} and linea = {this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Linea)}" +
                                $" and serie = { this._extensionDocVentaLineaDA.SQLString(item)}";

                            // Queued with the labels "GESTION" and "VENSER"; the fiscal year is
                            // still passed along.
                            _offlineConfig.InsertDeleteNet(((ExtensionDocAlbVenta)_Parent)._DeleteNetID, cTable, "GESTION", "VENSER", ((ExtensionDocAlbVenta)_Parent)._TipoBorrado, iOrden, cEjercicio, cWhere);
                            iOrden++;
                        }
                    }
                }
            }
            else
            {
                // Rebuilt from scratch each After pass, as for batches.
                lisSeries.Clear();
                dtSeries = this._extensionDocVentaLineaDA.GetSeries(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, this._LineaDocumento._Letra, this._LineaDocumento._LineaReal, Documento.AlbaranVenta);

                foreach (DataRow row in dtSeries.Rows)
                {
                    lisSeries.Add(row["serie"].ToString());
                }
            }
        }
    }
}
