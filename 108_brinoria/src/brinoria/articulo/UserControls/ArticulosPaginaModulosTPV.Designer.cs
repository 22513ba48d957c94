namespace brinoria.articulo.UserControls
{
    partial class ArticulosPaginaModulosTPV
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
            this.ewFlowPanelModulosTPV = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelTPVOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelModulosTPV = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTPV = new brinoria.objetos.ewpanel();
            this.ewchkAgruparArticulo = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelModulosTPV.SuspendLayout();
            this.ewFlowPanelTPVOpciones.SuspendLayout();
            this.ewPanelModulosTPV.SuspendLayout();
            this.ewpanelTPV.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelModulosTPV
            // 
            this.ewFlowPanelModulosTPV.AutoSize = true;
            this.ewFlowPanelModulosTPV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelModulosTPV.Controls.Add(this.ewFlowPanelTPVOpciones);
            this.ewFlowPanelModulosTPV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelModulosTPV.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelModulosTPV.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelModulosTPV.Name = "ewFlowPanelModulosTPV";
            this.ewFlowPanelModulosTPV.Size = new System.Drawing.Size(902, 452);
            this.ewFlowPanelModulosTPV.TabIndex = 17;
            // 
            // ewFlowPanelTPVOpciones
            // 
            this.ewFlowPanelTPVOpciones.AutoSize = true;
            this.ewFlowPanelTPVOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTPVOpciones.Controls.Add(this.ewPanelModulosTPV);
            this.ewFlowPanelTPVOpciones.Controls.Add(this.ewpanelTPV);
            this.ewFlowPanelTPVOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTPVOpciones.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelTPVOpciones.Name = "ewFlowPanelTPVOpciones";
            this.ewFlowPanelTPVOpciones.Size = new System.Drawing.Size(895, 58);
            this.ewFlowPanelTPVOpciones.TabIndex = 0;
            // 
            // ewPanelModulosTPV
            // 
            this.ewPanelModulosTPV._Panel.AllowDrop = true;
            this.ewPanelModulosTPV._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelModulosTPV._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelModulosTPV._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTPV._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelModulosTPV._Panel.Name = "_Panel";
            this.ewPanelModulosTPV._Panel.Size = new System.Drawing.Size(895, 25);
            this.ewPanelModulosTPV._Panel.TabIndex = 1;
            this.ewPanelModulosTPV._Titulo = "TPV";
            this.ewPanelModulosTPV.AllowDrop = true;
            this.ewPanelModulosTPV.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelModulosTPV.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelModulosTPV.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTPV.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelModulosTPV.Name = "ewPanelModulosTPV";
            this.ewPanelModulosTPV.Size = new System.Drawing.Size(895, 25);
            this.ewPanelModulosTPV.TabIndex = 0;
            // 
            // ewpanelTPV
            // 
            this.ewpanelTPV.AutoSize = true;
            this.ewpanelTPV.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTPV.Controls.Add(this.ewchkAgruparArticulo);
            this.ewpanelTPV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTPV.Location = new System.Drawing.Point(3, 28);
            this.ewpanelTPV.Name = "ewpanelTPV";
            this.ewpanelTPV.Size = new System.Drawing.Size(251, 27);
            this.ewpanelTPV.TabIndex = 15;
            // 
            // ewchkAgruparArticulo
            // 
            this.ewchkAgruparArticulo._GuardarEnSettings = false;
            this.ewchkAgruparArticulo._OpcionConfiguracion = "";
            this.ewchkAgruparArticulo.AutoSize = true;
            this.ewchkAgruparArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAgruparArticulo.Location = new System.Drawing.Point(13, 3);
            this.ewchkAgruparArticulo.Name = "ewchkAgruparArticulo";
            this.ewchkAgruparArticulo.Size = new System.Drawing.Size(235, 21);
            this.ewchkAgruparArticulo.TabIndex = 1;
            this.ewchkAgruparArticulo.Text = "Agrupar artículo repetido en ventas";
            this.ewchkAgruparArticulo.UseVisualStyleBackColor = true;
            // 
            // ArticulosPaginaModulosTPV
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelModulosTPV);
            this.Name = "ArticulosPaginaModulosTPV";
            this.Size = new System.Drawing.Size(902, 452);
            this.ewFlowPanelModulosTPV.ResumeLayout(false);
            this.ewFlowPanelModulosTPV.PerformLayout();
            this.ewFlowPanelTPVOpciones.ResumeLayout(false);
            this.ewFlowPanelTPVOpciones.PerformLayout();
            this.ewPanelModulosTPV.ResumeLayout(false);
            this.ewpanelTPV.ResumeLayout(false);
            this.ewpanelTPV.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelModulosTPV;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTPVOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelModulosTPV;
        private brinoria.objetos.ewpanel ewpanelTPV;
        private brinoria.objetos.ewcheckbox ewchkAgruparArticulo;
    }
}
