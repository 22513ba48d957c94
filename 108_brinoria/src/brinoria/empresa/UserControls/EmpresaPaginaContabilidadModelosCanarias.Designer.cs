namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaContabilidadModelosCanarias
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewTabModelos = new System.Windows.Forms.TabPage();
            this.ewTabControlConfig = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewcheckboxOperacionesTercerasPersonas = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxInscritoDevMensual = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxAcogidoRegimenEspecial = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxExonerado = new brinoria.objetos.ewcheckbox();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTabConfigModelos = new System.Windows.Forms.TabPage();
            this.tabPageActividades = new System.Windows.Forms.TabPage();
            this.ewpanelActividades = new brinoria.objetos.ewpanel();
            this.ewTabControlConfig.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.tabPageActividades.SuspendLayout();
            this.ewpanelActividades.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewTabModelos
            // 
            this.ewTabModelos.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabModelos.Location = new System.Drawing.Point(4, 25);
            this.ewTabModelos.Name = "ewTabModelos";
            this.ewTabModelos.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabModelos.Size = new System.Drawing.Size(1020, 481);
            this.ewTabModelos.TabIndex = 1;
            this.ewTabModelos.Text = "Modelos";
            // 
            // ewTabControlConfig
            // 
            this.ewTabControlConfig._NavegacionTeclasEspeciales = false;
            this.ewTabControlConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabControlConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabControlConfig.Controls.Add(this.tabPage1);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigModelos);
            this.ewTabControlConfig.Controls.Add(this.tabPageActividades);
            this.ewTabControlConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabControlConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabControlConfig.Location = new System.Drawing.Point(0, 0);
            this.ewTabControlConfig.Name = "ewTabControlConfig";
            this.ewTabControlConfig.SelectedIndex = 0;
            this.ewTabControlConfig.Size = new System.Drawing.Size(1028, 510);
            this.ewTabControlConfig.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewtablelayoutpanel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1020, 481);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "General";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 5;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1014, 475);
            this.ewtablelayoutpanel1.TabIndex = 6;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewcheckboxOperacionesTercerasPersonas);
            this.ewpanel1.Controls.Add(this.ewcheckboxInscritoDevMensual);
            this.ewpanel1.Controls.Add(this.ewcheckboxAcogidoRegimenEspecial);
            this.ewpanel1.Controls.Add(this.ewcheckboxExonerado);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel1.Size = new System.Drawing.Size(1014, 123);
            this.ewpanel1.TabIndex = 7;
            // 
            // ewcheckboxOperacionesTercerasPersonas
            // 
            this.ewcheckboxOperacionesTercerasPersonas._GuardarEnSettings = false;
            this.ewcheckboxOperacionesTercerasPersonas._OpcionConfiguracion = "";
            this.ewcheckboxOperacionesTercerasPersonas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxOperacionesTercerasPersonas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxOperacionesTercerasPersonas.AutoSize = true;
            this.ewcheckboxOperacionesTercerasPersonas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxOperacionesTercerasPersonas.Location = new System.Drawing.Point(18, 94);
            this.ewcheckboxOperacionesTercerasPersonas.Name = "ewcheckboxOperacionesTercerasPersonas";
            this.ewcheckboxOperacionesTercerasPersonas.Size = new System.Drawing.Size(341, 21);
            this.ewcheckboxOperacionesTercerasPersonas.TabIndex = 4;
            this.ewcheckboxOperacionesTercerasPersonas.Text = "Operaciones con terceras personas en el modelo 425";
            this.ewcheckboxOperacionesTercerasPersonas.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxInscritoDevMensual
            // 
            this.ewcheckboxInscritoDevMensual._GuardarEnSettings = false;
            this.ewcheckboxInscritoDevMensual._OpcionConfiguracion = "";
            this.ewcheckboxInscritoDevMensual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxInscritoDevMensual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxInscritoDevMensual.AutoSize = true;
            this.ewcheckboxInscritoDevMensual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxInscritoDevMensual.Location = new System.Drawing.Point(18, 38);
            this.ewcheckboxInscritoDevMensual.Name = "ewcheckboxInscritoDevMensual";
            this.ewcheckboxInscritoDevMensual.Size = new System.Drawing.Size(443, 21);
            this.ewcheckboxInscritoDevMensual.TabIndex = 1;
            this.ewcheckboxInscritoDevMensual.Text = "Inscrito en el registro de devolución mensual para el modelo 417 y 425";
            this.ewcheckboxInscritoDevMensual.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxAcogidoRegimenEspecial
            // 
            this.ewcheckboxAcogidoRegimenEspecial._GuardarEnSettings = false;
            this.ewcheckboxAcogidoRegimenEspecial._OpcionConfiguracion = "";
            this.ewcheckboxAcogidoRegimenEspecial._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAcogidoRegimenEspecial._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAcogidoRegimenEspecial.AutoSize = true;
            this.ewcheckboxAcogidoRegimenEspecial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxAcogidoRegimenEspecial.Location = new System.Drawing.Point(18, 65);
            this.ewcheckboxAcogidoRegimenEspecial.Name = "ewcheckboxAcogidoRegimenEspecial";
            this.ewcheckboxAcogidoRegimenEspecial.Size = new System.Drawing.Size(530, 21);
            this.ewcheckboxAcogidoRegimenEspecial.TabIndex = 3;
            this.ewcheckboxAcogidoRegimenEspecial.Text = "Acogido a Régimen Especial del pequeño empresario o profesional en el modelo 425";
            this.ewcheckboxAcogidoRegimenEspecial.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxExonerado
            // 
            this.ewcheckboxExonerado._GuardarEnSettings = false;
            this.ewcheckboxExonerado._OpcionConfiguracion = "";
            this.ewcheckboxExonerado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxExonerado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxExonerado.AutoSize = true;
            this.ewcheckboxExonerado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxExonerado.Location = new System.Drawing.Point(18, 10);
            this.ewcheckboxExonerado.Name = "ewcheckboxExonerado";
            this.ewcheckboxExonerado.Size = new System.Drawing.Size(496, 21);
            this.ewcheckboxExonerado.TabIndex = 2;
            this.ewcheckboxExonerado.Text = "Exonerado de presentar la declaración-resumen anual de IGIC en el modelo 417";
            this.ewcheckboxExonerado.UseVisualStyleBackColor = true;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtCuentaBancaria);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 175);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(1014, 45);
            this.ewpanel2.TabIndex = 8;
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._BancoEmpresa = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._Iban = "";
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = false;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.Location = new System.Drawing.Point(18, 9);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(507, 27);
            this.txtCuentaBancaria.TabIndex = 5;
            // 
            // ewPanelTitulo1
            // 
            // 
            // _Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1014, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Cuenta IBAN de ingreso/devolución para modelos";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 149);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1014, 26);
            this.ewPanelTitulo1.TabIndex = 7;
            // 
            // ewPanelTitulo2
            // 
            // 
            // _Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(1014, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Datos adicionales para modelos";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(1014, 26);
            this.ewPanelTitulo2.TabIndex = 8;
            // 
            // ewTabConfigModelos
            // 
            this.ewTabConfigModelos.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigModelos.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigModelos.Name = "ewTabConfigModelos";
            this.ewTabConfigModelos.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabConfigModelos.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigModelos.TabIndex = 3;
            this.ewTabConfigModelos.Text = "Modelo 417/420/425/SII";
            // 
            // tabPageActividades
            // 
            this.tabPageActividades.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageActividades.Controls.Add(this.ewpanelActividades);
            this.tabPageActividades.Location = new System.Drawing.Point(4, 25);
            this.tabPageActividades.Name = "tabPageActividades";
            this.tabPageActividades.Size = new System.Drawing.Size(1020, 481);
            this.tabPageActividades.TabIndex = 1;
            this.tabPageActividades.Text = "Actividades";
            // 
            // ewpanelActividades
            // 
            this.ewpanelActividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelActividades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelActividades.Location = new System.Drawing.Point(0, 0);
            this.ewpanelActividades.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelActividades.Name = "ewpanelActividades";
            this.ewpanelActividades.Size = new System.Drawing.Size(1020, 481);
            this.ewpanelActividades.TabIndex = 1;
            // 
            // EmpresaPaginaContabilidadModelosCanarias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewTabControlConfig);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EmpresaPaginaContabilidadModelosCanarias";
            this.Size = new System.Drawing.Size(1028, 510);
            this.ewTabControlConfig.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.tabPageActividades.ResumeLayout(false);
            this.ewpanelActividades.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage ewTabModelos;
        private brinoria.objetos.ewtabcontrol ewTabControlConfig;
        private System.Windows.Forms.TabPage tabPageActividades;
        private brinoria.objetos.ewpanel ewpanelActividades;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa txtCuentaBancaria;
        private objetos.ewcheckbox ewcheckboxOperacionesTercerasPersonas;
        private objetos.ewcheckbox ewcheckboxAcogidoRegimenEspecial;
        private objetos.ewcheckbox ewcheckboxExonerado;
        private objetos.ewcheckbox ewcheckboxInscritoDevMensual;
        private System.Windows.Forms.TabPage ewTabConfigModelos;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewpanel ewpanel1;
        private objetos.ewpanel ewpanel2;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
    }
}
