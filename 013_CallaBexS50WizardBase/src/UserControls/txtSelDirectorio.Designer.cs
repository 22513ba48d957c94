namespace CallaBex.S50.WizardBase.UserControls
{
    public class txtSelDirectorio : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btSel;
        
        #region metodos
        private System.Windows.Forms.FolderBrowserDialog _FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        
        private string _cTitulo = "";
        /// <summary>
        /// Propiedad que contiene la etiqueta que servira de titulo del cuadro de dialogo del FolderBrowserDialog.
        /// </summary>
        [System.ComponentModel.Bindable(false),
        System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("Título para folderdialog"),
        System.ComponentModel.Localizable(true),
        System.ComponentModel.Browsable(true)]
        public string _Titulo
        {
            get { return this._cTitulo; }
            set { this._cTitulo = value; }
        }

        /// <summary>
        /// Propiedad que contiene la ruta o path seleccionado.
        /// </summary>
        [System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Localizable(false),
        System.ComponentModel.DisplayName("Text"),
        System.ComponentModel.Browsable(false)]
        public string _Text
        {
            get { return this.txtPath.Text; }
            set
            {
                string strTemp = !string.IsNullOrEmpty(value) ? value.Trim() : string.Empty;
                this.txtPath.Text = strTemp; 
            }
        }
        #endregion
        
        #region constructores
        public txtSelDirectorio()
        {
            InitializeComponent();
        }
        #endregion constructores

        #region gestion eventos
        /// <summary>
        /// Evento click del boton btSel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSel_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtPath.Text) && System.IO.Directory.Exists(txtPath.Text))
            {
                this._FolderBrowserDialog.SelectedPath = this.txtPath.Text;
            }
            this._FolderBrowserDialog.Description = this._Titulo;

            if (this._FolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Ponemos en el Tag el valor antiguo del txtPath
                txtPath.Tag = this.txtPath.Text;

                this._Text = this._FolderBrowserDialog.SelectedPath;

                //verificamos si tiene databinding el control
                if (this.txtPath.DataBindings.Count > 0)
                {
                    //escribimos el valor en el origen de datos
                    this.txtPath.DataBindings[0].WriteValue();
                }
            }
        }


        #endregion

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
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btSel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Location = new System.Drawing.Point(4, 3);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(437, 20);
            this.txtPath.TabIndex = 0;
            // 
            // btSel
            // 
            this.btSel.Location = new System.Drawing.Point(447, 4);
            this.btSel.Name = "btSel";
            this.btSel.Size = new System.Drawing.Size(26, 23);
            this.btSel.TabIndex = 42;
            this.btSel.Text = "...";
            this.btSel.UseVisualStyleBackColor = true;
            this.btSel.Click += new System.EventHandler(this.btSel_Click);
            // 
            // txtSelDirectorio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btSel);
            this.Controls.Add(this.txtPath);
            this.Name = "txtSelDirectorio";
            this.Size = new System.Drawing.Size(477, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
