/*
 * Modal dialog that asks for a range of client codes and hands it back to the caller. The
 * constructor builds the controls. Outside design mode it then turns off the button options menu
 * and hooks the Accept click, which OnClosing unhooks again. The Accept handler checks the two
 * codes. If they are rejected, it shows a message and sets DialogResult to None so the dialog
 * stays open. If they are accepted, it copies them into the public fields _ClienteIni and
 * _ClienteFin, which the caller reads once the dialog returns.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Formulario modal para indicar el rango de clientes de añadir a la plantilla.
    /// El botón "Aceptar" devolverá el resultado del comando DialogResult y dejará almacenados en
    /// las propiedades "_ClienteIni" y "_ClienteFin" los valores del cliente desde y hasta.
    /// </summary>
    public class frmPltDocuAnadirCli : FormDialog
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCliDesdeHasta;
        private brinoria.objetos.ewlabel ewLblInfo;
        private brinoria.txtbox.UserControls.txtCliente txtCliDesde;
        private brinoria.txtbox.UserControls.txtCliente txtCliHasta;
        private brinoria.objetos.ewlabel ewLblDesdeCliente;
        private brinoria.objetos.ewlabel ewLblHastaCliente;

        /// <summary>
        /// Almacenará el código de cliente inicial para usar desde fuera del formulario.
        /// </summary>
        public string _ClienteIni = string.Empty;

        /// <summary>
        /// Almacenará el código de cliente final para usar desde fuera del formulario.
        /// </summary>
        public string _ClienteFin = string.Empty;

        public frmPltDocuAnadirCli()
        {
            InitializeComponent();

            // Runtime setup is skipped while the designer hosts the form, because the handler and
            // menu settings only matter when the dialog is actually shown.
            if (!DesignMode)
            {
                prepararFormulario();
                suscripcionEventos();
            }
        }

        /// <summary>
        /// Preparar los controles del formulario.
        /// </summary>
        private void prepararFormulario()
        {
            _MenuOpcionesBoton = false;
        }

        private void suscripcionEventos()
        {
            // btDocAceptar1 is inherited from FormDialog. This handler only validates and stores
            // the codes, and it cancels the close by setting DialogResult to None.
            btDocAceptar1.Click += btDocAceptar1_Click;
        }

        private void cancelarSuscripcionEventos()
        {
            btDocAceptar1.Click -= btDocAceptar1_Click;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string codDesde = txtCliDesde._Codigo;
            string codHasta = txtCliHasta._Codigo;

            // Either end of the range may be left blank. Only a fully empty range is rejected, and
            // a blank end is stored exactly as typed.
            if (string.IsNullOrWhiteSpace(codDesde) && string.IsNullOrWhiteSpace(codHasta))
            {
                FUNCTIONS._MessageBox("Debe indicar al menos un cliente.", "Añadir clientes",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
                txtCliDesde.Focus();
                return;
            }

            // The check runs only when both ends are filled and compares them as text, not as
            // numbers. For example, "C010" against "C002" differs first at '1' versus '0', so the
            // pair is rejected. Likewise "9" against "10" is rejected because '9' sorts after '1'.
            if (!string.IsNullOrWhiteSpace(codDesde) && !string.IsNullOrWhiteSpace(codHasta)
                && string.Compare(codDesde, codHasta) > 0)
            {
                FUNCTIONS._MessageBox("El cliente inicial no puede ser mayor que el cliente final.", "Añadir clientes",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
                txtCliDesde.Focus();
                return;
            }

            // If validation never passes, both fields keep their initial empty strings.
            _ClienteIni = codDesde;
            _ClienteFin = codHasta;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // The handler is removed after the base closing logic runs, so the click subscription
            // does not outlive this dialog.
            cancelarSuscripcionEventos();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPltDocuAnadirCli));
            this.ewPanelTituloCliDesdeHasta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblInfo = new brinoria.objetos.ewlabel();
            this.txtCliDesde = new brinoria.txtbox.UserControls.txtCliente();
            this.txtCliHasta = new brinoria.txtbox.UserControls.txtCliente();
            this.ewLblDesdeCliente = new brinoria.objetos.ewlabel();
            this.ewLblHastaCliente = new brinoria.objetos.ewlabel();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloCliDesdeHasta.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(533, 161);
            this.btDocCancelar1.Size = new System.Drawing.Size(113, 44);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(422, 112);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(422, 161);
            this.btDocAceptar1.Size = new System.Drawing.Size(108, 44);
            this.btDocAceptar1.TabIndex = 2;
            // 
            // ewPanelTituloCliDesdeHasta
            // 
            // 
            // ewPanelTituloCliDesdeHasta.Panel
            // 
            this.ewPanelTituloCliDesdeHasta._Panel.AllowDrop = true;
            this.ewPanelTituloCliDesdeHasta._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCliDesdeHasta._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloCliDesdeHasta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCliDesdeHasta._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCliDesdeHasta._Panel.Name = "_Panel";
            this.ewPanelTituloCliDesdeHasta._Panel.Size = new System.Drawing.Size(641, 32);
            this.ewPanelTituloCliDesdeHasta._Panel.TabIndex = 1;
            this.ewPanelTituloCliDesdeHasta._Titulo = "Clientes";
            this.ewPanelTituloCliDesdeHasta.AllowDrop = true;
            this.ewPanelTituloCliDesdeHasta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCliDesdeHasta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTituloCliDesdeHasta.Location = new System.Drawing.Point(12, 36);
            this.ewPanelTituloCliDesdeHasta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCliDesdeHasta.Name = "ewPanelTituloCliDesdeHasta";
            this.ewPanelTituloCliDesdeHasta.Size = new System.Drawing.Size(641, 32);
            this.ewPanelTituloCliDesdeHasta.TabIndex = 17;
            // 
            // ewLblInfo
            // 
            this.ewLblInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblInfo.AutoSize = true;
            this.ewLblInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewLblInfo.Location = new System.Drawing.Point(12, 9);
            this.ewLblInfo.Name = "ewLblInfo";
            this.ewLblInfo.Size = new System.Drawing.Size(415, 17);
            this.ewLblInfo.TabIndex = 10;
            this.ewLblInfo.Text = "Este proceso añadirá los clientes del rango seleccionado a la plantilla";
            // 
            // txtCliDesde
            // 
            this.txtCliDesde._Alto_Despleg_Combo = 106;
            this.txtCliDesde._Ancho_Despleg_Combo = 197;
            this.txtCliDesde._AnchoCombo = 0;
            this.txtCliDesde._Autoload_Mante_FirstValue = false;
            this.txtCliDesde._CaracterAncho = ' ';
            this.txtCliDesde._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliDesde._ColumnasMultiLine")));
            this.txtCliDesde._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliDesde._CrearManteSiCodigoNoExiste = true;
            this.txtCliDesde._DesactivarRespuestasAutomaticas = false;
            this.txtCliDesde._DescripcionError = "";
            this.txtCliDesde._DescripcionOpcional = null;
            this.txtCliDesde._Documento = null;
            this.txtCliDesde._EditMode = false;
            this.txtCliDesde._EsOpcionalConfigUser = false;
            this.txtCliDesde._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCliDesde._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliDesde._ListaTodosCodigos")));
            this.txtCliDesde._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliDesde._Mostrar_Mensaje = true;
            this.txtCliDesde._PermitirConfigUser = true;
            this.txtCliDesde._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliDesde._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliDesde._UsuarioPermiteConfigUser = false;
            this.txtCliDesde.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCliDesde.Location = new System.Drawing.Point(121, 79);
            this.txtCliDesde.Margin = new System.Windows.Forms.Padding(4);
            this.txtCliDesde.Name = "txtCliDesde";
            this.txtCliDesde.Size = new System.Drawing.Size(530, 26);
            this.txtCliDesde.TabIndex = 0;
            // 
            // txtCliHasta
            // 
            this.txtCliHasta._Alto_Despleg_Combo = 106;
            this.txtCliHasta._Ancho_Despleg_Combo = 197;
            this.txtCliHasta._AnchoCombo = 0;
            this.txtCliHasta._Autoload_Mante_FirstValue = false;
            this.txtCliHasta._CaracterAncho = ' ';
            this.txtCliHasta._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliHasta._ColumnasMultiLine")));
            this.txtCliHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliHasta._CrearManteSiCodigoNoExiste = true;
            this.txtCliHasta._DesactivarRespuestasAutomaticas = false;
            this.txtCliHasta._DescripcionError = "";
            this.txtCliHasta._DescripcionOpcional = null;
            this.txtCliHasta._Documento = null;
            this.txtCliHasta._EditMode = false;
            this.txtCliHasta._EsOpcionalConfigUser = false;
            this.txtCliHasta._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCliHasta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliHasta._ListaTodosCodigos")));
            this.txtCliHasta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliHasta._Mostrar_Mensaje = true;
            this.txtCliHasta._PermitirConfigUser = true;
            this.txtCliHasta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliHasta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliHasta._UsuarioPermiteConfigUser = false;
            this.txtCliHasta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCliHasta.Location = new System.Drawing.Point(121, 118);
            this.txtCliHasta.Margin = new System.Windows.Forms.Padding(4);
            this.txtCliHasta.Name = "txtCliHasta";
            this.txtCliHasta.Size = new System.Drawing.Size(530, 26);
            this.txtCliHasta.TabIndex = 1;
            // 
            // ewLblDesdeCliente
            // 
            this.ewLblDesdeCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblDesdeCliente.AutoSize = true;
            this.ewLblDesdeCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewLblDesdeCliente.Location = new System.Drawing.Point(26, 83);
            this.ewLblDesdeCliente.Name = "ewLblDesdeCliente";
            this.ewLblDesdeCliente.Size = new System.Drawing.Size(89, 17);
            this.ewLblDesdeCliente.TabIndex = 18;
            this.ewLblDesdeCliente.Text = "Desde cliente:";
            // 
            // ewLblHastaCliente
            // 
            this.ewLblHastaCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblHastaCliente.AutoSize = true;
            this.ewLblHastaCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewLblHastaCliente.Location = new System.Drawing.Point(26, 121);
            this.ewLblHastaCliente.Name = "ewLblHastaCliente";
            this.ewLblHastaCliente.Size = new System.Drawing.Size(85, 17);
            this.ewLblHastaCliente.TabIndex = 19;
            this.ewLblHastaCliente.Text = "Hasta cliente:";
            // 
            // frmPltDocuAnadirCli
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(662, 214);
            this.Controls.Add(this.ewLblHastaCliente);
            this.Controls.Add(this.ewLblDesdeCliente);
            this.Controls.Add(this.ewLblInfo);
            this.Controls.Add(this.ewPanelTituloCliDesdeHasta);
            this.Controls.Add(this.txtCliHasta);
            this.Controls.Add(this.txtCliDesde);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "frmPltDocuAnadirCli";
            this.Text = "Añadir clientes a la plantilla";
            this.Controls.SetChildIndex(this.txtCliDesde, 0);
            this.Controls.SetChildIndex(this.txtCliHasta, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloCliDesdeHasta, 0);
            this.Controls.SetChildIndex(this.ewLblInfo, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewLblDesdeCliente, 0);
            this.Controls.SetChildIndex(this.ewLblHastaCliente, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloCliDesdeHasta.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
