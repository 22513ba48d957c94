namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    partial class AsistenteDatos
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
            this.ewTabControlTipo = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tabPageDatos = new System.Windows.Forms.TabPage();
            this.tabPageDocumentos = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewTabControlTipo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.BackColor = System.Drawing.Color.White;
            this.ewPanelContent.Controls.Add(this.ewTabControlTipo);
            this.ewPanelContent.Size = new System.Drawing.Size(628, 460);
            // 
            // ewTabControlTipo
            // 
            this.ewTabControlTipo._NavegacionTeclasEspeciales = false;
            this.ewTabControlTipo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabControlTipo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabControlTipo.Controls.Add(this.tabPageDatos);
            this.ewTabControlTipo.Controls.Add(this.tabPageDocumentos);
            this.ewTabControlTipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabControlTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabControlTipo.Location = new System.Drawing.Point(0, 0);
            this.ewTabControlTipo.Multiline = true;
            this.ewTabControlTipo.Name = "ewTabControlTipo";
            this.ewTabControlTipo.SelectedIndex = 0;
            this.ewTabControlTipo.Size = new System.Drawing.Size(628, 460);
            this.ewTabControlTipo.TabIndex = 0;
            // 
            // tabPageDatos
            // 
            this.tabPageDatos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatos.Location = new System.Drawing.Point(4, 25);
            this.tabPageDatos.Name = "tabPageDatos";
            this.tabPageDatos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDatos.Size = new System.Drawing.Size(620, 431);
            this.tabPageDatos.TabIndex = 0;
            this.tabPageDatos.Text = "Datos";
            // 
            // tabPageDocumentos
            // 
            this.tabPageDocumentos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDocumentos.Location = new System.Drawing.Point(4, 25);
            this.tabPageDocumentos.Name = "tabPageDocumentos";
            this.tabPageDocumentos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDocumentos.Size = new System.Drawing.Size(142, 81);
            this.tabPageDocumentos.TabIndex = 1;
            this.tabPageDocumentos.Text = "Detalle";
            // 
            // AsistenteDatos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteDatos";
            this.Size = new System.Drawing.Size(628, 500);
            this.ewPanelContent.ResumeLayout(false);
            this.ewTabControlTipo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewtabcontrolNoBorder ewTabControlTipo;
        private System.Windows.Forms.TabPage tabPageDatos;
        private System.Windows.Forms.TabPage tabPageDocumentos;
    }
}
