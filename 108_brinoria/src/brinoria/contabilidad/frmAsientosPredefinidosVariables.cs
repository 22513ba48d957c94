/*
 * Collects values for the variables of a predefined accounting entry, and optionally an invoice
 * number and date, in a dialog. The constructor that takes the variable list subscribes to each
 * variable's error event and then calls PrepararFormulario, which builds a two-column grid
 * (read-only key, editable value) and binds it to that list. Setting _ModoFormulario afterwards
 * shows or hides the invoice panel. On accept, each variable with a non-blank value is copied into
 * _VariablesInformadas, unless _PermitirSalirSinInformarVariables is false and some value is still
 * blank.
 */
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class frmAsientosPredefinidosVariables : FormDialog
    {
        #region Objetos
        private IContainer components;
        private ewgrid _oGrid;
        private ewtablelayoutpanel _oTablePpal;
        private ewpanel _oPanelFactura;
        private ewPanelTitulo ewPanelTituloFactura;
        private txtNumFraMultiDoc txtNumeroFactura;
        private ewlabel lblFechaFactura;
        private ewdate txtFechaFactura;
        private ewpanel ewpanel1;
        private ewlabel ewlabel1;
        private ewPanelTitulo TituloInformación;
        #endregion

        #region Campos 

        /// <summary>
        /// Variables shown in the grid; the constructor casts each item to
        /// AsientoPredefinidoVariable, so another implementation of the interface throws
        /// InvalidCastException there.
        /// </summary>
        private IEnumerable<IAsientoPredefinidoVarible> _lisVariables;

        private enumerations.eAsientoPredefinidoTipoVariable _eModo;
        #endregion
        #region Propiedades
        /// <summary>
        /// The setter only replaces the field; the grid's DataSource is assigned once in
        /// PrepararGrid, so the grid keeps showing whatever list was present at construction.
        /// </summary>
        public IEnumerable<IAsientoPredefinidoVarible> _Variables
        {
            get { return _lisVariables; }
            set { _lisVariables = value; }
        }
        /// <summary>
        /// These invoice properties pass straight through to the txtNumeroFactura control.
        /// </summary>
        public string _Factura
        {
            get { return txtNumeroFactura._Factura; }
            set { txtNumeroFactura._Factura = value; }
        }
        public string _NumeroFactura
        {
            get { return txtNumeroFactura._Numero; }
            set { txtNumeroFactura._Numero = value; }
        }
        public string _SerieFactura
        {
            get { return txtNumeroFactura._Letra; }
            set { txtNumeroFactura._Letra = value; }
        }
        public DateTime _FechaFactura
        {
            get { return (txtFechaFactura.Value); }
            set { txtFechaFactura.Value = value; }
        }
        public enumerations.eAsientoPredefinidoTipoVariable _ModoFormulario
        {
            get
            {
                return _eModo;
            }

            set
            {
                _eModo = value;
                // Normal hides the invoice panel; sales and purchase show it and differ only in
                // _ModoCompras. Any other value stores the mode and leaves the panel as it was.
                switch (_eModo)
                {
                    case enumerations.eAsientoPredefinidoTipoVariable.Normal:
                        _oPanelFactura.Visible = false;
                        break;
                    case enumerations.eAsientoPredefinidoTipoVariable.FacturaVenta:
                        _oPanelFactura.Visible = true;
                        txtNumeroFactura._ModoCompras = false;
                        break;
                    case enumerations.eAsientoPredefinidoTipoVariable.FacturaCompra:
                        _oPanelFactura.Visible = true;
                        txtNumeroFactura._ModoCompras = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Defaults to true, so accept succeeds even if every value is blank.
        /// </summary>
        private bool permitirSalirSinInformarVariables = true;
        public bool _PermitirSalirSinInformarVariables
        {
            get
            {
                return permitirSalirSinInformarVariables;
            }
            set
            {
                permitirSalirSinInformarVariables = value;
            }
        }

        /// <summary>
        /// Filled by the accept handler, keyed by each variable's _Clave; it is never cleared here,
        /// and Dictionary.Add throws if the same key is added twice.
        /// </summary>
        public Dictionary<string, string> _VariablesInformadas = new Dictionary<string, string>();

        #endregion

        #region Constructores
        /// <summary>
        /// With no list, _lisVariables stays null and the grid is bound to null.
        /// </summary>
        public frmAsientosPredefinidosVariables()
        {
            InitializeComponent();
            PrepararFormulario();
        }
        public frmAsientosPredefinidosVariables(IEnumerable<IAsientoPredefinidoVarible> tlisVariables)
        {
            InitializeComponent();
            _lisVariables = tlisVariables;
            // Count() enumerates the whole sequence only to test that it is not empty.
            if (_lisVariables != null && _lisVariables.Count() > 0)
            {
                // Suscribirse al evento de Mostrar Error
                foreach (IAsientoPredefinidoVarible item in _lisVariables)
                {
                    // Desasociar por si se ha asociado previamente (puede ser que vaya por aquí varias veces
                    ((AsientoPredefinidoVariable)item)._MostrarErrorEvent -= FrmAsientosPredefinidosVariables__MostrarErrorEvent;
                    // Asociar
                    ((AsientoPredefinidoVariable)item)._MostrarErrorEvent += FrmAsientosPredefinidosVariables__MostrarErrorEvent;
                }
                
            }
            // Must run after _lisVariables is assigned so PrepararGrid binds the grid to the list.
            PrepararFormulario();
        }
        #endregion

        #region Métodos
        private void PrepararFormulario()
        {
            _MostrarAccesoFavoritos = _MostrarCrearAccesoDirecto = _MostrarGestionAccesos = false;
            // The invoice panel starts hidden until _ModoFormulario selects an invoice mode.
            _oPanelFactura.Visible = false;
            _Pantalla = "ASIPREDVAR";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            PrepararGrid();
        }
        private void PrepararGrid()
        {
            // Without generated columns, only the two columns below appear; their DataPropertyName
            // values bind by name to the _Clave and _Valor properties of each item.
            _oGrid.AutoGenerateColumns = false;
            _oGrid.AllowUserToAddRows = false;
            _oGrid.RowHeadersVisible = false;
            using (ewDataGridViewTextBoxColumn colClave = new ewDataGridViewTextBoxColumn())
            {
                colClave.Name = "Variable";
                colClave.HeaderText = "Variable";
                colClave.DataPropertyName = "_Clave";
                colClave.ValueType = typeof(string);
                colClave.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colClave.Visible = true;
                colClave._NoParar = true;
                // The key column cannot be edited; only the value column accepts input.
                colClave.ReadOnly = true;
                colClave.ToolTipText = "Variable";
                _oGrid.Columns.Add(colClave);
            }
            using (ewDataGridViewTextBoxColumn colValor = new ewDataGridViewTextBoxColumn())
            {
                colValor.Name = "Valor";
                colValor.HeaderText = "Valor";
                colValor.DataPropertyName = "_Valor";
                colValor.ValueType = typeof(string);
                colValor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colValor.Visible = true;
                colValor._NoParar = false;
                colValor.ReadOnly = false;
                colValor.ToolTipText = "Valor";
                _oGrid.Columns.Add(colValor);
            }
            _oGrid.DataSource = _lisVariables;
        }
        private void FrmAsientosPredefinidosVariables__MostrarErrorEvent(object sender, EventoArgs args)
        {
            // Events without a message, or with only whitespace, are ignored.
            if (!string.IsNullOrWhiteSpace(args._ErrorMessage))
            {
                this._MessageBox(args._ErrorMessage,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1,
                                DialogResult.OK);
            }
        }
        #endregion
        #region Eventos

        #region Formulario
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The guard is needed because _oGrid[1, 0] throws when there are no rows; column 1 is
            // the Valor column.
            if (_lisVariables != null && _lisVariables.Count() > 0)
            {
                _oGrid.CurrentCell = _oGrid[1, 0];
                // Passing false starts editing without selecting the cell's existing text.
                _oGrid.BeginEdit(false);
            }
        }
        #endregion
        #region Toolbar
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Requires _lisVariables to be non-null, since Count() on null throws. Example: 3
            // variables with 2 non-blank values give 1 missing; with the permission flag false,
            // that 1 blocks the accept.
            int lTotVariables = _lisVariables.Count();
            int lTotVariablesInformadas = _lisVariables.Where(loVariable => !string.IsNullOrWhiteSpace(loVariable._Valor)).Count();
            int lTotVariablesNoInformadas = lTotVariables - lTotVariablesInformadas;
            if ((!permitirSalirSinInformarVariables) && lTotVariablesNoInformadas > 0)
            {
                this._MessageBox("Faltan variables por informar",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1,
                                DialogResult.None);
                // Setting None keeps the dialog open so the user can fill in the missing values.
                DialogResult = DialogResult.None;
                return;
            }
            
            // Uses the same whitespace test as the count above, so blank values are left out of
            // the result.
            foreach (IAsientoPredefinidoVarible oVariable in _lisVariables)
            {
                string lsClave = oVariable._Clave;
                string lsValor = oVariable._Valor;
                if (!string.IsNullOrWhiteSpace(lsValor))
                {
                    _VariablesInformadas.Add(lsClave, lsValor);
                }
            }

            // OK closes the modal dialog and tells the caller the values in _VariablesInformadas
            // are ready.
            DialogResult = DialogResult.OK;
        }
        #endregion
        #endregion

        #region código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose(), not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-column table with three rows: the description panel, the invoice panel,
        /// and the grid filling the remaining height. It also hooks the accept button to
        /// btDocAceptar1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this._oGrid = new brinoria.objetos.ewgrid();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.TituloInformación = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oPanelFactura = new brinoria.objetos.ewpanel();
            this.lblFechaFactura = new brinoria.objetos.ewlabel();
            this.txtFechaFactura = new brinoria.objetos.ewdate();
            this.txtNumeroFactura = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewPanelTituloFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oGrid)).BeginInit();
            this._oTablePpal.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.TituloInformación.SuspendLayout();
            this._oPanelFactura.SuspendLayout();
            this.ewPanelTituloFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(368, 359);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(389, 359);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(243, 359);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);

            // 
            // _oGrid
            // 
            this._oGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._oGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this._oGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGrid.EnableHeadersVisualStyles = false;
            this._oGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oGrid.Location = new System.Drawing.Point(3, 138);
            this._oGrid.Name = "_oGrid";
            this._oGrid.RowHeadersVisible = false;
            this._oGrid.Size = new System.Drawing.Size(471, 201);
            this._oGrid.TabIndex = 3;
            // 
            // _oTablePpal
            // 
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oGrid, 0, 2);
            this._oTablePpal.Controls.Add(this.ewpanel1, 0, 0);
            this._oTablePpal.Controls.Add(this._oPanelFactura, 0, 1);
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(12, 12);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 3;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(477, 342);
            this._oTablePpal.TabIndex = 7;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.TituloInformación);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(471, 55);
            this.ewpanel1.TabIndex = 9;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 29);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(420, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Introduzca la información variable que utilizará  el asiento predefinido.";
            // 
            // TituloInformación
            // 
            this.TituloInformación._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloInformación._Panel.Name = "_Panel";
            this.TituloInformación._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloInformación._Panel.TabIndex = 1;
            this.TituloInformación._Titulo = "Descripción";
            this.TituloInformación.AllowDrop = true;
            this.TituloInformación.BackColor = System.Drawing.SystemColors.Control;
            this.TituloInformación.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloInformación.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloInformación.Location = new System.Drawing.Point(0, 0);
            this.TituloInformación.Margin = new System.Windows.Forms.Padding(0);
            this.TituloInformación.Name = "TituloInformación";
            this.TituloInformación.Size = new System.Drawing.Size(471, 22);
            this.TituloInformación.TabIndex = 0;
            // 
            // _oPanelFactura
            // 
            this._oPanelFactura.Controls.Add(this.lblFechaFactura);
            this._oPanelFactura.Controls.Add(this.txtFechaFactura);
            this._oPanelFactura.Controls.Add(this.txtNumeroFactura);
            this._oPanelFactura.Controls.Add(this.ewPanelTituloFactura);
            this._oPanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelFactura.Location = new System.Drawing.Point(3, 64);
            this._oPanelFactura.Name = "_oPanelFactura";
            this._oPanelFactura.Size = new System.Drawing.Size(471, 68);
            this._oPanelFactura.TabIndex = 4;
            // 
            // lblFechaFactura
            // 
            this.lblFechaFactura.AutoSize = true;
            this.lblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaFactura.Location = new System.Drawing.Point(242, 32);
            this.lblFechaFactura.Name = "lblFechaFactura";
            this.lblFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.lblFechaFactura.TabIndex = 8;
            this.lblFechaFactura.Text = "Fecha factura:";
            // 
            // txtFechaFactura
            // 
            this.txtFechaFactura._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFactura._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFactura._Intervalo_Ejercicio = false;
            this.txtFechaFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFechaFactura.Location = new System.Drawing.Point(342, 31);
            this.txtFechaFactura.Name = "txtFechaFactura";
            this.txtFechaFactura.Size = new System.Drawing.Size(123, 22);
            this.txtFechaFactura.TabIndex = 9;
            // 
            // txtNumeroFactura
            // 
            this.txtNumeroFactura._Factura = "";
            this.txtNumeroFactura._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumeroFactura._Letra = "";
            this.txtNumeroFactura._ModoCompras = false;
            this.txtNumeroFactura._Numero = "";
            this.txtNumeroFactura._ReadOnly = false;
            this.txtNumeroFactura._Valor_Vacio = false;
            this.txtNumeroFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumeroFactura.Location = new System.Drawing.Point(3, 26);
            this.txtNumeroFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumeroFactura.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumeroFactura.Name = "txtNumeroFactura";
            this.txtNumeroFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumeroFactura.Size = new System.Drawing.Size(232, 28);
            this.txtNumeroFactura.TabIndex = 7;
            // 
            // ewPanelTituloFactura
            // 
            this.ewPanelTituloFactura._Panel.AllowDrop = true;
            this.ewPanelTituloFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFactura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFactura._Panel.Name = "_Panel";
            this.ewPanelTituloFactura._Panel.Size = new System.Drawing.Size(471, 22);
            this.ewPanelTituloFactura._Panel.TabIndex = 1;
            this.ewPanelTituloFactura._Titulo = "Factura";
            this.ewPanelTituloFactura.AllowDrop = true;
            this.ewPanelTituloFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactura.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFactura.Name = "ewPanelTituloFactura";
            this.ewPanelTituloFactura.Size = new System.Drawing.Size(471, 22);
            this.ewPanelTituloFactura.TabIndex = 0;
            // 
            // frmAsientosPredefinidosVariables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 412);
            this.Controls.Add(this._oTablePpal);
            this.Name = "frmAsientosPredefinidosVariables";
            this.Text = "Variables";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oTablePpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oGrid)).EndInit();
            this._oTablePpal.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.TituloInformación.ResumeLayout(false);
            this._oPanelFactura.ResumeLayout(false);
            this._oPanelFactura.PerformLayout();
            this.ewPanelTituloFactura.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
