using brinoria.objetos;

namespace brinoria.formul.UserControls
{
    partial class EmpresaBrowserExtension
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridEjercicios = new brinoria.objetos.ewgrid();
            this.ewlabelEmpresa = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEjercicios)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgridEjercicios
            // 
            this.ewgridEjercicios._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEjercicios._FiltrarPorColumna = false;
            this.ewgridEjercicios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridEjercicios.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEjercicios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEjercicios.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridEjercicios.EnableHeadersVisualStyles = false;
            this.ewgridEjercicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEjercicios.Location = new System.Drawing.Point(3, 26);
            this.ewgridEjercicios.Name = "ewgridEjercicios";
            this.ewgridEjercicios.RowHeadersVisible = false;
            this.ewgridEjercicios.Size = new System.Drawing.Size(748, 119);
            this.ewgridEjercicios.TabIndex = 10;
            // 
            // ewlabelEmpresa
            // 
            this.ewlabelEmpresa.AutoSize = true;
            this.ewlabelEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEmpresa.Location = new System.Drawing.Point(6, 6);
            this.ewlabelEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelEmpresa.Name = "ewlabelEmpresa";
            this.ewlabelEmpresa.Size = new System.Drawing.Size(59, 17);
            this.ewlabelEmpresa.TabIndex = 9;
            this.ewlabelEmpresa.Text = "Empresa";
            // 
            // EmpresaBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewgridEjercicios);
            this.Controls.Add(this.ewlabelEmpresa);
            this.Name = "EmpresaBrowserExtension";
            this.Size = new System.Drawing.Size(754, 148);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEjercicios)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ewgrid ewgridEjercicios;
        private ewlabel ewlabelEmpresa;
    }
}
