namespace brinoria.txtbox.UserControls
{
    partial class txtSelDirectorio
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

        private void InitializeComponent()
        {
            this.ewbtnSelFile = new brinoria.objetos.ewbutton();
            this.txtPath = new brinoria.objetos.ewtextbox();
            this.SuspendLayout();
            // 
            // ewbtnSelFile
            // 
            this.ewbtnSelFile._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtnSelFile._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnSelFile._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnSelFile._Tooltip = "";
            this.ewbtnSelFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtnSelFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtnSelFile.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnSelFile.Location = new System.Drawing.Point(155, 2);
            this.ewbtnSelFile.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ewbtnSelFile.Name = "ewbtnSelFile";
            this.ewbtnSelFile.Size = new System.Drawing.Size(26, 26);
            this.ewbtnSelFile.TabIndex = 1;
            this.ewbtnSelFile.Text = "...";
            this.ewbtnSelFile.UseVisualStyleBackColor = true;
            this.ewbtnSelFile.Click += new System.EventHandler(this.ewbtnSelFile_Click);
            // 
            // txtPath
            // 
            this.txtPath._CanChangeStyle = false;
            this.txtPath._DescripcionError = "";
            this.txtPath._EditMode = false;
            this.txtPath._ErrorValidation = false;
            this.txtPath._NoMostrarTecladoTactil = false;
            this.txtPath._PasswordChar = '\0';
            this.txtPath._PermitirConfigUser = true;
            this.txtPath._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPath._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPath._SoloNumeros = false;
            this.txtPath._Tactil_Teclat_Numeric = false;
            this.txtPath._Tooltip = "";
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.BackColor = System.Drawing.SystemColors.Window;
            this.txtPath.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPath.Location = new System.Drawing.Point(2, 2);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(149, 24);
            this.txtPath.TabIndex = 0;
            this.txtPath.Enter += new System.EventHandler(this.ewtxtFile_Enter);
            this.txtPath.Leave += new System.EventHandler(this.txtPath_Leave);
            this.txtPath.Validated += new System.EventHandler(this.txtPath_Validated);
            // 
            // txtSelDirectorio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.ewbtnSelFile);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "txtSelDirectorio";
            this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.Size = new System.Drawing.Size(185, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.ewtextbox txtPath;
        private brinoria.objetos.ewbutton ewbtnSelFile;
    }
}
