/*
 * Lists the current company's fee lines (cuotas), with client and concept data, together with a
 * proposed new amount raised either by a percentage or by a fixed sum taken from the options.
 * _DataTable reads the options, gets the date conditions from FiltroFechaCuota, and then joins the
 * column list, the FROM/JOIN clause limited to the company, and the client, concept, date and
 * currency conditions into one statement run through DB.SQLExec. Each condition fragment starts
 * with " and", so it can only follow the WHERE built in lstrFiltros.
 */
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.@global;
using System;
using System.Data;

namespace brinoria.listados.Listados
{
    public class FactCuotasAIncrementarDetalle : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Returns one row per matching fee, holding both the original importe and
        /// importeconincremento, with the Sel column set to true on every row.
        /// </summary>
        public override DataTable _DataTable()
        {
            //Datatable donde se guardara el resultado final
            DataTable _Result = new DataTable();

            //Utilizaremos SQLExec
            string query = string.Empty;
            string lstrFiltros = string.Empty;
            string select = string.Empty;
            string tcFiltroFechaIni = "";
            string tcFiltroFechaFin = "";
            string tcFiltroMes = "";
            //Opciones
            string nSpinner = (Convert.ToDecimal(_Opciones["nSpinner"]) + Convert.ToDecimal(0.1) - Convert.ToDecimal(0.1)).ToString().Replace(",", ".");
            // With 0, nSpinner is a percentage; with any other value, nSpinner is a fixed amount
            // added to each fee.
            int nTotalComboImporte = this._Opcion_Entero("nImportecombo", 0);
            // Number of decimals passed to the SQL Round of the new amount.
            string nSpinner1 = _Opciones["nSpinner1"].ToString().Replace(",", ".");

            // The percentage as a fraction, e.g. nSpinner 5 gives 0.05.
            string porcentaje = (Convert.ToDecimal(_Opciones["nSpinner"]) / Convert.ToDecimal(100)).ToString().Replace(",", ".");
            FiltroFechaCuota(ref tcFiltroFechaIni, ref tcFiltroFechaFin, ref tcFiltroMes);
            // The client's VAT type wins when it is not blank; otherwise the concept's is used, or
            // an empty string when the fee has no matching concept.
            string coalesceIvaCliente = DB.SQLIif("cli.tipo_iva!=''","cli.tipo_iva","coalesce(con.tipo_iva,'')");
            lstrFiltros = "From " + DB.SQLDatabase("COMUNES", "CUOTAS") + " cuo Inner Join " + DB.SQLDatabase("GESTION", "CLIENTES")
                            + " cli On cuo.cliente = cli.codigo Left Join " + DB.SQLDatabase("COMUNES", "CONCEP")
                            + " con On con.codigo = cuo.concepto WHERE cuo.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 0, ' ', false);

            select = "Select cuo.concepto, coalesce(con.nombre,'') as nombreconcep, coalesce(cuo.descripcio,'') as descripcion, cuo.cliente as cliente, cli.nombre as nomcli,  cuo.importe, ";
            // Percentage mode, e.g. importe 200, nSpinner 5, nSpinner1 2: Round(200 * 1.05, 2) =
            // 210.00. Amount mode, e.g. importe 200, nSpinner 10: the percentage is 10 * 100 / 200
            // = 5 and the new amount is 210; nullif turns a zero importe into a NULL percentage
            // instead of a division error.
            if (nTotalComboImporte == 0)
                select += nSpinner + " as porcentajeincremento, Round( cuo.importe * (1 + " + porcentaje + "), " + nSpinner1 + " ) as importeconincremento ";
            else
                select += nSpinner + " * 100 / nullif(cuo.importe, 0) as porcentajeincremento, Round( cuo.importe + " + nSpinner + ", " + nSpinner1 + " ) as importeconincremento ";

            select += ", cuo.importediv, cuo.fecha_ini, cuo.fecha_fin, cuo.copias, cuo.mandato, cuo.csb19, cuo.linea, cli.idioma, cli.pais as divisa, cli.bloq_cli" +
                ", cli.email_f, coalesce(con.articulo,'') as articulo, coalesce(con.cuenta,'') as cuenta, " + coalesceIvaCliente + " as tipo_iva, cuo.concepto as concepto_c, cast(1 as bit) as Sel ";
            // Appended after the column list so that the fragments gathered in query extend the
            // WHERE clause.
            select += lstrFiltros;

            //Filtro por cliente.
            query += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false);
            //Filtro por concepto de cuota.
            query += _Filtro_String(_Filtros, _Tipo_Filtro_String.ConceptoCuota, "cuo", "concepto", _Operador_Condicional.And, false);

            //Filtro por fecha.
            query += tcFiltroFechaIni;
            query += tcFiltroFechaFin;
            // The currency condition is applied to the client's pais column, which is also
            // returned as divisa.
            query += _DivisaConfig.ObtenerFiltroDivisa("pais", "cli");
            select += query;
            //Ejecutamos la consulta SQL por parte de motor.
            DB.SQLExec(select, ref _Result);
            //Devolvemos el resultado en DataTable.
            return _Result;
        }
        /// <summary>
        /// Builds the two date conditions used by _DataTable. A fee is listed when its validity
        /// overlaps the requested range: it starts no later than the end bound, and it has no end
        /// or ends no earlier than the start bound.
        /// </summary>
        private void FiltroFechaCuota(ref string tcFiltroFechaIni, ref string tcFiltroFechaFin, ref string tcFiltroMes)
        {
            int lnMesDesde = 0;
            int lnMesHasta = 0;
            DateTime? ldFechaDesde = this._Filtro_Fecha("FechaDesde");
            DateTime? ldFechaHasta = this._Filtro_Fecha("FechaHasta");
            DateTime oDtPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime oDtPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            tcFiltroFechaIni = "";
            tcFiltroFechaFin = "";
            // When neither bound is given, a single-date filter, if present, becomes both bounds,
            // so the fees in force on that day are listed.
            if (!ldFechaDesde.HasValue && !ldFechaHasta.HasValue && _Filtros.ContainsKey("FechaUnico"))
            {
                ldFechaDesde = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                ldFechaHasta = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
            }

            // True only when no date at all was given; it is checked after FechaUnico, so a single
            // date counts as given.
            bool lbVacio = ldFechaDesde.HasValue == false && ldFechaHasta.HasValue == false;

            // A missing bound falls back to the global period start or end.
            if (ldFechaDesde.HasValue == false)
            {
                ldFechaDesde = oDtPeriodoIni;
                lnMesDesde = 1;
            }
            else
                lnMesDesde = Convert.ToDateTime(ldFechaDesde.Value).Month;

            if (ldFechaHasta.HasValue == false)
            {
                ldFechaHasta = oDtPeriodoFin;
                lnMesHasta = 12;
            }
            else
                lnMesHasta = Convert.ToDateTime(ldFechaHasta.Value).Month;

            // When lbVacio is true, both bounds are the period defaults, so this start condition
            // is left out exactly when no date was given; fees starting after the period end are
            // then still listed.
            if (!(lbVacio && ldFechaDesde == oDtPeriodoIni && ldFechaHasta == oDtPeriodoFin))
                tcFiltroFechaIni = " and cuo.fecha_ini <= " + DB.SQLString(ldFechaHasta, 0, ' ', false);

            // Always applied: a fee whose fecha_fin is before the start bound is dropped, while
            // one with a NULL fecha_fin is kept.
            tcFiltroFechaFin = " and (cuo.fecha_fin is null or cuo.fecha_fin >= " + DB.SQLString(ldFechaDesde, 0, ' ', false) + ") ";

            tcFiltroMes = " and cuomes.mes >= " + DB.SQLString(lnMesDesde, 0, ' ', false) + " and cuomes.mes <= " + DB.SQLString(lnMesHasta, 0, ' ', false)
                            + " and " + DB.SQLIif("year(coalesce(cuo.fecha_ini," + DB.SQLString(ldFechaDesde, 0, ' ', false) + ")) < year(" + DB.SQLString(ldFechaDesde, 0, ' ', false) + ")", "1", "month(coalesce(cuo.fecha_ini," + DB.SQLString(ldFechaDesde, 0, ' ', false) + ")) ")
                            + " <= cuomes.mes  and cuomes.mes <= " + DB.SQLIif("year(coalesce(cuo.fecha_fin," + DB.SQLString(ldFechaHasta, 0, ' ', false) + ")) > year(" + DB.SQLString(ldFechaHasta, 0, ' ', false) + ")", "12", "month(coalesce(cuo.fecha_fin," + DB.SQLString(ldFechaHasta, 0, ' ', false) + ")) ") + " ";
        }
    }
}
