/*
 * Ticket invoicing process for the certified-invoicing add-on that marks
 * FACTUCERT._EjecutandoProceso while it runs and adds two checks that the options screen calls
 * before invoicing. _Validacion_Tickets_Borrador queries for draft tickets using the base's filter
 * fragments, and _ValidacionFecha requires an end date within the fiscal year; both report a
 * failure through _Error_Message.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Procesos;
using System;
using System.Data;


namespace gardenix.factucert.Negocio.Procesos
{
    public class FacturacionTicketsFactuCert : brinoria.listados.Procesos.FacturacionTickets
    {
        /// <summary>
        /// Read-only access to the base's ticket series, which the options screen uses to check the
        /// series configuration.
        /// </summary>
        public string _GetSerieDeFacutracionTickets
        {
            get
            {
                return _serieDeFacutracionTickets;
            }
        }

        public FacturacionTicketsFactuCert()
            : base()
        {

        }

        /// <summary>
        /// OnProcessStart calls OnExecuteStart and OnProcessEnd calls the base OnProcessEnd; each also
        /// sets the global running flag.
        /// </summary>
        protected override void OnProcessStart()
        {
            base.OnExecuteStart();
            FACTUCERT._EjecutandoProceso = true;
        }

        protected override void OnProcessEnd()
        {
            base.OnProcessEnd();
            FACTUCERT._EjecutandoProceso = false;
        }

        public override DataTable _DataTable()
        {
            return base._DataTable();
        }

        /// <summary>
        /// Busca tickets en estado borrador en la factura procesada
        /// </summary>
        /// <returns></returns>
        public bool _Validacion_Tickets_Borrador()
        {
            DataTable _dtResultado = new DataTable();

            // Runs before the query, whose conditions interpolate the base's _cAddClientes and
            // _cFiltro fragments.
            base.Consulta_Filtros();

            // Looks for ticket headers of the current company and year present in both the GESTION
            // and TPV tables, with tipo_doc 1, aparcado false, a trimmed numero ending in "TB" and
            // a line whose importeiva is not zero. True means drafts were found; a failed query or
            // no rows gives false.
            if (DB.SQLExec("Select gc.numero " +
                        $" From {DB.SQLDatabase("GESTION", "C_ALBVEN")} gc " +
                        $" Inner Join {DB.SQLDatabase("GESTION", "D_ALBVEN")} gd On gd.EMPRESA = gc.EMPRESA And gd.NUMERO = gc.NUMERO And gd.LETRA = gc.LETRA " +
                        $" Inner Join {DB.SQLDatabase("TPV", "C_ALBVEN")} tc " +
                        $" On gc.EMPRESA = tc.EMPRESA And gc.NUMERO = tc.NUMERO And gc.LETRA = tc.LETRA {_cAddClientes} And tc.EJERCICIO = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))} " +
                        $" WHERE gc.empresa = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}" +
                        $" and tc.tipo_doc = 1 and tc.aparcado = {DB.SQLString(false)} and RIGHT(LTRIM(RTRIM(gc.numero)), 2) = 'TB' and gd.importeiva!=0  {_cFiltroCaja} {_cFiltroFecha} {_cFiltroLetra} {_cFiltroArqueo} {_cFiltroCliente} {_cFiltroDeleg}", ref _dtResultado) && _dtResultado.Rows.Count > 0)
            {
                _Error_Message = "Hay tickets Borrador. No se puede facturar.";
                return true;
            }

            return false;
        }


        public bool _ValidacionFecha(System.Collections.Generic.Dictionary<string, object> toFiltrosVisuals = null, System.Collections.Generic.Dictionary<string, object> toOpcionesVisuals = null)
        {
            object _valorFiltro = null;
            DateTime? dtFechaHatsa = null;
            DateTime dtFechaFinEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            _ConvertVisualFiltersOptionsToObjects(toFiltrosVisuals, toOpcionesVisuals);

            // The key is the enum member name followed by Hasta, e.g. FechaHasta; when absent, the
            // single-date key FechaUnico is tried.
            _Filtros.TryGetValue($"{(brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha)}Hasta", out _valorFiltro);
            if (_valorFiltro == null)
            {
                _Filtros.TryGetValue($"{(brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha)}Unico", out _valorFiltro);   
            }
            
            if (_valorFiltro != null)
            {
                dtFechaHatsa = Convert.ToDateTime(_valorFiltro);
            }

            // Fails when neither filter is present or the date is later than wd_periodofin; a date
            // equal to the fiscal year end passes.
            if (_valorFiltro == null || dtFechaHatsa > dtFechaFinEjercicio)
            {
                _Error_Message = _valorFiltro == null ? "Ha de indicar un rango de fecha concreto." : $"La fecha 'Hasta' no puede ser superior a la fecha final del ejercicio ({dtFechaFinEjercicio.ToShortDateString()}).";
                return false;
            }

            return true;
        }
    }
}
