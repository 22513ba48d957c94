/*
 * Sets up the certification form's lines grid and totals grid to match the currency of the linked
 * budget, and handles a few form and control events. RefreshPantalla chooses number masks from the
 * budget's currency or the global currency, and fills the single totals row from the document. It
 * then sets the format, decimals and range of each numeric column, and shows the currency-specific
 * "Div" columns only when the budget currency differs from the global one. Finally it hands off to
 * AjustarColumnesGrid and RightTruncateHeaderTextAllColumns, in that order. Resize reruns the
 * column sizing, and the number textbox events drive a hint label through MostraInfoCertificado.
 */
using System;

namespace brinoria.docsven.Forms
{
    public partial class frmCertifObra : brinoria.formul.FormBaseDocumento
    {
        /// <summary>
        /// Rebuilds headers, masks, visibility and totals from the current Documento, so it must
        /// run again whenever the document or its budget changes. With no document, it only hides
        /// the four totals "Div" columns and the line "Div" price column, then still resizes and
        /// truncates headers.
        /// </summary>
        private void RefreshPantalla()
        {
            if (Documento != null)
            {
                // These two masks are chosen below. They come from the budget's own currency only
                // when a budget object exists and has a non-blank number; otherwise they fall back
                // to the global currency masks.
                brinoria.ewbase.ewMascara mascaraImporte, mascaraPrecio;
                // The global currency supplies the masks for the non-"Div" columns. Those columns
                // always use these masks, whatever the budget currency.
                brinoria.ewbase.ewMascara MascaraPrecioGrid = ((brinoria.ewbase.Divisa)brinoria.@global.EW_GLOBAL._Moneda)._MascaraImporte;
                brinoria.ewbase.ewMascara MascaraPrecioVentaGrid = ((brinoria.ewbase.Divisa)brinoria.@global.EW_GLOBAL._Moneda)._MascaraPrecioVenta;
                brinoria.ewbase.ewMascara mascaraUnidadesGrid = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades);
                brinoria.ewbase.ewMascara mascaraPorcentGrid = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
                // These defaults stand when there is no usable budget. The "Div" columns then stay
                // hidden, and tipoMoneda stays empty, so their headers read "Precio ()" and
                // similar but are never shown.
                bool divisaIncorrecta = false;
                string tipoMoneda = "";
                string MonedaVentaObra = "";
                if (((CertifObra)Documento)._PresupuestoObject != null)
                {
                    if (!String.IsNullOrWhiteSpace(((CertifObra)Documento)._PresupuestoObject._Numero))
                    {
                    // The "Div" columns are only needed when divisaenventas is set and the
                    // budget's currency code differs from the "wc_moneda" variable. For example, a
                    // budget in a second currency while wc_moneda holds the home currency gives
                    // true.
                    divisaIncorrecta = divisaenventas && ((CertifObra)Documento)._PresupuestoObject._Divisa != brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda").ToString();
                    mascaraImporte = ((CertifObra)Documento)._PresupuestoObject._oDivisa._MascaraImporte;
                    mascaraPrecio = ((CertifObra)Documento)._PresupuestoObject._oDivisa._MascaraPrecioVenta;
                    // The header label prefers the currency symbol. If the symbol is blank it uses
                    // the abbreviation, so headers still name the currency.
                    tipoMoneda = ((CertifObra)Documento)._PresupuestoObject._oDivisa._Simbolo;
                    if (String.IsNullOrWhiteSpace(tipoMoneda))
                    {
                        tipoMoneda = ((CertifObra)Documento)._PresupuestoObject._oDivisa._Abrev;
                    }
                    // When both currencies are shown, the plain columns get this suffix so the
                    // user can tell them apart from the budget-currency columns.
                    if (divisaIncorrecta)
                    {
                        MonedaVentaObra = " (€)";
                    }
                    }
                    else
                    {
                        mascaraImporte = MascaraPrecioGrid;
                        mascaraPrecio = MascaraPrecioVentaGrid;
                    }
                }
                else
                {
                    mascaraImporte = MascaraPrecioGrid;
                    mascaraPrecio = MascaraPrecioVentaGrid;
                }

                // The totals grid holds exactly one row. It is created once with a 30 px height
                // and reused on later refreshes, so the cell writes below always find row 0.
                if (ewgridTotals.Rows.Count == 0)
                {
                    ewgridTotals.Rows.Add();
                    ewgridTotals.Rows[0].Height = 30;
                }

                // Each total is written in pairs. The "Div" cell takes the budget-currency amount
                // and the plain cell takes the amount in the global currency.
                ewgridTotals.Rows[0].Cells["TotalActualDiv"].Value = ((CertifObra)Documento)._TotalFactDiv;
                ewgridTotals.Rows[0].Cells["TotalActual"].Value = ((CertifObra)Documento)._TotalFact;
                ewgridTotals.Rows[0].Cells["TotalAnteriorDiv"].Value = ((CertifObra)Documento)._TotalAdaDiv;
                ewgridTotals.Rows[0].Cells["TotalAnterior"].Value = ((CertifObra)Documento)._TotalAda;
                ewgridTotals.Rows[0].Cells["TotalCertificadoDiv"].Value = ((CertifObra)Documento)._TotalCertDiv;
                ewgridTotals.Rows[0].Cells["TotalCertificado"].Value = ((CertifObra)Documento)._TotalCert;
                ewgridTotals.Rows[0].Cells["TotalPrsupuestoDiv"].Value = ((CertifObra)Documento)._TotalPresupDiv;
                ewgridTotals.Rows[0].Cells["TotalPrsupuesto"].Value = ((CertifObra)Documento)._TotalPresup;

                // Each cast expects the named column to be a DataGridViewNumericUpDownColumn. A
                // column of another type would raise InvalidCastException here, before any
                // formatting is applied.
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnPrecioDiv = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_PrecioDiv"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnPrecio = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Precio"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnDto1 = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Dto1"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnDto2 = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Dto2"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnPresup = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Presup"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnFacturada = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Facturada"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnCertificar = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Certifica"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnFacturar = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_Facturar"];
                
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalActualDiv = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalActualDiv"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalActual = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalActual"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalAnteriorDiv = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalAnteriorDiv"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalAnterior = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalAnterior"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalCertificadoDiv = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalCertificadoDiv"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalCertificado = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalCertificado"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalPrsupuestoDiv = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalPrsupuestoDiv"];
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ColumnTotalPrsupuesto = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)ewgridTotals.Columns["TotalPrsupuesto"];

                //Linies grid
                ColumnPrecioDiv.HeaderText = "Precio (" + tipoMoneda + ")";
                // The budget-currency price column uses the budget's sale-price mask for its
                // format, decimals and allowed range, and is shown only in the two-currency case.
                ColumnPrecioDiv.DefaultCellStyle.Format = mascaraPrecio._Mascara_Net;
                ColumnPrecioDiv.DecimalPlaces = mascaraPrecio._Num_Decimales;
                ColumnPrecioDiv.Maximum = mascaraPrecio._Rango_Max;
                ColumnPrecioDiv.Minimum = mascaraPrecio._Rango_Min;
                ColumnPrecioDiv.Visible = divisaIncorrecta;

                // The plain price column always uses the global sale-price mask. Only its header
                // changes, gaining the suffix when the budget currency differs.
                ColumnPrecio.HeaderText = "Precio" + MonedaVentaObra;
                ColumnPrecio.DefaultCellStyle.Format = MascaraPrecioVentaGrid._Mascara_Net;
                ColumnPrecio.DecimalPlaces = MascaraPrecioVentaGrid._Num_Decimales;
                ColumnPrecio.Maximum = MascaraPrecioVentaGrid._Rango_Max;
                ColumnPrecio.Minimum = MascaraPrecioVentaGrid._Rango_Min;
                // Both discount columns share the percentage mask built from the wc_tpc dictionary
                // key. Their range is therefore whatever that mask allows.
                ColumnDto1.HeaderText = "Dto 1";
                ColumnDto1.DefaultCellStyle.Format = mascaraPorcentGrid._Mascara_Net;
                ColumnDto1.DecimalPlaces = mascaraPorcentGrid._Num_Decimales;
                ColumnDto1.Maximum = mascaraPorcentGrid._Rango_Max;
                ColumnDto1.Minimum = mascaraPorcentGrid._Rango_Min;
                ColumnDto2.HeaderText = "Dto 2";
                ColumnDto2.DefaultCellStyle.Format = mascaraPorcentGrid._Mascara_Net;
                ColumnDto2.DecimalPlaces = mascaraPorcentGrid._Num_Decimales;
                ColumnDto2.Maximum = mascaraPorcentGrid._Rango_Max;
                ColumnDto2.Minimum = mascaraPorcentGrid._Rango_Min;
                //columns
                ColumnPresup.DefaultCellStyle.Format = mascaraUnidadesGrid._Mascara_Net;
                ColumnPresup.DecimalPlaces = mascaraUnidadesGrid._Num_Decimales;
                ColumnPresup.Maximum = mascaraUnidadesGrid._Rango_Max;
                ColumnPresup.Minimum = mascaraUnidadesGrid._Rango_Min;
                ColumnFacturada.DefaultCellStyle.Format = mascaraUnidadesGrid._Mascara_Net;
                ColumnFacturada.DecimalPlaces = mascaraUnidadesGrid._Num_Decimales;
                ColumnFacturada.Maximum = mascaraUnidadesGrid._Rango_Max;
                ColumnFacturada.Minimum = mascaraUnidadesGrid._Rango_Min;
                ColumnCertificar.DefaultCellStyle.Format = mascaraUnidadesGrid._Mascara_Net;
                ColumnCertificar.DecimalPlaces = mascaraUnidadesGrid._Num_Decimales;
                ColumnCertificar.Maximum = mascaraUnidadesGrid._Rango_Max;
                ColumnCertificar.Minimum = mascaraUnidadesGrid._Rango_Min;
                ColumnFacturar.DefaultCellStyle.Format = mascaraUnidadesGrid._Mascara_Net;
                ColumnFacturar.DecimalPlaces = mascaraUnidadesGrid._Num_Decimales;
                ColumnFacturar.Maximum = mascaraUnidadesGrid._Rango_Max;
                ColumnFacturar.Minimum = mascaraUnidadesGrid._Rango_Min;

                //Totals grid
                ColumnTotalActualDiv.HeaderText = "Total actual (" + tipoMoneda + ")";
                // The Tag is given the same text as the header. This keeps the full label on the
                // column alongside whatever is displayed in the header.
                ColumnTotalActualDiv.Tag = "Total actual (" + tipoMoneda + ")";
                // Budget-currency totals use the budget's amount mask. Each "Div" totals column is
                // visible only when divisaIncorrecta is true.
                ColumnTotalActualDiv.DefaultCellStyle.Format = mascaraImporte._Mascara_Net;
                ColumnTotalActualDiv.DecimalPlaces = mascaraImporte._Num_Decimales;
                ColumnTotalActualDiv.Maximum = mascaraImporte._Rango_Max;
                ColumnTotalActualDiv.Minimum = mascaraImporte._Rango_Min;
                ColumnTotalActualDiv.Visible = divisaIncorrecta;

                ColumnTotalActual.HeaderText = "Total actual" + MonedaVentaObra;
                ColumnTotalActual.Tag = "Total actual" + MonedaVentaObra;
                // Plain totals always use the global amount mask, matching the values taken from
                // the document's non-"Div" totals.
                ColumnTotalActual.DefaultCellStyle.Format = MascaraPrecioGrid._Mascara_Net;
                ColumnTotalActual.DecimalPlaces = MascaraPrecioGrid._Num_Decimales;
                ColumnTotalActual.Maximum = MascaraPrecioGrid._Rango_Max;
                ColumnTotalActual.Minimum = MascaraPrecioGrid._Rango_Min;

                ColumnTotalAnteriorDiv.HeaderText = "Total anterior (" + tipoMoneda + ")";
                ColumnTotalAnteriorDiv.Tag = "Total anterior (" + tipoMoneda + ")";
                ColumnTotalAnteriorDiv.DefaultCellStyle.Format = mascaraImporte._Mascara_Net;
                ColumnTotalAnteriorDiv.DecimalPlaces = mascaraImporte._Num_Decimales;
                ColumnTotalAnteriorDiv.Maximum = mascaraImporte._Rango_Max;
                ColumnTotalAnteriorDiv.Minimum = mascaraImporte._Rango_Min;
                ColumnTotalAnteriorDiv.Visible = divisaIncorrecta;

                ColumnTotalAnterior.HeaderText = "Total anterior" + MonedaVentaObra;
                ColumnTotalAnterior.Tag = "Total anterior" + MonedaVentaObra;
                ColumnTotalAnterior.DefaultCellStyle.Format = MascaraPrecioGrid._Mascara_Net;
                ColumnTotalAnterior.DecimalPlaces = MascaraPrecioGrid._Num_Decimales;
                ColumnTotalAnterior.Maximum = MascaraPrecioGrid._Rango_Max;
                ColumnTotalAnterior.Minimum = MascaraPrecioGrid._Rango_Min;

                ColumnTotalCertificadoDiv.HeaderText = "Total certificado (" + tipoMoneda + ")";
                ColumnTotalCertificadoDiv.Tag = "Total certificado (" + tipoMoneda + ")";
                ColumnTotalCertificadoDiv.DefaultCellStyle.Format = mascaraImporte._Mascara_Net;
                ColumnTotalCertificadoDiv.DecimalPlaces = mascaraImporte._Num_Decimales;
                ColumnTotalCertificadoDiv.Maximum = mascaraImporte._Rango_Max;
                ColumnTotalCertificadoDiv.Minimum = mascaraImporte._Rango_Min;
                ColumnTotalCertificadoDiv.Visible = divisaIncorrecta;

                ColumnTotalCertificado.HeaderText = "Total certificado" + MonedaVentaObra;
                ColumnTotalCertificado.Tag = "Total certificado" + MonedaVentaObra;
                ColumnTotalCertificado.DefaultCellStyle.Format = MascaraPrecioGrid._Mascara_Net;
                ColumnTotalCertificado.DecimalPlaces = MascaraPrecioGrid._Num_Decimales;
                ColumnTotalCertificado.Maximum = MascaraPrecioGrid._Rango_Max;
                ColumnTotalCertificado.Minimum = MascaraPrecioGrid._Rango_Min;

                ColumnTotalPrsupuestoDiv.HeaderText = "Total presupuesto (" + tipoMoneda + ")";
                ColumnTotalPrsupuestoDiv.Tag = "Total presupuesto (" + tipoMoneda + ")";
                ColumnTotalPrsupuestoDiv.DefaultCellStyle.Format = mascaraImporte._Mascara_Net;
                ColumnTotalPrsupuestoDiv.DecimalPlaces = mascaraImporte._Num_Decimales;
                ColumnTotalPrsupuestoDiv.Maximum = mascaraImporte._Rango_Max;
                ColumnTotalPrsupuestoDiv.Minimum = mascaraImporte._Rango_Min;
                ColumnTotalPrsupuestoDiv.Visible = divisaIncorrecta;

                ColumnTotalPrsupuesto.HeaderText = "Total presupuesto" + MonedaVentaObra;
                ColumnTotalPrsupuesto.Tag = "Total presupuesto" + MonedaVentaObra;
                ColumnTotalPrsupuesto.DefaultCellStyle.Format = MascaraPrecioGrid._Mascara_Net;
                ColumnTotalPrsupuesto.DecimalPlaces = MascaraPrecioGrid._Num_Decimales;
                ColumnTotalPrsupuesto.Maximum = MascaraPrecioGrid._Rango_Max;
                ColumnTotalPrsupuesto.Minimum = MascaraPrecioGrid._Rango_Min;

            }
            else
            {
                mantegridLinies._Grid.Columns["_PrecioDiv"].Visible = false;
                ewgridTotals.Columns["TotalActualDiv"].Visible = false;
                ewgridTotals.Columns["TotalAnteriorDiv"].Visible = false;
                ewgridTotals.Columns["TotalCertificadoDiv"].Visible = false;
                ewgridTotals.Columns["TotalPrsupuestoDiv"].Visible = false;
            }

            // Sizing runs before header truncation, because the header text was just rebuilt above
            // and truncation should work on the final column widths.
            AjustarColumnesGrid();
            RightTruncateHeaderTextAllColumns();
        }

        /// <summary>
        /// Gives the "_Definicion" column one third of the grid width and splits the rest evenly
        /// among the other visible columns. For example, with a 900 px grid and 7 visible columns,
        /// "_Definicion" gets 300 and each other column gets (900 − 300 − 6) / 6 = 99, using
        /// integer division. The 6 px are held back from the shared width.
        /// </summary>
        private void AjustarColumnesGrid()
        {
            int Mida = 0;
            int numCols = 0;
            int midaDesc = 300;

            // The first pass counts the visible columns, so the second pass knows how many share
            // the remaining width. Hidden columns, such as "Div" columns in the single-currency
            // case, take no share.
            foreach (System.Windows.Forms.DataGridViewColumn Col in mantegridLinies._Grid.Columns)
            {
                if (Col.Visible)
                {
                    numCols += 1;
                    Mida += Col.Width;
                }
            }

            // The starting value of 300 is replaced by one third of the current grid width. This
            // makes the description column scale when the form is resized.
            midaDesc = mantegridLinies._Grid.Width / 3;
            foreach (System.Windows.Forms.DataGridViewColumn Col in mantegridLinies._Grid.Columns)
            {
                if (Col.Visible)
                {
                    if (Col.Name == "_Definicion")
                    {
                        Col.Width = midaDesc;
                    }
                    else
                    {
                        Col.Width = (mantegridLinies._Grid.Width - midaDesc - 6) / (numCols - 1);
                    }
                }
            }
        }

        #region Private Methods
        private void BtOpciones_Click(object sender, System.EventArgs e)
        {
            // The options menu is rebuilt from empty on each click, and _AddonPrepararMenu fills
            // it. The menu therefore reflects the current state rather than keeping items from
            // earlier clicks.
            _MenuContext_Opciones.Items.Clear();
            this._AddonPrepararMenu(this._MenuContext_Opciones);
            // The menu is shown at the mouse position only if it received at least one item. An
            // empty menu means the click does nothing.
            if (this._MenuContext_Opciones.Items.Count > 0)
            {
                btOpciones.ContextMenuStrip = this._MenuContext_Opciones;
                btOpciones.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            }
            // After showing, the menu is detached from the button. This stops it from also opening
            // on a later right-click of the button.
            btOpciones.ContextMenuStrip = null;
        }

        /// <summary>
        /// One-time layout and labelling of the form. The title is built from the "wc_desobra"
        /// variable, and the letter field appears only when "wl_factser" is true.
        /// </summary>
        private void PrepararPantalla()
        {
            this.txtObra.Visible = true;
            this.Text = "Certificados de " + brinoria.@global.EW_GLOBAL._GetVariable("wc_desobra").ToString();

            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_factser")))
            {
                // With the letter field hidden, the budget textbox moves left into its place, so
                // no gap is left in the header row.
                this.txtLetra.Visible = false;
                this.ewtextboxPresuven.Left = txtLetra.Left;
            }

            // The inner panel sits inset by 1 px inside ewpanelLineas, and the lines grid fills
            // the inner panel less 2 px. Both depend on ewpanelLineas already having its final
            // size when this runs.
            this.ewpanelLineasInterior.Top = 1;
            this.ewpanelLineasInterior.Left = 1;
            this.ewpanelLineasInterior.Width = this.ewpanelLineas.Width - 2;
            this.ewpanelLineasInterior.Height = this.ewpanelLineas.Height - 2;
            this.mantegridLinies.Top = 4;
            this.mantegridLinies.Left = 0;
            this.mantegridLinies.Width = this.ewpanelLineasInterior.Width - 2;
            this.mantegridLinies.Height = this.ewpanelLineasInterior.Height - 2;

            this.BackColor = System.Drawing.SystemColors.Control;
            this.ewbuttonPrevision.Image = brinoria.images.Properties.Resources.prevision;
            this.ewbuttonVerAlbaran.Image = brinoria.images.Properties.Resources.doc_navigate;
            this.ewbuttonGenerar.Image = brinoria.images.Properties.Resources.doc_transfer;
        }
        #endregion
        #region Form Events
        private void FrmCertifObra_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        private void FrmCertifObra_Resize(object sender, System.EventArgs e)
        {
            // Column widths depend on the grid width, so they are recalculated on every resize.
            AjustarColumnesGrid();
        }

        private void FrmCertifObra_Shown(object sender, System.EventArgs e)
        {
            // Deleting lines is turned off in the lines grid once the form has been shown.
            this.mantegridLinies._Borrar_Visible = false;
        }
        #endregion
        #region Control Events
        private void btNuevo_Click(object sender, System.EventArgs e)
        {
        }

        private void ewtextboxNumero_TextChanged(object sender, System.EventArgs e)
        {
            // The hint is refreshed as the number is typed, so it switches between the
            // automatic-number and the load message as the box empties or fills.
            MostraInfoCertificado();
        }

        private void EwtextboxNumero_Leave(object sender, System.EventArgs e)
        {
            // The hint applies only while the number box has focus, so it is cleared on leaving.
            ewlabelInfoCertificado.Text = "";
        }

        private void EwtextboxNumero_Enter(object sender, System.EventArgs e)
        {
            // No hint is shown when the number cannot be edited.
            if (!ewtextboxNumero.ReadOnly)
            {
                MostraInfoCertificado();
            }
        }

        /// <summary>
        /// Shows a hint only when both a budget and a site code are filled in. If either is blank
        /// the label is not touched, so it keeps whatever text it already had.
        /// </summary>
        private void MostraInfoCertificado()
        {
            if (!String.IsNullOrWhiteSpace(ewtextboxPresuven.Text) && !String.IsNullOrWhiteSpace(this.txtObra._Codigo))
            {
                // An empty number means pressing Enter will assign one automatically. A filled
                // number means Enter will load that certificate.
                if (String.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                {
                    ewlabelInfoCertificado.Text = "Pulse intro para nº automático";
                }
                else
                {
                    ewlabelInfoCertificado.Text = "Pulse intro para cargar el certificado";
                }
            }
        }

        #endregion
    }
}
