/*
 * Edits a secondary account record on the FormMante base. It adds an account-level combo filled
 * from the NivelCuenta enum, a character check on the code text, and a read-only grid of
 * associated plans with a button that opens the selected plan. On Shown, _PrepararFormulario wires
 * handlers and fills the combo, and only then does _Binding bind the combo to _ewMante and load
 * the plans. A caller can set _NivelCuentaInicial before showing the form; it is applied only to a
 * new record and is cleared after binding, on save and on cancel.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.botones;

namespace brinoria.contabilidad.Form
{
    public class frmCuentaSecundaria : brinoria.formul.Forms.FormMante
    {
        private bool _lReadOnly;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Level to preselect for a new record; it is null whenever no preset is pending.
        /// </summary>
        public CuentaSecundaria.NivelCuenta? _NivelCuentaInicial { get; set; }
        /// <summary>
        /// Code text captured on Enter, so that Validating can skip unchanged text and can put the
        /// previous value back.
        /// </summary>
        private string _cOldValueCodigo = string.Empty;
        /// <summary>
        /// Read once when the form is built; when false, _BloquearControles hides the level and
        /// detail-title panels instead of enabling the combo.
        /// </summary>
        bool _lColNivel2Visible = !Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("Wl_Secunico"));   //Si es SecUnico no lo mostramos

        public frmCuentaSecundaria()
        {
            InitializeComponent();

            _Pantalla = "SECUNDAR";
        }

        private void frmCuentaSecundaria_Shown(object sender, EventArgs e)
        {
            _PrepararFormulario();
            _Binding();
        }

        private void _PrepararFormulario()
        {
            ewtextboxCodigo.Enter += new EventHandler(ewtextxboxCodigo_Enter);
            ewtextboxCodigo.Validating += EwtextboxCodigo_Validating;

            // Keys are the enum descriptions, so Dictionary.Add throws if two NivelCuenta values
            // share a description.
            var combosource = new Dictionary<string, CuentaSecundaria.NivelCuenta>();

            foreach (CuentaSecundaria.NivelCuenta item in Enum.GetValues(typeof(CuentaSecundaria.NivelCuenta)))
            {
                combosource.Add(ExtensionesControles.__GetDescription(item), item);
            }

            this.cmbNivel.DisplayMember = "Key";
            this.cmbNivel.ValueMember = "Value";
            // Each item is a KeyValuePair, so the combo shows the description and its
            // SelectedValue is the enum value that _Binding binds to _NivelCuenta.
            this.cmbNivel.DataSource = combosource.ToList();

            grdPlanes.Columns.Add("codigo", "Plan");
            grdPlanes.Columns.Add("nombre", "Nombre");
            grdPlanes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdPlanes.KeyUp += new KeyEventHandler(grdPlanes_KeyUp);
            grdPlanes.SelectionChanged += new EventHandler(grdPlanes_SelectionChanged);

        }

        //Guardo el valor inicial por si me pega unos cambios raros
        private void ewtextxboxCodigo_Enter(object sender, EventArgs e)
        {
            _cOldValueCodigo = ewtextboxCodigo.Text;
        }

        private void EwtextboxCodigo_Validating(object sender, CancelEventArgs e)
        {
            // The boolean result is ignored and e.Cancel is never set; rejected text is replaced
            // rather than holding focus.
            if (ewtextboxCodigo.Text != _cOldValueCodigo)
                _Validar_Nivel_Analitico();
        }

        private bool _Validar_Nivel_Analitico()
        {
            // Accepts only ASCII letters, digits, space and & # ¡ ! - ( ); the * lets an empty
            // code match. For example "A-1 (x)" passes and "A_1" fails.
            var regexItem = new Regex("^[a-zA-Z0-9 " + Regex.Escape("&") + Regex.Escape("#") + Regex.Escape("¡") + Regex.Escape("!") + Regex.Escape("-") + Regex.Escape("(") + Regex.Escape(")") + "]*$");

            if (!regexItem.IsMatch(ewtextboxCodigo.Text))
            {
                FUNCTIONS._MessageBox("Ha introducido caracteres no válidos", "Nivel analítico", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                // Restores the text from Enter, then sends Tab so focus moves on.
                ewtextboxCodigo.Text = _cOldValueCodigo;
                SendKeys.Send("{TAB}");
                return false;

            }

            return true;

        }

        private void grdPlanes_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the button's _Codigo in step with the selected row's trimmed plan code, or
            // empty when nothing is selected.
            if (grdPlanes.SelectedRows.Count > 0)
                btMantePlanes._Codigo = Convert.ToString(grdPlanes.SelectedRows[0].Cells["Plan"].Value).Trim();
            else
                btMantePlanes._Codigo = "";

        }

        private void grdPlanes_KeyUp(object sender, KeyEventArgs e)
        {
            // F5 on a selected row opens that plan through the button's own click logic.
            if (e.KeyCode == Keys.F5 && grdPlanes.SelectedRows.Count > 0)
            {
                btMantePlanes._Codigo = Convert.ToString(grdPlanes.SelectedRows[0].Cells["Plan"].Value).Trim();
                btMantePlanes.PerformClick();
            }
        }

        protected override void _Binding()
        {
            base._Binding();

            // The binding is added on the first call only; later calls just re-read the value from
            // _ewMante.
            if (cmbNivel.DataBindings["SelectedValue"] != null)
                cmbNivel.DataBindings[0].ReadValue();
            else
                cmbNivel.DataBindings.Add("SelectedValue", _ewMante, nameof(CuentaSecundaria._NivelCuenta), true);


            //Si llamamos a crear la cuenta al pinchar en + en el codigo secundario la pintamos como null
            if (_NivelCuentaInicial.HasValue)
            {
                // The preset level is written only for a new record. It is then cleared in every
                // state, so it cannot be reapplied on a later bind.
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    ((CuentaSecundaria)_ewMante)._NivelCuenta = _NivelCuentaInicial.Value;
                    cmbNivel.DataBindings[0].ReadValue();
                }

                _NivelCuentaInicial = null;
            }

            var vCuenta = ((CuentaSecundaria)_ewMante);

            //-> Planes
            grdPlanes.Columns.Clear();
            // The columns are cleared first so the plan table's columns replace those added in
            // _PrepararFormulario; the grid then selects the first row's second cell when rows
            // exist.
            grdPlanes.DataSource = vCuenta._PlanesAsociados();
            if (vCuenta._PlanesAsociados().Rows.Count > 0)
                grdPlanes.CurrentCell = grdPlanes.Rows[0].Cells[1];
            btMantePlanes.Enabled = false;
            // The button stays disabled unless the state is one of these three and at least one
            // plan is associated.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    btMantePlanes.Enabled = vCuenta._PlanesAsociados().Rows.Count > 0;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    _NivelCuentaInicial = null;
                    break;
            }

        }

        protected override void _BloquearControles()
        {

            base._BloquearControles();

            // Takes read-only status from the name box, as left by the base locking.
            _lReadOnly = ewtextboxNombre.ReadOnly;

            if (_lColNivel2Visible)
                cmbNivel.Enabled = !_lReadOnly;
            else
            {
                ewPanelNivel.Visible = false;
                ewPanelTituloLineaDetalles.Visible = false;
            }      

            // A preset level for a new record locks the combo even when editing is otherwise
            // allowed.
            if (_NivelCuentaInicial != null && _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                cmbNivel.Enabled = false;

            }
        }

        protected override bool _Guardar()
        {
            // The preset is dropped before saving so the next record does not inherit it.
            _NivelCuentaInicial = null;

            return base._Guardar();
        }

        protected override void _Cancelar()
        {
            // Same reset as in _Guardar, for the cancel path.
            _NivelCuentaInicial = null;

            base._Cancelar();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentaSecundaria));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelPlanes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btMantePlanes = new brinoria.botones.btMantePlanes();
            this.grdPlanes = new brinoria.objetos.ewgrid();
            this.ewPanelNivel = new brinoria.objetos.ewpanel();
            this.lblNivel = new brinoria.objetos.ewlabel();
            this.cmbNivel = new brinoria.objetos.ewcombobox();
            this.ewFlowPanelGeneralesOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelPlanes._Panel.SuspendLayout();
            this.ewPanelPlanes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPlanes)).BeginInit();
            this.ewPanelNivel.SuspendLayout();
            this.ewFlowPanelGeneralesOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(539, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(654, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(646, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(654, 293);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowPanelGeneralesOpciones);
            this.tpGeneral.Size = new System.Drawing.Size(646, 261);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(654, 465);
            this._oToolStripContainer.Size = new System.Drawing.Size(654, 465);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(912, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(912, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(926, 1);
            // 
            // ewPanelPlanes
            // 
            this.ewPanelPlanes._Panel.AllowDrop = true;
            this.ewPanelPlanes._Panel.Controls.Add(this.btMantePlanes);
            this.ewPanelPlanes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPlanes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPlanes._Panel.Name = "_Panel";
            this.ewPanelPlanes._Panel.Size = new System.Drawing.Size(650, 25);
            this.ewPanelPlanes._Panel.TabIndex = 1;
            this.ewPanelPlanes._Titulo = "Planes analíticos asociados";
            // 
            // ewPanelPlanes
            // 
            this.ewPanelPlanes.AllowDrop = true;
            this.ewPanelPlanes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPlanes.Controls.Add(this.grdPlanes);
            this.ewPanelPlanes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPlanes.Location = new System.Drawing.Point(0, 43);
            this.ewPanelPlanes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPlanes.Name = "ewPanelPlanes";
            this.ewPanelPlanes.Size = new System.Drawing.Size(654, 164);
            this.ewPanelPlanes.TabIndex = 2;
            // 
            // btMantePlanes
            // 
            this.btMantePlanes._Codigo = "";
            this.btMantePlanes._CrearNuevoCodigo = false;
            this.btMantePlanes._Form = "Plans";
            this.btMantePlanes._NombreManteNet = "PLANS";
            this.btMantePlanes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btMantePlanes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btMantePlanes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btMantePlanes._ShowDialog = false;
            this.btMantePlanes._Tooltip = "";
            this.btMantePlanes.FlatAppearance.BorderSize = 0;
            this.btMantePlanes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMantePlanes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btMantePlanes.Image = ((System.Drawing.Image)(resources.GetObject("btMantePlanes.Image")));
            this.btMantePlanes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMantePlanes.Location = new System.Drawing.Point(10, 30);
            this.btMantePlanes.Name = "btMantePlanes";
            this.btMantePlanes.Size = new System.Drawing.Size(29, 23);
            this.btMantePlanes.TabIndex = 5;
            this.btMantePlanes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMantePlanes.UseVisualStyleBackColor = true;
            // 
            // grdPlanes
            // 
            this.grdPlanes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdPlanes._FiltrarPorColumna = false;
            this.grdPlanes.AllowDrop = true;
            this.grdPlanes.AllowUserToAddRows = false;
            this.grdPlanes.AllowUserToDeleteRows = false;
            this.grdPlanes.AllowUserToOrderColumns = true;
            this.grdPlanes.AllowUserToResizeRows = false;
            this.grdPlanes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdPlanes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdPlanes.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdPlanes.EnableHeadersVisualStyles = false;
            this.grdPlanes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.grdPlanes.Location = new System.Drawing.Point(0, 60);
            this.grdPlanes.MultiSelect = false;
            this.grdPlanes.Name = "grdPlanes";
            this.grdPlanes.ReadOnly = true;
            this.grdPlanes.RowHeadersVisible = false;
            this.grdPlanes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdPlanes.Size = new System.Drawing.Size(632, 102);
            this.grdPlanes.TabIndex = 0;
            // 
            // ewPanelNivel
            // 
            this.ewPanelNivel.AutoSize = true;
            this.ewPanelNivel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelNivel.Controls.Add(this.lblNivel);
            this.ewPanelNivel.Controls.Add(this.cmbNivel);
            this.ewPanelNivel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNivel.Location = new System.Drawing.Point(3, 3);
            this.ewPanelNivel.Name = "ewPanelNivel";
            this.ewPanelNivel.Size = new System.Drawing.Size(206, 37);
            this.ewPanelNivel.TabIndex = 3;
            // 
            // lblNivel
            // 
            this.lblNivel.AutoSize = true;
            this.lblNivel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNivel.Location = new System.Drawing.Point(20, 12);
            this.lblNivel.Name = "lblNivel";
            this.lblNivel.Size = new System.Drawing.Size(40, 17);
            this.lblNivel.TabIndex = 3;
            this.lblNivel.Text = "Nivel:";
            // 
            // cmbNivel
            // 
            this.cmbNivel._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbNivel._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbNivel.BackColor = System.Drawing.SystemColors.Window;
            this.cmbNivel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNivel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbNivel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbNivel.FormattingEnabled = true;
            this.cmbNivel.Location = new System.Drawing.Point(82, 10);
            this.cmbNivel.Name = "cmbNivel";
            this.cmbNivel.Size = new System.Drawing.Size(121, 24);
            this.cmbNivel.TabIndex = 2;
            // 
            // ewFlowPanelGeneralesOpciones
            // 
            this.ewFlowPanelGeneralesOpciones.AutoSize = true;
            this.ewFlowPanelGeneralesOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGeneralesOpciones.Controls.Add(this.ewPanelNivel);
            this.ewFlowPanelGeneralesOpciones.Controls.Add(this.ewPanelPlanes);
            this.ewFlowPanelGeneralesOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGeneralesOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGeneralesOpciones.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelGeneralesOpciones.Name = "ewFlowPanelGeneralesOpciones";
            this.ewFlowPanelGeneralesOpciones.Size = new System.Drawing.Size(640, 255);
            this.ewFlowPanelGeneralesOpciones.TabIndex = 9;
            // 
            // frmCuentaSecundaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 498);
            this.Name = "frmCuentaSecundaria";
            this.Text = "frmCuentaSecundaria";
            this.Shown += new System.EventHandler(this.frmCuentaSecundaria_Shown);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelPlanes._Panel.ResumeLayout(false);
            this.ewPanelPlanes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPlanes)).EndInit();
            this.ewPanelNivel.ResumeLayout(false);
            this.ewPanelNivel.PerformLayout();
            this.ewFlowPanelGeneralesOpciones.ResumeLayout(false);
            this.ewFlowPanelGeneralesOpciones.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPlanes;
        private brinoria.objetos.ewgrid grdPlanes;
        private ewpanel ewPanelNivel;
        private ewlabel lblNivel;
        private ewcombobox cmbNivel;
        private ewFlowLayoutPanel ewFlowPanelGeneralesOpciones;
        private btMantePlanes btMantePlanes;
    }
}
