/*
 * Produces a per-tax-ID summary of invoiced amounts for clients, suppliers or both. _DataTable
 * first copies the screen options into private fields. It then runs the IVARepercutido and/or
 * IVASoportado listings and reshapes their rows into one common column set. Each row's amount is
 * spread into quarter, ISP and RECC columns, and rows tied to a retention entry are marked for
 * removal. _UnificarDatos merges the two tables, groups them by tax ID and client flag, drops
 * groups under the threshold, fills in addresses and optional cash amounts, and sorts the result.
 * _SetDefaultValues and _Valid keep the filter and option controls in step with the chosen
 * options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.listados.Clases;
using System.Linq;
using brinoria.formul.Forms;
using System.Threading;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listing built on the shared Listados base. The option fields below are refreshed only by
    /// _DataTable, _Valid and _SetDefaultValues, so _SetColumnMasks, _ReportColumns and
    /// _GetComunicadosByListado reflect the values from the most recent of those calls.
    /// </summary>
    public class Listado347 : brinoria.listados.Clases.Listados
    {

        //campos de opcion
        private int _nOrigen;
        /// <summary>
        /// Client/supplier selector: 0 loads only repercutido (client) data, 1 only soportado
        /// (supplier) data, 2 both, as the cases in _UnificarDatos show.
        /// </summary>
        private int _nTipo;
        /// <summary>
        /// Also chooses the key of the LINQ OrderBy and of the final sort in _UnificarDatos.
        /// </summary>
        private int _nOrden; //0:cif 1:codigo
        /// <summary>
        /// When true, rows whose asiento appears in a retention lookup get borrar = true in the
        /// Agrupar methods, and _UnificarDatos deletes them.
        /// </summary>
        private bool _lSinRetenciones;
        /// <summary>
        /// When true and _nTipo is not 1, _UnificarDatos fills the metalico column from cash
        /// collections and can append extra rows for unmatched ones.
        /// </summary>
        private bool _lCalcularMetalico;
        /// <summary>
        /// Threshold on a group's summed importeTotal. A group is kept only if the sum is strictly
        /// above it or strictly below its negative. With 3005.06, a sum of 3005.06 is dropped,
        /// while 3005.07 and -4000 are kept.
        /// </summary>
        private decimal _nAcumulado;
        /// <summary>
        /// Origin last seen by RefrescarAcumulado. It starts at -1, so the first call always resets
        /// the spinner, because no real origin equals -1.
        /// </summary>
        private int _nOrigenOld = -1;

        //Datos de entrada
        private DataTable _dtRepercutido = new DataTable();
        /// <summary>
        /// Both source tables are replaced with fresh instances at the start of every _DataTable
        /// run. The reshape methods then replace them again with their projected tables.
        /// </summary>
        private DataTable _dtSoportado = new DataTable();

        //Lo calculamos una sola vez
        private frmProgreso _oFrmProgreso;
        /// <summary>
        /// Created lazily by the _ListadoComunicadoPlantilla getter and reused afterwards.
        /// </summary>
        private IListadoComunicadoPlantilla _oListadoComunicadoPlantilla;
        
        /// <summary>
        /// Read once when the instance is built, from the global variable wc_any. The Agrupar
        /// methods compare it as a string with the ejercicio and ejercicio_liq columns.
        /// </summary>
        private string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString();
        
        public Listado347()
        {
            // Screen identifier used by the base class.
            _Pantalla = "CARTA500";
        }

        /// <summary>
        /// Order matters here. The base sets its defaults first, then the client/supplier filters
        /// are enabled to match the current option, then the spinner is reset for the current
        /// origin, and finally the retentions checkbox is forced on.
        /// </summary>
        public override void _SetDefaultValues
        (Dictionary<string, Object> toControlsFiltros = null, Dictionary<string, Object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Reads nClientesProveedor from _Opciones and enables the client and supplier range
            // filters to match.
            DesactivarFiltrosClienteProveedor(toControlsFiltros);

            // Resets the spinner only if the origin differs from the last one handled.
            RefrescarAcumulado(toControlsOpciones);

            // Checked only when the option controls include this checkbox, so screens without it
            // are left alone.
            if (toControlsOpciones.ContainsKey("chSinretenciones"))
            {
                ((ewcheckbox)toControlsOpciones["chSinretenciones"]).Checked = true;
            }
        }

        public override string _ReportFile { get { return "list_347.report"; } }

        /// <summary>
        /// Runs on every validation, so switching the client/supplier option or the origin updates
        /// the enabled filters and the spinner right away. Validation itself never fails here.
        /// </summary>
        public override bool _Valid()
        {
            DesactivarFiltrosClienteProveedor(this.diccionarioControlesFiltros);

            RefrescarAcumulado(this.diccionarioControlesOpciones);
            return true;
        }

        protected override List<IListadoComunicado> _GetComunicadosByListado()
        {
            // The single communication object is built with the _nTipo current at call time.
            return new List<IListadoComunicado>() { new brinoria.listados.Clases.Comunicado347(_nTipo) };
        }

        public override IListadoComunicadoPlantilla _ListadoComunicadoPlantilla
        {
            get
            {
                // Only the first access creates the template object. Later calls return that same
                // instance.
                if (_oListadoComunicadoPlantilla == null)
                {
                    _oListadoComunicadoPlantilla = new ListadoComunicadoPlantilla347();
                }
                return _oListadoComunicadoPlantilla;
            }
        }

        /// <summary>
        /// Main data entry point. Options are read first because every loader and _UnificarDatos
        /// depends on the fields. Clients load when _nTipo is 0 or 2, suppliers when it is 1 or 2.
        /// Then both are merged into the final table.
        /// </summary>
        public override DataTable _DataTable()
        {
            _dtRepercutido = new DataTable();
            _dtSoportado = new DataTable();

            // Absent options fall back to 0 here. The boolean and decimal readers are called
            // without explicit defaults.
            _nOrigen = _Opcion_Entero("nNacionalComunitar", 0);
            _nTipo = _Opcion_Entero("nClientesProveedor", 0);
            _nOrden = _Opcion_Entero("nNIFCodigocombo", 0);
            _lSinRetenciones = _Opcion_Logico("lSinretenciones");
            _lCalcularMetalico = _Opcion_Logico("lCalcularimportemet");
            _nAcumulado = _Opcion_Decimal("nSpinner");

            // Runs for _nTipo 0 and 2. It fills _dtRepercutido through IVARepercutido and reshapes
            // it.
            if (_nTipo != 1) _ObtenerDatosClientes();

            // Only in clients-only mode with a non-zero origin. Rows whose codigo
            // CONTABILIDAD._EsProveedor reports as a supplier account are dropped from the client
            // data.
            if (_dtRepercutido.Rows.Count > 0 && _nTipo == 0 && _nOrigen != 0)
            {
                // The codes are materialised into a list first, so the rows are removed after the
                // LINQ query over the same table has finished enumerating it.
                var loDatosClientesProveedor = 
                    _dtRepercutido.AsEnumerable()
                    .Where(loLinea => CONTABILIDAD._EsProveedor(loLinea.Field<string>("codigo")))
                    .Select(loLinea => loLinea.Field<string>("codigo"))
                    .ToList();

                if (loDatosClientesProveedor.Any())
                {
                    // A code can appear several times in the list. After its first pass removes
                    // its rows, later passes find nothing, so duplicates do no harm.
                    foreach (var lcDatoEliminado in loDatosClientesProveedor)
                    {
                        foreach (var tlRow in _dtRepercutido.Select("codigo = '" + lcDatoEliminado + "'"))
                        {
                            _dtRepercutido.Rows.Remove(tlRow);
                        }
                    }
                }
            }

            // Runs for _nTipo 1 and 2. It fills and reshapes _dtSoportado.
            if (_nTipo != 0) _ObtenerDatosProveedores();
            return _UnificarDatos();
        }

        /// <summary>
        /// The getter returns a new two-entry dictionary on each call. The setter forwards to the
        /// base, but this getter never reads back what was assigned.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Cuenta", "Ver cuenta"},
                    {"Extracto", "Ver extracto contable"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Handles the two row buttons. A null row is ignored, and both actions key on the row's
        /// codigo.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            var lcCuenta = Convert.ToString(trRow["codigo"]);

            switch (tcKeyNavigate)
            {
                case "Cuenta":
                    // Opening an account needs a non-blank code. Blank codes do nothing.
                    if (!string.IsNullOrWhiteSpace(lcCuenta))
                    {
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Cuentas, new List<string> { lcCuenta });
                    }
                    break;
                // Opens the ESTRAC listing for this row's account. The date range is derived from
                // whichever date filter the current run used.
                case "Extracto":
                    var loButtonListados = new brinoria.botones.Clases.btListados();
                    loButtonListados._NombreListado = "ESTRAC";

                    var loCuentaRango = new ConfiguradorFiltroVisual();
                    // _Unico pins the account filter to the single code of the clicked row.
                    loCuentaRango._Unico = trRow["codigo"].ToString();
                    loButtonListados._DefaultValues.Add("txtCuentaDesdeHasta", loCuentaRango);

                    var loFechaRango = new ConfiguradorFiltroVisual();

                    // The date filters are checked in priority order: single date, date list,
                    // exercise list, then the open desde/hasta pair.
                    if (_Filtros.ContainsKey("FechaUnico"))
                    {
                        // A single date becomes a one-day range, with the same value as both start
                        // and end.
                        loFechaRango._Desde = Convert.ToString(_Filtros["FechaUnico"]);
                        loFechaRango._Hasta = Convert.ToString(_Filtros["FechaUnico"]);
                        loButtonListados._DefaultValues.Add("txtFechaDesdeHasta", loFechaRango);
                    }
                    else if (_Filtros.ContainsKey("FechaLista"))
                    {
                        // Starting from the extreme values makes the first parsed date become both
                        // min and max. An empty list leaves min at DateTime.MaxValue and max at
                        // DateTime.MinValue, and those get formatted as the range.
                        var ldFechaMin = DateTime.MaxValue;
                        var ldFechaMax = DateTime.MinValue;
                        foreach (var lcFecha in (List<string>)_Filtros["FechaLista"])
                        {
                            // DateTime.Parse reads each entry with the current culture. An entry
                            // it cannot read raises FormatException here.
                            var ldFecha = DateTime.Parse(lcFecha);
                            if (ldFecha < ldFechaMin)
                            {
                                ldFechaMin = ldFecha;
                            }
                            if (ldFecha > ldFechaMax)
                            {
                                ldFechaMax = ldFecha;
                            }
                        }
                        loFechaRango._Desde = ldFechaMin.ToString(EW_GLOBAL._CustomFormatDate);
                        loFechaRango._Hasta = ldFechaMax.ToString(EW_GLOBAL._CustomFormatDate);
                        loButtonListados._DefaultValues.Add("txtFechaDesdeHasta", loFechaRango);
                    }
                    else if(_Filtros.ContainsKey("EjercicioLista"))
                    {
                        // Day and month come from the global period start and end. Only the year
                        // is replaced by a listed exercise. Exercises X < Y give a range from the
                        // period-start day/month in X to the period-end day/month in Y.
                        var dFechaInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                        var dFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                        int count = ((List<string>)_Filtros["EjercicioLista"]).Count();
                        // Sorts the exercise strings by string order, so entry 0 is the lowest and
                        // entry count-1 the highest for equal-length numeric years.
                        List<string> cEjerciciosLista = (from x in (List<string>)_Filtros["EjercicioLista"] orderby x select x).ToList();

                        // Builds dd/MM/yyyy by zero-padding day and month, so day 5 of month 3
                        // becomes 05/03 followed by the exercise.
                        var cFechaInicio = dFechaInicio.Day.ToString().PadLeft(2, '0') + "/"+ dFechaInicio.Month.ToString().PadLeft(2, '0') +"/"+ cEjerciciosLista[0];
                        try
                        {
                            // If the composed text is not a valid date, for example 29/02 in a
                            // non-leap exercise or a non-numeric exercise, the start becomes
                            // DateTime.MinValue instead of throwing.
                            dFechaInicio = DateTime.ParseExact(cFechaInicio, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException){ 
                            dFechaInicio = DateTime.MinValue;
                        }
                        // With one exercise, start and end share the same year. With more, the end
                        // year comes from the last sorted entry.
                        if (((List<string>)_Filtros["EjercicioLista"]).Count() == 1)
                        {
                            var cFechaFin = dFechaFin.Day.ToString().PadLeft(2, '0') + "/"+ dFechaFin.Month.ToString().PadLeft(2, '0') + "/"+ cEjerciciosLista[0];
                            try
                            {
                                dFechaFin = DateTime.ParseExact(cFechaFin, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            }
                            catch (FormatException){ 
                                // An end date that cannot be parsed falls back to
                                // DateTime.MinValue, just as the start does.
                                dFechaFin = DateTime.MinValue;
                            }
                        }
                        else
                        {
                            // count was taken before sorting but equals the sorted list's length,
                            // so count - 1 indexes its last element.
                            var cFechaFin = dFechaFin.Day.ToString().PadLeft(2, '0') + "/" + dFechaFin.Month.ToString().PadLeft(2, '0') + "/"+ cEjerciciosLista[count - 1];
                            try
                            {
                                dFechaFin = DateTime.ParseExact(cFechaFin, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            }
                            catch (FormatException){
                                dFechaFin = DateTime.MinValue;
                            }
                        }
                        // Both bounds are formatted with the application's custom date format
                        // before being passed to the extract listing.
                        loFechaRango._Desde = dFechaInicio.ToString(EW_GLOBAL._CustomFormatDate);
                        loFechaRango._Hasta = dFechaFin.ToString(EW_GLOBAL._CustomFormatDate);
                        loButtonListados._DefaultValues.Add("txtFechaDesdeHasta", loFechaRango);
                    }
                    else
                    {
                        // Either bound may be missing. The range is added anyway, with only the
                        // bounds that exist.
                        if (_Filtros.ContainsKey("FechaDesde"))
                        {
                            loFechaRango._Desde = _Filtros["FechaDesde"].ToString();
                        }
                        if (_Filtros.ContainsKey("FechaHasta"))
                        {
                            loFechaRango._Hasta = _Filtros["FechaHasta"].ToString();
                        }
                        loButtonListados._DefaultValues.Add("txtFechaDesdeHasta", loFechaRango);
                    }

                    var loComboApertura = new ewcombobox();
                    loComboApertura.Items.Add("Apertura");
                    loComboApertura.Items.Add("Cierre");
                    loComboApertura.Items.Add("Todos");
                    loComboApertura.Items.Add("Ninguno");
                    loComboApertura.SelectedIndex = 2;
                    loButtonListados._DefaultValues.Add("cmbAperturaCierreTod", loComboApertura);

                    // The extract opens with both of these checkboxes cleared.
                    loButtonListados._DefaultValues.Add("chAcumulado", false);
                    loButtonListados._DefaultValues.Add("chNopresentarcuentas", false);

                    // Direct navigation is set before the click, which opens the extract listing
                    // with these defaults.
                    loButtonListados._NavegacionDirecta = true;
                    loButtonListados.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Merges the loaded data and builds the result. Steps: pick a source by _nTipo, delete
        /// rows marked borrar, resolve blank tax IDs, group by tax ID and client flag, drop groups
        /// under the threshold, fill party data, add cash amounts, then sort.
        /// </summary>
        private DataTable _UnificarDatos()
        {
            var loBalance = new DataTable();
            var ldCif = new DataTable();
            var ldDatosClientes = new Dictionary<string, dynamic>();
            switch (_nTipo)
            {
                // Any _nTipo outside 0 to 2 leaves loBalance as an empty table with no columns.
                case 0: //repercutidos
                    loBalance = _dtRepercutido.Copy();
                    break;
                case 1: //soportados
                    loBalance = _dtSoportado.Copy();
                    break;
                case 2: //repercutidos y soportados
                    if (_dtSoportado != null && _dtSoportado.Rows.Count > 0)
                    {
                        // The union is passed _dtRepercutido by ref, so the field itself ends up
                        // holding both clients and suppliers before being copied.
                        DBfunctions.SQLUnionDatatable(ref _dtRepercutido, _dtSoportado);
                    }
                    loBalance = _dtRepercutido.Copy();
                    break;
            }

            if (loBalance.Rows.Count > 0)
            {
                // AcceptChanges runs first so that Delete only marks rows as deleted. The
                // backwards loop keeps indexes valid if a row is removed outright.
                // DefaultView.ToTable then leaves deleted rows out.
                loBalance.AcceptChanges();
                for (int i = loBalance.Rows.Count - 1; i > -1; i--)
                {
                    if (loBalance.Rows[i]["borrar"] != DBNull.Value && Convert.ToBoolean(loBalance.Rows[i]["borrar"]))
                    {
                        loBalance.Rows[i].Delete();
                    }
                }

                // borrar is dropped here, and the grouped projection below re-creates it as false,
                // so the output always has the column.
                loBalance.Columns.Remove("borrar");
                // Within each tax ID and account, recc = true rows sort first.
                loBalance.DefaultView.Sort = " cif ASC, codigo ASC, recc DESC ";
                loBalance = loBalance.DefaultView.ToTable();
            }
            // Maps each account code to the first non-blank tax ID among its rows. A row with a
            // blank cif then borrows one, so an account with rows "" and "X" groups entirely under
            // "X".
            var ldCifPorCodigo =
                loBalance.AsEnumerable()
                    .Where(x => !string.IsNullOrWhiteSpace(x.Field<string>("cif")))
                    .GroupBy(x => x.Field<string>("codigo"))
                    .ToDictionary(
                        g => g.Key,
                        g => g.First().Field<string>("cif"));

            // Grouping key is (tax ID, escliente). A party that is both client and supplier yields
            // two rows. Field<bool>("escliente") works because both reshape methods always set
            // that column.
            var loTotales_Cif_Cuenta =
                loBalance
                    .AsEnumerable()
                    .Select(a => new
                    {
                        a,
                        lcCif = (string.IsNullOrWhiteSpace(a.Field<string>("cif")) && ldCifPorCodigo.ContainsKey(a.Field<string>("codigo"))
                                ? ldCifPorCodigo[a.Field<string>("codigo")]
                                : a.Field<string>("cif"))
                    })
                    .GroupBy(x => new { x.lcCif, escliente = x.a.Field<bool>("escliente") }, x => x.a)
                    .Where(g =>
                        (g.Sum(x => x.Field<decimal?>("importeTotal")) > _nAcumulado) ||
                        (g.Sum(x => x.Field<decimal?>("importeTotal")) < -_nAcumulado))
                    .Select(g => new
                    {
                        borrar = false,
                        codigo = g.Max(x => x.Field<string>("codigo")),
                        nombre = g.Max(x => x.Field<string>("nombre")),
                        cif = g.Key.lcCif,
                        escliente = g.Key.escliente,
                        direccion = string.Empty,
                        poblacion = string.Empty,
                        postal = string.Empty,
                        T1 = g.Sum(x => x.Field<decimal?>("T1")),
                        T2 = g.Sum(x => x.Field<decimal?>("T2")),
                        T3 = g.Sum(x => x.Field<decimal?>("T3")),
                        T4 = g.Sum(x => x.Field<decimal?>("T4")),
                        T1ISP = g.Sum(x => x.Field<decimal?>("T1ISP")),
                        T2ISP = g.Sum(x => x.Field<decimal?>("T2ISP")),
                        T3ISP = g.Sum(x => x.Field<decimal?>("T3ISP")),
                        T4ISP = g.Sum(x => x.Field<decimal?>("T4ISP")),
                        importeDEV = g.Sum(x => x.Field<decimal?>("importeDEV")),
                        importeISP = g.Sum(x => x.Field<decimal?>("importeISP")),
                        importeTotal = g.Sum(x => x.Field<decimal?>("importeTotal")),
                        importeRECC = g.Sum(x => x.Field<decimal?>("importeRECC")),
                        metalico = 0.0m,
                        ejercicio = g.Max(x => x.Field<string>("ejercicio")),
                        recc = g.Max(x => x.Field<bool>("recc"))
                    })
                    .OrderBy(c => _nOrden == 0 ? c.cif : c.codigo)
                    .__CopyToDataTable();


            //obtenemos dirección, población, poblacion y postal de clientes y proveedores.
            foreach (DataRow item in loTotales_Cif_Cuenta.Rows)
            {

                // Clients are read from CLIENTES by code. A client whose contado field is true is
                // replaced by its CONTADO record, looked up by tax ID. Suppliers are read from
                // PROVEED.
                if (Convert.ToBoolean(item["escliente"]))
                {
                    ldDatosClientes = DB.SQLREGValor("CLIENTES", "CODIGO", item.Field<string>("codigo"), "GESTION");
                    if (Convert.ToBoolean(ldDatosClientes["contado"]))
                    {
                        ldDatosClientes = DB.SQLREGValor("CONTADO", "CIF", item.Field<string>("cif"), "GESTION");
                    }
                }
                else
                {
                    ldDatosClientes = DB.SQLREGValor("PROVEED", "CODIGO", item.Field<string>("codigo"), "GESTION");
                }

                // nombre is overwritten with the master record's name, replacing the Max value
                // taken from the grouped rows.
                item["nombre"] = Convert.ToString(ldDatosClientes["nombre"]);
                item["direccion"] = Convert.ToString(ldDatosClientes["direccion"]);
                item["poblacion"] = Convert.ToString(ldDatosClientes["poblacion"]);
                item["postal"] = Convert.ToString(ldDatosClientes["codpost"]);
            }
            

            // Cash collections are fetched only for client modes. The added utilizado column
            // starts as DBNull and is set to true when a result row consumes that collection.
            if (_lCalcularMetalico && _nTipo != 1)
            {
                ldCif = new DataTable();
                ldCif = CONTABILIDAD._CobrosEnMetalico("TODO", _Filtros);
                ldCif.Columns.Add("utilizado", typeof(bool));
            }

            foreach (DataRow item in loTotales_Cif_Cuenta.Rows)
            {
                if (_lCalcularMetalico && _nTipo != 1)
                {
                    // Matching needs the cash table to have rows and a recc column. Rows are
                    // matched on trimmed exercise and tax ID, and only the first match is used.
                    if (ldCif.Rows.Count > 0 && ldCif.Columns.Contains("recc"))
                    {
                        var lldDatos = 
                            ldCif.Select("ejercicio = '" + item["ejercicio"].ToString().TrimEnd() + "' and cif = '" + item["cif"].ToString().TrimEnd() + "' ");
                        if(lldDatos.Length > 0){
                            // Dots in the importe text are turned into commas before
                            // Convert.ToDecimal parses it with the current culture.
                            item["metalico"] = Convert.ToDecimal(lldDatos[0]["importe"].ToString().Replace(".", ","));
                            lldDatos[0]["utilizado"] = true;
                        }
                    }
                }
            }

            // No _nTipo test is needed here, because ldCif only gains rows in the block above,
            // which already excludes _nTipo 1.
            if (_lCalcularMetalico && ldCif.Rows.Count > 0)
            {
                
                var lldClientes = new DataTable();
                // where 1=1 lets the client filter and the comunitari clause each be appended
                // starting with "and".
                var lcComplemento = " Select codigo, nombre, direccion, poblacion, codpost, cif from " + DB.SQLDatabase("GESTION", "CLIENTES") + " where 1=1 " +
                _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "", "codigo");
                // The origin picks comunitari '1', '2' or '3'. Any other origin adds no condition.
                switch (_nOrigen)
                {
                    case 0:
                        lcComplemento += " and comunitari = " + DB.SQLString("1");
                        break;
                    case 1:
                        lcComplemento += " and comunitari = " + DB.SQLString("2");
                        break;
                    case 2:
                        lcComplemento += " and comunitari = " + DB.SQLString("3");
                        break;
                }
                DB.SQLExec(lcComplemento, ref lldClientes);

                // Inner join on trimmed tax ID. A collection whose tax ID has no client is
                // dropped, and one matching several clients appears once for each match.
                ldCif = (from a in ldCif.AsEnumerable()
                         join b in lldClientes.AsEnumerable()
                            on a.Field<string>("cif").TrimEnd() equals b.Field<string>("cif").TrimEnd()
                         select new
                         {
                             // The account code for appended rows comes from the collection's
                             // cuenta column, while name and address come from the joined client.
                             codigo = a.Field<string>("cuenta"),
                             cif = a.Field<string>("cif"),
                             ejercicio = a.Field<string>("ejercicio"),
                             utilizado = a.Field<bool?>("utilizado"),
                             metalico = a.Field<decimal>("importe"),
                             recc = a.Field<bool>("recc"),
                             nombre = b.Field<string>("nombre"),
                             direccion = b.Field<string>("direccion"),
                             poblacion = b.Field<string>("poblacion"),
                             postal = b.Field<string>("codpost")
                         }).__CopyToDataTable();
                foreach (DataRow item in ldCif.Rows)
                {
                    // Only collections that matched no result row, so utilizado is still DBNull,
                    // become new rows. Their quarter and total columns stay DBNull.
                    if (DBNull.Value.Equals(item["utilizado"]))
                    {
                        DataRow ldNuevaFila = loTotales_Cif_Cuenta.NewRow();
                        ldNuevaFila["codigo"] = item["codigo"];
                        ldNuevaFila["cif"] = item["cif"];
                        ldNuevaFila["ejercicio"] = item["ejercicio"];
                        ldNuevaFila["nombre"] = item["nombre"];
                        ldNuevaFila["direccion"] = item["direccion"];
                        ldNuevaFila["poblacion"] = item["poblacion"];
                        ldNuevaFila["postal"] = item["postal"];
                        // metalico is taken from the first joined row with the same exercise and
                        // tax ID, and only when the row is not RECC. Otherwise it stays DBNull.
                        if(ldCif.Select("ejercicio = '" + item["ejercicio"].ToString().TrimEnd() + "' and cif = '" + item["cif"].ToString().TrimEnd() + "' ").Length > 0){
                            if(!Convert.ToBoolean(item["recc"]))
                                ldNuevaFila["metalico"] = Convert.ToDecimal(ldCif.Select("ejercicio = '" + item["ejercicio"].ToString().TrimEnd() + "' and cif = '" + item["cif"].ToString().TrimEnd() + "' ")[0]["metalico"].ToString().Replace(".", ","));
                        }
                        loTotales_Cif_Cuenta.Rows.Add(ldNuevaFila);
                    }
                }
            }
            
            //ordena la columna
            if (loTotales_Cif_Cuenta.Rows.Count > 0)
            {
                // Final sort by tax ID or code as chosen, with recc rows first among equals. It
                // also places the appended cash rows in order.
                if (_nOrden == 0)
                {
                    loTotales_Cif_Cuenta.DefaultView.Sort = " cif ASC, codigo ASC, recc DESC ";
                }
                else
                {
                    loTotales_Cif_Cuenta.DefaultView.Sort = " codigo ASC, cif ASC, recc DESC ";
                }
                loTotales_Cif_Cuenta = loTotales_Cif_Cuenta.DefaultView.ToTable();
            }
            return loTotales_Cif_Cuenta;
        }

        /// <summary>
        /// Fetches client VAT data. Filters are copied as-is, fixed options are added, the origin
        /// becomes an operation-type filter, and the listing is validated before its 347/349 flags
        /// are set and its data read.
        /// </summary>
        private void _ObtenerDatosClientes()
        {
            IVARepercutido oIvaRepercutidoCls = new IVARepercutido();

            //para no re-procesar los filtros de nuevo, cargo los valores
            foreach (KeyValuePair<string, Object> loFiltro in _Filtros)
            {
                oIvaRepercutidoCls._Filtros.Add(loFiltro.Key, loFiltro.Value);
            }

            // Fixed option values passed to the repercutido listing. They are not taken from this
            // screen.
            oIvaRepercutidoCls._Opciones.Add("nEstandarOficialco", 1);
            oIvaRepercutidoCls._Opciones.Add("nPeriodosFechascom", 1);
            oIvaRepercutidoCls._Opciones.Add("nLiquidadasNoliqui", 2);
            oIvaRepercutidoCls._Opciones.Add("nLiquidadosNoliqui", 2);
            oIvaRepercutidoCls._Opciones.Add("nExpedicionOperaci", 0);
            oIvaRepercutidoCls._Opciones.Add("lIncluirregistrosde", true);
            oIvaRepercutidoCls._Opciones.Add("lIncluirregistrosde1", true);
            oIvaRepercutidoCls._Opciones.Add("lIncluirIVAfacturas", true);
            oIvaRepercutidoCls._Opciones.Add("nIVAIGICIPSITodosc", 3);
            oIvaRepercutidoCls._Opciones.Add("nTodosDeducibleNod", 0);

            // Origins 0, 1 and 2 become filter values 1, 2 and 3. Any other origin adds no
            // operation-type filter.
            switch (_nOrigen)
            {
                case 0:
                    oIvaRepercutidoCls._Filtros.Add("TipoOperacionIVAUnico", 1);
                    break;
                case 1:
                    oIvaRepercutidoCls._Filtros.Add("TipoOperacionIVAUnico", 2);
                    break;
                case 2:
                    oIvaRepercutidoCls._Filtros.Add("TipoOperacionIVAUnico", 3);
                    break;
            }
            

            oIvaRepercutidoCls._Valid();
            // Assigned after _Valid and before _DataTable. The 347 flag is on for origins 0 and 2,
            // the 349 flag for origin 1.
            oIvaRepercutidoCls._Listado347 = (_nOrigen == 0 || _nOrigen == 2);
            oIvaRepercutidoCls._Listado349 = _nOrigen == 1;
            _dtRepercutido = oIvaRepercutidoCls._DataTable();
            _TratarDatosClientes();
        }

        /// <summary>
        /// Reshapes repercutido rows into the common schema, with zeroed quarter columns, escliente
        /// true, empty tipo and comunitari false. The supplier reshape declares the same columns in
        /// the same order, and the merge in _UnificarDatos combines the two tables.
        /// </summary>
        private void _TratarDatosClientes()
        {
            var ldretencion = new DataTable();
            _dtRepercutido = 
                _dtRepercutido
                .AsEnumerable()
                .Select(a => new
                    {
                        borrar = false,
                        codigo = a.Field<string>("cuenta"),
                        nombre = a.Field<string>("nombre"),
                        cif = a.Field<string>("cif"),
                        direccion = string.Empty,
                        poblacion = string.Empty,
                        postal = string.Empty,
                        T1 = 0.0m,
                        T2 = 0.0m,
                        T3 = 0.0m,
                        T4 = 0.0m,
                        T1ISP = 0.0m,
                        T2ISP = 0.0m,
                        T3ISP = 0.0m,
                        T4ISP = 0.0m,
                        importeISP = 0.0m,
                        importeDEV = 0.0m,
                        importeTotal = a.Field<decimal?>("imptotal") ?? 0m,
                        importeRECC = 0.0m,
                        ejercicio = a.Field<string>("ejercicio"),
                        ejercicio_liq = a.Field<string>("ejercicio_liq"),
                        recc = a.Field<bool>("recc"),
                        fechaasi = a.Field<DateTime?>("fechaasi"),
                        fechafact = a.Field<DateTime?>("fechafact"),
                        fechaoper = a.Field<DateTime?>("fechaoper"),
                        asi = a.Field<string>("asi"),
                        tipo = string.Empty,
                        comunitari = false,
                        escliente = true,
                        imprecc = a.Field<decimal?>("imprecc") ?? 0m
                    })
                .__CopyToDataTable();


            // In the combined mode, client data keeps only accounts that FUNCTIONS._Es_Cliente
            // accepts. Rows with a null codigo are kept. Deletion runs backwards, and
            // AcceptChanges then removes the deleted rows for good.
            if( _nTipo == 2 ){
                for (int i = _dtRepercutido.Rows.Count - 1; i > -1; i--)
                {
                    if(_dtRepercutido.Rows[i]["codigo"] != DBNull.Value && !FUNCTIONS._Es_Cliente(_dtRepercutido.Rows[i]["codigo"].ToString()))
                    {
                        _dtRepercutido.Rows[i].Delete();
                    }
                }
                _dtRepercutido.AcceptChanges();
            }

            // The retention lookup is loaded only when the option is on. Otherwise Agrupar
            // receives an empty table and never queries it.
            if (_lSinRetenciones)
            {
                DB.SQLExec(" select a.empresa, a.numfra, b.asi from " + DB.SQLDatabase("retsopor")
                    + " a  inner join " + DB.SQLDatabase("asientos")
                    + " b on a.empresa = b.empresa and a.numfra = b.factura ", ref ldretencion);
            }

            // Sets borrar and spreads amounts into quarter and RECC columns in place.
            Agrupar_dtRepercutido(ldretencion);
        }

        /// <summary>
        /// Supplier counterpart of _ObtenerDatosClientes. It differs in the nExpedicionOperaci
        /// value and in not adding lIncluirIVAfacturas.
        /// </summary>
        private void _ObtenerDatosProveedores()
        {
            IVASoportado oIVASoportadoCls = new IVASoportado();

            //para no re-procesar los filtros de nuevo, cargo los valores
            foreach (KeyValuePair<string, Object> loFiltro in _Filtros)
            {
                oIVASoportadoCls._Filtros.Add(loFiltro.Key, loFiltro.Value);
            }

            oIVASoportadoCls._Opciones.Add("nEstandarOficialco", 1);
            oIVASoportadoCls._Opciones.Add("nPeriodosFechascom", 1);
            oIVASoportadoCls._Opciones.Add("nLiquidadasNoliqui", 2);
            oIVASoportadoCls._Opciones.Add("nLiquidadosNoliqui", 2);
            oIVASoportadoCls._Opciones.Add("nExpedicionOperaci", 1);
            oIVASoportadoCls._Opciones.Add("lIncluirregistrosde", true);
            oIVASoportadoCls._Opciones.Add("lIncluirregistrosde1", true);
            oIVASoportadoCls._Opciones.Add("nIVAIGICIPSITodosc", 3);
            oIVASoportadoCls._Opciones.Add("nTodosDeducibleNod", 0);

            switch (_nOrigen)
            {
                case 0:
                    oIVASoportadoCls._Filtros.Add("TipoOperacionIVAUnico", 1);
                    break;
                case 1:
                    oIVASoportadoCls._Filtros.Add("TipoOperacionIVAUnico", 2);
                    break;
                case 2:
                    oIVASoportadoCls._Filtros.Add("TipoOperacionIVAUnico", 3);
                    break;
            }

            // As with clients, _Valid runs before the 347/349 flags are set and the data is read.
            oIVASoportadoCls._Valid();
            oIVASoportadoCls._Listado347 = (_nOrigen == 0 || _nOrigen == 2);
            oIVASoportadoCls._Listado349 = _nOrigen == 1;
            _dtSoportado = oIVASoportadoCls._DataTable();
            _TratarDatosProveedores();
        }

        /// <summary>
        /// Reshapes soportado rows. Unlike the client reshape, tipo and comunitari are copied from
        /// the source, because Agrupar_dtSoportado uses them to split out ISP amounts.
        /// </summary>
        private void _TratarDatosProveedores()
        {
            var ldretencion = new DataTable();
            _dtSoportado = 
                _dtSoportado
                .AsEnumerable()
                .Select(a => new
                {
                    borrar = false,
                    codigo = a.Field<string>("cuenta"),
                    nombre = a.Field<string>("nombre"),
                    cif = a.Field<string>("cif"),
                    direccion = string.Empty,
                    poblacion = string.Empty,
                    postal = string.Empty,
                    T1 = 0.0m,
                    T2 = 0.0m,
                    T3 = 0.0m,
                    T4 = 0.0m,
                    T1ISP = 0.0m,
                    T2ISP = 0.0m,
                    T3ISP = 0.0m,
                    T4ISP = 0.0m,
                    importeISP = 0.0m,
                    importeDEV = 0.0m,
                    importeTotal = a.Field<decimal?>("imptotal") ?? 0m,
                    importeRECC = 0.0m,
                    ejercicio = a.Field<string>("ejercicio"),
                    ejercicio_liq = a.Field<string>("ejercicio_liq"),
                    recc = a.Field<bool>("recc"),
                    fechaasi = a.Field<DateTime?>("fechaasi"),
                    fechafact = a.Field<DateTime?>("fechafact"),
                    fechaoper = a.Field<DateTime?>("fechaoper"),
                    asi = a.Field<string>("asi"),
                    tipo = a.Field<string>("tipo"),
                    comunitari = a.Field<bool>("comunitari"),
                    escliente = false,
                    imprecc = a.Field<decimal?>("imprecc") ?? 0m
                })
                .__CopyToDataTable();
            
            // The supplier retention lookup also requires the retention account to equal the
            // asiento's supplier.
            if (_lSinRetenciones)
            {
                DB.SQLExec(" select a.empresa, a.numfra, b.asi from " + DB.SQLDatabase("retreper")
                    + " a  inner join " + DB.SQLDatabase("asientos")
                    + " b on a.empresa = b.empresa and a.numfra = b.factura and a.cuenta = b.PROVEEDOR ", ref ldretencion);
            }

            Agrupar_dtSoportado(ldretencion);
        }

        /// <summary>
        /// Per row: mark borrar from retentions, then fill columns. Rows that are not RECC and have
        /// imprecc 0 go into a quarter by fechaasi month. Everything else takes the RECC branches
        /// below.
        /// </summary>
        private void Agrupar_dtSoportado(DataTable ldretencion)
        {
            int lnMonth = 0;

            foreach (DataRow item in _dtSoportado.Rows)
            {
                // Rows with a blank asi are left unmarked. Otherwise borrar becomes true if any
                // retention row has the same asi, and false if none does.
                if (_lSinRetenciones && !string.IsNullOrWhiteSpace(Convert.ToString(item["asi"])))
                {
                    DataRow[] rows;
                    rows = ldretencion.Select("asi = '" + Convert.ToString(item["asi"]) + "'");
                    item["borrar"] = (rows != null && rows.Length > 0);
                }
                if (!Convert.ToBoolean(item["recc"]) && Convert.ToDecimal(item["imprecc"]) == 0)
                {
                    // A row with no fechaasi keeps every quarter column at zero and is still
                    // counted in importeTotal.
                    if (item["fechaasi"] != DBNull.Value)
                    {

                        lnMonth = Convert.ToDateTime(item["fechaasi"]).Month;
                        switch (lnMonth)
                        {
                            case 1:
                            case 2:
                            case 3:

                                // Intra-community rows whose tipo is not "2" go to the ISP quarter
                                // column and importeISP. All others go to the plain quarter column
                                // and importeDEV. For example, month 5 with importeTotal 1200 and
                                // comunitari false gives T2 = 1200 and importeDEV = 1200.
                                if (Convert.ToBoolean(item["comunitari"]) && Convert.ToString(item["tipo"]) != "2")
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = 0.0m;
                                    item["T3"] = 0.0m;
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = item["importeTotal"];
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = 0.0m;
                                    item["importeISP"] = item["importeTotal"];
                                }
                                else
                                {
                                    item["T1"] = item["importeTotal"];
                                    item["T2"] = 0.0m;
                                    item["T3"] = 0.0m;
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = 0.0m;
                                    item["importeDEV"] = item["importeTotal"];
                                }

                                break;
                            case 4:
                            case 5:
                            case 6:

                                if (Convert.ToBoolean(item["comunitari"]) && Convert.ToString(item["tipo"]) != "2")
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = 0.0m;
                                    item["T3"] = 0.0m;
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = item["importeTotal"];
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = 0.0m;
                                    item["importeISP"] = item["importeTotal"];
                                }
                                else
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = item["importeTotal"];
                                    item["T3"] = 0.0m;
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = 0.0m;
                                    item["importeDEV"] = item["importeTotal"];
                                }
                                break;
                            case 7:
                            case 8:
                            case 9:

                                if (Convert.ToBoolean(item["comunitari"]) && Convert.ToString(item["tipo"]) != "2")
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = 0.0m;
                                    item["T3"] = 0.0m;
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = item["importeTotal"];
                                    item["T4ISP"] = 0.0m;
                                    item["importeISP"] = item["importeTotal"];
                                }
                                else
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = 0.0m;
                                    item["T3"] = item["importeTotal"];
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = 0.0m;
                                    item["importeDEV"] = item["importeTotal"];
                                }

                                break;
                            case 10:
                            case 11:
                            case 12:

                                if (Convert.ToBoolean(item["comunitari"]) && Convert.ToString(item["tipo"]) != "2")
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = 0.0m;
                                    item["T3"] = 0.0m;
                                    item["T4"] = 0.0m;
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = item["importeTotal"];
                                    item["importeISP"] = item["importeTotal"];
                                }
                                else
                                {
                                    item["T1"] = 0.0m;
                                    item["T2"] = 0.0m;
                                    item["T3"] = 0.0m;
                                    item["T4"] = item["importeTotal"];
                                    item["T1ISP"] = 0.0m;
                                    item["T2ISP"] = 0.0m;
                                    item["T3ISP"] = 0.0m;
                                    item["T4ISP"] = 0.0m;
                                    item["importeDEV"] = item["importeTotal"];
                                }
                                break;
                        }
                    }
                }
                else if (Convert.ToString(item["ejercicio"]) == Convert.ToString(item["ejercicio_liq"]))
                {
                    // When exercise and settlement exercise match, amounts are set only when that
                    // exercise equals the global wc_any. impRECC resolves to the imprecc column
                    // because DataTable column lookup ignores case.
                    if (Convert.ToString(item["ejercicio"]) == Convert.ToString(_lcAny))
                    {
                        item["importeDEV"] = item["importeTotal"];
                        item["importeRECC"] = item["impRECC"];
                    }
                }
                else if (Convert.ToDecimal(item["importeTotal"]) != 0 && Convert.ToDecimal(item["imprecc"]) != 0)
                {
                    // Settled in a different exercise, with both amounts non-zero: importeRECC is
                    // the remainder. Total 1000 with imprecc 400 gives 600.
                    item["importeRECC"] = Convert.ToDecimal(item["importeTotal"]) - Convert.ToDecimal(item["imprecc"]);
                }
                else if (Convert.ToString(item["ejercicio_liq"]) == Convert.ToString(_lcAny))
                {
                    // Reached when one of the two amounts is zero and the settlement exercise is
                    // the global year. imprecc is copied only if it is non-zero.
                    if (Convert.ToDecimal(item["imprecc"]) != 0)
                    {
                        item["importeRECC"] = Convert.ToDecimal(item["imprecc"]);
                    }
                }
            }
        }

        /// <summary>
        /// Client counterpart of Agrupar_dtSoportado. The quarter comes from the invoice date
        /// fechafact instead of fechaasi, and there is no ISP split, so every non-RECC amount goes
        /// to the plain quarter column and importeDEV.
        /// </summary>
        private void Agrupar_dtRepercutido(DataTable ldretencion)
        {
            int lnMonth = 0;

            foreach (DataRow item in _dtRepercutido.Rows)
            {
                if (_lSinRetenciones && !string.IsNullOrWhiteSpace(Convert.ToString(item["asi"])))
                {
                    DataRow[] rows;
                    rows = ldretencion.Select("asi = '" + Convert.ToString(item["asi"]) + "'");
                    item["borrar"] = (rows != null && rows.Length > 0);
                }

                if (!Convert.ToBoolean(item["recc"]) && Convert.ToDecimal(item["imprecc"]) == 0)
                {
                    // Rows without fechafact keep all quarter columns at zero.
                    if (item["fechafact"] != DBNull.Value)
                    {
                        lnMonth = Convert.ToDateTime(item["fechafact"]).Month;
                        switch (lnMonth)
                        {
                            case 1:
                            case 2:
                            case 3:

                                item["T1"] = item["importeTotal"];
                                item["T2"] = 0.0m;
                                item["T3"] = 0.0m;
                                item["T4"] = 0.0m;
                                item["T1ISP"] = 0.0m;
                                item["T2ISP"] = 0.0m;
                                item["T3ISP"] = 0.0m;
                                item["T4ISP"] = 0.0m;
                                item["importeDEV"] = item["importeTotal"];
                                break;
                            case 4:
                            case 5:
                            case 6:

                                item["T1"] = 0.0m;
                                item["T2"] = item["importeTotal"];
                                item["T3"] = 0.0m;
                                item["T4"] = 0.0m;
                                item["T1ISP"] = 0.0m;
                                item["T2ISP"] = 0.0m;
                                item["T3ISP"] = 0.0m;
                                item["T4ISP"] = 0.0m;
                                item["importeDEV"] = item["importeTotal"];
                                break;
                            case 7:
                            case 8:
                            case 9:

                                item["T1"] = 0.0m;
                                item["T2"] = 0.0m;
                                item["T3"] = item["importeTotal"];
                                item["T4"] = 0.0m;
                                item["T1ISP"] = 0.0m;
                                item["T2ISP"] = 0.0m;
                                item["T3ISP"] = 0.0m;
                                item["T4ISP"] = 0.0m;
                                item["importeDEV"] = item["importeTotal"];
                                break;
                            case 10:
                            case 11:
                            case 12:

                                item["T1"] = 0.0m;
                                item["T2"] = 0.0m;
                                item["T3"] = 0.0m;
                                item["T4"] = item["importeTotal"];
                                item["T1ISP"] = 0.0m;
                                item["T2ISP"] = 0.0m;
                                item["T3ISP"] = 0.0m;
                                item["T4ISP"] = 0.0m;
                                item["importeDEV"] = item["importeTotal"];
                                break;
                        }
                    }
                }
                else if (Convert.ToString(item["ejercicio"]) == Convert.ToString(item["ejercicio_liq"]))
                {
                    if (Convert.ToString(item["ejercicio"]) == Convert.ToString(_lcAny))
                    {
                        item["importeDEV"] = item["importeTotal"];
                        item["importeRECC"] = item["impRECC"];
                    }
                }
                else if (Convert.ToDecimal(item["importeTotal"]) != 0 && Convert.ToDecimal(item["imprecc"]) != 0)
                {
                    item["importeRECC"] = Convert.ToDecimal(item["importeTotal"]) - Convert.ToDecimal(item["imprecc"]);
                }
                else if (Convert.ToString(item["ejercicio_liq"]) == Convert.ToString(_lcAny))
                {
                    if (Convert.ToDecimal(item["imprecc"]) != 0)
                    {
                        item["importeRECC"] = Convert.ToDecimal(item["imprecc"]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds this listing's captions and hands them to the base. The incoming dictionary is
        /// not used. Captions starting with @ are passed unchanged.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var ldTranslate = new Dictionary<string, string>();
            ldTranslate.Add("sel", "Sel.");
            ldTranslate.Add("codigo", "Código");
            ldTranslate.Add("nombre", "Nombre");
            ldTranslate.Add("cif", "@NIF");
            ldTranslate.Add("direccion", "Dirección");
            ldTranslate.Add("poblacion", "Población");
            ldTranslate.Add("postal", "Código postal");
            ldTranslate.Add("T1", "Trimestre 1");
            ldTranslate.Add("T2", "Trimestre 2");
            ldTranslate.Add("T3", "Trimestre 3");
            ldTranslate.Add("T4", "Trimestre 4");
            ldTranslate.Add("T1ISP", "@Trimestre 1 ISP");
            ldTranslate.Add("T2ISP", "@Trimestre 2 ISP");
            ldTranslate.Add("T3ISP", "@Trimestre 3 ISP");
            ldTranslate.Add("T4ISP", "@Trimestre 4 ISP");
            ldTranslate.Add("importeISP", "@Importe ISP");
            ldTranslate.Add("importeDEV", "@Importe DEV");
            ldTranslate.Add("importeRECC", "@Importe RECC");
            ldTranslate.Add("metalico", "Imp. metálico");
            ldTranslate.Add("ejercicio", "Ejercicio");
            ldTranslate.Add("recc", "@RECC");

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Applies the amount mask through ExtendedProperties.Add. The ISP columns get it only when
        /// suppliers are included, and metalico only when cash amounts were calculated for a client
        /// mode.
        /// </summary>
        public override void _SetColumnMasks()
        {
            _Resultados.Columns["T1"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            _Resultados.Columns["T2"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            _Resultados.Columns["T3"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            _Resultados.Columns["T4"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            _Resultados.Columns["importeDEV"].ExtendedProperties.Add("Mascara", _Mascara_Importe);

            if (_nTipo != 0)
            {
                _Resultados.Columns["T1ISP"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["T2ISP"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["T3ISP"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["T4ISP"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["importeISP"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            _Resultados.Columns["importeRECC"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            if (_nTipo != 1 && _lCalcularMetalico)
            {
                _Resultados.Columns["metalico"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }
            base._SetColumnMasks();
        }

        /// <summary>
        /// Each read also resets _dicDefEntidades, linking codigo to CUENTAS.CODIGO in GESTION. The
        /// column list follows the same conditions as _SetColumnMasks, and ejercicio is reported
        /// only together with metalico.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>()
                {
                    { "codigo", new DefEntidad{_DB="GESTION", _Tabla="CUENTAS", _Campo="CODIGO", _Relacion="", _Empresa=false}}
                };
                var lcColumns = new List<string> 
                { "codigo", "nombre", "cif", "direccion", "poblacion", "postal",
                "T1", "T2", "T3", "T4" };
                lcColumns.Add("importeDEV");
                // The ISP quarter and total columns are only listed when supplier data is part of
                // the run.
                if (_nTipo != 0)
                {
                    lcColumns.Add("T1ISP");
                    lcColumns.Add("T2ISP");
                    lcColumns.Add("T3ISP");
                    lcColumns.Add("T4ISP");
                    lcColumns.Add("importeISP");
                }
                lcColumns.Add("importeRECC");
                // metalico and ejercicio are reported only when cash amounts were calculated for a
                // client mode.
                if (_nTipo != 1 && _lCalcularMetalico)
                {
                    lcColumns.Add("metalico");
                    lcColumns.Add("ejercicio");
                }
                lcColumns.Add("recc");

                return lcColumns;
            }
        }

        /// <summary>
        /// Offers one action for checked rows. A new dictionary is built on each read.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck 
        { 
            get 
            { 
                var ltDic = new Dictionary<string,string>();
                ltDic.Add("Imprimir","Imprimir seleccionados");
                return ltDic;
            }
        }

        /// <summary>
        /// Prints the checked rows. They are copied into a clone of their table, amount masks are
        /// set, and the result goes through btImprimir with the 347 report. The base handler is
        /// called afterwards for every key.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (tcKeyNavigate == "Imprimir")
            {
                if (trRowList.Length > 0)
                {
                    DataTable loDtTmp = new DataTable();

                    if (trRowList.Any())
                    {
                        // Clone copies the schema without rows, so ImportRow below adds only the
                        // selected rows.
                        loDtTmp = trRowList[0].Table.Clone();
                    }
                    foreach (DataRow loRow in trRowList)
                    {
                        // Rows whose first column is blank are left out of the printed table.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(loRow[0])))
                        {
                            loDtTmp.ImportRow(loRow);
                        }
                    }

                    // Masks are assigned through the indexer, so every amount column is masked in
                    // the print regardless of _nTipo.
                    loDtTmp.Columns["T1"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["T2"].ExtendedProperties["Mascara"] = this._Mascara_Importe;
                    loDtTmp.Columns["T3"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["T4"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["importeDEV"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["T1ISP"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["T2ISP"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["T3ISP"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["T4ISP"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["importeISP"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    loDtTmp.Columns["importeRECC"].ExtendedProperties["Mascara"] = _Mascara_Importe;
                    // The masks are set on the clone by key, so a mask the clone already carries
                    // from the result table is simply replaced.
                    loDtTmp.Columns["metalico"].ExtendedProperties["Mascara"] = _Mascara_Importe;

                    var lo_Imprimir = new brinoria.botones.Clases.btImprimir();
                    lo_Imprimir._Report = "list_347.report";
                    lo_Imprimir._DataTable = loDtTmp;
                    lo_Imprimir._Title = "Listado 347";
                    lo_Imprimir.PerformClick();
                    // _Report is cleared after the click so this button object does not keep the
                    // report name.
                    lo_Imprimir._Report = string.Empty;
                }
            }
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Reads the client/supplier option, defaulting to 0. In the combined mode both range
        /// filters are enabled. Otherwise mode 0 enables only the client range and mode 1 only the
        /// supplier range.
        /// </summary>
        private void DesactivarFiltrosClienteProveedor(Dictionary<string, Object> toControlesFiltros)
        {
            _nTipo = 0;
            if (this._Opciones.ContainsKey("nClientesProveedor"))
            {
                _nTipo = this._Opcion_Entero("nClientesProveedor");
            }

            var lbClientes = false;

            if (_nTipo == 2)
            {
                if (toControlesFiltros.ContainsKey("txtClienteDesdeHasta"))
                {
                    var loTxtClienteDesdeHasta = (toControlesFiltros["txtClienteDesdeHasta"] as txtClienteDesdeHasta);
                    // In the combined branch lbClientes is still false, so both filters end up
                    // enabled.
                    loTxtClienteDesdeHasta.Enabled = !lbClientes;
                }
                if (toControlesFiltros.ContainsKey("txtProveedDesdeHasta"))
                {
                    var loTxtProveedDesdeHasta = (toControlesFiltros["txtProveedDesdeHasta"] as txtProveedDesdeHasta);
                    loTxtProveedDesdeHasta.Enabled = !lbClientes;
                }
            }
            else
            {
                // Mode 1 gives true, which disables the client filter and enables the supplier
                // filter. Mode 0 does the reverse.
                lbClientes = _nTipo != 0;
                if (toControlesFiltros.ContainsKey("txtClienteDesdeHasta"))
                {
                    var loTxtClienteDesdeHasta = (toControlesFiltros["txtClienteDesdeHasta"] as txtClienteDesdeHasta);
                    loTxtClienteDesdeHasta.Enabled = !lbClientes;
                }
                
                if (toControlesFiltros.ContainsKey("txtProveedDesdeHasta"))
                {
                    var loTxtProveedDesdeHasta = (toControlesFiltros["txtProveedDesdeHasta"] as txtProveedDesdeHasta);
                    loTxtProveedDesdeHasta.Enabled = lbClientes;
                }
            }  
        }

        /// <summary>
        /// Resets the threshold spinner only when the origin changes. Origin 0 gets 3005.06 and
        /// other origins get 0. A value typed by the user therefore survives repeated validations
        /// as long as the origin stays the same.
        /// </summary>
        private void RefrescarAcumulado(Dictionary<string, Object> toControlesOpciones)
        {
            _nOrigen = 0;
            if (_Opciones.ContainsKey("nNacionalComunitar"))
            {
                _nOrigen = _Opcion_Entero("nNacionalComunitar");
            }
            if(_nOrigen != _nOrigenOld)
            {
                if (_nOrigen == 0)
                {
                    if (toControlesOpciones.ContainsKey("nudSpinner"))
                    {
                        var loSpinner = toControlesOpciones["nudSpinner"] as ewnumericupdown;
                        // Value is set before Minimum. Both stay at or above 0, so the spinner
                        // accepts the assignment.
                        loSpinner.Value = 3005.06m;
                        loSpinner.Minimum = 0.0m;
                    }
                }
                else if (toControlesOpciones.ContainsKey("nudSpinner"))
                {
                    var loSpinner = toControlesOpciones["nudSpinner"] as ewnumericupdown;
                    loSpinner.Value = 0.0m;
                    loSpinner.Minimum = 0.0m;
                }

                // Remembering the origin prevents the next call from overwriting the user's
                // spinner value.
                _nOrigenOld = _nOrigen;
            }
        }

        /// <summary>
        /// Creates a new progress form with the given caption and maximum, widens the form and its
        /// bar by 150, shows it if hidden, and pumps messages so it paints.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;
            _oFrmProgreso._ewprogressbar.Width += 150;
            _oFrmProgreso.Width += 150;
            if( _oFrmProgreso.Visible == false )
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Re-shows the form if it was hidden, waits 20 ms, then advances one step. It needs
        /// progressBarInicializar to have run first.
        /// </summary>
        private void progressBarActualizar()
        {
            if (_oFrmProgreso.Visible == false)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
            Thread.Sleep(20);
            _oFrmProgreso._PerformStep();
        }

        /// <summary>
        /// Updates the caption only when a progress form exists.
        /// </summary>
        private void progressBarCambiarCaption(string tcCaption)
        {

            if (_oFrmProgreso != null)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }

        }

        /// <summary>
        /// Fills the bar to its maximum, repaints it, waits 500 ms so the full bar is visible, and
        /// closes the form. Messages are pumped even when no form exists.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                var tlFrmProgreso = _oFrmProgreso._ewprogressbar;
                if (tlFrmProgreso.Value != tlFrmProgreso.Maximum) tlFrmProgreso.Value = tlFrmProgreso.Maximum;
                tlFrmProgreso.Refresh();
                Thread.Sleep(500);
                _oFrmProgreso.Close();
            }
            Application.DoEvents();
        }
    }
}
