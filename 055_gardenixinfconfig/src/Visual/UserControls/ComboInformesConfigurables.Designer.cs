namespace gardenix.infconfig.Visual.UserControls
{
    partial class ComboInformesConfigurables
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewcombobox1 = new brinoria.objetos.ewcombobox();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanelbase1 = new brinoria.objetos.ewtablelayoutpanelbase();
            this.ewtablelayoutpanelbase1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewcombobox1
            // 
            this.ewcombobox1._DescripcionError = "";
            this.ewcombobox1._DescripcionOpcional = null;
            this.ewcombobox1._EditMode = false;
            this.ewcombobox1._ErrorValidation = false;
            this.ewcombobox1._EsOpcionalConfigUser = false;
            this.ewcombobox1._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
            this.ewcombobox1._PermitirConfigUser = true;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1._UsuarioPermiteConfigUser = false;
            this.ewcombobox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewcombobox1.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcombobox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.FormattingEnabled = true;
            this.ewcombobox1.Location = new System.Drawing.Point(3, 3);
            this.ewcombobox1.Name = "ewcombobox1";
            this.ewcombobox1.Size = new System.Drawing.Size(206, 24);
            this.ewcombobox1.TabIndex = 0;
            this.ewcombobox1.DropDown += new System.EventHandler(this.ewcombobox1_DropDown);
            this.ewcombobox1.SelectedIndexChanged += new System.EventHandler(this.ewcombobox1_SelectedIndexChanged);
            // 
            // ewbutton1
            // 
            this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewbutton1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbutton1.Location = new System.Drawing.Point(215, 3);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(21, 24);
            this.ewbutton1.TabIndex = 1;
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // ewtablelayoutpanelbase1
            // 
            this.ewtablelayoutpanelbase1.AutoSize = true;
            this.ewtablelayoutpanelbase1.ColumnCount = 2;
            this.ewtablelayoutpanelbase1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbase1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewcombobox1, 0, 0);
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewbutton1, 1, 0);
            this.ewtablelayoutpanelbase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelbase1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelbase1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelbase1.Name = "ewtablelayoutpanelbase1";
            this.ewtablelayoutpanelbase1.RowCount = 1;
            this.ewtablelayoutpanelbase1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbase1.Size = new System.Drawing.Size(239, 30);
            this.ewtablelayoutpanelbase1.TabIndex = 2;
            // 
            // ComboInformesConfigurables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.ewtablelayoutpanelbase1);
            this.MinimumSize = new System.Drawing.Size(239, 30);
            this.Name = "ComboInformesConfigurables";
            this.Size = new System.Drawing.Size(239, 30);
            this.ewtablelayoutpanelbase1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewcombobox ewcombobox1;
        private brinoria.objetos.ewbutton ewbutton1;
        private brinoria.objetos.ewtablelayoutpanelbase ewtablelayoutpanelbase1;
    }
}
