namespace brinoria.articulo.UserControls
{
    partial class ArticulosPaginaGeneralImagenes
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
            this.ewFlowPanelImagenes = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelImagenes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewpanelImagenesArticulo = new brinoria.objetos.ewpanel();
            this.ewImagenDefault = new brinoria.objetos.ewpicturebox();
            this.SelFicheroImagen = new brinoria.txtbox.UserControls.txtSelFichero();
            this.imgImagenesArticulo = new brinoria.objetos.UserControls.imgArticuloItem();
            this.ewImageMante = new brinoria.objetos.UserControls.ewImageManteSelector();
            this.ewFlowPanelImagenes.SuspendLayout();
            this.ewPanelImagenes.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanelImagenesArticulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // ewFlowPanelImagenes
            // 
            this.ewFlowPanelImagenes.AutoSize = true;
            this.ewFlowPanelImagenes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelImagenes.Controls.Add(this.ewPanelImagenes);
            this.ewFlowPanelImagenes.Controls.Add(this.ewpanel2);
            this.ewFlowPanelImagenes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelImagenes.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelImagenes.Name = "ewFlowPanelImagenes";
            this.ewFlowPanelImagenes.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelImagenes.TabIndex = 1;
            // 
            // ewPanelImagenes
            // 
            // 
            // ewPanelImagenes.Panel
            // 
            this.ewPanelImagenes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImagenes._Panel.Name = "_Panel";
            this.ewPanelImagenes._Panel.Size = new System.Drawing.Size(200, 106);
            this.ewPanelImagenes._Panel.TabIndex = 1;
            this.ewPanelImagenes._Titulo = "Imágenes";
            this.ewPanelImagenes.AllowDrop = true;
            this.ewPanelImagenes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelImagenes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelImagenes.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImagenes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImagenes.Name = "ewPanelImagenes";
            this.ewPanelImagenes.Size = new System.Drawing.Size(906, 25);
            this.ewPanelImagenes.TabIndex = 2;
            this.ewPanelImagenes.TabStop = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewpanelImagenesArticulo);
            this.ewpanel2.Controls.Add(this.ewImageMante);
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 28);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(887, 415);
            this.ewpanel2.TabIndex = 5;
            // 
            // ewpanelImagenesArticulo
            // 
            this.ewpanelImagenesArticulo.Controls.Add(this.ewImagenDefault);
            this.ewpanelImagenesArticulo.Controls.Add(this.SelFicheroImagen);
            this.ewpanelImagenesArticulo.Controls.Add(this.imgImagenesArticulo);
            this.ewpanelImagenesArticulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewpanelImagenesArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImagenesArticulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelImagenesArticulo.Name = "ewpanelImagenesArticulo";
            this.ewpanelImagenesArticulo.Size = new System.Drawing.Size(352, 415);
            this.ewpanelImagenesArticulo.TabIndex = 4;
            // 
            // ewImagenDefault
            // 
            this.ewImagenDefault.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewImagenDefault.Location = new System.Drawing.Point(1, 0);
            this.ewImagenDefault.Name = "ewImagenDefault";
            this.ewImagenDefault.Size = new System.Drawing.Size(350, 369);
            this.ewImagenDefault.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ewImagenDefault.TabIndex = 13;
            this.ewImagenDefault.TabStop = false;
            // 
            // SelFicheroImagen
            // 
            this.SelFicheroImagen._PathDestino = null;
            this.SelFicheroImagen._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.SelFicheroImagen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.SelFicheroImagen.Location = new System.Drawing.Point(3, 382);
            this.SelFicheroImagen.Name = "SelFicheroImagen";
            this.SelFicheroImagen.Size = new System.Drawing.Size(340, 24);
            this.SelFicheroImagen.TabIndex = 4;
            // 
            // imgImagenesArticulo
            // 
            this.imgImagenesArticulo._Alto = 369;
            this.imgImagenesArticulo._Ancho = 350;
            this.imgImagenesArticulo._AutoLoad = true;
            this.imgImagenesArticulo._Parent = null;
            this.imgImagenesArticulo._PreviewDocument = false;
            this.imgImagenesArticulo._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgImagenesArticulo._Zoom = false;
            this.imgImagenesArticulo.Location = new System.Drawing.Point(0, 0);
            this.imgImagenesArticulo.Margin = new System.Windows.Forms.Padding(10);
            this.imgImagenesArticulo.Name = "imgImagenesArticulo";
            this.imgImagenesArticulo.Size = new System.Drawing.Size(350, 369);
            this.imgImagenesArticulo.TabIndex = 3;
            // 
            // ewImageMante
            // 
            this.ewImageMante._Imagenes = null;
            this.ewImageMante._MostarColumnaPredet = true;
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
            // ArticulosPaginaGeneralImagenes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelImagenes);
            this.Name = "ArticulosPaginaGeneralImagenes";
            this.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelImagenes.ResumeLayout(false);
            this.ewPanelImagenes.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanelImagenesArticulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenDefault)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private objetos.ewFlowLayoutPanel ewFlowPanelImagenes;
        private objetos.UserControls.ewPanelTitulo ewPanelImagenes;
        private objetos.ewpanel ewpanel2;
        private objetos.ewpanel ewpanelImagenesArticulo;
        private objetos.ewpicturebox ewImagenDefault;
        private brinoria.txtbox.UserControls.txtSelFichero SelFicheroImagen;
        private objetos.UserControls.imgArticuloItem imgImagenesArticulo;
        private objetos.UserControls.ewImageManteSelector ewImageMante;
    }
}
