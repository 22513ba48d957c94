namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaGeneralFicheros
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewFlowPanelImagenes = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloImagenes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewpanelImagenesArticulo = new brinoria.objetos.ewpanel();
            this.SelFicheroImagen = new brinoria.txtbox.UserControls.txtSelFichero();
            this.imgImagenesProveedor = new brinoria.objetos.UserControls.imgArticuloItem();
            this.ewImageMante = new brinoria.objetos.UserControls.ewImageManteSelector();
            this.ewFlowPanelImagenes.SuspendLayout();
            this.ewPanelTituloImagenes.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanelImagenesArticulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelImagenes
            // 
            this.ewFlowPanelImagenes.AutoSize = true;
            this.ewFlowPanelImagenes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelImagenes.Controls.Add(this.ewPanelTituloImagenes);
            this.ewFlowPanelImagenes.Controls.Add(this.ewpanel2);
            this.ewFlowPanelImagenes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelImagenes.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelImagenes.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelImagenes.Name = "ewFlowPanelImagenes";
            this.ewFlowPanelImagenes.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelImagenes.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelImagenes.TabIndex = 2;
            // 
            // ewPanelTituloImagenes
            // 
            // 
            // ewPanelTituloImagenes._Panel
            // 
            this.ewPanelTituloImagenes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImagenes._Panel.Name = "_Panel";
            this.ewPanelTituloImagenes._Panel.Size = new System.Drawing.Size(200, 106);
            this.ewPanelTituloImagenes._Panel.TabIndex = 1;
            this.ewPanelTituloImagenes._Titulo = "Ficheros";
            this.ewPanelTituloImagenes.AllowDrop = true;
            this.ewPanelTituloImagenes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloImagenes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloImagenes.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloImagenes.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloImagenes.Name = "ewPanelTituloImagenes";
            this.ewPanelTituloImagenes.Size = new System.Drawing.Size(894, 25);
            this.ewPanelTituloImagenes.TabIndex = 2;
            this.ewPanelTituloImagenes.TabStop = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewpanelImagenesArticulo);
            this.ewpanel2.Controls.Add(this.ewImageMante);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(6, 41);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(887, 415);
            this.ewpanel2.TabIndex = 6;
            // 
            // ewpanelImagenesArticulo
            // 
            this.ewpanelImagenesArticulo.Controls.Add(this.SelFicheroImagen);
            this.ewpanelImagenesArticulo.Controls.Add(this.imgImagenesProveedor);
            this.ewpanelImagenesArticulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewpanelImagenesArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImagenesArticulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelImagenesArticulo.Name = "ewpanelImagenesArticulo";
            this.ewpanelImagenesArticulo.Size = new System.Drawing.Size(352, 415);
            this.ewpanelImagenesArticulo.TabIndex = 4;
            // 
            // SelFicheroImagen
            // 
            this.SelFicheroImagen._PathDestino = null;
            this.SelFicheroImagen._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.SelFicheroImagen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.SelFicheroImagen.Location = new System.Drawing.Point(3, 382);
            this.SelFicheroImagen.Name = "SelFicheroImagen";
            this.SelFicheroImagen.Size = new System.Drawing.Size(340, 24);
            this.SelFicheroImagen.TabIndex = 4;
            // 
            // imgImagenesProveedor
            // 
            this.imgImagenesProveedor._Alto = 369;
            this.imgImagenesProveedor._Ancho = 350;
            this.imgImagenesProveedor._AutoLoad = true;
            this.imgImagenesProveedor._Parent = null;
            this.imgImagenesProveedor._PreviewDocument = false;
            this.imgImagenesProveedor._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgImagenesProveedor._Zoom = false;
            this.imgImagenesProveedor.Location = new System.Drawing.Point(0, 0);
            this.imgImagenesProveedor.Margin = new System.Windows.Forms.Padding(10);
            this.imgImagenesProveedor.Name = "imgImagenesProveedor";
            this.imgImagenesProveedor.Size = new System.Drawing.Size(350, 369);
            this.imgImagenesProveedor.TabIndex = 3;
            // 
            // ewImageMante
            // 
            this.ewImageMante._Imagenes = null;
            this.ewImageMante._PermitirNuevasFilas = true;
            this.ewImageMante._ReadOnly = false;
            this.ewImageMante.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewImageMante.Location = new System.Drawing.Point(363, 28);
            this.ewImageMante.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewImageMante.MinimumSize = new System.Drawing.Size(500, 282);
            this.ewImageMante.Name = "ewImageMante";
            this.ewImageMante.Size = new System.Drawing.Size(500, 282);
            this.ewImageMante.TabIndex = 5;
            // 
            // ProveedorPaginaGeneralFicheros
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelImagenes);
            this.Name = "ProveedorPaginaGeneralFicheros";
            this.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelImagenes.ResumeLayout(false);
            this.ewPanelTituloImagenes.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanelImagenesArticulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelImagenes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloImagenes;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanelImagenesArticulo;
        private brinoria.txtbox.UserControls.txtSelFichero SelFicheroImagen;
        private brinoria.objetos.UserControls.imgArticuloItem imgImagenesProveedor;
        private brinoria.objetos.UserControls.ewImageManteSelector ewImageMante;
    }
}
