namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    partial class AsistenteBienvenida
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            this.ewPanelTituloTraspaso = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlblTraspasardatos = new brinoria.objetos.ewlabel();
            this.ewPanelTituloNuevo = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlblCrearEjercicio = new brinoria.objetos.ewlabel();
            this.ewPanelTraspaso = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewImagenTraspaso = new brinoria.objetos.ewpicturebox();
            this.ewlblTextoTraspasar = new brinoria.objetos.ewlabel();
            this.ewPanelNuevo = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewImagenNuevo = new brinoria.objetos.ewpicturebox();
            this.ewlblTextoNuevo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewPanelTituloTraspaso._Panel.SuspendLayout();
            this.ewPanelTituloNuevo._Panel.SuspendLayout();
            this.ewPanelTraspaso._Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenTraspaso)).BeginInit();
            this.ewPanelNuevo._Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenNuevo)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloTraspaso
            // 
            this.ewPanelTituloTraspaso._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelTituloTraspaso._BorderWith = 0;
            // 
            // ewPanelTituloTraspaso._Panel
            // 
            this.ewPanelTituloTraspaso._Panel.AllowDrop = true;
            this.ewPanelTituloTraspaso._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelTituloTraspaso._Panel.Controls.Add(this.ewlblTraspasardatos);
            this.ewPanelTituloTraspaso._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTraspaso._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloTraspaso._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTraspaso._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTraspaso._Panel.Name = "_Panel";
            this.ewPanelTituloTraspaso._Panel.Size = new System.Drawing.Size(273, 85);
            this.ewPanelTituloTraspaso._Panel.TabIndex = 0;
            this.ewPanelTituloTraspaso.AllowDrop = true;
            this.ewPanelTituloTraspaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloTraspaso.Location = new System.Drawing.Point(401, 65);
            this.ewPanelTituloTraspaso.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTituloTraspaso.Name = "ewPanelTituloTraspaso";
            this.ewPanelTituloTraspaso.Size = new System.Drawing.Size(273, 85);
            this.ewPanelTituloTraspaso.TabIndex = 31;
            // 
            // ewlblTraspasardatos
            // 
            this.ewlblTraspasardatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTraspasardatos.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTraspasardatos.Location = new System.Drawing.Point(3, 17);
            this.ewlblTraspasardatos.Name = "ewlblTraspasardatos";
            this.ewlblTraspasardatos.Size = new System.Drawing.Size(263, 55);
            this.ewlblTraspasardatos.TabIndex = 21;
            this.ewlblTraspasardatos.Text = "Traspasar datos de ejercicio YYYY a ejercicio ZZZZ";
            this.ewlblTraspasardatos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewPanelTituloNuevo
            // 
            this.ewPanelTituloNuevo._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelTituloNuevo._BorderWith = 0;
            // 
            // ewPanelTituloNuevo._Panel
            // 
            this.ewPanelTituloNuevo._Panel.AllowDrop = true;
            this.ewPanelTituloNuevo._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelTituloNuevo._Panel.Controls.Add(this.ewlblCrearEjercicio);
            this.ewPanelTituloNuevo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloNuevo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloNuevo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloNuevo._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloNuevo._Panel.Name = "_Panel";
            this.ewPanelTituloNuevo._Panel.Size = new System.Drawing.Size(273, 85);
            this.ewPanelTituloNuevo._Panel.TabIndex = 0;
            this.ewPanelTituloNuevo.AllowDrop = true;
            this.ewPanelTituloNuevo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloNuevo.Location = new System.Drawing.Point(53, 65);
            this.ewPanelTituloNuevo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTituloNuevo.Name = "ewPanelTituloNuevo";
            this.ewPanelTituloNuevo.Size = new System.Drawing.Size(273, 85);
            this.ewPanelTituloNuevo.TabIndex = 30;
            // 
            // ewlblCrearEjercicio
            // 
            this.ewlblCrearEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCrearEjercicio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCrearEjercicio.Location = new System.Drawing.Point(17, 11);
            this.ewlblCrearEjercicio.Name = "ewlblCrearEjercicio";
            this.ewlblCrearEjercicio.Size = new System.Drawing.Size(224, 55);
            this.ewlblCrearEjercicio.TabIndex = 20;
            this.ewlblCrearEjercicio.Text = "Crear nuevo ejercicio XXXX";
            this.ewlblCrearEjercicio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewPanelTraspaso
            // 
            this.ewPanelTraspaso._BorderColor = System.Drawing.Color.Gainsboro;
            this.ewPanelTraspaso._BorderWith = 0;
            // 
            // ewPanelTraspaso._Panel
            // 
            this.ewPanelTraspaso._Panel.AllowDrop = true;
            this.ewPanelTraspaso._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelTraspaso._Panel.Controls.Add(this.ewImagenTraspaso);
            this.ewPanelTraspaso._Panel.Controls.Add(this.ewlblTextoTraspasar);
            this.ewPanelTraspaso._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTraspaso._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTraspaso._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTraspaso._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTraspaso._Panel.Name = "_Panel";
            this.ewPanelTraspaso._Panel.Size = new System.Drawing.Size(273, 299);
            this.ewPanelTraspaso._Panel.TabIndex = 0;
            this.ewPanelTraspaso.AllowDrop = true;
            this.ewPanelTraspaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTraspaso.Location = new System.Drawing.Point(401, 182);
            this.ewPanelTraspaso.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTraspaso.Name = "ewPanelTraspaso";
            this.ewPanelTraspaso.Size = new System.Drawing.Size(273, 299);
            this.ewPanelTraspaso.TabIndex = 27;
            // 
            // ewImagenTraspaso
            // 
            this.ewImagenTraspaso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewImagenTraspaso.BackColor = System.Drawing.Color.White;
            this.ewImagenTraspaso.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewImagenTraspaso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewImagenTraspaso.Location = new System.Drawing.Point(69, 29);
            this.ewImagenTraspaso.Name = "ewImagenTraspaso";
            this.ewImagenTraspaso.Size = new System.Drawing.Size(135, 128);
            this.ewImagenTraspaso.TabIndex = 23;
            this.ewImagenTraspaso.TabStop = false;
            this.ewImagenTraspaso.Click += new System.EventHandler(this.ewImagenTraspaso_Click);
            // 
            // ewlblTextoTraspasar
            // 
            this.ewlblTextoTraspasar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTextoTraspasar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTextoTraspasar.Location = new System.Drawing.Point(18, 178);
            this.ewlblTextoTraspasar.Name = "ewlblTextoTraspasar";
            this.ewlblTextoTraspasar.Size = new System.Drawing.Size(240, 102);
            this.ewlblTextoTraspasar.TabIndex = 25;
            this.ewlblTextoTraspasar.Text = "Esta opción sólo traspasará datos pendientes del ejercicio anterior (YYYY) al act" +
    "ual (ZZZ)";
            // 
            // ewPanelNuevo
            // 
            this.ewPanelNuevo._BorderColor = System.Drawing.Color.Gainsboro;
            this.ewPanelNuevo._BorderWith = 0;
            // 
            // ewPanelNuevo._Panel
            // 
            this.ewPanelNuevo._Panel.AllowDrop = true;
            this.ewPanelNuevo._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelNuevo._Panel.Controls.Add(this.ewImagenNuevo);
            this.ewPanelNuevo._Panel.Controls.Add(this.ewlblTextoNuevo);
            this.ewPanelNuevo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelNuevo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNuevo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelNuevo._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNuevo._Panel.Name = "_Panel";
            this.ewPanelNuevo._Panel.Size = new System.Drawing.Size(273, 299);
            this.ewPanelNuevo._Panel.TabIndex = 0;
            this.ewPanelNuevo.AllowDrop = true;
            this.ewPanelNuevo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNuevo.Location = new System.Drawing.Point(53, 182);
            this.ewPanelNuevo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelNuevo.Name = "ewPanelNuevo";
            this.ewPanelNuevo.Size = new System.Drawing.Size(273, 299);
            this.ewPanelNuevo.TabIndex = 26;
            // 
            // ewImagenNuevo
            // 
            this.ewImagenNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewImagenNuevo.BackColor = System.Drawing.Color.White;
            this.ewImagenNuevo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewImagenNuevo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewImagenNuevo.Location = new System.Drawing.Point(69, 29);
            this.ewImagenNuevo.Name = "ewImagenNuevo";
            this.ewImagenNuevo.Size = new System.Drawing.Size(135, 128);
            this.ewImagenNuevo.TabIndex = 22;
            this.ewImagenNuevo.TabStop = false;
            this.ewImagenNuevo.Click += new System.EventHandler(this.ewImagenNuevo_Click);
            // 
            // ewlblTextoNuevo
            // 
            this.ewlblTextoNuevo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTextoNuevo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTextoNuevo.Location = new System.Drawing.Point(27, 180);
            this.ewlblTextoNuevo.Name = "ewlblTextoNuevo";
            this.ewlblTextoNuevo.Size = new System.Drawing.Size(237, 102);
            this.ewlblTextoNuevo.TabIndex = 24;
            this.ewlblTextoNuevo.Text = "Esta opción creará el ejercicio XXXX y ejecutará el traspaso de datos";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(742, 30);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Bienvenid@ al asistente para creación y traspaso de datos a un nuevo ejercicio";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // AsistenteBienvenida
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewPanelTituloTraspaso);
            this.Controls.Add(this.ewPanelTituloNuevo);
            this.Controls.Add(this.ewPanelTraspaso);
            this.Controls.Add(this.ewPanelNuevo);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteBienvenida";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.AsistenteBienvenida_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AsistenteBienvenida_Paint);
            this.ewPanelTituloTraspaso._Panel.ResumeLayout(false);
            this.ewPanelTituloNuevo._Panel.ResumeLayout(false);
            this.ewPanelTraspaso._Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenTraspaso)).EndInit();
            this.ewPanelNuevo._Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenNuevo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelTitulo;

        private brinoria.objetos.ewlabel ewLabelConf;

        private brinoria.objetos.UserControls.ewPanelBorder ewPanelTituloTraspaso;
        private brinoria.objetos.ewlabel ewlblTraspasardatos;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelTituloNuevo;
        private brinoria.objetos.ewlabel ewlblCrearEjercicio;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelTraspaso;
        private brinoria.objetos.ewpicturebox ewImagenTraspaso;
        private brinoria.objetos.ewlabel ewlblTextoTraspasar;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelNuevo;
        private brinoria.objetos.ewpicturebox ewImagenNuevo;
        private brinoria.objetos.ewlabel ewlblTextoNuevo;
    }
}
