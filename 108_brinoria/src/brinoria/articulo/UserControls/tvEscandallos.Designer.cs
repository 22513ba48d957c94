namespace brinoria.articulo.UserControls
{
    partial class tvEscandallos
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
            this.components = new System.ComponentModel.Container();
            this.tvEscandal = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tvEscandal
            // 
            this.tvEscandal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvEscandal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tvEscandal.ImageIndex = 0;
            this.tvEscandal.ImageList = this.imageList;
            this.tvEscandal.Location = new System.Drawing.Point(0, 0);
            this.tvEscandal.Name = "tvEscandal";
            this.tvEscandal.SelectedImageIndex = 0;
            this.tvEscandal.Size = new System.Drawing.Size(396, 164);
            this.tvEscandal.TabIndex = 1;
            this.tvEscandal.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvEscandal_BeforeExpand);
            this.tvEscandal.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvEscandal_NodeMouseClick);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tvEscandallos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvEscandal);
            this.Name = "tvPlanesContables";
            this.Size = new System.Drawing.Size(396, 165);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tvEscandal;
        private System.Windows.Forms.ImageList imageList;
    }
}
