/*
 * Shows a caller-supplied DataTable of quota invoices and forecasts in a grid, lets the user tick
 * which ones to remove, and closes with DialogResult.OK only when at least one row is ticked and
 * the user answers Yes to a confirmation. The caller must set _DataTable, and any _DivisaConfig,
 * before the form loads, because OnLoad builds the grid columns, the total and the date label from
 * them. Ticks are stored in the table's own SELECCIONAR column through data binding, and that
 * column is what the accept handler counts. The select-all checkbox and the "Ver documento" button
 * also work on that bound table: the button opens a forecast, delivery note or invoice for the
 * current row, chosen by which of its fields are blank.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;

namespace brinoria.formul.Forms
{
    public class frmEliminarFacturacionCuotas : FormDialog
    {
        // Def. variables
        private DataRow filaActualParaNavegacion;
        /// <summary>
        /// Rows shown in the grid. Besides the bound columns, the code reads FECHA, EMPRESA,
        /// ALBARAN and PERIODO, so the table must contain them too.
        /// </summary>
        private DataTable _dtDataTable;
        /// <summary>
        /// Created on first read through _DivisaConfig when no configuration has been assigned.
        /// </summary>
        private DivisaConfiguracion _oDivisa;

        private System.ComponentModel.IContainer components;
        private ewpanel _Panel;
        private ewPanelTitulo _oTitulo;
        private ewtablelayoutpanel _oTablePpal;
        private ewpanel _oPanelFecha;
        private ewlabel lblFechaFact;
        private ewgrid _oGrid;
        private ewpanel _oPanelPie;
        private ewtextbox txtTotal;
        private ewlabel lblTotal;
        private ewcheckbox chkSeleccionarTodo;
        private ewbutton btVerDocumento;

        // Def. Propiedades

        public DataTable _DataTable
        {
            get
            {
                return _dtDataTable;
            }
            set
            {
                _dtDataTable = value;
            }
        }

        /// <summary>
        /// The getter never returns null. A caller who wants a specific currency must assign this
        /// before OnLoad, because the column headers, number masks and total are all read from it
        /// there.
        /// </summary>
        public DivisaConfiguracion _DivisaConfig
        {
            get
            {
                if (_oDivisa == null)
                {
                    _oDivisa = new DivisaConfiguracion();
                }
                return _oDivisa;
            }
            set
            {
                _oDivisa = value;
            }
        }

        // Constructor
        public frmEliminarFacturacionCuotas()
        {
            InitializeComponent();
            _Pantalla = "dfacuot2";
            Text = "Eliminar facturación de cuotas";
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without a table the grid gets no columns, and the total and date label keep their
            // designer values.
            if (_dtDataTable != null)
            {
                establecerDataSourceGrid();
                establecerTotalImporte();
                establecerFecha();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!DesignMode)
            {
                // The handler is attached only once the form is shown. Until then, toggling the
                // box marks no rows, and the initial ticks come from the SELECCIONAR values
                // already in the table.
                this.chkSeleccionarTodo.CheckedChanged += EventoSeleccionarTodo_CheckedChanged;
            }
        }

        private void establecerDataSourceGrid() 
        {
            // Turning off auto-generation makes only the columns defined below appear, even though
            // the table also holds navigation fields such as EMPRESA, ALBARAN and PERIODO.
            _oGrid.AutoGenerateColumns = false;
            _oGrid.RowHeadersVisible = false;
            _oGrid.AllowUserToAddRows = false;
            _oGrid.AllowUserToDeleteRows = false;
            _oGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Define las columnas de la tabla 
            using (ewDataGridViewCheckBoxColumn Seleccionar = new ewDataGridViewCheckBoxColumn())
            {
                // This is the only column that is not read-only. It is bound to SELECCIONAR, so a
                // tick goes straight into the DataTable row that btAceptar_Click counts.
                Seleccionar.Name = "Seleccionar";
                Seleccionar.HeaderText = "Sel.";
                Seleccionar.DataPropertyName = "SELECCIONAR";
                Seleccionar.ValueType = typeof(System.Boolean);
                Seleccionar.Visible = true;
                Seleccionar._NoParar = true;
                Seleccionar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                Seleccionar.Width = 50;
                Seleccionar.ToolTipText = "Sirve para seleccionar los elementos con los que operar";

                this._oGrid.Columns.Add(Seleccionar);
            }

            using (ewDataGridViewTextBoxColumn Cliente = new ewDataGridViewTextBoxColumn())
            {
                Cliente.Name = "Cliente";
                Cliente.HeaderText = "Cliente";
                Cliente.DataPropertyName = "CLIENTE";
                Cliente.ValueType = typeof(System.String);
                Cliente.Visible = true;
                Cliente._NoParar = true;
                Cliente.ReadOnly = true;
                Cliente.ToolTipText = "Código de cliente";

                this._oGrid.Columns.Add(Cliente);
            }
           
            using (ewDataGridViewTextBoxColumn NombreCliente = new ewDataGridViewTextBoxColumn())
            {
                NombreCliente.Name = "NombreCliente";
                NombreCliente.HeaderText = "Nombre";
                NombreCliente.DataPropertyName = "NOMBRECLIENTE";
                NombreCliente.ValueType = typeof(System.String);
                NombreCliente.Visible = true;
                NombreCliente._NoParar = true;
                NombreCliente.ReadOnly = true;
                NombreCliente.ToolTipText = "Nombre de cliente";

                this._oGrid.Columns.Add(NombreCliente);
            }

            using (ewDataGridViewTextBoxColumn Concepto = new ewDataGridViewTextBoxColumn())
            {
                Concepto.Name = "Concepto";
                Concepto.HeaderText = "Concepto";
                Concepto.DataPropertyName = "DESCRIPCION";
                Concepto.ValueType = typeof(System.String);
                Concepto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Concepto.Visible = true;
                Concepto._NoParar = true;
                Concepto.ReadOnly = true;
                Concepto.ToolTipText = "Concepto de la cuota";

                this._oGrid.Columns.Add(Concepto);
            }

            using (ewDataGridViewTextBoxColumn Serie = new ewDataGridViewTextBoxColumn())
            {
                Serie.Name = "Serie";
                Serie.HeaderText = "Serie";
                Serie.DataPropertyName = "LETRA";
                Serie.ValueType = typeof(System.String);
                Serie.Visible = true;
                Serie._NoParar = true;
                Serie.ReadOnly = true;
                Serie.ToolTipText = "Serie del albarán asociado a la factura de la cuota";

                this._oGrid.Columns.Add(Serie);
            }

            using (ewDataGridViewTextBoxColumn Albaran = new ewDataGridViewTextBoxColumn())
            {
                Albaran.Name = "Albaran";
                Albaran.HeaderText = "Albarán";
                Albaran.DataPropertyName = "DOCUMENTO";
                Albaran.ValueType = typeof(System.String);
                Albaran.Visible = true;
                Albaran._NoParar = true;
                Albaran.ReadOnly = true;
                Albaran.ToolTipText = "Nº de albarán asociado a la factura de la cuota";

                this._oGrid.Columns.Add(Albaran);
            }

            using (ewDataGridViewTextBoxColumn Factura = new ewDataGridViewTextBoxColumn())
            {
                Factura.Name = "Factura";
                Factura.HeaderText = "Factura";
                Factura.DataPropertyName = "FACTURA";
                Factura.ValueType = typeof(System.String);
                Factura.Visible = true;
                Factura._NoParar = true;
                Factura.ReadOnly = true;
                Factura.ToolTipText = "Nº de factura de la cuota";

                this._oGrid.Columns.Add(Factura);
            }

            using (ewDataGridViewTextBoxColumn Divisa = new ewDataGridViewTextBoxColumn())
            {
                Divisa.Name = "Divisa";
                Divisa.HeaderText = "Divisa";
                Divisa.DataPropertyName = "SIMBOLO";
                Divisa.ToolTipText = "Divisa de la cuota";
                // A separate currency column is shown only when no single currency is configured.
                // With a single currency, its symbol goes into the Importe header instead.
                Divisa.Visible = !_DivisaConfig._DivisaEspecifica;
                Divisa._NoParar = false;
                Divisa.ReadOnly = true;
                Divisa.ValueType = typeof(System.Decimal);
                Divisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Divisa.DefaultCellStyle.Format = _DivisaConfig._DivisaMascaraImporte;

                this._oGrid.Columns.Add(Divisa);
            }

            using (DataGridViewNumericUpDownColumn Importe = new DataGridViewNumericUpDownColumn())
            {
                Importe.Name = "Importe";
                // For example, with a single currency whose symbol is "€", the header becomes
                // "Importe (€)". If the symbol comes back blank, it is just "Importe ".
                Importe.HeaderText = _DivisaConfig._DivisaEspecifica ? "Importe " + obtenerSimboloDivisa() : "Importe(Divisa) ";
                Importe.DataPropertyName = "IMPORTEDIV";
                Importe.ToolTipText = "Importe de la factura en divisa";
                Importe.Visible = true;
                Importe._NoParar = false;
                Importe.ReadOnly = true;
                Importe.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                Importe.ValueType = typeof(System.Decimal);
                Importe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Importe.DefaultCellStyle.Format = _DivisaConfig._DivisaMascaraImporte;
                this._oGrid.Columns.Add(Importe);
            }

            // Binding happens after the columns exist, so each column's DataPropertyName maps it
            // onto the table column of that name.
            _oGrid.DataSource = _dtDataTable;
        }

        private void establecerTotalImporte() 
        {
            // A total is shown only in single-currency mode. Otherwise rows may carry different
            // currency symbols, so the box is left empty.
            if(_DivisaConfig._DivisaEspecifica)
            {
                // The sum covers every row in the table, ticked or not. The space after the colon
                // becomes part of the format, so with mask "#,##0.00" a sum of 1234.5 displays as
                // " 1,234.50" (separators depend on culture).
                txtTotal.Text = string.Format("{0: " + _DivisaConfig._DivisaMascaraImporte + "}", Convert.ToDecimal(_dtDataTable.Compute("Sum(IMPORTEDIV)", "")));
            }
            else 
            {
                txtTotal.Text = "";
            }
        }

        private void establecerFecha()
        {
            if (_dtDataTable != null && _dtDataTable.Rows.Count > 0)
            {
                // Only the first row's FECHA is read, on the assumption that every row came from
                // the same billing run. An empty table leaves the designer text unchanged.
                lblFechaFact.Text = "Fecha de emisión de la facturación de cuotas: " + Convert.ToDateTime(_dtDataTable.Rows[0]["FECHA"]).ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        private string obtenerSimboloDivisa() 
        {
            string sReturn = "";
            if (_DivisaConfig._DivisaEspecifica)
            {
                string sSimbolo = Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo);
                if(!string.IsNullOrWhiteSpace(sSimbolo)) 
                {
                    sReturn = "(" + sSimbolo + ")";
                }
            }
            return sReturn;
        }

        private void marcarFilas(bool tlSeleccionado) 
        {
            for (int i = 0; i < _oGrid.RowCount; i++)
            {
                // Grid column lookup by name ignores case, so "SELECCIONAR" finds the column named
                // "Seleccionar". Writing through the cell updates the bound DataTable row.
                _oGrid["SELECCIONAR", i].Value = tlSeleccionado;
            }
            // Commits any cell still being edited, so a tick the user just clicked reaches the
            // DataTable before the rows are counted.
            _oGrid.EndEdit();
        }

        private bool obtenerConfirmacionBorrado()
        {
            bool tlResultado = false;
            string lcMensaje = "Este proceso borrará TODAS las facturas generadas desde la última facturación de cuotas que se han seleccionado " +
                               "eliminando registros de iva, asientos y previsiones correspondientes. " + Environment.NewLine + Environment.NewLine +
                               "¿ Continuar de todos modos con la eliminación ?";

            // Only a Yes answer makes the method return true. Any other result leaves it false and
            // the deletion is not confirmed.
            DialogResult oBtnResult = _MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button1, DialogResult.Yes);
            if(oBtnResult == DialogResult.Yes) 
            {
                tlResultado = true;
            }
            return tlResultado;
        }

        // Navegación hacia documentos
        private void abrirDocumentoAsociadoDeLaFila()
        {
            // Nothing opens unless btVerDocumento_Click has first captured a bound row.
            if (filaActualParaNavegacion != null)
            {
                // Order matters. A row with a blank LETRA is treated as a forecast even if FACTURA
                // is also blank. A row with a LETRA but a blank FACTURA opens the delivery note,
                // and only a row with both filled opens the invoice.
                if (esUnaFilaDeAsiento()) 
                {
                    openPrevision();
                }
                else if (esUnaFilaDeAlbaran())
                {
                    openAlbaran();
                }
                else 
                {
                    openFactura();
                }
            }
        }

        private bool esUnaFilaDeAlbaran() 
        {
            return string.IsNullOrWhiteSpace(filaActualParaNavegacion.Field<string>("FACTURA"));
        }

        private bool esUnaFilaDeAsiento()
        {
            return string.IsNullOrWhiteSpace(filaActualParaNavegacion.Field<string>("LETRA"));
        }

        private void openFactura()
        {
            string lcEmpresa = filaActualParaNavegacion.Field<string>("EMPRESA");
            string lcNumAlbNormal = filaActualParaNavegacion.Field<string>("ALBARAN");
            string lcLetraNormal = filaActualParaNavegacion.Field<string>("LETRA");
            // The invoice number is trimmed and then right-aligned to ten characters, so "123"
            // becomes seven spaces followed by "123". That is the form in which it is passed to
            // the invoice loader.
            string lcNumeroFactura = filaActualParaNavegacion.Field<string>("FACTURA").Trim().PadLeft(10);
            brinoria.docsven.Forms.frmDocVentaFra form = new docsven.Forms.frmDocVentaFra();
            form._Mantener_Ejecucion = true;
            form._Load(form._Documento, lcEmpresa, lcNumeroFactura);

            // If loading found no document, its number stays blank and the form is closed without
            // being shown.
            if (!string.IsNullOrWhiteSpace(form._Documento._Numero))
            {
                form._ShowDialog();
            }
            else
            {
                form.Close();
            }
        }

        private void openAlbaran()
        {
            string lcEmpresa = filaActualParaNavegacion.Field<string>("EMPRESA");
            string lcNumAlbNormal = filaActualParaNavegacion.Field<string>("ALBARAN");
            string lcLetraNormal = filaActualParaNavegacion.Field<string>("LETRA");
            brinoria.docsven.Forms.frmDocVentaAlbaran form = new docsven.Forms.frmDocVentaAlbaran();
            form._Mantener_Ejecucion = true;
            // The delivery note is located by company, note number and series (LETRA). It is shown
            // without checking whether loading found it.
            form._Load(form._Documento, lcEmpresa, lcNumAlbNormal, lcLetraNormal);
            form._ShowDialog();
        }

        private void openPrevision()
        {
            btMantes form = new btMantes();
            form._ShowDialog = true;
            form._NombreMante = "PREV_COB";
            // Builds a pipe-separated key: trimmed company, period with trailing spaces removed,
            // invoice number padded to ten characters as in openFactura, and then the fixed
            // trailing values "1|0|0".
            form._Codigo =  filaActualParaNavegacion.Field<string>("EMPRESA").Trim() + "|" +
                            filaActualParaNavegacion.Field<string>("PERIODO").TrimEnd() + "|" +
                            filaActualParaNavegacion.Field<string>("FACTURA").Trim().PadLeft(10) + "|1|0|0";
            // Triggers the maintenance button's own click logic, which opens the "PREV_COB"
            // maintenance for that key as a dialog.
            form.PerformClick();
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // Counts ticks in the DataTable rather than in the grid, so rows hidden from view
            // still count. Every row needs a non-null boolean SELECCIONAR value for Field<bool> to
            // read it.
            int countCheck = _DataTable.AsEnumerable().Cast<DataRow>().Where(loEle => loEle.Field<bool>("SELECCIONAR") == true).Count();
            if (countCheck > 0)
            {
                if (obtenerConfirmacionBorrado())
                {
                    // Ticked rows stay marked in _DataTable, which is available through the
                    // property after the dialog closes.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // Resetting to None keeps the modal dialog open, so the user can change the
                    // selection or cancel.
                    DialogResult = DialogResult.None;
                }
            }
            else 
            {
                // With nothing ticked, no confirmation is asked. The user is told why, and the
                // dialog stays open.
                _MessageBox("No se ha seleccionado ninguna factura para eliminar.", "Eliminar facturas de cuotas", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
            }
        }

        // Eventos
        private void EventoSeleccionarTodo_CheckedChanged(object sender, EventArgs e)
        {
            marcarFilas(chkSeleccionarTodo.Checked);
        }

        private void btVerDocumento_Click(object sender, EventArgs e)
        {
            // DataBoundItem is a DataRowView only when the grid is bound to a DataTable and a real
            // row is current. Otherwise nothing is captured and nothing opens.
            if (_oGrid != null && _oGrid.CurrentRow != null && _oGrid.CurrentRow.DataBoundItem is DataRowView)
            {
                filaActualParaNavegacion = ((DataRowView)_oGrid.CurrentRow.DataBoundItem).Row;
                abrirDocumentoAsociadoDeLaFila();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-row table (title, date panel, and the grid filling the remaining
        /// height) above a footer holding the select-all box, checked by default, and the read-only
        /// total. The inherited accept and cancel buttons are wired to this form's handlers here.
        /// AcceptButton and CancelButton are set to null, so Enter and Esc trigger neither of them.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this._Panel = new ewpanel();
            this._oTitulo = new ewPanelTitulo();
            this._oTablePpal = new ewtablelayoutpanel();
            this._oGrid = new ewgrid();
            this._oPanelFecha = new ewpanel();
            this.lblFechaFact = new ewlabel();
            this._oPanelPie = new ewpanel();
            this.txtTotal = new ewtextbox();
            this.lblTotal = new ewlabel();
            this.chkSeleccionarTodo = new ewcheckbox();
            this.btVerDocumento = new ewbutton();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oTitulo.SuspendLayout();
            this._oTablePpal.SuspendLayout();
            ((ISupportInitialize)(this._oGrid)).BeginInit();
            this._oPanelFecha.SuspendLayout();
            this._oPanelPie.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(754, 505);
            this.btDocCancelar1.Click += new EventHandler(this.btCancelar_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new Point(512, 305);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(629, 505);
            this.btDocAceptar1.Click += new EventHandler(this.btAceptar_Click);
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = DockStyle.Fill;
            this._Panel.Font = new Font("Arial", 9.5F);
            this._Panel.Location = new Point(0, 0);
            this._Panel.Margin = new Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new Size(727, 22);
            this._Panel.TabIndex = 1;
            // 
            // _oTitulo
            // 
            this._oTitulo._Panel.AllowDrop = true;
            this._oTitulo._Panel.Dock = DockStyle.Fill;
            this._oTitulo._Panel.Font = new Font("Arial", 9.5F);
            this._oTitulo._Panel.Location = new Point(0, 0);
            this._oTitulo._Panel.Margin = new Padding(4);
            this._oTitulo._Panel.Name = "_Panel";
            this._oTitulo._Panel.Size = new Size(869, 22);
            this._oTitulo._Panel.TabIndex = 1;
            this._oTitulo._Titulo = "Relación de facturas / previsiones incluidas";
            this._oTitulo.AllowDrop = true;
            this._oTitulo.BackColor = SystemColors.Control;
            this._oTitulo.Dock = DockStyle.Top;
            this._oTitulo.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._oTitulo.Location = new Point(0, 0);
            this._oTitulo.Margin = new Padding(0);
            this._oTitulo.Name = "_oTitulo";
            this._oTitulo.Size = new Size(869, 22);
            this._oTitulo.TabIndex = 4;
            // 
            // _oTablePpal
            // 
            this._oTablePpal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oGrid, 0, 2);
            this._oTablePpal.Controls.Add(this._oTitulo, 0, 0);
            this._oTablePpal.Controls.Add(this._oPanelFecha, 0, 1);
            this._oTablePpal.Font = new Font("Arial", 9.5F);
            this._oTablePpal.Location = new Point(5, 5);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 3;
            this._oTablePpal.RowStyles.Add(new RowStyle());
            this._oTablePpal.RowStyles.Add(new RowStyle());
            this._oTablePpal.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._oTablePpal.Size = new Size(869, 457);
            this._oTablePpal.TabIndex = 5;
            // 
            // _oGrid
            // 
            this._oGrid._BackgroundColor = SystemColors.Window;
            this._oGrid.BackgroundColor = SystemColors.Window;
            this._oGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this._oGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this._oGrid.Dock = DockStyle.Fill;
            this._oGrid.EnableHeadersVisualStyles = false;
            this._oGrid.Location = new Point(3, 60);
            this._oGrid.Name = "_oGrid";
            this._oGrid.RowHeadersVisible = false;
            this._oGrid.Size = new Size(863, 394);
            this._oGrid.TabIndex = 6;
            // 
            // _oPanelFecha
            // 
            this._oPanelFecha.Controls.Add(this.lblFechaFact);
            this._oPanelFecha.Font = new Font("Arial", 9.5F);
            this._oPanelFecha.Location = new Point(3, 25);
            this._oPanelFecha.Name = "_oPanelFecha";
            this._oPanelFecha.Size = new Size(862, 29);
            this._oPanelFecha.TabIndex = 5;
            // 
            // lblFechaFact
            // 
            this.lblFechaFact.AutoSize = true;
            this.lblFechaFact.Font = new Font("Segoe UI", 9.5F);
            this.lblFechaFact.Location = new Point(4, 5);
            this.lblFechaFact.Name = "lblFechaFact";
            this.lblFechaFact.Size = new Size(274, 17);
            this.lblFechaFact.TabIndex = 0;
            this.lblFechaFact.Text = "Fecha de emisión de la facturación de cuotas:";
            // 
            // _oPanelPie
            // 
            this._oPanelPie.Controls.Add(this.chkSeleccionarTodo);
            this._oPanelPie.Controls.Add(this.txtTotal);
            this._oPanelPie.Controls.Add(this.lblTotal);
            this._oPanelPie.Font = new Font("Arial", 9.5F);
            this._oPanelPie.Location = new Point(5, 468);
            this._oPanelPie.Name = "_oPanelPie";
            this._oPanelPie.Size = new Size(869, 31);
            this._oPanelPie.TabIndex = 6;
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal.Font = new Font("Arial", 9.5F);
            this.txtTotal.Location = new Point(749, 4);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.RightToLeft = RightToLeft.Yes;
            this.txtTotal.Size = new Size(116, 22);
            this.txtTotal.TabIndex = 3;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Segoe UI", 9.5F);
            this.lblTotal.Location = new Point(703, 6);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(40, 17);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "Total:";
            // 
            // chkSeleccionarTodo
            // 
            this.chkSeleccionarTodo._GuardarEnSettings = false;
            this.chkSeleccionarTodo._OpcionConfiguracion = "";
            this.chkSeleccionarTodo.AutoSize = true;
            this.chkSeleccionarTodo.Checked = true;
            this.chkSeleccionarTodo.CheckState = CheckState.Checked;
            this.chkSeleccionarTodo.Font = new Font("Arial", 9.5F);
            this.chkSeleccionarTodo.Location = new Point(7, 6);
            this.chkSeleccionarTodo.Name = "chkSeleccionarTodo";
            this.chkSeleccionarTodo.Size = new Size(110, 20);
            this.chkSeleccionarTodo.TabIndex = 7;
            this.chkSeleccionarTodo.Text = "Eliminar todas";
            this.chkSeleccionarTodo.UseVisualStyleBackColor = true;
            // 
            // btVerDocumento
            // 
            this.btVerDocumento._Tooltip = "";
            this.btVerDocumento.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btVerDocumento.Font = new Font("Arial", 9.5F);
            this.btVerDocumento.Location = new Point(10, 505);
            this.btVerDocumento.Name = "btVerDocumento";
            this.btVerDocumento.Size = new Size(145, 44);
            this.btVerDocumento.TabIndex = 7;
            this.btVerDocumento.Text = "Ver documento";
            this.btVerDocumento.UseVisualStyleBackColor = true;
            this.btVerDocumento.Click += new EventHandler(this.btVerDocumento_Click);
            // 
            // frmEliminarFacturacionCuotas
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new Size(884, 561);
            this.Controls.Add(this.btVerDocumento);
            this.Controls.Add(this._oPanelPie);
            this.Controls.Add(this._oTablePpal);
            this.MinimumSize = new Size(780, 500);
            this.Name = "frmEliminarFacturacionCuotas";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oTablePpal, 0);
            this.Controls.SetChildIndex(this._oPanelPie, 0);
            this.Controls.SetChildIndex(this.btVerDocumento, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oTitulo.ResumeLayout(false);
            this._oTablePpal.ResumeLayout(false);
            ((ISupportInitialize)(this._oGrid)).EndInit();
            this._oPanelFecha.ResumeLayout(false);
            this._oPanelFecha.PerformLayout();
            this._oPanelPie.ResumeLayout(false);
            this._oPanelPie.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
