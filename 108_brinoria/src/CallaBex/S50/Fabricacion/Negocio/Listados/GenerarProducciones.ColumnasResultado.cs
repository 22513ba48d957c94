/*
 * Builds the column layouts of the in-memory DataTables that the listing fills, and adjusts the
 * result grid so that only chosen columns can be edited. The ldt* fields, _lstColumnasEditables,
 * _dictColumnasEditables and _dictMascaraImporte are shared with the other parts of the partial
 * class. _AddColummDatatables must run before _AddColummEditables or _DeleteColumnsDocumento,
 * because both use ldtResult without a null check. The order of those two calls matters:
 * _AddColummEditables adds the dto4 to dto7 flag columns only while the matching value column
 * still exists, so it adds no flags for them once _DeleteColumnsDocumento has removed those
 * columns. At run time the grid's Shown handler sets which columns are editable, and cell edits
 * are passed to _RefreshValor.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Creates every working table and defines its columns. It builds new DataTable instances
        /// each time, so rows from a previous run are dropped, and any reference kept to an earlier
        /// table still points at the old, unchanged object.
        /// </summary>
        private void _AddColummDatatables()
        {
            // These assignments come first because the Columns.Add calls below assume that each
            // field is a fresh, empty table; adding a column name that already exists in a table
            // would throw a DuplicateNameException.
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

            // DefaultValue fills rows made with NewRow, so unset strings are "", numbers are 0 and
            // flags are false rather than DBNull. Code that reads a field can then cast it without
            // a DBNull check.
            ldtStock.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0m;
            ldtStock.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtStock.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            // In this table peso is a string, but in ldtResult it is decimal. A value copied
            // across must convert to decimal, or the DataRow assignment throws an
            // ArgumentException.
            ldtStock.Columns.Add("peso", typeof(string)).DefaultValue = "";
            ldtStock.Columns.Add("unicaja", typeof(decimal)).DefaultValue = 0.0m;
            ldtStock.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            ldtStock2.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStock2.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0m;
            ldtStock2.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            // This table has no talla, color or almacen columns, so it holds one figure set per
            // articulo, and lookups into it match on articulo alone.
            ldtStockInven.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtStockInven.Columns.Add("total", typeof(decimal)).DefaultValue = 0.0m;
            ldtStockInven.Columns.Add("pmcompra", typeof(decimal)).DefaultValue = 0.0m;
            ldtStockInven.Columns.Add("pmstock", typeof(decimal)).DefaultValue = 0.0m;
            ldtStockInven.Columns.Add("cost_ult", typeof(decimal)).DefaultValue = 0.0m;
            ldtStockInven.Columns.Add("pmcompraini", typeof(decimal)).DefaultValue = 0.0m;
            ldtStockInven.Columns.Add("pmstockini", typeof(decimal)).DefaultValue = 0.0m;

            ldtCompras.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtCompras.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtCompras.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtCompras.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0m;

            ldtModelo.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtModelo.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtModelo.Columns.Add("color", typeof(string)).DefaultValue = "";
            // total is typed as a string here, unlike the decimal quantity columns elsewhere, so
            // any arithmetic on it needs an explicit conversion.
            ldtModelo.Columns.Add("total", typeof(string)).DefaultValue = "";

            // The key column here is codigo, not articulo as in the stock and movement tables, so
            // joins against those tables must match codigo to articulo.
            ldtArticulos.Columns.Add("codigo", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0m;
            ldtArticulos.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0m;
            ldtArticulos.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtArticulos.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("peso", typeof(string)).DefaultValue = "";
            ldtArticulos.Columns.Add("unicaja", typeof(decimal)).DefaultValue = 0.0m;
            ldtArticulos.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            // ldtStoAlmmmm and ldtStoAlmmmm_tyc have the same columns. They match ldtArticulos
            // except that they have no peso and no unicaja.
            ldtStoAlmmmm.Columns.Add("codigo", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0m;
            ldtStoAlmmmm.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0m;
            ldtStoAlmmmm.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtStoAlmmmm.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            ldtStoAlmmmm_tyc.Columns.Add("codigo", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0m;
            ldtStoAlmmmm_tyc.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0m;
            ldtStoAlmmmm_tyc.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtStoAlmmmm_tyc.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtStoAlmmmm_tyc.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            // Each of the two pending tables below holds one decimal quantity (penserv or penreb)
            // per articulo, talla, color and almacen.
            ldtPedidosPteServir.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtPedidosPteServir.Columns.Add("penserv", typeof(decimal)).DefaultValue = 0.0m;
            ldtPedidosPteServir.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            ldtPedidosPteRecibir.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtPedidosPteRecibir.Columns.Add("penreb", typeof(decimal)).DefaultValue = 0.0m;
            ldtPedidosPteRecibir.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            // ldtProdSalida, ldtProdEntrada, ldtTransEntrada and ldtTransSalida share one layout
            // with two totals, totprevis and totprevisnolot. Code that handles one of them can
            // read the others by the same column names.
            ldtProdSalida.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtProdSalida.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0m;
            ldtProdSalida.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0m;
            ldtProdSalida.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            ldtProdEntrada.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtProdEntrada.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0m;
            ldtProdEntrada.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0m;
            ldtProdEntrada.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            ldtTransEntrada.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtTransEntrada.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0m;
            ldtTransEntrada.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0m;
            ldtTransEntrada.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            ldtTransSalida.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtTransSalida.Columns.Add("totprevis", typeof(decimal)).DefaultValue = 0.0m;
            ldtTransSalida.Columns.Add("totprevisnolot", typeof(decimal)).DefaultValue = 0.0m;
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
            ldtRef1.Columns.Add("pcompra", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("dto1", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("dto2", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("dto4", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("dto5", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("dto6", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("dto7", typeof(decimal)).DefaultValue = 0.0m;
            // The default DateTime.MaxValue means a row with no purchase date compares later than
            // every real date. A minimum or ascending sort over fecha_ult therefore never picks a
            // row that was left unset.
            ldtRef1.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtRef1.Columns.Add("coste", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef1.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtRef1.Columns.Add("costemon", typeof(decimal)).DefaultValue = 0.0m;

            ldtRef2.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtRef2.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("coste", typeof(decimal)).DefaultValue = 0.0m;
            ldtRef2.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtRef2.Columns.Add("costemon", typeof(decimal)).DefaultValue = 0.0m;

            // ldtReferPro repeats the ldtRef1 columns and adds one boolean flag at the end.
            ldtReferPro.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("nommoneda", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("pcompra", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("dto1", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("dto2", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("dto4", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("dto5", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("dto6", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("dto7", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtReferPro.Columns.Add("coste", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            ldtReferPro.Columns.Add("costemon", typeof(decimal)).DefaultValue = 0.0m;
            ldtReferPro.Columns.Add("exitereferpro", typeof(bool)).DefaultValue = false;

            // ldtResult is the table shown in the grid. Its column names are the names that
            // _lstColumnasEditables, _dictColumnasEditables and _DeleteColumnsDocumento refer to.
            ldtResult.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("nomart", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("proveedor", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("nomprov", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("pcompra", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("moneda", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("nommoneda", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("dto1", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("dto2", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("dto4", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("dto5", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("dto6", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("dto7", typeof(decimal)).DefaultValue = 0.0m;
            // As in the reference tables, an unset fecha_ult shows as DateTime.MaxValue, not as an
            // empty cell.
            ldtResult.Columns.Add("fecha_ult", typeof(DateTime)).DefaultValue = DateTime.MaxValue;
            ldtResult.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("stock", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("ptcserv", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("pterec", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("prod", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("pteprod", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("prevision", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("trans", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("ptetrans", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("previsiont", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("pedido", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("sv", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("filtro", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("lcolor", typeof(bool)).DefaultValue = false;
            ldtResult.Columns.Add("existereferpro", typeof(bool)).DefaultValue = false;
            ldtResult.Columns.Add("marca", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtResult.Columns.Add("subfamilia", typeof(string)).DefaultValue = "";
            // peso is decimal here, but the Shown handler gives the grid column of that name a
            // string ValueType.
            ldtResult.Columns.Add("peso", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("unicaja", typeof(decimal)).DefaultValue = 0.0m;
            ldtResult.Columns.Add("almacen", typeof(string)).DefaultValue = "";

            // This table holds one unidades_dev quantity per articulo, with no size, colour or
            // warehouse split.
            ldtCosteDev.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtCosteDev.Columns.Add("unidades_dev", typeof(decimal)).DefaultValue = 0.0m;
        }
        /// <summary>
        /// Adds boolean companion columns named after an editable ldtResult column plus
        /// _modifensesion, each defaulting to false for new rows and for rows already in the table.
        /// Every add is guarded by Contains, so calling the method again adds nothing and does not
        /// throw a duplicate-name exception.
        /// </summary>
        private void _AddColummEditables()
        {
            if (!ldtResult.Columns.Contains("proveedor_modifensesion"))
                ldtResult.Columns.Add("proveedor_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("pcompra_modifensesion"))
                ldtResult.Columns.Add("pcompra_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("pcompra_modifensesion"))
                ldtResult.Columns.Add("pcompra_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("dto1_modifensesion"))
                ldtResult.Columns.Add("dto1_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("dto2_modifensesion"))
                ldtResult.Columns.Add("dto2_modifensesion", typeof(bool)).DefaultValue = false;
            // Unlike the dto1 and dto2 flags, the dto4 to dto7 flags are added only while the
            // value column is still there. After _DeleteColumnsDocumento has run, these four flags
            // are skipped, but proveedor, pcompra, dto1, dto2 and moneda still get flags.
            if (ldtResult.Columns.Contains("dto4") && !ldtResult.Columns.Contains("dto4_modifensesion"))
                ldtResult.Columns.Add("dto4_modifensesion", typeof(bool)).DefaultValue = false;
            if (ldtResult.Columns.Contains("dto5") && !ldtResult.Columns.Contains("dto5_modifensesion"))
                ldtResult.Columns.Add("dto5_modifensesion", typeof(bool)).DefaultValue = false;
            if (ldtResult.Columns.Contains("dto6") && !ldtResult.Columns.Contains("dto6_modifensesion"))
                ldtResult.Columns.Add("dto6_modifensesion", typeof(bool)).DefaultValue = false;
            if (ldtResult.Columns.Contains("dto7") && !ldtResult.Columns.Contains("dto7_modifensesion"))
                ldtResult.Columns.Add("dto7_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("moneda_modifensesion"))
                ldtResult.Columns.Add("moneda_modifensesion", typeof(bool)).DefaultValue = false;
            // The pedido, unicaja and peso flags have no guard on their value column.
            // _DeleteColumnsDocumento never removes those columns, so the flags always have a
            // column to refer to.
            if (!ldtResult.Columns.Contains("pedido_modifensesion"))
                ldtResult.Columns.Add("pedido_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("unicaja_modifensesion"))
                ldtResult.Columns.Add("unicaja_modifensesion", typeof(bool)).DefaultValue = false;
            if (!ldtResult.Columns.Contains("peso_modifensesion"))
                ldtResult.Columns.Add("peso_modifensesion", typeof(bool)).DefaultValue = false;
        }
        /// <summary>
        /// Removes the supplier, price, currency, discount and warehouse columns from ldtResult.
        /// All values in those columns are lost for every row, including rows already loaded.
        /// </summary>
        private void _DeleteColumnsDocumento()
        {
            // DataColumnCollection.Remove(string) throws an ArgumentException for a missing name.
            // The Contains guard lets the method run more than once, and in any order relative to
            // the other schema methods.
            if (ldtResult.Columns.Contains("proveedor"))
                ldtResult.Columns.Remove("proveedor");
            if (ldtResult.Columns.Contains("nomprov"))
                ldtResult.Columns.Remove("nomprov");
            if (ldtResult.Columns.Contains("pcompra"))
                ldtResult.Columns.Remove("pcompra");
            if (ldtResult.Columns.Contains("moneda"))
                ldtResult.Columns.Remove("moneda");
            if (ldtResult.Columns.Contains("nommoneda"))
                ldtResult.Columns.Remove("nommoneda");
            if (ldtResult.Columns.Contains("dto1"))
                ldtResult.Columns.Remove("dto1");
            if (ldtResult.Columns.Contains("dto2"))
                ldtResult.Columns.Remove("dto2");
            if (ldtResult.Columns.Contains("dto4"))
                ldtResult.Columns.Remove("dto4");
            if (ldtResult.Columns.Contains("dto5"))
                ldtResult.Columns.Remove("dto5");
            if (ldtResult.Columns.Contains("dto6"))
                ldtResult.Columns.Remove("dto6");
            if (ldtResult.Columns.Contains("dto7"))
                ldtResult.Columns.Remove("dto7");
            // _AddColummDatatables never adds gasto, so this removal only acts if some other step
            // has put that column on ldtResult.
            if (ldtResult.Columns.Contains("gasto"))
                ldtResult.Columns.Remove("gasto");
            if (ldtResult.Columns.Contains("almacen"))
                ldtResult.Columns.Remove("almacen");
        }

        /// <summary>
        /// Runs when the results form is shown, after the grid is bound. It makes only the columns
        /// named in _lstColumnasEditables writable and sets the type each of them accepts when a
        /// user edits it.
        /// </summary>
        private void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            // The explicit cast throws an InvalidCastException if a control with this name exists
            // but is not a gridViewList; a null result passes through and is handled below.
            var gridViewList1 = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");

            // When the grid is missing or has no rows, the method changes nothing, and the grid
            // keeps whatever read-only state it had.
            if (gridViewList1 != null && gridViewList1.Rows.Count > 0)
            {
                // While the grid-level ReadOnly is true, no cell can be edited whatever its column
                // says, so this flag is cleared before the per-column flags are set.
                gridViewList1.ReadOnly = false;

                foreach (DataGridViewColumn columna in gridViewList1.Columns)
                {
                    // The column must be named exactly as in _lstColumnasEditables. Every column
                    // not in the list is locked, so the whole grid ends up read-only except for
                    // the listed columns.
                    if (_lstColumnasEditables.Contains(columna.Name))
                    {
                        columna.ReadOnly = false;
                        // For example, proveedor accepts int, moneda and peso accept string, and
                        // every other editable column such as pedido or dto1 accepts decimal. An
                        // entry that cannot be parsed to that type is rejected by the grid's
                        // parsing.
                        columna.ValueType = columna.Name == "proveedor" ? typeof(int) :
                                            columna.Name == "moneda" || columna.Name == "peso" ? typeof(string) : typeof(decimal);
                    }
                    else
                        columna.ReadOnly = true;
                }
            }

        }

        /// <summary>
        /// Returns the trimmed nombre of the first row in the given GESTION table whose CODIGO
        /// equals codigo. It returns string.Empty when no row matches, so a missing code and a
        /// blank name give the same result.
        /// </summary>
        private string ExisteValor(string codigo, string dtTabla)
        {
            string result = string.Empty;
            System.Data.DataTable dataTable = new System.Data.DataTable();
            // DB.SQLDatabase qualifies the table name with the GESTION database, and DB.SQLString
            // formats codigo as a SQL string literal. The query selects every column, but only
            // nombre is read.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", dtTabla) + " WHERE CODIGO = " + DB.SQLString(codigo),
                ref dataTable, 0, false);
            // Only the first row is used: if several rows share the code, the order the query
            // returns decides which name comes back.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Trim drops padding, so a stored nombre of "  ABC " is returned as "ABC".
                result = dataTable.Rows[0]["nombre"].ToString().Trim();
            }
            return result;
        }


        /// <summary>
        /// Returns the price input mask for the currency on the row being edited. The mask is built
        /// once per currency code and then reused from _dictMascaraImporte for the life of this
        /// object.
        /// </summary>
        private ewMascara MascaraPrecioDivisa(EditColumnEventArgs editColum)
        {
            // The currency is read from the original data row behind the grid row, not from the
            // grid cell, so it is the value stored in the data row at that moment.
            var dRowOriginal = this.DataRowOriginal(editColum._RowId);
            string divisa = Convert.ToString(dRowOriginal["moneda"]);
            // A Divisa is built only when the currency is first seen. Later edits on rows with the
            // same moneda take the cached _MascaraPrecioVenta without building it again.
            if (!this._dictMascaraImporte.ContainsKey(divisa))
            {
                Divisa oDivisa = new Divisa(divisa);
                this._dictMascaraImporte.Add(divisa, oDivisa._MascaraPrecioVenta);
            }
            // After the check above the key is always present, so this lookup cannot throw a
            // KeyNotFoundException.
            return this._dictMascaraImporte[divisa];
        }

        /// <summary>
        /// Override called when an editable cell changes. sender must be a gridViewList, because of
        /// the cast below.
        /// </summary>
        public override void _EditColumnsCellValueChanged(object sender, ref EditColumnEventArgs editColum)
        {
            string columnOrigen = editColum._CampoColumna;
            int rowIndex = ((gridViewList)sender).CurrentCell.RowIndex;
            DataRow dataRow = this.DataRowOriginal(editColum._RowId);
            // Only columns that are keys of _dictColumnasEditables start a recalculation through
            // _RefreshValor. A column may be editable through _lstColumnasEditables yet be left
            // out of this dictionary, and its new value is then kept without any refresh.
            if (this._dictColumnasEditables.ContainsKey(columnOrigen))
                _RefreshValor(sender, editColum);
        }
    }
}
