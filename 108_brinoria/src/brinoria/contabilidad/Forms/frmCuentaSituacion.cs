/*
 * Provides the maintenance form for records handled as CuentaSituacion, with an Activo/Pasivo
 * choice and an order value. _Binding links the order field and both radio buttons to the record
 * in _ewMante, and defaults the record to Activo when neither button is checked.
 * _BloquearControles takes its lock state from the name textbox, which the base class sets, and
 * always hides the order field and its label.
 */
using brinoria.enumerations;
using brinoria.interficies;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public class frmCuentaSituacion : brinoria.formul.Forms.FormMante
    {
        #region "Constructores"

        /// <summary>
        /// Constructor
        /// </summary>
        public frmCuentaSituacion()
        {
            InitializeComponent();

            // Padding character and screen identifier, stored in fields inherited from FormMante.
            this._Relleno = '0';
            this._Pantalla = "INVENTAR";
        }

        #endregion

        #region Métodos y funciones

        /// <summary>
        /// Each binding is created only on the first call. Later calls reread the existing binding
        /// from the current _ewMante, so rebinding for a new record never adds a duplicate binding.
        /// The reread uses DataBindings[0], which assumes the named binding is the control's first
        /// one.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            //txtOrden
            if (txtOrden.DataBindings["Value"] != null) { txtOrden.DataBindings[0].ReadValue(); }
            else { txtOrden.DataBindings.Add("Value", _ewMante, "_Orden", true); }

            //ewradbuttonActivo
            if (ewRadActivo.DataBindings["Checked"] != null) { ewRadActivo.DataBindings[0].ReadValue(); }
            else { ewRadActivo.DataBindings.Add("Checked", _ewMante, "_Activo", true); }

            //ewradbuttonPasivo
            if (ewRadPasivo.DataBindings["Checked"] != null) { ewRadPasivo.DataBindings[0].ReadValue(); }
            else { ewRadPasivo.DataBindings.Add("Checked", _ewMante, "_Pasivo", true); }

            // Applies when the record's _Activo and _Pasivo values leave both buttons unchecked.
            // The default is written straight to the underlying object, not through the radio
            // button.
            if (!this.ewRadActivo.Checked && !this.ewRadPasivo.Checked)
            {
                ((brinoria.contabilidad.CuentaSituacion)(this._ewMante))._Activo = true; 
            }
        }

        /// <summary>
        /// Método que se encarga de bloquear los controles genéricos del formulario.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The base call above must run first, because the name textbox's ReadOnly after that
            // call is the lock state applied to the radio buttons and the order field.
            bool _lReadOnly = this.ewtextboxNombre.ReadOnly;
            //ewradbuttonActivo
            ewRadActivo.Enabled = !_lReadOnly;
            //ewradbuttonPasivo
            ewRadPasivo.Enabled = !_lReadOnly;

            //txtOrden
            this.txtOrden._ReadOnly = _lReadOnly;

            //Ocultar el campo orden, ya que deberá calcularse.
            this.txtOrden.Hide();
			// Runs on every lock or unlock, so the order field and its label stay hidden whatever
			// the read-only state.
			this.ewlabel2.Hide();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can be null if the designer created no container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region GEerado
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewnumericupdown txtOrden;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroup1;
        private brinoria.objetos.ewradiobutton ewRadActivo;
        private brinoria.objetos.ewradiobutton ewRadPasivo;
        #endregion
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewradiobuttonGroup1 = new brinoria.objetos.ewradiobuttonGroup();
            this.ewRadActivo = new brinoria.objetos.ewradiobutton();
            this.ewRadPasivo = new brinoria.objetos.ewradiobutton();
            this.txtOrden = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewradiobuttonGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrden)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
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
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(593, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(585, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(561, 135);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewradiobuttonGroup1);
            this.tpGeneral.Controls.Add(this.txtOrden);
            this.tpGeneral.Controls.Add(this.ewlabel2);
            this.tpGeneral.Controls.Add(this.ewlabel1);
            this.tpGeneral.Size = new System.Drawing.Size(553, 103);
            // 
            // _oToolStripContainer
            // 
            // 
            // 
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(593, 271);
            this._oToolStripContainer.Size = new System.Drawing.Size(593, 296);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(579, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(579, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(549, 1);
            // 
            // ewradiobuttonGroup1
            // 
            this.ewradiobuttonGroup1._DescripcionError = "";
            this.ewradiobuttonGroup1._DescripcionOpcional = null;
            this.ewradiobuttonGroup1._EditMode = false;
            this.ewradiobuttonGroup1._EsOpcionalConfigUser = false;
            this.ewradiobuttonGroup1._PermitirConfigUser = true;
            this.ewradiobuttonGroup1._SelectedItemIndex = -1;
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1._UsuarioPermiteConfigUser = false;
            this.ewradiobuttonGroup1.Controls.Add(this.ewRadActivo);
            this.ewradiobuttonGroup1.Controls.Add(this.ewRadPasivo);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(102, 15);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(367, 26);
            this.ewradiobuttonGroup1.TabIndex = 3;
            // 
            // ewRadActivo
            // 
            this.ewRadActivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRadActivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRadActivo.AutoSize = true;
            this.ewRadActivo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRadActivo.Location = new System.Drawing.Point(3, 3);
            this.ewRadActivo.Name = "ewRadActivo";
            this.ewRadActivo.Size = new System.Drawing.Size(61, 20);
            this.ewRadActivo.TabIndex = 1;
            this.ewRadActivo.TabStop = true;
            this.ewRadActivo.Text = "Activo";
            this.ewRadActivo.UseVisualStyleBackColor = true;
            // 
            // ewRadPasivo
            // 
            this.ewRadPasivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRadPasivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRadPasivo.AutoSize = true;
            this.ewRadPasivo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRadPasivo.Location = new System.Drawing.Point(70, 3);
            this.ewRadPasivo.Name = "ewRadPasivo";
            this.ewRadPasivo.Size = new System.Drawing.Size(64, 20);
            this.ewRadPasivo.TabIndex = 0;
            this.ewRadPasivo.TabStop = true;
            this.ewRadPasivo.Text = "Pasivo";
            this.ewRadPasivo.UseVisualStyleBackColor = true;
            // 
            // txtOrden
            // 
            this.txtOrden._DescripcionError = "";
            this.txtOrden._DescripcionOpcional = null;
            this.txtOrden._EditMode = false;
            this.txtOrden._ErrorValidation = false;
            this.txtOrden._EsOpcionalConfigUser = false;
            this.txtOrden._PermitirConfigUser = true;
            this.txtOrden._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtOrden._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtOrden._ReadOnly = false;
            this.txtOrden._SelectOnEntry = false;
            this.txtOrden._Tooltip = "";
            this.txtOrden._UsuarioPermiteConfigUser = false;
            this.txtOrden.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtOrden.Location = new System.Drawing.Point(101, 47);
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Size = new System.Drawing.Size(135, 22);
            this.txtOrden.TabIndex = 2;
            this.txtOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(37, 48);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(45, 17);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Orden";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(37, 21);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(34, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tipo";
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Cuentas situación";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Cuentas situación";
            // 
            // frmCuentaSituacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 329);
            this.Name = "frmCuentaSituacion";
            this.Text = "Cuentas situación";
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
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrden)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
