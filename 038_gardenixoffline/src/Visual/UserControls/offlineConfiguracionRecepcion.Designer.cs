using brinoria.interficies;

namespace gardenix.offline.Visual.UserControls
{
    partial class offlineConfiguracionRecepcion
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public brinoria.objetos.ewlabel ewlabel1;
        public brinoria.objetos.ewcheckbox ewcheckHacerCopia;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCuentas;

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
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcheckHacerCopia = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloCuentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtSelDirectorio = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewnumCopias = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTituloCuentas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumCopias)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.No_Aplica;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(24, 80);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(174, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Ruta de copia de seguridad:";
            // 
            // ewcheckHacerCopia
            // 
            this.ewcheckHacerCopia._DescripcionError = "";
            this.ewcheckHacerCopia._DescripcionOpcional = null;
            this.ewcheckHacerCopia._EditMode = false;
            this.ewcheckHacerCopia._EsOpcionalConfigUser = false;
            this.ewcheckHacerCopia._GuardarEnSettings = false;
            this.ewcheckHacerCopia._OpcionConfiguracion = "";
            this.ewcheckHacerCopia._PermitirConfigUser = true;
            this.ewcheckHacerCopia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckHacerCopia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckHacerCopia._UsuarioPermiteConfigUser = false;
            this.ewcheckHacerCopia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckHacerCopia.Location = new System.Drawing.Point(8, 37);
            this.ewcheckHacerCopia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcheckHacerCopia.Name = "ewcheckHacerCopia";
            this.ewcheckHacerCopia.Size = new System.Drawing.Size(357, 27);
            this.ewcheckHacerCopia.TabIndex = 0;
            this.ewcheckHacerCopia.Text = "Hacer copia de seguridad de los archivos recibidos";
            this.ewcheckHacerCopia.UseVisualStyleBackColor = true;
            this.ewcheckHacerCopia.CheckedChanged += new System.EventHandler(this.ewcheckHacerCopia_CheckedChanged);
            // 
            // ewPanelTituloCuentas
            // 
            // 
            // ewPanelTituloCuentas._Panel
            // 
            this.ewPanelTituloCuentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas._Panel.Name = "_Panel";
            this.ewPanelTituloCuentas._Panel.Size = new System.Drawing.Size(200, 163);
            this.ewPanelTituloCuentas._Panel.TabIndex = 1;
            this.ewPanelTituloCuentas._Titulo = "Configuración recepción en central";
            this.ewPanelTituloCuentas.AllowDrop = true;
            this.ewPanelTituloCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCuentas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloCuentas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ewPanelTituloCuentas.Name = "ewPanelTituloCuentas";
            this.ewPanelTituloCuentas.Size = new System.Drawing.Size(999, 30);
            this.ewPanelTituloCuentas.TabIndex = 9;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.No_Aplica;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(24, 117);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(138, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Nº máximo de copias:";
            // 
            // txtSelDirectorio
            // 
            this.txtSelDirectorio.AutoSize = true;
            this.txtSelDirectorio.Location = new System.Drawing.Point(233, 74);
            this.txtSelDirectorio.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelDirectorio.Name = "txtSelDirectorio";
            this.txtSelDirectorio.Padding = new System.Windows.Forms.Padding(2, 3, 2, 0);
            this.txtSelDirectorio.Size = new System.Drawing.Size(634, 29);
            this.txtSelDirectorio.TabIndex = 2;
            // 
            // ewnumCopias
            // 
            this.ewnumCopias._DescripcionError = "";
            this.ewnumCopias._DescripcionOpcional = null;
            this.ewnumCopias._EditMode = false;
            this.ewnumCopias._ErrorValidation = false;
            this.ewnumCopias._EsOpcionalConfigUser = false;
            this.ewnumCopias._PermitirConfigUser = true;
            this.ewnumCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumCopias._ReadOnly = false;
            this.ewnumCopias._SelectOnEntry = false;
            this.ewnumCopias._Tooltip = "";
            this.ewnumCopias._UsuarioPermiteConfigUser = false;
            this.ewnumCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumCopias.Location = new System.Drawing.Point(236, 115);
            this.ewnumCopias.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewnumCopias.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.ewnumCopias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnumCopias.Name = "ewnumCopias";
            this.ewnumCopias.Size = new System.Drawing.Size(50, 24);
            this.ewnumCopias.TabIndex = 4;
            this.ewnumCopias.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // offlineConfiguracionRecepcion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelTituloCuentas);
            this.Controls.Add(this.ewnumCopias);
            this.Controls.Add(this.txtSelDirectorio);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewcheckHacerCopia);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "offlineConfiguracionRecepcion";
            this.Size = new System.Drawing.Size(999, 642);
            this.Load += new System.EventHandler(this.offlineConfiguracionRecepcion_Load);
            this.ewPanelTituloCuentas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumCopias)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion

        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtSelDirectorio;
        private brinoria.objetos.ewnumericupdown ewnumCopias;
    }
}
