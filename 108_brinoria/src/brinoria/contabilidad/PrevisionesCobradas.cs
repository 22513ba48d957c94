/*
 * Builds a report of client payment forecasts that have a collection date, with the number of days
 * between two user-chosen dates for each row. _DataTable assembles one SQL query from the date
 * filter, the client filter and the day-count and ordering expressions, all read from _Filtros and
 * _Opciones, then post-processes the rows. Totalizar appends the sums and a row with the average
 * day count. The remaining overrides supply the report's columns, captions, widths, masks, default
 * option values and validation, and _Navigate opens the forecast screen for the chosen row.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad
{
    public class PrevisionesCobradas : Listados
    {

        public override string _ReportFile
        {
            get
            {
                return "previsionescobradas.report";
            }
        }

        /// <summary>
        /// The getter builds a new dictionary on each read, holding the single "Previsión" button;
        /// _Navigate does not inspect the key it receives.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new System.Collections.Generic.Dictionary<string, string> { { "Previsión", "Ver &previsión" } };
            }

            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the collection forecast screen for the clicked row, passing its values as a
        /// positional list in this order: empresa, periodo, factura, orden, impagado, pendiente.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            string tcEmpresa = Convert.ToString(trRow["empresa"]);
            string tcperiodo = Convert.ToString(trRow["periodo"]);
            string tcFactura = Convert.ToString(trRow["factura"]);
            string tnOrden = Convert.ToString(trRow["orden"]);
            string tcImpago = Convert.ToString(trRow["impagado"]);
            string tcPendiente = Convert.ToString(trRow["pendiente"]);

            // A blank company stops navigation. The average row added by Totalizar never sets
            // empresa, so it reads as DBNull, converts to "" and ends here.
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                return;
            }
            else
            {
                this._Navegar(Listados.Pantalla.PrevisionCobro, new List<string> { tcEmpresa, tcperiodo, tcFactura, tnOrden, tcImpago, tcPendiente });
            }
        }

        /// <summary>
        /// Returns the report rows. Rows are trimmed, have their currency symbol transformed and
        /// are totalled only when the query returns something, so an empty result comes back with
        /// no summary rows.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            DataTable _DataTable = new DataTable();

            // The "dias" column and the ORDER BY use the same expression from
            // GetExpresionDiasCobro, so sorting follows the displayed day count. Only forecasts
            // with a collection date (cobro not null) are listed.
            String SELECT = @"SELECT
                                b.empresa,
                                b.cliente,
                                a.NOMBRE AS nombre,
                                b.factura,
                                b.siiframod as fraexped,
                                b.referencia as referencia,
                                b.orden,
                                b.fec_oper,
                                b.emision,
                                b.vencim,
                                b.cobro,
                                b.importe,
                                CAST(" + this.GetExpresionDiasCobro() + @" as decimal(9,2)) AS dias,
                                b.divisa,
                                b.importediv as divisa_importe,
                                CASE WHEN (b.PAGARE != '' AND b.FECHADES is not NULL AND b.COBRO = b.FECHADES) THEN 1 ELSE 0 END as pagaredes,
                                b.periodo, b.impagado, b.pendiente
                              FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "PREVI_CL") + " b INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "CLIENTES") + @" a ON b.CLIENTE=a.CODIGO
                              WHERE " + brinoria.@global.EW_GLOBAL._Consolida("b.EMPRESA", false, false) + " " + _DivisaConfig.ObtenerFiltroDivisa("divisa", "b") + @"AND b.cobro is not NULL ";

            string filtros = string.Empty;

            // The date filter is appended before the client filter, and the ORDER BY is added
            // last, after every WHERE condition.
            filtros += this.GetFiltroFecha();

            filtros += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "b", "cliente");

            DB.SQLExec(SELECT + filtros + this.GetOrden(), ref _DataTable, 0);

            if (_DataTable.Rows.Count > 0)
            {
                // The client name is right-trimmed so padded values from the CLIENTES table do not
                // carry trailing blanks into the report.
                suprimirEspaciosCampo("nombre", ref _DataTable);
                _DataTable = _DataTable.__TransformarSimboloDivisa("divisa");
                this.Totalizar(ref _DataTable);
            }

            return _DataTable;
        }

        /// <summary>
        /// Returns the WHERE fragment on the date column chosen by option nEmisionVencimient: 0
        /// emision, 1 vencim, 2 cobro, 3 fec_oper.
        /// </summary>
        private string GetFiltroFecha()
        {
            object value;
            string result = string.Empty;
            string campo = "";

            _Opciones.TryGetValue("nEmisionVencimient", out value);
            if (value != null)
            {
                switch (Convert.ToInt32(value))
                {
                    case 0:
                        campo = "emision";
                        break;
                    case 1:
                        campo = "vencim";
                        break;
                    case 2:
                        campo = "cobro";
                        break;
                    case 3:
                        campo = "fec_oper";
                        break;
                }
            }


            // A single date gives an equality test. Otherwise a range is used, taken from
            // FechaDesde/FechaHasta only when both are present, or else from the global period
            // variables wd_periodoini and wd_periodofin. For example, a filter with only
            // FechaDesde falls back to the whole global period.
            if (_Filtros.ContainsKey("FechaUnico"))
            {
                result = result + "AND b." + campo + " = " + DB.SQLString(_Filtros["FechaUnico"]);
            }
            else
            {
                DateTime? fechaDesde = null;
                DateTime? fechaHasta = null;

                if (_Filtros.ContainsKey("FechaDesde") && _Filtros.ContainsKey("FechaHasta"))
                {
                    fechaDesde = Convert.ToDateTime(_Filtros["FechaDesde"]);
                    fechaHasta = Convert.ToDateTime(_Filtros["FechaHasta"]);
                }
                else
                {
                    fechaDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    fechaHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                }

                result = result + "AND b." + campo + " >= " + DB.SQLString(fechaDesde) + "AND b." + campo + " <= " + DB.SQLString(fechaHasta);
            }

            return result;
        }

        /// <summary>
        /// Returns the sort clause from option nAdelantoRetraso: 0 gives ascending days, 1 gives
        /// descending days, and anything else, or a missing option, leaves the result unsorted.
        /// </summary>
        private string GetOrden()
        {
            object value;
            string result = string.Empty;

            _Opciones.TryGetValue("nAdelantoRetraso", out value);
            if (value != null)
            {
                switch (Convert.ToInt32(value))
                {
                    case 0:
                        result = " ORDER BY " + this.GetExpresionDiasCobro() + " asc";
                        break;
                    case 1:
                        result = " ORDER BY " + this.GetExpresionDiasCobro() + " desc";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds DATEDIFF(DAY, start, end), taking the start date from nEmisionVencimient2 and the
        /// end date from nEmisionVencimient1. For example, option2 = 1 and option1 = 2 give "
        /// DATEDIFF(DAY, b.vencim, b.cobro)". A forecast due on the 10th and collected on the 25th
        /// then shows 15, and one collected early shows a negative number.
        /// </summary>
        private string GetExpresionDiasCobro()
        {
            object value;
            string result = string.Empty;

            _Opciones.TryGetValue("nEmisionVencimient2", out value);
            if (value != null)
            {
                switch (Convert.ToInt32(value))
                {
                    case 0:
                        result = " DATEDIFF(DAY, b.emision, ";
                        break;
                    case 1:
                        result = " DATEDIFF(DAY, b.vencim, ";
                        break;
                    case 2:
                        result = " DATEDIFF(DAY, b.cobro, ";
                        break;
                    case 3:
                        result = " DATEDIFF(DAY, b.fec_oper, ";
                        break;
                }
            }

            _Opciones.TryGetValue("nEmisionVencimient1", out value);
            if (value != null)
            {
                switch (Convert.ToInt32(value))
                {
                    case 0:
                        result += "b.emision)";
                        break;
                    case 1:
                        result += "b.vencim)";
                        break;
                    case 2:
                        result += "b.cobro)";
                        break;
                    case 3:
                        result += "b.fec_oper)";
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Right-trims the named column in every row in place. A table without that column is left
        /// untouched.
        /// </summary>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow row in ldtResultados.Rows)
                {
                    string Campo = Convert.ToString(row[tcNombreCampo]).TrimEnd();
                    row[tcNombreCampo] = Campo;
                }
            }
        }

        /// <summary>
        /// Adds the summary rows: sums of the amount columns, then an average-days row labelled
        /// with the two dates being compared.
        /// </summary>
        private void Totalizar(ref DataTable ldtResultados)
        {
            decimal totalDias = 0;
            long contaDias = 0;

            // The average is gathered before __Totalizar runs, so the rows it appends are not
            // counted. Rows with a null "dias" are skipped in both the sum and the count. For
            // example, 10, 20 and null give 30 / 2 = 15.00.
            foreach (DataRow row in ldtResultados.Rows)
            {
                if (row["dias"] != null && row["dias"] != DBNull.Value)
                {
                    totalDias = totalDias + Convert.ToDecimal(row["dias"]);
                    contaDias++;
                }
            }

            List<string> columnasCalcular;

            // When all currencies are listed together, only the amount in the company currency is
            // summed, because the amounts in the various original currencies cannot be added
            // meaningfully.
            if (_DivisaConfig._DivisaTodas)
            {
                columnasCalcular = new List<string> { "importe" };
            }
            else
            {
                columnasCalcular = new List<string> { "importe", "divisa_importe" };
            }

            ldtResultados.__Totalizar(columnasCalcular, 2, "TOTAL", Listados._Operacion_Calculo.Suma);

            DataRow row2;
            row2 = ldtResultados.NewRow();

            // The label follows the same option-to-date mapping as GetExpresionDiasCobro, start
            // (option 2) first and end (option 1) second. Option values 2 and 1 produce "MEDIA DE
            // DÍAS ENTRE  EL COBRO  Y  EL VENCIMIENTO".
            string tcMensaje = "MEDIA DE DÍAS ENTRE ";

            object value;
            _Opciones.TryGetValue("nEmisionVencimient2", out value);
            if (value != null)
            {
                switch (Convert.ToInt32(value))
                {
                    case 0:
                        tcMensaje = tcMensaje + " LA EMISIÓN ";
                        break;
                    case 1:
                        tcMensaje = tcMensaje + " EL VENCIMIENTO ";
                        break;
                    case 2:
                        tcMensaje = tcMensaje + " EL COBRO ";
                        break;
                    case 3:
                        tcMensaje = tcMensaje + " LA OPERACIÓN ";
                        break;
                }
            }
            tcMensaje = tcMensaje + " Y ";
            _Opciones.TryGetValue("nEmisionVencimient1", out value);
            if (value != null)
            {
                switch (Convert.ToInt32(value))
                {
                    case 0:
                        tcMensaje = tcMensaje + " LA EMISIÓN";
                        break;
                    case 1:
                        tcMensaje = tcMensaje + " EL VENCIMIENTO";
                        break;
                    case 2:
                        tcMensaje = tcMensaje + " EL COBRO";
                        break;
                    case 3:
                        tcMensaje = tcMensaje + " LA OPERACIÓN";
                        break;
                }
            }

            // The row count includes any rows __Totalizar appended, so this test is made after
            // totalling.
            if (ldtResultados.Rows.Count > 1)
            {
                row2["nombre"] = tcMensaje;
                // The divisor falls back to 1 when no row had days, giving 0 rather than a
                // division by zero. The result is rounded to two decimals, half away from zero, so
                // 2.345 becomes 2.35.
                row2["dias"] = Math.Round((Convert.ToDecimal(totalDias) / (contaDias > 0 ? Convert.ToDecimal(contaDias) : 1)), 2, MidpointRounding.AwayFromZero);
                row2["BOLD"] = true;

                ldtResultados.Rows.Add(row2);
            }
        }

        /// <summary>
        /// Each read rebuilds _dicDefEntidades. Factura, orden and periodo are keyed on PREVI_CL
        /// and chained through _Relacion (orden depends on factura, periodo on orden), while
        /// cliente maps to the CLIENTES code without the company flag.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> tlcCampos = new List<string>();
                //Listado
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("factura", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("orden", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "factura", _Empresa = true });
                _dicDefEntidades.Add("periodo", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "PERIODO", _Relacion = "orden", _Empresa = true });
                _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                tlcCampos.Add("cliente");
                tlcCampos.Add("nombre");
                tlcCampos.Add("factura");
                tlcCampos.Add("fraexped");
                tlcCampos.Add("referencia");
                tlcCampos.Add("orden");
                tlcCampos.Add("divisa");
                tlcCampos.Add("fec_oper");
                tlcCampos.Add("emision");
                tlcCampos.Add("vencim");
                tlcCampos.Add("cobro");

                // "dias", "importe" and "divisa_importe" come from the query's aliases, not from
                // table columns.
                tlcCampos.Add("dias");
                tlcCampos.Add("importe");
                tlcCampos.Add("divisa_importe");

                return tlcCampos;
            }


        }

        /// <summary>
        /// The header of the original-currency amount shows the actual currency symbol when a
        /// specific currency is selected, and the word "divisa" otherwise.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string tcSimboloDivisa;
            tcSimboloDivisa = "divisa";

            if (_DivisaConfig._DivisaEspecifica)
            {
                tcSimboloDivisa = _DivisaConfig.ObtenerSimboloDivisa();
            }

            Dictionary<string, string> tldMyTranslate = new Dictionary<string, string>()
            {
                {"cliente","Cliente"},
                {"nombre","Nombre del cliente"},
                {"factura","Factura"},
                {"fraexped","Nº fra expedición"},
                {"referencia","Referencia"},
                {"orden","Ord."},
                {"divisa","Divisa"},
                {"fec_oper","F. operación"},
                {"emision","F. emisión"},
                {"vencim","F. vencim."},
                {"cobro","F. cobro"},
                {"dias","Días"},
                {"importe","Importe"},
                {"divisa_importe","Importe " + tcSimboloDivisa},
            };

            base._SetColumnCaptions(tldMyTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> tldMyWidth = new Dictionary<string, int>();

            tldMyWidth.Add("cliente", 100);
            tldMyWidth.Add("nombre", 300);
            tldMyWidth.Add("factura", 70);
            tldMyWidth.Add("orden", 50);
            tldMyWidth.Add("divisa", 50);
            tldMyWidth.Add("fec_oper", 100);
            tldMyWidth.Add("emision", 100);
            tldMyWidth.Add("vencim", 100);
            tldMyWidth.Add("cobro", 100);
            tldMyWidth.Add("dias", 50);
            tldMyWidth.Add("importe", 100);
            tldMyWidth.Add("divisa_importe", 100);

            base._SetColumnWidth(tldMyWidth);
        }

        /// <summary>
        /// Masks are attached only when there are rows. Amounts use the amount mask,
        /// original-currency amounts use the currency's own mask, and the day count uses the units
        /// mask because the average can carry decimals.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados.Rows.Count > 0)
            {
                if (_Resultados.Columns.Contains("importe"))
                {
                    // DataColumn.ExtendedProperties is a Hashtable, and Add throws if "Mascara" is
                    // already present on that column.
                    _Resultados.Columns["importe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                }

                if (_Resultados.Columns.Contains("divisa_importe"))
                {
                    _Resultados.Columns["divisa_importe"].ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                }

                if (_Resultados.Columns.Contains("dias"))
                {
                    _Resultados.Columns["dias"].ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                }

                base._SetColumnMasks();
            }
        }

        /// <summary>
        /// The base defaults are applied first, and these two selections override them.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The two 'Cálculo días' combos get different preselected entries, in line with the
            // rule in _Valid that the two options must differ.
            if (toControlsOpciones.ContainsKey("cmbEmisionVencimient1"))
            {
                ((ewcombobox)toControlsOpciones["cmbEmisionVencimient1"]).SelectedIndex = 2;
            }

            if (toControlsOpciones.ContainsKey("cmbEmisionVencimient2"))
            {
                ((ewcombobox)toControlsOpciones["cmbEmisionVencimient2"]).SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Rejects choosing the same date twice for the day calculation, which would make DATEDIFF
        /// 0 for every row. For example, both options set to 2 give DATEDIFF(DAY, b.cobro,
        /// b.cobro). The comparison is done only when both options are present, and it compares
        /// their string forms.
        /// </summary>
        public override bool _Valid()
        {
            base._Valid();

            bool Correcto = true;

            if (_Opciones.ContainsKey("nEmisionVencimient1") && _Opciones.ContainsKey("nEmisionVencimient2")
                 && _Opciones["nEmisionVencimient1"].ToString() == _Opciones["nEmisionVencimient2"].ToString())
            {
                Correcto = false;
                this._Error_Message = "Para poder realizar correctamente el cálculo de los días de cobro es necesario seleccionar dos fechas distintas en la Opción 'Cálculo días'";
            }

            return Correcto;

        }

    }
}
