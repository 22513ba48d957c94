/*
 * Builds a report of stock held on deposit, set against what was later sold. It reads the deposit
 * note tables (D_ALBDEP/C_ALBDEP) and LEFT JOINs a grouped subquery over sales note lines with
 * DOC=2 (D_ALBVEN/C_ALBVEN), which supplies sold units, amounts and the last sale date. _DataTable
 * reads two grouping options and stores them in fields. It then runs one of four query builders
 * and the matching post-processor, which reorders columns and inserts bold heading, subtotal and
 * final total rows. _ReportFile, _ReportColumns and _NavigateButtons read those same fields, so
 * they only reflect the current options after _DataTable has run; _Navigate acts on a chosen row
 * of the result.
 */
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.botones.Clases;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Deposit listing built on DocumentosVenta. Its only per-run state is the pair of grouping
    /// flags written by _DataTable; the other overridden members branch on those flags, so a report
    /// layout, its column list and its navigation buttons always describe the grouping of the last
    /// data load.
    /// </summary>
    class DepositosVendedor : DocumentosVenta
    {
        /// <summary>
        /// Company code read once, when the object is built, from the global variable "wc_empresa".
        /// _Navigate needs it to open a deposit document, and it will not navigate when this is
        /// blank.
        /// </summary>
        protected string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Global "wl_color" switch. When true, the post-processors sort by talla and color as
        /// well, and _ReportColumns adds those two columns with their entity definitions.
        /// </summary>
        private bool lTallasYColores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        public DepositosVendedor()
            : base()
        {
        }

        /// <summary>
        /// Set only in _DataTable from the "lAgrupadoporvendedo" option. Together with
        /// lPorProvincia it picks the query, the post-processor, the layout file, the leading
        /// columns and the navigation buttons.
        /// </summary>
        private bool lPorVendedor;
        private bool lPorProvincia;

        /// <summary>
        /// Layout chosen from the two grouping flags: both give opc1, seller only gives opc2,
        /// province only gives opc3, and neither gives opc4. Before the first _DataTable call both
        /// flags are false, so opc4 is returned.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (lPorVendedor && lPorProvincia) return "list_depositosvendedor_opc1.report";
                if (lPorVendedor) return "list_depositosvendedor_opc2.report";
                if (lPorProvincia) return "list_depositosvendedor_opc3.report";
                return "list_depositosvendedor_opc4.report";
            }
        }
        /// <summary>
        /// Entry point for the report data. It refreshes the grouping flags, runs the matching
        /// query and, only when rows come back, rewrites the currency codes and hands the table to
        /// the matching post-processor. An empty result is returned as the raw query table, with no
        /// total rows added.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable tdtResultados = new DataTable();
            // Both option reads default to false. Keeping the values in fields is what lets the
            // later property getters agree with the data produced here.
            lPorVendedor = _Opcion_Logico("lAgrupadoporvendedo", false);
            lPorProvincia = _Opcion_Logico("lAgrupadoporprovinc", false);

            if (lPorVendedor && lPorProvincia) { tdtResultados = DataTableAgrupadoProvinciaVendedor(); }
            else if (lPorVendedor) { tdtResultados = DataTableAgrupadoVendedor(); }
            else if (lPorProvincia) { tdtResultados = DataTableAgrupadoProvincia(); }
            else tdtResultados = DataTableSinAgrupar();

            // The post-processors read row 0 straight away to seed their first group, so they must
            // not run on an empty table; this guard covers that.
            if (tdtResultados.Rows.Count > 0)
            {
                foreach (DataRow fila in tdtResultados.Rows)
                {
                    // Each non-null currency code is swapped for its display symbol before any
                    // reshaping, so heading and total rows inserted later never go through this
                    // lookup. Null codes are left as they are.
                    if (fila["divisa"] != DBNull.Value)
                        fila["divisa"] = Divisa._ObtenerSimboloDivisa(Convert.ToString(fila["divisa"]));
                }

                // Same four-way choice as above, so each table always reaches the post-processor
                // written for its own column set.
                if (lPorVendedor && lPorProvincia) { tdtResultados = _DepositosAgrupadoProvinciaVendedor(tdtResultados); }
                else if (lPorVendedor) { tdtResultados = _DepositosAgrupadoVendedor(tdtResultados); }
                else if (lPorProvincia) { tdtResultados = _DepositosAgrupadoProvincia(tdtResultados); }
                else tdtResultados = _DepositosSinAgrupar(tdtResultados);
            }
            return tdtResultados;
        }

        /// <summary>
        /// Ungrouped variant: one row per seller, client, article, talla, color and currency. The
        /// deposit lines themselves give both the deposited and the sold figures, and the sales
        /// subquery is joined only to add the last sale date and its doc value.
        /// </summary>
        private DataTable DataTableSinAgrupar()
        {
            DataTable tdtResultados = new DataTable();
            string lcSQL_tmp = String.Empty;
            // Sales subquery. It is grouped by the same six keys that the outer LEFT JOIN matches
            // on (codigo, codigo1 and codigo2 stand for seller, client and article), so each
            // deposit group meets at most one row from it and the outer MAX picks that row's
            // values unchanged.
            lcSQL_tmp = "SELECT MAX(ven.codigo) as codigo, MAX(ven.nombre) as nombre, MAX(cli.codigo) as codigo1, MAX(cli.nombre) as nombre1, MAX(art.codigo) as codigo2, MAX(art.nombre) as nombre2, MAX(c.fecha) AS fechaVenta, SUM(D.UNIDADES) AS unidades_vendidas, MAX(C.DIVISA) AS divisa, SUM(d.importe) AS importe_vendido, SUM(d.importediv) AS divisa_importe_vendido, MAX(c.letra) as letra, MAX(c.numero) as documento, MAX(d.talla) as talla , MAX(d.color)  as color, MAX(d.doc) as doc" +
                        " FROM  " + DB.SQLDatabase("gestion", "D_ALBVEN") + " d" +
                        " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBVEN") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                        " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                        " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                        " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo" +
                        " WHERE d.DOC=2 AND" + EW_GLOBAL._Consolida("c.empresa", false, false, "");
            // Filtramos
            lcSQL_tmp += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            // The subquery gets the same date, client, seller, article and route filters as the
            // outer query, so the last sale shown falls inside the period and scope the user
            // chose.
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);

            //Divisa
            lcSQL_tmp += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // The grouping keys must stay in step with the ON clause of the join below; adding or
            // dropping a key here changes how many rows match per deposit group.
            lcSQL_tmp += " GROUP BY c.vendedor, c.cliente, d.articulo, d.talla, d.color, c.divisa ";

            // Sold and pending figures are prorated by servidas. Example: a line with unidades 10,
            // servidas 4 and importe 50 gives unidades_vendidas 4, importe_vendido 4*(50/10)=20,
            // unidades_deposito 6 and importe_deposito 30. The divisa_ columns do the same with
            // importediv. fechaDipo is the latest deposit note date, and ultima_venta comes from
            // the joined sales row.
            DB.SQLExec("SELECT MAX(ven.codigo)                                      as vendedor," +
                      " MAX(ven.nombre)                                        as nombre_vendedor," +
                      " MAX(cli.codigo)                                        as cliente," +
                      " MAX(cli.nombre)                                        as nombre_cliente," +
                      " MAX(art.codigo)                                        as articulo," +
                      " MAX(art.nombre)                                        as nombre," +
                      " MAX(c.fecha)                                           as fechaDipo," +
                      "MAX(c.Divisa)                                          as divisa," +
                      " SUM(d.servidas)                                        as unidades_vendidas," +
                      " SUM(d.servidas*(d.importe/d.unidades))                 as importe_vendido," +
                      " SUM(d.servidas*(d.importediv/d.unidades))              as divisa_importe_vendido," +
                      " SUM(d.unidades-d.servidas)                             as unidades_deposito," +
                      " SUM((d.unidades-d.servidas)*(d.importe/d.unidades))    as importe_deposito," +
                      " SUM((d.unidades-d.servidas)*(d.importediv/d.unidades)) as divisa_importe_deposito," +
                      " MAX(c.letra)                                           as letra," +
                      " MAX(c.numero)                                          as documento," +
                      " MAX(d.talla)                                           as talla," +
                      " MAX(d.color)                                           as color," +
                      " MAX(tmp.fechaVenta)                                    as ultima_venta," +
                      " MAX(tmp.doc)                                           as doc" +
                      " FROM " + DB.SQLDatabase("gestion", "D_ALBDEP") + " d" +
                      " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBDEP") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                      " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                      " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                      " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                      " LEFT JOIN (" + lcSQL_tmp + ") tmp ON tmp.codigo=c.vendedor AND tmp.codigo1=c.cliente AND tmp.codigo2=d.articulo AND tmp.talla=d.talla AND tmp.color=d.color AND tmp.Divisa=c.divisa" +
                      " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "") +
                      _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And) +
                      _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false) +
                      _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false) +
                      _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false) +
                      _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false) +
                      _DivisaConfig.ObtenerFiltroDivisa("divisa", "c") +
                      " GROUP BY c.vendedor, c.cliente, d.articulo, d.talla, d.color, c.divisa  ",
                      ref tdtResultados);
            // The columns come back under the aliases above; _DepositosSinAgrupar picks them by
            // those names, so renaming an alias here means changing its column list too.
            return tdtResultados;
        }

        /// <summary>
        /// Province variant. It keeps the ungrouped keys, adds the client's province, a province
        /// taken from the contado table and the province name, and takes its sold figures from the
        /// sales subquery instead of from servidas.
        /// </summary>
        private DataTable DataTableAgrupadoProvincia()
        {
            DataTable tdtResultados = new DataTable();
            string lcSQL_tmp = String.Empty;
            // Same sales subquery as the ungrouped case, plus cli.provincia. The join below does
            // not match on province, but it does match on client, and province comes from the
            // client row.
            lcSQL_tmp = "SELECT MAX(ven.codigo) as codigo, MAX(ven.nombre) as nombre, MAX(cli.provincia) as provincia, MAX(cli.codigo) as codigo1, MAX(cli.nombre) as nombre1, MAX(art.codigo) as codigo2, MAX(art.nombre) as nombre2, MAX(c.fecha) AS fechaVenta, SUM(D.UNIDADES) AS unidades_vendidas, MAX(C.DIVISA) AS divisa, SUM(d.importe) AS importe_vendido, SUM(d.importediv) AS divisa_importe_vendido, MAX(c.letra) as letra, MAX(c.numero) as documento, MAX(d.talla) as talla , MAX(d.color)  as color, MAX(d.doc) as doc" +
                       " FROM  " + DB.SQLDatabase("gestion", "D_ALBVEN") + " d" +
                       " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBVEN") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                       " WHERE d.DOC=2 AND" + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            lcSQL_tmp += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);

            //Divisa
            lcSQL_tmp += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // The subquery also groups by cli.provincia; every other key is the same as in the
            // outer GROUP BY.
            lcSQL_tmp += " GROUP BY cli.provincia, c.vendedor, c.cliente, d.articulo, d.talla, d.color, c.divisa  ";

            // Sold units and amounts are MAX over the joined subquery row rather than SUM. A group
            // with three deposit lines would meet the same sales row three times, so SUM would
            // triple it while MAX reports it once. The deposit figures still use SUM over the
            // deposit lines.
            DB.SQLExec("SELECT MAX(ven.codigo) as vendedor," +
                       " MAX(ven.nombre) as nombre_vendedor," +
                       " MAX(cli.provincia) as provincia," +
                       " MAX(con.provincia) as provincia_contado," +
                       " MAX(provincias.nombre) as nombre_provincia," +
                       " MAX(cli.codigo) as cliente," +
                       " MAX(cli.nombre) as nombre_cliente," +
                       " MAX(art.codigo) as articulo," +
                       " MAX(art.nombre) as nombre," +
                       " MAX(c.fecha) as fechaDipo," +
                       "MAX(c.Divisa) as divisa," +
                       " MAX(tmp.unidades_vendidas) as unidades_vendidas," +
                       " MAX(tmp.importe_vendido) as importe_vendido," +
                       " MAX(tmp.divisa_importe_vendido) as divisa_importe_vendido," +
                       " SUM(d.unidades-d.servidas) as unidades_deposito," +
                       " SUM((d.unidades-d.servidas)*(d.importe/d.unidades)) as importe_deposito," +
                       " SUM((d.unidades-d.servidas)*(d.importediv/d.unidades)) as divisa_importe_deposito," +
                       " MAX(c.letra) as letra," +
                       " MAX(c.numero) as documento," +
                       " MAX(d.talla) as talla," +
                       " MAX(d.color) as color," +
                       " MAX(tmp.fechaVenta) as ultima_venta," +
                       " MAX(tmp.doc) as doc" +
                       " FROM " + DB.SQLDatabase("gestion", "D_ALBDEP") + " d" +
                       " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBDEP") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "contado") + " con ON con.numero=c.numero and con.tipo ='4'" +
                       " LEFT JOIN " + DB.SQLDatabase("comunes", "provincias") + " provincias ON provincias.codigo=cli.provincia" +
                       " LEFT JOIN (" + lcSQL_tmp + ") tmp ON tmp.codigo=c.vendedor AND tmp.codigo1=c.cliente AND tmp.codigo2=d.articulo AND tmp.talla=d.talla AND tmp.color=d.color AND tmp.Divisa=c.divisa" +
                       " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "") +
                       _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false) +
                       _DivisaConfig.ObtenerFiltroDivisa("divisa", "c") +
                       " GROUP BY cli.provincia, con.provincia, c.vendedor, c.cliente, d.articulo, d.talla, d.color, c.divisa  ",
                       ref tdtResultados);

            // When the contado table gives a non-blank province that differs from the client's,
            // the contado one replaces it. Example: provincia "08" and provincia_contado "43"
            // leave "43" in provincia. A blank contado value keeps the client's province.
            if (tdtResultados.Rows.Count > 0)
            {
                foreach (DataRow row in tdtResultados.Rows)
                {
                    if (!string.IsNullOrEmpty(row["provincia_contado"].ToString().TrimEnd()) && row["provincia_contado"].ToString().TrimEnd() != row["provincia"].ToString().TrimEnd())
                    {
                        row["provincia"] = row["provincia_contado"].ToString().TrimEnd();
                    }
                }
                // The helper column is dropped once it has been applied. It is only dropped when
                // there are rows, but the later column projection does not ask for it in either
                // case.
                tdtResultados.Columns.Remove("provincia_contado");
            }

            return tdtResultados;
        }

        /// <summary>
        /// Seller variant. Rows are keyed by seller, article, talla, color and currency with no
        /// client key, so one row adds up the deposits of every client that seller served for that
        /// article.
        /// </summary>
        private DataTable DataTableAgrupadoVendedor()
        {
            DataTable tdtResultados = new DataTable();
            string lcSQL_tmp = String.Empty;
            // In this subquery codigo1 is the article code (not the client as in the other
            // variants), and the ON clause below matches it against d.articulo. It also returns
            // MAX(d.fecha) as Ultima_venta, which the outer query reads.
            lcSQL_tmp = "SELECT MAX(ven.codigo) as codigo, MAX(ven.nombre) as nombre,MAX(art.codigo) as codigo1, MAX(art.nombre) as nombre1, MAX(c.fecha) AS fechaVenta, SUM(D.UNIDADES) AS unidades_vendidas, MAX(C.DIVISA) AS divisa, SUM(d.importe) AS importe_vendido, SUM(d.importediv) AS divisa_importe_vendido, MAX(c.letra) as letra, MAX(d.fecha) as Ultima_venta, MAX(c.numero) as documento, MAX(d.talla) as talla , MAX(d.color)  as color, MAX(d.doc) as doc" +
                          " FROM  " + DB.SQLDatabase("gestion", "D_ALBVEN") + " d" +
                          " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBVEN") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                          " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                          " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                          " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                          " WHERE d.DOC=2 AND" + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            lcSQL_tmp += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);

            //Divisa
            lcSQL_tmp += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // Sales are grouped by the same five keys the join uses, giving at most one sales row
            // per outer group.
            lcSQL_tmp += " GROUP BY c.vendedor, d.articulo, d.talla, d.color, c.divisa  ";

            DB.SQLExec(lcSQL_tmp, ref tdtResultados);

            // Here fechaVenta is the latest deposit note date (c.fecha), while the last sale date
            // comes through as Ultima_venta from the subquery. The client filter still limits the
            // deposit lines even though client is not a grouping key.
            DB.SQLExec("SELECT MAX(ven.codigo) as vendedor," +
                       " MAX(ven.nombre) as nombre_vendedor," +
                       " MAX(art.codigo) as articulo," +
                       " MAX(art.nombre) as nombre," +
                       " MAX(c.fecha) as fechaVenta," +
                       "MAX(c.Divisa) as divisa," +
                       " SUM(d.unidades-d.servidas) as unidades_deposito," +
                       " SUM((d.unidades-d.servidas)*(d.importe/d.unidades)) as importe_deposito," +
                       " SUM((d.unidades-d.servidas)*(d.importediv/d.unidades)) as divisa_importe_deposito," +
                       " MAX(tmp.Ultima_venta) as Ultima_venta," +
                       " MAX(tmp.unidades_vendidas) as unidades_vendidas," +
                       " MAX(tmp.importe_vendido) as importe_vendido ," +
                       " MAX(tmp.divisa_importe_vendido) as divisa_importe_vendido," +
                       " MAX(c.letra) as letra," +
                       " MAX(c.numero) as documento," +
                       " MAX(tmp.doc) as doc," +
                       " MAX(d.talla) as talla," +
                       " MAX(d.color) as color" +
                       " FROM " + DB.SQLDatabase("gestion", "D_ALBDEP") + " d" +
                       " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBDEP") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                       " LEFT JOIN (" + lcSQL_tmp + ") tmp ON tmp.codigo=c.vendedor AND tmp.codigo1=d.articulo AND tmp.talla=d.talla AND tmp.color=d.color AND tmp.Divisa=c.divisa" +
                       " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "") +
                       _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false) +
                       _DivisaConfig.ObtenerFiltroDivisa("divisa", "c") +
                       " GROUP BY c.vendedor, d.articulo, d.talla, d.color, c.divisa  ",
                       ref tdtResultados);
            // The column names here (vendedor, nombre_vendedor, Ultima_venta and so on) are what
            // _DepositosAgrupadoVendedor projects by name.
            return tdtResultados;
        }

        /// <summary>
        /// Province and seller variant. The outer rows are split by talla and color, but the sales
        /// subquery is not. Its per-article sales totals are therefore repeated on every talla and
        /// color row of the same province, seller, article and currency.
        /// </summary>
        private DataTable DataTableAgrupadoProvinciaVendedor()
        {
            DataTable tdtResultados = new DataTable();
            string lcSQL_tmp = String.Empty;
            // Subquery keyed by province, seller, article and currency only. In it codigo is the
            // seller and codigo1 is the article, as the join below expects.
            lcSQL_tmp = "SELECT  " +
                            " MAX(cli.provincia)   as provincia," +
                            " MAX(ven.codigo)   as codigo," +
                            " MAX(ven.nombre)   as nombre," +
                            " MAX(art.codigo)   as codigo1," +
                            " MAX(art.nombre)   as nombre1," +
                            " MAX(c.fecha)      as fechaVenta," +
                            " SUM(D.UNIDADES)   as unidades_vendidas," +
                            " SUM(d.importe)    as importe_vendido," +
                            " MAX(C.DIVISA)     as divisa," +
                            " SUM(d.importediv) as divisa_importe_vendido," +
                            " MAX(d.fecha)      as Ultima_venta," +
                            " MAX(d.doc)        as doc" +
                            " FROM  " + DB.SQLDatabase("gestion", "D_ALBVEN") + " d" +
                            " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBVEN") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                            " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                            " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                            " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                            " WHERE d.DOC=2 AND" + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            lcSQL_tmp += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcSQL_tmp += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);

            //Divisa
            lcSQL_tmp += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // No talla or color key here. That is why the join below matches only on province,
            // seller code, article code and currency.
            lcSQL_tmp += " GROUP BY cli.provincia, c.vendedor, d.articulo, c.divisa  ";

            DB.SQLExec(lcSQL_tmp, ref tdtResultados);

            // fechaDeposito holds the latest deposit date. The contado join supplies
            // provincia_contado and is also an extra GROUP BY key, so deposit notes with different
            // contado provinces fall into separate rows.
            DB.SQLExec("SELECT " +
                       " MAX(cli.provincia) as provincia," +
                       " MAX(con.provincia) as provincia_contado," +
                       " MAX(ven.codigo) as vendedor," +
                       " MAX(ven.nombre) as nombre_vendedor," +
                       " MAX(art.codigo) as articulo," +
                       " MAX(art.nombre) as nombre," +
                       " MAX(c.fecha) as fechaDeposito," +
                       "MAX(c.Divisa) as divisa," +
                       " SUM(d.unidades-d.servidas) as unidades_deposito," +
                       " SUM((d.unidades-d.servidas)*(d.importe/d.unidades)) as importe_deposito," +
                       " SUM((d.unidades-d.servidas)*(d.importediv/d.unidades)) as divisa_importe_deposito," +
                       " MAX(tmp.Ultima_venta) as Ultima_venta," +
                       " MAX(tmp.unidades_vendidas) as unidades_vendidas," +
                       " MAX(tmp.importe_vendido) as importe_vendido ," +
                       " MAX(tmp.divisa_importe_vendido) as divisa_importe_vendido," +
                       " MAX(c.letra) as letra," +
                       " MAX(c.numero) as documento," +
                       " MAX(tmp.doc) as doc," +
                       " MAX(d.talla) as talla," +
                       " MAX(d.color) as color," +
                       " MAX(cli.codigo) as cliente" +
                       " FROM " + DB.SQLDatabase("gestion", "D_ALBDEP") + " d" +
                       " INNER JOIN " + DB.SQLDatabase("gestion", "C_ALBDEP") + " c ON d.EMPRESA=c.EMPRESA and d.numero=c.numero and d.LETRA=c.LETRA" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "vendedor") + " ven ON ven.codigo=c.vendedor" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "articulo") + " art ON art.codigo=d.articulo" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + " cli ON cli.codigo=c.cliente" +
                       " LEFT JOIN " + DB.SQLDatabase("gestion", "contado") + " con ON con.numero=c.numero and con.tipo ='4'" +
                       " LEFT JOIN (" + lcSQL_tmp + ") tmp ON tmp.provincia=cli.provincia AND tmp.codigo=ven.codigo AND tmp.codigo1=art.codigo AND tmp.Divisa=c.divisa" +
                       " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "") +
                       _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false) +
                       _Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false) +
                       _DivisaConfig.ObtenerFiltroDivisa("divisa", "c") +
                       " GROUP BY cli.provincia, con.provincia, c.vendedor, d.articulo, d.talla, d.color, c.divisa  ",
                       ref tdtResultados);

            // Same province override as in the province variant. Rows with a contado province move
            // under that province before _DepositosAgrupadoProvinciaVendedor sorts them.
            if (tdtResultados.Rows.Count > 0)
            {
                foreach (DataRow row in tdtResultados.Rows)
                {
                    if (!string.IsNullOrEmpty(row["provincia_contado"].ToString().TrimEnd()) && row["provincia_contado"].ToString().TrimEnd() != row["provincia"].ToString().TrimEnd())
                    {
                        row["provincia"] = row["provincia_contado"].ToString().TrimEnd();
                    }
                }
                tdtResultados.Columns.Remove("provincia_contado");
            }
            return tdtResultados;
        }


        /// <summary>
        /// Trims trailing spaces from one column of every row, and does nothing when the table
        /// lacks that column. Convert.ToString turns DBNull into an empty string, so null cells
        /// come out as "".
        /// </summary>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref System.Data.DataTable ldtResultados)
        {
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow row in ldtResultados.Rows)
                    row[tcNombreCampo] = Convert.ToString(row[tcNombreCampo]).TrimEnd();
            }
        }

        /// <summary>
        /// Post-processor for the ungrouped table. It sorts, projects the columns into a fixed
        /// order and inserts a heading and a subtotal per seller plus a final total. Column order
        /// matters: the totaliser writes seller code and name by position 0 and 1 (cliente and
        /// nombre_cliente here) and the subtotal label into position 1.
        /// </summary>
        private System.Data.DataTable _DepositosSinAgrupar(System.Data.DataTable tdtBase)
        {
            System.Data.DataTable tdtResultados = null;
            System.Data.DataView pDataView = null;
            List<string> lTotalizarCampos = new List<string>();
            List<string> lAgrupCampos = new List<string>();
            List<int> lAgrupPos = new List<int>();
            List<string> lOrdNoTotCampos = new List<string>();
            List<string> lUpCampos = new List<string>();

            lUpCampos.Add("ultima_venta");

            // These two lists pair up by index: a seller heading row copies vendedor into column 0
            // and nombre_vendedor into column 1.
            lAgrupCampos.Add("vendedor");
            lAgrupCampos.Add("nombre_vendedor");
            lAgrupPos.Add(0);
            lAgrupPos.Add(1);

            pDataView = new System.Data.DataView(tdtBase);
            // Sorting by seller first is required, because the totaliser closes a group as soon as
            // the vendedor value changes from one row to the next. Unsorted input would split one
            // seller into several subtotals.
            if (lTallasYColores)
                pDataView.Sort = "vendedor asc, cliente asc, articulo asc, talla asc, color asc";
            else
                pDataView.Sort = "vendedor asc, cliente asc, articulo asc";

            // ToTable(false, ...) keeps every row, including duplicates, and fixes the column
            // order that the positional writes in the totaliser depend on.
            tdtResultados = pDataView.ToTable(false, new string[18] { "cliente", "nombre_cliente", "articulo", "talla", "color", "unidades_deposito", "unidades_vendidas", "divisa", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido", "ultima_venta", "vendedor", "nombre_vendedor", "documento", "letra", "doc" });

            // Client names are trimmed so that padded database values do not carry trailing blanks
            // into the report.
            suprimirEspaciosCampo("nombre_cliente", ref tdtResultados);

            List<string> lOrdCampos = new List<string>();
            lOrdCampos.Add("vendedor");
            lOrdCampos.Add("cliente");
            lOrdCampos.Add("articulo");
            lOrdCampos.Add("talla");
            lOrdCampos.Add("color");

            // Which columns get totals depends on the currency option. With all currencies only
            // the unit counts are added. When the chosen currency equals the company currency
            // (EW_GLOBAL._Moneda._Codigo) the base amounts are added as well. For any other
            // currency both the base and the divisa_ amounts are added.
            if (_DivisaConfig._DivisaTodas)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas" };
            }
            else if (_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas", "importe_deposito", "importe_vendido" };
            }
            else
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido" };
            }

            // "vendedor" is the break column and 1 is the label column, so subtotal rows read
            // "TOTAL VENDEDOR: <code>" in nombre_cliente.
            TotalizarListadoAgrupadoPorVendedor(ref tdtResultados, "vendedor", lTotalizarCampos, 1, "TOTAL VENDEDOR", lAgrupCampos, lAgrupPos);
            return tdtResultados;
        }

        /// <summary>
        /// Post-processor for the seller-grouped table. Here columns 0 and 1 are vendedor and
        /// nombre_vendedor themselves, so a heading row shows the seller in its own columns and the
        /// subtotal label lands in nombre_vendedor.
        /// </summary>
        private DataTable _DepositosAgrupadoVendedor(System.Data.DataTable tdtBase)
        {
            System.Data.DataTable tdtResultados = null;
            System.Data.DataView pDataView = null;
            List<string> lTotalizarCampos = new List<string>();
            List<string> lAgrupCampos = new List<string>();
            List<string> lOrdNoTotCampos = new List<string>();
            List<string> lUpCampos = new List<string>();

            lUpCampos.Add("Ultima_venta");

            // Heading rows copy vendedor to position 0 and nombre_vendedor to position 1, matching
            // the projection below.
            List<int> lAgrupPosCant = new List<int>();
            lAgrupPosCant.Add(0);
            lAgrupPosCant.Add(1);
            lAgrupCampos.Add("vendedor");
            lAgrupCampos.Add("nombre_vendedor");

            pDataView = new System.Data.DataView(tdtBase);
            // Seller must stay the first sort key for the totaliser's break on vendedor; talla and
            // color are added only when that global switch is on.
            if (lTallasYColores)
                pDataView.Sort = "vendedor asc, articulo asc,  talla asc, color asc";
            else
                pDataView.Sort = "vendedor asc, articulo asc";

            // Sixteen columns with vendedor first. The last sale column is requested as
            // "Ultima_venta", the alias this variant's query produces.
            tdtResultados = pDataView.ToTable(false, new string[16] { "vendedor", "nombre_vendedor", "articulo", "talla", "color", "unidades_deposito", "unidades_vendidas", "divisa", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido", "Ultima_venta", "documento", "letra", "doc" });

            // Here the seller name is the column trimmed, because there is no client name in this
            // variant.
            suprimirEspaciosCampo("nombre_vendedor", ref tdtResultados);

            if (lTallasYColores)
            {
                List<string> lOrdCampos = new List<string>();
                lOrdCampos.Add("vendedor");
                lOrdCampos.Add("articulo");
                lOrdCampos.Add("talla");
                lOrdCampos.Add("color");
            }
            else
            {
                List<string> lOrdCampos = new List<string>();
                lOrdCampos.Add("vendedor");
                lOrdCampos.Add("articulo");
            }

            // Same currency rule as in the ungrouped case, with the deposit amounts listed before
            // the sold ones; the order only affects the order in which the totaliser fills the
            // cells.
            if (_DivisaConfig._DivisaTodas)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas" };
            }
            else if (_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "importe_deposito", "unidades_vendidas", "importe_vendido" };
            }
            else
            {
                lTotalizarCampos = new List<string>()
                {
                    "unidades_deposito",
                    "importe_deposito",
                    "divisa_importe_deposito",
                    "unidades_vendidas",
                    "importe_vendido",
                    "divisa_importe_vendido"
                };
            }

            // Headings and subtotals break on vendedor, with the label in column 1.
            TotalizarListadoAgrupadoPorVendedor(ref tdtResultados, "vendedor", lTotalizarCampos, 1, "TOTAL VENDEDOR", lAgrupCampos, lAgrupPosCant);

            return tdtResultados;
        }

        /// <summary>
        /// Post-processor for the province table. It sorts by province and then seller, keeps the
        /// client columns first, and uses the province/seller totaliser, which adds province
        /// headings, seller headings and subtotals for both levels.
        /// </summary>
        private DataTable _DepositosAgrupadoProvincia(System.Data.DataTable tdtBase)
        {
            System.Data.DataTable tdtResultados = null;
            System.Data.DataView pDataView = null;
            List<string> lTotalizarCampos = new List<string>();
            List<string> lAgrupCampos = new List<string>();
            List<string> lOrdNoTotCampos = new List<string>();
            List<string> lUpCampos = new List<string>();

            lUpCampos.Add("ultima_venta");

            // Province then seller is the nesting TotalizarListadoPorProvincia walks; it closes a
            // seller group on a vendedor change and a province group on a provincia change.
            pDataView = new System.Data.DataView(tdtBase);
            if (lTallasYColores)
                pDataView.Sort = "provincia asc, vendedor asc, cliente asc, articulo asc, talla asc, color asc";
            else
                pDataView.Sort = "provincia asc, vendedor asc, cliente asc, articulo asc";

            // Nineteen columns: the ungrouped set plus provincia at the end. Column 0 is cliente
            // and column 1 is nombre_cliente, which receive the seller heading and every subtotal
            // label.
            tdtResultados = pDataView.ToTable(false, new string[19] { "cliente", "nombre_cliente", "articulo", "talla", "color", "unidades_deposito", "unidades_vendidas", "divisa", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido", "ultima_venta", "vendedor", "nombre_vendedor", "documento", "letra", "doc", "provincia" });

            // Client names are trimmed so padded values do not reach the report.
            suprimirEspaciosCampo("nombre_cliente", ref tdtResultados);

            if (lTallasYColores)
            {
                List<string> lOrdCampos = new List<string>();
                lOrdCampos.Add("vendedor");
                lOrdCampos.Add("cliente");
                lOrdCampos.Add("articulo");
                lOrdCampos.Add("talla");
                lOrdCampos.Add("color");
            }
            else
            {
                List<string> lOrdCampos = new List<string>();
                lOrdCampos.Add("vendedor");
                lOrdCampos.Add("cliente");
                lOrdCampos.Add("articulo");
            }

            // Totals follow the same currency rule as the other post-processors: units only, units
            // plus base amounts, or units plus base and divisa_ amounts.
            if (_DivisaConfig._DivisaTodas)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas" };
            }
            else if (_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas", "importe_deposito", "importe_vendido" };
            }
            else
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido" };
            }

            // The province/seller walk also adds the codtitulo column, filled on each seller
            // heading row.
            TotalizarListadoPorProvincia(ref tdtResultados, lTotalizarCampos);
            return tdtResultados;
        }

        /// <summary>
        /// Post-processor for the province and seller table. It sorts, projects with vendedor first
        /// and inserts province headings, seller subtotals, province subtotals and a final total,
        /// with no seller heading rows.
        /// </summary>
        private DataTable _DepositosAgrupadoProvinciaVendedor(System.Data.DataTable tdtBase)
        {
            System.Data.DataTable tdtResultados = null;
            List<string> lAgrupCampos = new List<string>();
            List<string> lTotalizarCampos = new List<string>();
            List<string> lOrdNoTotCampos = new List<string>();
            List<string> lUpCampos = new List<string>();

            lUpCampos.Add("fecha");

            System.Data.DataView pDataView = new System.Data.DataView(tdtBase);
            // Only province, seller and article are sort keys here, so rows with the same article
            // but a different talla or color keep the order the query returned.
            pDataView.Sort = "provincia asc, vendedor asc, articulo asc ";

            // Eighteen columns with vendedor and nombre_vendedor in positions 0 and 1. Province
            // headings and all subtotal labels are written into position 1.
            tdtResultados = pDataView.ToTable(false, new string[18] { "vendedor", "nombre_vendedor", "articulo", "talla", "color", "unidades_deposito", "unidades_vendidas", "divisa", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido", "Ultima_venta", "cliente", "provincia", "documento", "letra", "doc" });

            // The seller name is trimmed; the province code is trimmed separately when the
            // totaliser reads it.
            suprimirEspaciosCampo("nombre_vendedor", ref tdtResultados);

            List<string> lOrdCampos = new List<string>();
            lOrdCampos.Add("vendedor");
            lOrdCampos.Add("cliente");
            lOrdCampos.Add("articulo");
            lOrdCampos.Add("talla");
            lOrdCampos.Add("color");

            // Same currency rule for which columns get totals.
            if (_DivisaConfig._DivisaTodas)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas" };
            }
            else if (_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas", "importe_deposito", "importe_vendido" };
            }
            else
            {
                lTotalizarCampos = new List<string>() { "unidades_deposito", "unidades_vendidas", "importe_deposito", "divisa_importe_deposito", "importe_vendido", "divisa_importe_vendido" };
            }

            // Column 1 is passed as the label column, although the helpers it calls write to index
            // 1 directly.
            TotalizarListadoProvinciaVendedor(ref tdtResultados, lTotalizarCampos, 1);
            return tdtResultados;
        }

        /// <summary>
        /// Builds the visible column list and, alongside it, _dicDefEntidades, which maps columns
        /// to a database, table and key field. Both are rebuilt on every read, so they always
        /// follow the current flags.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                List<string> lret = new List<string>();
                // With both groupings the report leads with the seller columns.
                if (lPorProvincia && lPorVendedor)
                {
                    _dicDefEntidades.Add("vendedor", new DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lret.Add("vendedor");
                    lret.Add("nombre_vendedor");
                }
                else if (!lPorVendedor && !lPorProvincia || lPorProvincia)
                {
                    // Reached with no grouping or with province only. Because && binds tighter
                    // than ||, with lPorVendedor true and lPorProvincia false the test is (false
                    // && true) || false, which is false, so seller-only grouping falls to the next
                    // branch.
                    _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    // codtitulo is mapped to the seller table; the post-processors that use client
                    // columns fill it with the seller code on each seller heading row.
                    _dicDefEntidades.Add("codtitulo", new DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lret.Add("cliente");
                    lret.Add("nombre_cliente");
                }
                else if (lPorVendedor)
                {
                    // Seller-only grouping leads with the seller columns and has no client column.
                    _dicDefEntidades.Add("vendedor", new DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lret.Add("vendedor");
                    lret.Add("nombre_vendedor");
                }
                // Article is always listed and mapped to the article table.
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                lret.Add("articulo");

                // talla and color map to tables in the COMUNES database, not GESTION.
                if (lTallasYColores)
                {
                    _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lret.Add("talla");
                    lret.Add("color");
                }

                // The figure columns are the same for all four layouts, whichever grouping ran.
                lret.Add("unidades_deposito");
                lret.Add("unidades_vendidas");
                lret.Add("divisa");
                lret.Add("importe_deposito");
                lret.Add("divisa_importe_deposito");
                lret.Add("importe_vendido");
                lret.Add("divisa_importe_vendido");
                lret.Add("ultima_venta");
                return lret;
            }
        }

        private delegate bool CheckValue(DataRow row, string name, string operador, int value);

        /// <summary>
        /// Walks a table sorted by sGroup and turns it into grouped output. It inserts a bold
        /// heading row before each group, a bold subtotal row after it and a final total at the
        /// end. Trace for rows A(2), A(3), B(5): [heading A, A2, A3, TOTAL A = 5, heading B, B5,
        /// TOTAL B = 5, TOTAL FINAL = 10]. Rows are inserted in place, so iFila always indexes the
        /// table as it is after each insert.
        /// </summary>
        private void TotalizarListadoAgrupadoPorVendedor(ref DataTable ldtAgrup,
                                    string sGroup, List<string> loListaTotalizarCampos, int iCampo,
                                    string sTitulo,
                                    List<string> loListaDataGroup, List<int> loListaPosGroup)
        {
            // htTotales holds the running sum of the current group and htTotalesFinales the sum of
            // every closed group, both keyed by column name and stored as decimal.
            System.Collections.Hashtable htTotales = new System.Collections.Hashtable();
            System.Collections.Hashtable htTotalesFinales = new System.Collections.Hashtable();

            foreach (string sCampoTotalizar in loListaTotalizarCampos)
            {
                // Every tracked column starts at zero so the (decimal) casts below never meet a
                // missing key.
                htTotales[sCampoTotalizar] = Decimal.Zero;
                htTotalesFinales[sCampoTotalizar] = Decimal.Zero;
            }

            if (ldtAgrup.Rows.Count > 0)
            {
                // The flag column is added only once, which keeps the method safe to run on a
                // table that already has it.
                if (!ldtAgrup.Columns.Contains("bold"))
                {
                    System.Data.DataColumn column = new System.Data.DataColumn("bold");
                    column.DataType = System.Type.GetType("System.Boolean");
                    ldtAgrup.Columns.Add(column);
                }

                // codtitulo holds the seller code on heading rows, which _ReportColumns maps to
                // the seller table.
                if (!ldtAgrup.Columns.Contains("codtitulo"))
                {
                    System.Data.DataColumn column = new System.Data.DataColumn("codtitulo");
                    column.DataType = System.Type.GetType("System.String");
                    ldtAgrup.Columns.Add(column);
                }

                int iFila = 0;

                // The first heading row copies its values from row 0, the first data row, and is
                // inserted in front of it. iFila then moves to 1, which is still that first data
                // row.
                if (loListaDataGroup != null)
                {
                    System.Data.DataRow fila = ldtAgrup.NewRow();
                    fila["bold"] = true;
                    for (int idx = 0; idx < loListaDataGroup.Count; idx++)
                    {
                        // Each group field goes to the position given at the same index. codtitulo
                        // is set to the first group field's value and is overwritten with that
                        // same value on each pass.
                        fila[loListaPosGroup[idx]] = ldtAgrup.Rows[iFila][loListaDataGroup[idx]];
                        fila["codtitulo"] = ldtAgrup.Rows[iFila][loListaDataGroup[0]];
                    }
                    ldtAgrup.Rows.InsertAt(fila, iFila);
                    iFila++;
                }

                string sCampoGroup = string.Empty;
                if (sGroup != null)
                {
                    // The first group value is read from the data row right after the heading, not
                    // from the heading itself, whose group column is never filled.
                    sCampoGroup = ldtAgrup.Rows[iFila][sGroup].ToString();
                }

                while (iFila < ldtAgrup.Rows.Count)
                {
                    // While sGroup is null everything counts as one group. Otherwise only rows
                    // whose group value matches the open group are added; blank cells count as 0.
                    if (sGroup == null || (sCampoGroup == ldtAgrup.Rows[iFila][sGroup].ToString() && iFila < ldtAgrup.Rows.Count))
                    {
                        foreach (string sCampoTotalizar in loListaTotalizarCampos)
                        {
                            htTotales[sCampoTotalizar] = (decimal)htTotales[sCampoTotalizar] +
                                                         (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                        }
                    }
                    else
                    {
                        // Group change. The new value is recorded first, and then a blank row is
                        // inserted at iFila, which pushes the first row of the new group down to
                        // iFila + 1.
                        sCampoGroup = ldtAgrup.Rows[iFila][sGroup].ToString();

                        System.Data.DataRow fila = ldtAgrup.NewRow();
                        ldtAgrup.Rows.InsertAt(fila, iFila);

                        foreach (string sCampoTotalizar in loListaTotalizarCampos)
                        {
                            // The closed group's sum goes into the new subtotal row and is added
                            // to the final totals.
                            ldtAgrup.Rows[iFila][sCampoTotalizar] = htTotales[sCampoTotalizar];
                            htTotalesFinales[sCampoTotalizar] = (decimal)htTotalesFinales[sCampoTotalizar] + (decimal)htTotales[sCampoTotalizar];

                            // The running sum is seeded with the first row of the new group at
                            // iFila + 1, because the iFila advances below jump past that row
                            // without adding it. In the trace above this is how B's 5 gets
                            // counted.
                            htTotales[sCampoTotalizar] = (ldtAgrup.Rows[iFila + 1][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila + 1][sCampoTotalizar]) : 0.0m);
                        }
                        // The label reads sGroup from the row just above the subtotal, which is
                        // the last row of the closed group; its trailing spaces are trimmed.
                        ldtAgrup.Rows[iFila][iCampo] = sTitulo + ": " + ldtAgrup.Rows[iFila - 1][sGroup].ToString().TrimEnd();

                        ldtAgrup.Rows[iFila]["bold"] = true;
                        iFila++;
                        // The heading for the new group copies its values from the data row now at
                        // iFila and is inserted before it. iFila++ inside InsertAt, plus the
                        // loop's own increment, then leaves iFila past that first data row, which
                        // has already been seeded.
                        if (loListaDataGroup != null)
                        {
                            System.Data.DataRow fila1 = ldtAgrup.NewRow();
                            fila1["bold"] = true;
                            for (int idx = 0; idx < loListaDataGroup.Count; idx++)
                            {
                                fila1[loListaPosGroup[idx]] = ldtAgrup.Rows[iFila][loListaDataGroup[idx]];
                                fila1["codtitulo"] = ldtAgrup.Rows[iFila][loListaDataGroup[0]];
                            }

                            ldtAgrup.Rows.InsertAt(fila1, iFila++);
                        }
                    }

                    iFila++;
                }

                // After the loop, the last group's subtotal row is appended at iFila. Its value is
                // the open running sum, which is also added to the final totals.
                System.Data.DataRow filaTot = ldtAgrup.NewRow();
                ldtAgrup.Rows.InsertAt(filaTot, iFila);
                foreach (string sCampoTotalizar in loListaTotalizarCampos)
                {
                    ldtAgrup.Rows[iFila][sCampoTotalizar] = htTotales[sCampoTotalizar];
                    htTotalesFinales[sCampoTotalizar] = (decimal)htTotalesFinales[sCampoTotalizar] + (decimal)htTotales[sCampoTotalizar];
                    // The running sum is refilled from the subtotal row itself; nothing reads it
                    // afterwards.
                    htTotales[sCampoTotalizar] = (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                }

                // With no group column the closing row gets no label and no bold flag, and iFila
                // stays on it. The final values below are then written over that same row.
                if (sGroup != null)
                {
                    ldtAgrup.Rows[iFila][iCampo] = sTitulo + ": " + ldtAgrup.Rows[iFila - 1][sGroup].ToString().TrimEnd();
                    ldtAgrup.Rows[iFila]["bold"] = true;
                    iFila++;
                }

                // The grand total row is appended at the end; iFila points at it only when the
                // previous step advanced.
                System.Data.DataRow filaTotalFinal = ldtAgrup.NewRow();
                ldtAgrup.Rows.Add(filaTotalFinal);
                foreach (string sCampoTotalizar in loListaTotalizarCampos)
                {
                    ldtAgrup.Rows[iFila][sCampoTotalizar] = htTotalesFinales[sCampoTotalizar];
                }
                ldtAgrup.Rows[iFila]["bold"] = true;
                ldtAgrup.Rows[iFila][iCampo] = "TOTAL FINAL";
            }
        }

        /// <summary>
        /// Two-level walk over rows sorted by province and then seller. A province heading opens
        /// each province, and a seller subtotal closes each run of one seller, followed by a
        /// province subtotal; a final total ends the table. Trace for P1/A(2), P1/B(3), P2/C(4):
        /// [P1, A2, TOTAL VENDEDOR A = 2, B3, TOTAL VENDEDOR B = 3, TOTAL PROVINCIA P1 = 5, P2, C4,
        /// TOTAL VENDEDOR C = 4, TOTAL PROVINCIA P2 = 4, TOTAL FINAL = 9].
        /// </summary>
        private void TotalizarListadoProvinciaVendedor(ref System.Data.DataTable ldtAgrup, List<string> loListaTotalizarCampos, int iCampo)
        {
            // The three tables pass running sums from level to level. Seller subtotals are added
            // into totalprovincia, and province subtotals are added into totalfinal.
            System.Collections.Hashtable totalvendedor = new System.Collections.Hashtable();
            System.Collections.Hashtable totalprovincia = new System.Collections.Hashtable();
            System.Collections.Hashtable totalfinal = new System.Collections.Hashtable();

            foreach (string sCampoTotalizar in loListaTotalizarCampos)
            {
                totalvendedor[sCampoTotalizar] = Decimal.Zero;
                totalprovincia[sCampoTotalizar] = Decimal.Zero;
                totalfinal[sCampoTotalizar] = Decimal.Zero;
            }

            if (ldtAgrup.Rows.Count > 0)
            {
                AddBoldColumn(ref ldtAgrup);
                int iFila = 0;
                // Province and seller codes are compared after TrimEnd, so values that differ only
                // in trailing blanks stay in one group.
                string codVendedor = ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd();
                string codProvincia = ldtAgrup.Rows[iFila]["provincia"].ToString().TrimEnd();
                string auxCampoGroup = codVendedor;
                // The first province heading is inserted ahead of row 0, and iFila moves on to the
                // first data row.
                CabeceraProvincia(ref ldtAgrup, ref iFila, codProvincia);

                while (iFila < ldtAgrup.Rows.Count)
                {
                    if (codProvincia == ldtAgrup.Rows[iFila]["provincia"].ToString().TrimEnd() && iFila < ldtAgrup.Rows.Count)
                    {
                        // Same province and same seller: the row's values are added to the
                        // seller's running sum, with blanks counted as 0.
                        if (codVendedor == ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd())
                        {
                            foreach (string sCampoTotalizar in loListaTotalizarCampos)
                            {
                                decimal ant_vendedor = (decimal)totalvendedor[sCampoTotalizar];
                                decimal cur_vendedor = (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                                totalvendedor[sCampoTotalizar] = ant_vendedor + cur_vendedor;
                            }
                        }
                        else
                        {
                            // Seller change inside a province. The previous seller's subtotal is
                            // inserted at iFila, which pushes the new seller's first row down, and
                            // iFila then moves onto that row so it can be read and added.
                            TotalizarVendedor(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, auxCampoGroup, true);
                            codVendedor = ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd();
                            auxCampoGroup = codVendedor;
                            foreach (string sCampoTotalizar in loListaTotalizarCampos)
                            {
                                decimal ant_vendedor = (decimal)totalvendedor[sCampoTotalizar];
                                decimal cur_vendedor = (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                                totalvendedor[sCampoTotalizar] = ant_vendedor + cur_vendedor;
                            }
                        }
                    }
                    else
                    {
                        // Province change. The open seller and then the province are closed, each
                        // with its own inserted subtotal row, and iFila ends on the first row of
                        // the new province.
                        TotalizarVendedor(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, auxCampoGroup, true);
                        TotalizarProvincia(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codProvincia);

                        foreach (string sCampoTotalizar in loListaTotalizarCampos)
                        {
                            totalfinal[sCampoTotalizar] = (decimal)totalfinal[sCampoTotalizar] + (decimal)totalprovincia[sCampoTotalizar];
                            totalprovincia[sCampoTotalizar] = Decimal.Zero;
                            // The running seller sum is seeded with the new province's first row,
                            // because after the heading is inserted the loop's iFila++ steps past
                            // that row without adding it.
                            totalvendedor[sCampoTotalizar] = (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                        }

                        // The new province heading is inserted before its first data row.
                        // codVendedor is read after that insert, so it comes from the data row and
                        // not from the heading.
                        codProvincia = ldtAgrup.Rows[iFila]["provincia"].ToString().TrimEnd();
                        CabeceraProvincia(ref ldtAgrup, ref iFila, codProvincia);

                        codVendedor = ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd();
                        auxCampoGroup = codVendedor;
                    }
                    iFila++;
                }

                // The last seller and province are still open when the loop ends, so their
                // subtotals and the final total are appended here, in that order.
                TotalizarVendedor(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codVendedor, true);
                TotalizarProvincia(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codProvincia.TrimEnd());
                TotalizarFinal(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos);
            }
        }

        /// <summary>
        /// Province and seller walk used for the client-level province report. Unlike the walk
        /// above, it also inserts a seller heading (code and name in columns 0 and 1, code in
        /// codtitulo) at the start and after each province change. A seller change inside a
        /// province only inserts a subtotal row.
        /// </summary>
        private void TotalizarListadoPorProvincia(ref System.Data.DataTable ldtAgrup, List<string> loListaTotalizarCampos)
        {
            System.Collections.Hashtable totalvendedor = new System.Collections.Hashtable();
            System.Collections.Hashtable totalprovincia = new System.Collections.Hashtable();
            System.Collections.Hashtable totalfinal = new System.Collections.Hashtable();

            foreach (string sCampoTotalizar in loListaTotalizarCampos)
            {
                totalvendedor[sCampoTotalizar] = Decimal.Zero;
                totalprovincia[sCampoTotalizar] = Decimal.Zero;
                totalfinal[sCampoTotalizar] = Decimal.Zero;
            }

            if (ldtAgrup.Rows.Count > 0)
            {
                AddBoldColumn(ref ldtAgrup);

                if (!ldtAgrup.Columns.Contains("codtitulo"))
                {
                    System.Data.DataColumn column = new System.Data.DataColumn("codtitulo");
                    column.DataType = System.Type.GetType("System.String");
                    ldtAgrup.Columns.Add(column);
                }

                int iFila = 0;
                string codVendedor = ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd();
                string codProvincia = ldtAgrup.Rows[iFila]["provincia"].ToString().TrimEnd();
                // Both headings are inserted before row 0, leaving iFila on the first data row, so
                // nothing has to be pre-seeded here.
                CabeceraProvincia(ref ldtAgrup, ref iFila, codProvincia);
                CabeceraVendedor(ref ldtAgrup, ref iFila, ldtAgrup.Rows[iFila]["vendedor"].ToString(), ldtAgrup.Rows[iFila]["nombre_vendedor"].ToString());

                while (iFila < ldtAgrup.Rows.Count)
                {
                    if (codProvincia == ldtAgrup.Rows[iFila]["provincia"].ToString().TrimEnd() && iFila < ldtAgrup.Rows.Count)
                    {
                        // Matching rows are added and iFila moves forward. The other branches
                        // leave iFila where it is so the row at the break is read again on the
                        // next pass.
                        if (codVendedor == ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd())
                        {
                            foreach (string sCampoTotalizar in loListaTotalizarCampos)
                            {
                                decimal ant_vendedor = 0.0m;
                                decimal cur_vendedor = 0.0m;
                                ant_vendedor = (decimal)totalvendedor[sCampoTotalizar];
                                if (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value)
                                {
                                    cur_vendedor = (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                                }
                                totalvendedor[sCampoTotalizar] = ant_vendedor + cur_vendedor;
                            }
                            iFila++;
                        }
                        else
                        {
                            // The closing label needs the old seller code, so it is saved before
                            // codVendedor moves to the new seller. After the subtotal insert,
                            // iFila lands on the new seller's first row, and the next pass adds
                            // it.
                            string ant_vendedor = codVendedor;
                            codVendedor = ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd();
                            TotalizarVendedor(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, ant_vendedor, true);
                        }
                    }
                    else
                    {
                        string ant_vendedor = codVendedor;
                        codVendedor = ldtAgrup.Rows[iFila]["vendedor"].ToString().TrimEnd();
                        TotalizarVendedor(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, ant_vendedor, true);

                        // Both branches close the province the same way, and TotalizarProvincia
                        // writes "Sin provincia" for a blank code. The extra reset in the blank
                        // case runs on sums that are already zero.
                        if (!String.IsNullOrEmpty(codProvincia))
                        {
                            TotalizarProvincia(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codProvincia);
                        }
                        else
                        {
                            TotalizarProvincia(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codProvincia);
                            foreach (string sCampoTotalizar in loListaTotalizarCampos)
                            {
                                totalfinal[sCampoTotalizar] = (decimal)totalfinal[sCampoTotalizar] + (decimal)totalprovincia[sCampoTotalizar];
                                totalprovincia[sCampoTotalizar] = Decimal.Zero;
                                totalvendedor[sCampoTotalizar] = Decimal.Zero;
                            }
                        }

                        // The new province code is read from the row at iFila, and headings are
                        // inserted for it. The seller heading uses the untrimmed code and name
                        // from that same row.
                        codProvincia = ldtAgrup.Rows[iFila]["provincia"].ToString().TrimEnd();
                        CabeceraProvincia(ref ldtAgrup, ref iFila, codProvincia);
                        CabeceraVendedor(ref ldtAgrup, ref iFila, ldtAgrup.Rows[iFila]["vendedor"].ToString(), ldtAgrup.Rows[iFila]["nombre_vendedor"].ToString());
                    }
                }
                // The open seller and province are closed, and the grand total row is added after
                // the last data row.
                TotalizarVendedor(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codVendedor, true);
                TotalizarProvincia(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos, codProvincia);
                TotalizarFinal(ref ldtAgrup, ref totalvendedor, ref totalprovincia, ref totalfinal, ref iFila, loListaTotalizarCampos);
            }
        }

        /// <summary>
        /// Writes the current seller sum into a new row at iFila, rolls it into the province sum,
        /// clears it and moves iFila past the new row. With totalize false no row is written and
        /// the seller sum is not cleared; it is only added to the province sum.
        /// </summary>
        private void TotalizarVendedor(ref System.Data.DataTable ldtAgrup, ref System.Collections.Hashtable totalvendedor, ref System.Collections.Hashtable totalprovincia, ref System.Collections.Hashtable totalfinal, ref int iFila, List<string> loListaTotalizarCampos, string vendedor = "", bool totalize = true)
        {
            if (totalize)
            {
                System.Data.DataRow fila = ldtAgrup.NewRow();
                ldtAgrup.Rows.InsertAt(fila, iFila);
            }

            foreach (string sCampoTotalizar in loListaTotalizarCampos)
            {
                if (totalize)
                {
                    ldtAgrup.Rows[iFila][sCampoTotalizar] = totalvendedor[sCampoTotalizar];
                    // The value is read back from the cell just written, so a null seller sum
                    // becomes 0 before it is added to the province.
                    totalvendedor[sCampoTotalizar] = (ldtAgrup.Rows[iFila][sCampoTotalizar] != DBNull.Value ? Convert.ToDecimal(ldtAgrup.Rows[iFila][sCampoTotalizar]) : 0.0m);
                }

                totalprovincia[sCampoTotalizar] = (decimal)totalprovincia[sCampoTotalizar] + (decimal)totalvendedor[sCampoTotalizar];
                if (totalize)
                {
                    totalvendedor[sCampoTotalizar] = 0.0m;
                }
            }
            if (totalize)
            {
                // The label always goes to column index 1, whatever column sits there; in the
                // province reports that is nombre_cliente or nombre_vendedor.
                ldtAgrup.Rows[iFila][1] = "TOTAL VENDEDOR " + vendedor;
                ldtAgrup.Rows[iFila]["bold"] = true;
                iFila++;
            }
        }

        /// <summary>
        /// Writes the province sum into a new row at iFila, adds it to the final sum and zeroes the
        /// province and seller sums so the next province starts clean.
        /// </summary>
        private void TotalizarProvincia(ref System.Data.DataTable ldtAgrup, ref System.Collections.Hashtable totalvendedor, ref System.Collections.Hashtable totalprovincia, ref System.Collections.Hashtable totalfinal, ref int iFila, List<string> loListaTotalizarCampos, string provincia = "Sin provincia")
        {
            System.Data.DataRow fila = ldtAgrup.NewRow();
            ldtAgrup.Rows.InsertAt(fila, iFila);

            // Callers pass the trimmed code, which overrides the parameter default, so an empty
            // code is mapped to "Sin provincia" here as well.
            if (string.IsNullOrEmpty(provincia)) { provincia = "Sin provincia"; }
            foreach (string sCampoTotalizar in loListaTotalizarCampos)
            {
                ldtAgrup.Rows[iFila][sCampoTotalizar] = totalprovincia[sCampoTotalizar];
                totalfinal[sCampoTotalizar] = (decimal)totalfinal[sCampoTotalizar] + (decimal)totalprovincia[sCampoTotalizar];
                totalprovincia[sCampoTotalizar] = Decimal.Zero;
                totalvendedor[sCampoTotalizar] = Decimal.Zero;
            }

            ldtAgrup.Rows[iFila][1] = "TOTAL PROVINCIA " + provincia;
            ldtAgrup.Rows[iFila]["bold"] = true;

            iFila++;
        }

        /// <summary>
        /// Writes the accumulated final sums into a new bold row at iFila, labelled in column 1.
        /// The caller must have closed every province first, or the last one is left out.
        /// </summary>
        private void TotalizarFinal(ref System.Data.DataTable ldtAgrup, ref System.Collections.Hashtable totalvendedor, ref System.Collections.Hashtable totalprovincia, ref System.Collections.Hashtable totalfinal, ref int iFila, List<string> loListaTotalizarCampos)
        {
            //Total final
            System.Data.DataRow fila = ldtAgrup.NewRow();
            ldtAgrup.Rows.InsertAt(fila, iFila);

            foreach (string sCampoTotalizar in loListaTotalizarCampos)
            {
                ldtAgrup.Rows[iFila][sCampoTotalizar] = totalfinal[sCampoTotalizar];
            }
            ldtAgrup.Rows[iFila][1] = "TOTAL FINAL ";
            ldtAgrup.Rows[iFila]["bold"] = true;
            iFila++;
        }

        /// <summary>
        /// Seller heading row: code in column 0, name in column 1 and the code again in codtitulo.
        /// The table must already have the bold and codtitulo columns. iFila ends on the row after
        /// the heading.
        /// </summary>
        private void CabeceraVendedor(ref System.Data.DataTable ldtAgrup, ref int iFila, string codigo, string nombre)
        {
            System.Data.DataRow fila = ldtAgrup.NewRow();
            fila[0] = codigo;
            fila[1] = nombre;
            fila["bold"] = true;
            fila["codtitulo"] = codigo;
            ldtAgrup.Rows.InsertAt(fila, iFila++);
        }

        /// <summary>
        /// Province heading row with its label in column 1 and iFila moved past it. Callers pass
        /// the province code from the data, so a blank code shows as "Sin provincia".
        /// </summary>
        private void CabeceraProvincia(ref System.Data.DataTable ldtAgrup, ref int iFila, string nombre)
        {
            System.Data.DataRow fila = ldtAgrup.NewRow();
            if (string.IsNullOrEmpty(nombre)) { nombre = "Sin provincia"; }
            fila[1] = nombre;
            fila["bold"] = true;
            ldtAgrup.Rows.InsertAt(fila, iFila++);
        }

        /// <summary>
        /// Inserts a fully empty row at iFila and moves iFila past it.
        /// </summary>
        private void CabeceraVacia(ref System.Data.DataTable ldtAgrup, ref int iFila)
        {
            System.Data.DataRow fila = ldtAgrup.NewRow();
            ldtAgrup.Rows.InsertAt(fila, iFila);
            iFila++;
        }

        /// <summary>
        /// Adds the Boolean "bold" column only when it is missing; the report uses it to mark
        /// inserted heading and total rows.
        /// </summary>
        private void AddBoldColumn(ref System.Data.DataTable ldtAgrup)
        {
            if (!ldtAgrup.Columns.Contains("bold"))
            {
                System.Data.DataColumn column = new System.Data.DataColumn("bold");
                column.DataType = System.Type.GetType("System.Boolean");
                ldtAgrup.Columns.Add(column);
            }
        }

        /// <summary>
        /// Seller-only grouping offers a "DetVen" breakdown, seller plus province offers nothing,
        /// and the other two layouts offer opening the deposit document. The setter just forwards
        /// to the base class.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                if (lPorVendedor)
                {
                    if (!lPorProvincia)
                    {
                        return new Dictionary<string, string> { { "DetVen", "Ver desglose" } };
                    }
                    return new Dictionary<string, string> { };
                }
                return new Dictionary<string, string> { { "Depósitos", "Ver documento" } };
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Handles the two navigation keys for the selected row; a null row does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string lcGestionReferenciaWeb = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string tcfriendlyKey = string.Empty;
            string pcserie = string.Empty;

            switch (tcKeyNavigate)
            {
                case "Depósitos":
                    tcfriendlyKey = Convert.ToString(trRow["documento"]);
                    pcserie = Convert.ToString(trRow["letra"]);

                    // The totalisers never set documento on the rows they insert, so heading and
                    // total rows end up in the message branch. A data row opens the deposit screen
                    // with company, number and series.
                    if (!string.IsNullOrWhiteSpace(_lcEmpresa) && !string.IsNullOrWhiteSpace(tcfriendlyKey))
                    {
                        _Navegar(Pantalla.Depositos, new List<string>() { _lcEmpresa, tcfriendlyKey, pcserie }, null);
                    }
                    else
                        FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
                // Opens the "DEP_VENEDOR" listing straight away, with seller and article fixed to
                // the chosen row's values and the current date, client, route and currency
                // settings carried over.
                case "DetVen":
                    btListados loBtn = new btListados();
                    loBtn._NombreListado = "DEP_VENEDOR";
                    loBtn._NavegacionDirecta = true;
                    ConfiguradorFiltroVisual loCFVVendedor = new ConfiguradorFiltroVisual();
                    loCFVVendedor._Unico = trRow["vendedor"].ToString();
                    loBtn._DefaultValues.Add("txtVendedorDesdeHasta", loCFVVendedor);

                    ConfiguradorFiltroVisual loCFVArticulo = new ConfiguradorFiltroVisual();
                    loCFVArticulo._Unico = trRow["articulo"].ToString();
                    loBtn._DefaultValues.Add("txtArticuloDesdeHasta", loCFVArticulo);

                    // For each filter, a value list is preferred over a single value, and a single
                    // value over a Desde/Hasta range. A list is passed under its own filter key,
                    // while single values and ranges go in through the matching txt...DesdeHasta
                    // control.
                    if (_Filtros.ContainsKey("FechaHasta") || _Filtros.ContainsKey("FechaLista") || _Filtros.ContainsKey("FechaUnico"))
                    {
                        ConfiguradorFiltroVisual loCFVFecha = new ConfiguradorFiltroVisual();
                        if (_Filtros.ContainsKey("FechaLista"))
                        {
                            if (_Filtros.ContainsKey("FechaLista"))
                                loBtn._DefaultValues.Add("FechaLista", _Filtros["FechaLista"]);
                        }
                        else if (_Filtros.ContainsKey("FechaUnico"))
                        {
                            loCFVFecha._Unico = _Filtros["FechaUnico"].ToString();
                            loBtn._DefaultValues.Add("txtFechaDesdeHasta", loCFVFecha);
                        }
                        else
                        {
                            loCFVFecha._Desde = _Filtros["FechaDesde"].ToString();
                            loCFVFecha._Hasta = _Filtros["FechaHasta"].ToString();
                            loBtn._DefaultValues.Add("txtFechaDesdeHasta", loCFVFecha);
                        }
                    }

                    if (_Filtros.ContainsKey("ClienteHasta") || _Filtros.ContainsKey("ClienteLista") || _Filtros.ContainsKey("ClienteUnico"))
                    {
                        ConfiguradorFiltroVisual loCFVCliente = new ConfiguradorFiltroVisual();
                        if (_Filtros.ContainsKey("ClienteLista"))
                        {
                            loBtn._DefaultValues.Add("ClienteLista", _Filtros["ClienteLista"]);
                        }
                        else if (_Filtros.ContainsKey("ClienteUnico"))
                        {
                            loCFVCliente._Unico = _Filtros["ClienteUnico"].ToString();
                            loBtn._DefaultValues.Add("txtClienteDesdeHasta", loCFVCliente);
                        }
                        else
                        {
                            loCFVCliente._Desde = _Filtros["ClienteDesde"].ToString();
                            loCFVCliente._Hasta = _Filtros["ClienteHasta"].ToString();
                            loBtn._DefaultValues.Add("txtClienteDesdeHasta", loCFVCliente);
                        }
                    }

                    if (_Filtros.ContainsKey("RutaHasta") || _Filtros.ContainsKey("RutaLista") || _Filtros.ContainsKey("RutaUnico"))
                    {
                        ConfiguradorFiltroVisual loCFVRuta = new ConfiguradorFiltroVisual();
                        if (_Filtros.ContainsKey("RutaLista"))
                        {
                            loBtn._DefaultValues.Add("RutaLista", _Filtros["RutaLista"]);
                        }
                        else if (_Filtros.ContainsKey("RutaUnico"))
                        {
                            loCFVRuta._Unico = _Filtros["RutaUnico"].ToString();
                            loBtn._DefaultValues.Add("txtRutaDesdeHasta", loCFVRuta);
                        }
                        else
                        {
                            loCFVRuta._Desde = _Filtros["RutaDesde"].ToString();
                            loCFVRuta._Hasta = _Filtros["RutaHasta"].ToString();
                            loBtn._DefaultValues.Add("txtRutaDesdeHasta", loCFVRuta);
                        }
                    }

                    // The currency combo setting is copied from this listing's option controls so
                    // the breakdown uses the same currency selection.
                    loBtn._DefaultValues.Add("cmbdivisa", diccionarioControlesOpciones["cmbdivisa"]);

                    // The button is set to navigate directly, and clicking it starts the target
                    // listing with these default values.
                    loBtn.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Sets captions for the figure columns. The divisa_ columns add the symbol of the selected
        /// currency in brackets, read at the time captions are set; columns not listed here go to
        /// the base class without a caption from this map.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();
            ldTranslate.Add("unidades_deposito", "Uni. Depósito");
            ldTranslate.Add("unidades_vendidas", "Uni. Vendidas");
            ldTranslate.Add("importe_vendido", "Importe Vendido");
            ldTranslate.Add("importe_deposito", "Importe Depósito");
            ldTranslate.Add("divisa_importe_vendido", "@Importe vendido" + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            ldTranslate.Add("divisa_importe_deposito", "@Importe depósito" + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            ldTranslate.Add("ultima_venta", "última Venta");
            base._SetColumnCaptions(ldTranslate);
        }
    }
}
