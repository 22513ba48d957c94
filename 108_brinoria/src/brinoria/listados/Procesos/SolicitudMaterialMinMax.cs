/*
 * Builds a list of articles with their minimum and maximum stock for the destination warehouse of
 * an internal order document and shows it so the user can confirm which articles to add to that
 * document. _Process gets its rows from _DataTable, then for each row asks Stock for the current
 * quantity and works out the units, and optionally boxes, needed to reach the chosen level.
 * Confirmed rows go to Anadir_Articulos. _DocPedInt must be assigned before _Process runs, because
 * both the query and the stock calculation read its _AlmaDest.
 */
using brinoria.docsven.Forms;
using brinoria.docsven;
using brinoria.objetos;
using velnetor;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.db;
using CallaBex.S50.ValidationsAttribute;

namespace brinoria.listados.Procesos
{
    public class SolicitudMaterialMinMax : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Document whose destination warehouse drives the query and the stock lookup, and which
        /// receives the confirmed articles.
        /// </summary>
        private DocPedInt _oDocPed;
        public DocPedInt _DocPedInt
        {
            get { return this._oDocPed; }
            set { this._oDocPed = value; }
        }

        #region Override

        /// <summary>
        /// Size and color range filters are editable only when wl_stalm is on; a key missing from
        /// the dictionary is simply skipped.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            bool lc50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"));
            if (toControlsFiltros.ContainsKey("txtTallaDesdeHasta"))
                ((txtTallaDesdeHasta)toControlsFiltros["txtTallaDesdeHasta"]).Enabled = lc50;
            if (toControlsFiltros.ContainsKey("txtColorDesdeHasta"))
                ((txtColorDesdeHasta)toControlsFiltros["txtColorDesdeHasta"]).Enabled = lc50;
        }

        public override bool _Process()
        {
            bool llOk = true;
            this._Resultados = this._DataTable();
            Stock toFuncion;
            DataTable tdStock;
            // Option value 1 compares against minimo; any other value, including the default 0,
            // compares against maximo.
            string lcFieldMinMax = this._Opcion_Entero("nStockmaximoStockm", 0) == 1 ? "minimo" : "maximo";
            foreach (DataRow oLin in this._Resultados.Rows)
            {
                try
                {
                    toFuncion = new Stock();

                    // Serial-tracked articles use the grouped-series calculation, but only while
                    // series handling is enabled globally.
                    if (Convert.ToBoolean(oLin["venserie"]) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
                        toFuncion._TipoCalculo = Stock.TipoCalculo.SeriesAgrupado;

                    // Min and max get the same value so the stock query covers exactly this
                    // article; size and color are narrowed only when wl_stalm and wl_color are
                    // both on, the same case in which the query returns those columns.
                    toFuncion._Articulo_Min = toFuncion._Articulo_Max = Convert.ToString(oLin["codigo"]);
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                    {
                        toFuncion._Talla_Min = toFuncion._Talla_Max = Convert.ToString(oLin["talla"]);
                        toFuncion._Color_Min = toFuncion._Color_Max = Convert.ToString(oLin["color"]);
                    }
                    toFuncion._Almacen_Min = toFuncion._Almacen_Max = this._DocPedInt._AlmaDest;

                    // Pending material requests are included in the stock total, so units already
                    // requested are not asked for again.
                    toFuncion._SumarSolicitudMaterialPendiente = true;
                    // Option 1 uses virtual stock limited to the destination warehouse; any other
                    // value uses actual existences.
                    if (this._Opcion_Entero("nStockrealStockvir", 0) == 1)
                        tdStock = toFuncion._Virtual(false, false, false, false, this._DocPedInt._AlmaDest);
                    else
                        tdStock = toFuncion._Existencias(false, false, false, false);

                    // When Stock returns no row the stock counts as 0; otherwise the first row's
                    // total is used.
                    oLin["stock"] = tdStock.Rows.Count > 0 ? tdStock.Rows[0]["total"] : 0;
                    // Never negative: with maximo 50 and stock 12 this gives 38, while stock 60
                    // gives 0.
                    decimal unidadesPrevistas = Convert.ToDecimal(oLin["stock"]) >= Convert.ToDecimal(oLin[lcFieldMinMax]) ? 0 : Convert.ToDecimal(oLin[lcFieldMinMax]) - Convert.ToDecimal(oLin["stock"]);
                    oLin["unidades_previstas"] = unidadesPrevistas;
                    // The cajas and unicaja columns exist only when the query added them under
                    // wl_cajas, and a null unicaja leaves cajas at the 0 the query selected.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && oLin.Table.Columns.Contains("cajas") && oLin.Table.Columns.Contains("unicaja") && !oLin.IsNull("unicaja"))
                    {
                        int unicaja = Convert.ToInt32(oLin["unicaja"]);
                        // Rounds up to whole boxes: 38 units at 12 per box is 3.17, which becomes
                        // 4; a unicaja of 0 or less gives 0 and avoids dividing by zero.
                        oLin["cajas"] = unicaja > 0 ? Convert.ToInt32(Math.Ceiling(unidadesPrevistas / unicaja)) : 0;
                    }
                }
                catch (Exception loEx)
                {
                    // The error is logged and rethrown, so one failing row aborts the whole
                    // process before the dialog is shown.
                    DB.Registrar_Error(loEx);
                    throw;
                }
            }

            // Asignar las columnas a las Clabels del formulario
            Dictionary<string, string> toColumnCaptions = new Dictionary<string, string>() {
                {"unidades_previstas", "Unidades previstas"},
                {"maximo", "Máximo"},
                {"minimo", "Mínimo"}
            };
            this._SetColumnCaptions(toColumnCaptions);

            // Articles are added only when the dialog closes with OK, using the table as the user
            // left it; cancelling or a failed add makes the result false.
            frmSolicitudStockMinMax loForm = new frmSolicitudStockMinMax() { _DataTable = this._Resultados };
            loForm._ShowDialog();
            llOk &= (loForm.DialogResult == System.Windows.Forms.DialogResult.OK);
            if (llOk)
                llOk &= _DocPedInt.Anadir_Articulos(loForm._DataTable);

            return llOk;
        }

        public override DataTable _DataTable()
        {
            System.Data.DataTable ldtClien = new System.Data.DataTable();

            // variables SQL queries
            string lcSql, lcWhere;
            lcSql = lcWhere = string.Empty;

            // Filtro de los campos
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, false);
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, false);
            // The brand filter is left out when wl_torbetro is on.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, false);
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And, false);

            // Adds unicaja plus a zeroed cajas column that _Process fills in later.
            string unicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? ", a.unicaja as unicaja, 0 as cajas " : string.Empty;
            // With wl_stalm, minimo and maximo come from the per-warehouse table (alias s);
            // otherwise they come from the article itself (alias a).
            string tbArt = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")) ? "s" : "a";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")))
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Talla, "s", "talla", _Operador_Condicional.And, false);
                    lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Color, "s", "color", _Operador_Condicional.And, false);
                    lcSql = string.Format(
                        " Select 0 as sel, a.codigo, a.nombre as nombre_articulo, s.talla, s.color, 0.0 as stock, {0}.minimo, {0}.maximo, 0.0 as unidades_previstas, a.venserie {1} ",
                        tbArt, unicaja);
                }
                else
                    lcSql = " Select 0 as sel, a.codigo, a.nombre as nombre_articulo, 0.0 as stock, " + tbArt + ".minimo, " + tbArt + ".maximo, 0.0 as unidades_previstas, a.venserie  " + unicaja;
                lcSql += " From " + DB.SQLDatabase("gestion", "articulo") + " a ";
                // The inner join keeps only articles that have a min/max row for the destination
                // warehouse.
                lcSql += " Inner Join " + DB.SQLDatabase("gestion", "stoalmmm") + " s ON a.codigo = s.articulo  WHERE s.ALMACEN = " + DB.SQLString(this._DocPedInt._AlmaDest) + " " + lcWhere;
            }
            else
            {
                lcSql = string.Format(
                    " Select 0 as sel, a.codigo, a.nombre as nombre_articulo, 0.0 as stock, {0}.minimo, {0}.maximo, 0.0 as unidades_previstas, a.venserie {1}",
                    tbArt, unicaja);
                // "1 = 1" lets every filter fragment begin with AND.
                lcSql += string.Format(" From {0} a WHERE 1 = 1  {1} ", DB.SQLDatabase("gestion", "articulo"), lcWhere);
            }

            // When exercises are selected the query runs across them; otherwise it runs once
            // through SQLExec.
            if (this._Ejercicios != null && this._Ejercicios.Length > 0)
                DB.SQLExecEjer(lcSql, ref ldtClien, this._Ejercicios);
            else
                DB.SQLExec(lcSql, ref ldtClien, 0, false);

            return ldtClien;
        }

        #endregion
    }
}
