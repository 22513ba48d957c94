namespace gardenix.services.Visual.Forms
{
    partial class frmTipoGastos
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTipoGastos));
            this.ewlabelMascara = new brinoria.objetos.ewlabel();
            this.ewtextboxMascara = new brinoria.objetos.ewtextbox();
            this.ewlabelCoste = new brinoria.objetos.ewlabel();
            this.ewnumericupdownCoste = new brinoria.objetos.ewnumericupdown();
            this.ewlabelGrupo = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcheckboxFacturable = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxUsarCoste = new brinoria.objetos.ewcheckbox();
            this.txtGrupo = new gardenix.services.Visual.UserControls.txtGrupTipGas();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCoste)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.No;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(445, 24);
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
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(584, 207);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtextboxMascara);
            this.tpGeneral.Controls.Add(this.ewlabelCoste);
            this.tpGeneral.Controls.Add(this.ewlabelMascara);
            this.tpGeneral.Controls.Add(this.ewnumericupdownCoste);
            this.tpGeneral.Controls.Add(this.ewlabelGrupo);
            this.tpGeneral.Controls.Add(this.ewcheckboxUsarCoste);
            this.tpGeneral.Controls.Add(this.txtGrupo);
            this.tpGeneral.Controls.Add(this.ewlabel1);
            this.tpGeneral.Controls.Add(this.ewcheckboxFacturable);
            this.tpGeneral.Controls.Add(this.txtArticulo);
            this.tpGeneral.Size = new System.Drawing.Size(576, 175);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 358);
            this._oToolStripContainer.Size = new System.Drawing.Size(584, 358);
            // 
            // ewPanelTituloLineaDetalles
            // 
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(573, 26);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(573, 26);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(0, 1);
            // 
            // ewlabelMascara
            // 
            this.ewlabelMascara._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelMascara.AutoSize = true;
            this.ewlabelMascara.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMascara.Location = new System.Drawing.Point(314, 22);
            this.ewlabelMascara.Name = "ewlabelMascara";
            this.ewlabelMascara.Size = new System.Drawing.Size(61, 17);
            this.ewlabelMascara.TabIndex = 1;
            this.ewlabelMascara.Text = "Mascara:";
            this.ewlabelMascara.Visible = false;
            // 
            // ewtextboxMascara
            // 
            this.ewtextboxMascara._CanChangeStyle = false;
            this.ewtextboxMascara._DescripcionError = "";
            this.ewtextboxMascara._EditMode = false;
            this.ewtextboxMascara._ErrorValidation = false;
            this.ewtextboxMascara._NoMostrarTecladoTactil = false;
            this.ewtextboxMascara._PasswordChar = '\0';
            this.ewtextboxMascara._PermitirConfigUser = true;
            this.ewtextboxMascara._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxMascara._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxMascara._SoloNumeros = false;
            this.ewtextboxMascara._Tactil_Teclat_Numeric = false;
            this.ewtextboxMascara._Tooltip = "";
            this.ewtextboxMascara.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxMascara.Location = new System.Drawing.Point(391, 19);
            this.ewtextboxMascara.MaxLength = 0;
            this.ewtextboxMascara.Name = "ewtextboxMascara";
            this.ewtextboxMascara.Size = new System.Drawing.Size(174, 24);
            this.ewtextboxMascara.TabIndex = 2;
            this.ewtextboxMascara.Visible = false;
            // 
            // ewlabelCoste
            // 
            this.ewlabelCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelCoste.AutoSize = true;
            this.ewlabelCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCoste.Location = new System.Drawing.Point(314, 58);
            this.ewlabelCoste.Name = "ewlabelCoste";
            this.ewlabelCoste.Size = new System.Drawing.Size(44, 17);
            this.ewlabelCoste.TabIndex = 3;
            this.ewlabelCoste.Text = "Coste:";
            this.ewlabelCoste.Visible = false;
            // 
            // ewnumericupdownCoste
            // 
            this.ewnumericupdownCoste._DescripcionError = "";
            this.ewnumericupdownCoste._EditMode = false;
            this.ewnumericupdownCoste._ErrorValidation = false;
            this.ewnumericupdownCoste._PermitirConfigUser = true;
            this.ewnumericupdownCoste._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownCoste._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownCoste._ReadOnly = false;
            this.ewnumericupdownCoste._SelectOnEntry = false;
            this.ewnumericupdownCoste._Tooltip = "";
            this.ewnumericupdownCoste.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericupdownCoste.DecimalPlaces = 2;
            this.ewnumericupdownCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownCoste.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericupdownCoste.Location = new System.Drawing.Point(401, 49);
            this.ewnumericupdownCoste.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.ewnumericupdownCoste.Name = "ewnumericupdownCoste";
            this.ewnumericupdownCoste.Size = new System.Drawing.Size(164, 24);
            this.ewnumericupdownCoste.TabIndex = 4;
            this.ewnumericupdownCoste.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownCoste.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewnumericupdownCoste.Visible = false;
            // 
            // ewlabelGrupo
            // 
            this.ewlabelGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelGrupo.AutoSize = true;
            this.ewlabelGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelGrupo.Location = new System.Drawing.Point(17, 14);
            this.ewlabelGrupo.Name = "ewlabelGrupo";
            this.ewlabelGrupo.Size = new System.Drawing.Size(48, 17);
            this.ewlabelGrupo.TabIndex = 5;
            this.ewlabelGrupo.Text = "Grupo:";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._AnchoCombo = 0;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._CrearManteSiCodigoNoExiste = true;
            this.txtArticulo._DescripcionError = "";
            this.txtArticulo._EditMode = false;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._PermitirConfigUser = true;
            this.txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(151, 40);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(330, 25);
            this.txtArticulo.TabIndex = 7;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(17, 44);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(129, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Concepto facturable:";
            // 
            // ewcheckboxFacturable
            // 
            this.ewcheckboxFacturable._DescripcionError = "";
            this.ewcheckboxFacturable._EditMode = false;
            this.ewcheckboxFacturable._GuardarEnSettings = false;
            this.ewcheckboxFacturable._OpcionConfiguracion = "";
            this.ewcheckboxFacturable._PermitirConfigUser = true;
            this.ewcheckboxFacturable._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxFacturable._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxFacturable.AutoSize = true;
            this.ewcheckboxFacturable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxFacturable.Location = new System.Drawing.Point(151, 76);
            this.ewcheckboxFacturable.Name = "ewcheckboxFacturable";
            this.ewcheckboxFacturable.Size = new System.Drawing.Size(87, 21);
            this.ewcheckboxFacturable.TabIndex = 9;
            this.ewcheckboxFacturable.Text = "Facturable";
            this.ewcheckboxFacturable.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxUsarCoste
            // 
            this.ewcheckboxUsarCoste._DescripcionError = "";
            this.ewcheckboxUsarCoste._EditMode = false;
            this.ewcheckboxUsarCoste._GuardarEnSettings = false;
            this.ewcheckboxUsarCoste._OpcionConfiguracion = "";
            this.ewcheckboxUsarCoste._PermitirConfigUser = true;
            this.ewcheckboxUsarCoste._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxUsarCoste._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxUsarCoste.AutoSize = true;
            this.ewcheckboxUsarCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxUsarCoste.Location = new System.Drawing.Point(151, 103);
            this.ewcheckboxUsarCoste.Name = "ewcheckboxUsarCoste";
            this.ewcheckboxUsarCoste.Size = new System.Drawing.Size(368, 21);
            this.ewcheckboxUsarCoste.TabIndex = 10;
            this.ewcheckboxUsarCoste.Text = "Utilizar coste como precio de venta al generar documento";
            this.ewcheckboxUsarCoste.UseVisualStyleBackColor = true;
            // 
            // txtGrupo
            // 
            this.txtGrupo._Alto_Despleg_Combo = 106;
            this.txtGrupo._Ancho_Despleg_Combo = 197;
            this.txtGrupo._AnchoCombo = 0;
            this.txtGrupo._Autoload_Mante_FirstValue = false;
            this.txtGrupo._CaracterAncho = ' ';
            this.txtGrupo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrupo._CrearManteSiCodigoNoExiste = true;
            this.txtGrupo._DescripcionError = "";
            this.txtGrupo._EditMode = false;
            this.txtGrupo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupo._ListaTodosCodigos")));
            this.txtGrupo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtGrupo._Mostrar_Mensaje = true;
            this.txtGrupo._PermitirConfigUser = true;
            this.txtGrupo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtGrupo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupo.Location = new System.Drawing.Point(151, 10);
            this.txtGrupo.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrupo.Name = "txtGrupo";
            this.txtGrupo.Size = new System.Drawing.Size(407, 25);
            this.txtGrupo.TabIndex = 6;
            // 
            // frmTipoGastos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 391);
            this.Name = "frmTipoGastos";
            this.Text = "Mantenimiento de Tipos de Coste";
            this.Load += new System.EventHandler(this.frmTipoGastos_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCoste)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelMascara;
        private brinoria.objetos.ewtextbox ewtextboxMascara;
        private brinoria.objetos.ewlabel ewlabelCoste;
        private brinoria.objetos.ewnumericupdown ewnumericupdownCoste;
        private brinoria.objetos.ewlabel ewlabelGrupo;
        private gardenix.services.Visual.UserControls.txtGrupTipGas txtGrupo;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.objetos.ewcheckbox ewcheckboxFacturable;
        private brinoria.objetos.ewcheckbox ewcheckboxUsarCoste;
    }
}
