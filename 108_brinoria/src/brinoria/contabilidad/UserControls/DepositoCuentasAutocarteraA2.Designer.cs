namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasAutocarteraA2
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
            this.ewPanelA2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgHojaA2 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelA2._Panel.SuspendLayout();
            this.ewPanelA2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelA2
            // 
            // 
            // ewPanelA2._Panel
            // 
            this.ewPanelA2._Panel.AllowDrop = true;
            this.ewPanelA2._Panel.Controls.Add(this.mtgHojaA2);
            this.ewPanelA2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelA2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelA2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelA2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelA2._Panel.Name = "_Panel";
            this.ewPanelA2._Panel.Size = new System.Drawing.Size(878, 361);
            this.ewPanelA2._Panel.TabIndex = 1;
            this.ewPanelA2._Titulo = "Hoja 2";
            this.ewPanelA2.AllowDrop = true;
            this.ewPanelA2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelA2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelA2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelA2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelA2.Name = "ewPanelA2";
            this.ewPanelA2.Size = new System.Drawing.Size(878, 361);
            this.ewPanelA2.TabIndex = 0;
            // 
            // mtgHojaA2
            // 
            this.mtgHojaA2._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgHojaA2._Anadir_Text = "Añadir";
            this.mtgHojaA2._Anadir_Tooltip = "";
            this.mtgHojaA2._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgHojaA2._Borrar_Text = "Borrar";
            this.mtgHojaA2._Borrar_Tooltip = "";
            this.mtgHojaA2._CurrentCel = null;
            this.mtgHojaA2._Insertar_Text = "Insertar";
            this.mtgHojaA2._Insertar_Tooltip = "";
            this.mtgHojaA2._InsertarConIntro = true;
            this.mtgHojaA2._ManteTRel = null;
            this.mtgHojaA2._MostrarBrowMante = false;
            this.mtgHojaA2._ReadOnly = false;
            this.mtgHojaA2._RecuadroVisible = true;
            this.mtgHojaA2._Tactil = false;
            this.mtgHojaA2._Texto_Borrar_Registro = "";
            this.mtgHojaA2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgHojaA2.Location = new System.Drawing.Point(3, 37);
            this.mtgHojaA2.Name = "mtgHojaA2";
            this.mtgHojaA2.Size = new System.Drawing.Size(872, 318);
            this.mtgHojaA2.TabIndex = 0;
            // 
            // DepositoCuentasAutocarteraA2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelA2);
            this.Name = "DepositoCuentasAutocarteraA2";
            this.Size = new System.Drawing.Size(888, 454);
            this.ewPanelA2._Panel.ResumeLayout(false);
            this.ewPanelA2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelA2;
        private brinoria.objetos.UserControls.Mantegrid mtgHojaA2;
    }
}
