/*
 * Records document-generation runs and reacts to the options window of the sales-document
 * generation process. One group of methods writes rows to the planning table d_plantpla and the
 * history table planthdoc. Each new row takes the next line number found by a max(linea) query,
 * and a history row links the client to the GUID of the document created for it, looked up by
 * series and number in the header table for the current _TipoDocumento. The handlers get the
 * window's controls through a dictionary keyed by control name, enabling or disabling date, series
 * and print controls as checkboxes and combos change. EventChecked lets one handler pause another
 * while it sets checkboxes itself, and _DocPrintConfig keeps the print settings between clicks.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.enumerations;
using brinoria.docsven;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : listados.Clases.Procesos
    {
        #region Métodos y funciones

        /// <summary>
        /// Adds a planning row with no dates for the template and returns its new GUID. The row is
        /// stored with estado 0 and null fecha and fecha_doc.
        /// </summary>
        private string crearPlanificacionSinFecha(string tcPlantilla)
        {
            string lcGuidPlanif = string.Empty;
            int lnLinea = 0;
            DataTable ldtLin = new DataTable();

            // buscamos la línea más grande
            DB.SQLExec("select max(linea) as maxlin from " + DB.SQLDatabase("gestion", "d_plantpla")
                      + " where empresa=" + DB.SQLString(this._cEmpresa) + " and plantilla=" + DB.SQLString(tcPlantilla), ref ldtLin);
            // Line numbers are counted per company and template. If the current maximum is 4 the
            // new row gets 5; with no rows, max() returns a single NULL row, so numbering starts
            // at 1.
            if (ldtLin.Rows.Count > 0 && ldtLin.Rows[0]["maxlin"] != DBNull.Value)
            {
                lnLinea = Convert.ToInt32(ldtLin.Rows[0]["maxlin"]) + 1;
            }
            else
            {
                lnLinea = 1;
            }
            FUNCTIONS._DisposeDatatable(ldtLin);

            // A fresh GUID is created here and written to guid_id, and the same string is
            // returned, so the caller can refer to this planning row without reading it back.
            lcGuidPlanif = Guid.NewGuid().ToString();
            DB.SQLExec("insert into " + DB.SQLDatabase("gestion", "d_plantpla") + " (usuario, empresa, plantilla, linea, estado, fecha, fecha_doc, tipo_doc, guid_id) "
                     + string.Format("values ( {0}, {1}, {2}, {3}, 0, null, null, ", DB.SQLString(this._cUsuarioS50), DB.SQLString(this._cEmpresa), DB.SQLString(tcPlantilla), lnLinea)
                     + string.Format("{0}, {1})", this._nTipoDocumento, DB.SQLString(lcGuidPlanif)));
            return lcGuidPlanif;
        }

        /// <summary>
        /// Writes one history row to planthdoc for a client of a planning run and returns whether
        /// the insert succeeded. It also saves the line it used into the object for a later update.
        /// </summary>
        private bool crearRegHistoGenDoc(PltPlanifCliGenerar toPltPlanifCliGenerar)
        {
            int lnLinea = 0;
            string lcGuidDoc = string.Empty;
            DataTable ldtLin = new DataTable();

            // buscamos la línea más grande
            DB.SQLExec("select max(linea) as maxlin from " + DB.SQLDatabase("gestion", "planthdoc")
                      + " where empresa=" + DB.SQLString(this._cEmpresa) + " and plantilla=" + DB.SQLString(toPltPlanifCliGenerar._Codigo) + " and guid_pla=" + DB.SQLString(toPltPlanifCliGenerar._GuidPlanif), ref ldtLin);
            if (ldtLin.Rows.Count > 0 && ldtLin.Rows[0]["maxlin"] != DBNull.Value)
            {
                lnLinea = Convert.ToInt32(ldtLin.Rows[0]["maxlin"]) + 1;
            }
            else
            {
                lnLinea = 1;
            }
            // updateRegHistoGenDoc finds the row by this line, so it can only target the right
            // record after this method has run for the same object.
            toPltPlanifCliGenerar._LineaEnHisto = lnLinea;
            FUNCTIONS._DisposeDatatable(ldtLin);

            // When no document was created, guid_des is stored empty. Otherwise the document's
            // GUID is looked up from the series and number it received.
            if (!toPltPlanifCliGenerar._DocumentoOk)
            {
                lcGuidDoc = string.Empty;
            }
            else
            {
                lcGuidDoc = obtenerGuidDocumento(toPltPlanifCliGenerar._SerieCreacionDocumento, toPltPlanifCliGenerar._NumeroDocumentoCreado);
            }

            // The aviso column receives the object's _Incidencias text as it is at insert time.
            // Later changes are written by updateRegHistoGenDoc.
            return DB.SQLExec("insert into " + DB.SQLDatabase("gestion", "planthdoc") + " (usuario, empresa, plantilla, guid_pla, linea, tipo_doc, cliente, guid_des, aviso) values ( "
                     + DB.SQLString(this._cUsuarioS50) + ", " + DB.SQLString(this._cEmpresa) + ", " + DB.SQLString(toPltPlanifCliGenerar._Codigo) + ", "
                      + string.Format("{0}, {1}, {2}, ", DB.SQLString(toPltPlanifCliGenerar._GuidPlanif), lnLinea, this._nTipoDocumento) + DB.SQLString(toPltPlanifCliGenerar._Cliente) + ", " + DB.SQLString(lcGuidDoc)
                      + "," + DB.SQLString(toPltPlanifCliGenerar._Incidencias) + " )");
        }

        private bool updateRegHistoGenDoc(PltPlanifCliGenerar toPltPlanifCliGenerar)
        {
            return DB.SQLExec("update " + DB.SQLDatabase("gestion", "planthdoc") + " set aviso=" + DB.SQLString(toPltPlanifCliGenerar._Incidencias)
                      + " where empresa=" + DB.SQLString(this._cEmpresa) + " and plantilla=" + DB.SQLString(toPltPlanifCliGenerar._Codigo) + " and "
                      + string.Format("guid_pla={0} and linea={1}", DB.SQLString(toPltPlanifCliGenerar._GuidPlanif), toPltPlanifCliGenerar._LineaEnHisto));
        }

        /// <summary>
        /// Obtiene el GUID del documento dado su SERIE y su NUMERO (para evitar error de duplicreg) y la empresa
        /// </summary>
        /// <param name="tcLetra"></param>
        /// <param name="tcNumero"></param>
        /// <returns></returns>
        private string obtenerGuidDocumento(string tcLetra, string tcNumero)
        {
            string lcTablaBBDD_GUID = string.Empty,
                   lcGuidId = string.Empty;

            // The header table is chosen from the document type currently selected in the window,
            // not from a parameter.
            switch (_TipoDocumento)
            {
                case docsven.eTipoDocumento.PresupuestoVenta:
                    lcTablaBBDD_GUID = "C_PRESUV";
                    break;
                case docsven.eTipoDocumento.PedidoVenta:
                    lcTablaBBDD_GUID = "C_PEDIVE";
                    break;
                case docsven.eTipoDocumento.DepositoVenta:
                    lcTablaBBDD_GUID = "C_ALBDEP";
                    break;
                case docsven.eTipoDocumento.AlbaranVenta:
                    lcTablaBBDD_GUID = "C_ALBVEN";
                    break;
                case docsven.eTipoDocumento.FacturaVenta:
                    lcTablaBBDD_GUID = "C_FACTUVEN";
                    break;
            }
            // Any type outside these five returns an empty GUID without running a query.
            if (string.IsNullOrWhiteSpace(lcTablaBBDD_GUID))
            {
                return string.Empty;
            }

            string lcExtraWhere = string.Empty;
            // Invoices are matched on numero alone. Other document types match numero and letra as
            // separate columns.
            if (_TipoDocumento == docsven.eTipoDocumento.FacturaVenta)
            {
                if (TrabajaSeriesFacturas)
                {
                    // With invoice series in use, the series is joined to the number: "A" and
                    // "0001" are searched as numero "A0001".
                    lcExtraWhere = " and numero=" + DB.SQLString(tcLetra + tcNumero);
                }
                else
                {
                    // Without series, the number is right-aligned in ten characters: "123" is
                    // searched as seven spaces followed by "123".
                    lcExtraWhere = " and numero=" + DB.SQLString(tcNumero.PadLeft(10, ' '));
                }
            }
            else
            {
                lcExtraWhere = " and numero=" + DB.SQLString(tcNumero) + " and letra=" + DB.SQLString(tcLetra);
            }
            string lcSql = "select guid_id from " + DB.SQLDatabase("gestion", lcTablaBBDD_GUID)
                          + " where empresa=" + DB.SQLString(this._cEmpresa) + lcExtraWhere;
            DataTable ldtLin = new DataTable();
            DB.SQLExec(lcSql, ref ldtLin);
            // Only the first row returned is read. No row, or a null guid_id, leaves the result
            // empty.
            if (ldtLin.Rows.Count > 0 && ldtLin.Rows[0]["guid_id"] != DBNull.Value)
            {
                // The value is trimmed so padding stored in the column does not reach guid_des.
                lcGuidId = Convert.ToString(ldtLin.Rows[0]["guid_id"]).Trim();
            }
            FUNCTIONS._DisposeDatatable(ldtLin);
            return lcGuidId;
        }

        /// <summary>
        /// Returns the Spanish text name of the selected document type. Any type not listed falls
        /// back to "presupuesto de venta".
        /// </summary>
        private string tipoDocumento()
        {
            string lcRetorno = "";
            switch (_TipoDocumento)
            {
                case docsven.eTipoDocumento.DepositoVenta:
                    lcRetorno = "depósito de venta";
                    break;
                case docsven.eTipoDocumento.PresupuestoVenta:
                    lcRetorno = "presupuesto de venta";
                    break;
                case docsven.eTipoDocumento.PedidoVenta:
                    lcRetorno = "pedido de venta";
                    break;
                case docsven.eTipoDocumento.AlbaranVenta:
                    lcRetorno = "albarán de venta";
                    break;
                case docsven.eTipoDocumento.FacturaVenta:
                    lcRetorno = "factura de venta";
                    break;
                default:
                    lcRetorno = "presupuesto de venta";
                    break;
            }
            return lcRetorno;
        }
        #endregion

        #region Métodos propios del proceso

        /// <summary>
        /// Habilita o deshabilita el control de fecha y ajusta su formato
        /// </summary>
        /// <param name="toControl">Control de fecha</param>
        /// <param name="tbEnabled">Indica si se habilita</param>
        private void CheckFechaDocumento(ewdate toControl, bool tbEnabled)
        {
            // A null control is ignored, so callers can pass the result of an "as ewdate" cast
            // without checking it first.
            if (toControl != null)
            {
                if (tbEnabled)
                {
                    toControl.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }
                else
                {
                    // A disabled date control shows an empty format instead of the date format, so
                    // it looks blank.
                    toControl.SetCustomFormatEmpty();
                }
                toControl.Enabled = tbEnabled;
            }
        }

        /// <summary>
        /// Crea la funcionalidad de los checkbox de la ventana
        /// </summary>
        /// <param name="toList"></param>
        private void _CreateFuncionalityCheck(List<string> toList, Dictionary<string, Object> toControlsOpciones)
        {
            // Names missing from the dictionary, or controls that are not ewcheckbox, are skipped
            // without error.
            toList.ForEach(f =>
            {
                if (toControlsOpciones.ContainsKey(f))
                {
                    ewcheckbox loCheck = toControlsOpciones[f] as ewcheckbox;
                    if (loCheck != null)
                    {
                        loCheck.CheckedChanged -= (sender, e) => ChImprimir_CheckedChanged(sender, e, toControlsOpciones);
                        // Every matched checkbox shares ChImprimir_CheckedChanged, which decides
                        // what to do from the checkbox's Name.
                        loCheck.CheckedChanged += (sender, e) => ChImprimir_CheckedChanged(sender, e, toControlsOpciones);
                    }
                }
            });
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        /// <summary>
        /// Cambia el estado de fecha de documento en funcion de fecha de operación
        /// </summary> 
        private void CheckFechaOperacionIgualA(Object sender, System.EventArgs e, Dictionary<string, Object> toControlsOpciones)
        {
            // While EventChecked is false this handler does nothing.
            // TipoDocumento_SelectedIndexChanged clears it around its own changes to
            // chFOperacionigualFDo, so those changes do not move ewdatefecha1.
            if (EventChecked)
            {
                ewcheckbox loChkBox = sender as ewcheckbox;

                if (loChkBox != null)
                {
                    // Checked means the operation date is used, so the separate date control
                    // ewdatefecha1 is disabled and shown empty. Unchecked re-enables it with the
                    // date format.
                    if (loChkBox.Checked)
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdatefecha1"] as ewdate, false);
                    }
                    else
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdatefecha1"] as ewdate, true);
                    }
                }
            }
        }
        /// <summary>
        /// Cambia el estado de btFechaDocumento segun el valor seleccionado para Combo de Fecha
        /// </summary>
        /// <param name="sender">El tipo cbeDateTypes</param>
        /// <param name="e"></param>
        /// <param name="toControlsOpciones">Diccionario con los controles de la ventana</param>
        private void Combo_SelectedIndexChanged(object sender, System.EventArgs e, Dictionary<string, Object> toControlsOpciones)
        {
            if (sender is ewcombobox)
            {
                ewcombobox loComboFecha = (ewcombobox)sender;
                // Only index 0 disables the date control. Indexes 1 and 2 enable it.
                bool lbEnabled = FechaDocumentoEnabled(loComboFecha);
                // Index 0 sets "document date equals date" on and the own document date off. Index
                // 1 does the reverse. Index 2 sets both on. Any other index leaves the controls
                // unchanged.
                if (loComboFecha.SelectedIndex == 0)
                {
                    ((ewcheckbox)toControlsOpciones["chFechadocigualafech"]).Checked = true;
                    ((ewcheckbox)toControlsOpciones["chFechadocumento"]).Checked = false;
                    CheckFechaDocumento(toControlsOpciones["ewdatefecha"] as ewdate, lbEnabled);
                }
                if (loComboFecha.SelectedIndex == 1)
                {
                    ((ewcheckbox)toControlsOpciones["chFechadocigualafech"]).Checked = false;
                    ((ewcheckbox)toControlsOpciones["chFechadocumento"]).Checked = true;
                    CheckFechaDocumento(toControlsOpciones["ewdatefecha"] as ewdate, lbEnabled);
                }
                else if (loComboFecha.SelectedIndex == 2)
                {
                    ((ewcheckbox)toControlsOpciones["chFechadocigualafech"]).Checked = true;
                    ((ewcheckbox)toControlsOpciones["chFechadocumento"]).Checked = true;
                    CheckFechaDocumento(toControlsOpciones["ewdatefecha"] as ewdate, lbEnabled);
                }
            }
        }
        /// <summary>
        /// Chequea si esta selecionada la opcion de usar fecha opcion 
        /// </summary>
        /// <param name="loCombo"></param>
        /// <returns></returns>
        private bool FechaDocumentoEnabled(ewcombobox loCombo)
        {
            // True for every selection except the first item, including -1 when nothing is
            // selected.
            return loCombo.SelectedIndex != 0;
        }

        #region Set Handle Events

        /// <summary>
        /// Habilita el botón de impresión o la fecha de documento según el check que ha cambiado
        /// </summary>
        /// <param name="sender">El check que ha cambiado</param>
        /// <param name="e"></param>
        /// <param name="toControlsOpciones">Diccionario con los controles de la ventana</param>
        private void ChImprimir_CheckedChanged(object sender, EventArgs e, Dictionary<string, Object> toControlsOpciones)
        {
            Control loControl = null;
            // A direct cast is used, so this handler expects its sender to be an ewcheckbox and
            // fails for any other sender type.
            ewcheckbox loChkBox = (ewcheckbox)sender;

            // Checkboxes with any other name fall through and change nothing.
            switch (loChkBox.Name)
            {
                case "chImprimir":
                    if (toControlsOpciones.ContainsKey("ewbutton"))
                    {
                        loControl = (Control)toControlsOpciones["ewbutton"];
                        // The print button follows the state of the print checkbox.
                        loControl.Enabled = loChkBox.Checked;
                    }
                    break;
                case "chFechadocumento":
                    if (toControlsOpciones.ContainsKey("ewdatefecha"))
                    {
                        loControl = (Control)toControlsOpciones["ewdatefecha"];
                        loControl.Enabled = loChkBox.Checked;
                        // Besides Enabled, the date format is switched so a disabled document date
                        // is shown empty.
                        CheckFechaDocumento(loControl as ewdate, loChkBox.Checked);
                    }
                    break;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        /// <summary>
        /// Combobox TipoDocumento esta seleccionado valor del documento y si es Facturas ewtxtbox Serie se habilita
        /// </summary>
        /// <param name="sender">El tipo cboDocType</param>
        /// <param name="e"></param>
        /// <param name="toControlsOpciones">Diccionario con losControles de la ventana opciones</param>
        private void TipoDocumento_SelectedIndexChanged(object sender, System.EventArgs e, Dictionary<string, Object> toControlsOpciones)
        {
            if (sender is ewcombobox)
            {
                ewcombobox loCombo = sender as ewcombobox;
                txtbox.UserControls.txtSerie loTxt = null;
                if (toControlsOpciones.ContainsKey("txtSerie"))
                {
                    loTxt = toControlsOpciones["txtSerie"] as txtbox.UserControls.txtSerie;
                }

                if (toControlsOpciones.ContainsKey("chFOperacionigualFDo") && toControlsOpciones["chFOperacionigualFDo"] is ewcheckbox)
                {
                    // EventChecked is cleared before chFOperacionigualFDo is changed and set again
                    // afterwards, so CheckFechaOperacionIgualA ignores the change.
                    EventChecked = false;
                    ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).Enabled = false;
                    // Only invoices leave that checkbox usable, and it is forced on. For every
                    // other type it stays disabled and the second date control is disabled and
                    // emptied.
                    if (loCombo.SelectedItem.ToString() == "Facturas")
                    {
                        ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).Checked = true;
                        ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).Enabled = true;
                    }
                    else
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdatefecha1"] as ewdate, false);
                    }
                    EventChecked = true;
                }


                // The type comes from the combo item's text, so these labels must match the combo
                // items exactly. Unknown text falls back to quotations.
                switch (Convert.ToString(loCombo.SelectedItem))
                {
                    case "Presupuestos":
                        _TipoDocumento = eTipoDocumento.PresupuestoVenta;
                        if (loTxt != null)
                        {
                            // For every type except invoices, the series field's custom browser
                            // table is reset to null. For invoices it is kept.
                            loTxt._Browser_Datatable_Personalizado = null;
                        }
                        break;
                    case "Depósitos":
                        _TipoDocumento = eTipoDocumento.DepositoVenta;
                        if (loTxt != null)
                        {
                            loTxt._Browser_Datatable_Personalizado = null;
                        }
                        break;
                    case "Pedidos":
                        _TipoDocumento = eTipoDocumento.PedidoVenta;
                        if (loTxt != null)
                        {
                            loTxt._Browser_Datatable_Personalizado = null;
                        }
                        break;
                    case "Albaranes":
                        _TipoDocumento = eTipoDocumento.AlbaranVenta;
                        if (loTxt != null)
                        {
                            loTxt._Browser_Datatable_Personalizado = null;
                        }
                        break;
                    case "Facturas":
                        _TipoDocumento = eTipoDocumento.FacturaVenta;
                        break;
                    default:
                        _TipoDocumento = eTipoDocumento.PresupuestoVenta;
                        if (loTxt != null)
                        {
                            loTxt._Browser_Datatable_Personalizado = null;
                        }
                        break;
                }
                // Runs after _TipoDocumento is set, so the invoice-only options follow the type
                // just chosen.
                _FacturaOpciones(_TipoDocumento == eTipoDocumento.FacturaVenta, toControlsOpciones);
            }
        }
        /// <summary>
        /// Si el tipo de documento elegido es factura venta y esta la variable actica para seleccionar serie de la factura (parametro en la empresa)
        /// Se habilita el control txtSerie para buscar serie.
        /// </summary>
        /// <param name="tlTipoDocFacturaVenta"></param>
        /// <param name="toControlsOpciones"></param>
        private void _FacturaOpciones(bool tlTipoDocFacturaVenta, Dictionary<string, Object> toControlsOpciones)
        {
            if (toControlsOpciones.ContainsKey("txtSerie"))
            {
                txtbox.UserControls.ewtxtcodlabel loTxt = toControlsOpciones["txtSerie"] as txtbox.UserControls.ewtxtcodlabel;
                // Disabled only for an invoice when TrabajaSeriesFacturas is false. Every
                // non-invoice type, and invoices with series, keep it enabled.
                loTxt.Enabled = !tlTipoDocFacturaVenta || (tlTipoDocFacturaVenta && TrabajaSeriesFacturas) ? true : false;
                if (!loTxt.Enabled)
                {
                    // A series field that becomes disabled is cleared, so no previously typed
                    // series remains.
                    loTxt._Codigo = "";
                }
            }

            // La siguiente opción es para que el programa use el campo "serie" de la tabla de clientes 
            if (toControlsOpciones.ContainsKey("chUtilizarseriedelcl"))
            {
                ewcheckbox loChck = (toControlsOpciones["chUtilizarseriedelcl"] as ewcheckbox);
                // Uses the same rule as the series field, but the checkbox is not cleared when
                // disabled.
                loChck.Enabled = !tlTipoDocFacturaVenta || (tlTipoDocFacturaVenta && TrabajaSeriesFacturas) ? true : false;
            }

            // Options in this list are invoice-only: they are enabled just when the type is
            // invoice.
            List<string> lcChkBoxName = new List<string>() { "chContabilizarfactur" };
            lcChkBoxName.ForEach(f =>
            {
                if (toControlsOpciones.ContainsKey(f))
                {
                    (toControlsOpciones[f] as ewcheckbox).Enabled = tlTipoDocFacturaVenta;
                }
            });
        }
        #endregion

        #region Métodos Print...
        /// <summary>
        /// Imprime documento segun la configuración elegida en la ventana
        /// </summary>
        /// <param name="sender">El botón Imprimir o Imp.+Salir</param>
        /// <param name="e"></param>
        private void Print_Click(object sender, System.EventArgs e)
        {
            dynamic oObj = null;
            DocPrint oDocPrintSeleccionada;
            // Each type creates its sales-document object and uses that object's print settings.
            // Albaranes and the default both use the TPV object. Invoices use a separate
            // ewDocPrintFraProcesos instead of the object's own settings.
            switch (_TipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                    oObj = new docventatpv.obveVanTPV();
                    oDocPrintSeleccionada = oObj._DocPrint;
                    break;
                case eTipoDocumento.PedidoVenta:
                    oObj = new docsven.obveVanPED();
                    oDocPrintSeleccionada = oObj._DocPrint;
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    oObj = new docsven.obveVanPRESUP();
                    oDocPrintSeleccionada = oObj._DocPrint;
                    break;
                case eTipoDocumento.DepositoVenta:
                    oObj = new docsven.obveVanDEPOSITO();
                    oDocPrintSeleccionada = oObj._DocPrint;
                    break;
                case eTipoDocumento.FacturaVenta:
                    oObj = new docsven.obveVanFRA();
                    oDocPrintSeleccionada = new docsven.ewDocPrintFraProcesos();
                    break;
                default:
                    oObj = new docventatpv.obveVanTPV();
                    oDocPrintSeleccionada = oObj._DocPrint;
                    break;
            }
            // _DocPrintConfig is only assigned after a print dialog returns true, so on the first
            // click, or after cancelled dialogs, nothing is cloned here.
            if (_DocPrintConfig != null)
            {
                _DocPrintConfig._Clonar(oDocPrintSeleccionada);
            }
            // Multiple printing is set before the dialog opens, so the documents of the run are
            // printed as a batch.
            oDocPrintSeleccionada._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;
            if (oDocPrintSeleccionada._Show_Print())
            {
                // Only a confirmed dialog replaces the saved configuration, which the next click
                // passes to _Clonar.
                _DocPrintConfig = oDocPrintSeleccionada;
            }
            oObj = null;
        }

        #endregion

        #endregion
    }
}
