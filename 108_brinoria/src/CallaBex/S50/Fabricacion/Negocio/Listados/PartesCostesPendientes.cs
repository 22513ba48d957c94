/*
 * Lists the lines of cost reports that have not been transferred, across the selected fiscal
 * years, so a user can pick them through the added sel column. _DataTable builds the SQL from
 * SqlQuery, Filters and GroupSort, in that order, and runs it over _Ejercicios. _TipoPartes
 * decides which tipo_alb values a line may carry, so it must be set before _DataTable runs. The
 * parameterised constructor seeds _Filtros with range bounds that Filters later turns into
 * conditions.
 */
using static CallaBex.S50.Fabricacion.Negocio.Documentos.PartesCostes;
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.listados.Clases.Listados;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public class PartesCostesPendientes : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Selects the tipo_alb condition in SqlQuery; any value other than Produccion and
        /// Transformacion admits only lines of type Vacio.
        /// </summary>
        public TipoAlb _TipoPartes;

        public override string _ReportFile
        {
            get { return "list_partes_costes_pendientes.report"; }
        }

        public PartesCostesPendientes() { }

        /// <summary>
        /// Filters are added only while _Filtros is still empty, so filters that already exist are
        /// neither merged nor overwritten. Text bounds are skipped when blank, while both date
        /// bounds are always added; each key is the filter type name plus Desde or Hasta.
        /// </summary>
        public PartesCostesPendientes(string lcParteCosteIni, string lcParteCosteFin,
            string lcTipoCosteIni, string lcTipoCosteFin, DateTime ldtFechaIni, DateTime ldtFechaFin,
            string lcOperacionIni, string lcOperacionFin)
        {
            if (this._Filtros.Count <= 0)
            {
                if (string.IsNullOrWhiteSpace(lcParteCosteIni)==false)
                    this._Filtros.Add(_Tipo_Filtro_String.ParteCoste.ToString() + "Desde", lcParteCosteIni);

                if (string.IsNullOrWhiteSpace(lcParteCosteFin) == false)
                    this._Filtros.Add(_Tipo_Filtro_String.ParteCoste.ToString() + "Hasta", lcParteCosteFin);

                if (string.IsNullOrWhiteSpace(lcTipoCosteIni) == false)
                    this._Filtros.Add(_Tipo_Filtro_String.TipoCost.ToString() + "Desde", lcTipoCosteIni);

                if (string.IsNullOrWhiteSpace(lcTipoCosteFin) == false)
                    this._Filtros.Add(_Tipo_Filtro_String.TipoCost.ToString() + "Hasta", lcTipoCosteFin);

                this._Filtros.Add(_Tipo_Filtro_Fecha.Fecha.ToString() + "Desde", ldtFechaIni);
                this._Filtros.Add(_Tipo_Filtro_Fecha.Fecha.ToString() + "Hasta", ldtFechaFin);

                if (string.IsNullOrWhiteSpace(lcOperacionIni) == false)
                    this._Filtros.Add(_Tipo_Filtro_String.OperacionFab.ToString() + "Desde", lcOperacionIni);

                if (string.IsNullOrWhiteSpace(lcOperacionFin) == false)
                    this._Filtros.Add(_Tipo_Filtro_String.OperacionFab.ToString() + "Hasta", lcOperacionFin);
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> ltc = new List<string>();

                // sel comes first and is the selection column added in _DataTable; empresa is
                // returned by the query but is not one of these columns.
                ltc = new List<string> { "sel", "numero", "tipo_coste", "nombre_tipo_coste", "fecha", "operacion", "nombre_operacion", "hora_ini", "hora_fin",
                    "unidades", "coste", "total","linea"};

                return ltc;
            }
        }

        public override DataTable _DataTable()
        {
            DataTable ltbResult = new DataTable();

            string sqlQry = string.Empty;
        
            sqlQry = this.SqlQuery();
            sqlQry = sqlQry + this.Filters();
            sqlQry = sqlQry + this.GroupSort();
            // Runs the query over the fiscal years in _Ejercicios; the query names its tables
            // through the multiples_ejercicios database.
            DB.SQLExecEjer(sqlQry, ref ltbResult, this._Ejercicios);

            // Adds the boolean sel column when the query does not return it; rows already in the
            // table take the default false, so every line starts unselected.
            if (ltbResult.Columns.Contains("sel") == false)
            {
                DataColumn loCol = new DataColumn("sel", typeof(System.Boolean));
                loCol.DefaultValue = false;

                ltbResult.Columns.Add(loCol);
            }

            return ltbResult;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The argument is ignored in favour of this fixed map; linea gets no caption here.
            Dictionary<string, string> dic = new Dictionary<string, string>()
            {
                { "sel", "S."},
                { "numero", "Número parte"},
                { "tipo_coste", "Tipo coste"},
                { "nombre_tipo_coste", "Nombre tipo coste"},
                { "fecha", "Fecha"},
                { "operacion", "Operación"},
                { "nombre_operacion", "Nombre operación"},
                { "hora_ini", "Hora inicio"},
                { "hora_fin", "Hora fin"},
                { "unidades", "Unidades"},
                { "coste", "Coste"},
                { "total", "Total"}
            };
            base._SetColumnCaptions(dic);
        }

        public override void _SetColumnMasks()
        {
            // Also returns early when the result has no rows, so masks are set only when rows
            // exist.
            if (this._Resultados == null || this._Resultados.Rows.Count == 0)
            {
                return;
            }

            foreach (DataColumn lcCol in this._Resultados.Columns)
            {
                switch (lcCol.ColumnName.ToString().Trim())
                {
                    case "unidades":
                        lcCol.ExtendedProperties.Add("Mascara", this._Mascara_Unidades);
                        break;
                    case "coste":
                        lcCol.ExtendedProperties.Add("Mascara", this._Mascara_Precios);
                        break;
                    case "total":
                        lcCol.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
                        break;
                    default:
                        break;
                }
            }
            base._SetColumnMasks();
        }

        private string SqlQuery()
        {
            // Joins header and line tables on company and number. The tipo_alb condition below is
            // appended to this join's ON clause, so it must be added before the next joins.
            string sqlQry = "select C.empresa, C.numero, C.tipo_coste, T.nombre as nombre_tipo_coste, D.fecha, D.operacion, O.nombre as nombre_operacion, " + 
                                " D.hora_ini, D.hora_fin, D.unidades, D.coste, D.total, D.linea " +
                                " from [multiples_ejercicios].dbo.C_PARTES C " +
                                " inner join [multiples_ejercicios].dbo.D_PARTES D on C.empresa = D.empresa AND C.numero = D.numero ";

            // For Produccion, a line qualifies with type Vacio, or with type Produccion and an
            // empty albaran; Transformacion works the same way with its own type; any other value
            // keeps only Vacio lines. The enum values are written into the SQL as integers.
            switch (this._TipoPartes)
            {
                case TipoAlb.Produccion:
                    sqlQry = sqlQry + " AND (D.tipo_alb = " + (int)TipoAlb.Vacio + " OR (D.tipo_alb = " + (int)TipoAlb.Produccion + " AND D.albaran = '')) ";
                    break;
                case TipoAlb.Transformacion:
                    sqlQry = sqlQry + " AND (D.tipo_alb = " + (int)TipoAlb.Vacio + " OR (D.tipo_alb = " + (int)TipoAlb.Transformacion + " AND D.albaran = '')) ";
                    break;
                default:
                    sqlQry = sqlQry + " AND (D.tipo_alb = " + (int)TipoAlb.Vacio + ") ";
                    break;
            }

            // Only headers with traspasado 0 are listed, together with the company condition that
            // _Consolida builds for C.empresa.
            sqlQry = sqlQry + " inner join [multiples_ejercicios].dbo.TIPO_COST T on C.tipo_coste = T.codigo " +
                              " inner join [multiples_ejercicios].dbo.OPERACION O on D.operacion = O.codigo " +
                              " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("C.empresa", false, false) +
                              " AND C.traspasado = 0 ";
            return sqlQry;
        }

        private string Filters()
        {
            string sqlQry = string.Empty;

            // Each fragment is an AND condition for one range type and reads the Desde/Hasta
            // entries that the constructor adds; the aliases c and d refer to the header and line
            // tables in SqlQuery.
            sqlQry = sqlQry + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.ParteCoste, "c", "numero", _Operador_Condicional.And, false) +
                this._Filtro_String(this._Filtros, _Tipo_Filtro_String.TipoCost, "c", "tipo_coste", _Operador_Condicional.And, false) +
                this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "d", "fecha", _Operador_Condicional.And) +
                this._Filtro_String(this._Filtros, _Tipo_Filtro_String.OperacionFab, "d", "operacion", _Operador_Condicional.And, false);

            return sqlQry;
        }

        private string GroupSort()
        {

            string sqlAgrupacion = string.Empty;
            string sqlQry = string.Empty;

            // Rows come out by company, report number and line, which keeps each report's lines
            // together and in order.
            sqlAgrupacion = " ORDER BY c.empresa, c.numero, d.linea ";

            sqlQry = sqlQry + sqlAgrupacion;
            return sqlQry;
        }
    }
}
