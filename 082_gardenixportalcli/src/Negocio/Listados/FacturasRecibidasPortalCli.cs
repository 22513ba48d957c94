/*
 * Received-invoices VAT listing with the same three withholding columns and the same export-driven
 * flow as the issued one: base query, _DeleteRowsBold on numfra, an optional second query for
 * earlier invoices with modified entries, filter restore, merge and extra IVA columns. It differs
 * in passing true to the export's filter change and in matching earlier rows on both numfra and
 * cuenta. Once the second query runs it always returns the merged table, even if no row matched.
 * It also checks one more option key and does not supply its own cell evaluator.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.@global;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace gardenix.portalcli.Negocio.Listados
{
    public class FacturasRecibidasPortalcli : IVASoportado
    {
        /// <summary>
        /// Set only by the second constructor; while it is null, every export step in _DataTable is
        /// skipped.
        /// </summary>
        protected internal ExportacionPortalcli _ExportacionPortalcli;

        public FacturasRecibidasPortalcli() { }

        /// <summary>
        /// Option defaults are checked immediately, before any configuration is loaded.
        /// </summary>
        public FacturasRecibidasPortalcli(ExportacionPortalcli toExportacionPortalcli)
        {
            _ExportacionPortalcli = toExportacionPortalcli;
            SetOpciones();
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Base columns first, then the withholding percentage, withholding amount and
                // transaction columns.
                List<string> vlCols = base._ReportColumns;
                vlCols.AddRange(new List<string>
                {
                    "porcen_ret",
                    "cuota_ret",
                    "transaccion"
                });
                return vlCols;
            }
        }
        
        /// <summary>
        /// Only the three added captions reach the base; the tldTranslate argument is ignored.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dicTranslate = new Dictionary<string, string>();
            dicTranslate.Add("porcen_ret", "@% IRPF");
            dicTranslate.Add("cuota_ret", "@% Cuota IRPF");
            dicTranslate.Add("transaccion", "@Transacción Despachos");                        
            base._SetColumnCaptions(dicTranslate);
        }

        /// <summary>
        /// Widths for the added columns are 100, 120 and 200; tldTranslate is ignored.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> dicTranslate = new Dictionary<string, int>();
            dicTranslate.Add("porcen_ret", 100);
            dicTranslate.Add("cuota_ret", 120);
            dicTranslate.Add("transaccion", 200);
            base._SetColumnWidth(dicTranslate);
        }

        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();

            // The mask is added only if the column is present and not already masked, which avoids
            // a duplicate-key Add and keeps any mask the base set.
            if (_Resultados.Columns.Contains("porcen_ret") && !_Resultados.Columns["porcen_ret"].ExtendedProperties.ContainsKey("Mascara"))
                _Resultados.Columns["porcen_ret"].ExtendedProperties.Add("Mascara", "#0.00");

            if (_Resultados.Columns.Contains("cuota_ret") && !_Resultados.Columns["cuota_ret"].ExtendedProperties.ContainsKey("Mascara"))
                _Resultados.Columns["cuota_ret"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        }

        public override DataTable _DataTable()
        {
            // Progress, base query with the user's filters, then _DeleteRowsBold on numfra; each
            // step is skipped when there is no export.
            _ExportacionPortalcli?._PerformStep("Consultando listado de Facturas Recibidas");
            DataTable ldtDatatable = base._DataTable();
            _ExportacionPortalcli?._DeleteRowsBold(ldtDatatable, "numfra");

            // INICIO. Obtener registros de asientos modificados => (se añaden al listado)
            if (_ExportacionPortalcli != null && _ExportacionPortalcli._OpcionIncluirDatosModificadosAFechas && _ExportacionPortalcli._AsientosAnterioresModificados)
            {
                _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Recibidas (Anteriores)");
                // The filter copy is taken before the export may rewrite _Filtros for the
                // earlier-period query.
                Dictionary<string, object> loFiltrosGuardados = new Dictionary<string, object>(_Filtros);
                // true is passed here where the issued listing passes false; a false result skips
                // the second query.
                if (_ExportacionPortalcli._AplicarFiltrosListadoAsientosModificados(this, true))
                {
                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Recibidas (Anteriores..)");
                    /// obtener asientos anteriores a las fechas indicadas en el addon
                    DataTable dtTablaAnteriores = base._DataTable().Copy();
                    // The user's filters are put back immediately after the second query, so
                    // nothing after this point sees the rewritten filters.
                    _Filtros.Clear();
                    foreach (KeyValuePair<string, object> loFiltro in loFiltrosGuardados)
                        _Filtros[loFiltro.Key] = loFiltro.Value;
                    _ExportacionPortalcli._DeleteRowsBold(dtTablaAnteriores, "numfra");

                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Recibidas (Anteriores...)");
                    // Empty table with the earlier rows' schema, to collect the rows that match.
                    DataTable ldtDatatableModificados = dtTablaAnteriores.Clone();

                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Recibidas (Asientos modificados)");
                    // Each earlier row is tested with its invoice number, its account and true;
                    // Field<string> passes null through when numfra or cuenta is DBNull.
                    dtTablaAnteriores.AsEnumerable()
                        .Where(r => _ExportacionPortalcli._ExisteFacturaEnAsientoModificado(r.Field<string>("numfra"), r.Field<string>("cuenta"), true)).ToList().ForEach(a => {
                            ldtDatatableModificados.ImportRow(a);
                        });

                    // The modified earlier rows come first and the current rows are appended after
                    // them; if no earlier row matched, the result is just the current rows in the
                    // cloned schema.
                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Recibidas (Asientos modificados..)");
                    /// unir DataTables
                    ldtDatatable.AsEnumerable().ToList().ForEach(a => { ldtDatatableModificados.ImportRow(a); });

                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Recibidas (Asientos modificados...)");
                    // Marks all imported rows as unchanged before the table is returned.
                    ldtDatatableModificados.AcceptChanges();

                    _ExportacionPortalcli._PerformStep("Preparando listado de Facturas Recibidas");
                    // The extra IVA columns are added to the merged table only; the plain table is
                    // discarded on this path.
                    _ExportacionPortalcli._AddColumnsDataTableListadosIVA(ref ldtDatatableModificados);

                    _ExportacionPortalcli._PerformStep("Preparando listado de Facturas Recibidas..");
                    return ldtDatatableModificados;
                }
                else
                {
                    // The saved filters are restored even when the export made no change request.
                    _Filtros.Clear();
                    foreach (KeyValuePair<string, object> loFiltro in loFiltrosGuardados)
                        _Filtros[loFiltro.Key] = loFiltro.Value;
                }
            }

            _ExportacionPortalcli?._PerformStep("Preparando listado de Facturas Recibidas");
            // Reached with no export, when the modified-data option is off, or when the filter
            // change was declined.
            _ExportacionPortalcli?._AddColumnsDataTableListadosIVA(ref ldtDatatable);

            _ExportacionPortalcli?._PerformStep("Preparando listado de Facturas Recibidas ..");
            return ldtDatatable;
        }
        
        protected override void _SetDefaultConfig(Dictionary<string, object> _Filtros, Dictionary<string, object> _Opciones)
        {
            base._SetDefaultConfig(_Filtros, _Opciones);
            SetOpciones();

            _Valid();
        }

        [ExcludeFromCodeCoverage] // No se puede cubrir con test: durante el proceso de la exportación se generar valores para estas opciones
        private void SetOpciones()
        {
            // nOrdenFechacombo is checked here but not in the issued-invoices listing; the other
            // keys and values match that listing.
            PORTALCLI._RevisarOpcionListado(this, "nOrdenFechacombo", 1);
            PORTALCLI._RevisarOpcionListado(this, "nPeriodosFechascom", 1);
            PORTALCLI._RevisarOpcionListado(this, "nEstandarOficialco", 0);
            PORTALCLI._RevisarOpcionListado(this, "nExpedicionOperaci", 0);
            PORTALCLI._RevisarOpcionListado(this, "lIncluirfrasanterio", false);
            PORTALCLI._RevisarOpcionListado(this, "nLiquidadasNoliqui", 2);
            PORTALCLI._RevisarOpcionListado(this, "nTodosDeducibleNod", 0);
            PORTALCLI._RevisarOpcionListado(this, "lIncluirregistrosde", true);
            PORTALCLI._RevisarOpcionListado(this, "lIncluirregistrosde1", true);
            PORTALCLI._RevisarOpcionListado(this, "lSepararfacturasdet", false);
            PORTALCLI._RevisarOpcionListado(this, "lSepararfacturasrec", false);
            PORTALCLI._RevisarOpcionListado(this, "lImprimirenvertical", false);
            PORTALCLI._RevisarOpcionListado(this, "nIVAIGICIPSITodosc", 3);
            PORTALCLI._RevisarOpcionListado(this, "", 0);            
            PORTALCLI._RevisarOpcionListado(this, "lAgruparporcuenta", false);
            PORTALCLI._RevisarOpcionListado(this, "nFacturaFechacombo", 1);
            PORTALCLI._RevisarOpcionListado(this, "lMiAsesoria", true);
        }
    }
}
