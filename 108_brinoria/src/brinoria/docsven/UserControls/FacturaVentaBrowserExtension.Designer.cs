namespace brinoria.docsven.UserControls
{
    partial class FacturaVentaBrowserExtension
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
            this.ewRecuadroCobros = new brinoria.objetos.ewRecuadro();
            this.ewlabelUltimoVencimiento = new brinoria.objetos.ewlabel();
            this.ewlabelPendienteCobro = new brinoria.objetos.ewlabel();
            this.lblVencimiento = new brinoria.objetos.ewlabel();
            this.lblPendiente = new brinoria.objetos.ewlabel();
            this.ewRecuadroCobros.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadroCobros
            // 
            this.ewRecuadroCobros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadroCobros.Controls.Add(this.ewlabelUltimoVencimiento);
            this.ewRecuadroCobros.Controls.Add(this.ewlabelPendienteCobro);
            this.ewRecuadroCobros.Controls.Add(this.lblVencimiento);
            this.ewRecuadroCobros.Controls.Add(this.lblPendiente);
            this.ewRecuadroCobros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroCobros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroCobros.Location = new System.Drawing.Point(5, 4);
            this.ewRecuadroCobros.Name = "ewRecuadroCobros";
            this.ewRecuadroCobros.Size = new System.Drawing.Size(668, 71);
            this.ewRecuadroCobros.TabIndex = 1;
            this.ewRecuadroCobros.TabStop = false;
            this.ewRecuadroCobros.Text = "Cobros";
            // 
            // ewlabelUltimoVencimiento
            // 
            this.ewlabelUltimoVencimiento.AutoSize = true;
            this.ewlabelUltimoVencimiento.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelUltimoVencimiento.Location = new System.Drawing.Point(125, 41);
            this.ewlabelUltimoVencimiento.Name = "ewlabelUltimoVencimiento";
            this.ewlabelUltimoVencimiento.Size = new System.Drawing.Size(109, 15);
            this.ewlabelUltimoVencimiento.TabIndex = 4;
            this.ewlabelUltimoVencimiento.Text = "UltimoVencimiento";
            // 
            // ewlabelPendienteCobro
            // 
            this.ewlabelPendienteCobro.AutoSize = true;
            this.ewlabelPendienteCobro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelPendienteCobro.Location = new System.Drawing.Point(125, 20);
            this.ewlabelPendienteCobro.Name = "ewlabelPendienteCobro";
            this.ewlabelPendienteCobro.Size = new System.Drawing.Size(93, 15);
            this.ewlabelPendienteCobro.TabIndex = 3;
            this.ewlabelPendienteCobro.Text = "PendienteCobro";
            // 
            // lblVencimiento
            // 
            this.lblVencimiento.AutoSize = true;
            this.lblVencimiento.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblVencimiento.Location = new System.Drawing.Point(6, 41);
            this.lblVencimiento.Name = "lblVencimiento";
            this.lblVencimiento.Size = new System.Drawing.Size(112, 15);
            this.lblVencimiento.TabIndex = 1;
            this.lblVencimiento.Text = "Último vencimento:";
            // 
            // lblPendiente
            // 
            this.lblPendiente.AutoSize = true;
            this.lblPendiente.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPendiente.Location = new System.Drawing.Point(6, 20);
            this.lblPendiente.Name = "lblPendiente";
            this.lblPendiente.Size = new System.Drawing.Size(63, 15);
            this.lblPendiente.TabIndex = 0;
            this.lblPendiente.Text = "Pendiente:";
            // 
            // FacturaVentaBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewRecuadroCobros);
            this.Name = "FacturaVentaBrowserExtension";
            this.Size = new System.Drawing.Size(677, 79);
            this.ewRecuadroCobros.ResumeLayout(false);
            this.ewRecuadroCobros.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion 
    }
}
