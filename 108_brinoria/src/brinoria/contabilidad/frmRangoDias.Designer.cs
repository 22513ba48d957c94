namespace brinoria.contabilidad
{
    partial class frmRangoDias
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ewPanelDiasExcedidos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelDiasNoExcedidos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewGridVencidos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewGridNoVencidos = new brinoria.objetos.UserControls.Mantegrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelDiasExcedidos.SuspendLayout();
            this.ewPanelDiasNoExcedidos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(543, 280);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(564, 280);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(418, 280);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelDiasExcedidos
            // 
            this.ewPanelDiasExcedidos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDiasExcedidos._Panel.Name = "_Panel";
            this.ewPanelDiasExcedidos._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelDiasExcedidos._Panel.TabIndex = 1;
            this.ewPanelDiasExcedidos._Titulo = "Días excedidos vencimiento";
            this.ewPanelDiasExcedidos.AllowDrop = true;
            this.ewPanelDiasExcedidos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDiasExcedidos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDiasExcedidos.Location = new System.Drawing.Point(12, 0);
            this.ewPanelDiasExcedidos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDiasExcedidos.Name = "ewPanelDiasExcedidos";
            this.ewPanelDiasExcedidos.Size = new System.Drawing.Size(316, 25);
            this.ewPanelDiasExcedidos.TabIndex = 36;
            // 
            // ewPanelDiasNoExcedidos
            // 
            this.ewPanelDiasNoExcedidos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDiasNoExcedidos._Panel.Name = "_Panel";
            this.ewPanelDiasNoExcedidos._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelDiasNoExcedidos._Panel.TabIndex = 1;
            this.ewPanelDiasNoExcedidos._Titulo = "Días no excedidos vencimiento";
            this.ewPanelDiasNoExcedidos.AllowDrop = true;
            this.ewPanelDiasNoExcedidos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDiasNoExcedidos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDiasNoExcedidos.Location = new System.Drawing.Point(347, 0);
            this.ewPanelDiasNoExcedidos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDiasNoExcedidos.Name = "ewPanelDiasNoExcedidos";
            this.ewPanelDiasNoExcedidos.Size = new System.Drawing.Size(316, 25);
            this.ewPanelDiasNoExcedidos.TabIndex = 37;
            // 
            // ewGridVencidos
            // 
            this.ewGridVencidos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewGridVencidos._Anadir_Text = "Añadir";
            this.ewGridVencidos._Anadir_Visible = true;
            this.ewGridVencidos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewGridVencidos._Borrar_Text = "Borrar";
            this.ewGridVencidos._Borrar_Visible = true;
            this.ewGridVencidos._CurrentCel = null;
            this.ewGridVencidos._ManteTRel = null;
            this.ewGridVencidos._MostrarBrowMante = false;
            this.ewGridVencidos._ReadOnly = false;
            this.ewGridVencidos._RecuadroVisible = true;
            this.ewGridVencidos._Tactil = false;
            this.ewGridVencidos._Texto_Borrar_Registro = "";
            this.ewGridVencidos.Location = new System.Drawing.Point(12, 35);
            this.ewGridVencidos.Name = "ewGridVencidos";
            this.ewGridVencidos.Size = new System.Drawing.Size(316, 239);
            this.ewGridVencidos.TabIndex = 3;
            // 
            // ewGridNoVencidos
            // 
            this.ewGridNoVencidos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewGridNoVencidos._Anadir_Text = "Añadir";
            this.ewGridNoVencidos._Anadir_Visible = true;
            this.ewGridNoVencidos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewGridNoVencidos._Borrar_Text = "Borrar";
            this.ewGridNoVencidos._Borrar_Visible = true;
            this.ewGridNoVencidos._CurrentCel = null;
            this.ewGridNoVencidos._ManteTRel = null;
            this.ewGridNoVencidos._MostrarBrowMante = false;
            this.ewGridNoVencidos._ReadOnly = false;
            this.ewGridNoVencidos._RecuadroVisible = true;
            this.ewGridNoVencidos._Tactil = false;
            this.ewGridNoVencidos._Texto_Borrar_Registro = "";
            this.ewGridNoVencidos.Location = new System.Drawing.Point(347, 35);
            this.ewGridNoVencidos.Name = "ewGridNoVencidos";
            this.ewGridNoVencidos.Size = new System.Drawing.Size(316, 239);
            this.ewGridNoVencidos.TabIndex = 4;
            // 
            // frmRangoDias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 333);
            this.Controls.Add(this.ewPanelDiasExcedidos);
            this.Controls.Add(this.ewPanelDiasNoExcedidos);
            this.Controls.Add(this.ewGridVencidos);
            this.Controls.Add(this.ewGridNoVencidos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmRangoDias";
            this.Text = "Rango de días";
            this.Load += new System.EventHandler(this.frmRangoDias_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewGridNoVencidos, 0);
            this.Controls.SetChildIndex(this.ewGridVencidos, 0);
            this.Controls.SetChildIndex(this.ewPanelDiasNoExcedidos, 0);
            this.Controls.SetChildIndex(this.ewPanelDiasExcedidos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelDiasExcedidos.ResumeLayout(false);
            this.ewPanelDiasNoExcedidos.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.Mantegrid ewGridVencidos;
        private brinoria.objetos.UserControls.Mantegrid ewGridNoVencidos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDiasExcedidos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDiasNoExcedidos;
    }
}
