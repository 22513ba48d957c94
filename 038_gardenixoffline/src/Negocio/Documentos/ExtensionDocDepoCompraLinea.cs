/*
 * Extends the save of a purchase deposit line so that, when the parent ExtensionDocDepoCompra has
 * _ControlBorrados set, batches and serial numbers removed from the line are queued as delete
 * instructions. _eBeforeAfter selects the step. An After-phase call snapshots the line's current
 * batches and serials into lisPropiedades and lisSeries. A later Before-phase call reads them
 * again and queues deletes for every remembered value no longer found. A removed batch yields two
 * instructions, one for the deposit batch row and one keyed by article in STOCKS, while a removed
 * serial yields one, all with the parent's _DeleteNetID and _TipoBorrado and consecutive orders.
 */
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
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
    /// Created for ExtensionDocDepoCompra, which registers this type; _Parent is cast back to it
    /// and _LineaDocumento to ewDocCompraLinDEPOSITO.
    /// </summary>
    public class ExtensionDocDepoCompraLinea : _ExtensionDocCompraDocumentoDepositoLinea
    {


        // DATAACCESS
        private IExtensionDocLineaDA _extensionDocDepoCompraLinea;


        /// <summary>
        /// Fiscal year from the global "wc_any": filters lookups, fills periodo or ejercicio in
        /// keys and travels with each instruction.
        /// </summary>
        private readonly string cEjercicio = string.Empty;


        //DEPENDENCIES
        List<string> lisPropiedades = new List<string>();
        /// <summary>
        /// Serials seen at the last After pass; lisPropiedades holds the batches.
        /// </summary>
        List<string> lisSeries = new List<string>();

        OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        public ExtensionDocDepoCompraLinea():base()
        {
            this.cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            this._extensionDocDepoCompraLinea = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }

        /// <summary>
        /// Returns the base save result unchanged; tracking only adds queued deletes.
        /// </summary>
        public override bool _Save()
        {
            bool bResultado = base._Save();


            if (((ExtensionDocDepoCompra)_Parent)._ControlBorrados)
            {
                if (((_LineaDocumento as ewDocCompraLinDEPOSITO)._UsaLotes))
                {
                    GestionarLotes();
                }
                if (((_LineaDocumento as ewDocCompraLinDEPOSITO)._UsaSeries))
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

            // An empty snapshot queues nothing.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (lisPropiedades.Count > 0)
                {
                    // An empty letter is passed, matching the deposit key below, which has only
                    // company, number and line.
                    dtLotes = this._extensionDocDepoCompraLinea.GetLotes(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, "", this._LineaDocumento._LineaReal, Documento.DepositoCompra);

                    string cTable = "C_DEPCOM";
                    // Each removed batch consumes two orders: starting at 4, batch A gets 4 and 5,
                    // batch B gets 6 and 7.
                    int iOrden = this._offlineConfig.GetNewOrdenDeleteNet(cTable);
                    string cWhere = string.Empty;

                    foreach (var item in lisPropiedades)
                    {
                        // Doubled quotes keep the filter literal intact; no matching row means the
                        // batch was removed.
                        if (dtLotes.Select("LOTE = '" + item.Replace("'", "''") + "'").Length == 0)
                        {
                            // Deposit batch row key: company, number, line, fiscal year as
                            // periodo, and batch.
                            cWhere = $" Where empresa = {this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Empresa)} and numero = {this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Numero, 10, ' ', true)}" +
                                $" and linia = {(this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Linea))}" +
                                $" and periodo = {this._extensionDocDepoCompraLinea.SQLString(cEjercicio)} and lote = {this._extensionDocDepoCompraLinea.SQLString(item)}";

                            _offlineConfig.InsertDeleteNet(((ExtensionDocDepoCompra)_Parent)._DeleteNetID, cTable, "LOTES", "LTDEPCO", ((ExtensionDocDepoCompra)_Parent)._TipoBorrado, iOrden, cEjercicio, cWhere);
                            iOrden++;
                            // Second key has no document columns; it matches company, article,
                            // fiscal year and batch.
                            cWhere = $" Where empresa = {this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Empresa)} and articulo = {this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Articulo)}" +
                                $" and ejercicio = {this._extensionDocDepoCompraLinea.SQLString(cEjercicio)} and lote = {this._extensionDocDepoCompraLinea.SQLString(item)}";

                            // Queued against STOCKS with the labels "LOTES" and "COSTELOT",
                            // continuing the order sequence reserved for C_DEPCOM.
                            _offlineConfig.InsertDeleteNet(((ExtensionDocDepoCompra)_Parent)._DeleteNetID, "STOCKS", "LOTES", "COSTELOT", ((ExtensionDocDepoCompra)_Parent)._TipoBorrado, iOrden, cEjercicio, cWhere);
                            iOrden++;

                        }
                    }

                }
            }
            else
            {
                // Clearing first makes the snapshot exactly the current batches, with no stale
                // values or duplicates.
                lisPropiedades.Clear();
                dtLotes = this._extensionDocDepoCompraLinea.GetLotes(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, "", this._LineaDocumento._LineaReal, Documento.DepositoCompra);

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
            // Same snapshot-and-compare scheme as GestionarLotes, with one instruction per removed
            // serial.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                if (lisSeries.Count > 0)
                {
                    dtSeries = this._extensionDocDepoCompraLinea.GetSeries(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, "", this._LineaDocumento._LineaReal, Documento.DepositoCompra);

                    string cTable = "C_DEPCOM";
                    // Reserved separately from the batch pass, so a line using both draws two base
                    // orders.
                    int iOrden = _offlineConfig.GetNewOrdenDeleteNet(cTable);
                    string cWhere = string.Empty;

                    foreach (var item in lisSeries)
                    {
                        if (dtSeries.Select("SERIE = '" + item.Replace("'", "''") + "'").Length == 0)
                        {
                            // Serial key uses the columns albaran and linea and has no fiscal-year
                            // condition.
                            cWhere = $" Where empresa = {this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Empresa)} and albaran = {this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Numero, 10, ' ', true)}" +
                                $" and linea = {(this._extensionDocDepoCompraLinea.SQLString(this._LineaDocumento._Linea))}" +
                                $" and serie = {this._extensionDocDepoCompraLinea.SQLString(item)}";

                            // Queued against C_DEPCOM with the labels "GESTION" and "DEPCSER".
                            _offlineConfig.InsertDeleteNet(((ExtensionDocDepoCompra)_Parent)._DeleteNetID, cTable, "GESTION", "DEPCSER", ((ExtensionDocDepoCompra)_Parent)._TipoBorrado, iOrden, cEjercicio, cWhere);
                            iOrden++;
                        }
                    }
                }
            }
            else
            {
                // Rebuilt from scratch each After pass, as for batches.
                lisSeries.Clear();
                dtSeries = this._extensionDocDepoCompraLinea.GetSeries(cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, "", this._LineaDocumento._LineaReal, Documento.DepositoCompra);

                foreach (DataRow row in dtSeries.Rows)
                {
                    lisSeries.Add(row["serie"].ToString());
                }
            }
        }
    }
}
