namespace brinoria.contabilidad.UserControls
{
    partial class DatosFacturaContabilizacionRegimenViajeros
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatosFacturaContabilizacionRegimenViajeros));
            this.ewtlpRegimenViajeros = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloDER = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDER = new brinoria.objetos.ewpanel();
            this.btBrowDERSII = new brinoria.botones.btBrowDERSII();
            this.txtDER = new brinoria.objetos.ewtextbox();
            this.ewpanelLabelDER = new brinoria.objetos.ewpanel();
            this.lblDER = new brinoria.objetos.ewlabel();
            this.ewtlpRegimenViajeros.SuspendLayout();
            this.ewPanelTituloDER.SuspendLayout();
            this.ewpanelDER.SuspendLayout();
            this.ewpanelLabelDER.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpRegimenViajeros
            // 
            this.ewtlpRegimenViajeros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtlpRegimenViajeros.ColumnCount = 2;
            this.ewtlpRegimenViajeros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.29795F));
            this.ewtlpRegimenViajeros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.70205F));
            this.ewtlpRegimenViajeros.Controls.Add(this.ewPanelTituloDER, 0, 0);
            this.ewtlpRegimenViajeros.Controls.Add(this.ewpanelDER, 1, 1);
            this.ewtlpRegimenViajeros.Controls.Add(this.ewpanelLabelDER, 0, 1);
            this.ewtlpRegimenViajeros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtlpRegimenViajeros.Location = new System.Drawing.Point(0, 0);
            this.ewtlpRegimenViajeros.Name = "ewtlpRegimenViajeros";
            this.ewtlpRegimenViajeros.RowCount = 3;
            this.ewtlpRegimenViajeros.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtlpRegimenViajeros.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtlpRegimenViajeros.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtlpRegimenViajeros.Size = new System.Drawing.Size(537, 243);
            this.ewtlpRegimenViajeros.TabIndex = 0;
            // 
            // ewPanelTituloDER
            // 
            // 
            // ewPanelTituloDER._Panel
            // 
            this.ewPanelTituloDER._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDER._Panel.Name = "_Panel";
            this.ewPanelTituloDER._Panel.Size = new System.Drawing.Size(200, 266);
            this.ewPanelTituloDER._Panel.TabIndex = 1;
            this.ewPanelTituloDER._Titulo = "DER";
            this.ewPanelTituloDER.AllowDrop = true;
            this.ewPanelTituloDER.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDER.BackColor = System.Drawing.SystemColors.Control;
            this.ewtlpRegimenViajeros.SetColumnSpan(this.ewPanelTituloDER, 2);
            this.ewPanelTituloDER.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDER.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDER.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDER.Name = "ewPanelTituloDER";
            this.ewPanelTituloDER.Size = new System.Drawing.Size(537, 28);
            this.ewPanelTituloDER.TabIndex = 0;
            this.ewPanelTituloDER.TabStop = false;
            // 
            // ewpanelDER
            // 
            this.ewpanelDER.Controls.Add(this.btBrowDERSII);
            this.ewpanelDER.Controls.Add(this.txtDER);
            this.ewpanelDER.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDER.Location = new System.Drawing.Point(108, 28);
            this.ewpanelDER.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDER.Name = "ewpanelDER";
            this.ewpanelDER.Size = new System.Drawing.Size(429, 29);
            this.ewpanelDER.TabIndex = 2;
            // 
            // btBrowDERSII
            // 
            this.btBrowDERSII._Campo_Predet = "FACTURA";
            this.btBrowDERSII._Campos = "ejercicio,factura,der,fecha,bimpo,iva";
            this.btBrowDERSII._Campos_No_Visibles = null;
            this.btBrowDERSII._Clave = "ejercicio,factura,der,fecha,bimpo,iva";
            this.btBrowDERSII._DataBase = "GESTION";
            this.btBrowDERSII._GroupBy = null;
            this.btBrowDERSII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowDERSII._OrderBy = null;
            this.btBrowDERSII._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowDERSII._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowDERSII._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowDERSII._Tabla = "IVAREPER";
            this.btBrowDERSII._Titulo = "Listado de facturas DER";
            this.btBrowDERSII._Titulos_Campos = "Ejercicio,Factura,DER,Fecha,Base,Iva";
            this.btBrowDERSII._Tooltip = "";
            this.btBrowDERSII.FlatAppearance.BorderSize = 0;
            this.btBrowDERSII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowDERSII.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowDERSII.Image = ((System.Drawing.Image)(resources.GetObject("btBrowDERSII.Image")));
            this.btBrowDERSII.Location = new System.Drawing.Point(192, 1);
            this.btBrowDERSII.Name = "btBrowDERSII";
            this.btBrowDERSII.NombreMantenimiento = "";
            this.btBrowDERSII.Size = new System.Drawing.Size(26, 22);
            this.btBrowDERSII.TabIndex = 1;
            this.btBrowDERSII.UseVisualStyleBackColor = true;
            // 
            // txtDER
            // 
            this.txtDER._CanChangeStyle = false;
            this.txtDER._DescripcionError = "";
            this.txtDER._DescripcionOpcional = null;
            this.txtDER._EditMode = false;
            this.txtDER._ErrorValidation = false;
            this.txtDER._EsOpcionalConfigUser = false;
            this.txtDER._NoMostrarTecladoTactil = false;
            this.txtDER._PasswordChar = '\0';
            this.txtDER._PermitirConfigUser = true;
            this.txtDER._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDER._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDER._SoloNumeros = false;
            this.txtDER._Tactil_Teclat_Numeric = false;
            this.txtDER._Tooltip = "";
            this.txtDER._UsuarioPermiteConfigUser = false;
            this.txtDER.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDER.Location = new System.Drawing.Point(5, 2);
            this.txtDER.MaxLength = 60;
            this.txtDER.Name = "txtDER";
            this.txtDER.Size = new System.Drawing.Size(181, 22);
            this.txtDER.TabIndex = 0;
            // 
            // ewpanelLabelDER
            // 
            this.ewpanelLabelDER.Controls.Add(this.lblDER);
            this.ewpanelLabelDER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelLabelDER.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLabelDER.Location = new System.Drawing.Point(0, 28);
            this.ewpanelLabelDER.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLabelDER.Name = "ewpanelLabelDER";
            this.ewpanelLabelDER.Size = new System.Drawing.Size(108, 29);
            this.ewpanelLabelDER.TabIndex = 1;
            // 
            // lblDER
            // 
            this.lblDER._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDER.AutoSize = true;
            this.lblDER.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDER.Location = new System.Drawing.Point(7, 5);
            this.lblDER.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblDER.Name = "lblDER";
            this.lblDER.Size = new System.Drawing.Size(84, 17);
            this.lblDER.TabIndex = 0;
            this.lblDER.Text = "Número DER";
            // 
            // DatosFacturaContabilizacionRegimenViajeros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtlpRegimenViajeros);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DatosFacturaContabilizacionRegimenViajeros";
            this.Size = new System.Drawing.Size(537, 243);
            this.ewtlpRegimenViajeros.ResumeLayout(false);
            this.ewPanelTituloDER.ResumeLayout(false);
            this.ewpanelDER.ResumeLayout(false);
            this.ewpanelDER.PerformLayout();
            this.ewpanelLabelDER.ResumeLayout(false);
            this.ewpanelLabelDER.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtlpRegimenViajeros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDER;
        private brinoria.objetos.ewpanel ewpanelDER;
        private brinoria.botones.btBrowDERSII btBrowDERSII;
        private brinoria.objetos.ewtextbox txtDER;
        private brinoria.objetos.ewpanel ewpanelLabelDER;
        private brinoria.objetos.ewlabel lblDER;
    }
}
