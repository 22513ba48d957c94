using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.txtbox.Clases;

namespace brinoria.txtbox.UserControls
{
    partial class txtFiltroBase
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
            this.SuspendLayout();
            // 
            // _oTableLayout
            // 
            this.oPanelColapsible._TableLayout.ColumnCount = 1;
            this.oPanelColapsible._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.oPanelColapsible._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.oPanelColapsible._TableLayout.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelColapsible._TableLayout.Location = new System.Drawing.Point(0, 33);
            this.oPanelColapsible._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelColapsible._TableLayout.Name = "_oTableLayout";
            this.oPanelColapsible._TableLayout.RowCount = 1;
            this.oPanelColapsible._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.oPanelColapsible._TableLayout.Size = new System.Drawing.Size(291, 0);
            this.oPanelColapsible._TableLayout.TabIndex = 2;
            // 
            // txtFiltroBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtFiltroBase";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
