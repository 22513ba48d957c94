namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadoAsistenteConfiguracionDestinatarios
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComunicadoAsistenteConfiguracionDestinatarios));
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewTableDestinatarios = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewComboTipoComunicado = new brinoria.objetos.ewcombobox();
            this.ewPanelDestinatarios = new brinoria.objetos.ewpanel();
            this.ewCkBaja = new brinoria.objetos.ewcheckbox();
            this.ewLabelMismoDest = new brinoria.objetos.ewlabel();
            this.ewPosicionar = new brinoria.objetos.ewlabel();
            this.ewPanelTituloPlantilla = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.txtPlantillasComunicados1 = new brinoria.txtbox.UserControls.txtPlantillasComunicados();
            this.ewNombrePlantilla = new brinoria.objetos.ewlabel();
            this.ewLabelDescripionPlantilla = new brinoria.objetos.ewlabel();
            this.ewTableDestinatarios.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewPanelDestinatarios.SuspendLayout();
            this.ewPanelTituloPlantilla.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewTableDestinatarios
            // 
            this.ewTableDestinatarios.ColumnCount = 1;
            this.ewTableDestinatarios.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableDestinatarios.Controls.Add(this.ewPanelTitulo1, 0, 2);
            this.ewTableDestinatarios.Controls.Add(this.ewPanelTitulo3, 0, 0);
            this.ewTableDestinatarios.Controls.Add(this.ewpanel3, 0, 1);
            this.ewTableDestinatarios.Controls.Add(this.ewPanelDestinatarios, 0, 3);
            this.ewTableDestinatarios.Controls.Add(this.ewPanelTituloPlantilla, 0, 4);
            this.ewTableDestinatarios.Controls.Add(this.ewpanel1, 0, 6);
            this.ewTableDestinatarios.Controls.Add(this.ewpanel5, 0, 5);
            this.ewTableDestinatarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableDestinatarios.Location = new System.Drawing.Point(0, 0);
            this.ewTableDestinatarios.Name = "ewTableDestinatarios";
            this.ewTableDestinatarios.RowCount = 7;
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableDestinatarios.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableDestinatarios.Size = new System.Drawing.Size(753, 402);
            this.ewTableDestinatarios.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(753, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Destinatarios";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 83);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(753, 26);
            this.ewPanelTitulo1.TabIndex = 2;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(753, 26);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Seleccione el tipo de destinatario";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(753, 26);
            this.ewPanelTitulo3.TabIndex = 0;
            this.ewPanelTitulo3.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Controls.Add(this.ewComboTipoComunicado);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 26);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.ewpanel3.Size = new System.Drawing.Size(638, 57);
            this.ewpanel3.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 0);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(613, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "El listado tiene varios tipos de destinatarios, seleccione cuál de ellos quiere utilizar para el comunicado:";
            // 
            // ewComboTipoComunicado
            // 
            this.ewComboTipoComunicado._DescripcionError = "";
            this.ewComboTipoComunicado._DescripcionOpcional = null;
            this.ewComboTipoComunicado._EditMode = false;
            this.ewComboTipoComunicado._ErrorValidation = false;
            this.ewComboTipoComunicado._EsOpcionalConfigUser = false;
            this.ewComboTipoComunicado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoComunicado._PermitirConfigUser = true;
            this.ewComboTipoComunicado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoComunicado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoComunicado._UsuarioPermiteConfigUser = false;
            this.ewComboTipoComunicado.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoComunicado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipoComunicado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipoComunicado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoComunicado.FormattingEnabled = true;
            this.ewComboTipoComunicado.Location = new System.Drawing.Point(15, 25);
            this.ewComboTipoComunicado.Name = "ewComboTipoComunicado";
            this.ewComboTipoComunicado.Size = new System.Drawing.Size(265, 24);
            this.ewComboTipoComunicado.TabIndex = 1;
            this.ewComboTipoComunicado.SelectedValueChanged += new System.EventHandler(this.ewComboTipoComunicado_SelectedValueChanged);
            // 
            // ewPanelDestinatarios
            // 
            this.ewPanelDestinatarios.Controls.Add(this.ewCkBaja);
            this.ewPanelDestinatarios.Controls.Add(this.ewLabelMismoDest);
            this.ewPanelDestinatarios.Controls.Add(this.ewPosicionar);
            this.ewPanelDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDestinatarios.Location = new System.Drawing.Point(0, 109);
            this.ewPanelDestinatarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDestinatarios.Name = "ewPanelDestinatarios";
            this.ewPanelDestinatarios.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.ewPanelDestinatarios.Size = new System.Drawing.Size(753, 70);
            this.ewPanelDestinatarios.TabIndex = 3;
            // 
            // ewCkBaja
            // 
            this.ewCkBaja._DescripcionError = "";
            this.ewCkBaja._DescripcionOpcional = null;
            this.ewCkBaja._EditMode = false;
            this.ewCkBaja._EsOpcionalConfigUser = false;
            this.ewCkBaja._GuardarEnSettings = false;
            this.ewCkBaja._OpcionConfiguracion = "";
            this.ewCkBaja._PermitirConfigUser = true;
            this.ewCkBaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewCkBaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewCkBaja._UsuarioPermiteConfigUser = false;
            this.ewCkBaja.AutoSize = true;
            this.ewCkBaja.Checked = true;
            this.ewCkBaja.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkBaja.Location = new System.Drawing.Point(15, 40);
            this.ewCkBaja.Margin = new System.Windows.Forms.Padding(0);
            this.ewCkBaja.Name = "ewCkBaja";
            this.ewCkBaja.Size = new System.Drawing.Size(159, 21);
            this.ewCkBaja.TabIndex = 0;
            this.ewCkBaja.Text = "Excluir clientes de baja";
            this.ewCkBaja.UseVisualStyleBackColor = true;
            // 
            // ewLabelMismoDest
            // 
            this.ewLabelMismoDest._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelMismoDest.AutoSize = true;
            this.ewLabelMismoDest.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelMismoDest.Location = new System.Drawing.Point(15, 20);
            this.ewLabelMismoDest.Margin = new System.Windows.Forms.Padding(0);
            this.ewLabelMismoDest.Name = "ewLabelMismoDest";
            this.ewLabelMismoDest.Size = new System.Drawing.Size(719, 17);
            this.ewLabelMismoDest.TabIndex = 0;
            this.ewLabelMismoDest.Text = "En el listado existen varios registros del mismo destinatario la información se mostrará  agrupada por dicho destinatario.";
            // 
            // ewPosicionar
            // 
            this.ewPosicionar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewPosicionar.AutoSize = true;
            this.ewPosicionar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPosicionar.Location = new System.Drawing.Point(15, 0);
            this.ewPosicionar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPosicionar.Name = "ewPosicionar";
            this.ewPosicionar.Size = new System.Drawing.Size(460, 17);
            this.ewPosicionar.TabIndex = 0;
            this.ewPosicionar.Text = "El comunicado se generará con todos los destinatarios filtrados en el listado.";
            // 
            // ewPanelTituloPlantilla
            // 
            this.ewPanelTituloPlantilla._Panel.AllowDrop = true;
            this.ewPanelTituloPlantilla._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPlantilla._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPlantilla._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPlantilla._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPlantilla._Panel.Name = "_Panel";
            this.ewPanelTituloPlantilla._Panel.Size = new System.Drawing.Size(753, 26);
            this.ewPanelTituloPlantilla._Panel.TabIndex = 1;
            this.ewPanelTituloPlantilla._Titulo = "Plantilla";
            this.ewPanelTituloPlantilla.AllowDrop = true;
            this.ewPanelTituloPlantilla.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPlantilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPlantilla.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPlantilla.Location = new System.Drawing.Point(0, 179);
            this.ewPanelTituloPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPlantilla.Name = "ewPanelTituloPlantilla";
            this.ewPanelTituloPlantilla.Size = new System.Drawing.Size(753, 26);
            this.ewPanelTituloPlantilla.TabIndex = 6;
            this.ewPanelTituloPlantilla.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 282);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(753, 120);
            this.ewpanel1.TabIndex = 7;
            // 
            // ewpanel5
            // 
            this.ewpanel5.AutoSize = true;
            this.ewpanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel5.Controls.Add(this.txtPlantillasComunicados1);
            this.ewpanel5.Controls.Add(this.ewNombrePlantilla);
            this.ewpanel5.Controls.Add(this.ewLabelDescripionPlantilla);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 205);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.ewpanel5.Size = new System.Drawing.Size(753, 77);
            this.ewpanel5.TabIndex = 11;
            // 
            // txtPlantillasComunicados1
            // 
            this.txtPlantillasComunicados1._Alto_Despleg_Combo = 106;
            this.txtPlantillasComunicados1._Ancho_Despleg_Combo = 197;
            this.txtPlantillasComunicados1._AnchoCombo = 0;
            this.txtPlantillasComunicados1._Autoload_Mante_FirstValue = false;
            this.txtPlantillasComunicados1._CaracterAncho = ' ';
            this.txtPlantillasComunicados1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillasComunicados1._ColumnasMultiLine")));
            this.txtPlantillasComunicados1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillasComunicados1._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillasComunicados1._DescripcionError = "";
            this.txtPlantillasComunicados1._DescripcionOpcional = null;
            this.txtPlantillasComunicados1._EditMode = false;
            this.txtPlantillasComunicados1._EsOpcionalConfigUser = false;
            this.txtPlantillasComunicados1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillasComunicados1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillasComunicados1._ListaTodosCodigos")));
            this.txtPlantillasComunicados1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillasComunicados1._Mostrar_Mensaje = true;
            this.txtPlantillasComunicados1._PermitirConfigUser = true;
            this.txtPlantillasComunicados1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillasComunicados1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillasComunicados1._UsuarioPermiteConfigUser = false;
            this.txtPlantillasComunicados1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillasComunicados1.Location = new System.Drawing.Point(87, 45);
            this.txtPlantillasComunicados1.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillasComunicados1.Name = "txtPlantillasComunicados1";
            this.txtPlantillasComunicados1.Size = new System.Drawing.Size(657, 25);
            this.txtPlantillasComunicados1.TabIndex = 1;
            this.txtPlantillasComunicados1._Browser_Click_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_Before(this.txtPlantillasComunicados1__Browser_Click_Before);
            // 
            // ewNombrePlantilla
            // 
            this.ewNombrePlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewNombrePlantilla.AutoSize = true;
            this.ewNombrePlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNombrePlantilla.Location = new System.Drawing.Point(15, 49);
            this.ewNombrePlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewNombrePlantilla.Name = "ewNombrePlantilla";
            this.ewNombrePlantilla.Size = new System.Drawing.Size(55, 17);
            this.ewNombrePlantilla.TabIndex = 0;
            this.ewNombrePlantilla.Text = "Plantilla:";
            // 
            // ewLabelDescripionPlantilla
            // 
            this.ewLabelDescripionPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDescripionPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLabelDescripionPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelDescripionPlantilla.Location = new System.Drawing.Point(15, 0);
            this.ewLabelDescripionPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewLabelDescripionPlantilla.Name = "ewLabelDescripionPlantilla";
            this.ewLabelDescripionPlantilla.Size = new System.Drawing.Size(714, 37);
            this.ewLabelDescripionPlantilla.TabIndex = 1;
            this.ewLabelDescripionPlantilla.Text = "Si desea generar el comunicado con una plantilla de tipo: Cirular modelo 347 previamente creada, seleccione la plantilla. En caso contrario déjela vacia y se generará con la información del listado.";
            // 
            // ComunicadoAsistenteConfiguracionDestinatarios
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewTableDestinatarios);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ComunicadoAsistenteConfiguracionDestinatarios";
            this.Size = new System.Drawing.Size(753, 402);
            this.ewTableDestinatarios.ResumeLayout(false);
            this.ewTableDestinatarios.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewPanelDestinatarios.ResumeLayout(false);
            this.ewPanelDestinatarios.PerformLayout();
            this.ewPanelTituloPlantilla.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewtablelayoutpanel ewTableDestinatarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcombobox ewComboTipoComunicado;
        private brinoria.objetos.ewcheckbox ewCkBaja;
        private brinoria.objetos.ewlabel ewLabelMismoDest;
        private brinoria.objetos.ewlabel ewPosicionar;
        private brinoria.objetos.ewpanel ewPanelDestinatarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPlantilla;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewNombrePlantilla;
        private brinoria.txtbox.UserControls.txtPlantillasComunicados txtPlantillasComunicados1;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel ewLabelDescripionPlantilla;
    }
}
