namespace brinoria.cliente.UserControls
{
    public partial class EtiquetasCliente
    {
        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.lblImpresoraTexto = new brinoria.objetos.ewlabel();
            this.lblImpresora = new brinoria.objetos.ewlabel();
            this.ewPanelPrint = new brinoria.objetos.ewpanel();
            this.btImprimir = new brinoria.objetos.ewbutton();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.btDelete = new brinoria.objetos.ewbutton();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.btNueva = new brinoria.objetos.ewbutton();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.lblPlantilla = new brinoria.objetos.ewlabel();
            this.cmbFormatos = new brinoria.objetos.ewcombobox();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.btProp = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelPrint.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 6;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelPrint, 4, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 2, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 3, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(445, 58);
            this.ewtablelayoutpanel1.TabIndex = 6;
            // 
            // ewpanel5
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel5, 6);
            this.ewpanel5.Controls.Add(this.lblImpresoraTexto);
            this.ewpanel5.Controls.Add(this.lblImpresora);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(3, 33);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(439, 24);
            this.ewpanel5.TabIndex = 4;
            // 
            // lblImpresoraTexto
            // 
            this.lblImpresoraTexto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImpresoraTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImpresoraTexto.Location = new System.Drawing.Point(0, 0);
            this.lblImpresoraTexto.Name = "lblImpresoraTexto";
            this.lblImpresoraTexto.Size = new System.Drawing.Size(76, 21);
            this.lblImpresoraTexto.TabIndex = 0;
            this.lblImpresoraTexto.Text = "Impresora:";
            this.lblImpresoraTexto.Visible = false;
            // 
            // lblImpresora
            // 
            this.lblImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImpresora.Location = new System.Drawing.Point(79, 0);
            this.lblImpresora.Name = "lblImpresora";
            this.lblImpresora.Size = new System.Drawing.Size(355, 21);
            this.lblImpresora.TabIndex = 1;
            this.lblImpresora.Text = "Sin impresora asignada";
            this.lblImpresora.Visible = false;
            // 
            // ewPanelPrint
            // 
            this.ewPanelPrint.Controls.Add(this.btImprimir);
            this.ewPanelPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPrint.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPrint.Location = new System.Drawing.Point(403, 3);
            this.ewPanelPrint.Name = "ewPanelPrint";
            this.ewPanelPrint.Size = new System.Drawing.Size(34, 24);
            this.ewPanelPrint.TabIndex = 6;
            // 
            // btImprimir
            // 
            this.btImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir._Tooltip = "Imprimir";
            this.btImprimir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir.Location = new System.Drawing.Point(0, 0);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(34, 24);
            this.btImprimir.TabIndex = 0;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir.Click += new System.EventHandler(this.btImprimir_Click);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.btDelete);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(323, 3);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(34, 24);
            this.ewpanel3.TabIndex = 2;
            // 
            // btDelete
            // 
            this.btDelete._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDelete._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDelete._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDelete._Tooltip = "Eliminar formato";
            this.btDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btDelete.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDelete.Location = new System.Drawing.Point(0, 0);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(34, 24);
            this.btDelete.TabIndex = 0;
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.btNueva);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(283, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(34, 24);
            this.ewpanel2.TabIndex = 1;
            // 
            // btNueva
            // 
            this.btNueva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btNueva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNueva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNueva._Tooltip = "Nuevo formato";
            this.btNueva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btNueva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNueva.Location = new System.Drawing.Point(0, 0);
            this.btNueva.Name = "btNueva";
            this.btNueva.Size = new System.Drawing.Size(34, 24);
            this.btNueva.TabIndex = 0;
            this.btNueva.UseVisualStyleBackColor = true;
            this.btNueva.Click += new System.EventHandler(this.btNueva_Click);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.lblPlantilla);
            this.ewpanel1.Controls.Add(this.cmbFormatos);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(274, 24);
            this.ewpanel1.TabIndex = 0;
            // 
            // lblPlantilla
            // 
            this.lblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPlantilla.Location = new System.Drawing.Point(0, 2);
            this.lblPlantilla.Name = "lblPlantilla";
            this.lblPlantilla.Size = new System.Drawing.Size(76, 21);
            this.lblPlantilla.TabIndex = 2;
            this.lblPlantilla.Text = "Plantilla:";
            // 
            // cmbFormatos
            // 
            this.cmbFormatos._DescripcionError = "";
            this.cmbFormatos._DescripcionOpcional = null;
            this.cmbFormatos._EditMode = false;
            this.cmbFormatos._ErrorValidation = false;
            this.cmbFormatos._EsOpcionalConfigUser = false;
            this.cmbFormatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbFormatos._PermitirConfigUser = true;
            this.cmbFormatos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFormatos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFormatos._UsuarioPermiteConfigUser = false;
            this.cmbFormatos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFormatos.DisplayMember = "_Nombre";
            this.cmbFormatos.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmbFormatos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbFormatos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFormatos.FormattingEnabled = true;
            this.cmbFormatos.Location = new System.Drawing.Point(80, 0);
            this.cmbFormatos.Name = "cmbFormatos";
            this.cmbFormatos.Size = new System.Drawing.Size(194, 24);
            this.cmbFormatos.TabIndex = 0;
            this.cmbFormatos.SelectedIndexChanged += new System.EventHandler(this.cmbFormatos_SelectedIndexChanged);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.btProp);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(363, 3);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(34, 24);
            this.ewpanel4.TabIndex = 5;
            // 
            // btProp
            // 
            this.btProp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btProp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btProp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btProp._Tooltip = "Propiedades del formato";
            this.btProp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btProp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btProp.Location = new System.Drawing.Point(0, 0);
            this.btProp.Name = "btProp";
            this.btProp.Size = new System.Drawing.Size(34, 24);
            this.btProp.TabIndex = 0;
            this.btProp.UseVisualStyleBackColor = true;
            this.btProp.Click += new System.EventHandler(this.btProp_Click);
            // 
            // EtiquetasCliente
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "EtiquetasCliente";
            this.Size = new System.Drawing.Size(445, 61);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewPanelPrint.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewcombobox cmbFormatos;
        private brinoria.objetos.ewlabel lblPlantilla;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewbutton btNueva;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewbutton btDelete;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewbutton btProp;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel lblImpresoraTexto;
        private brinoria.objetos.ewlabel lblImpresora;
        private brinoria.objetos.ewpanel ewPanelPrint;
        private brinoria.objetos.ewbutton btImprimir;
    }
}
