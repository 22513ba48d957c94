namespace gardenix.offline.Visual.UserControls
{
    partial class txtSeleccionConfComm
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(txtSeleccionConfComm));
            this.btMante = new brinoria.botones.btMante();
            this.ewcombobox = new brinoria.objetos.ewcombobox();
            this.SuspendLayout();
            // 
            // btMante
            // 
            this.btMante._Codigo = null;
            this.btMante._CrearNuevoCodigo = false;
            this.btMante._Form = null;
            this.btMante._Localizacion = brinoria.interficies.LocalizacionOpcion.Interno;
            this.btMante._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btMante._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btMante._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btMante._ShowDialog = false;
            this.btMante._Tooltip = "";
            this.btMante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btMante.FlatAppearance.BorderSize = 0;
            this.btMante.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btMante.Image = ((System.Drawing.Image)(resources.GetObject("btMante.Image")));
            this.btMante.Location = new System.Drawing.Point(404, 5);
            this.btMante.Name = "btMante";
            this.btMante.Size = new System.Drawing.Size(25, 23);
            this.btMante.TabIndex = 1;
            this.btMante.UseVisualStyleBackColor = true;
            this.btMante.Click += new System.EventHandler(this.btMante1_Click);
            // 
            // ewcombobox
            // 
            this.ewcombobox._DescripcionError = "";
            this.ewcombobox._DescripcionOpcional = null;
            this.ewcombobox._EditMode = false;
            this.ewcombobox._ErrorValidation = false;
            this.ewcombobox._EsOpcionalConfigUser = false;
            this.ewcombobox._Localizacion = brinoria.interficies.LocalizacionOpcion.Interno;
            this.ewcombobox._PermitirConfigUser = true;
            this.ewcombobox._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox._UsuarioPermiteConfigUser = false;
            this.ewcombobox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcombobox.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox.FormattingEnabled = true;
            this.ewcombobox.Location = new System.Drawing.Point(3, 3);
            this.ewcombobox.Name = "ewcombobox";
            this.ewcombobox.Size = new System.Drawing.Size(399, 24);
            this.ewcombobox.TabIndex = 0;
            // 
            // txtSeleccionConfComm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btMante);
            this.Controls.Add(this.ewcombobox);
            this.Name = "txtSeleccionConfComm";
            this.Size = new System.Drawing.Size(432, 31);
            this.ResumeLayout(false);

        }

        
        #endregion

        
        private brinoria.objetos.ewcombobox ewcombobox;
        private brinoria.botones.btMante btMante;
    }
}
