namespace brinoria.contabilidad.Form
{
    partial class frmRemesaBancariaCobro
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemesaBancariaCobro));
            this.ewcomboboxTipoDocRemesa = new brinoria.objetos.ewcombobox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewchkAbono = new brinoria.objetos.ewcheckbox();
            this.mantegridPagares = new brinoria.objetos.UserControls.Mantegrid();
            this.ewcomboboxTipoEsquemaSepa = new brinoria.objetos.ewComboEsquemaSEPA();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // txtBanco
            // 
            this.txtBanco._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // ewlblRemesaContabilizadEn
            // 
            this.ewlblRemesaContabilizadEn._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            // 
            // ewlblPrevPaga2
            // 
            this.ewlblPrevPaga2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir.FlatAppearance.BorderSize = 0;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera.TabIndex = 0;
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewcomboboxTipoEsquemaSepa);
            this.ewPanelContenido.Controls.Add(this.ewcomboboxTipoDocRemesa);
            this.ewPanelContenido.Controls.Add(this.ewchkAbono);
            this.ewPanelContenido.Controls.Add(this.ewlabel1);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumElementosRemesa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImporteTotalRemesa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtBanco, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCuentaBancaria, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblTipoEsquemaSepa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblIRem, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblPrevPaga, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblRemesaContabilizadEn, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewchkAbono, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewcomboboxTipoDocRemesa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewcomboboxTipoEsquemaSepa, 0);
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridLinies.Dock = System.Windows.Forms.DockStyle.None;
            this.mantegridLinies.TabIndex = 0;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.TabIndex = 1;
            this.ewpanelLineas.TabStop = true;
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add(this.mantegridPagares);
            this.ewpanelLineasInterior.TabIndex = 0;
            this.ewpanelLineasInterior.TabStop = true;
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewtabcontrolLineas, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.mantegridPagares, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.mantegridLinies, 0);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // ewcomboboxTipoDocRemesa
            // 
            this.ewcomboboxTipoDocRemesa._DescripcionError = "";
            this.ewcomboboxTipoDocRemesa._DescripcionOpcional = null;
            this.ewcomboboxTipoDocRemesa._EditMode = false;
            this.ewcomboboxTipoDocRemesa._ErrorValidation = false;
            this.ewcomboboxTipoDocRemesa._EsOpcionalConfigUser = false;
            this.ewcomboboxTipoDocRemesa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTipoDocRemesa._PermitirConfigUser = true;
            this.ewcomboboxTipoDocRemesa._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoDocRemesa._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoDocRemesa._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTipoDocRemesa.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoDocRemesa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoDocRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTipoDocRemesa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoDocRemesa.FormattingEnabled = true;
            this.ewcomboboxTipoDocRemesa.Location = new System.Drawing.Point(584, 15);
            this.ewcomboboxTipoDocRemesa.Name = "ewcomboboxTipoDocRemesa";
            this.ewcomboboxTipoDocRemesa.Size = new System.Drawing.Size(113, 24);
            this.ewcomboboxTipoDocRemesa.TabIndex = 90;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(476, 19);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(103, 17);
            this.ewlabel1.TabIndex = 89;
            this.ewlabel1.Text = "Tipo de remesa:";
            // 
            // ewchkAbono
            // 
            this.ewchkAbono._DescripcionError = "";
            this.ewchkAbono._DescripcionOpcional = null;
            this.ewchkAbono._EditMode = false;
            this.ewchkAbono._EsOpcionalConfigUser = false;
            this.ewchkAbono._GuardarEnSettings = false;
            this.ewchkAbono._OpcionConfiguracion = "";
            this.ewchkAbono._PermitirConfigUser = true;
            this.ewchkAbono._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkAbono._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkAbono._UsuarioPermiteConfigUser = false;
            this.ewchkAbono.AutoSize = true;
            this.ewchkAbono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAbono.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkAbono.Location = new System.Drawing.Point(292, 54);
            this.ewchkAbono.Name = "ewchkAbono";
            this.ewchkAbono.Size = new System.Drawing.Size(134, 21);
            this.ewchkAbono.TabIndex = 95;
            this.ewchkAbono.Text = "Remesa de abono";
            this.ewchkAbono.UseVisualStyleBackColor = true;
            // 
            // mantegridPagares
            // 
            this.mantegridPagares._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridPagares._Anadir_Text = "Añadir";
            this.mantegridPagares._Anadir_Tooltip = "Añadir pagaré a la remesa";
            this.mantegridPagares._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridPagares._Borrar_Text = "Borrar";
            this.mantegridPagares._Borrar_Tooltip = "Eliminar pagaré de la remesa";
            this.mantegridPagares._CurrentCel = null;
            this.mantegridPagares._Insertar_Text = "Insertar";
            this.mantegridPagares._Insertar_Tooltip = "";
            this.mantegridPagares._InsertarConIntro = true;
            this.mantegridPagares._ManteTRel = null;
            this.mantegridPagares._MostrarBrowMante = false;
            this.mantegridPagares._ReadOnly = false;
            this.mantegridPagares._RecuadroVisible = false;
            this.mantegridPagares._Tactil = false;
            this.mantegridPagares._Texto_Borrar_Registro = "";
            this.mantegridPagares.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridPagares.Location = new System.Drawing.Point(5, 5);
            this.mantegridPagares.Margin = new System.Windows.Forms.Padding(0);
            this.mantegridPagares.Name = "mantegridPagares";
            this.mantegridPagares.Size = new System.Drawing.Size(978, 388);
            this.mantegridPagares.TabIndex = 1;
            this.mantegridPagares.Visible = false;
            // 
            // ewcomboboxTipoEsquemaSepa
            // 
            this.ewcomboboxTipoEsquemaSepa._DescripcionError = "";
            this.ewcomboboxTipoEsquemaSepa._DescripcionOpcional = null;
            this.ewcomboboxTipoEsquemaSepa._EditMode = false;
            this.ewcomboboxTipoEsquemaSepa._ErrorValidation = false;
            this.ewcomboboxTipoEsquemaSepa._EsOpcionalConfigUser = false;
            this.ewcomboboxTipoEsquemaSepa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTipoEsquemaSepa._ModoRemesa = true;
            this.ewcomboboxTipoEsquemaSepa._PermitirConfigUser = true;
            this.ewcomboboxTipoEsquemaSepa._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoEsquemaSepa._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoEsquemaSepa._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTipoEsquemaSepa.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoEsquemaSepa.DisplayMember = "nombre";
            this.ewcomboboxTipoEsquemaSepa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoEsquemaSepa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTipoEsquemaSepa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoEsquemaSepa.FormattingEnabled = true;
            this.ewcomboboxTipoEsquemaSepa.Location = new System.Drawing.Point(159, 52);
            this.ewcomboboxTipoEsquemaSepa.Name = "ewcomboboxTipoEsquemaSepa";
            this.ewcomboboxTipoEsquemaSepa.Size = new System.Drawing.Size(113, 24);
            this.ewcomboboxTipoEsquemaSepa.TabIndex = 96;
            this.ewcomboboxTipoEsquemaSepa.ValueMember = "codigo";
            // 
            // frmRemesaBancariaCobro
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 626);
            this.Name = "frmRemesaBancariaCobro";
            this.Text = "Remesa bancaria de cobro";
            this.Controls.SetChildIndex(this.ewSelloCerrada, 0);
            this.Controls.SetChildIndex(this.ewSelloContabilizada, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewlblPrevPaga2, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewcombobox ewcomboboxTipoDocRemesa;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewchkAbono;
        private brinoria.objetos.UserControls.Mantegrid mantegridPagares;
        private brinoria.objetos.ewComboEsquemaSEPA ewcomboboxTipoEsquemaSepa;
    }
}
