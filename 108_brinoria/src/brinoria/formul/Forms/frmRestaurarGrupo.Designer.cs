namespace brinoria.formul.Forms
{
    partial class frmRestaurarGrupo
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRestaurarGrupo));
            this.txtGrupoDestino = new brinoria.txtbox.UserControls.txtGrupoEmpresa();
            this.ewPanelTituloGrupo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblInfo = new brinoria.objetos.ewlabel();
            this.lblGrupo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloGrupo._Panel.SuspendLayout();
            this.ewPanelTituloGrupo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(427, 166);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(390, 143);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(301, 166);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtGrupoDestino
            // 
            this.txtGrupoDestino._Alto_Despleg_Combo = 106;
            this.txtGrupoDestino._Ancho_Despleg_Combo = 197;
            this.txtGrupoDestino._Autoload_Mante_FirstValue = false;
            this.txtGrupoDestino._CaracterAncho = ' ';
            this.txtGrupoDestino._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrupoDestino._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoDestino._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupoDestino._ListaTodosCodigos")));
            this.txtGrupoDestino._Mostrar_Mensaje = true;
            this.txtGrupoDestino._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrupoDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoDestino.Location = new System.Drawing.Point(194, 102);
            this.txtGrupoDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrupoDestino.Name = "txtGrupoDestino";
            this.txtGrupoDestino.Size = new System.Drawing.Size(345, 25);
            this.txtGrupoDestino.TabIndex = 3;
            // 
            // ewPanelTituloGrupo
            // 
            // 
            // ewPanelTituloGrupo._Panel
            // 
            this.ewPanelTituloGrupo._Panel.AllowDrop = true;
            this.ewPanelTituloGrupo._Panel.Controls.Add(this.lblInfo);
            this.ewPanelTituloGrupo._Panel.Controls.Add(this.lblGrupo);
            this.ewPanelTituloGrupo._Panel.Controls.Add(this.txtGrupoDestino);
            this.ewPanelTituloGrupo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGrupo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloGrupo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGrupo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGrupo._Panel.Name = "_Panel";
            this.ewPanelTituloGrupo._Panel.Size = new System.Drawing.Size(541, 143);
            this.ewPanelTituloGrupo._Panel.TabIndex = 1;
            this.ewPanelTituloGrupo._Titulo = "Seleccionar grupo de empresa";
            this.ewPanelTituloGrupo.AllowDrop = true;
            this.ewPanelTituloGrupo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGrupo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGrupo.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTituloGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGrupo.Name = "ewPanelTituloGrupo";
            this.ewPanelTituloGrupo.Size = new System.Drawing.Size(541, 143);
            this.ewPanelTituloGrupo.TabIndex = 4;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInfo.Location = new System.Drawing.Point(20, 40);
            this.lblInfo.MaximumSize = new System.Drawing.Size(400, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(388, 51);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Seleccionar un grupo de empresa donde restaurar los datos seleccionados o bien crear un nuevo grupo de empresas donde restaurar la copia";
            // 
            // lblGrupo
            // 
            this.lblGrupo.AutoSize = true;
            this.lblGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGrupo.Location = new System.Drawing.Point(20, 105);
            this.lblGrupo.Name = "lblGrupo";
            this.lblGrupo.Size = new System.Drawing.Size(169, 17);
            this.lblGrupo.TabIndex = 4;
            this.lblGrupo.Text = "Grupo de empresa destino:";
            // 
            // frmRestaurarGrupo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 222);
            this.Controls.Add(this.ewPanelTituloGrupo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmRestaurarGrupo";
            this.Text = "Restaurar copia en grupo de empresa";
            this.Activated += new System.EventHandler(this.frmRestaurarGrupo_Activated);
            this.Shown += new System.EventHandler(this.frmRestaurarGrupo_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloGrupo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloGrupo._Panel.ResumeLayout(false);
            this.ewPanelTituloGrupo._Panel.PerformLayout();
            this.ewPanelTituloGrupo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.txtbox.UserControls.txtGrupoEmpresa txtGrupoDestino;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGrupo;
        private brinoria.objetos.ewlabel lblGrupo;
        private brinoria.objetos.ewlabel lblInfo;
    }
}
