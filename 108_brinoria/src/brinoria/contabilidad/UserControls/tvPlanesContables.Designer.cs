namespace brinoria.contabilidad.UserControls
{
    partial class tvPlanesContables
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvPlanes = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tvPlanes
            // 
            this.tvPlanes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvPlanes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tvPlanes.ImageIndex = 0;
            this.tvPlanes.ImageList = this.imageList;
            this.tvPlanes.Location = new System.Drawing.Point(3, 16);
            this.tvPlanes.Name = "tvPlanes";
            this.tvPlanes.SelectedImageIndex = 0;
            this.tvPlanes.Size = new System.Drawing.Size(488, 419);
            this.tvPlanes.TabIndex = 1;
            this.tvPlanes.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvPlanes_BeforeExpand);
            this.tvPlanes.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvPlanes_NodeMouseClick);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tvPlanesContables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvPlanes);
            this.Name = "tvPlanesContables";
            this.Size = new System.Drawing.Size(494, 438);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tvPlanes;
        private System.Windows.Forms.ImageList imageList;
    }
}
