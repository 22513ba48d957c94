/*
 * Handles cell edits in the results grid and turns the selected rows into production documents.
 * _RefreshValor checks an edited value against the matching row of _ResultadoOriginal, which
 * DataRowOriginal finds by "_ids50". It then updates names and prices and hands off to
 * _ActualizarListado. That method stores the value, sets the "_modifensesion" flag and marks the
 * row in the "CheckSelec" column. _GenProduccion later reads that column and creates one
 * AlbaranProduccion per selected row. AsignarFiltroStocks, FiltroString and FiltroLista turn the
 * _Filtros entries into min/max ranges on a stock query.
 */
namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using brinoria.functions;
    using brinoria.listados.Clases;
    using brinoria.objetos;
    using CallaBex.S50.Fabricacion.Negocio.Documentos;

    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Handles an edit with two branches. "proveedor", "peso" and "moneda" are compared as
        /// trimmed strings; every other field is compared as a decimal. Only a real change that
        /// passes validation reaches _ActualizarListado at the end.
        /// </summary>
        private void _RefreshValor(object sender, EditColumnEventArgs editColum)
        {
            gridViewList loGrid = (gridViewList)sender;
            DataRow loRowOriginal = DataRowOriginal(editColum._RowId);
            string lcCampo = editColum._CampoColumna;
            string lcValorActual = string.Empty;
            decimal lnValorActual = 0.0M;
            bool llCambiado = false;

            if (lcCampo == "proveedor" || lcCampo == "peso" || lcCampo == "moneda")
            {
                string lcValorAnterior = Convert.ToString(loRowOriginal[lcCampo]).Trim();
                lcValorActual = Convert.ToString(loGrid.Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value).Trim();

                if (lcCampo == "proveedor" || lcCampo == "moneda")
                {
                    // Clearing a supplier or currency that had a value is rejected. For example,
                    // "P01" cleared to "" puts "P01" back in the cell, resets its flag to false,
                    // shows a message and returns before anything is marked as changed.
                    if (!string.IsNullOrEmpty(lcValorAnterior) && string.IsNullOrEmpty(lcValorActual))
                    {
                        int lnColumna = loGrid.Columns[lcCampo].Index;
                        loGrid.Rows[editColum._RowIndex].Cells[lnColumna].Value = lcValorAnterior;
                        loRowOriginal[lcCampo + "_modifensesion"] = false;

                        // ToTitleCase turns "moneda" into "Moneda", so this picks the currency
                        // message; "proveedor" falls through to the supplier message.
                        if (System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(lcCampo).Trim() == "Moneda")
                        {
                            FUNCTIONS._MessageBox("Divisa no válido", _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                            return;
                        }

                        FUNCTIONS._MessageBox("Proveedor no válido", _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                        return;
                    }
                }

                // Because both sides were trimmed, "P01 " against "P01" counts as no change and
                // nothing further happens.
                if (lcValorAnterior != lcValorActual)
                {
                    int lnColumna = loGrid.Columns[lcCampo].Index;
                    if (loGrid.IsCurrentCellDirty)
                    {
                        loGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    if (lcCampo == "peso")
                    {
                        // An empty or non-numeric weight puts the stored value back.
                        if (!decimal.TryParse(lcValorActual, out decimal lnPeso))
                        {
                            loGrid.Rows[editColum._RowIndex].Cells[lnColumna].Value = loRowOriginal[lcCampo];
                            FUNCTIONS._MessageBox("Peso no válido", _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                            return;
                        }
                        // The parsed weight, read in the current culture, is kept in
                        // lnValorActual. _ActualizarListado stores "peso" through its decimal
                        // argument, not the string one.
                        loGrid.Rows[editColum._RowIndex].Cells[lnColumna].Value = lnPeso;
                        lnValorActual = lnPeso;
                    }
                    else
                    {
                        loGrid.Rows[editColum._RowIndex].Cells[lnColumna].Value = lcValorActual;
                    }

                    loRowOriginal[editColum._CampoColumna] = Convert.ToString(lcValorActual);

                    string lcTabla = lcCampo == "proveedor" ? "PROVEED" : "MONEDA";
                    string lcCampoNombre = lcCampo == "proveedor" ? "nomprov" : "nommoneda";
                    // A non-empty name is written to the name field and to the grid column right
                    // after the code column. The grid must therefore keep each name column at
                    // lnColumna + 1.
                    string lcNombre = ExisteValor(lcValorActual, lcTabla);
                    if (!string.IsNullOrEmpty(lcNombre))
                    {
                        loRowOriginal[lcCampoNombre] = lcNombre;
                        loGrid.Rows[editColum._RowIndex].Cells[lnColumna + 1].Value = lcNombre;
                    }

                    // Only a supplier change goes through AplicarActualizacionMasivaPrecios, with
                    // the row's article code and ordered quantity. The returned prices are shown
                    // through RefreshValueGridCampos.
                    if (lcCampo == "proveedor")
                    {
                        string lcArticulo = Convert.ToString(loRowOriginal["codigo"]).Trim();
                        decimal lnPedido = Convert.ToDecimal(loRowOriginal["pedido"]);
                        int lnRowId = editColum._RowId;
                        Dictionary<string, decimal> loPrecios = AplicarActualizacionMasivaPrecios(lcValorActual, lcArticulo, lnPedido, tlActuPrecios, loGrid, lnRowId);
                        RefreshValueGridCampos(loGrid, lcValorActual, lnColumna, loPrecios, tlActuPrecios, editColum._RowIndex);
                    }

                    llCambiado = true;
                }
            }
            else
            {
                // Both values go through Convert.ToDecimal. The table row receives the new value
                // even when it equals the old one; only a difference goes on to the grid update
                // and the flagging.
                decimal lnValorAnterior = Convert.ToDecimal(loRowOriginal[lcCampo]);
                lnValorActual = Convert.ToDecimal(loGrid.Rows[editColum._RowIndex].Cells[editColum._ColumnIndex].Value);

                if (loRowOriginal.Table.Columns.Contains(editColum._CampoColumna))
                {
                    loRowOriginal[editColum._CampoColumna] = Convert.ToDecimal(lnValorActual);
                }

                if (lnValorAnterior != lnValorActual)
                {
                    int lnColumna = loGrid.Columns[lcCampo].Index;
                    if (loGrid.IsCurrentCellDirty)
                    {
                        loGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    loGrid.Rows[editColum._RowIndex].Cells[lnColumna].Value = lnValorActual;

                    // Quantity, purchase price and any field whose name starts with "dto" (for
                    // example "dto1") change the prices, so they are recalculated from the table
                    // row and shown in the grid.
                    if (lcCampo == "pedido" || lcCampo == "pcompra" || lcCampo.Substring(0, 3) == "dto")
                    {
                        if ((DataRowView)loGrid.Rows[editColum._RowIndex].DataBoundItem != null)
                        {
                            Dictionary<string, decimal> loPrecios = RecalcularPrecios(loRowOriginal);
                            RefreshValueGridCamposDecimal(loGrid, lnValorActual, lnColumna, loPrecios, true, editColum._RowIndex);
                        }
                    }

                    llCambiado = true;
                }
            }

            // lcValorActual is still empty in the numeric branch. This does no harm, because
            // _ActualizarListado uses the decimal argument for every field except "proveedor" and
            // "moneda".
            if (llCambiado && (DataRowView)loGrid.Rows[editColum._RowIndex].DataBoundItem != null)
            {
                _ActualizarListado(loGrid, editColum._RowId, editColum._CampoColumna, lcValorActual, lnValorActual, true, editColum._RowIndex, true);
            }
        }

        /// <summary>
        /// Matches on the value of the int "_ids50" field, not on the row position. Returns the
        /// first match, or null when no row has that id.
        /// </summary>
        private DataRow DataRowOriginal(int tnIdS50)
        {
            DataRow loRow = null;
            List<DataRow> loRows = _ResultadoOriginal.AsEnumerable().Where(l => l.Field<int>("_ids50") == tnIdS50).ToList();
            if (loRows != null && loRows.Count() > 0)
            {
                loRow = loRows.First();
            }
            return loRow;
        }

        /// <summary>
        /// Does nothing for a blank message. Otherwise it shows the message, cancels the edit
        /// through the ref argument and puts tcOldValue back into the editing control.
        /// </summary>
        private void ErrorValidating(object sender, string tcMensaje, string tcOldValue, ref EditColumnEventArgs editColum)
        {
            if (!string.IsNullOrWhiteSpace(tcMensaje))
            {
                gridViewList loGrid = (gridViewList)sender;
                FUNCTIONS._MessageBox(tcMensaje, _FormListadoResultados.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                editColum._Cancel = true;
                loGrid.EditingControl.Text = tcOldValue;
            }
        }

        /// <summary>
        /// Records an edited value and sets its "_modifensesion" flag so EvalCeldaPersModificar
        /// paints it. The grid row is addressed by its grid index and the table row by its "_ids50".
        /// </summary>
        private void _ActualizarListado(ewgrid toGrid, int tnIds50, string tcColumna, string cValorActualCelda, decimal ldValorActualCelda, bool tlActivarSel = false, int tnRowIndexGrid = 0, bool tlPintarCelda = false)
        {
            DataRow loRowOriginal = DataRowOriginal(tnIds50);
            if (tlPintarCelda)
            {
                string lcColumna = tcColumna;
                // Supplier and currency are stored as strings; every other column is stored as a
                // decimal.
                if (lcColumna == "proveedor" || lcColumna == "moneda")
                {
                    toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns[tcColumna].Index].Value = cValorActualCelda;
                    loRowOriginal[tcColumna] = cValorActualCelda;
                    loRowOriginal[tcColumna + "_modifensesion"] = true;
                }
                else
                {
                    toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns[tcColumna].Index].Value = ldValorActualCelda;
                    loRowOriginal[tcColumna] = ldValorActualCelda;
                    loRowOriginal[tcColumna + "_modifensesion"] = true;

                    // Editing "unicaja" recalculates the ordered quantity as the article's
                    // _Unicaja times the new value. For example, 12 × 3 stores pedido = 36 in both
                    // the grid and the table.
                    if (tcColumna == "unicaja")
                    {
                        brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(loRowOriginal["codigo"].ToString(), "", "");
                        decimal lnPedido = loArticulo._Unicaja * ldValorActualCelda;
                        toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns["pedido"].Index].Value = lnPedido;
                        loRowOriginal["pedido"] = lnPedido;
                    }
                }
            }

            anadirColModificada(tcColumna);

            // The row is marked as selected in the grid and, through its position in
            // _ResultadoOriginal, in the table. This is the flag _GenProduccion reads.
            if (tlActivarSel)
            {
                toGrid.Rows[tnRowIndexGrid].Cells[toGrid.Columns["CheckSelec"].Index].Value = true;
                activarSelEnResultadoOriginal(_ResultadoOriginal.Rows.IndexOf(loRowOriginal));
            }
        }

        /// <summary>
        /// The "CheckSelec" column is added at ordinal 0 on first use. Rows that existed before
        /// then hold DBNull, which _GenProduccion treats as not selected.
        /// </summary>
        private void activarSelEnResultadoOriginal(int tnIndice)
        {
            if (!_ResultadoOriginal.Columns.Contains("CheckSelec"))
            {
                _ResultadoOriginal.Columns.Add("CheckSelec", typeof(bool)).SetOrdinal(0);
            }
            _ResultadoOriginal.Rows[tnIndice]["CheckSelec"] = true;
        }

        /// <summary>
        /// Returns the number of production documents generated and saved. It expects
        /// _ResultadoOriginal to have a "CheckSelec" column already.
        /// </summary>
        private int _GenProduccion()
        {
            int lnGenerados = 0;
            DataTable ldtSeleccion = new DataTable();
            ldtSeleccion = _ResultadoOriginal.Clone();
            bool llProducido;
            AlbaranProduccion loAlbaran;
            bool llComprobarEscandallo;
            DataRow[] laNoProducidos;

            for (int i = 0; i < _ResultadoOriginal.Rows.Count; i++)
            {
                DataRow loRow = _ResultadoOriginal.Rows[i];
                // Clone gives the same columns without rows. Only rows whose "CheckSelec" is
                // non-null and true are copied.
                if (loRow["CheckSelec"] != DBNull.Value && Convert.ToBoolean(loRow["CheckSelec"]))
                {
                    DataRow loNueva = ldtSeleccion.NewRow();
                    loNueva.ItemArray = loRow.ItemArray;
                    ldtSeleccion.Rows.Add(loNueva);
                }
            }

            // Sorting by "codigo" makes the documents come out in article order. "produc" is added
            // after the sort, so rows start with DBNull, which is why the Select below also
            // accepts null.
            ldtSeleccion = new DataView(ldtSeleccion) { Sort = "codigo asc" }.ToTable();
            ldtSeleccion.Columns.Add("produc", typeof(bool)).DefaultValue = false;

            llProducido = false;
            loAlbaran = null;
            // The component check runs only when series, colour/size or lot handling is active.
            llComprobarEscandallo = _lSeries || _lColor || _lUsaLotes;

            foreach (DataRow loRow in ldtSeleccion.Rows)
            {
                llProducido = false;
                // A new document is created for each selected row, so every row yields its own
                // production document.
                loAlbaran = new AlbaranProduccion();

                if (loAlbaran != null && loAlbaran._Detalle._Items.Count == 0)
                {
                    bool llAvisar = false;
                    if (llComprobarEscandallo)
                    {
                        llAvisar = loAlbaran._Comprobar_Escandallo(loRow);
                    }

                    if (llAvisar)
                    {
                        string lcCodigo = loRow["codigo"].ToString().Trim();
                        string lcNombre = loRow["nomart"].ToString().Trim();
                        decimal lnUnidades = Convert.ToDecimal(loRow["pedido"].ToString().Trim());
                        FUNCTIONS._MessageBox("Se va a comprobar si es necesario indicar información de " + Environment.NewLine +
                            "Tallas/Colores, Lotes o Series de los componentes para producir " + Environment.NewLine +
                            "unidades: " + lnUnidades.ToString().Trim() + Environment.NewLine +
                            "artículo " + lcCodigo + " - " + lcNombre,
                            "Generar producción", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                    }

                    // Generation uses the warehouse picked in loCmbAlmacen. On success the
                    // document is unlocked, marked as produced, saved and counted.
                    if (loAlbaran._Produccion_Generar(loRow, loCmbAlmacen._Codigo))
                    {
                        loAlbaran._Bloquear_Documento(false);
                        llProducido = true;
                    }
                }

                loRow["produc"] = llProducido;
                if (llProducido)
                {
                    loAlbaran._Save();
                    lnGenerados++;
                }
            }

            // Rows that were not produced are listed in one message. The message puts the failure
            // down to insufficient stock of a component.
            laNoProducidos = ldtSeleccion.Select("produc is null OR produc = false");
            if (laNoProducidos.Length != 0)
            {
                StringBuilder loMensaje = new StringBuilder();
                loMensaje.AppendLine("No se ha podido generar el albarán de producción " + (laNoProducidos.Length == 1 ? "del artículo:" : "de los artículos:"));
                loMensaje.AppendLine("");

                for (int i = 0; i < laNoProducidos.Length; i++)
                {
                    loMensaje.AppendLine(laNoProducidos[i]["codigo"].ToString().Trim() + " - " + laNoProducidos[i]["nomart"].ToString().Trim() + " por las unidades " + Convert.ToString(laNoProducidos[i]["pedido"]));

                    // Size and colour are added only when colour handling is on. A line break
                    // follows only if one of them is present; for example, size "M" with no colour
                    // adds " Talla M" and then a new line.
                    if (_lColor)
                    {
                        if (!string.IsNullOrEmpty(laNoProducidos[i]["talla"].ToString().Trim()))
                        {
                            loMensaje.Append(" Talla " + laNoProducidos[i]["talla"].ToString().Trim());
                        }
                        if (!string.IsNullOrEmpty(laNoProducidos[i]["color"].ToString().Trim()))
                        {
                            loMensaje.Append(" Color " + laNoProducidos[i]["color"].ToString().Trim());
                        }
                        if (!string.IsNullOrEmpty(laNoProducidos[i]["talla"].ToString().Trim()) || !string.IsNullOrEmpty(laNoProducidos[i]["color"].ToString().Trim()))
                        {
                            loMensaje.AppendLine("");
                        }
                    }
                }

                loMensaje.AppendLine("porque no hay stock suficiente para alguno de sus componentes.");
                FUNCTIONS._MessageBox(loMensaje.ToString(), "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
            }

            return lnGenerados;
        }

        /// <summary>
        /// Fills one min/max pair on toStock from _Filtros. Entries are tried in order:
        /// "&lt;tipo&gt;Unico", then "&lt;tipo&gt;Lista", then "&lt;tipo&gt;Desde" and
        /// "&lt;tipo&gt;Hasta". Types other than the five in the switch are ignored. Returns
        /// whether the last entry read was present but blank.
        /// </summary>
        private bool AsignarFiltroStocks(velnetor.Stock toStock, string tcTipo_Filtro)
        {
            string lcUnico = string.Empty;
            string lcDesde = string.Empty;
            string lcHasta = string.Empty;
            bool llVacio = false;

            lcUnico = FiltroString(tcTipo_Filtro + "Unico", ref llVacio);
            // A single value sets both ends, for example "ArticuloUnico" = "A1" gives "A1".."A1".
            // A "Unico" entry that is present but blank also wins, and sets an empty range.
            if (!string.IsNullOrWhiteSpace(lcUnico) || llVacio)
            {
                lcDesde = lcUnico;
                lcHasta = lcUnico;
            }
            else if (!FiltroLista(tcTipo_Filtro, ref lcDesde, ref lcHasta))
            {
                // llVacio ends up reflecting the "Hasta" read whenever that entry exists. For
                // example, Desde "" and Hasta "Z" give false, and the range ""..."Z" is still
                // applied.
                lcDesde = FiltroString(tcTipo_Filtro + "Desde", ref llVacio);
                lcHasta = FiltroString(tcTipo_Filtro + "Hasta", ref llVacio);
            }

            if (!string.IsNullOrWhiteSpace(lcDesde) || !string.IsNullOrWhiteSpace(lcHasta) || llVacio)
            {
                switch (tcTipo_Filtro)
                {
                    case "Familia":
                        toStock._Familia_Min = lcDesde;
                        toStock._Familia_Max = lcHasta;
                        break;
                    case "Subfamilia":
                        toStock._Subfamilia_Min = lcDesde;
                        toStock._Subfamilia_Max = lcHasta;
                        break;
                    case "Marca":
                        toStock._Marca_Min = lcDesde;
                        toStock._Marca_Max = lcHasta;
                        break;
                    case "Articulo":
                        toStock._Articulo_Min = lcDesde;
                        toStock._Articulo_Max = lcHasta;
                        break;
                    case "Almacen":
                        toStock._Almacen_Min = lcDesde;
                        toStock._Almacen_Max = lcHasta;
                        break;
                }
            }

            return llVacio;
        }

        /// <summary>
        /// A missing key returns an empty string and leaves tlVacio as it was. A present key
        /// returns its string form and sets tlVacio to whether that string is blank.
        /// </summary>
        private string FiltroString(string tcFiltro, ref bool tlVacio)
        {
            string lcValor = string.Empty;
            object loValor = null;

            _Filtros.TryGetValue(tcFiltro, out loValor);
            if (loValor != null)
            {
                lcValor = Convert.ToString(loValor);
                tlVacio = string.IsNullOrWhiteSpace(lcValor);
                loValor = null;
            }

            return lcValor;
        }

        /// <summary>
        /// The entry must be a List&lt;string&gt;. An empty list returns false and leaves both ref
        /// arguments unchanged.
        /// </summary>
        private bool FiltroLista(string tcFiltro, ref string tcFiltro_Ini, ref string tcFiltro_Fin)
        {
            bool llHayLista = false;
            object loValor = null;

            _Filtros.TryGetValue(tcFiltro + "Lista", out loValor);
            if (loValor != null)
            {
                List<string> loLista = (List<string>)loValor;
                if (loLista.Count > 0)
                {
                    tcFiltro_Ini = loLista.Min();
                    tcFiltro_Fin = loLista.Max();
                    llHayLista = true;
                }
                loValor = null;
            }

            return llHayLista;
        }
    }
}
