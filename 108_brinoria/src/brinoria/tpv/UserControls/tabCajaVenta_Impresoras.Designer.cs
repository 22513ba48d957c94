namespace brinoria.tpv.UserControls
{
    partial class tabCajaVenta_Impresoras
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabCajaVenta_Impresoras));
            this.ewPanelImpresoras = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtImpresoraTpvNormal = new brinoria.txtbox.UserControls.txtImpresoraTpv();
            this.txtImpresoraTpvTicket = new brinoria.txtbox.UserControls.txtImpresoraTpv();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewPanelImpresoras._Panel.SuspendLayout();
            this.ewPanelImpresoras.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelImpresoras
            // 
            // 
            // ewPanelImpresoras._Panel
            // 
            this.ewPanelImpresoras._Panel.AllowDrop = true;
            this.ewPanelImpresoras._Panel.Controls.Add(this.txtImpresoraTpvNormal);
            this.ewPanelImpresoras._Panel.Controls.Add(this.txtImpresoraTpvTicket);
            this.ewPanelImpresoras._Panel.Controls.Add(this.ewlabel7);
            this.ewPanelImpresoras._Panel.Controls.Add(this.ewlabel9);
            this.ewPanelImpresoras._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImpresoras._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImpresoras._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImpresoras._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelImpresoras._Panel.Name = "_Panel";
            this.ewPanelImpresoras._Panel.Size = new System.Drawing.Size(545, 103);
            this.ewPanelImpresoras._Panel.TabIndex = 1;
            this.ewPanelImpresoras._Titulo = "Impresoras";
            this.ewPanelImpresoras.AllowDrop = true;
            this.ewPanelImpresoras.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelImpresoras.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelImpresoras.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImpresoras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresoras.Name = "ewPanelImpresoras";
            this.ewPanelImpresoras.Size = new System.Drawing.Size(545, 103);
            this.ewPanelImpresoras.TabIndex = 1;
            // 
            // txtImpresoraTpvNormal
            // 
            this.txtImpresoraTpvNormal._Alto_Despleg_Combo = 106;
            this.txtImpresoraTpvNormal._Ancho_Despleg_Combo = 197;
            this.txtImpresoraTpvNormal._Autoload_Mante_FirstValue = false;
            this.txtImpresoraTpvNormal._Browser_Campo_Predet = "NOMBRE";
            this.txtImpresoraTpvNormal._Browser_Campos = "CODIGO,NOMBRE";
            this.txtImpresoraTpvNormal._Browser_Clave = "CODIGO";
            this.txtImpresoraTpvNormal._Browser_Database = "TPV";
            this.txtImpresoraTpvNormal._Browser_Tabla = "IMPRESOR";
            this.txtImpresoraTpvNormal._Browser_Titulo = "Listado de impresoras";
            this.txtImpresoraTpvNormal._Browser_Titulos_Campos = "Código,Nombre";
            this.txtImpresoraTpvNormal._Clave = "CODIGO";
            this.txtImpresoraTpvNormal._Concepto = "NOMBRE";
            this.txtImpresoraTpvNormal._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresoraTpvNormal._Database = "TPV";
            this.txtImpresoraTpvNormal._Expandir = false;
            this.txtImpresoraTpvNormal._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImpresoraTpvNormal._Len = 3;
            this.txtImpresoraTpvNormal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresoraTpvNormal._ListaTodosCodigos")));
            this.txtImpresoraTpvNormal._Mante = "IMPRESOR";
            this.txtImpresoraTpvNormal._Mensaje_No_Existe = "El código de impresora no existe";
            this.txtImpresoraTpvNormal._Mostrar_Mensaje = true;
            this.txtImpresoraTpvNormal._Nombre = "NOMBRE";
            this.txtImpresoraTpvNormal._Tabla = "IMPRESOR";
            this.txtImpresoraTpvNormal._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtImpresoraTpvNormal._Valor_Vacio = true;
            this.txtImpresoraTpvNormal.Location = new System.Drawing.Point(104, 67);
            this.txtImpresoraTpvNormal.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresoraTpvNormal.Name = "txtImpresoraTpvNormal";
            this.txtImpresoraTpvNormal.Size = new System.Drawing.Size(416, 23);
            this.txtImpresoraTpvNormal.TabIndex = 7;
            // 
            // txtImpresoraTpvTicket
            // 
            this.txtImpresoraTpvTicket._Alto_Despleg_Combo = 106;
            this.txtImpresoraTpvTicket._Ancho_Despleg_Combo = 197;
            this.txtImpresoraTpvTicket._Autoload_Mante_FirstValue = false;
            this.txtImpresoraTpvTicket._Browser_Campo_Predet = "NOMBRE";
            this.txtImpresoraTpvTicket._Browser_Campos = "CODIGO,NOMBRE";
            this.txtImpresoraTpvTicket._Browser_Clave = "CODIGO";
            this.txtImpresoraTpvTicket._Browser_Database = "TPV";
            this.txtImpresoraTpvTicket._Browser_Tabla = "IMPRESOR";
            this.txtImpresoraTpvTicket._Browser_Titulo = "Listado de impresoras";
            this.txtImpresoraTpvTicket._Browser_Titulos_Campos = "Código,Nombre";
            this.txtImpresoraTpvTicket._Clave = "CODIGO";
            this.txtImpresoraTpvTicket._Concepto = "NOMBRE";
            this.txtImpresoraTpvTicket._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresoraTpvTicket._Database = "TPV";
            this.txtImpresoraTpvTicket._Expandir = false;
            this.txtImpresoraTpvTicket._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImpresoraTpvTicket._Len = 3;
            this.txtImpresoraTpvTicket._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresoraTpvTicket._ListaTodosCodigos")));
            this.txtImpresoraTpvTicket._Mante = "IMPRESOR";
            this.txtImpresoraTpvTicket._Mensaje_No_Existe = "El código de impresora no existe";
            this.txtImpresoraTpvTicket._Mostrar_Mensaje = true;
            this.txtImpresoraTpvTicket._Nombre = "NOMBRE";
            this.txtImpresoraTpvTicket._Tabla = "IMPRESOR";
            this.txtImpresoraTpvTicket._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtImpresoraTpvTicket._Valor_Vacio = true;
            this.txtImpresoraTpvTicket.Location = new System.Drawing.Point(104, 39);
            this.txtImpresoraTpvTicket.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresoraTpvTicket.Name = "txtImpresoraTpvTicket";
            this.txtImpresoraTpvTicket.Size = new System.Drawing.Size(416, 23);
            this.txtImpresoraTpvTicket.TabIndex = 5;
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(24, 41);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(47, 16);
            this.ewlabel7.TabIndex = 4;
            this.ewlabel7.Text = "Ticket:";
            // 
            // ewlabel9
            // 
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(24, 70);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(53, 16);
            this.ewlabel9.TabIndex = 6;
            this.ewlabel9.Text = "Normal:";
            // 
            // tabCajaVenta_Impresoras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelImpresoras);
            this.Name = "tabCajaVenta_Impresoras";
            this.Size = new System.Drawing.Size(545, 112);
            this.Enter += new System.EventHandler(this.tabCajaVenta_Impresoras_Enter);
            this.ewPanelImpresoras._Panel.ResumeLayout(false);
            this.ewPanelImpresoras._Panel.PerformLayout();
            this.ewPanelImpresoras.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelImpresoras;
        private brinoria.txtbox.UserControls.txtImpresoraTpv txtImpresoraTpvNormal;
        private brinoria.txtbox.UserControls.txtImpresoraTpv txtImpresoraTpvTicket;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel9;
    }
}
