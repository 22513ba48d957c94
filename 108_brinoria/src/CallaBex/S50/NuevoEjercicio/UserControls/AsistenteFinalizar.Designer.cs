namespace CallaBex.S50.NuevoEjercicio.UserControls {
    partial class AsistenteFinalizar {
        /// <summary>
        ///  Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        ///  Método necesario para admitir el Diseñador. No se puede modificar
        ///  el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.panelError = new System.Windows.Forms.Panel();
            this.lblError2 = new System.Windows.Forms.Label();
            this.txtBoxError = new System.Windows.Forms.TextBox();
            this.lblError1 = new System.Windows.Forms.Label();
            this.panelOk = new System.Windows.Forms.Panel();
            this.txtBoxOk = new System.Windows.Forms.TextBox();
            this.lblLabel1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.lblTextFileLog = new System.Windows.Forms.Label();
            this.panelFileLog = new System.Windows.Forms.Panel();
            this.lblFileLog = new System.Windows.Forms.Label();
            this.panelError.SuspendLayout();
            this.panelOk.SuspendLayout();
            this.panelFileLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(208, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Proceso finalizado";
            // 
            // panelError
            // 
            this.panelError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelError.Controls.Add(this.lblError2);
            this.panelError.Controls.Add(this.txtBoxError);
            this.panelError.Controls.Add(this.lblError1);
            this.panelError.Location = new System.Drawing.Point(8, 110);
            this.panelError.Name = "panelError";
            this.panelError.Size = new System.Drawing.Size(713, 332);
            this.panelError.TabIndex = 32;
            // 
            // lblError2
            // 
            this.lblError2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError2.Location = new System.Drawing.Point(12, 38);
            this.lblError2.Name = "lblError2";
            this.lblError2.Size = new System.Drawing.Size(614, 45);
            this.lblError2.TabIndex = 29;
            this.lblError2.Text = "Código de error XXX: No dispone de internet";
            // 
            // txtBoxError
            // 
            this.txtBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxError.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxError.Location = new System.Drawing.Point(15, 86);
            this.txtBoxError.Multiline = true;
            this.txtBoxError.Name = "txtBoxError";
            this.txtBoxError.ReadOnly = true;
            this.txtBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxError.Size = new System.Drawing.Size(614, 240);
            this.txtBoxError.TabIndex = 28;
            this.txtBoxError.TabStop = false;
            // 
            // lblError1
            // 
            this.lblError1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError1.Location = new System.Drawing.Point(12, 13);
            this.lblError1.Name = "lblError1";
            this.lblError1.Size = new System.Drawing.Size(387, 18);
            this.lblError1.TabIndex = 26;
            this.lblError1.Text = "El proceso de nuevo ejercicio ha finalizado con incidencias.";
            // 
            // panelOk
            // 
            this.panelOk.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOk.Controls.Add(this.txtBoxOk);
            this.panelOk.Controls.Add(this.lblLabel1);
            this.panelOk.Controls.Add(this.label1);
            this.panelOk.Location = new System.Drawing.Point(736, 110);
            this.panelOk.Name = "panelOk";
            this.panelOk.Size = new System.Drawing.Size(710, 332);
            this.panelOk.TabIndex = 33;
            // 
            // txtBoxOk
            // 
            this.txtBoxOk.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxOk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxOk.Location = new System.Drawing.Point(15, 46);
            this.txtBoxOk.Multiline = true;
            this.txtBoxOk.Name = "txtBoxOk";
            this.txtBoxOk.ReadOnly = true;
            this.txtBoxOk.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxOk.Size = new System.Drawing.Size(608, 280);
            this.txtBoxOk.TabIndex = 29;
            this.txtBoxOk.TabStop = false;
            // 
            // lblLabel1
            // 
            this.lblLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLabel1.Location = new System.Drawing.Point(12, 13);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(387, 18);
            this.lblLabel1.TabIndex = 26;
            this.lblLabel1.Text = "El proceso ha finalizado con éxito.";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(387, 18);
            this.label1.TabIndex = 27;
            this.label1.Text = "Recuerde reiniciar la aplicación.";
            this.label1.Visible = false;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "datos";
            this.dataGridViewImageColumn1.HeaderText = "Datos";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 182;
            // 
            // lblTextFileLog
            // 
            this.lblTextFileLog.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextFileLog.Location = new System.Drawing.Point(20, 5);
            this.lblTextFileLog.Name = "lblTextFileLog";
            this.lblTextFileLog.Size = new System.Drawing.Size(387, 18);
            this.lblTextFileLog.TabIndex = 30;
            this.lblTextFileLog.Text = "Fichero registro:";
            // 
            // panelFileLog
            // 
            this.panelFileLog.Controls.Add(this.lblFileLog);
            this.panelFileLog.Controls.Add(this.lblTextFileLog);
            this.panelFileLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFileLog.Location = new System.Drawing.Point(0, 451);
            this.panelFileLog.Name = "panelFileLog";
            this.panelFileLog.Size = new System.Drawing.Size(773, 102);
            this.panelFileLog.TabIndex = 33;
            // 
            // lblFileLog
            // 
            this.lblFileLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileLog.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileLog.Location = new System.Drawing.Point(20, 28);
            this.lblFileLog.Name = "lblFileLog";
            this.lblFileLog.Size = new System.Drawing.Size(611, 70);
            this.lblFileLog.TabIndex = 30;
            this.lblFileLog.Text = "Fichero log";
            this.lblFileLog.Click += new System.EventHandler(this.lblFileLog_Click);
            // 
            // AsistenteFinalizar
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelOk);
            this.Controls.Add(this.panelFileLog);
            this.Controls.Add(this.panelError);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteFinalizar";
            this.Size = new System.Drawing.Size(773, 553);
            this.panelError.ResumeLayout(false);
            this.panelError.PerformLayout();
            this.panelOk.ResumeLayout(false);
            this.panelOk.PerformLayout();
            this.panelFileLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Panel panelError;
        private System.Windows.Forms.TextBox txtBoxError;
        private System.Windows.Forms.Label lblError1;
        private System.Windows.Forms.Label lblError2;
        private System.Windows.Forms.Panel panelOk;
        private System.Windows.Forms.Label lblLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBoxOk;
        private System.Windows.Forms.Label lblTextFileLog;
        private System.Windows.Forms.Panel panelFileLog;
        private System.Windows.Forms.Label lblFileLog;
    }
}
