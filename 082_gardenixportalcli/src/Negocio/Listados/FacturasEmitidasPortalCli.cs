/*
 * Issued-invoices VAT listing that adds three withholding columns and, when linked to an export
 * object, reports progress, applies _DeleteRowsBold on numfra, and can merge in earlier invoices
 * whose entries were modified. _DataTable runs the base query with the user's filters. If the
 * export asks for modified data, it lets the export rewrite _Filtros, reruns the base query,
 * restores the saved filters and keeps only earlier rows whose numfra the export reports as
 * modified. Those rows are placed ahead of the current ones in one table. Without an export object
 * every export call is skipped, and the listing behaves like its base plus the added columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace gardenix.portalcli.Negocio.Listados
{
    public class FacturasEmitidasPortalcli : IVARepercutido
    {
        /// <summary>
        /// Null when built with the parameterless constructor; each use in this class checks for
        /// null first.
        /// </summary>
        protected internal ExportacionPortalcli _ExportacionPortalcli;

        public FacturasEmitidasPortalcli() { }

        /// <summary>
        /// Option defaults are checked here at construction, and again each time the default
        /// configuration is set.
        /// </summary>
        public FacturasEmitidasPortalcli(ExportacionPortalcli toExportacionPortalcli)
        {
            _ExportacionPortalcli = toExportacionPortalcli;
            SetOpciones();
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // The three added columns go after whatever the base lists.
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
        /// Only these three captions are passed to the base; the tldTranslate argument is not used.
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
        /// Widths for the added columns are 100, 120 and 200; the tldTranslate argument is not
        /// used.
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

            // A mask is added only when the column exists and has none yet, so a mask set by the
            // base wins and Add cannot hit a duplicate key.
            if (_Resultados.Columns.Contains("porcen_ret") && !_Resultados.Columns["porcen_ret"].ExtendedProperties.ContainsKey("Mascara"))
                _Resultados.Columns["porcen_ret"].ExtendedProperties.Add("Mascara", "#0.00");

            if (_Resultados.Columns.Contains("cuota_ret") && !_Resultados.Columns["cuota_ret"].ExtendedProperties.ContainsKey("Mascara"))
                _Resultados.Columns["cuota_ret"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        }

        public override DataTable _DataTable()
        {   
            // Progress step first, then the base query, then _DeleteRowsBold on the numfra column;
            // every export call is skipped when there is no export object.
            _ExportacionPortalcli?._PerformStep("Consultando listado de Facturas Emitidas");
            DataTable ldtDatatable = base._DataTable();
            _ExportacionPortalcli?._DeleteRowsBold(ldtDatatable, "numfra");
            
            // INICIO. Obtener registros de asientos modificados => (se añaden al listado)
            if (_ExportacionPortalcli != null && _ExportacionPortalcli._OpcionIncluirDatosModificadosAFechas && _ExportacionPortalcli._AsientosAnterioresModificados)
            {
                _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Emitidas (Anteriores)");
                // The filters are copied before the export can change them, so they can be put
                // back whichever branch runs.
                Dictionary<string, object> loFiltrosGuardados = new Dictionary<string, object>(_Filtros);
                // Emitidas passes false here where Recibidas passes true; when this returns false,
                // no second query runs.
                if (_ExportacionPortalcli._AplicarFiltrosListadoAsientosModificados(this, false))
                {
                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Emitidas (Anteriores..)");
                    /// obtener asientos anteriores a las fechas indicadas en el addon
                    DataTable dtTablaAnteriores = base._DataTable().Copy();
                    // The saved filters go back right after the second query and before any other
                    // work, so later calls see the user's filters again.
                    _Filtros.Clear();
                    foreach (KeyValuePair<string, object> loFiltro in loFiltrosGuardados)
                        _Filtros[loFiltro.Key] = loFiltro.Value;
                    _ExportacionPortalcli._DeleteRowsBold(dtTablaAnteriores, "numfra");

                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Emitidas (Anteriores...)");
                    // Clone copies only the schema, giving an empty table to collect the matching
                    // earlier rows.
                    DataTable ldtDatatableModificados = dtTablaAnteriores.Clone();

                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Emitidas (Asientos modificados)");
                    // An earlier row is kept only if the export finds its numfra among the
                    // modified entries; for issued invoices the account is passed as an empty
                    // string.
                    dtTablaAnteriores.AsEnumerable()
                        .Where(r => _ExportacionPortalcli._ExisteFacturaEnAsientoModificado(r.Field<string>("numfra"), "")).ToList().ForEach(a => {
                            ldtDatatableModificados.ImportRow(a);
                        });

                    _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Emitidas (Asientos modificados..)");
                    // With no modified matches, the merged table is dropped and execution falls
                    // through to return the plain table, with the extra IVA columns added further
                    // down.
                    if (ldtDatatableModificados.Rows.Count > 0)
                    {
                        /// unir DataTables
                        ldtDatatable.AsEnumerable().ToList().ForEach(a => { ldtDatatableModificados.ImportRow(a); });

                        _ExportacionPortalcli._PerformStep("Consultando listado de Facturas Emitidas (Asientos modificados...)");
                        // AcceptChanges marks every imported row as unchanged. The merged table
                        // holds the modified earlier rows first, then the current rows.
                        ldtDatatableModificados.AcceptChanges();

                        _ExportacionPortalcli._PerformStep("Preparando listado de Facturas Emitidas");
                        // The extra IVA columns are added to the merged table, which is what the
                        // caller receives.
                        _ExportacionPortalcli._AddColumnsDataTableListadosIVA(ref ldtDatatableModificados);

                        _ExportacionPortalcli._PerformStep("Preparando listado de Facturas Emitidas..");
                        return ldtDatatableModificados;
                    }
                }
                else
                {
                    // The saved set is restored here as well, so _Filtros matches the copy taken
                    // before the call, whatever that call did.
                    _Filtros.Clear();
                    foreach (KeyValuePair<string, object> loFiltro in loFiltrosGuardados)
                        _Filtros[loFiltro.Key] = loFiltro.Value;
                }
            }

            _ExportacionPortalcli?._PerformStep("Preparando listado de Facturas Emitidas");
            // Plain path, also reached with no export object, in which case both calls are skipped
            // and the base result is returned as it is.
            _ExportacionPortalcli?._AddColumnsDataTableListadosIVA(ref ldtDatatable);

            _ExportacionPortalcli?._PerformStep("Preparando listado de Facturas Emitidas ..");
            return ldtDatatable;
        }
       
        public override IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            // Without an export the base evaluator is used; otherwise, cells whose row value in
            // the numero column is not in the export's _RelacionFacturasAsientos list are
            // highlighted.
            if (_ExportacionPortalcli == null)
                return base._GetEvaluadorCeldaPersonalizado();
            return new EvalCeldaPortalCli(this, _ExportacionPortalcli._RelacionFacturasAsientos, "numero");
        }

        protected override void _SetDefaultConfig(Dictionary<string, object> _Filtros, Dictionary<string, object> _Opciones)
        {
            // Base defaults come first, then SetOpciones, then _Valid on the resulting
            // configuration.
            base._SetDefaultConfig(_Filtros, _Opciones);
            SetOpciones();

            _Valid();
        }

        [ExcludeFromCodeCoverage] // No se puede cubrir con test: durante el proceso de la exportación se generar valores para estas opciones
        private void SetOpciones()
        {
            // Each call passes this listing, an option key and a value to
            // PORTALCLI._RevisarOpcionListado.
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
