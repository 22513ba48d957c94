namespace brinoria.contabilidad.UserControls
{
    partial class IvaDatosVarios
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewPanelTituloDatosVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelProveedoresVarios = new brinoria.objetos.ewpanel();
            this.ewpanelNombre = new brinoria.objetos.ewpanel();
            this.ewtextboxNombre = new brinoria.objetos.ewtextbox();
            this.ewlabelNombre = new brinoria.objetos.ewlabel();
            this.ewpanelCif = new brinoria.objetos.ewpanel();
            this.ewTxtCIF = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabelCif = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosVarios.SuspendLayout();
            this.ewpanelProveedoresVarios.SuspendLayout();
            this.ewpanelNombre.SuspendLayout();
            this.ewpanelCif.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosVarios
            // 
            // 
            // ewPanelTituloDatosVarios._Panel
            // 
            this.ewPanelTituloDatosVarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosVarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosVarios._Panel.Size = new System.Drawing.Size(200, 266);
            this.ewPanelTituloDatosVarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosVarios._Titulo = "Datos de proveedores varios (Nacionales)";
            this.ewPanelTituloDatosVarios.AllowDrop = true;
            this.ewPanelTituloDatosVarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosVarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosVarios.Location = new System.Drawing.Point(0, 4);
            this.ewPanelTituloDatosVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosVarios.Name = "ewPanelTituloDatosVarios";
            this.ewPanelTituloDatosVarios.Size = new System.Drawing.Size(750, 29);
            this.ewPanelTituloDatosVarios.TabIndex = 13;
            this.ewPanelTituloDatosVarios.TabStop = false;
            // 
            // ewpanelProveedoresVarios
            // 
            this.ewpanelProveedoresVarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelProveedoresVarios.Controls.Add(this.ewpanelNombre);
            this.ewpanelProveedoresVarios.Controls.Add(this.ewpanelCif);
            this.ewpanelProveedoresVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelProveedoresVarios.Location = new System.Drawing.Point(5, 37);
            this.ewpanelProveedoresVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelProveedoresVarios.Name = "ewpanelProveedoresVarios";
            this.ewpanelProveedoresVarios.Size = new System.Drawing.Size(740, 83);
            this.ewpanelProveedoresVarios.TabIndex = 12;
            // 
            // ewpanelNombre
            // 
            this.ewpanelNombre.Controls.Add(this.ewtextboxNombre);
            this.ewpanelNombre.Controls.Add(this.ewlabelNombre);
            this.ewpanelNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelNombre.Location = new System.Drawing.Point(4, 44);
            this.ewpanelNombre.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelNombre.Name = "ewpanelNombre";
            this.ewpanelNombre.Size = new System.Drawing.Size(732, 35);
            this.ewpanelNombre.TabIndex = 9;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._CanChangeStyle = false;
            this.ewtextboxNombre._ErrorValidation = false;
            this.ewtextboxNombre._NoMostrarTecladoTactil = false;
            this.ewtextboxNombre._PasswordChar = '\0';
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre._SoloNumeros = false;
            this.ewtextboxNombre._Tactil_Teclat_Numeric = false;
            this.ewtextboxNombre._Tooltip = "";
            this.ewtextboxNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxNombre.Location = new System.Drawing.Point(116, 5);
            this.ewtextboxNombre.MaxLength = 50;
            this.ewtextboxNombre.Name = "ewtextboxNombre";
            this.ewtextboxNombre.Size = new System.Drawing.Size(612, 25);
            this.ewtextboxNombre.TabIndex = 9;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.AutoSize = true;
            this.ewlabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombre.Location = new System.Drawing.Point(4, 10);
            this.ewlabelNombre.Name = "ewlabelNombre";
            this.ewlabelNombre.Size = new System.Drawing.Size(60, 17);
            this.ewlabelNombre.TabIndex = 0;
            this.ewlabelNombre.Text = "Nombre:";
            // 
            // ewpanelCif
            // 
            this.ewpanelCif.Controls.Add(this.ewTxtCIF);
            this.ewpanelCif.Controls.Add(this.ewlabelCif);
            this.ewpanelCif.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelCif.Location = new System.Drawing.Point(4, 5);
            this.ewpanelCif.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCif.Name = "ewpanelCif";
            this.ewpanelCif.Size = new System.Drawing.Size(733, 35);
            this.ewpanelCif.TabIndex = 8;
            // 
            // ewTxtCIF
            // 
            this.ewTxtCIF._CanChangeStyle = false;
            this.ewTxtCIF._ErrorValidation = false;
            this.ewTxtCIF._NoMostrarTecladoTactil = false;
            this.ewTxtCIF._PasswordChar = '\0';
            this.ewTxtCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewTxtCIF._SoloNumeros = false;
            this.ewTxtCIF._Tactil_Teclat_Numeric = false;
            this.ewTxtCIF._Tooltip = "";
            this.ewTxtCIF._Validacion = true;
            this.ewTxtCIF.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTxtCIF.Location = new System.Drawing.Point(116, 6);
            this.ewTxtCIF.Name = "ewTxtCIF";
            this.ewTxtCIF.Size = new System.Drawing.Size(220, 25);
            this.ewTxtCIF.TabIndex = 8;
            // 
            // ewlabelCif
            // 
            this.ewlabelCif.AutoSize = true;
            this.ewlabelCif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCif.Location = new System.Drawing.Point(4, 9);
            this.ewlabelCif.Name = "ewlabelCif";
            this.ewlabelCif.Size = new System.Drawing.Size(28, 17);
            this.ewlabelCif.TabIndex = 0;
            this.ewlabelCif.Text = "CIF:";
            // 
            // IvaDatosVarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelTituloDatosVarios);
            this.Controls.Add(this.ewpanelProveedoresVarios);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IvaDatosVarios";
            this.Size = new System.Drawing.Size(750, 123);
            this.ewPanelTituloDatosVarios.ResumeLayout(false);
            this.ewpanelProveedoresVarios.ResumeLayout(false);
            this.ewpanelNombre.ResumeLayout(false);
            this.ewpanelNombre.PerformLayout();
            this.ewpanelCif.ResumeLayout(false);
            this.ewpanelCif.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosVarios;
        private brinoria.objetos.ewpanel ewpanelProveedoresVarios;
        private brinoria.objetos.ewpanel ewpanelNombre;
        private brinoria.objetos.ewlabel ewlabelNombre;
        private brinoria.objetos.ewpanel ewpanelCif;
        private brinoria.objetos.ewlabel ewlabelCif;
        public brinoria.objetos.ewtextbox ewtextboxNombre;
        public brinoria.txtbox.Clases.ewTxtCIF ewTxtCIF;
    }
}
