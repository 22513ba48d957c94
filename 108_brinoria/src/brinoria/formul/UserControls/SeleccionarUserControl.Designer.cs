using System.Windows.Forms;
namespace brinoria.formul.UserControls
{
    partial class SeleccionarUserControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewdataGridViewDades = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.ewdataGridViewDades)).BeginInit();
            this.SuspendLayout();
            // 
            // ewdataGridViewDades
            // 
            this.ewdataGridViewDades._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewdataGridViewDades._FiltrarPorColumna = false;
            this.ewdataGridViewDades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewdataGridViewDades.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewdataGridViewDades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewdataGridViewDades.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewdataGridViewDades.EnableHeadersVisualStyles = false;
            this.ewdataGridViewDades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdataGridViewDades.Location = new System.Drawing.Point(3, 3);
            this.ewdataGridViewDades.Name = "ewdataGridViewDades";
            this.ewdataGridViewDades.RowHeadersVisible = false;
            this.ewdataGridViewDades.Size = new System.Drawing.Size(379, 275);
            this.ewdataGridViewDades.TabIndex = 0;
            // 
            // SeleccionarUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewdataGridViewDades);
            this.Name = "SeleccionarUserControl";
            this.Size = new System.Drawing.Size(385, 281);
            ((System.ComponentModel.ISupportInitialize)(this.ewdataGridViewDades)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewgrid ewdataGridViewDades;
    }
}
