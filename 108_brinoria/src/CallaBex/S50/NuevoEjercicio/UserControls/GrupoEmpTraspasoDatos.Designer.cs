namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    partial class GrupoEmpTraspasoDatos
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
            this.manteGridTraspasarDatos = new CallaBex.S50.NuevoEjercicio.UserControls.ManteGridTraspasarDatos();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // manteGridTraspasarDatos
            // 
            this.manteGridTraspasarDatos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.manteGridTraspasarDatos._Anadir_Text = "Añadir";
            this.manteGridTraspasarDatos._Anadir_Tooltip = "";
            this.manteGridTraspasarDatos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.manteGridTraspasarDatos._Borrar_Text = "Borrar";
            this.manteGridTraspasarDatos._Borrar_Tooltip = "";
            this.manteGridTraspasarDatos._CurrentCel = null;
            this.manteGridTraspasarDatos._Insertar_Text = "Insertar";
            this.manteGridTraspasarDatos._Insertar_Tooltip = "";
            this.manteGridTraspasarDatos._InsertarConIntro = true;
            this.manteGridTraspasarDatos._ManteTRel = null;
            this.manteGridTraspasarDatos._MostrarBrowMante = false;
            this.manteGridTraspasarDatos._ReadOnly = false;
            this.manteGridTraspasarDatos._RecuadroVisible = true;
            this.manteGridTraspasarDatos._Tactil = false;
            this.manteGridTraspasarDatos._Texto_Borrar_Registro = "";
            this.manteGridTraspasarDatos._TraspasoDatos = null;
            this.manteGridTraspasarDatos.Location = new System.Drawing.Point(3, 34);
            this.manteGridTraspasarDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.manteGridTraspasarDatos.Name = "manteGridTraspasarDatos";
            this.manteGridTraspasarDatos.Size = new System.Drawing.Size(673, 394);
            this.manteGridTraspasarDatos.TabIndex = 0;
            this.manteGridTraspasarDatos.Resize += new System.EventHandler(this.mantegridContadores_Resize);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewbutton1);
            this.ewPanelTitulo1._Panel.Controls.Add(this.manteGridTraspasarDatos);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(676, 428);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Valores por defecto para traspaso de datos";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(676, 428);
            this.ewPanelTitulo1.TabIndex = 1;
            // 
            // ewbutton1
            // 
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Location = new System.Drawing.Point(417, 30);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(75, 23);
            this.ewbutton1.TabIndex = 1;
            this.ewbutton1.Text = "ewbutton1";
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // GrupoEmpTraspasoDatos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Name = "GrupoEmpTraspasoDatos";
            this.Size = new System.Drawing.Size(676, 428);
            this.Resize += new System.EventHandler(this.GrupoEmpContadores_Resize);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ManteGridTraspasarDatos manteGridTraspasarDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewbutton ewbutton1;
    }
}
