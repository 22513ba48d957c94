namespace brinoria.docsven.UserControls
{
    partial class ctRecFinan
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
            this.ewNURRec = new brinoria.objetos.ewnumericupdown();
            this.ewLBLImporte = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewNURRec)).BeginInit();
            this.SuspendLayout();
            // 
            // ewNURRec
            // 
            this.ewNURRec._ReadOnly = false;
            this.ewNURRec._SelectOnEntry = false;
            this.ewNURRec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewNURRec.DecimalPlaces = 2;
            this.ewNURRec.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewNURRec.Location = new System.Drawing.Point(0, 0);
            this.ewNURRec.Margin = new System.Windows.Forms.Padding(4);
            this.ewNURRec.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            131072});
            this.ewNURRec.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147352576});
            this.ewNURRec.Name = "ewNURRec";
            this.ewNURRec.Size = new System.Drawing.Size(59, 25);
            this.ewNURRec.TabIndex = 0;
            this.ewNURRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewNURRec.ThousandsSeparator = true;
            this.ewNURRec.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewNURRec.Click += new System.EventHandler(this.ewNURRec_ValueChanged);
            this.ewNURRec.ValueChanged += new System.EventHandler(this.ewNURRec_ValueChanged);
            // 
            // ewLBLImporte
            // 
            this.ewLBLImporte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLBLImporte.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewLBLImporte.Location = new System.Drawing.Point(0, 0);
            this.ewLBLImporte.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewLBLImporte.Name = "ewLBLImporte";
            this.ewLBLImporte.Size = new System.Drawing.Size(160, 22);
            this.ewLBLImporte.TabIndex = 2;
            this.ewLBLImporte.Text = "ewLBLImporte";
            this.ewLBLImporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctRecFinan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewNURRec);
            this.Controls.Add(this.ewLBLImporte);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ctRecFinan";
            this.Size = new System.Drawing.Size(160, 25);
            ((System.ComponentModel.ISupportInitialize)(this.ewNURRec)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private brinoria.objetos.ewlabel ewLBLImporte;
        private brinoria.objetos.ewnumericupdown ewNURRec;
    }
}
