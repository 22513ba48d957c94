namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasAutocarteraA7
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewPanelHojaA7 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgHojaA7 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelHojaA7._Panel.SuspendLayout();
            this.ewPanelHojaA7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelHojaA7
            // 
            // 
            // ewPanelHojaA7._Panel
            // 
            this.ewPanelHojaA7._Panel.AllowDrop = true;
            this.ewPanelHojaA7._Panel.Controls.Add(this.mtgHojaA7);
            this.ewPanelHojaA7._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelHojaA7._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHojaA7._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHojaA7._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelHojaA7._Panel.Name = "_Panel";
            this.ewPanelHojaA7._Panel.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHojaA7._Panel.TabIndex = 1;
            this.ewPanelHojaA7._Titulo = "Hoja 7";
            this.ewPanelHojaA7.AllowDrop = true;
            this.ewPanelHojaA7.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelHojaA7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHojaA7.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHojaA7.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelHojaA7.Name = "ewPanelHojaA7";
            this.ewPanelHojaA7.Size = new System.Drawing.Size(878, 361);
            this.ewPanelHojaA7.TabIndex = 0;
            // 
            // mtgHojaA7
            // 
            this.mtgHojaA7._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgHojaA7._Anadir_Text = "Añadir";
            this.mtgHojaA7._Anadir_Tooltip = "";
            this.mtgHojaA7._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgHojaA7._Borrar_Text = "Borrar";
            this.mtgHojaA7._Borrar_Tooltip = "";
            this.mtgHojaA7._CurrentCel = null;
            this.mtgHojaA7._Insertar_Text = "Insertar";
            this.mtgHojaA7._Insertar_Tooltip = "";
            this.mtgHojaA7._InsertarConIntro = true;
            this.mtgHojaA7._ManteTRel = null;
            this.mtgHojaA7._MostrarBrowMante = false;
            this.mtgHojaA7._ReadOnly = false;
            this.mtgHojaA7._RecuadroVisible = true;
            this.mtgHojaA7._Tactil = false;
            this.mtgHojaA7._Texto_Borrar_Registro = "";
            this.mtgHojaA7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgHojaA7.Location = new System.Drawing.Point(3, 37);
            this.mtgHojaA7.Name = "mtgHojaA7";
            this.mtgHojaA7.Size = new System.Drawing.Size(872, 318);
            this.mtgHojaA7.TabIndex = 0;
            // 
            // DepositoCuentasAutocarteraA7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelHojaA7);
            this.Name = "DepositoCuentasAutocarteraA7";
            this.Size = new System.Drawing.Size(888, 454);
            this.ewPanelHojaA7._Panel.ResumeLayout(false);
            this.ewPanelHojaA7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelHojaA7;
        private brinoria.objetos.UserControls.Mantegrid mtgHojaA7;
    }
}
