namespace Instalador.DTS.UserControls
{
    partial class FiltroIncidencias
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
            this.ewtablelayoutPanelFiltros = new Instalador.UserControls.ewtablelayoutPanel();
            this.ewpanelCategoria = new Instalador.UserControls.ewpanel();
            this.ewcomboboxCategoria = new Instalador.UserControls.ewcomboboxCategoria();
            this.ewlabelCategoria = new Instalador.UserControls.ewlabel();
            this.ewpanelDB = new Instalador.UserControls.ewpanel();
            this.ewcomboboxGrupo = new Instalador.UserControls.ewcomboboxGrupo();
            this.ewlabelGrupo = new Instalador.UserControls.ewlabel();
            this.ewpanelEstado = new Instalador.UserControls.ewpanel();
            this.ewlabelFiltroEstado = new Instalador.UserControls.ewlabel();
            this.ewcomboboxTipoEstado = new Instalador.UserControls.ewcomboboxTipoEstado();
            this.ewtablelayoutPanelFiltros.SuspendLayout();
            this.ewpanelCategoria.SuspendLayout();
            this.ewpanelDB.SuspendLayout();
            this.ewpanelEstado.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutPanelFiltros
            // 
            this.ewtablelayoutPanelFiltros.ColumnCount = 3;
            this.ewtablelayoutPanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutPanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.ewtablelayoutPanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPanelFiltros.Controls.Add(this.ewpanelCategoria, 2, 0);
            this.ewtablelayoutPanelFiltros.Controls.Add(this.ewpanelDB, 1, 0);
            this.ewtablelayoutPanelFiltros.Controls.Add(this.ewpanelEstado, 0, 0);
            this.ewtablelayoutPanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutPanelFiltros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutPanelFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutPanelFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutPanelFiltros.Name = "ewtablelayoutPanelFiltros";
            this.ewtablelayoutPanelFiltros.RowCount = 1;
            this.ewtablelayoutPanelFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.ewtablelayoutPanelFiltros.Size = new System.Drawing.Size(614, 26);
            this.ewtablelayoutPanelFiltros.TabIndex = 58;
            // 
            // ewpanelCategoria
            // 
            this.ewpanelCategoria.Controls.Add(this.ewcomboboxCategoria);
            this.ewpanelCategoria.Controls.Add(this.ewlabelCategoria);
            this.ewpanelCategoria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCategoria.Location = new System.Drawing.Point(360, 0);
            this.ewpanelCategoria.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCategoria.Name = "ewpanelCategoria";
            this.ewpanelCategoria.Size = new System.Drawing.Size(254, 81);
            this.ewpanelCategoria.TabIndex = 2;
            // 
            // ewcomboboxCategoria
            // 
            this.ewcomboboxCategoria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboboxCategoria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxCategoria.FormattingEnabled = true;
            this.ewcomboboxCategoria.Location = new System.Drawing.Point(82, 3);
            this.ewcomboboxCategoria.Name = "ewcomboboxCategoria";
            this.ewcomboboxCategoria.Size = new System.Drawing.Size(167, 23);
            this.ewcomboboxCategoria.TabIndex = 58;
            // 
            // ewlabelCategoria
            // 
            this.ewlabelCategoria.AutoSize = true;
            this.ewlabelCategoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCategoria.Location = new System.Drawing.Point(12, 4);
            this.ewlabelCategoria.Name = "ewlabelCategoria";
            this.ewlabelCategoria.Size = new System.Drawing.Size(68, 17);
            this.ewlabelCategoria.TabIndex = 57;
            this.ewlabelCategoria.Text = "Categoría:";
            // 
            // ewpanelDB
            // 
            this.ewpanelDB.Controls.Add(this.ewcomboboxGrupo);
            this.ewpanelDB.Controls.Add(this.ewlabelGrupo);
            this.ewpanelDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDB.Location = new System.Drawing.Point(200, 0);
            this.ewpanelDB.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDB.Name = "ewpanelDB";
            this.ewpanelDB.Size = new System.Drawing.Size(160, 81);
            this.ewpanelDB.TabIndex = 1;
            // 
            // ewcomboboxGrupo
            // 
            this.ewcomboboxGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxGrupo.FormattingEnabled = true;
            this.ewcomboboxGrupo.Location = new System.Drawing.Point(62, 3);
            this.ewcomboboxGrupo.Name = "ewcomboboxGrupo";
            this.ewcomboboxGrupo.Size = new System.Drawing.Size(93, 23);
            this.ewcomboboxGrupo.TabIndex = 55;
            // 
            // ewlabelGrupo
            // 
            this.ewlabelGrupo.AutoSize = true;
            this.ewlabelGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelGrupo.Location = new System.Drawing.Point(9, 4);
            this.ewlabelGrupo.Name = "ewlabelGrupo";
            this.ewlabelGrupo.Size = new System.Drawing.Size(48, 17);
            this.ewlabelGrupo.TabIndex = 56;
            this.ewlabelGrupo.Text = "Grupo:";
            // 
            // ewpanelEstado
            // 
            this.ewpanelEstado.Controls.Add(this.ewlabelFiltroEstado);
            this.ewpanelEstado.Controls.Add(this.ewcomboboxTipoEstado);
            this.ewpanelEstado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelEstado.Location = new System.Drawing.Point(0, 0);
            this.ewpanelEstado.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEstado.Name = "ewpanelEstado";
            this.ewpanelEstado.Size = new System.Drawing.Size(200, 81);
            this.ewpanelEstado.TabIndex = 0;
            // 
            // ewlabelFiltroEstado
            // 
            this.ewlabelFiltroEstado.AutoSize = true;
            this.ewlabelFiltroEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFiltroEstado.Location = new System.Drawing.Point(0, 4);
            this.ewlabelFiltroEstado.Name = "ewlabelFiltroEstado";
            this.ewlabelFiltroEstado.Size = new System.Drawing.Size(100, 17);
            this.ewlabelFiltroEstado.TabIndex = 54;
            this.ewlabelFiltroEstado.Text = "Tipo de estado:";
            // 
            // ewcomboboxTipoEstado
            // 
            this.ewcomboboxTipoEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoEstado.FormattingEnabled = true;
            this.ewcomboboxTipoEstado.Location = new System.Drawing.Point(103, 3);
            this.ewcomboboxTipoEstado.Name = "ewcomboboxTipoEstado";
            this.ewcomboboxTipoEstado.Size = new System.Drawing.Size(93, 23);
            this.ewcomboboxTipoEstado.TabIndex = 53;
            // 
            // FiltroIncidencias
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutPanelFiltros);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FiltroIncidencias";
            this.Size = new System.Drawing.Size(614, 26);
            this.ewtablelayoutPanelFiltros.ResumeLayout(false);
            this.ewpanelCategoria.ResumeLayout(false);
            this.ewpanelCategoria.PerformLayout();
            this.ewpanelDB.ResumeLayout(false);
            this.ewpanelDB.PerformLayout();
            this.ewpanelEstado.ResumeLayout(false);
            this.ewpanelEstado.PerformLayout();
            this.ResumeLayout(false);
        }

        private Instalador.UserControls.ewlabel ewlabelGrupo;
        private Instalador.UserControls.ewcomboboxGrupo ewcomboboxGrupo;
        private Instalador.UserControls.ewlabel ewlabelFiltroEstado;
        private Instalador.UserControls.ewcomboboxTipoEstado ewcomboboxTipoEstado;
        private Instalador.UserControls.ewtablelayoutPanel ewtablelayoutPanelFiltros;
        private Instalador.UserControls.ewpanel ewpanelCategoria;
        private Instalador.UserControls.ewpanel ewpanelDB;
        private Instalador.UserControls.ewpanel ewpanelEstado;
        private Instalador.UserControls.ewcomboboxCategoria ewcomboboxCategoria;
        private Instalador.UserControls.ewlabel ewlabelCategoria;
    }
}
