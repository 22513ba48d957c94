/*
 * Queues offline delete records for lots and serial numbers that a save removes from a sales
 * deposit document line, when the parent document has deletion control on. When `_eBeforeAfter` is
 * not After, each handler reads the line's current lots or series into an instance list. In the
 * After phase it reads them again, and for each captured value that is now missing it builds a
 * WHERE condition and passes it to `OfflineConfig.InsertDeleteNet`. The lists carry state between
 * the phases, so the capturing call must run on the same instance before the After call.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.ewbase;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
	/// Extension para documentos de venta.
	/// Añade la gestión de la off-line de la rutina de venta remota.
	/// </summary>
	public class ExtensionDocDepoVentaLinea : _ExtensionDocVentaDocumentoDepositoLinea
    {
        private OfflineConfig _offlineConfig;

        private IExtensionDocLineaDA _extensionDocDepoVentaLineaDA;

        /// <summary>
        /// Period value read from the global variable "wc_any"; it is passed to every lot and
        /// series query and to every queued delete entry.
        /// </summary>
        private readonly string cEjercicio = string.Empty;

        /// <summary>
        /// Holds the lot numbers read before the save, for comparison after it; serial numbers
        /// are kept apart in lisSeries.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();
        private List<string> lisSeries = new List<string>();
        #region COSNTRUCTORES

        public ExtensionDocDepoVentaLinea()
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocDepoVentaLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }

        /// <summary>
        /// Works like the parameterless constructor, except that the caller supplies the
        /// data-access object instead of the dependency injector.
        /// </summary>
        public ExtensionDocDepoVentaLinea(IExtensionDocLineaDA extensionDocDepoVentaLineaDA)
        {
            cEjercicio = EW_GLOBAL._GetVariable ("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocDepoVentaLineaDA = extensionDocDepoVentaLineaDA;
        }

        #endregion

        #region EXTENSIONES

        public override bool _Save()
        {
            // The base save runs first and its result is returned unchanged; lot and series
            // handling never affects it.
            bool bSave = base._Save();

            // Requires the parent to be an `ExtensionDocDepoVenta`; a direct cast throws
            // `InvalidCastException` for any other parent type.
            if (((ExtensionDocDepoVenta)_Parent)._ControlBorrados)
            {
                if ((_LineaDocumento as obveVanLinDEPOSITO)._UsaLotes)
                {
                    GestionarLotes();
                }
                if ((_LineaDocumento as obveVanLinDEPOSITO)._UsaSeries)
                {
                    GestionarSeries();
                }
               
            }
            return bSave;
        }
        #endregion
        private void GestionarLotes()
        {
            if(this._eBeforeAfter == TipoExecute.After)
            {
                // An empty capture means nothing can have been removed, so the query is skipped.
                if(lisPropiedades.Count > 0)
                {
                    // Looks up lots with `_LineaReal`, while the delete condition below filters on
                    // `_Linea`.
                    var dados = _extensionDocDepoVentaLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.DepositoVenta);

                    string sTablaBorr = "C_ALBDEP";
                    // First free order number for C_ALBDEP; it increases once per queued entry, so
                    // if it returns 5 and two lots disappeared, the entries get 5 and 6.
                    int linea = _offlineConfig.GetNewOrdenDeleteNet(sTablaBorr);
                    string condicion = string.Empty;

                    foreach (string loteInicial in lisPropiedades)
                    {
                        // Single quotes are doubled for the `DataTable.Select` expression, so lot
                        // O'A is matched as 'O''A'; zero matching rows means the lot was removed
                        // by the save.
                        if (dados.Select("LOTE = '" + loteInicial.Replace("'", "''") + "'").Length == 0)
                        {
                            // Identifies the removed lot by company, number (padded to 10),
                            // letter, line, period and lot, each formatted by `SQLString`.
                            condicion = " Where empresa = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Empresa, 0) + " \r\n                                         and numero = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true) + " \r\n                                         and letra = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Letra, 2) + "\r\n                                         and linia = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Linea, 0) + "\r\n                                         and periodo = " + _extensionDocDepoVentaLineaDA.SQLString(cEjercicio, 0) + "\r\n                                         and lote = " + _extensionDocDepoVentaLineaDA.SQLString(loteInicial);
                            // Filed under the parent's delete ID and deletion type, with the
                            // current order number and period.
                            _offlineConfig.InsertDeleteNet(((ExtensionDocDepoVenta)_Parent)._DeleteNetID, sTablaBorr, "LOTES", "LTDEPVE", ((ExtensionDocDepoVenta)_Parent)._TipoBorrado, linea, cEjercicio, condicion);
                            linea++;
                        }
                    }
                }
            }
            else
            {
                // Cleared first so lots captured by an earlier save on this instance are not
                // compared again.
                lisPropiedades.Clear();
                DataTable tablaLotes = _extensionDocDepoVentaLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.DepositoVenta);

                foreach (DataRow loteAnyadir in tablaLotes.Rows)
                {
                    // Stores the "lote" column as a string so that `Select` can match it after the
                    // save.
                    lisPropiedades.Add(loteAnyadir["lote"].ToString());
                }
            }
        }

        private void GestionarSeries()
        {
            if(this._eBeforeAfter == TipoExecute.After)
            {
                if(lisSeries.Count > 0)
                {
                    var dados = _extensionDocDepoVentaLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.DepositoVenta);

                    string sTablaBorr = "C_ALBDEP";
                    int linea = _offlineConfig.GetNewOrdenDeleteNet(sTablaBorr);
                    string condicion = string.Empty;

                    foreach(string serieInicial in lisSeries)
                    {
                        // Same removal test as for lots, using the SERIE column.
                        if(dados.Select("SERIE = '" + serieInicial.Replace("'", "''") + "'").Length == 0)
                        {
                            // Unlike the lot condition, this one uses the deposito and linea
                            // columns and has no period filter, although `cEjercicio` is still
                            // passed to `InsertDeleteNet`.
                            condicion = " Where empresa = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Empresa, 0) + "\r\n                                         and deposito = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true) + "\r\n                                         and letra = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Letra, 2) + "\r\n                                         and linea = " + _extensionDocDepoVentaLineaDA.SQLString(_LineaDocumento._Linea, 0) + "\r\n                                         and serie = " + _extensionDocDepoVentaLineaDA.SQLString(serieInicial);
                            _offlineConfig.InsertDeleteNet(((ExtensionDocDepoVenta)_Parent)._DeleteNetID, sTablaBorr, "GESTION", "DEPSER", ((ExtensionDocDepoVenta)_Parent)._TipoBorrado, linea, cEjercicio, condicion);
                            linea++;
                        }
                    }
                }
            }
            else
            {
                // Cleared first so serials from an earlier save are not compared again.
                lisSeries.Clear();
                DataTable tablaSeries = _extensionDocDepoVentaLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.DepositoVenta);

                foreach (DataRow serieAnyadir in tablaSeries.Rows)
                {
                    lisSeries.Add(serieAnyadir["serie"].ToString());
                }
            }
        }
	}
}
