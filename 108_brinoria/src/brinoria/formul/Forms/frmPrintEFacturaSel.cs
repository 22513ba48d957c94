/*
 * Shows the invoices whose client has _ImprimirFacturaElectronica set, one row each with a
 * checkbox, and hands back which ones stay ticked. The caller fills _Facturas before the form
 * loads. OnLoad filters and projects that list, builds the grid columns by hand and binds the
 * result. The binding-complete handler then ticks every row. The accept handler rebuilds _Facturas
 * from the grid rows, so it ends up holding only the invoices that were shown, each paired with
 * its checkbox state.
 */
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace brinoria.formul.Forms
{
    public class frmPrintEFacturaSel : brinoria.formul.Forms.FormDialog
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewbutton ewbutton1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewgrid ewGrid;

        /// <summary>
        /// Serves as both input and output. It must be set before OnLoad, since Select on a null
        /// source throws. On input only Item1 is read and the incoming bool is not used. After
        /// accept it holds one pair per grid row.
        /// </summary>
        public List<Tuple<brinoria.docsven.obveVanFRA, bool>> _Facturas { get; set; }
        /// <summary>
        /// Mask for grand totals. Its _Mascara_Net string becomes the display format of both total
        /// columns.
        /// </summary>
        brinoria.ewbase.ewMascara _oMascaraImport = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
        public frmPrintEFacturaSel()
        {
            InitializeComponent();

            this._MostrarGestionAccesos = false;
            this._MostrarDuplicarListado = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarAccesoFavoritos = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Keeps only invoices whose client is flagged; with three invoices and one unflagged
            // client, two rows result. Each anonymous property name matches a column's
            // DataPropertyName. oFactura carries the invoice itself so the handlers can get it
            // back through the dynamic DataBoundItem.
            var datos = _Facturas.Select(f=> f.Item1).Where(loFac => loFac._Cabecera._oCliente._ImprimirFacturaElectronica).Select(loFac => new
            {
                Factura = loFac._Cabecera._Factura,
                Fecha = loFac._Fecha,
                Cliente = loFac._Cabecera._Cliente,
                NombreCliente = loFac._Cabecera._oCliente._Nombre,
                Divisa = loFac._Cabecera._Divisa,
                Total = loFac._Pie._TotalImporte,
                TotalDiv = loFac._Pie._TotalImporteDivisa,
                oFactura = loFac,
            }).ToList();

            using (var columnFactura = new ewDataGridViewTextBoxColumn())
            {
                // The column Name is the key used later to read cells, as with "FACTURAE".
                columnFactura.Name = "FACTURA";
                columnFactura.Visible = true;
                columnFactura.HeaderText = "Factura";
                columnFactura.DataPropertyName = "Factura";
                columnFactura.ValueType = typeof(string);
                columnFactura.ReadOnly = true;
                columnFactura.Width = 80;
                ewGrid.Columns.Add(columnFactura);
            }

            using (var columnFecha = new ewDataGridViewTextBoxColumn())
            {
                columnFecha.Name = "FECHA";
                columnFecha.Visible = true;
                columnFecha.HeaderText = "Fecha";
                columnFecha.DataPropertyName = "Fecha";
                columnFecha.ValueType = typeof(string);
                columnFecha.ReadOnly = true;
                columnFecha.Width = 80;
                ewGrid.Columns.Add(columnFecha);
            }

            using (var columnCliente = new ewDataGridViewTextBoxColumn())
            {
                columnCliente.Name = "CLIENTE";
                columnCliente.Visible = true;
                columnCliente.HeaderText = "Cliente";
                columnCliente.DataPropertyName = "Cliente";
                columnCliente.ValueType = typeof(string);
                columnCliente.ReadOnly = true;
                columnCliente.Width = 150;
                ewGrid.Columns.Add(columnCliente);
            }

            using (var columnNombre = new ewDataGridViewTextBoxColumn())
            {
                columnNombre.Name = "NOMRE";
                columnNombre.Visible = true;
                columnNombre.HeaderText = "Nombre";
                columnNombre.DataPropertyName = "NombreCliente";
                columnNombre.ValueType = typeof(string);
                columnNombre.ReadOnly = true;
                // Fill lets the name column take whatever width the fixed-width columns leave.
                columnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewGrid.Columns.Add(columnNombre);
            }

            using (var columnDivisa = new ewDataGridViewTextBoxColumn())
            {
                columnDivisa.Name = "DIVISA";
                // Shown only when at least one row has a currency code other than "000"; if every
                // row has "000", this column and TOTALDIV stay hidden.
                columnDivisa.Visible = datos.Any(f=> f.Divisa != "000");
                columnDivisa.HeaderText = "Divisa";
                columnDivisa.DataPropertyName = "Divisa";
                columnDivisa.ValueType = typeof(string);
                columnDivisa.ReadOnly = true;
                columnDivisa.Width = 60;
                ewGrid.Columns.Add(columnDivisa);
            }

            using (var columnTotal = new DataGridViewNumericUpDownColumn())
            {
                columnTotal.Name = "TOTAL";
                columnTotal.Visible = true;
                columnTotal.HeaderText = "Total";
                columnTotal.DataPropertyName = "Total";
                columnTotal.ReadOnly = true;
                columnTotal.ValueType = typeof(decimal);
                columnTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnTotal.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                columnTotal.Width = 100;
                ewGrid.Columns.Add(columnTotal);
            }

            using (var columnTotalDiv = new DataGridViewNumericUpDownColumn())
            {
                columnTotalDiv.Name = "TOTALDIV";
                columnTotalDiv.Visible = datos.Any(f => f.Divisa != "000");
                columnTotalDiv.HeaderText = "Total divisa";
                columnTotalDiv.DataPropertyName = "TotalDiv";
                columnTotalDiv.ReadOnly = true;
                columnTotalDiv.ValueType = typeof(decimal);
                columnTotalDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnTotalDiv.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                // Only the currency total turns off the thousands separator; TOTAL keeps the
                // column default.
                columnTotalDiv.ThousandsSeparator = false;
                columnTotalDiv.Width = 100;
                ewGrid.Columns.Add(columnTotalDiv);
            }

            // Has no DataPropertyName, so it is unbound and its values live only in the cells,
            // which start empty until the binding handler ticks them.
            using (var columnSel = new ewDataGridViewCheckBoxColumn())
            {
                columnSel.Name = "FACTURAE";
                columnSel.Visible = true;
                columnSel.HeaderText = "Factura electrónica";
                columnSel.SortMode = DataGridViewColumnSortMode.NotSortable;
                columnSel.ValueType = typeof(bool);
                columnSel.ReadOnly = false;
                columnSel.Width = 140;
                ewGrid.Columns.Add(columnSel);
            }

            // Attached before DataSource is set so that it runs for this binding.
            // AutoGenerateColumns is off so the grid shows only the columns above and not one per
            // anonymous property, such as oFactura.
            ewGrid.DataBindingComplete += EwGrid_DataBindingComplete;
            ewGrid.AutoGenerateColumns = false;
            ewGrid.DataSource = datos;
        }

        /// <summary>
        /// Ticks every row after each binding completes, so all shown invoices start selected; any
        /// later rebinding would reset the user's choices to true.
        /// </summary>
        private void EwGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ewGrid.Rows.Cast<DataGridViewRow>().ToList().ForEach(f => {
                f.Cells["FACTURAE"].Value = true;
            });
        }

        /// <summary>
        /// Opens the electronic-invoice data of the selected row with automatic sending switched
        /// off first. Nothing happens when no row is current.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            if (ewGrid.CurrentRow != null)
            {
                dynamic item = ewGrid.CurrentRow.DataBoundItem;
                obveVanFRA oFactura = item.oFactura;
                if (oFactura != null)
                {
                    oFactura._DatosFraElectronicaDoc._EnvioAutomaticoActivo = false;
                    oFactura._DatosFraElectronicaDoc._Show();
                }
            }
        }

        /// <summary>
        /// Walks every grid row in display order and pairs its invoice with its checkbox.
        /// Convert.ToBoolean turns a null cell into false. The new list then replaces _Facturas.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            List<Tuple<obveVanFRA, bool>> loFacturas = new List<Tuple<obveVanFRA, bool>>();
            ewGrid.Rows.Cast<DataGridViewRow>().ToList().ForEach(row => {
                dynamic item = row.DataBoundItem;
                obveVanFRA oFactura = item.oFactura;
                loFacturas.Add(new Tuple<obveVanFRA, bool>(oFactura, Convert.ToBoolean(row.Cells[this.ewGrid.Columns["FACTURAE"].Index].Value)));
                });
            this._Facturas = loFacturas;
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then lets the base
        /// dialog release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-row table: a 26-pixel title, the grid filling the middle, and a
        /// 55-pixel row for the view button. It places the inherited accept, cancel and exit
        /// buttons and wires the accept and view click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintEFacturaSel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(669, 396);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(544, 396);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewGrid, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewbutton1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(780, 430);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGrid._DescripcionOpcional = null;
            this.ewGrid._EditMode = false;
            this.ewGrid._EsOpcionalConfigUser = false;
            this.ewGrid._PermitirConfigUser = false;
            this.ewGrid._UsuarioPermiteConfigUser = false;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGrid.EnableHeadersVisualStyles = false;
            this.ewGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGrid.Location = new System.Drawing.Point(3, 29);
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.Size = new System.Drawing.Size(774, 343);
            this.ewGrid.TabIndex = 2;
            // 
            // ewbutton1
            // 
            this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Location = new System.Drawing.Point(3, 378);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(225, 49);
            this.ewbutton1.TabIndex = 0;
            this.ewbutton1.Text = "Ver datos facturas electrónicas";
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(780, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Facturas electrónicas";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(780, 26);
            this.ewPanelTitulo1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(800, 450);
            this.ewpanel1.TabIndex = 5;
            // 
            // frmPrintEFacturaSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "frmPrintEFacturaSel";
            this.Text = "Creación de factura electrónica";
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
