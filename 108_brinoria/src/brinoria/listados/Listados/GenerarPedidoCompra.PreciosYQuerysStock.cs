/*
 * Works out purchase prices and line totals (gasto) for the rows of a purchase-order grid,
 * validates cell edits in that grid, and builds the SQL text for stock, article, order, production
 * and transformation queries. Price values come either from the supplier tariff, reached through a
 * supplier query and EW_PRECIOS._PrecioCompra, or from the grid row itself. Both price methods
 * return a dictionary pruned to the number of discount columns in NumeroDeColumnasDeDto.
 * _EditColumnsCellEnter stores the cell's original value in _cValorActualProveedor or
 * ldValorActualCelda, and _EditColumnsCellValidating uses those fields as the value to restore on
 * error, so enter must run before validation for the same cell. The query builders only return
 * strings; they share lcFiltros, _Filtros and the talla/color widths, and _lStAlm decides whether
 * several of them report a real warehouse or a blank one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.functions;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    {
        #region Actualizar precios
        /// <summary>
        /// Returns the purchase price, discounts and line total for row linea of loGrid, using
        /// lcNuevoValor and lcCampoArti to build the supplier query. When tlActuPrecios is set and
        /// that query finds a record, the values come from the supplier tariff for today. Otherwise
        /// they are copied back from the row's current cells, so the row keeps its prices. Keys are
        /// pcompra, dto1, dto2, dto4 to dto7 and gasto, and any discount key above
        /// NumeroDeColumnasDeDto is removed.
        /// </summary>
        private Dictionary<string, decimal> AplicarActualizacionMasivaPrecios(string lcNuevoValor, string lcCampoArti, decimal lnUnid, bool tlActuPrecios, gridViewList loGrid, int linea)
        {
            // Every value starts at zero, so a tariff with no rows, or a grid without a given
            // column, yields zero for that key.
            decimal ldPcompra = 0.0m;
            decimal ldDto1 = 0.0m;
            decimal ldDto2 = 0.0m;
            decimal ldDto4 = 0.0m;
            decimal ldDto5 = 0.0m;
            decimal ldDto6 = 0.0m;
            decimal ldDto7 = 0.0m;
            decimal ldGasto = 0.0m;
            int linea2 = linea;
            Dictionary<string, decimal> llameReturn = new Dictionary<string, decimal>();
            DataTable cResultadoQuery = new DataTable();
            string lcQuery = string.Empty;

            // Obtenemos el proveedor y la moneda desde el resultado asociado a la configuración
            // Se ejecuta la query para obtener el registro de la tabla de precios de proveedores,
            // y así actualizar el resto de columnas asociadas que se pierden en el proceso
            lcQuery = _ContruirQuery_Proveedor(lcNuevoValor, lcCampoArti);
            // SQLExec fills cResultadoQuery by reference; only its first row is read below.
            DB.SQLExec(lcQuery, ref cResultadoQuery);

            // An empty supplier result falls through to the else branch even when tlActuPrecios is
            // true, so the grid values are kept.
            if (tlActuPrecios && cResultadoQuery != null && cResultadoQuery.Rows.Count > 0)
            {
                string lcMoneda = Convert.ToString(cResultadoQuery.Rows[0]["moneda"]) ==  null ? _lcMonedaDefecto :  Convert.ToString(cResultadoQuery.Rows[0]["moneda"]);

                DataTable cDtTarifa = new DataTable();
                // The tariff lookup takes the supplier, article, talla and color of the first
                // supplier row, plus today's date and the chosen currency, and fills cDtTarifa by
                // reference.
                brinoria.docsven.EW_PRECIOS._PrecioCompra(Convert.ToString(cResultadoQuery.Rows[0]["proveedor"]), Convert.ToString(cResultadoQuery.Rows[0]["articulo"]), DateTime.Today, lcMoneda, ref cDtTarifa, Convert.ToString(cResultadoQuery.Rows[0]["talla"]), Convert.ToString(cResultadoQuery.Rows[0]["color"]), 0.0m);

                // Only the first tariff row is used; with no tariff rows every value, gasto
                // included, stays at zero.
                if (cDtTarifa.Rows.Count > 0)
                {
                    ldPcompra = Convert.ToDecimal(cDtTarifa.Rows[0]["precio"]);
                    ldDto1 = Convert.ToDecimal(cDtTarifa.Rows[0]["dto1"]);
                    ldDto2 = Convert.ToDecimal(cDtTarifa.Rows[0]["dto2"]);
                    // The tariff's dto3 to dto6 columns fill the dto4 to dto7 slots, so its six
                    // discounts map one to one onto the returned keys, which have no dto3.
                    ldDto4 = Convert.ToDecimal(cDtTarifa.Rows[0]["dto3"]);
                    ldDto5 = Convert.ToDecimal(cDtTarifa.Rows[0]["dto4"]);
                    ldDto6 = Convert.ToDecimal(cDtTarifa.Rows[0]["dto5"]);
                    ldDto7 = Convert.ToDecimal(cDtTarifa.Rows[0]["dto6"]);

                    // Discounts are applied in cascade, each one on the price left by the previous
                    // one, and the result is then multiplied by the units. Example: 10 units at
                    // 20.00 with dto1 10 and dto2 5 gives 20 × 0.90 × 0.95 = 17.10 per unit and a
                    // gasto of 171.00.
                    ldGasto = lnUnid * (ldPcompra * (1 - (ldDto1 / 100)) * (1 - (ldDto2 / 100)) * (1 - (ldDto4 / 100)) * (1 - (ldDto5 / 100)) * (1 - (ldDto6 / 100)) * (1 - (ldDto7 / 100)));
                }
            }
            else
            {
                // Each column is looked up by name and read from row linea only when its index is
                // not negative. gasto is taken as it stands and is not recomputed. Each cell that
                // is read must hold a value Convert.ToDecimal accepts.
                int linea3 = loGrid.Columns.IndexOf(loGrid.Columns["pcompra"]);
                if (linea3 >= 0)
                    ldPcompra = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["dto1"]);
                if (linea3 >= 0)
                    ldDto1 = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["dto2"]);
                if (linea3 >= 0)
                    ldDto2 = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["dto4"]);
                if (linea3 >= 0)
                    ldDto4 = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["dto5"]);
                if (linea3 >= 0)
                    ldDto5 = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["dto6"]);
                if (linea3 >= 0)
                    ldDto6 = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["dto7"]);
                if (linea3 >= 0)
                    ldDto7 = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
                linea3 = loGrid.Columns.IndexOf(loGrid.Columns["gasto"]);
                if (linea3 >= 0)
                    ldGasto = Convert.ToDecimal(loGrid.Rows[linea2].Cells[linea3].Value);
            }
            llameReturn.Add("pcompra", ldPcompra);
            llameReturn.Add("dto1", ldDto1);
            llameReturn.Add("dto2", ldDto2);
            llameReturn.Add("dto4", ldDto4);
            llameReturn.Add("dto5", ldDto5);
            llameReturn.Add("dto6", ldDto6);
            llameReturn.Add("dto7", ldDto7);
            llameReturn.Add("gasto", ldGasto);
            // Keys are pruned from the highest discount down: dto1 needs at least 1 column, dto2
            // needs 2, dto4 needs 3, dto5 needs 4, dto6 needs 5 and dto7 needs 6. Example: with
            // NumeroDeColumnasDeDto = 3 the result keeps pcompra, dto1, dto2, dto4 and gasto.
            // pcompra and gasto are never removed.
            if (NumeroDeColumnasDeDto < 6)
                llameReturn.Remove("dto7");
            if (NumeroDeColumnasDeDto < 5)
                llameReturn.Remove("dto6");
            if (NumeroDeColumnasDeDto < 4)
                llameReturn.Remove("dto5");
            if (NumeroDeColumnasDeDto < 3)
                llameReturn.Remove("dto4");
            if (NumeroDeColumnasDeDto < 2)
                llameReturn.Remove("dto2");
            if (NumeroDeColumnasDeDto < 1)
                llameReturn.Remove("dto1");
            return llameReturn;
        }


        /// <summary>
        /// Recalcular precios en función del campo modificado
        /// </summary>
        /// <param name="ldrReferencia">El row al que pertenece el campo actualizado</param>
        private Dictionary<string, decimal> RecalcularPrecios(DataRow ldrReferencia)
        {
            // Recomputes gasto from the row's own pedido, pcompra and discount columns, using the
            // same cascade as AplicarActualizacionMasivaPrecios. The row must contain every one of
            // these columns, including discounts that get pruned, and each must convert to
            // decimal; a DBNull value makes Convert.ToDecimal throw.
            Dictionary<string, decimal> diccionarioActualizar = new Dictionary<string, decimal>();
            decimal lnUnid = Convert.ToDecimal(ldrReferencia["pedido"]);
            decimal ldPcompra = Convert.ToDecimal(ldrReferencia["pcompra"]);
            decimal ldDto1 = Convert.ToDecimal(ldrReferencia["dto1"]);
            decimal ldDto2 = Convert.ToDecimal(ldrReferencia["dto2"]);
            decimal ldDto4 = Convert.ToDecimal(ldrReferencia["dto4"]);
            decimal ldDto5 = Convert.ToDecimal(ldrReferencia["dto5"]);
            decimal ldDto6 = Convert.ToDecimal(ldrReferencia["dto6"]);
            decimal ldDto7 = Convert.ToDecimal(ldrReferencia["dto7"]);
            // Example: pedido 4 and pcompra 50 with dto1 20 and the other discounts at zero give 4
            // × 50 × 0.80 = 160.
            decimal ldGasto = lnUnid * (ldPcompra * (1 - (ldDto1 / 100)) * (1 - (ldDto2 / 100)) * (1 - (ldDto4 / 100)) * (1 - (ldDto5 / 100)) * (1 - (ldDto6 / 100)) * (1 - (ldDto7 / 100)));

            diccionarioActualizar.Add("pcompra", ldPcompra);
            diccionarioActualizar.Add("dto1", ldDto1);
            diccionarioActualizar.Add("dto2", ldDto2);
            diccionarioActualizar.Add("dto4", ldDto4);
            diccionarioActualizar.Add("dto5", ldDto5);
            diccionarioActualizar.Add("dto6", ldDto6);
            diccionarioActualizar.Add("dto7", ldDto7);
            diccionarioActualizar.Add("gasto", ldGasto);
            // These thresholds match the pruning in AplicarActualizacionMasivaPrecios, so both
            // methods return the same key set for the same NumeroDeColumnasDeDto.
            if (NumeroDeColumnasDeDto < 6)
                diccionarioActualizar.Remove("dto7");
            if (NumeroDeColumnasDeDto < 5)
                diccionarioActualizar.Remove("dto6");
            if (NumeroDeColumnasDeDto < 4)
                diccionarioActualizar.Remove("dto5");
            if (NumeroDeColumnasDeDto < 3)
                diccionarioActualizar.Remove("dto4");
            if (NumeroDeColumnasDeDto < 2)
                diccionarioActualizar.Remove("dto2");
            if (NumeroDeColumnasDeDto < 1)
                diccionarioActualizar.Remove("dto1");

            return diccionarioActualizar;
        }
        #endregion Actualizar precios

        #region Valores editables

        /// <summary>
        /// The editable columns are every entry of _ListDescripcionColumnas whose key is not in
        /// _lstColumnasFijas, keeping the description as the value.
        /// </summary>
        public override Dictionary<string, string> _EditableColumns
        {
            get
            {
                // The shared dictionary is cleared and refilled on every read, so a reference kept
                // from an earlier read changes with the next one. A repeated key in
                // _ListDescripcionColumnas would make Add throw.
                _dictColumnasEditables.Clear();
                foreach (KeyValuePair<string, string> kvp in _ListDescripcionColumnas)
                {
                    if (!_lstColumnasFijas.Contains(kvp.Key))
                    {
                        _dictColumnasEditables.Add(kvp.Key, kvp.Value);
                    }
                }
                return _dictColumnasEditables;
            }
            set
            {
                // The setter hands the value to the base class, while the getter above rebuilds
                // its result from the column lists instead of returning that value.
                base._EditableColumns = value;
            }
        }

        /// <summary>
        /// Checks that values saved through the cell-editing process meet constraints of BBDD | types | length
        /// </summary>
        /// <param name="sender">
        /// gridViewList from interface
        /// </param>
        /// <param name="editColum">
        /// Custom EventArg containing fields of editable column, validating and original values.
        /// </param>

        public override void _EditColumnsCellValidating(object sender, ref EditColumnEventArgs editColum)
        {
            // Base validation runs first; the checks below only add errors for specific columns.
            base._EditColumnsCellValidating(sender, ref editColum);

            string cColumn  = editColum._CampoColumna;
            // sender is cast without a check, so this handler must only receive a gridViewList.
            gridViewList loGrid = (gridViewList)sender;

            switch (cColumn)
            {
                // Supplier cell: a null or blank value passes untouched. Otherwise the code must
                // not exceed _lnDigitos characters and must exist in PROVEED, which holds when
                // ExisteValor returns a non-empty string. On an error the cell is reset to
                // _cValorActualProveedor, which holds the value saved on enter or by the last
                // accepted edit.
                case "proveedor":

                    // Si se omite dicho campo, no se valida
                    if (editColum._FormattedValue != null)
                    {
                        string lcProveedorColumna = Convert.ToString(editColum._FormattedValue).Trim();
                        if (String.IsNullOrEmpty(lcProveedorColumna))
                            break;
                        // Validar que la longitud es menor o igual a la longitud máxima de proveedor.
                        if (lcProveedorColumna.Length > _lnDigitos)
                        {
                            // Example: with _lnDigitos = 5, "PRO001" has 6 characters and is
                            // rejected before any database lookup.
                            ErrorValidating(sender, "La longitud máxima del proveedor es de " + _lnDigitos.ToString() + " caracteres.", _cValorActualProveedor, ref editColum);
                            return;
                        }
                        // validar que el proveedor exista
                        if (String.IsNullOrEmpty(ExisteValor(lcProveedorColumna, "PROVEED")))
                        {
                            ErrorValidating(sender, "El proveedor no existe.", _cValorActualProveedor, ref editColum);
                            return;
                        }
                        // Storing the accepted code makes it the fallback for the next failed edit
                        // of this column.
                        _cValorActualProveedor = lcProveedorColumna;
                    }
                    break;
                // The currency cell follows the supplier rules, with a fixed limit of 3 characters
                // and a lookup in MONEDA. It shares _cValorActualProveedor, which
                // _EditColumnsCellEnter fills for both columns.
                case "moneda":
                       // Si se omite dicho campo, no se valida 
                    if (editColum._FormattedValue != null)
                    {
                        string lcMonedaColumna = Convert.ToString(editColum._FormattedValue).Trim();
                        if (String.IsNullOrEmpty(lcMonedaColumna))
                            break;

                        if (lcMonedaColumna.Length > 3)
                        {
                            ErrorValidating(sender, "La longitud máxima dela divisa es de 3 caracteres.", _cValorActualProveedor, ref editColum);
                            return;
                        }
                        if (String.IsNullOrEmpty(ExisteValor(lcMonedaColumna, "MONEDA")))
                        {
                            ErrorValidating(sender, "La divisa no existe.", _cValorActualProveedor, ref editColum);
                            return;
                        }
                        _cValorActualProveedor = lcMonedaColumna;
                    }
                    break;
                // Every other column is treated as numeric: it is checked against the price mask,
                // then against the box and weight rules.
                default:
                    string cErrorReturn = String.Empty;

                    // The mask is built before the empty check because the box and weight errors
                    // below also use its decimals for rounding.
                    ewMascara lcMascara =MascaraPrecioDivisa(editColum);
                        // Si se omite dicho campo, no se valida 
                    if (!String.IsNullOrEmpty(Convert.ToString(editColum._FormattedValue).Trim()))
                    {

                        // An error is raised only when _ValidateNumber fails and also returns a
                        // message. The restored value is ldValorActualCelda rounded to the
                        // decimals of the currency's price mask; for example, 12.3456 with 2
                        // decimals becomes 12.35.
                        if (!FUNCTIONS._ValidateNumber(Convert.ToString(editColum._FormattedValue), lcMascara, ref cErrorReturn, true))
                        {
                            if (!string.IsNullOrWhiteSpace(cErrorReturn))
                            {
                                lcMascara = new ewMascara(_DivisaConfig._DivisaMascaraPrecio);
                                ErrorValidating(sender, cErrorReturn, Convert.ToString(decimal.Round(ldValorActualCelda, lcMascara._Num_Decimales)), ref editColum);
                                return;
                            }
                        }
                    }

                    #region Comprobaciones Trabajar con cajas
                    // Bloquear la modificación de las cantidades cuando se esté trabajando con cajas
                    // Si NO se admite modificación de cajas
                    // Se comprueba que la columna que queremos actualizar sea unidades servidas, cajas estén activadas
                    if (cColumn == "pedido" && _lCajas && _lModificarCajas == false)
                    {
                        // Además, hay que comprobar que el nuevo valor sea distinto de ZERO
                        // Esto es, para poder introducir el primer valor de las unidades servidas.
                        // En ese caso se bloquearían las unidades si las cajas tuvieran valor.
                        int linea = loGrid.Columns.IndexOf(loGrid.Columns["unicaja"]);
                        if (linea >= 0)
                        {
                            // The unicaja cell of the same row decides the lock. A change is
                            // rejected only when the cell was non-zero on enter, the new value
                            // differs from it and unicaja is non-zero. Example: entering 12 over
                            // 10 with unicaja 2 fails, while a first entry over 0 is accepted. A
                            // blank new value counts as 0.
                            decimal lCantidadCaja = Convert.ToDecimal(loGrid.Rows[editColum._RowId].Cells[linea].Value);
                            decimal ldNuevoValor = 0m;
                            if (!String.IsNullOrWhiteSpace(editColum._FormattedValue.ToString()))
                                ldNuevoValor = Convert.ToDecimal(editColum._FormattedValue);
                            if (ldValorActualCelda != 0 && ldNuevoValor != ldValorActualCelda && lCantidadCaja != 0)
                                ErrorValidating(sender, "No es posible modificar unidades pedidos si caja tiene valor.", Convert.ToString(decimal.Round(ldValorActualCelda, lcMascara._Num_Decimales)), ref editColum);
                        }
                    }
                    // Comprobar si el artículo tiene definido el numero de cajas
                    // Si no tiene definido el no de cajas no se permite introducirlas
                    if (cColumn == "unicaja" && _lCajas && loGrid.Columns.IndexOf(loGrid.Columns["unicaja"]) >= 0)
                    {
                        // The article is loaded from _ResultadoOriginal by the grid's row index,
                        // so grid rows must stay in the same order as that table. Boxes are
                        // refused when the article's _Unicaja is 0 and the new value is not 0.
                        Articulo loArticulo = new Articulo(_ResultadoOriginal.Rows[editColum._RowId]["codigo"].ToString());
                        decimal lArticuloCajas = loArticulo._Unicaja;
                        decimal ldNuevoValorCaja = 0.0m;
                        if (!String.IsNullOrEmpty(editColum._FormattedValue.ToString()))
                            ldNuevoValorCaja = Convert.ToDecimal(editColum._FormattedValue);
                        if (lArticuloCajas == 0 && ldNuevoValorCaja != 0)
                            ErrorValidating(sender, "No puede indicar cajas." + Environment.NewLine + "El artículo seleccionado no trabaja con cajas.", Convert.ToString(decimal.Round(ldValorActualCelda, lcMascara._Num_Decimales)), ref editColum);
                    }

                    #endregion Comprobaciones Trabajar con cajas

                    #region Comprobaciones Trabajar con pesos
                    // Comprobar si el artículo tiene definido peso
                    // Si no tiene definido el peso no se permite introducirlo
                    if (cColumn == "peso" && _llPeso)
                    {
                        // Runs only when _llPeso is set and a peso column exists. The current peso
                        // cell of the edited row is read as the article's weight, and a non-zero
                        // new weight is refused when that cell holds 0.
                        int pos = loGrid.Columns.IndexOf(loGrid.Columns["peso"]);
                        if (pos >= 0)
                        {
                            decimal lArticuloPeso = Convert.ToDecimal(loGrid.Rows[editColum._RowId].Cells[pos].Value);
                            decimal ldNuevoValorPeso = 0.0m;
                            if (!String.IsNullOrEmpty(editColum._FormattedValue.ToString()))
                                ldNuevoValorPeso = Convert.ToDecimal(editColum._FormattedValue);
                            if (lArticuloPeso == 0 && ldNuevoValorPeso != 0)
                                ErrorValidating(sender, "No puede indicar peso." + Environment.NewLine + "El artículo seleccionado no trabaja con pesos.", Convert.ToString(decimal.Round(ldValorActualCelda, lcMascara._Num_Decimales)), ref editColum);
                        }
                    }
                    #endregion Comprobaciones Trabajar con pesos
                    break;
            }
        }

        /// <summary>
        /// Check current value of a given field on entering to that field. Input value format depends on destination field type,
        /// so it's necesary to obtain current value from DB to match the appropiate format on validation step
        /// </summary>
        /// <param name="sender">
        /// gridViewList from interface
        /// </param>
        /// <param name="editColum">
        /// Custom EventArg containing fields of editable column, validating and original values.
        /// </param>
        
        public override void _EditColumnsCellEnter(object sender, ref EditColumnEventArgs editColum)
        {
            // Guarda el valor del proveedor
            if (editColum._CampoColumna == "proveedor" || editColum._CampoColumna == "moneda")
            {
                // Supplier and currency keep their original text, or an empty string when it is
                // null or blank, for the validator to restore. Every other column stores its
                // original value as a decimal, or 0 when it is null. A non-numeric original value
                // in those columns would make Convert.ToDecimal throw.
                if (editColum._OriginalValue != null && !String.IsNullOrWhiteSpace(Convert.ToString(editColum._OriginalValue)))
                    _cValorActualProveedor = Convert.ToString(editColum._OriginalValue);
                else
                    _cValorActualProveedor = "";
            }
            else
                if (editColum._OriginalValue != null)
                    ldValorActualCelda = Convert.ToDecimal(editColum._OriginalValue);
                else
                    ldValorActualCelda = 0;
        }
        #endregion Valores editables

        #region Filtros

        #region Stock

        /// <summary>
        /// Construye la query para obtener el stock disponible de los artículos que se pasan como parámetros.
        /// Desglosa por talla, color y almacén.
        /// </summary>
        protected string _ConstruirQueryStock2()
        {
            // Sums final stock per article, talla, color and warehouse for the consolidated
            // companies. It keeps only articles whose a.stock equals the false value and whose
            // tipo_art is not 2. With _lStAlm off, the warehouse column is a blank string.
            return
                @" SELECT s.articulo, s.talla, s.color, SUM(s.final) AS stock, " +
                    ((_lStAlm) ? " MAX(s.almacen) AS almacen " : " '' AS almacen ") +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "STOCKS2") + " s " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " s.articulo = a.codigo " +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("s.empresa", true, false) +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    " AND a.tipo_art != 2 " + lcFiltros +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY s.articulo, s.talla, s.color, s.almacen " +
                    " ORDER BY s.articulo, s.talla, s.color, s.almacen ";
        }

        /// <summary>
        /// Construye la query para obtener el stock disponible de los artículos que se pasan como parámetros.
        /// Desglosa por talla, color y almacén.
        /// Utilizado cuando los artículos son series y están situados en la tabla de compras.
        /// </summary>
        protected string _ContruirQuery_Compras()
        {
            // Counts serial numbers in COMPRAS per article, talla and color as stock. It covers
            // only serial-sold articles (venserie true) with an empty modelo and skips records
            // whose baja is 'S'. Grouping ignores the warehouse, so with _lStAlm on,
            // MAX(c.almacen) reports a single warehouse per group. The warehouse filter is added
            // only in that case.
            return
                @" SELECT c.articulo, c.talla, c.color, COUNT(c.serie) AS stock, " +
                    ((_lStAlm) ? " MAX(c.almacen) AS almacen " : " '' AS almacen ") +
                    " FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "COMPRAS") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " c.articulo = a.codigo " +
                    " WHERE a.venserie = " + brinoria.db.DB.SQLString(true) +
                    " AND a.modelo = ''" +
                    " AND a.stock = " + DB.SQLString(false) +
                    " AND a.tipo_art != 2 " +
                    " AND c.baja != 'S' " + lcFiltros +
                    ((_lStAlm) ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN", _Operador_Condicional.And, false) : "") +
                    " GROUP BY c.articulo, c.talla, c.color " +
                    " ORDER BY c.articulo, c.talla, c.color ";
        }

        /// <summary>
        /// Construye la query para obtener el stock disponible de los artículos que se pasan como parámetros.
        /// Desglosa por talla, color.
        /// Utilizado cuando los artículos son modelos y no tienen problemas.
        /// </summary>
        protected string _ContruirQuery_Modelo()
        {
            // Counts COSTEMOD rows per article where serie is 15 blanks and tipo is 1, for models
            // whose acceso is 'S'. Talla and color come back as blanks of the widths in _lcTalla
            // and _lcColor. The count is named total rather than stock, and no warehouse column is
            // returned.
            return
                @" SELECT c.articulo, space(" + _lcTalla + ") AS talla, space(" + _lcColor + ") AS color, COUNT(c.serie) AS total " +
                    " FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "COSTEMOD") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "MODELO") + " m ON " +
                                    " c.modelo = m.codigo " +
                    " WHERE c.serie = space(15) " +
                    " AND c.tipo = 1" +
                    " AND m.acceso = 'S' " +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "c", "ARTICULO", _Operador_Condicional.And, false) +
                    " GROUP BY c.articulo " +
                    " ORDER BY c.articulo ";
        }

        #endregion Stock

        #region Datos de Artículos

        /// <summary>
        /// Construye la query para obtener los datos generales de artículos si no quiere desglosar por almacén ni por talla.
        /// </summary>
        protected string _ContruirQuery_Articulos()
        {
            // Returns one row per article for each pairing of its tallas and colors: both left
            // joins use only the article code, so an article with 3 tallas and 2 colors yields 6
            // rows. Articles whose lcolor is false get blank talla and color, and a missing size
            // or color falls back to blanks of the configured widths. When lcFiltroPedidos is not
            // empty, an inner join with D_PEDIVE keeps only articles with sales order lines, and
            // the filter text goes right after that join's ON condition.
            return
                @" SELECT a.codigo, MAX(a.nombre) AS nombre, " +
                    @" MAX( " + brinoria.db.DB.SQLNvl("a.maximo", 0.0) + ") as maximo, " +
                    @" MAX( " + brinoria.db.DB.SQLNvl("a.minimo", 0.0) + ") as minimo," +
                    brinoria.db.DB.SQLIif("a.lcolor = 'false'",
                        " space(" + _lcTalla + ")",
                        brinoria.db.DB.SQLNvl(@"t.talla", "space(" + _lcTalla + ")")) + " AS talla, " +
                    brinoria.db.DB.SQLIif("a.lcolor = 'false'",
                        " space(" + _lcColor + ")",
                        brinoria.db.DB.SQLNvl(@"c.color", "space(" + _lcColor + ")")) + " AS color, " +
                    @" CAST(MAX(CAST(a.lcolor as INT)) AS BIT) AS lcolor, " +
                    @" MAX(a.marca) AS marca, MAX(a.familia) AS familia, MAX(a.subfamilia) AS subfamilia, " +
                    @" MAX(a.unicaja) AS unicaja, MAX(a.peso) AS peso, " +
                    @" '' as almacen " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "ART_TALL") + " t ON " +
                                    " a.codigo = t.articulo " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "ART_COLO") + " c ON " +
                                    " a.codigo = c.articulo " +
                                    ((string.IsNullOrEmpty(lcFiltroPedidos)) ? ("") : ((" INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON a.codigo = d.articulo") + lcFiltroPedidos)) +
                    " WHERE a.baja = " + brinoria.db.DB.SQLString(false) +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    " AND a.tipo_art != 2 " + lcFiltros +
                    lcWhereTallaColor +
                    " GROUP BY  a.codigo, t.talla, c.color, a.lcolor " +
                    " ORDER BY  a.codigo, t.talla, c.color ";
        }

        /// <summary>
        /// Construye la query para obtener los datos generales de artículos con información de mínimos, máximos y stock.
        /// Se obtiene información de tallas, colores y almacén con stock, máximo y mínimo.
        /// Cuando el artículo trabaja con talla y color se optiene un registro por cada combinación de talla, color y almacén que exista.
        /// </summary>
        protected string _ContruirQuery_StoAlmmm_tyc()
        {
            // For articles with talla and color (lcolor true), sums the STOALMMM maximum and
            // minimum per talla, color and warehouse. Combinations without a STOALMMM row get 0
            // and the warehouse in _lcAlmacen. Sizes and colors are paired as in
            // _ContruirQuery_Articulos, and the optional D_PEDIVE join works the same way.
            return
                @" SELECT a.codigo, MAX(a.nombre) AS nombre, " +
                    @" SUM( " + brinoria.db.DB.SQLNvl("s.maximo", 0.0) + ") as maximo, " +
                    @" SUM( " + brinoria.db.DB.SQLNvl("s.minimo", 0.0) + ") as minimo," +
                    brinoria.db.DB.SQLNvl(@"t.talla", "space(" + _lcTalla + ")") + " AS talla, " +
                    brinoria.db.DB.SQLNvl(@"c.color", "space(" + _lcColor + ")") + " AS color, " +
                    @" CAST(MAX(CAST(a.lcolor as INT)) AS BIT) AS lcolor, " +
                    @" MAX(a.marca) AS marca, MAX(a.familia) AS familia, MAX(a.subfamilia) AS subfamilia, " +
                    @" MAX(a.unicaja) AS unicaja, MAX(a.peso) AS peso, " + brinoria.db.DB.SQLNvl("MAX(s.almacen)", brinoria.db.DB.SQLString(_lcAlmacen)) + " AS almacen " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "ART_TALL") + " t ON " +
                                    " a.codigo = t.articulo " +
                    " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "ART_COLO") + " c ON " +
                                    " a.codigo = c.articulo " +
                                    ((string.IsNullOrEmpty(lcFiltroPedidos)) ? ("") : ((" INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON a.codigo = d.articulo") + lcFiltroPedidos)) +
                                    " LEFT OUTER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "STOALMMM") + " s ON " +
                                         " a.codigo = s.articulo AND t.talla = s.talla AND c.color = s.color " +
                    " WHERE a.baja = " + brinoria.db.DB.SQLString(false) +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    " AND a.lcolor = " + brinoria.db.DB.SQLString(true) +
                    " AND a.tipo_art != 2 " + lcFiltros +
                    lcWhereTallaColor +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY a.codigo, t.talla, c.color, s.almacen " +
                    " ORDER BY a.codigo, t.talla, c.color, s.almacen ";
        }

        /// <summary>
        /// Construye la query para obtener los datos generales de artículos con información de mínimos, máximos y stock.
        /// Se obtiene información de tallas, colores y almacén con stock, máximo y mínimo.
        /// Cuando el artículo no trabaja con talla y color se optiene un registro solo por cada almacén que exista.
        /// </summary>
        protected string _ContruirQuery_StoAlmmm()
        {
            // For articles without talla and color (lcolor false), sums the maximum and minimum
            // per warehouse from the STOALMMM rows with blank talla and color. The inner join
            // drops articles that have no such row. Talla and color are returned as blanks of the
            // configured widths.
            return
                @" SELECT a.codigo, MAX(a.nombre) as nombre, " +
                    @" SUM( " + brinoria.db.DB.SQLNvl("s.maximo", 0.0) + ") as maximo, " +
                    @" SUM( " + brinoria.db.DB.SQLNvl("s.minimo", 0.0) + ") as minimo, space(" + _lcTalla + ") AS talla, " +
                    @" space(" + _lcColor + ") as color, CAST(MAX(CAST(a.lcolor as INT)) AS BIT) AS lcolor, " +
                    @" MAX(a.marca) AS marca, MAX(a.familia) AS familia, MAX(a.subfamilia) AS subfamilia, " +
                    @" MAX(a.unicaja) AS unicaja, MAX(a.peso) AS peso, " +
                    @" MAX(s.almacen) AS almacen " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "STOALMMM") + " s ON " +
                                    " a.codigo = s.articulo AND s.talla = space(" + _lcTalla + ") AND s.color = space(" + _lcColor + ") " +
                                    ((string.IsNullOrEmpty(lcFiltroPedidos)) ? ("") : ((" INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON a.codigo = d.articulo") + lcFiltroPedidos)) +
                    " WHERE a.baja = " + brinoria.db.DB.SQLString(false) +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    " AND a.lcolor = " + brinoria.db.DB.SQLString(false) +
                    " AND a.tipo_art != 2 " + lcFiltros +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY a.codigo, s.almacen " +
                    " ORDER BY a.codigo, s.almacen ";
        }

        /// <summary>
        /// Construye la query para obtener los pedidos pendientes de servir para todos los artículos, tallas, colores y almacenes obtenidos.
        /// </summary>
        protected string _ContruirQuery_PedidosPteServir()
        {
            // Pending units to serve from sales orders: each line adds unidades minus servidas, so
            // 10 ordered and 4 served add 6. Headers and lines are matched on the concatenation
            // empresa+numero+letra. Only orders that are neither cancelled nor traspasado count,
            // and only lines with non-zero pending units and a non-blank tipo_iva. The warehouse
            // filter, grouping and ordering by c.almacen are added only when _lStAlm is set.
            return
                @" SELECT d.articulo, d.talla, d.color, " +
                    ((_lStAlm) ? " MAX(c.almacen) AS almacen, " : " '' AS almacen, ") +
                    @" SUM(d.unidades-d.servidas) AS penserv " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_PEDIVE") + " c " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON " +
                         "c.empresa+c.numero+c.letra = d.empresa+d.numero+d.letra " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " d.articulo = a.codigo " +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa", true, false, "") +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    " AND a.tipo_art != 2 " +
                    " AND c.cancelado = " + brinoria.db.DB.SQLString(false) +
                    " AND c.traspasado = " + brinoria.db.DB.SQLString(false) +
                    " AND (d.unidades-d.servidas) != 0 " +
                    " AND d.tipo_iva != space(2) " +
                    lcFiltros +
                    ((_lStAlm) ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY d.articulo, d.talla, d.color, c.almacen " +
                    " ORDER BY d.articulo, d.talla, d.color, c.almacen " :
                    " GROUP BY d.articulo, d.talla, d.color " +
                    " ORDER BY d.articulo, d.talla, d.color ");
        }

        /// <summary>
        /// Construye la query para obtener los pedidos pendientes de recibir para todos los artículos, tallas, colores y almacenes anteriormente obtenidos.
        /// </summary>
        protected string _ContruirQuery_PedidosPteRecibir()
        {
            // Pending units to receive from purchase orders. It is built like
            // _ContruirQuery_PedidosPteServir but on C_PEDICO and D_PEDICO, matched on
            // empresa+numero without letra. It has no non-zero pending condition, so fully
            // received lines still contribute 0 to penreb. tipo_iva is compared with an empty
            // string.
            return
                @" SELECT d.articulo, d.talla, d.color, " +
                    ((_lStAlm) ? " MAX(c.almacen) AS almacen, " : " '' AS almacen, ") +
                    " SUM(d.unidades-d.servidas) AS penreb " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_PEDICO") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_PEDICO") + " d ON " +
                                    " c.empresa+c.numero = d.empresa+d.numero " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " d.articulo = a.codigo " +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa", true, false, "") +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    " AND a.tipo_art != 2 " +
                    " AND c.cancelado = " + brinoria.db.DB.SQLString(false) +
                    " AND c.traspasado = " + brinoria.db.DB.SQLString(false) +
                    " AND d.tipo_iva != '' " +
                    lcFiltros +
                    ((_lStAlm) ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY d.articulo, d.talla, d.color, c.almacen " +
                    " ORDER BY d.articulo, d.talla, d.color, c.almacen " :
                    " GROUP BY d.articulo, d.talla, d.color " +
                    " ORDER BY d.articulo, d.talla, d.color ");
        }

        /// <summary>
        /// Construye la query para obtener las órdenes de producción con salida para todos los artículos, tallas, colores y almacenes anteriormente obtenidos.
        /// Si se ha activado la opción de utilizar previstas se obtienen las unidades previstas tanto de los registros con lote como de los que no.
        /// </summary>
        protected string _ContruirQuery_ProduccionSalida()
        {
            // The production header must not be finished, while the line's acabado flag must equal
            // _lUtilizarPrevistas, so turning previsions on changes which lines are read.
            string lcFiltrosSalidaProd = " AND c.acabado = " + DB.SQLString(false) +
                                        " AND d.acabado = " + DB.SQLString(_lUtilizarPrevistas);

            // Sums d.salida per article, talla and color, and per warehouse when _lStAlm is set.
            // With previsions on, totprevis and totprevisnolot both hold SUM(d.prevision).
            // Otherwise both are a literal zero written with four decimals, giving the same
            // columns as the other production and transformation queries.
            return
                @" SELECT d.articulo, d.talla, d.color, " + ((_lStAlm) ? "d.almacen" : "''") + " AS almacen, " +
                    " SUM(d.salida) AS total, " +
                    ((_lUtilizarPrevistas) ? "SUM(d.prevision) AS totprevis, " : "000000000.0000 AS totprevis, ") +
                    ((_lUtilizarPrevistas) ? "SUM(d.prevision) AS totprevisnolot " : "000000000.0000 AS totprevisnolot ") +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "D_PROD") + " d " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "C_PROD") + " c ON " +
                                    " d.empresa = c.empresa " +
                                    " AND d.numero = c.numero " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " d.articulo = a.codigo " +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa", true, false, "") +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    lcFiltrosSalidaProd + lcFiltros +
                    ((_lStAlm) ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "d", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY d.articulo, d.talla, d.color, d.almacen " +
                    " ORDER BY d.articulo, d.talla, d.color, d.almacen " :
                    " GROUP BY d.articulo, d.talla, d.color " +
                    " ORDER BY d.articulo, d.talla, d.color ");
        }

        /// <summary>
        /// Construye la query para obtener las órdenes de producción con entrada para todos los artículos, tallas, colores y almacenes anteriormente obtenidos.
        /// </summary>
        protected string _ContruirQuery_ProduccionEntrada()
        {
            // Sums c.entrada of unfinished production headers per article, talla and color, and
            // per warehouse when _lStAlm is set. The prevision columns are literal zeros, so the
            // result has the same columns as _ContruirQuery_ProduccionSalida.
            return
                @" SELECT c.articulo, c.talla, c.color, " + ((_lStAlm) ? "c.almacen" : "''") + " AS almacen, " +
                    " SUM(c.entrada) AS total, 000000000.0000 AS totprevis, 000000000.0000 AS totprevisnolot " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_PROD") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " c.articulo = a.codigo " +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa", true, false, "") +
                    " AND c.acabado = " + brinoria.db.DB.SQLString(false) +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    lcFiltros +
                    ((_lStAlm) ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY c.articulo, c.talla, c.color, c.almacen " +
                    " ORDER BY c.articulo, c.talla, c.color, c.almacen " :
                    " GROUP BY c.articulo, c.talla, c.color " +
                    " ORDER BY c.articulo, c.talla, c.color ");
        }

        /// <summary>
        /// Construye la query para obtener las transformaciones con salida para todos los artículos, tallas, colores y almacenes anteriormente obtenidos.
        /// </summary>
        protected string _ContruirQuery_TransformacionSalida()
        {
            // Sums c.salida of unfinished transformation headers, with the same columns as the
            // production queries. The condition 1 = 2 in the WHERE clause makes this query return
            // no rows whatever the filters.
            return
                @" SELECT c.articulo, c.talla, c.color, " + ((_lStAlm) ? "c.almacen" : "''") + " AS almacen, " +
                    " SUM(c.salida) AS total, 000000000.0000 AS totprevis, 000000000.0000 AS totprevisnolot " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "C_TRANS") + " c " +
                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON " +
                                    " c.articulo = a.codigo " +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa", true, false, "") +
                    " AND c.acabado = " + brinoria.db.DB.SQLString(false) +
                    " AND a.stock = " + brinoria.db.DB.SQLString(false) +
                    lcFiltros +
                    " AND 1 = 2 "+
                    ((_lStAlm) ? _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "ALMACEN", _Operador_Condicional.And, false) +
                    " GROUP BY c.articulo, c.talla, c.color, c.almacen " +
                    " ORDER BY c.articulo, c.talla, c.color, c.almacen " :
                    " GROUP BY c.articulo, c.talla, c.color " +
                    " ORDER BY c.articulo, c.talla, c.color ");
        }

        #endregion Datos de Artículos
        #endregion Filtros
    }
}
