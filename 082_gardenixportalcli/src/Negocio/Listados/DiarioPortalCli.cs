/*
 * Builds the journal ledger listing for the client-portal export. The constructor, `_Valid` and
 * `_SetDefaultConfig` all call `SetOpciones`, which forces a fixed set of listing options.
 * `_DataTable` takes the base ledger and passes it to `_DeleteRowsBold`. When the export asks for
 * it, `_DataTable` also runs the base query a second time with filters for earlier, already sent
 * entries, then puts those rows ahead of the current ones. The saved filters are put back
 * afterwards, so the listing's own filter state is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using System.Dynamic;
using brinoria.usuario;
using brinoria.contabilidad;


namespace gardenix.portalcli.Negocio.Listados
{
    /// <summary>
    /// Adds client-portal export behaviour to `LibroDiario`. It has no effect beyond the base class
    /// when it is built without an `ExportacionPortalcli`.
    /// </summary>
    public class DiarioPortalcli : LibroDiario
    {
        /// <summary>
        /// Holds one row per entry number taken from the earlier-period query. It is rebuilt on
        /// each `_DataTable` call that takes the modified-entries branch.
        /// </summary>
        private DataTable _dtAsientosModificados;
        protected internal ExportacionPortalcli _ExportacionPortalcli;

        public DiarioPortalcli() { }

        /// <summary>
        /// Applies the forced options right away, so a listing built for an export already carries
        /// them before any validation.
        /// </summary>
        public DiarioPortalcli(ExportacionPortalcli toExportacionPortalcli)
        {
            _ExportacionPortalcli = toExportacionPortalcli;
            SetOpciones();
        }

        /// <summary>
        /// Returns either the base table or, when the export includes modified earlier entries, a
        /// new table with the earlier rows first and the current rows appended after them.
        /// </summary>
        public override DataTable _DataTable()
        {
            int lnAsiento;
            DataTable ldtReturn, loDataTableClone;

            ldtReturn = base._DataTable();
            // The null-conditional leaves the base table untouched when no export is attached.
            _ExportacionPortalcli?._DeleteRowsBold(ldtReturn);

            if (_ExportacionPortalcli != null)
            {
                if (_ExportacionPortalcli._OpcionIncluirDatosModificadosAFechas && _ExportacionPortalcli._AsientosAnterioresModificados)
                {
                    // Takes a copy of the filters because `AplicarFiltrosAsientosEnviados` changes
                    // `_Filtros` in place. The `finally` block restores that copy even if the
                    // second query throws.
                    Dictionary<string, object> loFiltrosGuardados = new Dictionary<string, object>(_Filtros);
                    try
                    {
                        AplicarFiltrosAsientosEnviados();
                        // `Copy` detaches the result from the base, so this copy can be edited and
                        // returned.
                        loDataTableClone = base._DataTable().Copy();
                    }
                    finally
                    {
                        _Filtros.Clear();
                        foreach (KeyValuePair<string, object> loFiltro in loFiltrosGuardados)
                            _Filtros[loFiltro.Key] = loFiltro.Value;
                    }
                    _ExportacionPortalcli._DeleteRowsBold(loDataTableClone);
                    FUNCTIONS._DisposeDatatable(_dtAsientosModificados);
                    // `Clone` copies only the schema. The loop below then fills it.
                    _dtAsientosModificados = loDataTableClone.Clone();
                    // `lnAsiento` carries the last imported entry number from one row to the next.
                    // Example: for entry values 4, 4, 7, 7 only the first 4 row and the first 7
                    // row are imported.
                    lnAsiento = 0;
                    loDataTableClone.AsEnumerable().ToList().ForEach(row => ImportRowAsientoModificado(ref lnAsiento, row));
                    // Current-period rows are appended after the earlier ones, so the earlier
                    // entries come first in the result.
                    ldtReturn.AsEnumerable().ToList().ForEach(a => loDataTableClone.ImportRow(a));
                    loDataTableClone.AcceptChanges();
                    return loDataTableClone;
                }
            }

            return ldtReturn;
        }

        /// <summary>
        /// Reapplies the forced options before base validation, so options changed by the user are
        /// reset first.
        /// </summary>
        public override bool _Valid()
        {
            SetOpciones();
            return base._Valid();
        }

        /// <summary>
        /// Uses the portal evaluator with the export's invoice-to-entry map, keyed on the "asiento"
        /// column, only when an export is attached.
        /// </summary>
        public override IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            if (_ExportacionPortalcli == null)
                return base._GetEvaluadorCeldaPersonalizado();
            return new EvalCeldaPortalCli(this, _ExportacionPortalcli._RelacionFacturasAsientos, "asiento");
        }

        /// <summary>
        /// Runs after the base defaults so the forced options override them.
        /// </summary>
        protected override void _SetDefaultConfig(Dictionary<string, object> _Filtros, Dictionary<string, object> _Opciones)
        {
            base._SetDefaultConfig(_Filtros, _Opciones);
            SetOpciones();
        }

        /// <summary>
        /// Imports a row only when its entry number differs from the one before it. Rows with a
        /// null entry are skipped and do not change the tracked number.
        /// </summary>
        private void ImportRowAsientoModificado(ref int tnAsiento, DataRow tdrLineaAsiento)
        {
            int lnAsiento;

            if (tdrLineaAsiento["asiento"] == DBNull.Value)
                return;

            lnAsiento = Convert.ToInt32(tdrLineaAsiento["asiento"]);
            if (lnAsiento == tnAsiento)
                return;

            tnAsiento = lnAsiento;

            _dtAsientosModificados.ImportRow(tdrLineaAsiento);
        }

        /// <summary>
        /// Changes the current filters to cover from the period start up to the day before the
        /// listing's own start date, and limits them to the export's list of modified entries.
        /// </summary>
        private void AplicarFiltrosAsientosEnviados()
        {
            string lcFechaDesde, lcFechaHasta;
            DateTime ldtFecha;

            // The lower bound is always the value of the global variable "wd_periodoini", whatever
            // the listing's own start date is.
            ldtFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            lcFechaDesde = ldtFecha.ToString();
            lcFechaHasta = string.Empty;

            // Example: period start 1 Jan and FechaUnico 10 Mar give an upper bound of 9 Mar, so
            // FechaUnico is removed and the range filters apply. With FechaUnico 2 Jan the upper
            // bound equals the start, so FechaUnico is kept.
            if (_Filtros.ContainsKey("FechaUnico"))
            {
                ldtFecha = Convert.ToDateTime(_Filtros["FechaUnico"]);
                ldtFecha = ldtFecha.AddDays(-1);
                lcFechaHasta = ldtFecha.ToString();
                // The comparison is on `DateTime.ToString` output, so the time of day also has to
                // match for the two to count as equal.
                if (lcFechaHasta != lcFechaDesde)
                    _Filtros.Remove("FechaUnico");
            }
            else
            {
                // Without FechaUnico, a FechaDesde filter is required. The dictionary indexer
                // throws `KeyNotFoundException` when that key is missing.
                ldtFecha = Convert.ToDateTime(_Filtros["FechaDesde"]);
                ldtFecha = ldtFecha.AddDays(-1);
                lcFechaHasta = ldtFecha.ToString();
            }

            PORTALCLI._RevisarFiltroListado(this, "FechaDesde", lcFechaDesde);
            PORTALCLI._RevisarFiltroListado(this, "FechaHasta", lcFechaHasta);
            PORTALCLI._RevisarFiltroListado(this, "AsientoLista", _ExportacionPortalcli._ListaAsientosAnterioresModificados);
        }

        /// <summary>
        /// Sets each listed option to a fixed value through `_RevisarOpcionListado`. Because this
        /// runs again on validation and on default setup, these values win over the user's choices.
        /// </summary>
        private void SetOpciones()
        {
            PORTALCLI._RevisarOpcionListado(this, "nBorradorOficialOf", 1);
            PORTALCLI._RevisarOpcionListado(this, "lExcluirasientodeap", false);
            PORTALCLI._RevisarOpcionListado(this, "lExcluirasientodeci", false);
            PORTALCLI._RevisarOpcionListado(this, "lDesglosaraperturar", false);
            PORTALCLI._RevisarOpcionListado(this, "lExcluirmovimientos", false);
            PORTALCLI._RevisarOpcionListado(this, "lExcluirsubtotalesd", true);
            PORTALCLI._RevisarOpcionListado(this, "lDatoscontrapartida", false);
            PORTALCLI._RevisarOpcionListado(this, "lIncluirobservacion", false);
            PORTALCLI._RevisarOpcionListado(this, "lIncluirdetalleanal", false);
            PORTALCLI._RevisarOpcionListado(this, "lOrdenadoporplanana", false);
            PORTALCLI._RevisarOpcionListado(this, "lAcumuladoanterior", false);
            PORTALCLI._RevisarOpcionListado(this, "lLineadeseparaciond", false);
            PORTALCLI._RevisarOpcionListado(this, "nNumerodeasientoFe", 1);
            PORTALCLI._RevisarOpcionListado(this, "lImprimirenvertical", false);
            PORTALCLI._RevisarOpcionListado(this, "lAgrupadoporejercic", false);
            PORTALCLI._RevisarOpcionListado(this, "lIncluirreferenciad", false);
        }
    }
}
