/*
 * Fills the header fields of a purchase invoice's due-dates dialog and builds the grid that edits
 * those due dates. On load, _Refresh reads the invoice number, date, supplier and company either
 * from the loaded document (DocumentoFra mode) or from the first due-date record. It then calls
 * Configurar_Grid_Vencimientos, which binds _Vencimientos to the grid and adds each column by
 * hand. When purchases use a foreign currency and the previsions' currency differs from the
 * company's, an extra amount column is added and the form widens. Totalizar sums whichever amount
 * column is editable.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using brinoria.formul.Forms;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.global;
using brinoria.contabilidad;
using brinoria.db;

namespace brinoria.docscompra.Forms
{
    public partial class frmVencimientosCompra : FormDialog
    {
        /// <summary>
        /// Header text boxes are locked only after _Refresh has filled them, so the user can edit
        /// just the grid and the bank.
        /// </summary>
        private void frmVencimientos_Load(object sender, EventArgs e)	//Añadimos "Load" para obtener un Tab valido en el foco del mantegrid del control vencimientos.
        {
            // Configurar_Grid_Vencimientos adds columns without removing earlier ones, so this
            // runs once per form.
            _Refresh();
            ewtxtNumFact.ReadOnly = true;
            ewtxtOrden.ReadOnly = true;
            ewtxtProveedor.ReadOnly = true;
            ewtxtFecha.ReadOnly = true;
        }

        private void _Refresh()
        {
            int nLenCampo;

            // Length of the invoice-number field, taken from the global dictionary; a zero length
            // is replaced by 10.
            nLenCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            nLenCampo = nLenCampo == 0 ? 10 : nLenCampo;

            // With an undetermined mode nothing is filled and the grid gets no columns. In any
            // mode other than DocumentoFra the header comes from _Vencimientos[0], so the list
            // needs at least one element.
            if (this.eOperativaFrm == OperativaFrm.NoDeterminada)
                return;

            //Meter los datos en los controles que no son controles DATOS
            ewtxtNumFact.Text = ((this.eOperativaFrm == OperativaFrm.DocumentoFra) ?
                this._Documento._Cabecera._Factura.Trim() : this._Vencimientos[0]._Factura).ToString().Trim();

            // Convert.ToDateTime plus .Date drops any time part before formatting as
            // day/month/two-digit year.
            ewtxtFecha.Text = Convert.ToDateTime((this.eOperativaFrm == OperativaFrm.DocumentoFra) ?
                this._Documento._Cabecera._FechaFac : this._Vencimientos[0]._Fecha_Emision).Date.ToString("dd/MM/yy");

            // In DocumentoFra mode the supplier object comes from the document header; otherwise a
            // new Proveedor is built from the first due date's supplier code.
            Proveedor _oProveedor = (this.eOperativaFrm == OperativaFrm.DocumentoFra) ?
                this._Documento._Cabecera._oProveedor : new Proveedor(this._Vencimientos[0]._Proveedor);

            // Shown as "code - name", with both parts trimmed.
            ewtxtProveedor.Text = _oProveedor._Codigo.ToString().Trim();
            ewtxtProveedor.Text = ewtxtProveedor.Text + " - " +
                                    _oProveedor._Campo("nombre").ToString().Trim();

            // The order number is looked up with the company, the supplier code and the already
            // trimmed invoice number from ewtxtNumFact.
            int _nOrden = CONTABILIDAD._Obtener_NumOrden_FraCompra(
                (string)((this.eOperativaFrm == OperativaFrm.DocumentoFra) ? this._Documento._Empresa : this._Vencimientos[0]._Empresa).ToString().Trim(),
                _oProveedor._Codigo, ewtxtNumFact.Text);
            ewtxtOrden.Text = Convert.ToString(_nOrden);

            // Totals and discrepancy are computed, never typed, so both boxes stay read-only.
            Configurar_Grid_Vencimientos();

            ewtxtTotal.ReadOnly = true;
            ewtxtDescuadre.ReadOnly = true;
        }

        private void Configurar_Grid_Vencimientos()
        {
            mantegridVencimientos._RecuadroVisible = false;
            // With AutoGenerateColumns off, only the columns added below appear; each is tied to a
            // PrevisionPago property through DataPropertyName.
            mantegridVencimientos._Grid.AutoGenerateColumns = false;
            mantegridVencimientos._Grid.DataSource = this._Vencimientos;

            //Centramos la cabecera del grid
            mantegridVencimientos._Grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Consult mode makes the grid and bank read-only, disables the split button and
            // removes both controls from the tab order.
            mantegridVencimientos._ReadOnly = _ModoConsulta;

            txtBanco1._ReadOnly = _ModoConsulta;
            ewbRepartirImporte.Enabled = !(_ModoConsulta);
            txtBanco1.TabStop = !_ModoConsulta;
            mantegridVencimientos.TabStop = !_ModoConsulta;

            //Propiedades columna Vencimiento.
            Mantegrid.CalendarColumn wColCalendarVenc = new Mantegrid.CalendarColumn();
            wColCalendarVenc.Name = "Vencimiento";
            wColCalendarVenc.HeaderText = "Vencimiento";
            wColCalendarVenc.Width = 120;
            wColCalendarVenc.Visible = true;
            wColCalendarVenc.DataPropertyName = "_Fecha_Vencim";
            wColCalendarVenc.Resizable = DataGridViewTriState.False;
            wColCalendarVenc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(wColCalendarVenc);

            //Propiedades columna Importe
            Mantegrid.DataGridViewNumericUpDownColumn wColNumImporte = new Mantegrid.DataGridViewNumericUpDownColumn();
            // The currency symbol, or the abbreviation when the symbol is blank, is added to the
            // header only when two currencies are shown.
            if (!_llDivisaCompras || !_lMonedaPrevDifMonedaEmp)
                wColNumImporte.HeaderText = "Importe ";
            else
                wColNumImporte.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(this._loDivMonedaEmpresa._Simbolo) ?
                        this._loDivMonedaEmpresa._Simbolo : this._loDivMonedaEmpresa._Abrev) + ") ";
            wColNumImporte.Width = 150;
            wColNumImporte.Visible = true;
            wColNumImporte.ValueType = typeof(Decimal);
            wColNumImporte.DataPropertyName = "_Importe";
            wColNumImporte.Resizable = DataGridViewTriState.False;
            // Format, decimals and min/max range all come from the company currency's amount mask.
            wColNumImporte.DefaultCellStyle.Format = this._loDivMonedaEmpresa._MascaraImporte._Mascara_Net;
            wColNumImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            wColNumImporte.DecimalPlaces = this._loDivMonedaEmpresa._MascaraImporte._Num_Decimales;
            wColNumImporte.Maximum = this._loDivMonedaEmpresa._MascaraImporte._Rango_Max;
            wColNumImporte.Minimum = this._loDivMonedaEmpresa._MascaraImporte._Rango_Min;
            wColNumImporte.Increment = 1;
            wColNumImporte.ThousandsSeparator = false;
            // In the two-currency case the company amount is read-only, so amounts are typed in
            // the previsions' currency column.
            wColNumImporte.ReadOnly = this._ModoConsulta ||
                (this._llDivisaCompras && this._lMonedaPrevDifMonedaEmp) ? true : false;
            mantegridVencimientos._Grid.Columns.Add(wColNumImporte);

            if (_llDivisaCompras && _lMonedaPrevDifMonedaEmp)
            {
                // The form and its panels widen by the new column's 150 pixels; moving Left by
                // half that keeps the form centred where it was.
                this.Width += 150; this.Left -= 75; ewtxtProveedor.Width += 150; mantegridVencimientos.Width += 150;
                ewPanelTitulo1.Width += 150; ewPanelTitulo2.Width += 150; ewPanelTitulo3.Width += 150;

                Mantegrid.DataGridViewNumericUpDownColumn wColNumImporteDiv = new Mantegrid.DataGridViewNumericUpDownColumn();
                wColNumImporteDiv.Name = "ImporteDiv"; wColNumImporteDiv.DataPropertyName = "_ImporteDiv";
                wColNumImporteDiv.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(this._loDivMonedaPrevisiones._Simbolo) ?
                        this._loDivMonedaPrevisiones._Simbolo : this._loDivMonedaPrevisiones._Abrev) + ") ";
                wColNumImporteDiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                // _NoParar set to false leaves this column as a stop for cell navigation.
                wColNumImporteDiv.Width = 150; wColNumImporteDiv.Visible = true; wColNumImporteDiv._NoParar = false;
                wColNumImporteDiv.ValueType = typeof(Decimal);
                wColNumImporteDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                wColNumImporteDiv.DefaultCellStyle.Format = this._loDivMonedaPrevisiones._MascaraImporte._Mascara_Net;
                wColNumImporteDiv.DecimalPlaces = this._loDivMonedaPrevisiones._MascaraImporte._Num_Decimales;
                wColNumImporteDiv.Maximum = this._loDivMonedaPrevisiones._MascaraImporte._Rango_Max;
                wColNumImporteDiv.Minimum = this._loDivMonedaPrevisiones._MascaraImporte._Rango_Min;
                wColNumImporteDiv.Increment = 1;
                wColNumImporteDiv.ReadOnly = this._ModoConsulta;
                // Fill lets this column take any width left over in the grid.
                wColNumImporteDiv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegridVencimientos._Grid.Columns.Add(wColNumImporteDiv);
            }

            //Propiedades columna Pagado.
            Mantegrid.ewDataGridViewCheckBoxColumn wColChkPag = new Mantegrid.ewDataGridViewCheckBoxColumn();
            // Pagado has no DataPropertyName, so it is unbound and gets its value in the loop
            // below.
            wColChkPag.Name = "Pagado";
            wColChkPag.HeaderText = "Pagado";
            wColChkPag.Width = 107;
            wColChkPag.Visible = true;
            wColChkPag.Resizable = DataGridViewTriState.False;
            wColChkPag.ReadOnly = true;
            wColChkPag.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(wColChkPag);

            //Propiedades columna Asiento.
            Mantegrid.ewDataGridViewCheckBoxColumn wColAsiento = new Mantegrid.ewDataGridViewCheckBoxColumn();
            // Hidden but bound to _Asiento; its value is copied into the visible Pagado check.
            wColAsiento.Name = "Asiento";
            wColAsiento.HeaderText = "Asiento";
            wColAsiento.Width = 5;
            wColAsiento.Visible = false;
            wColAsiento.DataPropertyName = "_Asiento";
            wColAsiento.ReadOnly = true; //Propiedad del check para readonly.
            wColAsiento.Resizable = DataGridViewTriState.False;
            wColAsiento.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(wColAsiento);

            //Propiedades columna Banco
            Mantegrid.ewDataGridViewTextBoxColumn wColBanco = new Mantegrid.ewDataGridViewTextBoxColumn();
            // Hidden bound column, read only to choose the default bank.
            wColBanco.Name = "Banco";
            wColBanco.HeaderText = "Banco";
            wColBanco.Width = 5;
            wColBanco.Visible = false;
            wColBanco.DataPropertyName = "_Banco";
            wColBanco.ReadOnly = true;
            wColBanco.Resizable = DataGridViewTriState.False;
            wColBanco.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mantegridVencimientos._Grid.Columns.Add(wColBanco);

            //que banco aparece por defecto para mostrar si no hay uno por defecto
            foreach (DataGridViewRow wRow in mantegridVencimientos._Grid.Rows)
            {
                // The first row with a non-blank bank sets txtBanco1; later rows never overwrite
                // it, nor does any row replace a code that is already present.
                if (string.IsNullOrWhiteSpace(txtBanco1._Codigo) && !string.IsNullOrWhiteSpace(Convert.ToString(wRow.Cells["Banco"].Value)))
                    txtBanco1._Codigo = Convert.ToString(wRow.Cells["Banco"].Value);

                wRow.Cells["Pagado"].Value = wRow.Cells["Asiento"].Value;
            }
            // With no bank on any row, the global variable wc_ctacobroefec is the fallback.
            if (string.IsNullOrWhiteSpace(txtBanco1._Codigo))
            {
                string cCtaCobro = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
                txtBanco1._Codigo = cCtaCobro;
            }
        }

        /// <summary>
        /// Recomputes the on-screen total and the difference from the total the dialog was opened
        /// with, and shows both.
        /// </summary>
        private void Totalizar()
        {
            Func<PrevisionPago, decimal> wImportePantalla = (prev) =>
            {
                // Uses the same test as the extra column: _Importe in one currency, _ImporteDiv
                // when the previsions' currency differs.
                return !_llDivisaCompras || !this._lMonedaPrevDifMonedaEmp ? prev._Importe : prev._ImporteDiv;
            };

            this._nImporteTotalVencimPantalla = this._Vencimientos.Sum(wImportePantalla);
            // Entered total minus the sum of the rows; for example 100.00 entered with rows of
            // 60.00 and 30.00 gives 10.00 still to assign. It goes negative when the rows exceed
            // the total.
            this._nImporteDescuadre = _nImporteTotalVencimEntrada - _nImporteTotalVencimPantalla;

            // Both values are formatted with the mask of the currency they were summed in.
            if (!_llDivisaCompras || !this._lMonedaPrevDifMonedaEmp)
            {
                this.ewtxtTotal.Text = this._nImporteTotalVencimPantalla.ToString(this._loDivMonedaEmpresa._MascaraImporte._Mascara_Net);
                this.ewtxtDescuadre.Text = this._nImporteDescuadre.ToString(this._loDivMonedaEmpresa._MascaraImporte._Mascara_Net);
            }
            else
            {
                this.ewtxtTotal.Text = this._nImporteTotalVencimPantalla.ToString(this._loDivMonedaPrevisiones._MascaraImporte._Mascara_Net);
                this.ewtxtDescuadre.Text = this._nImporteDescuadre.ToString(this._loDivMonedaPrevisiones._MascaraImporte._Mascara_Net);
            }
        }

        /// <summary>
        /// Handlers are attached with +=, so calling this twice would run each handler twice per
        /// event.
        /// </summary>
        private void Form_Suscripcion_Eventos()
        {
            mantegridVencimientos._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Evento_Row_New_Event);
            mantegridVencimientos._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_Row_Delete_Event);
            mantegridVencimientos._Grid.CellValueChanged += new DataGridViewCellEventHandler(Evento_CellValueChanged);
            mantegridVencimientos._BeforeColChange += new Mantegrid._BeforeColChange_Handler(Evento_BeforeColChange);
        }
    }
}
