namespace brinoria.formul.UserControls
{
    partial class PanelComunicados
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelComunicados));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewCkGenerarComunicado = new brinoria.objetos.ewcheckbox();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewCkCrearDestinatarios = new brinoria.objetos.ewcheckbox();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewComboTipoComunicado = new brinoria.objetos.ewcombobox();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.txtPlantillaComunicados = new brinoria.txtbox.UserControls.txtPlantillaComunicado();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewCkCrearComunicado = new brinoria.objetos.ewcheckbox();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewCkMostrarComunicado = new brinoria.objetos.ewcheckbox();
            this.btAceptar = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 346F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel8, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel7, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel6, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 5);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 8;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(346, 579);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.btAceptar);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 320);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(346, 259);
            this.ewpanel8.TabIndex = 4;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewCkGenerarComunicado);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 280);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(346, 40);
            this.ewpanel7.TabIndex = 7;
            // 
            // ewCkGenerarComunicado
            // 
            this.ewCkGenerarComunicado._DescripcionError = "";
            this.ewCkGenerarComunicado._DescripcionOpcional = null;
            this.ewCkGenerarComunicado._EditMode = false;
            this.ewCkGenerarComunicado._EsOpcionalConfigUser = false;
            this.ewCkGenerarComunicado._GuardarEnSettings = false;
            this.ewCkGenerarComunicado._OpcionConfiguracion = "";
            this.ewCkGenerarComunicado._PermitirConfigUser = true;
            this.ewCkGenerarComunicado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkGenerarComunicado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkGenerarComunicado._UsuarioPermiteConfigUser = false;
            this.ewCkGenerarComunicado.AutoSize = true;
            this.ewCkGenerarComunicado.Checked = true;
            this.ewCkGenerarComunicado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkGenerarComunicado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkGenerarComunicado.Location = new System.Drawing.Point(15, 10);
            this.ewCkGenerarComunicado.Name = "ewCkGenerarComunicado";
            this.ewCkGenerarComunicado.Size = new System.Drawing.Size(149, 21);
            this.ewCkGenerarComunicado.TabIndex = 1;
            this.ewCkGenerarComunicado.Text = "Generar comunicado";
            this.ewCkGenerarComunicado.UseVisualStyleBackColor = true;
            this.ewCkGenerarComunicado.CheckedChanged += new System.EventHandler(this.ewCkGenerarComunicado_CheckedChanged);
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewCkCrearDestinatarios);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 120);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(346, 40);
            this.ewpanel6.TabIndex = 6;
            // 
            // ewCkCrearDestinatarios
            // 
            this.ewCkCrearDestinatarios._DescripcionError = "";
            this.ewCkCrearDestinatarios._DescripcionOpcional = null;
            this.ewCkCrearDestinatarios._EditMode = false;
            this.ewCkCrearDestinatarios._EsOpcionalConfigUser = false;
            this.ewCkCrearDestinatarios._GuardarEnSettings = false;
            this.ewCkCrearDestinatarios._OpcionConfiguracion = "";
            this.ewCkCrearDestinatarios._PermitirConfigUser = true;
            this.ewCkCrearDestinatarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkCrearDestinatarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkCrearDestinatarios._UsuarioPermiteConfigUser = false;
            this.ewCkCrearDestinatarios.AutoSize = true;
            this.ewCkCrearDestinatarios.Checked = true;
            this.ewCkCrearDestinatarios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkCrearDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkCrearDestinatarios.Location = new System.Drawing.Point(15, 10);
            this.ewCkCrearDestinatarios.Name = "ewCkCrearDestinatarios";
            this.ewCkCrearDestinatarios.Size = new System.Drawing.Size(197, 21);
            this.ewCkCrearDestinatarios.TabIndex = 0;
            this.ewCkCrearDestinatarios.Text = "Crear grupo de destinatarios";
            this.ewCkCrearDestinatarios.UseVisualStyleBackColor = true;
            // 
            // ewpanel5
            // 
            this.ewpanel5.AutoSize = true;
            this.ewpanel5.Controls.Add(this.ewComboTipoComunicado);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 80);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(346, 40);
            this.ewpanel5.TabIndex = 5;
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
            this.ewComboTipoComunicado.Location = new System.Drawing.Point(15, 10);
            this.ewComboTipoComunicado.Name = "ewComboTipoComunicado";
            this.ewComboTipoComunicado.Size = new System.Drawing.Size(318, 24);
            this.ewComboTipoComunicado.TabIndex = 0;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.Controls.Add(this.ewlabel1);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(346, 80);
            this.ewpanel4.TabIndex = 4;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 10);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Padding = new System.Windows.Forms.Padding(5);
            this.ewlabel1.Size = new System.Drawing.Size(316, 68);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Se usará el resultado del listado como grupo de destinatarios para el envio del c" +
    "omunicado.";
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtPlantillaComunicados);
            this.ewpanel2.Controls.Add(this.ewlabel2);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 200);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(346, 40);
            this.ewpanel2.TabIndex = 2;
            // 
            // txtPlantillaComunicados
            // 
            this.txtPlantillaComunicados._Alto_Despleg_Combo = 106;
            this.txtPlantillaComunicados._Ancho_Despleg_Combo = 197;
            this.txtPlantillaComunicados._AnchoCombo = 0;
            this.txtPlantillaComunicados._Autoload_Mante_FirstValue = false;
            this.txtPlantillaComunicados._CaracterAncho = ' ';
            this.txtPlantillaComunicados._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillaComunicados._ColumnasMultiLine")));
            this.txtPlantillaComunicados._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaComunicados._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaComunicados._DescripcionError = "";
            this.txtPlantillaComunicados._DescripcionOpcional = null;
            this.txtPlantillaComunicados._EditMode = false;
            this.txtPlantillaComunicados._EsOpcionalConfigUser = false;
            this.txtPlantillaComunicados._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicados._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaComunicados._ListaTodosCodigos")));
            this.txtPlantillaComunicados._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaComunicados._Mostrar_Mensaje = true;
            this.txtPlantillaComunicados._PermitirConfigUser = true;
            this.txtPlantillaComunicados._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaComunicados._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaComunicados._UsuarioPermiteConfigUser = false;
            this.txtPlantillaComunicados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicados.Location = new System.Drawing.Point(101, 8);
            this.txtPlantillaComunicados.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaComunicados.Name = "txtPlantillaComunicados";
            this.txtPlantillaComunicados.Size = new System.Drawing.Size(230, 25);
            this.txtPlantillaComunicados.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(37, 12);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(55, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Plantilla:";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewCkCrearComunicado);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 160);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(200, 40);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewCkCrearComunicado
            // 
            this.ewCkCrearComunicado._DescripcionError = "";
            this.ewCkCrearComunicado._DescripcionOpcional = null;
            this.ewCkCrearComunicado._EditMode = false;
            this.ewCkCrearComunicado._EsOpcionalConfigUser = false;
            this.ewCkCrearComunicado._GuardarEnSettings = false;
            this.ewCkCrearComunicado._OpcionConfiguracion = "";
            this.ewCkCrearComunicado._PermitirConfigUser = true;
            this.ewCkCrearComunicado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkCrearComunicado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkCrearComunicado._UsuarioPermiteConfigUser = false;
            this.ewCkCrearComunicado.AutoSize = true;
            this.ewCkCrearComunicado.Checked = true;
            this.ewCkCrearComunicado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkCrearComunicado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkCrearComunicado.Location = new System.Drawing.Point(15, 10);
            this.ewCkCrearComunicado.Name = "ewCkCrearComunicado";
            this.ewCkCrearComunicado.Size = new System.Drawing.Size(134, 21);
            this.ewCkCrearComunicado.TabIndex = 0;
            this.ewCkCrearComunicado.Text = "Crear comunicado";
            this.ewCkCrearComunicado.UseVisualStyleBackColor = true;
            this.ewCkCrearComunicado.CheckedChanged += new System.EventHandler(this.ewCkCrearComunicado_CheckedChanged);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewCkMostrarComunicado);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 240);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(346, 40);
            this.ewpanel3.TabIndex = 3;
            // 
            // ewCkMostrarComunicado
            // 
            this.ewCkMostrarComunicado._DescripcionError = "";
            this.ewCkMostrarComunicado._DescripcionOpcional = null;
            this.ewCkMostrarComunicado._EditMode = false;
            this.ewCkMostrarComunicado._EsOpcionalConfigUser = false;
            this.ewCkMostrarComunicado._GuardarEnSettings = false;
            this.ewCkMostrarComunicado._OpcionConfiguracion = "";
            this.ewCkMostrarComunicado._PermitirConfigUser = true;
            this.ewCkMostrarComunicado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkMostrarComunicado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkMostrarComunicado._UsuarioPermiteConfigUser = false;
            this.ewCkMostrarComunicado.AutoSize = true;
            this.ewCkMostrarComunicado.Checked = true;
            this.ewCkMostrarComunicado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkMostrarComunicado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkMostrarComunicado.Location = new System.Drawing.Point(15, 10);
            this.ewCkMostrarComunicado.Name = "ewCkMostrarComunicado";
            this.ewCkMostrarComunicado.Size = new System.Drawing.Size(194, 21);
            this.ewCkMostrarComunicado.TabIndex = 1;
            this.ewCkMostrarComunicado.Text = "Mostrar comunicado creado";
            this.ewCkMostrarComunicado.UseVisualStyleBackColor = true;
            // 
            // btAceptar
            // 
            this.btAceptar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAceptar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAceptar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAceptar._Tooltip = "";
            this.btAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAceptar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAceptar.Location = new System.Drawing.Point(205, 16);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(126, 40);
            this.btAceptar.TabIndex = 0;
            this.btAceptar.Text = "Aceptar";
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // PanelComunicados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "PanelComunicados";
            this.Size = new System.Drawing.Size(346, 579);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel7.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewbutton btAceptar;
        private brinoria.objetos.ewcheckbox ewCkGenerarComunicado;
        private brinoria.objetos.ewcheckbox ewCkCrearDestinatarios;
        private brinoria.objetos.ewcombobox ewComboTipoComunicado;
        private brinoria.objetos.ewcheckbox ewCkCrearComunicado;
        private brinoria.objetos.ewcheckbox ewCkMostrarComunicado;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtPlantillaComunicado txtPlantillaComunicados;
    }
}
