/*
 * Shows a collection forecast's grouping detail in a grid and refreshes the maintenance form's
 * state. A forecast with a non-blank _Factura is treated as a grouping. For it,
 * _Binding_Agrupacion copies the client and invoice number into agrupacionPrevisionesCobro, loads
 * its detail, rebuilds the grid columns and binds the grid to the detail items. _Refresh calls
 * base._Refresh first and then a fixed series of helpers, working out the inclusion flag and the
 * remittance amount along the way. _CambiarPaginaBefore reads the same detail item list, so
 * whatever _Binding_Agrupacion left there decides whether the grouping tab can be opened.
 */
#region
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.contabilidad;
#endregion
namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionCobroMante : FormMante
    {
        /// <summary>
        /// Fills or clears the grouping state for the current forecast and, for a grouping,
        /// rebuilds ewgridAgrupacion from scratch with a fixed set of read-only columns bound to
        /// the detail items.
        /// </summary>
        private void _Binding_Agrupacion()
        {
            // A null, empty or whitespace-only _Factura means the forecast is not a grouping.
            if (string.IsNullOrWhiteSpace(_oPrevisionCobro._Factura))
            {
                // No es una agrupación.
                if (!string.IsNullOrWhiteSpace(this.agrupacionPrevisionesCobro._Codigo))
                {
                    // Se limpia la agrupación
                    this.agrupacionPrevisionesCobro._Numero = "";
                    // The leftover number and items are cleared only when the grouping still has a
                    // code, so an emptied item list later makes _CambiarPaginaBefore refuse the
                    // grouping tab.
                    this.agrupacionPrevisionesCobro._Detalle._Items.Clear();
                }
            }
            else
            {
                // Es una agrupación
                this.agrupacionPrevisionesCobro._Cliente = this._oPrevisionCobro._Cliente;
                // The client and number are assigned before _Load is called on the detail.
                this.agrupacionPrevisionesCobro._Numero = this._oPrevisionCobro._Factura;
                this.agrupacionPrevisionesCobro._Detalle._Load();
                // Existing columns are removed first so that calling this method again does not
                // add a second copy of every column.
                this.ewgridAgrupacion.Columns.Clear();
                // With auto-generation off, only the columns defined below appear, instead of one
                // column for each public property of the bound items.
                ewgridAgrupacion.AutoGenerateColumns = false;
                // DataPropertyName ties each column to a property of the detail items by name,
                // here _Factura.
                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn FacturaColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                FacturaColumn.DataPropertyName = "_Factura";
                FacturaColumn.Name = "Factura";
                FacturaColumn.HeaderText = "Factura";
                FacturaColumn.ValueType = typeof(String);
                FacturaColumn.Visible = true;
                FacturaColumn.ReadOnly = true;
                FacturaColumn.Width = 105;
                FacturaColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                FacturaColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                FacturaColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                FacturaColumn.ToolTipText = "Número factura";
                this.ewgridAgrupacion.Columns.Add(FacturaColumn);


                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ORDENColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                ORDENColumn.DataPropertyName = "_Orden";
                ORDENColumn.Name = "ORDEN";
                ORDENColumn.HeaderText = "Orden";
                ORDENColumn.ValueType = typeof(String);
                ORDENColumn.Visible = true;
                ORDENColumn.ReadOnly = true;
                ORDENColumn.Width = 50;
                ORDENColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ORDENColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ORDENColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ORDENColumn.ToolTipText = "Orden";
                this.ewgridAgrupacion.Columns.Add(ORDENColumn);


                // The emission date uses the calendar column type with a DateTime value type; no
                // cell format is set for it here.
                brinoria.objetos.UserControls.Mantegrid.CalendarColumn FECHA_EMISIONColumn = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn();
                FECHA_EMISIONColumn.DataPropertyName = "_Fecha_Emision";
                FECHA_EMISIONColumn.Name = "EMISION";
                FECHA_EMISIONColumn.HeaderText = "Emisión";
                FECHA_EMISIONColumn.ValueType = typeof(System.DateTime);
                FECHA_EMISIONColumn.Visible = true;
                FECHA_EMISIONColumn.ReadOnly = true;
                FECHA_EMISIONColumn.Width = 70;
                FECHA_EMISIONColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                FECHA_EMISIONColumn.ToolTipText = "Fecha de emisión";
                this.ewgridAgrupacion.Columns.Add(FECHA_EMISIONColumn);


                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn DIVISAColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                DIVISAColumn.DataPropertyName = "_Divisa";
                DIVISAColumn.Name = "divisa1";
                DIVISAColumn.HeaderText = "Divisa";
                DIVISAColumn.ValueType = typeof(String);
                DIVISAColumn.Visible = true;
                DIVISAColumn.ReadOnly = true;
                DIVISAColumn.Width = 60;
                DIVISAColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                DIVISAColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                DIVISAColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                DIVISAColumn.ToolTipText = "Divisa";
                this.ewgridAgrupacion.Columns.Add(DIVISAColumn);

                // The currency column is visible only when the exchange currency differs from the
                // company currency. If both are the same currency, every value would repeat the
                // company currency, so the column is hidden.
                if (this.oDivisaCambio._Divisa != _lcMonedaEmpresa)
                {
                    DIVISAColumn.Visible = true;
                }
                else
                {
                    DIVISAColumn.Visible = false;
                }


                // The exchange rate column follows the same visibility rule as the currency
                // column.
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn CAMBIOColumn = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
                CAMBIOColumn.DataPropertyName = "_Cambio";
                CAMBIOColumn.Name = "Cambio";
                CAMBIOColumn.HeaderText = "Cambio";
                CAMBIOColumn.ValueType = typeof(decimal);
                CAMBIOColumn.Visible = true;
                CAMBIOColumn.ReadOnly = true;
                CAMBIOColumn.Width = 75;
                if (this.oDivisaCambio._Divisa != _lcMonedaEmpresa)
                {
                    CAMBIOColumn.Visible = true;
                }
                else
                {
                    CAMBIOColumn.Visible = false;
                }
                CAMBIOColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The thousands separator is switched off for the exchange rate column.
                CAMBIOColumn.ThousandsSeparator = false;
                CAMBIOColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                CAMBIOColumn.ToolTipText = "Cambio";
                this.ewgridAgrupacion.Columns.Add(CAMBIOColumn);


                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn IMPORTEColumn = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
                IMPORTEColumn.DataPropertyName = "_Importe";
                IMPORTEColumn.Name = "Importe";
                IMPORTEColumn.HeaderText = "Importe";
                IMPORTEColumn.ValueType = typeof(decimal);
                IMPORTEColumn.Visible = true;
                IMPORTEColumn.ReadOnly = true;
                IMPORTEColumn.Width = 75;
                IMPORTEColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The base amount is formatted with the company amount mask.
                IMPORTEColumn.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                IMPORTEColumn.ThousandsSeparator = false;
                IMPORTEColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                IMPORTEColumn.ToolTipText = "Importe";
                this.ewgridAgrupacion.Columns.Add(IMPORTEColumn);


                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn IMPORTEDivColumn = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
                IMPORTEDivColumn.DataPropertyName = "_ImporteDiv";
                IMPORTEDivColumn.Name = "ImporteDiv";
                // The header carries the symbol of the exchange currency, giving text of the form
                // "Importe (symbol)".
                IMPORTEDivColumn.HeaderText = "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this.oDivisaCambio._Divisa) + ")";
                IMPORTEDivColumn.ValueType = typeof(decimal);
                IMPORTEDivColumn.Visible = true;
                IMPORTEDivColumn.ReadOnly = true;
                IMPORTEDivColumn.Width = 85;
                IMPORTEDivColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // When the exchange currency is the company currency, this column reuses the
                // company mask for both its format and its decimal places.
                if (this.oDivisaCambio._Divisa == _lcMonedaEmpresa)
                {
                    IMPORTEDivColumn.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                    IMPORTEDivColumn.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                }
                else
                {
                    // Otherwise a mask is built from the exchange currency's "grantotal" field,
                    // and its net format and decimal count drive the column. This lets foreign
                    // amounts show that currency's own precision.
                    brinoria.ewbase.ewMascara oMascara = new ewMascara(Convert.ToString(new brinoria.ewbase.Divisa(System.Convert.ToString(this.oDivisaCambio._Divisa))._Campo("grantotal")));
                    IMPORTEDivColumn.DefaultCellStyle.Format = oMascara._Mascara_Net;
                    IMPORTEDivColumn.DecimalPlaces = oMascara._Num_Decimales;
                }
                IMPORTEDivColumn.ThousandsSeparator = false;
                IMPORTEDivColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                IMPORTEDivColumn.ToolTipText = "Importe divisa";
                this.ewgridAgrupacion.Columns.Add(IMPORTEDivColumn);
                // Visibility is set after the column is added and uses the same rule as the
                // currency and exchange rate columns, so those three columns appear or disappear
                // together.
                if (this.oDivisaCambio._Divisa != _lcMonedaEmpresa)
                {
                    IMPORTEDivColumn.Visible = true;
                }
                else
                {
                    IMPORTEDivColumn.Visible = false;
                }
                // The company, period and unpaid-number columns are bound but hidden, so their
                // values stay in the grid without being shown.
                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn EMPRESAColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                EMPRESAColumn.DataPropertyName = "_Empresa";
                EMPRESAColumn.Name = "EMPRESA";
                EMPRESAColumn.HeaderText = "empresa";
                EMPRESAColumn.ValueType = typeof(String);
                EMPRESAColumn.Visible = false;
                EMPRESAColumn.ReadOnly = true;
                EMPRESAColumn.Width = 100;
                EMPRESAColumn.ToolTipText = "empresa";
                this.ewgridAgrupacion.Columns.Add(EMPRESAColumn);


                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn PERIODOColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                PERIODOColumn.DataPropertyName = "_Periodo";
                PERIODOColumn.Name = "PERIODO";
                PERIODOColumn.HeaderText = "Periodo";
                PERIODOColumn.ValueType = typeof(String);
                PERIODOColumn.Visible = false;
                PERIODOColumn.ReadOnly = true;
                PERIODOColumn.Width = 50;
                PERIODOColumn.ToolTipText = "Periodo";
                this.ewgridAgrupacion.Columns.Add(PERIODOColumn);

                brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn NUM_IMPAGOColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                NUM_IMPAGOColumn.Name = "NUM_IMPAGO";
                NUM_IMPAGOColumn.DataPropertyName = "_Impago";
                NUM_IMPAGOColumn.HeaderText = "Impago";
                NUM_IMPAGOColumn.ValueType = typeof(String);
                NUM_IMPAGOColumn.Visible = false;
                NUM_IMPAGOColumn.ReadOnly = true;
                NUM_IMPAGOColumn.Width = 60;
                NUM_IMPAGOColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                NUM_IMPAGOColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                NUM_IMPAGOColumn.ToolTipText = "Nº Impago";
                this.ewgridAgrupacion.Columns.Add(NUM_IMPAGOColumn);

                // The data source is assigned last, once every column and its DataPropertyName
                // exist, so binding matches the defined columns.
                this.ewgridAgrupacion.DataSource = this.agrupacionPrevisionesCobro._Detalle._Items;
            }
        }

        /// <summary>
        /// Rebuilds the form's derived state after the base refresh. The inclusion flag is computed
        /// after the document state is refreshed, and control locking runs last.
        /// </summary>
        public override void _Refresh()
        {

            // The base refresh runs first, and the helpers after it work from the form's state at
            // that point.
            base._Refresh();
            this._RefreshEstadoPrevision();

            this._RefreshDocumentoPrevision();

            // The forecast counts as included in a document when a document type other than
            // Ninguno is set or it has a positive _Impagado. For example, type Ninguno with
            // _Impagado = 1 still gives true, while Ninguno with _Impagado = 0 gives false.
            this._lIncluidaEnDocumento = (this._DocumentoPrevision != frmPrevisionCobroMante.eDocumentoPrevision.Ninguno) || (this._oPrevisionCobro._Impagado > 0);

            this._Cambio_Cliente(_oPrevisionCobro._Cliente);

            this._SetLabelImporte();

            // The remittance amount is reset to zero first, formatted with the document currency
            // mask, so a forecast without a remittance never shows a value left over from an
            // earlier record.
            txtRemesaImporte.Text = 0.ToString(loMascaraMonDoc._Mascara_Net);
            // The real amount is looked up only for a positive remittance number; zero or negative
            // leaves the formatted zero in place.
            if (_oPrevisionCobro._Remesa > 0)
            {
                decimal lnImporteRemesa = CONTABILIDAD._ImporteRemesaCobro(_oPrevisionCobro._Remesa);
                txtRemesaImporte.Text = lnImporteRemesa.ToString(loMascaraMonDoc._Mascara_Net);
            }

            // The stamp, menu options and control locking run at the end, after every field above
            // has been set.
            this._RefreshSelloEstado();

            this._RevisarOpcionesMenu();

            this._BloquearControles();
        }

        /// <summary>
        /// Runs before a tab change. It returns false to keep the user off the grouping tab when
        /// there is no grouping detail, and otherwise returns the base result.
        /// </summary>
        protected override bool _CambiarPaginaBefore(TabPage toTabPage)
        {
            // The bank label and box are shown only while the txtRefundida text is blank or
            // whitespace. This is evaluated on every page change, whatever the target tab.
            ewlblBanco.Visible = String.IsNullOrWhiteSpace(txtRefundida.Text) ? true : false;
            txtBanco.Visible = String.IsNullOrWhiteSpace(txtRefundida.Text) ? true : false;
            // An empty item list covers both a forecast that was never a grouping and a grouping
            // whose items _Binding_Agrupacion cleared.
            if (toTabPage.Name == "tpAgrupacion" && this.agrupacionPrevisionesCobro._Detalle._Items.Count <= 0)
            {
                this._MessageBox("Esta previsión no está definida como una agrupación.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return base._CambiarPaginaBefore(toTabPage);
        }
    }
}
