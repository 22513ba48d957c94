namespace CallaBex.S50.Modelos.UserControls
{
    partial class ConfiguracionModelos111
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
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.lblDinerarios = new brinoria.objetos.ewlabel();
            this.lblEspecie = new brinoria.objetos.ewlabel();
            this.lblTrabajo = new brinoria.objetos.ewlabel();
            this.lblTrabajoDerivadas = new brinoria.objetos.ewlabel();
            this.lblActividades = new brinoria.objetos.ewlabel();
            this.lblPremios = new brinoria.objetos.ewlabel();
            this.lblConcursos = new brinoria.objetos.ewlabel();
            this.lblForestales = new brinoria.objetos.ewlabel();
            this.lblDerechosImagen = new brinoria.objetos.ewlabel();
            this.txtTrabajoDinerarios = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtTrabajoEspecie = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtTrabajoDerivadasDinerarios = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtTrabajoDerivadasEspecie = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtActividadesDinerarios = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtActividadesEspecie = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtPremiosDinerarios = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtPremiosEspecie = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtConcursosDinerarios = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtConcursosEspecie = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtForestalesDinerarios = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtForestalesEspecie = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.txtDerechosImagen = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtablelayoutpanel1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Titulo = "Grupos de contribuyentes de las retenciones (modelos 111 y 190)";
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 3;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 380F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanel1.Controls.Add(this.lblDinerarios, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.lblEspecie, 2, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.lblTrabajo, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.txtTrabajoDinerarios, 1, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.txtTrabajoEspecie, 2, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.lblTrabajoDerivadas, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.txtTrabajoDerivadasDinerarios, 1, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.txtTrabajoDerivadasEspecie, 2, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.lblActividades, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.txtActividadesDinerarios, 1, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.txtActividadesEspecie, 2, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.lblPremios, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.txtPremiosDinerarios, 1, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.txtPremiosEspecie, 2, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.lblConcursos, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.txtConcursosDinerarios, 1, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.txtConcursosEspecie, 2, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.lblForestales, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.txtForestalesDinerarios, 1, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.txtForestalesEspecie, 2, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.lblDerechosImagen, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.txtDerechosImagen, 1, 7);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 9;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // lblDinerarios
            // 
            this.lblDinerarios.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDinerarios.AutoSize = true;
            this.lblDinerarios.Name = "lblDinerarios";
            this.lblDinerarios.TabIndex = 0;
            this.lblDinerarios.Text = "Dinerarios";
            // 
            // lblEspecie
            // 
            this.lblEspecie.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEspecie.AutoSize = true;
            this.lblEspecie.Name = "lblEspecie";
            this.lblEspecie.TabIndex = 1;
            this.lblEspecie.Text = "En especie";
            // 
            // lblTrabajo
            // 
            this.lblTrabajo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrabajo.AutoSize = true;
            this.lblTrabajo.Name = "lblTrabajo";
            this.lblTrabajo.TabIndex = 2;
            this.lblTrabajo.Text = "Rendimientos del trabajo:";
            // 
            // txtTrabajoDinerarios
            // 
            this.txtTrabajoDinerarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTrabajoDinerarios.Name = "txtTrabajoDinerarios";
            this.txtTrabajoDinerarios.TabIndex = 3;
            // 
            // txtTrabajoEspecie
            // 
            this.txtTrabajoEspecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTrabajoEspecie.Name = "txtTrabajoEspecie";
            this.txtTrabajoEspecie.TabIndex = 4;
            // 
            // lblTrabajoDerivadas
            // 
            this.lblTrabajoDerivadas.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrabajoDerivadas.AutoSize = true;
            this.lblTrabajoDerivadas.Name = "lblTrabajoDerivadas";
            this.lblTrabajoDerivadas.TabIndex = 5;
            this.lblTrabajoDerivadas.Text = "Rendimientos del trabajo - Derivadas:";
            // 
            // txtTrabajoDerivadasDinerarios
            // 
            this.txtTrabajoDerivadasDinerarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTrabajoDerivadasDinerarios.Name = "txtTrabajoDerivadasDinerarios";
            this.txtTrabajoDerivadasDinerarios.TabIndex = 6;
            // 
            // txtTrabajoDerivadasEspecie
            // 
            this.txtTrabajoDerivadasEspecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTrabajoDerivadasEspecie.Name = "txtTrabajoDerivadasEspecie";
            this.txtTrabajoDerivadasEspecie.TabIndex = 7;
            // 
            // lblActividades
            // 
            this.lblActividades.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActividades.AutoSize = true;
            this.lblActividades.Name = "lblActividades";
            this.lblActividades.TabIndex = 8;
            this.lblActividades.Text = "Rendimientos de actividades económicas:";
            // 
            // txtActividadesDinerarios
            // 
            this.txtActividadesDinerarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtActividadesDinerarios.Name = "txtActividadesDinerarios";
            this.txtActividadesDinerarios.TabIndex = 9;
            // 
            // txtActividadesEspecie
            // 
            this.txtActividadesEspecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtActividadesEspecie.Name = "txtActividadesEspecie";
            this.txtActividadesEspecie.TabIndex = 10;
            // 
            // lblPremios
            // 
            this.lblPremios.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPremios.AutoSize = true;
            this.lblPremios.Name = "lblPremios";
            this.lblPremios.TabIndex = 11;
            this.lblPremios.Text = "Premios:";
            // 
            // txtPremiosDinerarios
            // 
            this.txtPremiosDinerarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPremiosDinerarios.Name = "txtPremiosDinerarios";
            this.txtPremiosDinerarios.TabIndex = 12;
            // 
            // txtPremiosEspecie
            // 
            this.txtPremiosEspecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPremiosEspecie.Name = "txtPremiosEspecie";
            this.txtPremiosEspecie.TabIndex = 13;
            // 
            // lblConcursos
            // 
            this.lblConcursos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConcursos.AutoSize = true;
            this.lblConcursos.Name = "lblConcursos";
            this.lblConcursos.TabIndex = 14;
            this.lblConcursos.Text = "Premios - Concursos:";
            // 
            // txtConcursosDinerarios
            // 
            this.txtConcursosDinerarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConcursosDinerarios.Name = "txtConcursosDinerarios";
            this.txtConcursosDinerarios.TabIndex = 15;
            // 
            // txtConcursosEspecie
            // 
            this.txtConcursosEspecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConcursosEspecie.Name = "txtConcursosEspecie";
            this.txtConcursosEspecie.TabIndex = 16;
            // 
            // lblForestales
            // 
            this.lblForestales.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblForestales.AutoSize = true;
            this.lblForestales.Name = "lblForestales";
            this.lblForestales.TabIndex = 17;
            this.lblForestales.Text = "Ganancias patrimoniales por aprovechamientos forestales:";
            // 
            // txtForestalesDinerarios
            // 
            this.txtForestalesDinerarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtForestalesDinerarios.Name = "txtForestalesDinerarios";
            this.txtForestalesDinerarios.TabIndex = 18;
            // 
            // txtForestalesEspecie
            // 
            this.txtForestalesEspecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtForestalesEspecie.Name = "txtForestalesEspecie";
            this.txtForestalesEspecie.TabIndex = 19;
            // 
            // lblDerechosImagen
            // 
            this.lblDerechosImagen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDerechosImagen.AutoSize = true;
            this.lblDerechosImagen.Name = "lblDerechosImagen";
            this.lblDerechosImagen.TabIndex = 20;
            this.lblDerechosImagen.Text = "Contraprestaciones por cesión de derechos de imagen:";
            // 
            // txtDerechosImagen
            // 
            this.txtDerechosImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDerechosImagen.Name = "txtDerechosImagen";
            this.txtDerechosImagen.TabIndex = 21;
            // 
            // ConfiguracionModelos111
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ConfiguracionModelos111";
            this.Size = new System.Drawing.Size(813, 300);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewlabel lblDinerarios;
        private brinoria.objetos.ewlabel lblEspecie;
        private brinoria.objetos.ewlabel lblTrabajo;
        private brinoria.objetos.ewlabel lblTrabajoDerivadas;
        private brinoria.objetos.ewlabel lblActividades;
        private brinoria.objetos.ewlabel lblPremios;
        private brinoria.objetos.ewlabel lblConcursos;
        private brinoria.objetos.ewlabel lblForestales;
        private brinoria.objetos.ewlabel lblDerechosImagen;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtTrabajoDinerarios;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtTrabajoEspecie;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtTrabajoDerivadasDinerarios;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtTrabajoDerivadasEspecie;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtActividadesDinerarios;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtActividadesEspecie;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtPremiosDinerarios;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtPremiosEspecie;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtConcursosDinerarios;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtConcursosEspecie;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtForestalesDinerarios;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtForestalesEspecie;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtDerechosImagen;
    }
}
