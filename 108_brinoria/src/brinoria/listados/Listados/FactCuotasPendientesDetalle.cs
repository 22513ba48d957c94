/*
 * Lists cuota month lines (CUO_MES) of the active company, joined with their cuota, customer,
 * concept, mandate and first bank account. _DataTable asks FiltroFechaCuota for three SQL
 * fragments and appends them after the customer, concept and divisa filters. FiltroFechaCuota
 * fills missing dates from the period held in the fields and passes the month condition on to
 * FiltroConsulta. FiltroConsulta writes a single month range, or two ranges joined by OR when
 * _lEjercicioPartido is set and the dates fall in different years. Rows are ordered by customer,
 * cuota line and ordenmes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Forms;

namespace brinoria.listados.Listados
{
    public class FactCuotasPendientesDetalle : Clases.Listados
    {
        /// <summary>
        /// These globals are read once, when the instance is created, so later changes to the
        /// period are not seen by an existing instance.
        /// </summary>
        private bool _lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        private System.DateTime _dFechaIniPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private System.DateTime _dFechaFinPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        #region  _DataTable
        /// <summary>
        /// Método que nos devuelve un DataTable que llenaremos con todos los datos de nuestro informe
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            DataTable ldtAlbaranesSinFacturar = new DataTable();
            string lcSqlFiltro = string.Empty;
            string lcSqlFrom = string.Empty;
            string lcSql = string.Empty;

            string lcFiltroFechaIni = "";
            string lcFiltroFechaFin = "";
            string lcFiltroMes = "";
            // Fills the fecha_ini, fecha_fin and month fragments that are appended to the WHERE
            // clause below.
            FiltroFechaCuota(ref lcFiltroFechaIni, ref lcFiltroFechaFin, ref lcFiltroMes);

            // The customer's tipo_iva is used when it is non-empty, otherwise the concept's, and
            // '' when there is no concept row.
            string lcCampoTipoIva = DB.SQLIif("cli.tipo_iva!=''", "cli.tipo_iva", "coalesce(con.tipo_iva,'')");
            // With no MESES row, m.nummes is null, so ordenmes is always cuomes.mes. With a MESES
            // row whose nummes is not 0, ordenmes is m.codigo.
            string lcCampoMes = DB.SQLIif("coalesce(m.nummes, cuomes.mes) = 0", "cuomes.mes", "coalesce(m.codigo, cuomes.mes)");

            // CUO_MES is an inner join, so a cuota with no month lines returns nothing, and each
            // month line becomes its own row.
            lcSqlFrom = "From " + DB.SQLDatabase("COMUNES", "CUOTAS") + " cuo " +
                     "Inner Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli On cuo.cliente = cli.codigo " +
                     "Inner Join " + DB.SQLDatabase("COMUNES", "CUO_MES") + " cuomes "+ 
                        "On cuo.empresa = cuomes.empresa And cuo.cliente = cuomes.cliente And cuo.linea = cuomes.linea And cuo.concepto = cuomes.concepto " +
                     "Left Join " + DB.SQLDatabase("COMUNES", "CONCEP") + " con On con.codigo = cuo.concepto " +
                     "Left Join " + DB.SQLDatabase("GESTION", "MESES") + " m On m.empresa = cuomes.empresa And cuomes.mes = m.nummes " +
                     "Left Join " + DB.SQLDatabase("COMUNES", "MANDATOS") + " mandato ON cuo.mandato = mandato.mandato AND mandato.cliente = cli.codigo ";

            // bc is the customer's account with orden 1. mand is the default mandate on that
            // account with estpro 0 that has no end date or ends today or later. Its mandato and
            // banc_cli feed mandato_defecto and cuenta_mandato_defecto.
            lcSqlFrom += "Left Join " + DB.SQLDatabase("GESTION", "BANC_CLI") + " bc ON bc.cliente = cli.codigo AND bc.orden = 1 " +
                "Left Join " + DB.SQLDatabase("COMUNES", "MANDATOS") + " mand ON mand.estpro = 0 AND mand.cliente = cli.codigo AND mand.banc_cli = bc.CODIGO AND mand.DEFECTO = 1 AND (" + DB._DBIsnull("mand.fecha_fin") + " or mand.fecha_fin >= " + DB.SQLString(DateTime.Today, 0, ' ', false) + ") ";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp")))
            {
                lcSqlFrom += "Left Join " + DB.SQLDatabase("COMUNES", "MANDEMP") + " me ON mand.mandato = me.mandato AND me.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 0, ' ', false);
            }

            lcSqlFrom += " WHERE cuo.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 0, ' ', false);

            // Sel is always true. The ISNULL columns give '' or 0 when no mandate row matches.
            lcSql = "Select cuomes.cliente, cli.nombre as nomcli, cuo.concepto, coalesce(con.nombre,'') as nombreconcep, coalesce(cuo.descripcio,'') as descripcion, cli.letdefven, cli.letdefrect, cuo.importe, cuo.importediv, " +
                       "cuo.fecha_ini, cuo.fecha_fin, cuo.copias, cuo.mandato, ISNULL(mand.MANDATO , '') as mandato_defecto, ISNULL(mandato.banc_cli, 0) as cuenta_mandato, ISNULL(mand.banc_cli, 0) as cuenta_mandato_defecto, " +
                       "cuo.csb19, cuomes.mes_ant, cuo.linea, cli.idioma, cli.pais as divisa, cli.bloq_cli, cuomes.mes, cli.email_f, " +
                       "coalesce(con.articulo,'') as articulo, coalesce(con.cuenta,'') as cuenta, " + lcCampoTipoIva + " as tipo_iva," +
                       "cuomes.cliente as cliente_c, cuo.concepto as concepto_c, " + lcCampoMes + " as ordenmes , con.tsucesivo as tsucesivo, cast(1 as bit) as Sel ";

            lcSql += lcSqlFrom;

            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "cli", "codigo", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.ConceptoCuota, "cuo", "concepto", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += lcFiltroFechaIni;
            lcSqlFiltro += lcFiltroFechaFin;
            lcSqlFiltro += lcFiltroMes;
            lcSqlFiltro += this._DivisaConfig.ObtenerFiltroDivisa("pais", "cli");

            lcSql += lcSqlFiltro;
            // ordenmes is an alias from the select list, and the month lines of each cuota sort by
            // it.
            lcSql +=" ORDER BY cuomes.cliente, cuomes.linea, ordenmes";
            DB.SQLExec(lcSql, ref ldtAlbaranesSinFacturar);
            return ldtAlbaranesSinFacturar;
        }
        /// FinCodFun
        #endregion

        #region _SetVisibilityColumns
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // The base receives a new list holding only mandato_defecto, whatever the caller
            // passed in.
            List<string> toLista = new List<string>();
            toLista.Add("mandato_defecto");

            base._SetVisibilityColumns(toLista);
        }
        #endregion

        /// <summary>
        /// Reads FechaDesde and FechaHasta. If both are missing, FechaUnico supplies both. A
        /// missing start becomes the period start with month 1, and a missing end becomes the
        /// period end with month 12. Example: a FechaDesde in March and no FechaHasta give months 3
        /// to 12. The fecha_ini bound is skipped only when no date was given at all. The fecha_fin
        /// bound is always added.
        /// </summary>
        private void FiltroFechaCuota(ref string tcFiltroFechaIni, ref string tcFiltroFechaFin, ref string tcFiltroMes)
        {
            int lnMesInicial = 0;
            int lnMesFinal = 0;

            DateTime? tdFechaDesde = _Filtro_Fecha("FechaDesde", null);
            DateTime? tdFechaHasta = _Filtro_Fecha("FechaHasta", null);
            tcFiltroFechaIni = "";
            tcFiltroFechaFin = "";
            if (tdFechaDesde == null && tdFechaHasta == null && _Filtros.ContainsKey("FechaUnico"))
            {
                tdFechaDesde = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                tdFechaHasta = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
            }
            bool FechaDesdeHastaNull = tdFechaDesde == null && tdFechaHasta == null;
            if (tdFechaDesde == null)
            {
                tdFechaDesde = _dFechaIniPeriodo;
                lnMesInicial = 1;
            }
            else
            {
                lnMesInicial = Convert.ToDateTime(tdFechaDesde).Month;
            }
            if (tdFechaHasta == null)
            {
                tdFechaHasta = _dFechaFinPeriodo;
                lnMesFinal = 12;
            }
            else
            {
                lnMesFinal = Convert.ToDateTime(tdFechaHasta).Month;
            }
            // FechaDesdeHastaNull is true only when both dates were just replaced by the period
            // bounds, so the test then always matches and the fecha_ini condition is skipped.
            if (!(FechaDesdeHastaNull && tdFechaDesde == _dFechaIniPeriodo && tdFechaHasta == _dFechaFinPeriodo))
            {
                tcFiltroFechaIni = " and cuo.fecha_ini <= " + DB.SQLString(tdFechaHasta, 0, ' ', false);
            }
            tcFiltroFechaFin = " and (cuo.fecha_fin is null or cuo.fecha_fin >= " + DB.SQLString(tdFechaDesde, 0, ' ', false) + ") ";
            FiltroConsulta(lnMesInicial, lnMesFinal, tdFechaDesde, tdFechaHasta, ref tcFiltroMes);
        }

        /// <summary>
        /// For an exercise that is not partido, cuomes.mes must lie between the two months. It must
        /// also lie between the month of fecha_ini, or 1 if the cuota started in an earlier year,
        /// and the month of fecha_fin, or 12 if it ends in a later year. A null fecha_ini or
        /// fecha_fin falls back to the filter date.
        /// </summary>
        private void FiltroConsulta(int tnMesInicial, int tnMesFinal, DateTime? tdFechaDesde, DateTime? tdFechaHasta, ref string tcFiltroMes)
        {
            if (!_lEjercicioPartido)
            {
                tcFiltroMes = " and cuomes.mes >= " + DB.SQLString(tnMesInicial, 0, ' ', false) + " and cuomes.mes <= " +
                              DB.SQLString(tnMesFinal, 0, ' ', false) + " and " + DB.SQLIif("year(coalesce(cuo.fecha_ini," +
                              DB.SQLString(tdFechaDesde, 0, ' ', false) + ")) < year(" + DB.SQLString(tdFechaDesde, 0, ' ', false) + ")",
                              "1", "month(coalesce(cuo.fecha_ini," + DB.SQLString(tdFechaDesde, 0, ' ', false) + ")) ") + " <= cuomes.mes " +
                              " and cuomes.mes <= " + DB.SQLIif("year(coalesce(cuo.fecha_fin," + DB.SQLString(tdFechaHasta, 0, ' ', false) +
                              ")) > year(" + DB.SQLString(tdFechaHasta, 0, ' ', false) + ")", "12", "month(coalesce(cuo.fecha_fin," +
                              DB.SQLString(tdFechaHasta, 0, ' ', false) + ")) ") + " ";
            }
            else
            {
                DateTime? ltdFechaDesde = tdFechaDesde;
                DateTime? ltdFechaHasta = tdFechaHasta;
                // Dates in different years are split into two segments. The first runs from the
                // start date to the end of its year, capped at the period end. The second runs
                // from the start of the end date's year, raised to the period start. When both
                // dates share a year, the two segments are the same range.
                if (Convert.ToDateTime(tdFechaDesde).Year != Convert.ToDateTime(tdFechaHasta).Year)
                {
                    ltdFechaHasta = new DateTime(Convert.ToDateTime(tdFechaDesde).Year, 12, 31);
                    if (ltdFechaHasta > _dFechaFinPeriodo)
                    {
                        ltdFechaHasta = _dFechaFinPeriodo;
                    }
                    ltdFechaDesde = new DateTime(Convert.ToDateTime(tdFechaHasta).Year, 1, 1);
                    if (ltdFechaDesde < _dFechaIniPeriodo)
                    {
                        ltdFechaDesde = _dFechaIniPeriodo;
                    }
                }
                // First segment: the cuota must start by ltdFechaHasta. The lower month is the
                // later of month(desde) and the start month of a cuota that began in desde's year.
                // The upper month is the earlier of month(ltdFechaHasta) and the end month of a
                // cuota that ends by that year. Example: desde in July gives months 7 to 12 for a
                // cuota with no dates.
                tcFiltroMes = " and (((cuo.fecha_ini is null or cuo.fecha_ini <= " + DB.SQLString(ltdFechaHasta, 0, ' ', false) +
                              ") and " + DB.SQLIif("year(coalesce(cuo.fecha_ini," + DB.SQLString(tdFechaDesde, 0, ' ', false) +
                              ")) < year(" + DB.SQLString(tdFechaDesde, 0, ' ', false) + ")", "month(" +
                              DB.SQLString(tdFechaDesde, 0, ' ', false) + ")", DB.SQLIif("month(coalesce(cuo.fecha_ini," +
                              DB.SQLString(tdFechaDesde, 0, ' ', false) + "))>month(" + DB.SQLString(tdFechaDesde, 0, ' ', false) + ")",
                              "month(coalesce(cuo.fecha_ini," + DB.SQLString(tdFechaDesde, 0, ' ', false) + "))", "month(" +
                              DB.SQLString(tdFechaDesde, 0, ' ', false) + ")")) + " <= cuomes.mes " +
                              " and cuomes.mes <= " + DB.SQLIif("year(coalesce(cuo.fecha_fin," + DB.SQLString(ltdFechaHasta, 0, ' ', false) +
                              ")) > year(" + DB.SQLString(ltdFechaHasta, 0, ' ', false) + ")", "month(" +
                              DB.SQLString(ltdFechaHasta, 0, ' ', false) + ")", DB.SQLIif("month(coalesce(cuo.fecha_fin," +
                              DB.SQLString(ltdFechaHasta, 0, ' ', false) + ")) < month(" + DB.SQLString(ltdFechaHasta, 0, ' ', false) +
                              ")", "month(coalesce(cuo.fecha_fin," + DB.SQLString(ltdFechaHasta, 0, ' ', false) +
                              "))", "month(" + DB.SQLString(ltdFechaHasta, 0, ' ', false) + ")")) + ") ";

                // Second segment, joined by OR: the cuota must not end before ltdFechaDesde, and
                // the same month bounds are applied between ltdFechaDesde and tdFechaHasta.
                // Example: a period ending in June gives months 1 to 6 for a cuota with no dates.
                tcFiltroMes += " or ((" + "cuo.fecha_fin is null" + " or cuo.fecha_fin >= " + DB.SQLString(ltdFechaDesde, 0, ' ', false) +
                               ") and " + DB.SQLIif("year(coalesce(cuo.fecha_ini," + DB.SQLString(ltdFechaDesde, 0, ' ', false) + ")) < year(" +
                               DB.SQLString(ltdFechaDesde, 0, ' ', false) + ")", "month(" + DB.SQLString(ltdFechaDesde, 0, ' ', false) + ")",
                               DB.SQLIif("month(coalesce(cuo.fecha_ini," + DB.SQLString(ltdFechaDesde, 0, ' ', false) + "))>month(" +
                               DB.SQLString(ltdFechaDesde, 0, ' ', false) + ")", "month(coalesce(cuo.fecha_ini," +
                               DB.SQLString(ltdFechaDesde, 0, ' ', false) + "))", "month(" + DB.SQLString(ltdFechaDesde, 0, ' ', false) + ")")) +
                               " <= cuomes.mes " + " and cuomes.mes <= " + DB.SQLIif("year(coalesce(cuo.fecha_fin," +
                               DB.SQLString(tdFechaHasta, 0, ' ', false) + ")) > year(" + DB.SQLString(tdFechaHasta, 0, ' ', false) + ")",
                               "month(" + DB.SQLString(tdFechaHasta, 0, ' ', false) + ")", DB.SQLIif("month(coalesce(cuo.fecha_fin," +
                               DB.SQLString(tdFechaHasta, 0, ' ', false) + ")) < month(" + DB.SQLString(tdFechaHasta, 0, ' ', false) + ")",
                               "month(coalesce(cuo.fecha_fin," + DB.SQLString(tdFechaHasta, 0, ' ', false) + "))", "month(" +
                               DB.SQLString(tdFechaHasta, 0, ' ', false) + ")")) + ")) ";
            }
        }
    }
}
