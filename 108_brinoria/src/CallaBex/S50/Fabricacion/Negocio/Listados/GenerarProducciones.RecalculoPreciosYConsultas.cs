/*
 * Builds the supplier price and discount set for one production line, validates grid edits, and
 * assembles the SQL that feeds the production-generation listing.
 * AplicarActualizacionMasivaPrecios takes the purchase price and discounts from the supplier price
 * table or from the grid row, and trims them to the number of discount columns in use.
 * _EditColumnsCellEnter stores each cell's value when the user enters it, and
 * _EditColumnsCellValidating uses that stored value to put the cell back when an edit is rejected.
 * The query builders share the instance filter strings lcFiltros, lcFiltroPedidos and
 * lcWhereTallaColor and the flags _lStAlm, _lUtilizarPrevistas and _lSeries, so those must be set
 * before any query is built.
 */
using System.Collections.Generic;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    using brinoria.db;
    using brinoria.docsven;
    using brinoria.listados.Clases;
    using brinoria.@global;
    using brinoria.ewbase;
    using DbType = brinoria.db.DB;
    using System;
    using System.Data;

    using System.Windows.Forms;

    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        #region Métodos privados de actualización de precios
        /// <summary>
        /// Returns pcompra, the discount keys and gasto for one grid row. When tlActuPrecios is set
        /// and the supplier query finds a line, the values come from EW_PRECIOS._PrecioCompra and
        /// gasto is calculated here. Otherwise they are copied from the row at index linea in
        /// loGrid. The result only has the discount keys allowed by NumeroDeColumnasDeDto. lnUnid
        /// is used only on the price-table path.
        /// </summary>
        private Dictionary<string, decimal> AplicarActualizacionMasivaPrecios(string lcNuevoValor, string lcCampoArti, decimal lnUnid, bool tlActuPrecios, brinoria.objetos.gridViewList loGrid, int linea)
        {
            // Every accumulator starts at zero, so a missing price row or missing grid column
            // gives 0 for that key.
            decimal lnPCompra = 0.0M;
            decimal lnDto1 = 0.0M;
            decimal lnDto2 = 0.0M;
            decimal lnDto3 = 0.0M;
            decimal lnDto4 = 0.0M;
            decimal lnDto5 = 0.0M;
            decimal lnDto6 = 0.0M;
            decimal lnGasto = 0.0M;
            Dictionary<string, decimal> dictDescuentos = new Dictionary<string, decimal>();

            DataTable ldtLinea = new DataTable();
            // Loads the supplier line into ldtLinea. Only row 0 is read below, for its moneda,
            // proveedor, articulo, talla and color columns.
            DB.SQLExec(_ContruirQuery_Proveedor(lcNuevoValor, lcCampoArti), ref ldtLinea);

            // If tlActuPrecios is true but the query returns no rows, control still falls through
            // to the grid branch and keeps the values already on screen.
            if (tlActuPrecios && ldtLinea != null && ldtLinea.Rows.Count > 0)
            {
                string lcMonedaLinea = Convert.ToString(ldtLinea.Rows[0]["moneda"]) == null ? _lcMonedaDefecto : Convert.ToString(ldtLinea.Rows[0]["moneda"]);
                DataTable ldtTabDescuentos = new DataTable();

                // _PrecioCompra fills ldtTabDescuentos by reference for today's date, in the
                // line's currency, size and color. Only its first row is used.
                EW_PRECIOS._PrecioCompra(Convert.ToString(ldtLinea.Rows[0]["proveedor"]), Convert.ToString(ldtLinea.Rows[0]["articulo"]), DateTime.Today, lcMonedaLinea, ref ldtTabDescuentos, Convert.ToString(ldtLinea.Rows[0]["talla"]), Convert.ToString(ldtLinea.Rows[0]["color"]), decimal.Zero);

                // With no price row, everything stays zero, including gasto, even though prices
                // were asked to be updated.
                if (ldtTabDescuentos.Rows.Count > 0)
                {
                    lnPCompra = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["precio"]);
                    lnDto1 = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["dto1"]);
                    lnDto2 = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["dto2"]);
                    lnDto3 = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["dto3"]);
                    lnDto4 = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["dto4"]);
                    lnDto5 = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["dto5"]);
                    lnDto6 = Convert.ToDecimal(ldtTabDescuentos.Rows[0]["dto6"]);
                    // The discounts compound one after another rather than adding up. Example:
                    // lnUnid 10, precio 100, dto1 10, dto2 5 and the rest 0 gives 100 × 0.90 ×
                    // 0.95 = 85.5 per unit, and gasto = 855. That is an effective 14.5% discount,
                    // not 15%.
                    lnGasto = lnUnid * (lnPCompra * (1 - (lnDto1 / 100)) * (1 - (lnDto2 / 100)) * (1 - (lnDto3 / 100)) * (1 - (lnDto4 / 100)) * (1 - (lnDto5 / 100)) * (1 - (lnDto6 / 100)));
                }
            }
            else
            {
                // A negative index means the grid has no such column, and that value stays at
                // zero. The row index linea must be valid for loGrid.Rows.
                int fila = loGrid.Columns.IndexOf(loGrid.Columns["pcompra"]);
                if (fila >= 0) lnPCompra = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                fila = loGrid.Columns.IndexOf(loGrid.Columns["dto1"]);
                if (fila >= 0) lnDto1 = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                fila = loGrid.Columns.IndexOf(loGrid.Columns["dto2"]);
                if (fila >= 0) lnDto2 = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                // The grid has no dto3 column here. The columns dto4, dto5, dto6 and dto7 feed
                // lnDto3 to lnDto6 in that order. The dictionary keys below keep the same grid
                // names.
                fila = loGrid.Columns.IndexOf(loGrid.Columns["dto4"]);
                if (fila >= 0) lnDto3 = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                fila = loGrid.Columns.IndexOf(loGrid.Columns["dto5"]);
                if (fila >= 0) lnDto4 = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                fila = loGrid.Columns.IndexOf(loGrid.Columns["dto6"]);
                if (fila >= 0) lnDto5 = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                fila = loGrid.Columns.IndexOf(loGrid.Columns["dto7"]);
                if (fila >= 0) lnDto6 = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
                fila = loGrid.Columns.IndexOf(loGrid.Columns["gasto"]);
                if (fila >= 0) lnGasto = Convert.ToDecimal(loGrid.Rows[linea].Cells[fila].Value);
            }

            // The keys match the grid column names, so callers can write each value back by column
            // name. pcompra and gasto are always present.
            dictDescuentos.Add("pcompra", lnPCompra);
            dictDescuentos.Add("dto1", lnDto1);
            dictDescuentos.Add("dto2", lnDto2);
            dictDescuentos.Add("dto4", lnDto3);
            dictDescuentos.Add("dto5", lnDto4);
            dictDescuentos.Add("dto6", lnDto5);
            dictDescuentos.Add("dto7", lnDto6);
            dictDescuentos.Add("gasto", lnGasto);

            // The discount keys are removed from the highest down. Example: NumeroDeColumnasDeDto
            // = 3 removes dto7, dto6 and dto5, which leaves dto1, dto2, dto4, pcompra and gasto. A
            // value of 0 leaves only pcompra and gasto. Each check is independent, and every key
            // is still present when its Remove runs.
            if (NumeroDeColumnasDeDto < 6)
            {
                dictDescuentos.Remove("dto7");
            }

            if (NumeroDeColumnasDeDto < 5)
            {
                dictDescuentos.Remove("dto6");
            }

            if (NumeroDeColumnasDeDto < 4)
            {
                dictDescuentos.Remove("dto5");
            }

            if (NumeroDeColumnasDeDto < 3)
            {
                dictDescuentos.Remove("dto4");
            }

            if (NumeroDeColumnasDeDto < 2)
            {
                dictDescuentos.Remove("dto2");
            }

            if (NumeroDeColumnasDeDto < 1)
            {
                dictDescuentos.Remove("dto1");
            }

            return dictDescuentos;
        }
        #endregion

        #region RecalcularPrecios
        private Dictionary<string, decimal> RecalcularPrecios(DataRow ldrReferencia)
        {
            return new Dictionary<string, decimal>();
        }
        #endregion

        #region _EditableColumns

        /// <summary>
        /// Each read of the getter rebuilds the editable set: every column in
        /// _ListDescripcionColumnas that is not in _lstColumnasFijas. The setter hands its value to
        /// the base class, and the getter never reads it back.
        /// </summary>
        public override Dictionary<string, string> _EditableColumns
        {
            get 
            {
                // The shared dictionary is cleared first, so repeated reads do not throw on a
                // duplicate Add. Because the same instance is returned each time, a reference held
                // by a caller changes on the next read.
                _dictColumnasEditables.Clear();

                foreach (var item in _ListDescripcionColumnas)
                {
                    if(! _lstColumnasFijas.Contains(item.Key) )
                    {
                        _dictColumnasEditables.Add(item.Key, item.Value);
                    }
                }

                return _dictColumnasEditables;
            }
            set
            {
                base._EditableColumns = value;
            }
        }

        #endregion

        #region DataGridEvents

        /// <summary>
        /// The base validation runs first. Then the column name picks the check. Each rejection
        /// calls ErrorValidating with the value to restore and returns at once, so only one error
        /// is reported per edit.
        /// </summary>
        public override void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum)
        {
            base._EditColumnsCellValidating(sender, ref editColum);

            string lcColum = editColum._CampoColumna;
            // The sender must be a gridViewList. Any other sender type throws when cast.
            brinoria.objetos.gridViewList loGrid = (brinoria.objetos.gridViewList)sender;

            switch (lcColum)
            {
                case "proveedor":
                    // A null value skips the checks entirely. An empty or blank value passes
                    // without changing the stored revert value.
                    if (editColum._FormattedValue != null)
                    {
                        string lcProveedor = Convert.ToString(editColum._FormattedValue).Trim();

                        if (!string.IsNullOrEmpty(lcProveedor))
                        {
                            // The length limit _lnDigitos is checked before the lookup, so codes
                            // that are too long never reach the database. Example: with _lnDigitos
                            // = 6, "1234567" is rejected and the cell goes back to
                            // _cValorActualProveedor.
                            if (lcProveedor.Length > _lnDigitos)
                            {
                                ErrorValidating(sender, "La longitud máxima del proveedor es de " + _lnDigitos + " caracteres.",
                                    _cValorActualProveedor, ref editColum);
                                return;
                            }
                            else
                            {
                                // ExisteValor returning an empty string is treated as "not found
                                // in PROVEED".
                                if (string.IsNullOrEmpty(ExisteValor(lcProveedor, "PROVEED")))
                                {
                                    ErrorValidating(sender, "El proveedor no existe.", _cValorActualProveedor, ref editColum);
                                    return;
                                }
                            }
                            // A code that passes becomes the new revert value, so a later failed
                            // edit in the same cell restores this code.
                            _cValorActualProveedor = lcProveedor;
                        }
                    }
                    break;

                case "moneda":
                    // Convert.ToString turns a null value into an empty string here, so a null
                    // currency is treated as blank and accepted.
                    string tcMoneda = Convert.ToString(editColum._FormattedValue).Trim();

                    if (!string.IsNullOrEmpty(tcMoneda))
                    {
                        // Currency codes are limited to three characters. Longer codes are
                        // rejected before the MONEDA lookup.
                        if (tcMoneda.Length > 3)
                        {
                            // The currency column shares _cValorActualProveedor with proveedor as
                            // its revert value. _EditColumnsCellEnter fills it for both.
                            ErrorValidating(sender, "La longitud máxima dela divisa es de 3 caracteres.", _cValorActualProveedor, ref editColum);
                            return;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(ExisteValor(tcMoneda, "MONEDA")))
                            {
                                ErrorValidating(sender, "La divisa no existe.", _cValorActualProveedor, ref editColum);
                                return;
                            }
                        }
                        // As with proveedor, an accepted currency becomes the value that a later
                        // rejected edit reverts to.
                        _cValorActualProveedor = tcMoneda;
                    }
                    break;
                default:
                    // Every other column is treated as numeric and checked against the grand-total
                    // mask. The revert value is the decimal that _EditColumnsCellEnter stored in
                    // ldValorActualCelda.
                    string lcErrorMsg = "";
                    ewMascara ltMascara = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
                    if (!string.IsNullOrEmpty(Convert.ToString(editColum._FormattedValue).Trim()))
                    {
                        // The edit is rejected only when _ValidateNumber fails and also gives a
                        // message. A failure with a blank message falls through to the box and
                        // weight checks.
                        if (!brinoria.functions.FUNCTIONS._ValidateNumber(Convert.ToString(editColum._FormattedValue), ltMascara, ref lcErrorMsg, true)
                            && !string.IsNullOrWhiteSpace(lcErrorMsg))
                        {
                            // The mask is switched to the currency's price mask only to round the
                            // restored value. Example: a stored 12.3456 with 2 price decimals goes
                            // back into the cell as "12.35".
                            ltMascara = new ewMascara(this._DivisaConfig._DivisaMascaraPrecio);
                            // After ErrorValidating, the code returns. The box and weight
                            // checks below do not run on the same input.
                            ErrorValidating(sender, lcErrorMsg, Convert.ToString(decimal.Round(ldValorActualCelda, ltMascara._Num_Decimales)), ref editColum);
                            return;
                        }
                    }

                    // When box handling is on, the units ordered on a line that already has a box
                    // count cannot be changed. Example: stored 12, new 10 and unicaja 6 is
                    // rejected. A stored value of 0 is allowed, as is re-entering the same value.
                    // Rounding here uses the grand-total mask, not the price mask.
                    if (lcColum == "pedido" && _lCajas)
                    {
                        int lnIndexColUnicaja = loGrid.Columns.IndexOf(loGrid.Columns["unicaja"]);
                        if (lnIndexColUnicaja >= 0)
                        {
                            // The box count is read from the same grid row, found by the _RowId of
                            // the cell being edited.
                            decimal uniCaja = Convert.ToDecimal(loGrid.Rows[editColum._RowId].Cells[lnIndexColUnicaja].Value);
                            decimal lnValorNuevo = 0.0M;
                            if (!string.IsNullOrEmpty(Convert.ToString(editColum._FormattedValue).Trim()))
                            {
                                lnValorNuevo = Convert.ToDecimal(editColum._FormattedValue);
                            }
                            if (ldValorActualCelda != 0 && lnValorNuevo != ldValorActualCelda && uniCaja != 0)
                            {
                                ErrorValidating(sender, "No es posible modificar unidades pedidos si caja tiene valor.", Convert.ToString(decimal.Round(ldValorActualCelda, ltMascara._Num_Decimales)), ref editColum);
                                return;
                            }
                        }
                    }
                    // A box count can only be entered where the cell already holds a non-zero
                    // value. Example: a stored 0 and a new 2 is rejected with the "articulo does
                    // not work with boxes" message. Clearing to 0 is always allowed.
                    if (lcColum == "unicaja" && _lCajas)
                    {
                        int lnColIndex = loGrid.Columns.IndexOf(loGrid.Columns["unicaja"]);
                        if (lnColIndex >= 0)
                        {
                            // This compares the cell's stored grid value, not ldValorActualCelda,
                            // to decide whether the article works with boxes.
                            decimal lnLineaActual = Convert.ToDecimal(loGrid.Rows[editColum._RowId].Cells[lnColIndex].Value);
                            decimal lnValor = 0.0M;
                            if (!string.IsNullOrEmpty(Convert.ToString(editColum._FormattedValue).ToString().Trim()))
                            {
                                lnValor = Convert.ToDecimal(editColum._FormattedValue);
                            }
                            if (lnLineaActual == 0 && lnValor != 0)
                            {
                                ErrorValidating(sender, "No puede indicar cajas." + Environment.NewLine + "El artículo seleccionado no trabaja con cajas.",
                                    Convert.ToString(Decimal.Round(ldValorActualCelda, ltMascara._Num_Decimales)), ref editColum);
                                return;
                            }
                        }
                    }

                    // Weight follows the same rule as boxes: a non-zero weight can only be typed
                    // where the cell's stored weight is already non-zero, and only while _llPeso
                    // is set.
                    if (lcColum == "peso" && _llPeso)
                    {
                        int lncolindex = loGrid.Columns.IndexOf(loGrid.Columns["peso"]);
                        if (lncolindex >= 0)
                        {
                            decimal lnLineaActual = Convert.ToDecimal(loGrid.Rows[editColum._RowId].Cells[lncolindex].Value);
                            decimal lnValor = 0.0M;
                            if (!string.IsNullOrEmpty(Convert.ToString(editColum._FormattedValue).ToString().Trim()))
                            {
                                lnValor = Convert.ToDecimal(editColum._FormattedValue);
                            }
                            if (lnLineaActual == 0 && lnValor != 0)
                            {
                                ErrorValidating(sender, "No puede indicar peso." + Environment.NewLine + "El artículo seleccionado no trabaja con pesos.",
                                    Convert.ToString(decimal.Round(ldValorActualCelda, ltMascara._Num_Decimales)), ref editColum);
                                return;
                            }
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Stores the value the cell had on entry, for use as the revert value in validation.
        /// Supplier and currency are kept as text in _cValorActualProveedor, and every other column
        /// as a decimal in ldValorActualCelda. This must run before validation for the revert
        /// values to match the edited cell.
        /// </summary>
        public override void _EditColumnsCellEnter(object sender, ref EditColumnEventArgs editColum)
        {
            if (editColum._CampoColumna == "proveedor" || editColum._CampoColumna == "moneda")
            {
                // Null, empty and whitespace-only originals all become string.Empty, so a rejected
                // edit restores a blank cell.
                if (editColum._OriginalValue != null && !string.IsNullOrWhiteSpace(Convert.ToString(editColum._OriginalValue)))
                {
                    _cValorActualProveedor = Convert.ToString(editColum._OriginalValue);
                }
                else
                {
                    _cValorActualProveedor = string.Empty;
                }
            }
            else
            {
                if (editColum._OriginalValue != null)
                {
                    // The original value of a non-text column must convert to a decimal. A null
                    // becomes zero.
                    ldValorActualCelda = Convert.ToDecimal(editColum._OriginalValue);
                }
                else
                {
                    ldValorActualCelda = decimal.Zero;
                }
            }
        }

        #endregion

        #region Querys
        /// <summary>
        /// Sums the final stock per article, size, color and warehouse, limited to the companies
        /// that _Consolida allows and to articles whose stock flag is false. The GROUP BY always
        /// includes s.almacen, so even when _lStAlm shows a blank almacen, one row comes back per
        /// warehouse. With _lSeries set, model articles are left out. lcFiltros is appended right
        /// after a condition, so it must be empty or start with a connective.
        /// </summary>
        protected string _ConstruirQueryStock2()
        {
            return
                " SELECT s.articulo, s.talla, s.color, SUM(s.final) AS stock, "
              + (_lStAlm ? " MAX(s.almacen) AS almacen " : " '' AS almacen ")
              + " FROM " + DB.SQLDatabase("GESTION", "STOCKS2") + " s "
              + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON s.articulo = a.codigo "
              + " WHERE " + EW_GLOBAL._Consolida("s.empresa")
              + " AND a.stock = " + DB.SQLString(false)
              + (_lSeries ? " AND a.modelo = '' " : "")
              + lcFiltros
              + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "ALMACEN")
              + " GROUP BY s.articulo, s.talla, s.color, s.almacen "
              + " ORDER BY s.articulo, s.talla, s.color, s.almacen ";
        }

        /// <summary>
        /// Counts the unretired series bought for articles sold by series, with no model and with
        /// the stock flag false. The warehouse filter applies only when _lStAlm is set. Grouping
        /// leaves out the warehouse, so MAX(almacen) reports only one of them when an article's
        /// series sit in several warehouses.
        /// </summary>
        protected string _ContruirQuery_Compras()
        {
            return
                " SELECT c.articulo, c.talla, c.color, COUNT(c.serie) AS stock, "
              + (_lStAlm ? " MAX(c.almacen) AS almacen " : " '' AS almacen ")
              + " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " c "
              + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON c.articulo = a.codigo "
              + " WHERE a.venserie = " + DB.SQLString(true)
              + " AND a.modelo = ''"
              + " AND a.stock = " + DB.SQLString(false)
              + " AND c.baja != 'S' "
              + lcFiltros
              + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN") : "")
              + " GROUP BY c.articulo, c.talla, c.color "
              + " ORDER BY c.articulo, c.talla, c.color ";
        }

        /// <summary>
        /// Counts the COSTEMOD rows per article whose serie is fifteen blanks and whose tipo is 1,
        /// joined to models with acceso 'S'. Size and color come back as blank strings of width
        /// _lcTalla and _lcColor, so the rows line up with the size and color key of the other
        /// queries.
        /// </summary>
        protected string _ContruirQuery_Modelo()
        {
            return
                " SELECT c.articulo, space(" + _lcTalla + ") AS talla, space(" + _lcColor + ") AS color, COUNT(c.serie) AS total "
              + " FROM " + DB.SQLDatabase("COMUNES", "COSTEMOD") + " c "
              + " INNER JOIN " + DB.SQLDatabase("COMUNES", "MODELO") + " m ON c.modelo = m.codigo"
              + " WHERE c.serie = space(15) AND c.tipo = 1 AND m.acceso = 'S' " + _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "c", "ARTICULO")
              + " GROUP BY c.articulo ORDER BY c.articulo ";
        }

        /// <summary>
        /// Lists active articles with the stock flag false. Articles with lcolor false get one row
        /// with blank size and color. Others get one row for each size-color pair from the two left
        /// joins. Example: 3 sizes and 2 colors give 6 rows. The GROUP BY also folds together the
        /// duplicates that the optional D_PEDIVE join adds when lcFiltroPedidos is set.
        /// </summary>
        protected string _ContruirQuery_Articulos()
        {
            return
                " SELECT a.codigo, MAX(a.nombre) AS nombre, "
                + " MAX( " + DB.SQLNvl("a.maximo", 0.0) + ") as maximo, "
                + " MAX( " + DB.SQLNvl("a.minimo", 0.0) + ") as minimo,"
                + DB.SQLIif("a.lcolor = 'false'", "space(" + _lcTalla + ")", DB.SQLNvl("t.talla", "space(" + _lcTalla + ")")) + " AS talla, "
                + DB.SQLIif("a.lcolor = 'false'", "space(" + _lcColor + ")", DB.SQLNvl("c.color", "space(" + _lcColor + ")")) + " AS color, "
                + " CAST(MAX(CAST(a.lcolor as INT)) AS BIT) AS lcolor, "
                + " MAX(a.marca) AS marca, MAX(a.familia) AS familia, MAX(a.subfamilia) AS subfamilia, "
                + " MAX(a.unicaja) AS unicaja, MAX(a.peso) AS peso, "
                + " '' as almacen "
                + " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " t ON a.codigo = t.articulo "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " c ON a.codigo = c.articulo "
                + (String.IsNullOrEmpty(lcFiltroPedidos) ? "" : (" INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON a.codigo = d.articulo"))
                + lcFiltroPedidos
                + " WHERE a.baja = " + DB.SQLString(false)
                + " AND a.stock = " + DB.SQLString(false)
                + lcFiltros
                + lcWhereTallaColor
                + " GROUP BY "
                + " a.codigo, t.talla, c.color, a.lcolor "
                + " ORDER BY "
                + " a.codigo, t.talla, c.color ";
        }

        /// <summary>
        /// Returns one row per size-color pair for articles that use sizes and colors, with the
        /// minimum and maximum summed from STOALMMM for the matching size, color and warehouse. The
        /// NVL around MAX(s.almacen) fills in _lcAlmacen where no STOALMMM row matched.
        /// lcWhereTallaColor and the warehouse filter on s are appended after lcFiltros.
        /// </summary>
        protected string _ContruirQuery_StoAlmmm_tyc()
        {
            return
                " SELECT a.codigo, MAX(a.nombre) AS nombre, "
                + " SUM( " + DB.SQLNvl("s.maximo", 0.0) + ") as maximo, "
                + " SUM( " + DB.SQLNvl("s.minimo", 0.0) + ") as minimo,"
                + DB.SQLNvl("t.talla", "space(" + _lcTalla + ")") + " AS talla, "
                + DB.SQLNvl("c.color", "space(" + _lcColor + ")") + " AS color, "
                + " CAST(MAX(CAST(a.lcolor as INT)) AS BIT) AS lcolor, "
                + " MAX(a.marca) AS marca, MAX(a.familia) AS familia, MAX(a.subfamilia) AS subfamilia, "
                + " MAX(a.unicaja) AS unicaja, MAX(a.peso) AS peso, "
                + DB.SQLNvl("MAX(s.almacen)", "'" + _lcAlmacen + "'") + " AS almacen "
                + " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " t ON a.codigo = t.articulo "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " c ON a.codigo = c.articulo "
                + (String.IsNullOrEmpty(lcFiltroPedidos) ? "" : (" INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON a.codigo = d.articulo"))
                + lcFiltroPedidos
                + " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "STOALMMM") + " s ON a.codigo = s.articulo AND t.talla = s.talla AND c.color = s.color "
                + " WHERE a.baja = " + DB.SQLString(false)
                + " AND a.stock = " + DB.SQLString(false)
                + " AND a.lcolor = " + DB.SQLString(true)
                + lcFiltros
                + lcWhereTallaColor
                + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "ALMACEN")
                + " GROUP BY "
                + " a.codigo, t.talla, c.color, s.almacen "
                + " ORDER BY "
                + " a.codigo, t.talla, c.color, s.almacen ";
        }

        /// <summary>
        /// Handles articles without sizes and colors. STOALMMM is inner-joined on blank size and
        /// color padded to the configured widths, so articles with no such min/max row are left
        /// out. Rows are grouped per article and warehouse, with maximum and minimum summed.
        /// </summary>
        protected string _ContruirQuery_StoAlmmm()
        {
            return
                " SELECT a.codigo, MAX(a.nombre) as nombre, "
                + " SUM( " + DB.SQLNvl("s.maximo", 0.0) + ") as maximo, "
                + " SUM( " + DB.SQLNvl("s.minimo", 0.0) + ") as minimo,"
                + " space(" + _lcTalla + ") AS talla, "
                + " space(" + _lcColor + ") as color, "
                + " CAST(MAX(CAST(a.lcolor as INT)) AS BIT) AS lcolor, "
                + " MAX(a.marca) AS marca, MAX(a.familia) AS familia, MAX(a.subfamilia) AS subfamilia, "
                + " MAX(a.unicaja) AS unicaja, MAX(a.peso) AS peso, "
                + " MAX(s.almacen) AS almacen "
                + " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "STOALMMM") + " s ON a.codigo = s.articulo AND s.talla = " + "space(" + _lcTalla + ") AND s.color = " + "space(" + _lcColor + ") "
                + (String.IsNullOrEmpty(lcFiltroPedidos) ? "" : (" INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON a.codigo = d.articulo"))
                + lcFiltroPedidos
                + " WHERE a.baja = " + DB.SQLString(false)
                + " AND a.stock = " + DB.SQLString(false)
                + " AND a.lcolor = " + DB.SQLString(false)
                + lcFiltros
                + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "ALMACEN")
                + " GROUP BY "
                + " a.codigo, s.almacen "
                + " ORDER BY "
                + " a.codigo, s.almacen ";
        }

        /// <summary>
        /// Adds up the units still to be served on sales order lines (unidades minus servidas)
        /// whose orders are neither cancelled nor transferred. Lines with nothing pending, or with
        /// tipo_iva equal to two blanks, are left out. Header and line are joined on empresa,
        /// numero and letra concatenated. Grouping and ordering include the warehouse only when
        /// _lStAlm is set.
        /// </summary>
        protected string _ContruirQuery_PedidosPteServir()
        {
            return
                " SELECT d.articulo, d.talla, d.color, "
                + (_lStAlm ? " MAX(c.almacen) AS almacen, " : " '' AS almacen, ")
                + " SUM(d.unidades-d.servidas) AS penserv "
                + " FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " c "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON c.empresa+c.numero+c.letra = d.empresa+d.numero+d.letra "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo "
                + " WHERE " + EW_GLOBAL._Consolida("c.empresa")
                + " AND a.stock = " + DB.SQLString(false)
                + " AND c.cancelado = " + DB.SQLString(false)
                + " AND c.traspasado = " + DB.SQLString(false)
                + " AND (d.unidades-d.servidas) != 0 "
                + " AND d.tipo_iva != space(2) "
                + lcFiltros
                + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN")
                    + " GROUP BY d.articulo, d.talla, d.color, c.almacen "
                    + " ORDER BY d.articulo, d.talla, d.color, c.almacen " : " GROUP BY d.articulo, d.talla, d.color "
                    + " ORDER BY d.articulo, d.talla, d.color ");
        }

        /// <summary>
        /// Adds up the units still to be received on purchase order lines that are not cancelled or
        /// transferred, with headers joined on empresa plus numero. There is no filter on pending
        /// units, so fully received lines are included with zero. The warehouse split follows
        /// _lStAlm, as in the sales query.
        /// </summary>
        protected string _ContruirQuery_PedidosPteRecibir()
        {
            return
                " SELECT d.articulo, d.talla, d.color, "
                + (_lStAlm ? " MAX(c.almacen) AS almacen, " : " '' AS almacen, ")
                + " SUM(d.unidades-d.servidas) AS penreb "
                + " FROM " + DB.SQLDatabase("GESTION", "C_PEDICO") + " c "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDICO") + " d ON c.empresa+c.numero = d.empresa+d.numero "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo "
                + " WHERE " + EW_GLOBAL._Consolida("c.empresa")
                + " AND a.stock = " + DB.SQLString(false)
                + " AND c.cancelado = " + DB.SQLString(false)
                + " AND c.traspasado = " + DB.SQLString(false)
                + " AND d.tipo_iva != '' "
                + lcFiltros
                + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN")
                    + " GROUP BY d.articulo, d.talla, d.color, c.almacen "
                    + " ORDER BY d.articulo, d.talla, d.color, c.almacen "
                    : " GROUP BY d.articulo, d.talla, d.color " + " ORDER BY d.articulo, d.talla, d.color ");
        }

        /// <summary>
        /// Production output from unfinished orders. The line's acabado must equal
        /// _lUtilizarPrevistas, so with forecasts on, only finished lines are counted, and forecast
        /// quantities are summed into both previsión columns. Without forecasts, both columns are
        /// the literal 000000000.0000, which keeps the same five columns as the other production
        /// and transformation queries.
        /// </summary>
        protected string _ContruirQuery_ProduccionSalida()
        {
            string lcFiltroAcabado = " AND c.acabado = " + DB.SQLString(false) + " AND d.acabado = " + DB.SQLString(_lUtilizarPrevistas);

            return
              " SELECT d.articulo, d.talla, d.color, "
              + (_lStAlm ? "d.almacen" : "''") + " AS almacen, "
              + " SUM(d.salida) AS total, "
              + (_lUtilizarPrevistas ? "SUM(d.prevision) AS totprevis, " : "000000000.0000 AS totprevis, ")
              + (_lUtilizarPrevistas ? "SUM(d.prevision) AS totprevisnolot " : "000000000.0000 AS totprevisnolot ")
              + " FROM " + DB.SQLDatabase("GESTION", "D_PROD") + " d "
              + " INNER JOIN " + DB.SQLDatabase("GESTION", "C_PROD") + " c ON d.empresa = c.empresa AND d.numero = c.numero "
              + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo "
              + " WHERE " + EW_GLOBAL._Consolida("c.empresa")
              + " AND a.stock = " + DB.SQLString(false)
              + lcFiltroAcabado
              + lcFiltros
              + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "d", "ALMACEN")
                    + " GROUP BY d.articulo, d.talla, d.color, d.almacen "
                    + " ORDER BY d.articulo, d.talla, d.color, d.almacen " : " GROUP BY d.articulo, d.talla, d.color "
                    + " ORDER BY d.articulo, d.talla, d.color ");
        }

        /// <summary>
        /// Production input is read from the order header (C_PROD) rather than its lines, with only
        /// unfinished orders counted. The forecast columns are always zero literals, so the rows
        /// can be combined with the output query.
        /// </summary>
        protected string _ContruirQuery_ProduccionEntrada()
        {
            return
              " SELECT c.articulo, c.talla, c.color, "
              + (_lStAlm ? "c.almacen" : "''") + " AS almacen, "
              + " SUM(c.entrada) AS total, "
              + " 000000000.0000 AS totprevis, 000000000.0000 AS totprevisnolot "
              + " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c "
              + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON c.articulo = a.codigo "
              + " WHERE " + EW_GLOBAL._Consolida("c.empresa")
              + " AND c.acabado = " + DB.SQLString(false)
              + " AND a.stock = " + DB.SQLString(false)
              + lcFiltros
              + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN")
                    + " GROUP BY c.articulo, c.talla, c.color, c.almacen "
                    + " ORDER BY c.articulo, c.talla, c.color, c.almacen " : " GROUP BY c.articulo, c.talla, c.color "
                    + " ORDER BY c.articulo, c.talla, c.color ");
        }

        /// <summary>
        /// Transformation output is read from the C_TRANS header and returns the same five columns
        /// as the production queries: article, size, color, warehouse and total, plus the two zero
        /// forecast columns.
        /// </summary>
        protected string _ContruirQuery_TransformacionSalida()
        {
            return
            " SELECT c.articulo, c.talla, c.color, "
            + (_lStAlm ? "c.almacen" : "''") + " AS almacen, "
            + " SUM(c.salida) AS total, "
            + " 000000000.0000 AS totprevis, 000000000.0000 AS totprevisnolot "
            + " FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " c "
            + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON c.articulo = a.codigo "
            + " WHERE " + EW_GLOBAL._Consolida("c.empresa")
            + " AND c.acabado = " + DB.SQLString(false)
            + " AND a.stock = " + DB.SQLString(false)
            + lcFiltros
            + " AND 1 = 2 "
            + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN")
                + " GROUP BY c.articulo, c.talla, c.color, c.almacen "
                + " ORDER BY c.articulo, c.talla, c.color, c.almacen " : " GROUP BY c.articulo, c.talla, c.color "
                + " ORDER BY c.articulo, c.talla, c.color ");
        }

        /// <summary>
        /// Transformation input is summed from the D_TRANS lines of unfinished transformations. The
        /// forecast quantities are added only when _lUtilizarPrevistas is set, following the same
        /// column layout as the production output query.
        /// </summary>
        protected string _ContruirQuery_TransformacionEntrada()
        {
            string lcFiltroAcabado = " AND c.acabado = " + DB.SQLString(false);
            return
                " SELECT d.articulo, d.talla, d.color, "
            + (_lStAlm ? "d.almacen" : "''") + " AS almacen, "
            + " SUM(d.entrada) AS total, "
            + (_lUtilizarPrevistas ? "SUM(d.prevision) AS totprevis, " : "000000000.0000 AS totprevis, ")
            + (_lUtilizarPrevistas ? "SUM(d.prevision) AS totprevisnolot " : "000000000.0000 AS totprevisnolot ")
            + " FROM " + DB.SQLDatabase("GESTION", "D_TRANS") + " d "
            + " INNER JOIN " + DB.SQLDatabase("GESTION", "C_TRANS") + " c ON d.empresa = c.empresa AND d.numero = c.numero "
            + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo "
            + " WHERE " + EW_GLOBAL._Consolida("c.empresa")
            + " AND a.stock = " + DB.SQLString(false)
            + lcFiltroAcabado
            + lcFiltros
            + (_lStAlm ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "d", "ALMACEN")
                + " GROUP BY d.articulo, d.talla, d.color, d.almacen "
                + " ORDER BY d.articulo, d.talla, d.color, d.almacen "
                : " GROUP BY d.articulo, d.talla, d.color " + " ORDER BY d.articulo, d.talla, d.color ");
        }
        /// <summary>
        /// Lists the supplier discount entries in effect today: each has a supplier, at least one
        /// scope out of article, brand, family or subfamily, and a non-zero price or discount. The
        /// dates are compared as today's short date string passed through SQLString.
        /// </summary>
        protected string _ContruirQuery_DescPro()
        {
            string lcFechaHoy = DateTime.Today.ToShortDateString();
            return
                " SELECT proveed, articulo, marca, familia, subfam "
                + " FROM " + DB.SQLDatabase("GESTION", "DESC_PRO")
                + " WHERE PROVEED! = '' AND (ARTICULO != '' OR MARCA != '' OR FAMILIA != '' OR SUBFAM != '') "
                + " AND (PVP != 0 OR DTO1 != 0 OR DTO2 != 0 OR DTO3 != 0 OR DTO4 != 0 OR DTO5 != 0 OR DTO6 != 0) "
                + " AND FECHA_INI <= " + DB.SQLString(lcFechaHoy)
                + " AND FECHA_FIN >= " + DB.SQLString(lcFechaHoy);
        }
        #endregion
    }
}
