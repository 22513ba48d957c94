/*
 * Handles edits made in the purchase-order result grid, mirrors them into _ResultadoOriginal, and
 * later turns the selected rows into purchase orders. _RefreshValor runs after a cell edit and
 * finds the backing row through DataRowOriginal by its _ids50. It then validates and stores the
 * new value and recalculates prices for supplier, quantity, price and discount columns. Finally it
 * calls _ActualizarListado, which flags the column as modified in session and ticks CheckSelec.
 * _GenPedidos reads those CheckSelec flags and saves one order per supplier and currency. The
 * filter helpers read _Filtros entries named by type plus Unico, Lista, Desde or Hasta and copy
 * the resulting ranges onto a Stock object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using velnetor;
using brinoria.txtbox.UserControls;
using brinoria.articulo;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Compares the edited cell with the stored value; only a real change writes back,
        /// refreshes descriptions or prices and marks the row, while an unchanged value does
        /// nothing further.
        /// </summary>
        private void _RefreshValor(System.Object sender, EditColumnEventArgs editColum)
        {
            brinoria.objetos.gridViewList dgv = (brinoria.objetos.gridViewList)sender;
            var sel = dgv.CurrentCell.RowIndex;
            // The row is found by its _ids50 value, not by its grid position, so sorting the grid
            // does not change which original row is edited.
            DataRow trDRV_Original = DataRowOriginal(editColum._RowId);
            string cColumna = editColum._CampoColumna;

            string cValorActualCelda = string.Empty;
            Decimal ldValorActualCelda = 0.0m;
            bool lModificadoSignif = false;

            #region    Columnas tipo string

            // proveedor, peso and moneda are read as trimmed text; every other column goes to the
            // decimal branch.
            if (cColumna == "proveedor" || cColumna == "peso" || cColumna == "moneda")
            {
                string cValorCampoOriginal;
                cValorCampoOriginal = System.Convert.ToString(trDRV_Original[cColumna]).ToString().Trim();
                cValorActualCelda = System.Convert.ToString(dgv.Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value).ToString().Trim();

                if (cColumna == "proveedor" || cColumna == "moneda")
                {
                    // Clearing a supplier or currency that had a value restores the original,
                    // clears its modified flag and warns; e.g. original "P01" with an emptied cell
                    // puts "P01" back and stops there.
                    if (!String.IsNullOrEmpty(cValorCampoOriginal) && String.IsNullOrEmpty(cValorActualCelda))
                    {
                        dgv.Rows[editColum._RowIndex].Cells[dgv.Columns[cColumna].Index].Value = cValorCampoOriginal;
                        trDRV_Original[cColumna + "_modifensesion"] = false;
                        if (System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cColumna).Trim() == "Moneda")
                        {
                            FUNCTIONS._MessageBox("Divisa no válido", _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("Proveedor no válido", _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;
                    }
                }

                // Equal text means no change, so no flags, lookups or refresh happen.
                if (cValorCampoOriginal != cValorActualCelda)
                {
                    int nIndexColumna = dgv.Columns[cColumna].Index;

                    // Any pending edit is committed before the cell value is set from code below.
                    if (dgv.IsCurrentCellDirty)
                    {
                        dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    if (cColumna == "peso")
                    {
                        // Peso is typed as text but stored as a decimal; empty or non-numeric text
                        // puts the stored value back.
                        Decimal ldPeso;
                        // Parsing uses the current culture with NumberStyles.Number, so group
                        // separators are accepted; text that does not parse puts the stored value
                        // back in the cell and stops with a warning.
                        if (!Decimal.TryParse(cValorActualCelda, NumberStyles.Number, CultureInfo.CurrentCulture, out ldPeso))
                        {
                            dgv.Rows[editColum._RowIndex].Cells[nIndexColumna].Value = trDRV_Original[cColumna];
                            FUNCTIONS._MessageBox("Peso no válido", _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        dgv.Rows[editColum._RowIndex].Cells[nIndexColumna].Value = ldPeso;
                        ldValorActualCelda = ldPeso;
                    }
                    else
                    {
                        dgv.Rows[editColum._RowIndex].Cells[nIndexColumna].Value = cValorActualCelda;
                    }
                    // The original row keeps the trimmed text that was typed.
                    trDRV_Original[editColum._CampoColumna] = System.Convert.ToString(cValorActualCelda);

                    // Supplier codes are looked up in PROVEED with their name going to nomprov;
                    // otherwise the MONEDA lookup and nommoneda are used.
                    string cCampoDescrip = cColumna == "proveedor" ? "PROVEED" : "MONEDA";
                    string cDescripColumna = cColumna == "proveedor" ? "nomprov" : "nommoneda";

                    string cDescrip = ExisteValor(cValorActualCelda, cCampoDescrip);

                    if (!String.IsNullOrEmpty(cDescrip))
                    {
                        trDRV_Original[cDescripColumna] = cDescrip;
                        // The description is written to the grid column right after the code
                        // column, so the grid has to keep that column order.
                        dgv.Rows[editColum._RowIndex].Cells[nIndexColumna + 1].Value = cDescrip;
                    }

                    if (cColumna == "proveedor")
                    {
                        string cArticulo = Convert.ToString(trDRV_Original["codigo"]).ToString().Trim();
                        Decimal pedido = System.Convert.ToDecimal( trDRV_Original["pedido"]);
                        // obtenemos el identificador interno de s50
                        int tnIds50 = editColum._RowId;

                        // A supplier change fetches prices for this article, the new supplier and
                        // the current pedido quantity, then writes them into this row's grid
                        // cells.
                        Dictionary<string, Decimal> dictPreciosArt = AplicarActualizacionMasivaPrecios(cValorActualCelda, cArticulo, pedido, tlActuPrecios, dgv, tnIds50);

                        RefreshValueGridCampos(dgv, cValorActualCelda, nIndexColumna, dictPreciosArt, tlActuPrecios, editColum._RowIndex);
                    }

                    lModificadoSignif = true;
                }

            }
            #endregion
            #region       Columnas tipo decimal
            else
            {
                // Decimal branch: the new value is stored in the original row, when it has that
                // column, before the comparison.
                Decimal ldValorCampoOriginal = Convert.ToDecimal(trDRV_Original[cColumna]);
                ldValorActualCelda = Convert.ToDecimal(dgv.Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value);
                if (trDRV_Original.Table.Columns.Contains(editColum._CampoColumna))
                {
                    trDRV_Original[editColum._CampoColumna] = System.Convert.ToDecimal(ldValorActualCelda);
                }

                if (ldValorCampoOriginal != ldValorActualCelda)
                {
                    //Si no lo ponemos no pinta la fila con los nuevos datos
                    int nIndexColumna = dgv.Columns[cColumna].Index;
                    if (dgv.IsCurrentCellDirty)
                    {
                        dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    dgv.Rows[editColum._RowIndex].Cells[nIndexColumna].Value = ldValorActualCelda;

                    // Quantity, purchase price and any column whose name starts with "dto" trigger
                    // a price recalculation from the already updated original row.
                    if (cColumna == "pedido" || cColumna == "pcompra" || cColumna.Substring(0, 3) == "dto")
                    {
                        if (dgv.Rows[editColum._RowIndex].DataBoundItem != null)
                        {
                            Dictionary<string, Decimal> dictPreciosArt2 = RecalcularPrecios(trDRV_Original);
                            RefreshValueGridCamposDecimal(dgv, ldValorActualCelda, nIndexColumna, dictPreciosArt2, true, editColum._RowIndex);
                        }
                    }

                    lModificadoSignif = true;
                }
            }
            #endregion

            // Only a real change reaches _ActualizarListado, which marks the column and ticks the
            // row for ordering.
            if (lModificadoSignif)
            {
                //REFRESCAMOS LA FILA.
                DataRowView trDataRowView = (DataRowView)dgv.Rows[editColum._RowIndex].DataBoundItem;
                if (trDataRowView != null)
                {
                    _ActualizarListado(dgv, editColum._RowId, editColum._CampoColumna, cValorActualCelda, ldValorActualCelda, true, editColum._RowIndex, true);
                }
            }
        }


        /// <summary>
        /// Linear search of _ResultadoOriginal for the first row whose _ids50 equals the id;
        /// returns null when no row matches.
        /// </summary>
        private DataRow DataRowOriginal(Int32 tnIdS50)
        {
            DataRow trDataRow_Result = null;

            //Databel de trabajo
            var liRowsS50 = _ResultadoOriginal.AsEnumerable().Where(l => l.Field<Int32>("_ids50") == tnIdS50).ToList();


            if (liRowsS50 != null && liRowsS50.Count() > 0)
            {
                trDataRow_Result = liRowsS50.First();
            }

            return trDataRow_Result;
        }


        /// <summary>
        /// A blank or whitespace message means validation passed and nothing happens; otherwise it
        /// warns, sets _Cancel on editColum and puts tcOldValue back into the editing control.
        /// </summary>
        private void ErrorValidating(Object sender, string tcMensaje, string tcOldValue, ref EditColumnEventArgs editColum)
        {
            var lvacio = string.IsNullOrWhiteSpace(tcMensaje);

            if (!lvacio)
            {
                gridViewList dgv = (gridViewList)sender;

                FUNCTIONS._MessageBox(tcMensaje, _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                editColum._Cancel = true;

                dgv.EditingControl.Text = tcOldValue;


            }
        }

        /// <summary>
        /// Permite refrescar lo que ha hecho el usuario en el grid en los datos originales
        /// </summary>
        private void _ActualizarListado(ewgrid toGrid, int tnIds50, string tcColumna, string cValorActualCelda, Decimal ldValorActualCelda, bool tlActivarSel = false, int tnRowIndexGrid = 0, bool tlPintarCelda = false)
        {
            bool lActualizarValorColumna = true;

            // When painting, the grid cell and the original row both receive the value and the
            // "_modifensesion" flag that EvalCeldaPersModificar shows in red.
            if (tlPintarCelda)
            {
                DataRow loRowOriginal = DataRowOriginal(tnIds50);
                string cCampo = tcColumna;
                if (cCampo == "proveedor" || cCampo == "moneda")
                {
                    // The grid row is addressed by its grid index and the _ResultadoOriginal row
                    // is looked up by its _ids50.
                    toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns[tcColumna].Index].Value = cValorActualCelda;
                    loRowOriginal[tcColumna] = cValorActualCelda;
                    loRowOriginal[tcColumna + "_modifensesion"] = true;

                }
                else
                {
                    toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns[tcColumna].Index].Value = ldValorActualCelda;
                    loRowOriginal[tcColumna] = ldValorActualCelda;
                    loRowOriginal[tcColumna + "_modifensesion"] = true;

                    if (tcColumna == "unicaja")
                    {
                        //si las cajas son completas, cargamos nosotros las piezas y ignoramos la cantidad cargada.

                        Articulo loArticulo = new Articulo(loRowOriginal["codigo"].ToString(), "", "");
                        // Pieces are units per box times boxes; e.g. _Unicaja 12 and 3 boxes gives
                        // 36.
                        var lldPiezas = loArticulo._Unicaja * ldValorActualCelda;
                        var ldCantidadCelda = Convert.ToDecimal(loRowOriginal["pedido"]);
                        // pedido is replaced when box editing is off, or when the current quantity
                        // is a whole number of boxes; e.g. with _Unicaja 12, pedido 24 is replaced
                        // but 25 is kept. The non-zero test keeps the decimal modulo from dividing
                        // by zero.
                        if (!_lModificarCajas || (loArticulo._Unicaja != 0 && ldCantidadCelda % loArticulo._Unicaja == 0))
                        {
                            toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns["pedido"].Index].Value = lldPiezas;
                            loRowOriginal["pedido"] = lldPiezas;
                        }
                    }
                }
            }


            if (lActualizarValorColumna)
            {
                anadirColModificada(tcColumna);
            }
            else if (_ResultadoOriginal.AsEnumerable().Where(x => x.Field<bool>(tcColumna + "_modifensesion")).Count() == 0)
            {
                quitarColModificada(tcColumna);
            }

            //Si ha cambiado algo marco el check,. en caso contrario, no le marco el check
            if (tlActivarSel)
            {
                // CheckSelec is ticked both in the grid and in the original table, because
                // _GenPedidos reads the table.
                toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns["CheckSelec"].Index].Value = true;
                activarSelEnResultadoOriginal(_ResultadoOriginal.Rows.IndexOf(DataRowOriginal(tnIds50)));
            }
        }

        /// <summary>
        /// Adds CheckSelec as the first column of _ResultadoOriginal on first use, then sets it
        /// true for the row at the given position.
        /// </summary>
        private void activarSelEnResultadoOriginal(Int32 tnIndice)
        {
            if (!_ResultadoOriginal.Columns.Contains("CheckSelec"))
            {
                DataColumn loColCheckSelected = _ResultadoOriginal.Columns.Add("CheckSelec", typeof(bool));
                loColCheckSelected.SetOrdinal(0);
            }

            _ResultadoOriginal.Rows[tnIndice]["CheckSelec"] = true;
        }


        /// <summary>
        /// Genera los pedidos de compra de las líneas seleccionadas, uno por proveedor y divisa
        /// </summary>
        /// <returns>Número de pedidos generados</returns>
        private Int32 _GenPedidos()
        {
            Int32 lnPedidos = 0;
            DataTable ldtLineasPedir = new DataTable();
            // Clone copies the schema only, so the loop below fills the table with copies of the
            // chosen rows.
            ldtLineasPedir = _ResultadoOriginal.Clone();


            for (int ln = 0; ln < _ResultadoOriginal.Rows.Count; ln++)
            {
                DataRow row = _ResultadoOriginal.Rows[ln];
                var cProveedor = row["proveedor"].ToString().Trim();
                var cMoneda = row["moneda"].ToString().Trim();
                // Only ticked rows with both a supplier and a currency are ordered; a DBNull
                // CheckSelec counts as unticked.
                if (row["CheckSelec"] != DBNull.Value && System.Convert.ToBoolean(row["CheckSelec"]) && !String.IsNullOrEmpty(cProveedor) && !String.IsNullOrEmpty(cMoneda))
                {
                    DataRow lrNewRow = ldtLineasPedir.NewRow();
                    lrNewRow.ItemArray = row.ItemArray;
                    ldtLineasPedir.Rows.Add(lrNewRow);
                }
            }

            //Si no lo ordenamos por proveedor no crea los pedidos correctamente (no cambia de proveedor en cuanto cambia, si no que tiene que venir ordenado por proveedor)
            ldtLineasPedir = new DataView(ldtLineasPedir) { Sort = "proveedor asc, moneda asc" }.ToTable();



            Int32 ln1 = 1;
            string cProveedorAntes = string.Empty;
            string cMonedaAntes = string.Empty;
            bool lActualizarPedido = false;
            ewDocCompraPEDIDO oPedi=null;

            // Seeds the previous supplier and currency from the first sorted row; with no rows the
            // loop does not run.
            if (ldtLineasPedir != null && ldtLineasPedir.Rows.Count > 0)
            {
                cProveedorAntes = ldtLineasPedir.Rows[0]["proveedor"].ToString().Trim();
                cMonedaAntes = ldtLineasPedir.Rows[0]["moneda"].ToString().Trim();
            }
            foreach (DataRow dr in ldtLineasPedir.Rows)
            {
                // A new order starts on the first row, on a supplier change, or on a currency
                // change for the same supplier, and the previous order is saved only if it has
                // lines. E.g. sorted rows (A,EUR),(A,EUR),(A,USD),(B,EUR) give three orders.
                if (ln1 == 1 || String.IsNullOrEmpty(cProveedorAntes) || (!String.IsNullOrEmpty(cProveedorAntes) && cProveedorAntes != dr["proveedor"].ToString().Trim()
                        || (cProveedorAntes == dr["proveedor"].ToString().Trim() && cMonedaAntes != dr["moneda"].ToString().Trim())))
                {
                    if (oPedi != null && oPedi._Lineas.Count > 0)
                    {
                        oPedi._Save();
                        lnPedidos += 1;
                    }
                    oPedi = new ewDocCompraPEDIDO();
                    ln1 = 1;
                }
                cProveedorAntes = dr["proveedor"].ToString().Trim();
                cMonedaAntes = dr["moneda"].ToString().Trim();
                // An order without lines gets its header: supplier, company, warehouse from
                // loCmbAlmacen, and currency.
                if (oPedi != null && oPedi._Lineas.Count == 0)
                {
                    oPedi._Cabecera._Proveedor = cProveedorAntes;
                    oPedi._New(_cEmpresa, "", cProveedorAntes);
                    oPedi._Cabecera._Almacen = loCmbAlmacen._Codigo;
                    oPedi._Cabecera._Divisa = cMonedaAntes;
                    ln1 = 1;
                }


                //Dentro que esta el if, que comprueba si es el primer proveedor, añadimos linea al pedido
                string lcCodigo = dr["codigo"].ToString().Trim();
                string lcNomArt = dr["nomart"].ToString().Trim();
                string lctalla = dr["talla"].ToString().Trim();
                string lccolor = dr["color"].ToString().Trim();



                // The VAT type comes from the supplier; when that is empty, the article's is used.
                object loObj = DB.SQLValor("PROVEED", "CODIGO", cProveedorAntes, "TIPO_IVA", "GESTION");
                string cTipoIVA = string.IsNullOrEmpty(Convert.ToString(loObj.ToString().Trim())) ? Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", lcCodigo, "TIPO_IVA", "GESTION")) : Convert.ToString(loObj.ToString().Trim());

                Decimal lnPedido = System.Convert.ToDecimal(dr["pedido"]);
                Decimal lnUnicaja = System.Convert.ToDecimal(dr["unicaja"]);
                Decimal lnPeso = System.Convert.ToDecimal(dr["peso"]);
                Decimal lnPcompra = System.Convert.ToDecimal(dr["pcompra"]);
                Decimal lndto1 = System.Convert.ToDecimal(dr["dto1"]);
                Decimal lndto2 = System.Convert.ToDecimal(dr["dto2"]);
                Decimal lndto4 = System.Convert.ToDecimal(dr["dto4"]);
                Decimal lndto5 = System.Convert.ToDecimal(dr["dto5"]);
                Decimal lndto6 = System.Convert.ToDecimal(dr["dto6"]);
                Decimal lndto7 = System.Convert.ToDecimal(dr["dto7"]);







                ewDocCompraLinPEDIDO oLin = oPedi._AddLinea();
                oLin._Articulo = lcCodigo;
                oLin._Definicion = lcNomArt;
                oLin._Talla = lctalla;
                oLin._Color = lccolor;

                oLin._Cajas = lnUnicaja;
                oLin._Peso = lnPeso;
                oLin._Unidades = lnPedido;
                // The price goes to _PrecioDivisa when the row currency differs from the wc_moneda
                // global variable, otherwise to _Precio.
                if (cMonedaAntes != System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")))
                {
                    oLin._PrecioDivisa = lnPcompra;
                }
                else
                {
                    oLin._Precio = lnPcompra;
                }
                // Row columns dto1, dto2, dto4, dto5, dto6 and dto7 fill the line's six discounts
                // in that order.
                oLin._Dto1 = lndto1;
                oLin._Dto2 = lndto2;
                oLin._Dto3 = lndto4;
                oLin._Dto4 = lndto5;
                oLin._Dto5 = lndto6;
                oLin._Dto6 = lndto7;


                ln1 += 1;
                lActualizarPedido = true;
            }

            // The loop saves an order only when the next group starts, so the last one is saved
            // here; with no lines added nothing is saved and 0 is returned.
            if (lActualizarPedido)
            {
                oPedi._Save();
                lnPedidos += 1;
            }


            return lnPedidos;
        }

        /// <summary>
        /// Devuelve true o false si ha trabajado o no con la variable.
        /// </summary>
        private Boolean AsignarFiltroStocks(Stock toStock, string tcTipo_Filtro)
        {
            string cFiltro = string.Empty;
            string cFiltro_Ini = string.Empty;
            string cFiltro_Fin = string.Empty;
            Boolean lFiltroStock = false;
            // Precedence: a non-blank or blank-but-present Unico value sets both bounds; otherwise
            // a Lista entry gives its min and max; otherwise the Desde and Hasta values give the
            // range.
            cFiltro = FiltroString(tcTipo_Filtro + "Unico", ref lFiltroStock);

            if (!String.IsNullOrWhiteSpace(cFiltro) | lFiltroStock)
            {
                cFiltro_Ini = cFiltro;
                cFiltro_Fin = cFiltro;
            }
            else
            {
                if (!FiltroLista(tcTipo_Filtro, ref cFiltro_Ini, ref cFiltro_Fin))
                {
                    cFiltro_Ini = FiltroString(tcTipo_Filtro + "Desde", ref lFiltroStock);
                    cFiltro_Fin = FiltroString(tcTipo_Filtro + "Hasta", ref lFiltroStock);
                }

            }

            // Bounds are applied only for Familia, Subfamilia, Marca, Articulo and Almacen; any
            // other type changes nothing on toStock.
            if ((!String.IsNullOrWhiteSpace(cFiltro_Ini) || !String.IsNullOrWhiteSpace(cFiltro_Fin)) | lFiltroStock)
            {
                switch (tcTipo_Filtro)
                {
                    case "Familia":
                        toStock._Familia_Min = cFiltro_Ini;
                        toStock._Familia_Max = cFiltro_Fin;
                        break;

                    case "Subfamilia":
                        toStock._Subfamilia_Min = cFiltro_Ini;
                        toStock._Subfamilia_Max = cFiltro_Fin;
                        break;

                    case "Marca":
                        toStock._Marca_Min = cFiltro_Ini;
                        toStock._Marca_Max = cFiltro_Fin;
                        break;

                    case "Articulo":
                        toStock._Articulo_Min = cFiltro_Ini;
                        toStock._Articulo_Max = cFiltro_Fin;
                        break;

                    case "Almacen":
                        toStock._Almacen_Min = cFiltro_Ini;
                        toStock._Almacen_Max = cFiltro_Fin;
                        break;
                }
            }
            // Returns the blank-entry flag set by FiltroString, not whether bounds were applied.
            return lFiltroStock;
        }

        /// <summary>
        /// A missing key returns an empty string and leaves tlVacio as it was; a present key sets
        /// tlVacio to true only when its text is blank.
        /// </summary>
        private String FiltroString(String tcFiltro, ref Boolean tlVacio)
        {
            String lcRet = String.Empty;

            object lFiltros = null;
            _Filtros.TryGetValue(tcFiltro, out lFiltros);

            if (lFiltros != null)
            {
                lcRet = System.Convert.ToString(lFiltros);
                tlVacio = String.IsNullOrWhiteSpace(lcRet);
                lFiltros = null;
            }

            return lcRet;
        }

        /// <summary>
        /// The Lista entry is cast to List&lt;string&gt;; bounds are its smallest and largest items
        /// by the default string comparer, e.g. {"B","A","C"} gives A to C. An empty list returns
        /// false so the caller falls back to Desde and Hasta.
        /// </summary>
        private Boolean FiltroLista(String tcFiltro, ref String tcFiltro_Ini, ref String tcFiltro_Fin)
        {
            Boolean lResult = false;

            object lFiltros = null;
            _Filtros.TryGetValue(tcFiltro + "Lista", out lFiltros);

            if (lFiltros != null)
            {
                List<string> lista = (List<string>)lFiltros;
                if (lista.Count > 0)
                {
                    tcFiltro_Ini = lista.Min();
                    tcFiltro_Fin = lista.Max();
                    lResult = true;
                }
                lFiltros = null;
            }

            return lResult;
        }
    }

}
