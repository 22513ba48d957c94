namespace brinoria.formul.Forms
{
    partial class frmEtiquetasPropiedades
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEtiquetasPropiedades));
            this.lblFormato = new brinoria.objetos.ewlabel();
            this.lblSeleccioneImpresora = new brinoria.objetos.ewlabel();
            this.txtEtiqueta = new brinoria.objetos.ewtextbox();
            this.lblFormatoLabel = new brinoria.objetos.ewlabel();
            this.lblEsImpresoraEtiquetas = new brinoria.objetos.ewlabel();
            this.ewradiobuttonGroup1 = new brinoria.objetos.ewradiobuttonGroup();
            this.rbImpEtiquetasNo = new brinoria.objetos.ewradiobutton();
            this.rbImpEtiquetasSi = new brinoria.objetos.ewradiobutton();
            this.lblPredeterminado = new brinoria.objetos.ewlabel();
            this.ewradiobuttonGroup2 = new brinoria.objetos.ewradiobuttonGroup();
            this.rbPredetNo = new brinoria.objetos.ewradiobutton();
            this.rbPredetSi = new brinoria.objetos.ewradiobutton();
            this.btnDisenyEtiqueta = new brinoria.objetos.ewbutton();
            this.ewPanelTituloEtiqueta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloImpresora = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cbImpresoras = new brinoria.nortatro.PrinterSelector();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewradiobuttonGroup1.SuspendLayout();
            this.ewradiobuttonGroup2.SuspendLayout();
            this.ewPanelTituloEtiqueta._Panel.SuspendLayout();
            this.ewPanelTituloEtiqueta.SuspendLayout();
            this.ewPanelTituloImpresora._Panel.SuspendLayout();
            this.ewPanelTituloImpresora.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(249, 343);
            this.btDocCancelar1.Size = new System.Drawing.Size(114, 44);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 157);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(129, 343);
            this.btDocAceptar1.Size = new System.Drawing.Size(114, 44);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblFormato
            // 
            this.lblFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFormato.AutoSize = true;
            this.lblFormato.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormato.Location = new System.Drawing.Point(199, 32);
            this.lblFormato.Name = "lblFormato";
            this.lblFormato.Size = new System.Drawing.Size(0, 16);
            this.lblFormato.TabIndex = 2;
            // 
            // lblSeleccioneImpresora
            // 
            this.lblSeleccioneImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSeleccioneImpresora.AutoSize = true;
            this.lblSeleccioneImpresora.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblSeleccioneImpresora.Location = new System.Drawing.Point(10, 28);
            this.lblSeleccioneImpresora.Name = "lblSeleccioneImpresora";
            this.lblSeleccioneImpresora.Size = new System.Drawing.Size(332, 32);
            this.lblSeleccioneImpresora.TabIndex = 3;
            this.lblSeleccioneImpresora.Text = "Seleccione la impresora que desea utilizar para imprimir\r\neste formato";
            // 
            // txtEtiqueta
            // 
            this.txtEtiqueta._CanChangeStyle = false;
            this.txtEtiqueta._DescripcionError = "";
            this.txtEtiqueta._EditMode = false;
            this.txtEtiqueta._ErrorValidation = false;
            this.txtEtiqueta._NoMostrarTecladoTactil = false;
            this.txtEtiqueta._PasswordChar = '\0';
            this.txtEtiqueta._PermitirConfigUser = true;
            this.txtEtiqueta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEtiqueta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEtiqueta._SoloNumeros = false;
            this.txtEtiqueta._Tactil_Teclat_Numeric = false;
            this.txtEtiqueta._Tooltip = "";
            this.txtEtiqueta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEtiqueta.Location = new System.Drawing.Point(202, 29);
            this.txtEtiqueta.Name = "txtEtiqueta";
            this.txtEtiqueta.Size = new System.Drawing.Size(131, 22);
            this.txtEtiqueta.TabIndex = 5;
            this.txtEtiqueta.Visible = false;
            // 
            // lblFormatoLabel
            // 
            this.lblFormatoLabel._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFormatoLabel.AutoSize = true;
            this.lblFormatoLabel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFormatoLabel.Location = new System.Drawing.Point(12, 32);
            this.lblFormatoLabel.Name = "lblFormatoLabel";
            this.lblFormatoLabel.Size = new System.Drawing.Size(128, 16);
            this.lblFormatoLabel.TabIndex = 4;
            this.lblFormatoLabel.Text = "Formato de etiqueta:";
            // 
            // lblEsImpresoraEtiquetas
            // 
            this.lblEsImpresoraEtiquetas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEsImpresoraEtiquetas.AutoSize = true;
            this.lblEsImpresoraEtiquetas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEsImpresoraEtiquetas.Location = new System.Drawing.Point(10, 113);
            this.lblEsImpresoraEtiquetas.Name = "lblEsImpresoraEtiquetas";
            this.lblEsImpresoraEtiquetas.Size = new System.Drawing.Size(289, 16);
            this.lblEsImpresoraEtiquetas.TabIndex = 6;
            this.lblEsImpresoraEtiquetas.Text = "¿Es una impresora para impresión de etiquetas?";
            // 
            // ewradiobuttonGroup1
            // 
            this.ewradiobuttonGroup1._DescripcionError = "";
            this.ewradiobuttonGroup1._EditMode = false;
            this.ewradiobuttonGroup1._PermitirConfigUser = true;
            this.ewradiobuttonGroup1._SelectedItemIndex = -1;
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1.Controls.Add(this.rbImpEtiquetasNo);
            this.ewradiobuttonGroup1.Controls.Add(this.rbImpEtiquetasSi);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(13, 142);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(327, 27);
            this.ewradiobuttonGroup1.TabIndex = 7;
            // 
            // rbImpEtiquetasNo
            // 
            this.rbImpEtiquetasNo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbImpEtiquetasNo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbImpEtiquetasNo.AutoSize = true;
            this.rbImpEtiquetasNo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbImpEtiquetasNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbImpEtiquetasNo.Location = new System.Drawing.Point(54, 3);
            this.rbImpEtiquetasNo.Name = "rbImpEtiquetasNo";
            this.rbImpEtiquetasNo.Size = new System.Drawing.Size(42, 20);
            this.rbImpEtiquetasNo.TabIndex = 1;
            this.rbImpEtiquetasNo.TabStop = true;
            this.rbImpEtiquetasNo.Text = "No";
            this.rbImpEtiquetasNo.UseVisualStyleBackColor = true;
            // 
            // rbImpEtiquetasSi
            // 
            this.rbImpEtiquetasSi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbImpEtiquetasSi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbImpEtiquetasSi.AutoSize = true;
            this.rbImpEtiquetasSi.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbImpEtiquetasSi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbImpEtiquetasSi.Location = new System.Drawing.Point(10, 3);
            this.rbImpEtiquetasSi.Name = "rbImpEtiquetasSi";
            this.rbImpEtiquetasSi.Size = new System.Drawing.Size(38, 20);
            this.rbImpEtiquetasSi.TabIndex = 0;
            this.rbImpEtiquetasSi.TabStop = true;
            this.rbImpEtiquetasSi.Text = "Si";
            this.rbImpEtiquetasSi.UseVisualStyleBackColor = true;
            // 
            // lblPredeterminado
            // 
            this.lblPredeterminado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPredeterminado.AutoSize = true;
            this.lblPredeterminado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPredeterminado.Location = new System.Drawing.Point(13, 184);
            this.lblPredeterminado.Name = "lblPredeterminado";
            this.lblPredeterminado.Size = new System.Drawing.Size(293, 16);
            this.lblPredeterminado.TabIndex = 8;
            this.lblPredeterminado.Text = "¿Desea que este sea el formato predeterminado?";
            // 
            // ewradiobuttonGroup2
            // 
            this.ewradiobuttonGroup2._DescripcionError = "";
            this.ewradiobuttonGroup2._EditMode = false;
            this.ewradiobuttonGroup2._PermitirConfigUser = true;
            this.ewradiobuttonGroup2._SelectedItemIndex = -1;
            this.ewradiobuttonGroup2._Tooltip = "";
            this.ewradiobuttonGroup2.Controls.Add(this.rbPredetNo);
            this.ewradiobuttonGroup2.Controls.Add(this.rbPredetSi);
            this.ewradiobuttonGroup2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup2.Location = new System.Drawing.Point(13, 212);
            this.ewradiobuttonGroup2.Name = "ewradiobuttonGroup2";
            this.ewradiobuttonGroup2.Size = new System.Drawing.Size(329, 27);
            this.ewradiobuttonGroup2.TabIndex = 9;
            // 
            // rbPredetNo
            // 
            this.rbPredetNo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbPredetNo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbPredetNo.AutoSize = true;
            this.rbPredetNo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbPredetNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPredetNo.Location = new System.Drawing.Point(54, 3);
            this.rbPredetNo.Name = "rbPredetNo";
            this.rbPredetNo.Size = new System.Drawing.Size(42, 20);
            this.rbPredetNo.TabIndex = 1;
            this.rbPredetNo.TabStop = true;
            this.rbPredetNo.Text = "No";
            this.rbPredetNo.UseVisualStyleBackColor = true;
            // 
            // rbPredetSi
            // 
            this.rbPredetSi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbPredetSi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbPredetSi.AutoSize = true;
            this.rbPredetSi.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbPredetSi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPredetSi.Location = new System.Drawing.Point(10, 3);
            this.rbPredetSi.Name = "rbPredetSi";
            this.rbPredetSi.Size = new System.Drawing.Size(38, 20);
            this.rbPredetSi.TabIndex = 0;
            this.rbPredetSi.TabStop = true;
            this.rbPredetSi.Text = "Si";
            this.rbPredetSi.UseVisualStyleBackColor = true;
            // 
            // btnDisenyEtiqueta
            // 
            this.btnDisenyEtiqueta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnDisenyEtiqueta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnDisenyEtiqueta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnDisenyEtiqueta._Tooltip = "";
            this.btnDisenyEtiqueta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnDisenyEtiqueta.Location = new System.Drawing.Point(10, 343);
            this.btnDisenyEtiqueta.Name = "btnDisenyEtiqueta";
            this.btnDisenyEtiqueta.Size = new System.Drawing.Size(111, 44);
            this.btnDisenyEtiqueta.TabIndex = 11;
            this.btnDisenyEtiqueta.Text = "&Modificar";
            this.btnDisenyEtiqueta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDisenyEtiqueta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDisenyEtiqueta.UseVisualStyleBackColor = true;
            this.btnDisenyEtiqueta.Click += new System.EventHandler(this.btnDisenyEtiqueta_Click);
            // 
            // ewPanelTituloEtiqueta
            // 
            // 
            // ewPanelTituloEtiqueta._Panel
            // 
            this.ewPanelTituloEtiqueta._Panel.AllowDrop = true;
            this.ewPanelTituloEtiqueta._Panel.Controls.Add(this.txtEtiqueta);
            this.ewPanelTituloEtiqueta._Panel.Controls.Add(this.lblFormatoLabel);
            this.ewPanelTituloEtiqueta._Panel.Controls.Add(this.lblFormato);
            this.ewPanelTituloEtiqueta._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloEtiqueta._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloEtiqueta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEtiqueta._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloEtiqueta._Panel.Name = "_Panel";
            this.ewPanelTituloEtiqueta._Panel.Size = new System.Drawing.Size(351, 60);
            this.ewPanelTituloEtiqueta._Panel.TabIndex = 1;
            this.ewPanelTituloEtiqueta._Titulo = "Etiqueta";
            this.ewPanelTituloEtiqueta.AllowDrop = true;
            this.ewPanelTituloEtiqueta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEtiqueta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEtiqueta.Location = new System.Drawing.Point(12, 10);
            this.ewPanelTituloEtiqueta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEtiqueta.Name = "ewPanelTituloEtiqueta";
            this.ewPanelTituloEtiqueta.Size = new System.Drawing.Size(351, 60);
            this.ewPanelTituloEtiqueta.TabIndex = 12;
            // 
            // ewPanelTituloImpresora
            // 
            // 
            // ewPanelTituloImpresora._Panel
            // 
            this.ewPanelTituloImpresora._Panel.AllowDrop = true;
            this.ewPanelTituloImpresora._Panel.Controls.Add(this.cbImpresoras);
            this.ewPanelTituloImpresora._Panel.Controls.Add(this.lblSeleccioneImpresora);
            this.ewPanelTituloImpresora._Panel.Controls.Add(this.ewradiobuttonGroup2);
            this.ewPanelTituloImpresora._Panel.Controls.Add(this.ewradiobuttonGroup1);
            this.ewPanelTituloImpresora._Panel.Controls.Add(this.lblEsImpresoraEtiquetas);
            this.ewPanelTituloImpresora._Panel.Controls.Add(this.lblPredeterminado);
            this.ewPanelTituloImpresora._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloImpresora._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloImpresora._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImpresora._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloImpresora._Panel.Name = "_Panel";
            this.ewPanelTituloImpresora._Panel.Size = new System.Drawing.Size(351, 248);
            this.ewPanelTituloImpresora._Panel.TabIndex = 1;
            this.ewPanelTituloImpresora._Titulo = "Impresora";
            this.ewPanelTituloImpresora.AllowDrop = true;
            this.ewPanelTituloImpresora.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloImpresora.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloImpresora.Location = new System.Drawing.Point(12, 80);
            this.ewPanelTituloImpresora.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloImpresora.Name = "ewPanelTituloImpresora";
            this.ewPanelTituloImpresora.Size = new System.Drawing.Size(351, 248);
            this.ewPanelTituloImpresora.TabIndex = 13;
            // 
            // cbImpresoras
            // 
            this.cbImpresoras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cbImpresoras.Location = new System.Drawing.Point(11, 74);
            this.cbImpresoras.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbImpresoras.Name = "cbImpresoras";
            this.cbImpresoras.Printer = "";
            this.cbImpresoras.ShowButtonConfigurations = false;
            this.cbImpresoras.Size = new System.Drawing.Size(329, 26);
            this.cbImpresoras.TabIndex = 11;
            // 
            // frmEtiquetasPropiedades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 395);
            this.Controls.Add(this.ewPanelTituloImpresora);
            this.Controls.Add(this.ewPanelTituloEtiqueta);
            this.Controls.Add(this.btnDisenyEtiqueta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmEtiquetasPropiedades";
            this.Text = "Propiedades del formato";
            this.Shown += new System.EventHandler(this.frmEtiquetasPropiedades_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btnDisenyEtiqueta, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloEtiqueta, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloImpresora, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            this.ewradiobuttonGroup2.ResumeLayout(false);
            this.ewradiobuttonGroup2.PerformLayout();
            this.ewPanelTituloEtiqueta._Panel.ResumeLayout(false);
            this.ewPanelTituloEtiqueta._Panel.PerformLayout();
            this.ewPanelTituloEtiqueta.ResumeLayout(false);
            this.ewPanelTituloImpresora._Panel.ResumeLayout(false);
            this.ewPanelTituloImpresora._Panel.PerformLayout();
            this.ewPanelTituloImpresora.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private objetos.ewlabel lblFormato;
        private objetos.ewlabel lblSeleccioneImpresora;
        private objetos.ewlabel lblEsImpresoraEtiquetas;
        private objetos.ewradiobuttonGroup ewradiobuttonGroup1;
        private objetos.ewradiobutton rbImpEtiquetasNo;
        private objetos.ewradiobutton rbImpEtiquetasSi;
        private objetos.ewlabel lblPredeterminado;
        private objetos.ewradiobuttonGroup ewradiobuttonGroup2;
        private objetos.ewradiobutton rbPredetNo;
        private objetos.ewradiobutton rbPredetSi;
        private objetos.ewlabel lblFormatoLabel;
        private objetos.ewtextbox txtEtiqueta;
        private objetos.ewbutton btnDisenyEtiqueta;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloEtiqueta;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloImpresora;
        private brinoria.nortatro.PrinterSelector cbImpresoras;
    }
}
