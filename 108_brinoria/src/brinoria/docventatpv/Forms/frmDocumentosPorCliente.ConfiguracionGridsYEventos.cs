/*
 * Sets up the document grid and the detail grid of the per-customer documents form, and handles
 * the form's events. The configuration methods show, hide, size and format columns based on the
 * form's feature flags and on whether the form runs in transfer-capture mode. Selecting a document
 * row reloads the detail grid for that row's number and letter, and the filter radio buttons
 * reload the document list. Navigation either collects the checked rows into a result list or
 * records the chosen letter and number, then closes through the exit button. In capture mode,
 * InicializarModoCapturaParaTraspaso prepares the panels and default filters, and the capture
 * button runs the transfer and closes the form on success.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.objetos;
using System.Data;
using brinoria.formul.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        #region Evento Configurar

        /// <summary>
        /// Applies display settings to the document grid, returning at once in the designer so that
        /// design-time columns are left alone.
        /// </summary>
        private void _Configurar_Grid()
        {
            if (DesignMode) return;

            // The obra column is shown only when trabajaConObras is set, and Contains covers
            // result sets that lack it.
            if (this.ewgridDatos.Columns.Contains("obra"))
                this.ewgridDatos.Columns["obra"].Visible = this.trabajaConObras;

            // In capture mode the selection column is sized to fit all its cells.
            if (ModoCapturaParaTraspaso)
            {
                ewgridDatos.Columns[_cNomColSeleccionar].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            _ConfigurarGridDivisa(_Listado, ref ewgridDatos); // Configurar columnas formato diviso
            // The three money columns share the import mask and pass an empty description, unlike
            // the units and boxes columns of the detail grid.
            _ConfigurarColumnaNumerica("importe", _oMascaraImport._Mascara_Net, ref ewgridDatos, "", true);
            _ConfigurarColumnaNumerica("importeiva", _oMascaraImport._Mascara_Net, ref ewgridDatos, "", true);
            _ConfigurarColumnaNumerica("total", _oMascaraImport._Mascara_Net, ref ewgridDatos, "", true);

            _Nombre_Columnas(ref this.ewgridDatos);
            // Header height is locked after the column names are applied.
            this.ewgridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        /// <summary>
        /// Every step is guarded by Contains, so the method works with whichever columns the detail
        /// query returned. lDefinicionVisible records whether a definition-style column got Fill
        /// sizing.
        /// </summary>
        private void _Configurar_Grid_Detalle()
        {
            bool lDefinicionVisible = false;
            // Size and colour follow trababaConTyC, cajas follows trabajaConCajas and peso follows
            // trabajaConPeso. The grouping columns need both esUnTorbetro and trabajaConCajas.
            if (this.ewgridDetalle.Columns.Contains("talla"))
                this.ewgridDetalle.Columns["talla"].Visible = this.trababaConTyC;
            if (this.ewgridDetalle.Columns.Contains("color"))
                this.ewgridDetalle.Columns["color"].Visible = this.trababaConTyC;
            if (this.ewgridDetalle.Columns.Contains("cajas"))
                this.ewgridDetalle.Columns["cajas"].Visible = this.trabajaConCajas;
            if (this.ewgridDetalle.Columns.Contains("peso"))
                this.ewgridDetalle.Columns["peso"].Visible = this.trabajaConPeso;
            if (this.ewgridDetalle.Columns.Contains("codagrup"))
                this.ewgridDetalle.Columns["codagrup"].Visible = this.esUnTorbetro && this.trabajaConCajas;
            if (this.ewgridDetalle.Columns.Contains("uniagrup"))
                this.ewgridDetalle.Columns["uniagrup"].Visible = this.esUnTorbetro && this.trabajaConCajas;

            if (this.ewgridDetalle.Columns.Contains("nombre_articulo"))
            {//SQL devuelve otro campo con el nombre del artículo, que solo quiero para poner que en línea de detalle no hay definición de artículo
                // When both columns exist, definicion is shown and nombre_articulo is hidden.
                // Otherwise nombre_articulo stays visible and takes the "Definición" header.
                if (this.ewgridDetalle.Columns.Contains("definicion"))
                {
                    this.ewgridDetalle.Columns["nombre_articulo"].Visible = false;
                }
                this.ewgridDetalle.Columns["nombre_articulo"].HeaderText = "Definición";
            }

            // These columns are hidden whatever the flags say. CambiarVisibilidadColumnas skips
            // any name the grid lacks, and a name listed twice is simply hidden again.
            List<string> lisColsAOcultar = new List<string>() { "cliente", "nombre_cliente", "estado",
            	"tipo_iva", "preciodiv", "importediv", "importeiva", "importepte", "refercli", 
            	"familia", "subfamilia","cajaserv","pendientes","precioiva","prediviva","pverde",
                "impdiviva","importedivpte",
                "importeivapte","impdivivapte", "marca", "cajaserv", "pendientes", "escandal", "linia"};
            if (ModoCapturaParaTraspaso)
            {
                ewgridDetalle.Columns[_cNomColSeleccionar].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            this.CambiarVisibilidadColumnas(lisColsAOcultar, false, ref ewgridDetalle);

            _ConfigurarGridDivisa(_ListadoDetalle, ref ewgridDetalle); // Configurar columnas formato diviso
            // A definition column fills the leftover width but never narrows below 80 pixels.
            // nombre_articulo gets the same sizing even when it was hidden above, and either
            // column sets lDefinicionVisible.
            if (ewgridDetalle.Columns.Contains("definicion"))
            {
                ewgridDetalle.Columns["definicion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridDetalle.Columns["definicion"].MinimumWidth = 80;
                lDefinicionVisible = true;
            }
            if (ewgridDetalle.Columns.Contains("nombre_articulo"))
            {
                ewgridDetalle.Columns["nombre_articulo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridDetalle.Columns["nombre_articulo"].MinimumWidth = 80;
                lDefinicionVisible = true;
            }

            // Each numeric column gets the mask for its kind: weight, units, price, percentage,
            // import or boxes. unidades and cajas also receive their unit descriptions.
            _ConfigurarColumnaNumerica("peso", _oMascaraPeso._Mascara_Net, ref ewgridDetalle, "", true);
            _ConfigurarColumnaNumerica("unidades", _oMascaraUnidades._Mascara_Net, ref ewgridDetalle, _cDesUnidades, true);
            _ConfigurarColumnaNumerica("servidas", _oMascaraUnidades._Mascara_Net, ref ewgridDetalle, "", true);
            _ConfigurarColumnaNumerica("precio", _oMascaraPrecio._Mascara_Net, ref ewgridDetalle, "", true);
            _ConfigurarColumnaNumerica("dto1", _oMascaraPorcent._Mascara_Net, ref ewgridDetalle, "", true);
            _ConfigurarColumnaNumerica("dto2", _oMascaraPorcent._Mascara_Net, ref ewgridDetalle, "", true);
            _ConfigurarColumnaNumerica("importe", _oMascaraImport._Mascara_Net, ref ewgridDetalle, "", true);
            _ConfigurarColumnaNumerica("cajas", _oMascaraCajas._Mascara_Net, ref ewgridDetalle, _cDesCajas, false);
            _ConfigurarColumnaNumerica("uniagrup", _oMascaraUnidades._Mascara_Net, ref ewgridDetalle, "", true);
            // codagrup gets string as its value type, unlike the numeric uniagrup configured just
            // before it.
            if (ewgridDetalle.Columns.Contains("codagrup"))
                ewgridDetalle.Columns["codagrup"].ValueType = typeof(string);

            // letra is fixed at 45 pixels and the document number at 80. documento is used when
            // present, and factura only when documento is absent.
            if (this.ewgridDetalle.Columns.Contains("letra"))
            {
                this.ewgridDetalle.Columns["letra"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.ewgridDetalle.Columns["letra"].Width = 45;
            }
            if (this.ewgridDetalle.Columns.Contains("documento"))
            {
                this.ewgridDetalle.Columns["documento"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.ewgridDetalle.Columns["documento"].Width = 80;
            }
            else if (this.ewgridDetalle.Columns.Contains("factura"))
            {
                this.ewgridDetalle.Columns["factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.ewgridDetalle.Columns["factura"].Width = 80;
            }
            // Without a fill-sized definition column the whole grid fills. With one, columns size
            // to their displayed cells.
            if (!lDefinicionVisible)
            {
                this.ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            else
            {
                ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            }
            _Nombre_Columnas(ref this.ewgridDetalle);

            // This final setting replaces the one chosen above: any rows give Fill, and an empty
            // grid gives DisplayedCells.
            ewgridDetalle.AutoSizeColumnsMode = ewgridDetalle.Rows.Count > 0 ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.DisplayedCells;

            //Checkbox indicando si la línea se ha traspasado o no
            if (!ewgridDetalle.Columns.Contains("traspasado"))
            {
                // The column stores an unchecked box as the string "0" and a checked box as "1".
                DataGridViewCheckBoxColumn LisCheckTraspasado = new DataGridViewCheckBoxColumn();
                LisCheckTraspasado.Name = "traspasado";
                LisCheckTraspasado.HeaderText = "Traspasado";
                LisCheckTraspasado.FalseValue = "0";
                LisCheckTraspasado.TrueValue = "1";
                // The column goes right after servidas: servidas at index 7 puts traspasado at 8.
                // Without a servidas column the checkbox column is built but never added to the
                // grid.
                if (ewgridDetalle.Columns.Contains("servidas"))
                {
                    this.ewgridDetalle.Columns.Insert(this.ewgridDetalle.Columns["servidas"].Index + 1, LisCheckTraspasado);
                    ewgridDetalle.Columns["traspasado"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
            }
            // Cell formatting for the detail grid is handed to the shared handler in
            // ExtensionesGrids.
            this.ewgridDetalle.CellFormatting += new DataGridViewCellFormattingEventHandler(objetos.ExtensionesGrids.__Grid_CellFormatting);
        }

        /// <summary>
        /// Sets Visible to tlVisible on each listed column the grid has and ignores unknown names,
        /// so one list can serve grids from different queries.
        /// </summary>
        private void CambiarVisibilidadColumnas(IEnumerable<string> tlisColumnas, bool tlVisible, ref ewgrid toGrid)
        {
            foreach (string lsNombreColumna in tlisColumnas)
            {
                if (toGrid.Columns.Contains(lsNombreColumna))
                {
                    toGrid.Columns[lsNombreColumna].Visible = tlVisible;
                }
            }
        }
        #endregion

        #region evtos

        /// <summary>
        /// Stores the index of the first selected document row in _lLastSelectedIndex before
        /// reloading, or 0 when nothing is selected. The filter radio buttons reset this index to 0
        /// instead.
        /// </summary>
        private void BtRefrescar_Click(object sender, EventArgs e)
        {
            _lLastSelectedIndex = 0;
            if (this.ewgridDatos.SelectedRows.Count > 0)
            {
                _lLastSelectedIndex = this.ewgridDatos.SelectedRows[0].Index;
            }
            _Refrescar_Datos();
        }

        /// <summary>
        /// Reloads the detail for the first selected document. The number comes from Documento, or
        /// from Factura when Documento is absent, and the letter from Letra. A missing column
        /// leaves an empty string.
        /// </summary>
        private void EwgridDatos_SelectionChanged(object sender, EventArgs e)
        {
            if (this.ewgridDatos.SelectedRows.Count > 0)
            {
                string lsNumero = "";
                string lsLetra = "";
                int liIndice = ewgridDatos.SelectedRows[0].Index;
                if (ewgridDatos.Columns.Contains("Documento"))
                {
                    lsNumero = ewgridDatos["Documento", liIndice].Value.ToString();
                }
                else if (ewgridDatos.Columns.Contains("Factura"))
                {
                    lsNumero = ewgridDatos["Factura", liIndice].Value.ToString();
                }
                if (ewgridDatos.Columns.Contains("Letra"))
                {
                    lsLetra = ewgridDatos["Letra", liIndice].Value.ToString();
                }
                _Refrescar_Detalle(lsNumero, lsLetra);
            }
        }

        /// <summary>
        /// In capture mode the double-clicked row is navigated. Otherwise the regular navigation
        /// runs, and it uses the current cell rather than the clicked row.
        /// </summary>
        private void EwgridDatos_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (ModoCapturaParaTraspaso)
            {
                NavegarDocumento(e.RowIndex);
            }
            else
                BtNavegar_Click(null, null);
        }
        #region Eventos maximizar/minimizar

        /// <summary>
        /// Toggles the first splitter panel. While it is collapsed the second panel fills the
        /// splitter and the tooltip reads "Minimizar detalle"; otherwise it reads "Maximizar
        /// detalle".
        /// </summary>
        private void LbDetalle_Click(object sender, EventArgs e)
        {
            this.scDatos.Panel1Collapsed = !this.scDatos.Panel1Collapsed;
            this.toolTipEW.SetToolTip(this.lbDetalle, (this.scDatos.Panel1Collapsed ? "Minimizar" : "Maximizar") + " detalle");
        }

        /// <summary>
        /// Same toggle for the second panel, with the tooltip naming documentos.
        /// </summary>
        private void LbDocumentos_Click(object sender, EventArgs e)
        {
            this.scDatos.Panel2Collapsed = !this.scDatos.Panel2Collapsed;
            this.toolTipEW.SetToolTip(this.lbDocumentos, (this.scDatos.Panel2Collapsed ? "Minimizar" : "Maximizar") + " documentos");
        }

        /// <summary>
        /// Draws a 30-pixel-wide dim gray vertical bar down the middle of the splitter. For an 800
        /// by 400 control it runs at x 400 from y 5 to y 390.
        /// </summary>
        private void ScDatos_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.SplitContainer loScDatos = sender as System.Windows.Forms.SplitContainer;
            if (loScDatos != null)
            {
                System.Drawing.Color luColorPanel = System.Drawing.Color.DimGray;
                System.Drawing.Pen luPen = new System.Drawing.Pen(luColorPanel, 30);
                int liAltura = 5;
                int liInicioH = loScDatos.Height - 10;
                int liA = loScDatos.Width / 2;
                e.Graphics.DrawLine(luPen, liA, liAltura, liA, liInicioH);
            }

        }


        #endregion

        /// <summary>
        /// Has three outcomes: return the multiple-selection results, navigate the row in capture
        /// mode, or record _Letra and _Numero and leave through the exit button.
        /// </summary>
        private void BtNavegar_Click(object sender, EventArgs e)
        {
            // Each row whose selection cell is checked becomes a dictionary keyed by the
            // configured field names. A key holds the cell value, or null when the grid lacks that
            // column. The dictionaries are appended to _lis_Seleccion_Multiple_Resultados without
            // clearing it.
            if (_lSeleccion_Multiple && _lis_Seleccion_Multiple_Campos != null && _lis_Seleccion_Multiple_Campos.Count > 0)
            {
                foreach (DataGridViewRow ldgrRow in ewgridDatos.Rows.Cast<DataGridViewRow>().Where(ldgrRow => ((bool)ldgrRow.Cells[_cNomColSeleccionar].Value)))
                {
                    Dictionary<string, Object> ldicSeleccion = new Dictionary<string, object>();
                    int liCampo = 0;
                    foreach (string lsCampo in _lis_Seleccion_Multiple_Campos)
                    {
                        if (ewgridDatos.Columns.Contains(lsCampo))
                        {
                            ldicSeleccion.Add(lsCampo, ewgridDatos[lsCampo, ldgrRow.Index].Value);
                        }
                        else
                        {
                            ldicSeleccion.Add(lsCampo, null);
                        }
                        liCampo += 1;
                    }
                    _lis_Seleccion_Multiple_Resultados.Add(ldicSeleccion);
                }
                btSalir1.PerformClick();
                return;
            }

            // With no current cell there is no document to navigate to, so the user is told and
            // the method stops.
            if (ewgridDatos.CurrentCell == null)
            {
                this._MessageBox("Debe seleccionar el documento al que desea navegar.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int liIndice = ewgridDatos.CurrentCell.RowIndex;

            // Capture mode navigates the row directly instead of returning its letter and number.
            if (ModoCapturaParaTraspaso)
            {
                NavegarDocumento(liIndice);
                return;
            }

            if (ewgridDatos.Columns.Contains("Letra"))
            {
                this._Letra = ewgridDatos["Letra", liIndice].Value.ToString();
            }
            // If the grid has no Documento column, _Numero keeps whatever value it held before.
            if (ewgridDatos.Columns.Contains("Documento"))
            {
                this._Numero = ewgridDatos["Documento", liIndice].Value.ToString();
                // The invoice form carries the letter inside the number, so "AB1234" splits into
                // letter "AB" and number "1234", replacing the Letra value read above. A number of
                // two characters or fewer is left unchanged.
                if (this is frmDocumentosFacturasPorCliente && this._Numero.Length > 2)
                {
                    _Letra = this._Numero.Substring(0, 2);
                    this._Numero = this._Numero.Substring(2);
                }
            }
            // The form closes only when a number was obtained; a blank number leaves it open.
            if (!string.IsNullOrWhiteSpace(this._Numero))
                btSalir1.PerformClick();
        }

        #endregion

        /// <summary>
        /// Protected virtual and empty, so it does nothing unless a derived form overrides it.
        /// </summary>
        protected virtual void btCapturar_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Evento que pinta de azul línea entera si la línea de detalle no está vinculada a un artículo (no puede tener formatos)
        /// Requisito: El campo "definición" se muestra en el SELECT de la consulta.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwgridDetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // A missing column and a null cell both count as empty text. A row with a definition
            // but no tipo_iva value gets an italic definition cell and a blue row, and the second
            // check is skipped.
            string ldefinicion = ewgridDetalle.Columns.Contains("definicion") && ewgridDetalle["definicion", e.RowIndex].Value != null ? ewgridDetalle["definicion", e.RowIndex].Value.ToString() : string.Empty;
            string lNIF = ewgridDetalle.Columns.Contains("tipo_iva") && ewgridDetalle["tipo_iva", e.RowIndex].Value != null ? ewgridDetalle["tipo_iva", e.RowIndex].Value.ToString() : string.Empty;
            if (!string.IsNullOrWhiteSpace(ldefinicion) && string.IsNullOrWhiteSpace(lNIF))
            {
                // Fuente en cursiva y color azul
                System.Drawing.Font fuenteCursiva = new System.Drawing.Font(ewgridDetalle.DefaultCellStyle.Font, System.Drawing.FontStyle.Italic);
                ewgridDetalle.Rows[e.RowIndex].Cells["Definicion"].Style.Font = fuenteCursiva;
                ewgridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
                return;
            }

            // Segunda comprobación, cuando el nombre del artículo viene en la columna "nombre_articulo" en lugar de "definicion".
            string ldiferenciacion = ewgridDetalle.Columns.Contains("nombre_articulo") ? ewgridDetalle["nombre_articulo", e.RowIndex].Value.ToString() : string.Empty;
            lNIF = ewgridDetalle.Columns.Contains("tipo_iva") ? ewgridDetalle["tipo_iva", e.RowIndex].Value.ToString() : string.Empty;
            // Fallback for when the first check did not match: the same styling is applied using
            // nombre_articulo as the definition text.
            if (!string.IsNullOrWhiteSpace(ldiferenciacion) && string.IsNullOrWhiteSpace(lNIF))
            {

                // Fuente en cursiva y color azul
                System.Drawing.Font fuenteCursiva = new System.Drawing.Font(ewgridDetalle.DefaultCellStyle.Font, System.Drawing.FontStyle.Italic);
                ewgridDetalle.Rows[e.RowIndex].Cells["nombre_articulo"].Style.Font = fuenteCursiva;
                ewgridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            }

        }

        /// <summary>
        /// When shown, the transferred filter takes the place of the document-type filter, with its
        /// label 20 pixels further right. Hiding only changes visibility and leaves the positions
        /// as they are.
        /// </summary>
        protected void _ShowTraspasados(bool tlShow = true)
        {
            if (tlShow)
            {
                this.lbTrasp.Left = this.lbTipoDoc.Left + 20;
                this.lbTrasp.Top = this.lbTipoDoc.Top;
                this.panelTrasp.Left = this.panelTipoDoc.Left;
                this.panelTrasp.Top = this.panelTipoDoc.Top;
            }

            this.lbTrasp.Visible = tlShow;
            this.panelTrasp.Visible = tlShow;
        }

        /// <summary>
        /// Same placement rule for the cancelled filter, which takes the place of the reservations
        /// filter.
        /// </summary>
        protected void _ShowCancelados(bool tlShow = true)
        {
            if (tlShow)
            {
                this.lbCancel.Left = this.lbReservas.Left + 20;
                this.lbCancel.Top = this.lbReservas.Top;
                this.panelCancel.Left = this.panelReservas.Left;
                this.panelCancel.Top = this.panelReservas.Top;
            }
            this.lbCancel.Visible = tlShow;
            this.panelCancel.Visible = tlShow;
        }

        protected void _ShowTipoDoc(bool tlShow = true)
        {
            this.lbTipoDoc.Visible = tlShow; this.panelTipoDoc.Visible = tlShow;
            // Regardless of tlShow, without the TPV module the second document-type option is
            // hidden and the third moves into its place.
            if (!@global.EW_GLOBAL._ModuloActivo("TPV"))
            {
                this.rbTipoDoc2.Visible = false;
                this.rbTipoDoc3.Left = this.rbTipoDoc2.Left;
            }
        }

        protected void _ShowReservas(bool tlShow = true)
        {
            this.lbReservas.Visible = tlShow; this.panelReservas.Visible = tlShow;
        }

        private void Generic_CheckedChanged(object sender, EventArgs e)
        {

            // CheckedChanged fires both for the button being cleared and for the one being set.
            // Only the newly checked button triggers a refresh, and the remembered row index goes
            // back to 0.
            if (sender is ewradiobutton && (sender as ewradiobutton).Checked)
            {
                _lLastSelectedIndex = 0;
                this._Refrescar_Datos();
            }
        }
        protected override void OnDivisaChanged()
        {
            // The base class handles the currency change first, and then the symbol label is
            // updated.
            base.OnDivisaChanged();
            ActualizarEtiquetaSimboloDivisa();
        }
        private void ActualizarEtiquetaSimboloDivisa()
        {
            // The symbol is shown only when filtering by a currency other than the company's; in
            // every other case the label is blank.
            if (_FiltrarDivisa && !ewbase.Divisa._EsDivisaEmpresa(_Divisa))
            {
                lblSimboloDivisa.Text = _ObtenerSimboloDivisa();
            }
            else
            {
                lblSimboloDivisa.Text = "";
            }
        }




        // ==============================================================================
        // TRASPASO ENTRE DOCUMENTOS
        // ==============================================================================
        /// <summary>
        /// Comprobar si hemos arrancado la consulta en modo de selección de datos de cara a una operación de traspaso entre documentos
        /// </summary>
        private void InicializarModoCapturaParaTraspaso()
        {
            if (DesignMode) return;

            // The info panel is placed 10 pixels above the bottom edge of scDatos and brought to
            // the front so it sits over the grids.
            if (ModoCapturaParaTraspaso)
            {
                this.PanelCapturaParaTraspaso.Visible = true;
                this.PanelCapturaParaTraspasoInfo.Visible = true;
                this.PanelCapturaParaTraspasoInfo.Location = new System.Drawing.Point(this.PanelCapturaParaTraspasoInfo.Location.X, this.scDatos.Location.Y + this.scDatos.Height - 10);
                this.PanelCapturaParaTraspasoInfo.BringToFront();

                // Multiple selection is switched off, so BtNavegar_Click never takes its
                // multiple-selection path in capture mode.
                this._lSeleccion_Multiple = false;

                // The exit button reads Cancelar in capture mode and Salir otherwise, 120 pixels
                // wide in both cases.
                this.btSalir1.Text = "&Cancelar";
                btSalir1.Size = new System.Drawing.Size(120, this.btSalir1.Height);

                if (!this.DesignMode)
                {
                    this.btCapturarParaTraspaso._PropiedadesDeEstilos = new brinoria.objetos.ewbuttonEstilosBase(this.btCapturarParaTraspaso);
                    this.btCapturarParaTraspaso._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
                }
                // Default filters are not transferred, and not cancelled unless the origin
                // documents are deposits; for deposits the cancelled filter is left as it was.
                rbTrasp1.Checked = true;  //Cargar los no traspasados por defecto
                if (!LosDocumentosOrigenSonDepositos())
                    rbCancel1.Checked = true;  //Cargar los no cancelados si los documentos de origen no son depósitos

                // Listing and printing are hidden in capture mode.
                btListar.Visible = false;
                btImprimir1.Visible = false;
            }
            else
            {
                this.PanelCapturaParaTraspaso.Visible = false;
                this.PanelCapturaParaTraspasoInfo.Visible = false;
                this.btSalir1.Text = "&Salir";
                btSalir1.Size = new System.Drawing.Size(120, this.btSalir1.Height);
            }
        }
        /// <summary>
        /// A document in use is refused. While EjecutarCapturaParaTraspaso runs, the document's
        /// private _oForm field is set to null through reflection, then restored to the form read
        /// from _FormDocumento. The form closes only when the capture reports success.
        /// </summary>
        private void BtCapturarParaTraspaso_Click(object sender, EventArgs e)
        {
            if (_DocumentoOrigen._EnUso)
            {
                NotificarAlUsuario("No se permite traspasar líneas a un documento en uso.");
                return;
            }
            if (dicDetallesSeleccionados.Count > 0)
            {
                FormBase _oForm = ((obveVanTPV)_DocumentoOrigen)._FormDocumento;
                FieldInfo loCampoForm = typeof(obveVanTPV).GetField("_oForm", BindingFlags.Instance | BindingFlags.NonPublic);
                loCampoForm.SetValue(_DocumentoOrigen, null);

                // The letter, number and company of the origin document are recorded as the
                // destination before the capture runs.
                _letraDocumentoDestino = _DocumentoOrigen._Letra;
                _numeroDocumentoDestino = _DocumentoOrigen._Numero;
                _empresaDocumentoDestino = _DocumentoOrigen._Empresa;
                bool lResultado = EjecutarCapturaParaTraspaso();
                loCampoForm.SetValue(_DocumentoOrigen, _oForm);
                //Obtener el número y letra del nuevo
                AsignarNumeroDocumentoDestino();

                if (lResultado)
                {
                    //Cerrar
                    this.Close();
                }

            }
            else
            {
                // With no selected detail lines nothing is transferred and the form stays open.
                NotificarAlUsuario("No se han seleccionado líneas para la operación de traspaso");
            }

        }

    }
}
