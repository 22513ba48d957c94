/*
 * Lists document lines of lot-controlled articles whose lot records are missing or do not match
 * the line, grouped by document type for a report. _DataTable builds a shared SQL filter and runs
 * one query per document type chosen by the "nTodosAlbaranesdev" option. Each query merges its
 * rows into the shared _dtDades table, which is then grouped by "tipo" with its group titles
 * trimmed. _SetDefaultValues prunes the document-type combo so the remaining entry positions match
 * the option numbers _DataTable tests. _SetColumnCaptions reads _cDef, which _DataTable sets, so
 * that caption depends on a previous data run.
 */
namespace gardenix.trazabilidad.Negocio.Listados
{
    using brinoria.db;
    using brinoria.@global;
    using brinoria.listados.Clases;
    using brinoria.objetos;
    using brinoria.reports;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class LotesDocsSinMov : Listados
    {
        /// <summary>
        /// Accumulator shared by _DataTable and the per-document query methods; null means no query
        /// has stored a table yet, which _DataTable checks before calling _DocsSinMov_Void.
        /// </summary>
        private DataTable _dtDades;

        public override List<string> _ReportColumns
        {
            get
            {
                // Every read of this property rebuilds _dicDefEntidades, linking the "articulo"
                // column to CODIGO in the ARTICULO table of the GESTION database, with no company
                // restriction.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad
                {
                    _DB = "GESTION",
                    _Tabla = "ARTICULO",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                // These names must match the column aliases the queries produce, as the ticket
                // query below does.
                return new List<string>() {
                "titulo",
                "articulo",
                "nombre_articulo",
                "talla",
                "color",
                "fecha",
                "almacen",
                "letra",
                "numero",
                "cuenta",
                "unidades",
                "unilot"
                };
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only these columns get fixed captions here; "unilot" takes whatever _cDef the last
            // _DataTable run chose, and "cuenta" reads "Cliente" when _lTorbetro is set.
            var dicTraduccion = new Dictionary<string, string>() {
                { "titulo","Tipo documento"}
                , { "letra","Serie"}
                , { "numero","Nº Albarán"}
                , { "talla","Talla"}
                , { "color","Color"}
                , { "unilot", _cDef}
                , { "cuenta",_lTorbetro? "Cliente":"Cuenta"}
                , { "documento","Documento"}
            };

            base._SetColumnCaptions(dicTraduccion);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Acts only when the options include the document-type combo; removing entries shifts
            // the remaining ones up, which is what makes the option numbers in _DataTable line up.
            if (toControlsOpciones.ContainsKey("cmbTodosAlbaranesdev"))
            {
                var cmb = (ewcombobox)toControlsOpciones["cmbTodosAlbaranesdev"];
                if (_lTorbetro)
                {
                    cmb.Items.Remove("Albaranes de compra");
                    cmb.Items.Remove("Salidas de transformación");
                    cmb.Items.Remove("Entradas de transformación");
                    cmb.Items.Remove("Entradas de producción");
                    cmb.Items.Remove("Salidas de producción");
                }
                // Deposit entries stay only outside _lTorbetro mode with deposits enabled,
                // matching the _lDepositos branch in _DataTable.
                if (_lTorbetro || !_lDepositos)
                {
                    cmb.Items.Remove("Depósitos de venta");
                    cmb.Items.Remove("Depósitos de compra");
                }
                // Matches _DataTable, where the ticket query runs only when _lTieneTpv is set,
                // even for option 0.
                if (!_lTieneTpv)
                {
                    cmb.Items.Remove("Tickets");
                }
            }
        }

        public override DataTable _DataTable()
        {
            int nOp;

            // With the lot module on, the caption comes from the configured definition, e.g. "
            // Partida " gives "Uds. partida"; otherwise the global "wl_torbetro" flag picks one of
            // the two fixed captions.
            if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                var config = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
                _cDef = "Uds. " + config._Definicion.ToLower().Trim();
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                _cDef = "Uds. partida";
            }
            else
            {
                _cDef = "Uds. lote";
            }

            // Cleared so rows from an earlier run are not carried over, and so the null check
            // after the queries can tell whether any query stored a table.
            this._dtDades = null;

            //Filtros
            _cFiltro = string.Empty;
            // These conditions use the aliases c, d and a, so any query that appends _cFiltro must
            // give its header, line and article tables those aliases, as the ticket query does.
            _cFiltro += this._Filtro_Fecha(this._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Listados._Operador_Condicional.And);
            _cFiltro += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Listados._Operador_Condicional.And, false);
            _cFiltro += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, true);
            _cFiltro += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, true);
            _cFiltro += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, true);

            // Registers the account wording as a text filter for the report, using the same
            // Cliente/Cuenta choice as the column caption.
            base._AddFilterReport("TituloCuenta", _lTorbetro ? "Cliente" : "Cuenta", FilterReportBase.TypeFilter.Text);

            // The option index maps to different document types depending on the mode. In Torbetro
            // only five types exist. Elsewhere, Tickets is 13 when deposits are enabled and 11
            // otherwise. These numbers must follow the order of the combo entries left after
            // _SetDefaultValues removes items.
            nOp = this._Opcion_Entero("nTodosAlbaranesdev", 0);
            // Option 0 runs every query of the mode and any other value runs only the matching
            // one; e.g. nOp 3 here runs only _DocsSinMov_Ltalbtr, while outside this mode it runs
            // _DocsSinMov_Ltalbre.
            if (_lTorbetro)
            {
                if (nOp == 0 || nOp == 1)_DocsSinMov_Ltalbve(false);
                if (nOp == 0 || nOp == 2)_DocsSinMov_Ltalbre(false);
                if (nOp == 0 || nOp == 3)_DocsSinMov_Ltalbtr(false);
                if (nOp == 0 || nOp == 4)_DocsSinMov_Ltregul(false);
                if (nOp == 0 || nOp == 5)_DocsSinMov_Ltstini(false);
            }
            else
            {
                if (nOp == 0 || nOp == 1)_DocsSinMov_Ltalbve(false);
                if (nOp == 0 || nOp == 2)_DocsSinMov_Ltalbco(false);
                if (nOp == 0 || nOp == 3)_DocsSinMov_Ltalbre(false);
                if (nOp == 0 || nOp == 4)_DocsSinMov_Ltalbtr(false);
                if (nOp == 0 || nOp == 5)_DocsSinMov_Ltregul(false);
                if (nOp == 0 || nOp == 6)_DocsSinMov_Ltctran(false);
                if (nOp == 0 || nOp == 7)_DocsSinMov_Ltdtran(false);
                if (nOp == 0 || nOp == 8)_DocsSinMov_Ltcprod(false);
                if (nOp == 0 || nOp == 9)_DocsSinMov_Ltdprod(false);
                if (nOp == 0 || nOp == 10)_DocsSinMov_Ltstini(false);

                if (_lDepositos)
                {
                    if (nOp == 0 || nOp == 11)_DocsSinMov_Ltdepve(false);
                    if (nOp == 0 || nOp == 12)_DocsSinMov_Ltdepco(false);
                    if (_lTieneTpv && (nOp == 0 || nOp == 13))_DocsSinMov_Ltticket(false);
                }
                else
                {
                    if (_lTieneTpv)
                        if (nOp == 0 || nOp == 11)_DocsSinMov_Ltticket(false);
                }
            }

            // Runs only when no query stored a table; a query that finds no rows but still stores
            // its empty table, as the ticket query does, prevents this call.
            if (this._dtDades == null) _DocsSinMov_Void(nOp);

            // Agrupamos por tipo de documento
            if (this._dtDades != null && this._dtDades.Rows.Count > 0)
            {
                // Groups the rows by "tipo" with "tipo_documento" as the label; the loop below
                // treats rows whose "bold" column is true as group titles.
                this._dtDades = this._dtDades.__Agrupar("tipo", "tipo_documento", "", false, "");

                //Eliminar el prefijo de lo títulos
                foreach (DataRow item in _dtDades.Rows)
                {
                    if (!DBNull.Value.Equals(item["bold"]) && Convert.ToBoolean(item["bold"]))
                    {
                        // Keeps the text after the first " - "; for example "TI - TICKETS" has the
                        // separator at position 2, so the title becomes "TICKETS".
                        var nPosPrefijo = item["titulo"].ToString().IndexOf(" - ");
                        item["titulo"] = item["titulo"].ToString().Substring(nPosPrefijo + 3);
                    }
                }
            }

            return this._dtDades;
        }

        public override string _ReportFile
        {
            get { return "list_docssinmov.report"; }
        }

        /// <summary>
        /// Adds the units mask only to the "unilot" column before the base class sets its own
        /// masks; nothing is done while there are no results.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (this._Resultados == null)
                return;

            foreach (DataColumn column in this._Resultados.Columns)
            {
                if (column.ColumnName.ToString().Trim() == "unilot")
                    column.ExtendedProperties.Add("Mascara", this._Mascara_Unidades);
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Appends up to three tables to _dtDades in order, taking the first non-empty one as the
        /// table itself and merging later ones with SQLUnionDatatable; null or empty tables are
        /// skipped. The flag returned is the result of the last union performed, or true when none
        /// ran.
        /// </summary>
        private bool _DocsSinMov_Acumular(DataTable tdtSinMov, DataTable tdtMovSol, DataTable tdtMovAgrupado)
        {
            bool bRes = true;

            if (tdtSinMov != null && tdtSinMov.Rows.Count > 0)
            {
                if (this._dtDades == null)
                {
                    this._dtDades = tdtSinMov;
                }
                else
                {
                    bRes = DBfunctions.SQLUnionDatatable(ref this._dtDades, tdtSinMov);
                }
            }
            if (tdtMovSol != null && tdtMovSol.Rows.Count > 0)
            {
                if (this._dtDades == null)
                {
                    this._dtDades = tdtMovSol;
                }
                else
                {
                    bRes = DBfunctions.SQLUnionDatatable(ref this._dtDades, tdtMovSol);
                }
            }
            if (tdtMovAgrupado != null && tdtMovAgrupado.Rows.Count > 0)
            {
                if (this._dtDades == null)
                {
                    this._dtDades = tdtMovAgrupado;
                }
                else
                {
                    bRes = DBfunctions.SQLUnionDatatable(ref this._dtDades, tdtMovAgrupado);
                }
            }

            return bRes;
        }

        private bool _DocsSinMov_Torbetro(string tcTaula)
        {
            // Outside Torbetro every table is included. In Torbetro the SINMOV row for the upper-cased
            // table name decides whether it is included.
            return (_lTorbetro == false) || Convert.ToBoolean(DB.SQLValor("SINMOV", "TABLA", tcTaula.ToUpper(), "TORBETRO", "LOTES"));
        }

        /// <summary>
        /// Collects lines of TPV documents of type 1 for the year in "wc_any", for articles with an
        /// ARTLOT row with lote = 1 dated on or before the document date, joined to their LTALBVE
        /// lot rows. It keeps lines with no lot, lots for a different article, or lot units that do
        /// not add up to the line units.
        /// </summary>
        private void _DocsSinMov_Ltticket(bool tlEmpty = false)
        {
            string cSQL = string.Empty;
            DataTable tdtSinMov = new DataTable();
            // The "cuenta" column is the customer's clienteerp code in _lTorbetro mode and its
            // codigo otherwise.
            string cIdCliente = _lTorbetro ? "cli.clienteerp" : "cli.codigo";
            // The year goes in quoted for the TPV join and unquoted as the LTALBVE period, so it
            // has to be a plain number.
            string cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // CONSULTA SQL
            cSQL = " SELECT d.empresa, d.numero, d.letra, d.linia, "
            + " d.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " + cIdCliente + " as cuenta, "
            + " d.talla, d.color, d.unidades, coalesce(lt.unidades,0) as unilot, "
            + " coalesce(lt.articulo,'') as artlot, 'TI' as tipo, space(15) as documento, 'TICKETS' as tipo_documento "
            + " FROM (" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c"
            + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d"
            + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra"
            + " INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " t "
            + " ON c.empresa = t.empresa AND c.numero = t.numero AND c.letra = t.letra "
            + " AND t.ejercicio = " + DB.SQLString(cEjercicio) + " AND t.tipo_doc = 1"
            // filtro por articulos con stock
            + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a "
            + " ON d.articulo = a.codigo AND a.stock = 0 "
            // filtro por lotables
            + " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la "
            + " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha "
            // nombre de cuenta
            + " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli "
            + " ON c.cliente = cli.codigo )"
            // lotes
            + " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBVE") + " lt "
            + " ON lt.periodo = " + cEjercicio + " AND lt.empresa = d.empresa AND lt.numero = d.numero "
            + " AND lt.letra = d.letra AND lt.linia = d.linia"
            + " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false);

            // With tlEmpty the impossible condition returns no rows but still yields a table with
            // the query's columns; otherwise the shared filters and a warehouse filter on header
            // alias c are added.
            if (tlEmpty)
            {
                cSQL += " AND 1 = 2";
            }
            else
            {
                cSQL += _cFiltro;
                cSQL += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Almacen, "c", "almacen", Listados._Operador_Condicional.And, false);
            }

            // The result has one row per line and matching lot row, or a single row with unilot 0
            // and an empty artlot when the LEFT JOIN finds no lot.
            DB.SQLExec(cSQL, ref tdtSinMov);

            if (tdtSinMov.Rows.Count > 0)
            {
                // líneas que no llevan el lote
                var q1 = from cursinmov in tdtSinMov.AsEnumerable()
                         where cursinmov.Field<string>("artlot").Trim() == string.Empty && cursinmov.Field<decimal>("unidades") != 0
                         select cursinmov;
                // q1 keeps lines that found no lot row (artlot empty from the coalesce) and still
                // carry units, e.g. a 5-unit line with no LTALBVE entry.
                DataTable dtGrupoArtSinLote = new DataTable();
                // CopyToDataTable throws on an empty sequence, so each partial table stays an
                // empty DataTable unless its query matched rows.
                if (q1.Count() > 0)
                {
                    dtGrupoArtSinLote = q1.CopyToDataTable();
                }

                // artículos con lotes solapados
                var q2 = from curmovsol in tdtSinMov.AsEnumerable()
                         where curmovsol.Field<string>("artlot").Trim() != string.Empty && curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim()
                         select curmovsol;
                // q2 keeps each lot row whose lot article differs from the line article, listed
                // individually rather than summed.
                DataTable dtMovSol = new DataTable();
                if (q2.Count() > 0)
                {
                    dtMovSol = q2.CopyToDataTable();
                }

                // se agrupan las líneas para sacar el saldo mínimo entre las unidades del documento y los lotes
                var criteria = tdtSinMov.AsEnumerable()
                               .GroupBy(item => new { empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), letra = item.Field<string>("letra"), linia = item.Field<int>("linia") })
                               .Where(g => g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) && g.Sum(x => x.Field<decimal>("unilot")) != 0);

                // For each line key the lot units are summed against the line units: a 10-unit
                // line with lots of 4 and 3 gives unilot 7 and is kept, a single lot of 10 is
                // dropped, and no lot sums to 0 and is left to q1. Max returns the value the
                // group's rows share for line fields, and one of the lot articles for artlot.
                DataTable dtGrupoMovagrupado = criteria.Select(g => new
                {
                    empresa = g.Key.empresa,
                    numero = g.Key.numero,
                    letra = g.Key.letra,
                    linia = g.Key.linia,
                    articulo = g.Max(x => x.Field<string>("articulo")),
                    nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                    almacen = g.Max(x => x.Field<string>("almacen")),
                    fecha = g.Max(x => x.Field<DateTime>("fecha")),
                    cuenta = g.Max(x => x.Field<string>("cuenta")),
                    talla = g.Max(x => x.Field<string>("talla")),
                    color = g.Max(x => x.Field<string>("color")),
                    unidades = g.Max(x => x.Field<decimal>("unidades")),
                    unilot = g.Sum(z => z.Field<decimal>("unilot")),
                    artlot = g.Max(x => x.Field<string>("artlot")),
                    tipo = g.Max(x => x.Field<string>("tipo")),
                    documento = g.Max(x => x.Field<string>("documento")),
                    tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                }).__CopyToDataTable();

                // A line can land in more than one partial table, e.g. a lot for another article
                // whose units also fall short of the line.
                _DocsSinMov_Acumular(dtGrupoArtSinLote, dtMovSol, dtGrupoMovagrupado);
            }
            else
            {
                // The empty result is still stored or merged, which keeps _dtDades non-null so
                // _DataTable skips _DocsSinMov_Void.
                if (this._dtDades == null)
                {
                    this._dtDades = tdtSinMov;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref this._dtDades, tdtSinMov);
                }
            }
        }
    }
}
