/*
 * Stacks a caption label above a progress bar and exposes both through public fields, so callers
 * set the text and the bar values directly.
 */
using System.Windows.Forms;
using System.Drawing;
using brinoria.objetos;

namespace sage._50.UserControls
{
    public class barraprogreso : System.Windows.Forms.UserControl
    {
        public ProgressBar _oProgressBar;
        public ewlabel _label;

        private System.ComponentModel.IContainer components;
        private ewlabel lblabel;
        private ewprogressbar ewprogressbar;                

        public barraprogreso()
            : base()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, since the designer fields are null until it
            // runs.
            this._oProgressBar = this.ewprogressbar;
            this._label = this.lblabel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de windows forms

        private void InitializeComponent()
        {
            this.lblabel = new brinoria.objetos.ewlabel();
            this.ewprogressbar = new brinoria.objetos.ewprogressbar();
            this.SuspendLayout();
            // 
            // lblabel
            // 
            this.lblabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblabel.Location = new System.Drawing.Point(4, 4);
            this.lblabel.Name = "lblabel";
            this.lblabel.Size = new System.Drawing.Size(335, 23);
            this.lblabel.TabIndex = 0;
            this.lblabel.Text = "ewlabel1";
            // 
            // ewprogressbar
            // 
            this.ewprogressbar.Location = new System.Drawing.Point(4, 25);
            this.ewprogressbar.Name = "ewprogressbar";
            this.ewprogressbar.Size = new System.Drawing.Size(335, 23);
            this.ewprogressbar.TabIndex = 2;
            // 
            // barraprogreso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewprogressbar);
            this.Controls.Add(this.lblabel);
            this.Name = "barraprogreso";
            this.Size = new System.Drawing.Size(342, 53);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
