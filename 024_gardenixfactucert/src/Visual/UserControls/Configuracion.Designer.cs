namespace gardenix.factucert.Visual.UserControls
{
    partial class Configuracion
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTabAcuerdosSistemaInformatico = new brinoria.objetos.ewtabcontrol();
            this.tabPageAcuerdosSistemaInformatico = new System.Windows.Forms.TabPage();
            this.mtgAcuerdosSistemaInformatico = new brinoria.objetos.UserControls.Mantegrid();
            this.ewTabAcuerdosFacturacion = new brinoria.objetos.ewtabcontrol();
            this.tabPageAcuerdosFacturacion = new System.Windows.Forms.TabPage();
            this.mtgAcuerdosFacturacion = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewTabAcuerdosSistemaInformatico.SuspendLayout();
            this.tabPageAcuerdosSistemaInformatico.SuspendLayout();
            this.ewTabAcuerdosFacturacion.SuspendLayout();
            this.tabPageAcuerdosFacturacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewPanelTitulo1);
            this.ewpanel1.Controls.Add(this.ewTabAcuerdosSistemaInformatico);
            this.ewpanel1.Controls.Add(this.ewTabAcuerdosFacturacion);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(1125, 429);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(79, -13);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1122, 21);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Acuerdos de autorización";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(4, 3);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1122, 21);
            this.ewPanelTitulo1.TabIndex = 84;
            // 
            // ewTabAcuerdosSistemaInformatico
            // 
            this.ewTabAcuerdosSistemaInformatico._NavegacionTeclasEspeciales = false;
            this.ewTabAcuerdosSistemaInformatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabAcuerdosSistemaInformatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabAcuerdosSistemaInformatico.Controls.Add(this.tabPageAcuerdosSistemaInformatico);
            this.ewTabAcuerdosSistemaInformatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabAcuerdosSistemaInformatico.Location = new System.Drawing.Point(552, 58);
            this.ewTabAcuerdosSistemaInformatico.Name = "ewTabAcuerdosSistemaInformatico";
            this.ewTabAcuerdosSistemaInformatico.SelectedIndex = 0;
            this.ewTabAcuerdosSistemaInformatico.Size = new System.Drawing.Size(411, 239);
            this.ewTabAcuerdosSistemaInformatico.TabIndex = 83;
            // 
            // tabPageAcuerdosSistemaInformatico
            // 
            this.tabPageAcuerdosSistemaInformatico.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAcuerdosSistemaInformatico.Controls.Add(this.mtgAcuerdosSistemaInformatico);
            this.tabPageAcuerdosSistemaInformatico.Location = new System.Drawing.Point(4, 25);
            this.tabPageAcuerdosSistemaInformatico.Name = "tabPageAcuerdosSistemaInformatico";
            this.tabPageAcuerdosSistemaInformatico.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAcuerdosSistemaInformatico.Size = new System.Drawing.Size(403, 210);
            this.tabPageAcuerdosSistemaInformatico.TabIndex = 0;
            this.tabPageAcuerdosSistemaInformatico.Text = "Acuerdos sistema informático";
            // 
            // mtgAcuerdosSistemaInformatico
            // 
            this.mtgAcuerdosSistemaInformatico._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgAcuerdosSistemaInformatico._Anadir_Text = "Añadir";
            this.mtgAcuerdosSistemaInformatico._Anadir_Tooltip = "";
            this.mtgAcuerdosSistemaInformatico._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgAcuerdosSistemaInformatico._Borrar_Text = "Borrar";
            this.mtgAcuerdosSistemaInformatico._Borrar_Tooltip = "";
            this.mtgAcuerdosSistemaInformatico._CurrentCel = null;
            this.mtgAcuerdosSistemaInformatico._Insertar_Text = "Insertar";
            this.mtgAcuerdosSistemaInformatico._Insertar_Tooltip = "";
            this.mtgAcuerdosSistemaInformatico._InsertarConIntro = true;
            this.mtgAcuerdosSistemaInformatico._ManteTRel = null;
            this.mtgAcuerdosSistemaInformatico._MostrarBrowMante = false;
            this.mtgAcuerdosSistemaInformatico._PrintTitle = null;
            this.mtgAcuerdosSistemaInformatico._ReadOnly = false;
            this.mtgAcuerdosSistemaInformatico._RecuadroVisible = false;
            this.mtgAcuerdosSistemaInformatico._Tactil = false;
            this.mtgAcuerdosSistemaInformatico._Texto_Borrar_Registro = "";
            this.mtgAcuerdosSistemaInformatico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgAcuerdosSistemaInformatico.Location = new System.Drawing.Point(3, 3);
            this.mtgAcuerdosSistemaInformatico.Name = "mtgAcuerdosSistemaInformatico";
            this.mtgAcuerdosSistemaInformatico.Size = new System.Drawing.Size(397, 204);
            this.mtgAcuerdosSistemaInformatico.TabIndex = 66;
            // 
            // ewTabAcuerdosFacturacion
            // 
            this.ewTabAcuerdosFacturacion._NavegacionTeclasEspeciales = false;
            this.ewTabAcuerdosFacturacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabAcuerdosFacturacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabAcuerdosFacturacion.Controls.Add(this.tabPageAcuerdosFacturacion);
            this.ewTabAcuerdosFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabAcuerdosFacturacion.Location = new System.Drawing.Point(63, 58);
            this.ewTabAcuerdosFacturacion.Name = "ewTabAcuerdosFacturacion";
            this.ewTabAcuerdosFacturacion.SelectedIndex = 0;
            this.ewTabAcuerdosFacturacion.Size = new System.Drawing.Size(411, 239);
            this.ewTabAcuerdosFacturacion.TabIndex = 82;
            // 
            // tabPageAcuerdosFacturacion
            // 
            this.tabPageAcuerdosFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAcuerdosFacturacion.Controls.Add(this.mtgAcuerdosFacturacion);
            this.tabPageAcuerdosFacturacion.Location = new System.Drawing.Point(4, 25);
            this.tabPageAcuerdosFacturacion.Name = "tabPageAcuerdosFacturacion";
            this.tabPageAcuerdosFacturacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAcuerdosFacturacion.Size = new System.Drawing.Size(403, 210);
            this.tabPageAcuerdosFacturacion.TabIndex = 0;
            this.tabPageAcuerdosFacturacion.Text = "Registros acuerdos facturación";
            // 
            // mtgAcuerdosFacturacion
            // 
            this.mtgAcuerdosFacturacion._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgAcuerdosFacturacion._Anadir_Text = "Añadir";
            this.mtgAcuerdosFacturacion._Anadir_Tooltip = "";
            this.mtgAcuerdosFacturacion._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgAcuerdosFacturacion._Borrar_Text = "Borrar";
            this.mtgAcuerdosFacturacion._Borrar_Tooltip = "";
            this.mtgAcuerdosFacturacion._CurrentCel = null;
            this.mtgAcuerdosFacturacion._Insertar_Text = "Insertar";
            this.mtgAcuerdosFacturacion._Insertar_Tooltip = "";
            this.mtgAcuerdosFacturacion._InsertarConIntro = true;
            this.mtgAcuerdosFacturacion._ManteTRel = null;
            this.mtgAcuerdosFacturacion._MostrarBrowMante = false;
            this.mtgAcuerdosFacturacion._PrintTitle = null;
            this.mtgAcuerdosFacturacion._ReadOnly = false;
            this.mtgAcuerdosFacturacion._RecuadroVisible = false;
            this.mtgAcuerdosFacturacion._Tactil = false;
            this.mtgAcuerdosFacturacion._Texto_Borrar_Registro = "";
            this.mtgAcuerdosFacturacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgAcuerdosFacturacion.Location = new System.Drawing.Point(3, 3);
            this.mtgAcuerdosFacturacion.Name = "mtgAcuerdosFacturacion";
            this.mtgAcuerdosFacturacion.Size = new System.Drawing.Size(397, 204);
            this.mtgAcuerdosFacturacion.TabIndex = 66;
            // 
            // Configuracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "Configuracion";
            this.Size = new System.Drawing.Size(1124, 429);
            this.Load += new System.EventHandler(this.Configuracion_Load);
            this.ewpanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewTabAcuerdosSistemaInformatico.ResumeLayout(false);
            this.tabPageAcuerdosSistemaInformatico.ResumeLayout(false);
            this.ewTabAcuerdosFacturacion.ResumeLayout(false);
            this.tabPageAcuerdosFacturacion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewtabcontrol ewTabAcuerdosSistemaInformatico;
        private System.Windows.Forms.TabPage tabPageAcuerdosSistemaInformatico;
        private brinoria.objetos.UserControls.Mantegrid mtgAcuerdosSistemaInformatico;
        private brinoria.objetos.ewtabcontrol ewTabAcuerdosFacturacion;
        private System.Windows.Forms.TabPage tabPageAcuerdosFacturacion;
        private brinoria.objetos.UserControls.Mantegrid mtgAcuerdosFacturacion;
    }
}
