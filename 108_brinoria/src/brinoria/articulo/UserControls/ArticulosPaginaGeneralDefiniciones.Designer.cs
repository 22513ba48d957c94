namespace brinoria.articulo.UserControls
{
    partial class ArticulosPaginaGeneralDefiniciones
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.mtgIdiomas = new brinoria.objetos.ewgrid();
            this.ewPanelDefinicionesAmpliacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelMemo = new brinoria.objetos.ewpanel();
            this.ewtxtNombreAmpliado = new brinoria.objetos.ewtextbox();
            this.ewlblDefinicion = new brinoria.objetos.ewlabel();
            this.ewtxtObservacion = new brinoria.objetos.ewtextbox();
            this.ewlblObservacion = new brinoria.objetos.ewlabel();
            this.ewPanelIdiomas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mtgIdiomas)).BeginInit();
            this.ewPanelDefinicionesAmpliacion.SuspendLayout();
            this.ewpanelMemo.SuspendLayout();
            this.ewPanelIdiomas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.mtgIdiomas);
            this.ewpanel3.Controls.Add(this.ewPanelDefinicionesAmpliacion);
            this.ewpanel3.Controls.Add(this.ewpanelMemo);
            this.ewpanel3.Controls.Add(this.ewPanelIdiomas);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(890, 446);
            this.ewpanel3.TabIndex = 8;
            // 
            // mtgIdiomas
            // 
            this.mtgIdiomas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgIdiomas.AllowUserToAddRows = false;
            this.mtgIdiomas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgIdiomas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mtgIdiomas.DefaultCellStyle = dataGridViewCellStyle1;
            this.mtgIdiomas.EnableHeadersVisualStyles = false;
            this.mtgIdiomas.Location = new System.Drawing.Point(13, 260);
            this.mtgIdiomas.Margin = new System.Windows.Forms.Padding(0);
            this.mtgIdiomas.Name = "mtgIdiomas";
            this.mtgIdiomas.RowHeadersVisible = false;
            this.mtgIdiomas.Size = new System.Drawing.Size(874, 160);
            this.mtgIdiomas.TabIndex = 23;
            // 
            // ewPanelDefinicionesAmpliacion
            // 
            this.ewPanelDefinicionesAmpliacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDefinicionesAmpliacion._Panel.Name = "_Panel";
            this.ewPanelDefinicionesAmpliacion._Panel.Size = new System.Drawing.Size(897, 128);
            this.ewPanelDefinicionesAmpliacion._Panel.TabIndex = 1;
            this.ewPanelDefinicionesAmpliacion._Titulo = "Otras definiciones";
            this.ewPanelDefinicionesAmpliacion.AllowDrop = true;
            this.ewPanelDefinicionesAmpliacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDefinicionesAmpliacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDefinicionesAmpliacion.Location = new System.Drawing.Point(3, 0);
            this.ewPanelDefinicionesAmpliacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDefinicionesAmpliacion.Name = "ewPanelDefinicionesAmpliacion";
            this.ewPanelDefinicionesAmpliacion.Size = new System.Drawing.Size(897, 30);
            this.ewPanelDefinicionesAmpliacion.TabIndex = 17;
            // 
            // ewpanelMemo
            // 
            this.ewpanelMemo.Controls.Add(this.ewtxtNombreAmpliado);
            this.ewpanelMemo.Controls.Add(this.ewlblDefinicion);
            this.ewpanelMemo.Controls.Add(this.ewtxtObservacion);
            this.ewpanelMemo.Controls.Add(this.ewlblObservacion);
            this.ewpanelMemo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMemo.Location = new System.Drawing.Point(3, 30);
            this.ewpanelMemo.Name = "ewpanelMemo";
            this.ewpanelMemo.Size = new System.Drawing.Size(890, 190);
            this.ewpanelMemo.TabIndex = 19;
            // 
            // ewtxtNombreAmpliado
            // 
            this.ewtxtNombreAmpliado._CanChangeStyle = false;
            this.ewtxtNombreAmpliado._NoMostrarTecladoTactil = false;
            this.ewtxtNombreAmpliado._PasswordChar = '\0';
            this.ewtxtNombreAmpliado._SoloNumeros = false;
            this.ewtxtNombreAmpliado._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreAmpliado._Tooltip = "";
            this.ewtxtNombreAmpliado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNombreAmpliado.Location = new System.Drawing.Point(10, 38);
            this.ewtxtNombreAmpliado.Margin = new System.Windows.Forms.Padding(10, 78, 10, 78);
            this.ewtxtNombreAmpliado.Multiline = true;
            this.ewtxtNombreAmpliado.Name = "ewtxtNombreAmpliado";
            this.ewtxtNombreAmpliado.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtNombreAmpliado.Size = new System.Drawing.Size(431, 140);
            this.ewtxtNombreAmpliado.TabIndex = 0;
            // 
            // ewlblDefinicion
            // 
            this.ewlblDefinicion.AutoSize = true;
            this.ewlblDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDefinicion.Location = new System.Drawing.Point(9, 9);
            this.ewlblDefinicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblDefinicion.Name = "ewlblDefinicion";
            this.ewlblDefinicion.Size = new System.Drawing.Size(151, 17);
            this.ewlblDefinicion.TabIndex = 15;
            this.ewlblDefinicion.Text = "Ampliación de definición";
            // 
            // ewtxtObservacion
            // 
            this.ewtxtObservacion._CanChangeStyle = false;
            this.ewtxtObservacion._NoMostrarTecladoTactil = false;
            this.ewtxtObservacion._PasswordChar = '\0';
            this.ewtxtObservacion._SoloNumeros = false;
            this.ewtxtObservacion._Tactil_Teclat_Numeric = false;
            this.ewtxtObservacion._Tooltip = "";
            this.ewtxtObservacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtObservacion.Location = new System.Drawing.Point(455, 38);
            this.ewtxtObservacion.Margin = new System.Windows.Forms.Padding(10, 78, 10, 78);
            this.ewtxtObservacion.Multiline = true;
            this.ewtxtObservacion.Name = "ewtxtObservacion";
            this.ewtxtObservacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObservacion.Size = new System.Drawing.Size(431, 140);
            this.ewtxtObservacion.TabIndex = 1;
            // 
            // ewlblObservacion
            // 
            this.ewlblObservacion.AutoSize = true;
            this.ewlblObservacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblObservacion.Location = new System.Drawing.Point(451, 9);
            this.ewlblObservacion.Name = "ewlblObservacion";
            this.ewlblObservacion.Size = new System.Drawing.Size(94, 17);
            this.ewlblObservacion.TabIndex = 13;
            this.ewlblObservacion.Text = "Observaciones";
            // 
            // ewPanelIdiomas
            // 
            this.ewPanelIdiomas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIdiomas._Panel.Name = "_Panel";
            this.ewPanelIdiomas._Panel.Size = new System.Drawing.Size(200, 106);
            this.ewPanelIdiomas._Panel.TabIndex = 1;
            this.ewPanelIdiomas._Titulo = "Definiciones por idioma";
            this.ewPanelIdiomas.AllowDrop = true;
            this.ewPanelIdiomas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelIdiomas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelIdiomas.Location = new System.Drawing.Point(3, 220);
            this.ewPanelIdiomas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIdiomas.Name = "ewPanelIdiomas";
            this.ewPanelIdiomas.Size = new System.Drawing.Size(897, 30);
            this.ewPanelIdiomas.TabIndex = 22;
            this.ewPanelIdiomas.TabStop = false;
            // 
            // ArticulosPaginaGeneralDefiniciones
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanel3);
            this.Name = "ArticulosPaginaGeneralDefiniciones";
            this.Size = new System.Drawing.Size(890, 446);
            this.ewpanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mtgIdiomas)).EndInit();
            this.ewPanelDefinicionesAmpliacion.ResumeLayout(false);
            this.ewpanelMemo.ResumeLayout(false);
            this.ewpanelMemo.PerformLayout();
            this.ewPanelIdiomas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private objetos.ewpanel ewpanel3;
        private objetos.ewgrid mtgIdiomas;
        private objetos.UserControls.ewPanelTitulo ewPanelDefinicionesAmpliacion;
        private objetos.ewpanel ewpanelMemo;
        private objetos.ewtextbox ewtxtNombreAmpliado;
        private objetos.ewlabel ewlblDefinicion;
        private objetos.ewtextbox ewtxtObservacion;
        private objetos.ewlabel ewlblObservacion;
        private objetos.UserControls.ewPanelTitulo ewPanelIdiomas;
    }
}
