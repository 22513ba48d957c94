/*
 * Builds a credit-sales listing in one of two layouts, chosen by the integer option
 * nAgrupadoDesglosad: 0 gives one subtotal line per operator, any other value keeps the detail
 * lines grouped by operator. _DataTable takes the rows produced by the base Ventas class, sorts
 * and groups them, and rewrites the total lines and currency labels. When every currency is
 * selected, it also puts a final total for each currency in place of the single grand total.
 * _ReportColumns, _SetColumnCaptions, _NavigateButtons and _Navigate read the same option and
 * currency settings, so the columns, captions and navigation always match the rows built.
 * _SetDefaultValues links the grouping combo to the order combo through a change handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.listados.Listados
{
    public class VentasCredito : Ventas
    {
        /// <summary>
        /// Kept so that _ocmbAgrupar_SelectedIndexChanged can enable or disable the order combo
        /// after _SetDefaultValues has returned.
        /// </summary>
        private ewcombobox _ocmbOrden;
        private ewcombobox _ocmbAgrupar;

        public override string _ReportFile
        {
            get
            {
                // Any non-zero value selects the itemized layout, and 0 selects the grouped one,
                // matching the two branches in _DataTable.
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) != 0)
                    return "list_ventas_credito.desglosado.report";

                return "list_ventas_credito.agrupado.report";
            }
        }

        public override System.Data.DataTable _DataTable()
        {
            DataTable ldtResult = new DataTable();

            // The option is placed in _Opciones before base._DataTable() runs, so it is present
            // while the base class builds the rows.
            _Opciones.Add("nAcreditoAparcados", 0);

            ldtResult = base._DataTable();

            // These are the amount columns that __Agrupar is given to total in every grouping call
            // below.
            List<string> numericColumns = new List<string>() { 
                "entrega", 
                "importe", 
                "divisa_importe", 
                "credito", 
                "divisa_credito" };

            List<string> agruparNombre = new List<string>() { 
                "operario" };
            List<string> nombreAgrupado = new List<string>() { 
                "nombreoperario" };

            if (ldtResult.Rows.Count > 0)
            {
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    // Rows are sorted by currency and then by operator, so each operator's rows
                    // sit together within one currency block before grouping.
                    ldtResult.DefaultView.Sort = "divisa ASC, operario ASC, nombreoperario ASC, fecha ASC, serie ASC, documento ASC";
                    ldtResult = ldtResult.DefaultView.ToTable();
                    ldtResult = ldtResult.__Agrupar(agruparNombre, nombreAgrupado, numericColumns, true, "nombreoperario", false);


                    // The most recent non-blank currency is carried down to rows whose divisa is
                    // blank, such as inserted total lines, so each row can be labelled with its
                    // block's currency.
                    string lcDivisa = string.Empty;

                    foreach (DataRow lrRow in ldtResult.Rows)
                    {
                        if (lrRow["divisa"].ToString().Trim() != string.Empty)
                        {
                            lcDivisa = lrRow["divisa"].ToString().Trim();
                        }
                        if (lrRow["divisa"].ToString().Trim() == string.Empty && lcDivisa != string.Empty)
                        {
                            lrRow["divisa"] = lcDivisa;
                        }
                    }

                    // The filter expression "bold" keeps only rows whose bold column is true, so
                    // only the total lines survive in the grouped layout.
                    ldtResult = ldtResult.Select("bold").__CopyToDataTable();

                    for (int i = 0; i < ldtResult.Rows.Count; i++)
                    {
                        DataRow row = ldtResult.Rows[i];
                        string lcName = "";

                        lcName = row["nombreoperario"].ToString().Trim();
                        // Operator subtotals are removed when importe, divisa_importe and entrega
                        // are all blank; otherwise they are relabelled from "TOTAL name" to the
                        // plain name and un-bolded, so each becomes an ordinary operator line.
                        if (!lcName.Contains("TOTAL FINAL"))
                        {
                            if (row["importe"].ToString().Trim() == string.Empty && row["divisa_importe"].ToString().Trim() == string.Empty && row["entrega"].ToString().Trim() == string.Empty)
                            {
                                ldtResult.Rows[i].Delete();
                            }
                            else
                            {
                                row["nombreoperario"] = lcName.Replace("TOTAL ", "");
                                row["bold"] = false;
                            }

                        }
                        else if (_DivisaConfig._DivisaTodas)
                        {
                            ldtResult.Rows[i].Delete();
                        }
                        else
                        {
                            // The currency code is appended to the grand total only when the
                            // selected currency differs from the global wc_moneda. The divisa cell
                            // is always cleared on that row.
                            if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
                            {

                                row["nombreoperario"] = row["nombreoperario"] + " (" + row["divisa"] + ")";
                            }
                            row["divisa"] = string.Empty;
                        }
                    }
                    // Commits the deletions so that Rows holds only the kept lines before the next
                    // grouping pass.
                    ldtResult.AcceptChanges();
                    
                    if (_DivisaConfig._DivisaTodas)
                    {
                        // Regroups the surviving operator lines by currency, so each currency
                        // block gets its own total line.
                        ldtResult = ldtResult.__Agrupar("divisa", "nombreoperario", numericColumns, true, false, false);

                        int i = 0;
                        int startFirstWord = -1;
                        int startSecondWord = -1;
                        while (i < ldtResult.Rows.Count)
                        {
                            DataRow row = ldtResult.Rows[i];
                            string lcName = "";

                            lcName = row["nombreoperario"].ToString().Trim();

                            // Only the exact name "TOTAL FINAL" is deleted. Other total names are
                            // rewritten from their second space-separated word, for example "TOTAL
                            // USD X" gives "USD" and becomes "TOTAL FINAL (USD)". Such a name must
                            // contain at least two spaces for Substring to receive a valid length.
                            if (lcName == "TOTAL FINAL")
                            {
                                ldtResult.Rows[i].Delete();
                            }
                            else if (lcName.Contains("TOTAL"))
                            {
                                startFirstWord = row["nombreoperario"].ToString().IndexOf(" ");
                                startSecondWord = row["nombreoperario"].ToString().IndexOf(" ", startFirstWord + 1);
                                string lcDivisaToShow = row["nombreoperario"].ToString().Substring(startFirstWord, startSecondWord - startFirstWord).Trim();
                                row["nombreoperario"] = "TOTAL FINAL (" + lcDivisaToShow + ")";
                            }
                            ++i;
                        }
                    }
                    ldtResult.AcceptChanges();

                }
                else
                {
                    // Within each currency and operator, an order option of 0 sorts by series and
                    // document number, and any other value sorts by date.
                    int anOrden = _Opcion_Entero("nNumeroFechaCOMBO", 0);
                    ldtResult.DefaultView.Sort = "divisa ASC, operario ASC," + (anOrden == 0 ? "serie ASC, documento ASC" : "fecha ASC");
                    ldtResult = ldtResult.DefaultView.ToTable();
                    // Groups the detail rows by operator while keeping them, so operator total
                    // lines appear among the details.
                    ldtResult = ldtResult.__Agrupar("operario", "nombreoperario", numericColumns, true, true, false);

   
                    string lcDivisa = string.Empty;

                    foreach (DataRow lrRow in ldtResult.Rows)
                    {
                        if (lrRow["divisa"].ToString().Trim() != string.Empty)
                        {
                            lcDivisa = lrRow["divisa"].ToString().Trim();
                        }
                        if (lrRow["divisa"].ToString().Trim() == string.Empty && lcDivisa != string.Empty)
                        {
                            lrRow["divisa"] = lcDivisa;
                        }
                    }

                    
                    // The index advances only when a row is kept, so a deletion that removes the
                    // row from Rows does not skip the row that moves into its place.
                    for (int i = 0; i < ldtResult.Rows.Count; )
                    {
                        DataRow row = ldtResult.Rows[i];
                        string lcName = "";

                        lcName = row["nombreoperario"].ToString().Trim();
                        if (!lcName.Contains("TOTAL FINAL"))
                        {
                            if (row["importe"].ToString().Trim() == string.Empty && row["divisa_importe"].ToString().Trim() == string.Empty && row["entrega"].ToString().Trim() == string.Empty)
                            {
                                ldtResult.Rows[i].Delete();
                            }
                            else
                            {
                                // For a foreign currency or all currencies, only the operator
                                // total lines get the currency code in their name and lose their
                                // divisa value. Detail lines keep divisa as a separate column.
                                if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
                                {
                                    if (lcName.Contains("TOTAL"))
                                    {
                                        row["nombreoperario"] = row["nombreoperario"] + " (" + row["divisa"] + ")";
                                        row["divisa"] = string.Empty;
                                    }
                                    
                                }
                                ++i;
                            }

 
                        }
                        else if (_DivisaConfig._DivisaTodas)
                        {
                            ldtResult.Rows[i].Delete();
                        }
                        else
                        {
                            if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
                            {

                                row["nombreoperario"] = row["nombreoperario"] + " (" + row["divisa"] + ")";
                            }
                            row["divisa"] = string.Empty;
                            ++i;
                        }
                    }
                    ldtResult.AcceptChanges();
                    
                    // Builds one bold "TOTAL FINAL (code)" row per currency from the detail lines
                    // and inserts it before the first line of the next currency. The rows are
                    // still sorted by currency, so each currency forms one contiguous block.
                    if (_DivisaConfig._DivisaTodas)
                    {
                        int i = 0;
                        // Holds six entries per currency, added in a fixed order: tot_, importe_,
                        // divisa_importe_, entrega_, credito_ and divisa_credito_.
                        // InsertRowTotales reads them back by position.
                        Dictionary<string, object> totales = new Dictionary<string, object>();
                        string lcDivisaCurr = string.Empty;

                        

                        // Counts the currencies currently held in totales. The dictionary is
                        // cleared at each insertion, so this is normally 1 when the totals are
                        // written.
                        int numdivisa = 0;

                        while (i < ldtResult.Rows.Count)
                        {
                            DataRow row = ldtResult.Rows[i];
                            string txt = row["nombreoperario"].ToString().Trim();

                            if (i == 0)
                                lcDivisaCurr = row["divisa"].ToString().Trim();


                            // Only detail lines are summed, and every operator total line is
                            // skipped, so no amount is counted twice.
                            if (!txt.Contains("TOTAL"))

                            {
                                // Once the tot_ key exists for this row's currency, the amounts
                                // are added to the running sums of lcDivisaCurr. Because of the
                                // sort, that is the same currency while inside its block.
                                if (totales.ContainsKey("tot_" + Convert.ToString(row["divisa"].ToString().Trim())))
                                {
                                    totales["importe_" + lcDivisaCurr] = Convert.ToDecimal(totales["importe_" + lcDivisaCurr]) + Convert.ToDecimal(row["importe"]);
                                    totales["divisa_importe_" + lcDivisaCurr] = Convert.ToDecimal(totales["divisa_importe_" + lcDivisaCurr]) + Convert.ToDecimal(row["divisa_importe"]);
                                    totales["entrega_" + lcDivisaCurr] = Convert.ToDecimal(totales["entrega_" + lcDivisaCurr]) + Convert.ToDecimal(row["entrega"]);
                                    totales["credito_" + lcDivisaCurr] = Convert.ToDecimal(totales["credito_" + lcDivisaCurr]) + Convert.ToDecimal(row["credito"]);
                                    totales["divisa_credito_" + lcDivisaCurr] = Convert.ToDecimal(totales["divisa_credito_" + lcDivisaCurr]) + Convert.ToDecimal(row["divisa_credito"]);
                                }
                                else
                                {
                                    if (lcDivisaCurr == Convert.ToString(row["divisa"].ToString().Trim()))
                                    {
                                        // The first detail line of a currency seeds the sums with
                                        // its amounts stored as strings. Later lines convert them
                                        // back with Convert.ToDecimal before adding.
                                        totales.Add("tot_" + lcDivisaCurr, Convert.ToString(row["divisa"].ToString().Trim()));
                                        totales.Add("importe_" + lcDivisaCurr, Convert.ToString(row["importe"]));
                                        totales.Add("divisa_importe_" + lcDivisaCurr, Convert.ToString(row["divisa_importe"]));
                                        totales.Add("entrega_" + lcDivisaCurr, Convert.ToString(row["entrega"]));
                                        totales.Add("credito_" + lcDivisaCurr, Convert.ToString(row["credito"]));
                                        totales.Add("divisa_credito_" + lcDivisaCurr, Convert.ToString(row["divisa_credito"]));
                                        numdivisa++;

                                    }
                                    else
                                    {
                                        // A new currency has begun, so the previous currency's
                                        // total is inserted at index i, before this row. The
                                        // variable row still refers to the same DataRow, so its
                                        // divisa is read correctly after the insertion.
                                        InsertRowTotales(ref ldtResult, ref i, ref numdivisa, totales);

                                        lcDivisaCurr = row["divisa"].ToString().Trim();

                                        totales.Add("tot_" + lcDivisaCurr, Convert.ToString(row["divisa"].ToString().Trim()));
                                        totales.Add("importe_" + lcDivisaCurr, Convert.ToString(row["importe"]));
                                        totales.Add("divisa_importe_" + lcDivisaCurr, Convert.ToString(row["divisa_importe"]));
                                        totales.Add("entrega_" + lcDivisaCurr, Convert.ToString(row["entrega"]));
                                        totales.Add("credito_" + lcDivisaCurr, Convert.ToString(row["credito"]));
                                        totales.Add("divisa_credito_" + lcDivisaCurr, Convert.ToString(row["divisa_credito"]));
                                        numdivisa++;
                                        // InsertRowTotales returns i unchanged while the current
                                        // row has moved down one place. This increment and the one
                                        // below step past both the inserted total and the current
                                        // row.
                                        ++i;
                                    }

                                }
                            }
                            ++i;
                        }
                        // After the loop i equals Rows.Count, so the last currency's total is
                        // appended at the end of the table.
                        if (totales.Count > 0)
                        {
                            InsertRowTotales(ref ldtResult, ref i, ref numdivisa, totales);
                            ++i;
                        }

                    }

                }
              
            }

            return ldtResult;
        }

        /// <summary>
        /// Inserts one bold total row per held currency at index iRow and then clears totales and
        /// numdivisa. Example: called with iRow 7 and numdivisa 1, it inserts at 7, and iRow goes
        /// to 6 and back to 7, so the caller's row is now at 8. When numdivisa is 0, nothing is
        /// inserted and iRow comes back one lower than it was given.
        /// </summary>
        private void InsertRowTotales(ref DataTable ldtResult, ref int iRow, ref int numdivisa, Dictionary<string, object> totales)
        {
            int row = iRow;
            iRow--;
            int i = 0;
            int j = 0;
            // ElementAt(0) runs before numdivisa is checked, so totales must contain at least one
            // entry when this method is called.
            KeyValuePair<string, object> item = totales.ElementAt(j);
            if (numdivisa > 0)
            {
                do
                {
                    DataRow newrow = ldtResult.NewRow();
                    item = totales.ElementAt(j);
                    // The values are read by position in steps of six, which depends on the
                    // dictionary returning its entries in the order they were added.
                    newrow["nombreoperario"] = "TOTAL FINAL (" + item.Value + ")"; j++;
                    item = totales.ElementAt(j);
                    newrow["importe"] = item.Value; j++;
                    item = totales.ElementAt(j);
                    newrow["divisa_importe"] = item.Value; j++;
                    item = totales.ElementAt(j);
                    newrow["entrega"] = item.Value; j++;
                    item = totales.ElementAt(j);
                    newrow["credito"] = item.Value; j++;
                    item = totales.ElementAt(j);
                    newrow["divisa_credito"] = item.Value; j++;

                    newrow["bold"] = true;
                    // Each inserted row goes at the advancing position row, so several currencies
                    // would be written in the same order as their entries.
                    ldtResult.Rows.InsertAt(newrow, row);
                    i++;
                    row++;
                    iRow = iRow + 1;
                }
                while (i < numdivisa);

                numdivisa = 0;
                totales.Clear();
            }

        }
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llResult = new List<string>();

                // The entity map is rebuilt on each read, so the grouped layout ends up with an
                // empty map.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    // A foreign or all-currency selection shows the divisa column and the divisa_
                    // amount columns in place of importe and credito, using the same test as
                    // _DataTable.
                    if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        llResult = new List<string>() { "nombreoperario", "divisa", "entrega", "divisa_importe", "divisa_credito" };
                    }
                    else
                    {
                        llResult = new List<string>() { "nombreoperario", "entrega", "importe", "credito" };
                    }
                }
                else
                {

                    // Each key column is mapped to a database, table and field. documento names
                    // serie as its relation, and the _Empresa flag is set only for the two series
                    // and document fields.
                    _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    _dicDefEntidades.Add("operario", new DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("caja", new DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        llResult = new List<string>() { "operario", "nombreoperario", "serie", "documento", "fecha", "caja", "nombrecaja", "cliente", "nombrecliente", "divisa", "entrega", "divisa_importe", "divisa_credito" };

                    }
                    else
                    {
                        llResult = new List<string>() { "operario", "nombreoperario", "serie", "documento", "fecha", "caja", "nombrecaja", "cliente", "nombrecliente", "entrega", "importe", "credito" };

                    }
                }


                return llResult;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> tldColumnas = new Dictionary<string, string>();
            // Any option value other than 0 or 1 passes an empty caption map to the base class.
            switch (_Opcion_Entero("nAgrupadoDesglosad", 0))
            {
                case 0:
                    tldColumnas = new Dictionary<string, string>() { 
                        { "nombreoperario", "Operario" }, 
                        { "divisa", "Divisa" }, 
                        { "entrega", "Entrega" }, 
                        { (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "divisa_importe" : "importe"), "Importe" }, 
                        { "credito", "Crédito" }, 
                        { "divisa_credito", "Crédito" } };
                    break;
                case 1:
                    tldColumnas = new Dictionary<string, string>() { 
                        { "nombreoperario", "Nombre operario" }, 
                        { "nombrecaja", "Nombre caja" }, 
                        { "nombrecliente", "Nombre cliente" }, 
                        { "credito", "Crédito" }, 
                        { (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "divisa_importe" : "importe"), "Importe" }, 
                        { "divisa", "Divisa" }, 
                        { "divisa_credito", "Crédito" } };
                    break;
                    
            }
            base._SetColumnCaptions(tldColumnas);
        }

        public override void _SetColumnMasks()
        {
            // Nothing is done until results exist.
            if (_Resultados == null)
                return;

            ewMascara loMascaraNumericaMaxima;
            // Both out arguments write the same variable, so it holds whichever mask the method
            // assigns last.
            Divisa._obtenerMascarasMaximas(out loMascaraNumericaMaxima, out loMascaraNumericaMaxima); 

            // Starts at index 1, so the first column never gets a mask. Only Int32, Double and
            // Decimal columns receive the maximum numeric mask through the "Mascara" extended
            // property.
            for (int i = 1; i < _Resultados.Columns.Count; i++)
            {
                string dataType = _Resultados.Columns[i].DataType.Name.ToString();
                if (dataType == "Int32" || dataType == "Double" || dataType == "Decimal")
                    _Resultados.Columns[i].ExtendedProperties.Add("Mascara", loMascaraNumericaMaxima._Mascara_Net);
               
            }

            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Tickets are checked by default, so _Valid passes without user action.
            if (toControlsOpciones.ContainsKey("chTicket"))
            {
                ((ewcheckbox)toControlsOpciones["chTicket"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("cmbNumeroFechaCOMBO"))
            {
                _ocmbOrden = ((ewcombobox)toControlsOpciones["cmbNumeroFechaCOMBO"]);
                // The order combo starts disabled because the grouped layout, which has index 0,
                // ignores the sort order.
                _ocmbOrden.Enabled = false;
            }

            if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad"))
            {
                _ocmbAgrupar = ((ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"]);
                // The index is set before the handler is attached, so this initial selection does
                // not fire it and the order combo stays disabled.
                _ocmbAgrupar.SelectedIndex = 0;
                _ocmbAgrupar.SelectedIndexChanged += new EventHandler(_ocmbAgrupar_SelectedIndexChanged);
            }


        }

        /// <summary>
        /// Enables the order combo only for index 1, the itemized layout, which is the only layout
        /// where _DataTable reads nNumeroFechaCOMBO.
        /// </summary>
        void _ocmbAgrupar_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ocmbOrden.Enabled = _ocmbAgrupar.SelectedIndex == 1;
        }

        public override bool _Valid()
        {
            // At least one of the options lTicket or lAlbaran must be true, or the listing is
            // refused with this message.
            if (!_Opcion_Logico("lTicket", false) && !_Opcion_Logico("lAlbaran", false))
            {
                _Error_Message = "Para mostrar el listado, debe seleccionar al menos un tipo de documento";
                return false;
            }

            return true;
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The "Ticket" button is offered only when the option equals 1. Any other value
                // uses the base buttons.
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 1)
                {
                    return new Dictionary<string, string>()
                    {
                            { "Ticket", "&Ver documento"}
                    };
                }
                else
                    return base._NavigateButtons;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {

            // Grouped rows carry no single document, so navigation does nothing in that layout.
            if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                return;

            if (tcKeyNavigate == "Ticket")
            {
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string docVenNumero = Convert.ToString(trRowList["documento"]);
                string docVenSerie = Convert.ToString(trRowList["serie"]);
                // The company and document number must both be non-blank, while the series may be
                // blank. They are passed in the order company, number, series to open the AlbaVen
                // screen.
                if (!string.IsNullOrWhiteSpace(empresa)
                    && !string.IsNullOrWhiteSpace(docVenNumero))
                {
                    _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string>(){ empresa, docVenNumero, docVenSerie }, null);
                }
            }
        }
    }
}
