/*
 * Defines the empty working tables that hold per-article stock, pending, production, transfer and
 * supplier-cost figures, plus the ldtResult table behind the results grid, and controls which
 * result columns the user may edit. _AddColummDatatables has to run first, because
 * _AddColummEditables and _DeleteColumnsDocumento both change ldtResult's column set in place.
 * _AddColummEditables pairs each editable column with a boolean flag column.
 * _FormListadoResultados_Shown unlocks the matching grid columns and sets their value types once
 * the grid has rows. While the user edits, _EditColumnsCellValueChanged passes changes on
 * registered columns to _RefreshValor, and MascaraPrecioDivisa returns a price mask for each
 * currency, caching it between calls.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    {
        #region "OVERRIDE METODOS LISTADO"
        /// <summary>
        /// Replaces every working table with a new, empty instance and then declares its schema, so
        /// rows or extra columns left from an earlier run are discarded. Each DefaultValue set here
        /// is what a row made with NewRow carries until that column is assigned: string columns
        /// start as an empty string, decimals start at zero and boolean flags start as false.
        /// </summary>
        private void _AddColummDatatables()
        {
            // All twenty tables are created before any column is added, so no table here is ever
            // shared with, or reused from, another field.
            ldtStock = new DataTable();
            ldtStock2 = new DataTable();
            ldtStockInven = new DataTable();
            ldtCompras = new DataTable();
            ldtModelo = new DataTable();
            ldtArticulos = new DataTable();
            ldtStoAlmmmm_tyc = new DataTable();
            ldtStoAlmmmm = new DataTable();
            ldtPedidosPteServir = new DataTable();
            ldtPedidosPteRecibir = new DataTable();
            ldtProdSalida = new DataTable();
            ldtProdEntrada = new DataTable();
            ldtTransSalida = new DataTable();
            ldtTransEntrada = new DataTable();
            ldtDescPro = new DataTable();
            ldtRef1 = new DataTable();
            ldtRef2 = new DataTable();
            ldtReferPro = new DataTable();
            ldtResult = new DataTable();
            ldtCosteDev = new DataTable();
            // Most tables start with articulo, talla and color string columns, and rows are
            // matched across tables on that combination. ldtArticulos, ldtStoAlmmmm and
            // ldtStoAlmmmm_tyc use codigo in place of articulo.
            ldtStock.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0M;
            ldtStock.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtStock.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("peso", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("unicaja", typeof(decimal)).DefaultValue = 0.0M;
            ldtStock.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0M;
            ldtStock2.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtStockInven.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtStockInven.Columns.Add("total", typeof(decimal)).DefaultValue = 0.0M;
            ldtStockInven.Columns.Add("pmcompra", typeof(decimal)).DefaultValue = 0.0M;
            ldtStockInven.Columns.Add("pmstock", typeof(decimal)).DefaultValue = 0.0M;
            ldtStockInven.Columns.Add("cost_ult", typeof(decimal)).DefaultValue = 0.0M;
            ldtStockInven.Columns.Add("pmcompraini", typeof(decimal)).DefaultValue = 0.0M;
            ldtStockInven.Columns.Add("pmstockini", typeof(decimal)).DefaultValue = 0.0M;
            ldtCompras.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtCompras.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtCompras.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtCompras.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0M;
            ldtModelo.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtModelo.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtModelo.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtModelo.Columns.Add("total", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("codigo", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0M;
            ldtArticulos.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0M;
            ldtArticulos.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtArticulos.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("peso", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("unicaja", typeof(decimal)).DefaultValue = 0.0M;
            ldtArticulos.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("codigo", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0M;
            ldtStoAlmmmm.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0M;
            ldtStoAlmmmm.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtStoAlmmmm.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("codigo", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0M;
            ldtStoAlmmmm_tyc.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0M;
            ldtStoAlmmmm_tyc.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtStoAlmmmm_tyc.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("penserv", typeof(decimal)).DefaultValue = 0.0M;
            ldtPedidosPteServir.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("penreb", typeof(decimal)).DefaultValue = 0.0M;
            ldtPedidosPteRecibir.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0M;
            ldtProdSalida.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0M;
            ldtProdSalida.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0M;
            ldtProdEntrada.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0M;
            ldtProdEntrada.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0M;
            ldtTransEntrada.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0M;
            ldtTransEntrada.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0M;
            ldtTransSalida.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0M;
            ldtTransSalida.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtDescPro.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtDescPro.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtDescPro.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtDescPro.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("nommoneda", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("pcompra", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("dto1", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("dto2", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("dto4", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("dto5", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("dto6", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("dto7", typeof(decimal)).DefaultValue = 0.0M;
            // fecha_ult defaults to DateTime.MaxValue instead of a real date, so a row whose date
            // is never assigned sorts after every real date, and any minimum or comparison over
            // this column sees that extreme value.
            ldtRef1.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtRef1.Columns.Add("coste", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef1.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("costemon", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef2.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtRef2.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("coste", typeof(decimal)).DefaultValue = 0.0M;
            ldtRef2.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("costemon", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("nommoneda", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("pcompra", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("dto1", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("dto2", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("dto4", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("dto5", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("dto6", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("dto7", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtReferPro.Columns.Add("coste", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("costemon", typeof(decimal)).DefaultValue = 0.0M;
            ldtReferPro.Columns.Add("exitereferpro", typeof(bool)).DefaultValue = false;
            // ldtResult is the only table that holds the quantity columns ptcserv through filtro.
            // It is also the table whose columns are extended by _AddColummEditables and trimmed
            // by _DeleteColumnsDocumento below.
            ldtResult.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("nomart", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("nomprov", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("pcompra", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("nommoneda", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("dto1", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("dto2", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("dto4", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("dto5", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("dto6", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("dto7", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtResult.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("ptcserv", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("pterec", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("prod", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("pteprod", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("prevision", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("trans", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("ptetrans", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("previsiont", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("pedido", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("sv", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("filtro", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtResult.Columns.Add("existereferpro", typeof(bool)).DefaultValue = false;
            ldtResult.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            // peso is decimal here but string in ldtStock and ldtArticulos, so a value copied from
            // those tables must convert to a decimal before this column will accept it.
            ldtResult.Columns.Add("peso", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("unicaja", typeof(decimal)).DefaultValue = 0.0M;
            ldtResult.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            // ldtCosteDev holds only an articulo code and a decimal unidades_dev total, with no
            // talla, color or almacen breakdown.
            ldtCosteDev.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtCosteDev.Columns.Add("unidades_dev", typeof(decimal)).DefaultValue = 0.0M;
        }
        /// <summary>
        /// Adds one boolean companion column to ldtResult for each name in _lstColumnasEditables,
        /// so that each row can record whether that column was changed. If this runs after
        /// _DeleteColumnsDocumento, the columns that method removed get no flag.
        /// </summary>
        private void _AddColummEditables()
        {
            string columnName;
            foreach (string column in _lstColumnasEditables)
            {
                // A listed name that ldtResult does not have is skipped without error, so the list
                // may name more columns than the table holds.
                if (ldtResult.Columns.Contains(column))
                {
                    // For example, an editable column named pedido gets a companion named
                    // pedido_modifensesion.
                    columnName = $"{column}_modifensesion";
                    // An existing flag column is dropped and created again, because
                    // DataColumnCollection.Add throws DuplicateNameException on a name already
                    // present. This also discards any flag values the old column held, and a name
                    // listed twice just repeats the drop and add.
                    if (ldtResult.Columns.Contains(columnName))
                    {
                        ldtResult.Columns.Remove(columnName);
                    }
                    ldtResult.Columns.Add(columnName, typeof(bool)).DefaultValue = false;
                }
            }
        }
        /// <summary>
        /// Removes proveedor, nomprov, pcompra, moneda, nommoneda, dto1, dto2, dto4 to dto7, gasto
        /// and almacen from ldtResult in place. The data in those columns is lost, and only
        /// _AddColummDatatables brings them back. Every removal is guarded by Contains because
        /// DataColumnCollection.Remove(string) throws ArgumentException for a name that is not
        /// there, so the method can run twice without error.
        /// </summary>
        private void _DeleteColumnsDocumento()
        {
            if (ldtResult.Columns.Contains("proveedor")) { ldtResult.Columns.Remove("proveedor"); }
            if (ldtResult.Columns.Contains("nomprov")) { ldtResult.Columns.Remove("nomprov"); }
            if (ldtResult.Columns.Contains("pcompra")) { ldtResult.Columns.Remove("pcompra"); }
            if (ldtResult.Columns.Contains("moneda")) { ldtResult.Columns.Remove("moneda"); }
            if (ldtResult.Columns.Contains("nommoneda")) { ldtResult.Columns.Remove("nommoneda"); }
            if (ldtResult.Columns.Contains("dto1")) { ldtResult.Columns.Remove("dto1"); }
            if (ldtResult.Columns.Contains("dto2")) { ldtResult.Columns.Remove("dto2"); }
            if (ldtResult.Columns.Contains("dto4")) { ldtResult.Columns.Remove("dto4"); }
            if (ldtResult.Columns.Contains("dto5")) { ldtResult.Columns.Remove("dto5"); }
            if (ldtResult.Columns.Contains("dto6")) { ldtResult.Columns.Remove("dto6"); }
            if (ldtResult.Columns.Contains("dto7")) { ldtResult.Columns.Remove("dto7"); }
            // _AddColummDatatables never declares gasto, so this removal only takes effect when
            // ldtResult has gained a gasto column by some other route.
            if (ldtResult.Columns.Contains("gasto")) { ldtResult.Columns.Remove("gasto"); }
            if (ldtResult.Columns.Contains("almacen")) { ldtResult.Columns.Remove("almacen"); }
        }
        /// <summary>
        /// Finds the grid named gridViewList1 on the results form. If the grid holds at least one
        /// row, it makes the grid writable and locks every column except those named in
        /// _lstColumnasEditables. If the grid is not found or has no rows, its existing read-only
        /// settings are left as they are.
        /// </summary>
        private void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            // A null from _FindControl passes through the cast unchanged and is caught by the
            // check below. A control of any other type under that name would make the cast throw.
            gridViewList dgvList = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (dgvList != null)
            {
                if (dgvList.Rows.Count > 0)
                {
                    // A read-only grid overrides every column setting, so the grid-level flag is
                    // cleared first. Each column is then opened or locked on its own.
                    dgvList.ReadOnly = false;
                    foreach (DataGridViewColumn column in dgvList.Columns)
                    {
                        // Columns are matched by the grid column's Name, so entries in
                        // _lstColumnasEditables must equal those names exactly. Any column not
                        // listed, such as nomart, ends up read-only.
                        if (_lstColumnasEditables.Contains(column.Name))
                        {
                            column.ReadOnly = false;
                            // Sets the type the grid parses user input into: int for proveedor,
                            // string for moneda and peso, and decimal for every other editable
                            // column. For example, a listed dto1 column is parsed as a decimal.
                            column.ValueType = column.Name == "proveedor" ? typeof(int) : column.Name == "moneda" || column.Name == "peso" ? typeof(string) : typeof(decimal);
                        }
                        else { column.ReadOnly = true; }
                    }
                }
            }
        }
        /// <summary>
        /// Runs SELECT * on table dtTabla in the GESTION database, filtered by CODIGO equal to
        /// codigo (quoted through DB.SQLString), and returns the trimmed nombre of the first row.
        /// When no row matches it returns String.Empty, so a missing code and a blank name look the
        /// same to the caller.
        /// </summary>
        private string ExisteValor(string codigo, string dtTabla)
        {
            string content = string.Empty;
            DataTable ldtTmp = new DataTable();
            // DB.SQLExec fills ldtTmp by reference, which is why the table is passed with ref
            // instead of being returned.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", dtTabla) + " WHERE CODIGO = " + DB.SQLString(codigo), ref ldtTmp);
            // Only the first row is read, so when several rows share a code the others are
            // ignored.
            if (ldtTmp != null && ldtTmp.Rows.Count > 0)
            {
                content = ldtTmp.Rows[0]["nombre"].ToString().Trim();
            }
            return content;
        }
        /// <summary>
        /// Returns the price mask for the currency of the edited row. A Divisa object is built only
        /// the first time a currency code is seen, and its _MascaraPrecioVenta is stored in
        /// _dictMascaraImporte under that code. For example, editing two rows with the same moneda
        /// builds one Divisa, and a third row with a different code adds a second entry. After
        /// that, lookups reuse the stored mask without building Divisa again.
        /// </summary>
        private ewMascara MascaraPrecioDivisa(EditColumnEventArgs editColum)
        {
            // The currency comes from the row that DataRowOriginal returns for the event's _RowId,
            // not from the grid's current cell. That row must still have a moneda column, which
            // _DeleteColumnsDocumento removes from ldtResult.
            string divisa = Convert.ToString(DataRowOriginal(editColum._RowId)["moneda"]);
            // Checking ContainsKey before Add matters because Dictionary.Add throws on a key that
            // is already present.
            if (!_dictMascaraImporte.ContainsKey(divisa))
            {
                Divisa oDivisa = new Divisa(divisa);
                _dictMascaraImporte.Add(divisa, oDivisa._MascaraPrecioVenta);
            }
            return _dictMascaraImporte[divisa];
        }
        #endregion
        #region "OVERRIDE METODOS GRIDVIEWLIST"
        /// <summary>
        /// Grid callback that runs after the value of an edited cell changes. The sender must be a
        /// gridViewList, or the cast below throws.
        /// </summary>
        public override void _EditColumnsCellValueChanged(object sender, ref EditColumnEventArgs editColum)
        {
            string columnName = editColum._CampoColumna;
            gridViewList gridViewListEven = (gridViewList)sender;

            int RowIndex = gridViewListEven.CurrentCell.RowIndex;
            DataRow row = DataRowOriginal(editColum._RowId);

            // Only a column whose _CampoColumna is a key of _dictColumnasEditables is passed to
            // _RefreshValor; edits in other columns trigger nothing here. The grid unlocks columns
            // from _lstColumnasEditables, so a column needs to be in both collections to be
            // editable and also recalculated.
            if (_dictColumnasEditables.ContainsKey(columnName))
            {
                _RefreshValor(sender, editColum);
            }
        }
        #endregion
    }
}
