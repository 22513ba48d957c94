namespace Instalador.UserControls
{
    partial class txtSelFichero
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

        private void InitializeComponent()
        {
            this.ewbtnSelFile = new System.Windows.Forms.Button();
            this.ewtxtFile = new System.Windows.Forms.TextBox();
            this.ewbtEliminar = new System.Windows.Forms.Button();
            this.ewbtVisualizar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ewbtnSelFile
            // 
            this.ewbtnSelFile.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtnSelFile.Location = new System.Drawing.Point(114, -1);
            this.ewbtnSelFile.Name = "ewbtnSelFile";
            this.ewbtnSelFile.Size = new System.Drawing.Size(28, 24);
            this.ewbtnSelFile.TabIndex = 1;
            this.ewbtnSelFile.Text = "...";
            this.ewbtnSelFile.UseVisualStyleBackColor = true;
            this.ewbtnSelFile.Click += new System.EventHandler(this.ewbtnSelFile_Click);
            // 
            // ewtxtFile
            // 
            this.ewtxtFile.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtFile.Location = new System.Drawing.Point(0, 0);
            this.ewtxtFile.Name = "ewtxtFile";
            this.ewtxtFile.ReadOnly = true;
            this.ewtxtFile.Size = new System.Drawing.Size(112, 22);
            this.ewtxtFile.TabIndex = 0;
            this.ewtxtFile.Enter += new System.EventHandler(this.ewtxtFile_Enter);
            this.ewtxtFile.Validating += new System.ComponentModel.CancelEventHandler(this.ewtxtFile_Validating);
            // 
            // ewbtEliminar
            // 
            this.ewbtEliminar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtEliminar.Location = new System.Drawing.Point(142, -1);
            this.ewbtEliminar.Name = "ewbtEliminar";
            this.ewbtEliminar.Size = new System.Drawing.Size(28, 24);
            this.ewbtEliminar.TabIndex = 2;
            this.ewbtEliminar.Text = "X";
            this.ewbtEliminar.UseVisualStyleBackColor = true;
            this.ewbtEliminar.Click += new System.EventHandler(this.ewbtEliminar_Click);
            // 
            // ewbtVisualizar
            // 
            this.ewbtVisualizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtVisualizar.Location = new System.Drawing.Point(170, -1);
            this.ewbtVisualizar.Name = "ewbtVisualizar";
            this.ewbtVisualizar.Size = new System.Drawing.Size(28, 24);
            this.ewbtVisualizar.TabIndex = 3;
            this.ewbtVisualizar.Text = "O";
            this.ewbtVisualizar.UseVisualStyleBackColor = true;
            this.ewbtVisualizar.Click += new System.EventHandler(this.ewbtVisualizar_Click);
            // 
            // txtSelFichero
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ewbtVisualizar);
            this.Controls.Add(this.ewtxtFile);
            this.Controls.Add(this.ewbtnSelFile);
            this.Controls.Add(this.ewbtEliminar);
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Name = "txtSelFichero";
            this.Size = new System.Drawing.Size(207, 30);
            this.Resize += new System.EventHandler(this.txtSelFichero_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox ewtxtFile;
        private System.Windows.Forms.Button ewbtnSelFile;
        private System.Windows.Forms.Button ewbtEliminar;
        private System.Windows.Forms.Button ewbtVisualizar;
    }
}
