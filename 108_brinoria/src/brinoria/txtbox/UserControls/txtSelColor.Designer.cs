namespace brinoria.txtbox.UserControls
{
    partial class txtSelColor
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

        private void InitializeComponent()
        {
            this.lblColor = new brinoria.objetos.ewlabel();
            this.ewbtnColor = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // lblColor
            // 
            this.lblColor.Location = new System.Drawing.Point(0, 0);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(87, 22);
            this.lblColor.TabIndex = 0;
            this.lblColor.Text = "Selector de color";
            this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewbtnColor
            // 
            this.ewbtnColor._Tooltip = "";
            this.ewbtnColor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtnColor.Location = new System.Drawing.Point(104, 0);
            this.ewbtnColor.Name = "ewbtnColor";
            this.ewbtnColor.Size = new System.Drawing.Size(28, 22);
            this.ewbtnColor.TabIndex = 1;
            this.ewbtnColor.Text = "...";
            this.ewbtnColor.UseVisualStyleBackColor = true;
            this.ewbtnColor.Click += new System.EventHandler(this.ewbtnColor_Click);
            // 
            // txtSelColor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ewbtnColor);
            this.Controls.Add(this.lblColor);
            this.Name = "txtSelColor";
            this.Size = new System.Drawing.Size(132, 22);
            this.Resize += new System.EventHandler(this.txtSelColor_Resize);
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewlabel lblColor;
        private brinoria.objetos.ewbutton ewbtnColor;
    }
}
