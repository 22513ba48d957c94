namespace brinoria.formul.Forms
{
    partial class frmMensajes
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
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.Mensaje_Albaran_2 = new brinoria.objetos.ewtextbox();
            this.Mensaje_Albaran_1 = new brinoria.objetos.ewtextbox();
            this.ewRecuadro3 = new brinoria.objetos.ewRecuadro();
            this.Mensaje_FactElec_Cuerpo = new brinoria.objetos.ewtextbox();
            this.Mensaje_FactElec_Asunto = new brinoria.objetos.ewtextbox();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.Mensaje_Factura_2 = new brinoria.objetos.ewtextbox();
            this.Mensaje_Factura_1 = new brinoria.objetos.ewtextbox();
            this.ewRecuadro4 = new brinoria.objetos.ewRecuadro();
            this.ewpicturebox1 = new brinoria.objetos.ewpicturebox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.ewRecuadro3.SuspendLayout();
            this.ewRecuadro2.SuspendLayout();
            this.ewRecuadro4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(348, 466);
            this.btDocCancelar1.TabIndex = 10;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(223, 466);
            this.btDocAceptar1.TabIndex = 9;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.Mensaje_Albaran_2);
            this.ewRecuadro1.Controls.Add(this.Mensaje_Albaran_1);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 94);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(456, 85);
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Albarán";
            // 
            // Mensaje_Albaran_2
            // 
            this.Mensaje_Albaran_2._CanChangeStyle = false;
            this.Mensaje_Albaran_2._NoMostrarTecladoTactil = false;
            this.Mensaje_Albaran_2._PasswordChar = '\0';
            this.Mensaje_Albaran_2._SoloNumeros = false;
            this.Mensaje_Albaran_2._Tactil_Teclat_Numeric = false;
            this.Mensaje_Albaran_2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Mensaje_Albaran_2.Location = new System.Drawing.Point(7, 48);
            this.Mensaje_Albaran_2.Name = "Mensaje_Albaran_2";
            this.Mensaje_Albaran_2.Size = new System.Drawing.Size(439, 22);
            this.Mensaje_Albaran_2.TabIndex = 2;
            // 
            // Mensaje_Albaran_1
            // 
            this.Mensaje_Albaran_1._CanChangeStyle = false;
            this.Mensaje_Albaran_1._NoMostrarTecladoTactil = false;
            this.Mensaje_Albaran_1._PasswordChar = '\0';
            this.Mensaje_Albaran_1._SoloNumeros = false;
            this.Mensaje_Albaran_1._Tactil_Teclat_Numeric = false;
            this.Mensaje_Albaran_1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Mensaje_Albaran_1.Location = new System.Drawing.Point(7, 20);
            this.Mensaje_Albaran_1.Name = "Mensaje_Albaran_1";
            this.Mensaje_Albaran_1.Size = new System.Drawing.Size(439, 22);
            this.Mensaje_Albaran_1.TabIndex = 1;
            // 
            // ewRecuadro3
            // 
            this.ewRecuadro3.Controls.Add(this.Mensaje_FactElec_Cuerpo);
            this.ewRecuadro3.Controls.Add(this.Mensaje_FactElec_Asunto);
            this.ewRecuadro3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro3.Location = new System.Drawing.Point(11, 276);
            this.ewRecuadro3.Name = "ewRecuadro3";
            this.ewRecuadro3.Size = new System.Drawing.Size(456, 180);
            this.ewRecuadro3.TabIndex = 6;
            this.ewRecuadro3.TabStop = false;
            this.ewRecuadro3.Text = "Factura vía email";
            // 
            // Mensaje_FactElec_Cuerpo
            // 
            this.Mensaje_FactElec_Cuerpo._CanChangeStyle = false;
            this.Mensaje_FactElec_Cuerpo._NoMostrarTecladoTactil = false;
            this.Mensaje_FactElec_Cuerpo._PasswordChar = '\0';
            this.Mensaje_FactElec_Cuerpo._SoloNumeros = false;
            this.Mensaje_FactElec_Cuerpo._Tactil_Teclat_Numeric = false;
            this.Mensaje_FactElec_Cuerpo.AcceptsReturn = true;
            this.Mensaje_FactElec_Cuerpo.AcceptsTab = true;
            this.Mensaje_FactElec_Cuerpo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Mensaje_FactElec_Cuerpo.Location = new System.Drawing.Point(8, 47);
            this.Mensaje_FactElec_Cuerpo.Multiline = true;
            this.Mensaje_FactElec_Cuerpo.Name = "Mensaje_FactElec_Cuerpo";
            this.Mensaje_FactElec_Cuerpo.Size = new System.Drawing.Size(439, 119);
            this.Mensaje_FactElec_Cuerpo.TabIndex = 8;
            // 
            // Mensaje_FactElec_Asunto
            // 
            this.Mensaje_FactElec_Asunto._CanChangeStyle = false;
            this.Mensaje_FactElec_Asunto._NoMostrarTecladoTactil = false;
            this.Mensaje_FactElec_Asunto._PasswordChar = '\0';
            this.Mensaje_FactElec_Asunto._SoloNumeros = false;
            this.Mensaje_FactElec_Asunto._Tactil_Teclat_Numeric = false;
            this.Mensaje_FactElec_Asunto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Mensaje_FactElec_Asunto.Location = new System.Drawing.Point(8, 19);
            this.Mensaje_FactElec_Asunto.Name = "Mensaje_FactElec_Asunto";
            this.Mensaje_FactElec_Asunto.Size = new System.Drawing.Size(439, 22);
            this.Mensaje_FactElec_Asunto.TabIndex = 7;
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.Mensaje_Factura_2);
            this.ewRecuadro2.Controls.Add(this.Mensaje_Factura_1);
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(12, 185);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Size = new System.Drawing.Size(456, 85);
            this.ewRecuadro2.TabIndex = 3;
            this.ewRecuadro2.TabStop = false;
            this.ewRecuadro2.Text = "Factura";
            // 
            // Mensaje_Factura_2
            // 
            this.Mensaje_Factura_2._CanChangeStyle = false;
            this.Mensaje_Factura_2._NoMostrarTecladoTactil = false;
            this.Mensaje_Factura_2._PasswordChar = '\0';
            this.Mensaje_Factura_2._SoloNumeros = false;
            this.Mensaje_Factura_2._Tactil_Teclat_Numeric = false;
            this.Mensaje_Factura_2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Mensaje_Factura_2.Location = new System.Drawing.Point(7, 48);
            this.Mensaje_Factura_2.Name = "Mensaje_Factura_2";
            this.Mensaje_Factura_2.Size = new System.Drawing.Size(439, 22);
            this.Mensaje_Factura_2.TabIndex = 5;
            // 
            // Mensaje_Factura_1
            // 
            this.Mensaje_Factura_1._CanChangeStyle = false;
            this.Mensaje_Factura_1._NoMostrarTecladoTactil = false;
            this.Mensaje_Factura_1._PasswordChar = '\0';
            this.Mensaje_Factura_1._SoloNumeros = false;
            this.Mensaje_Factura_1._Tactil_Teclat_Numeric = false;
            this.Mensaje_Factura_1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Mensaje_Factura_1.Location = new System.Drawing.Point(7, 20);
            this.Mensaje_Factura_1.Name = "Mensaje_Factura_1";
            this.Mensaje_Factura_1.Size = new System.Drawing.Size(439, 22);
            this.Mensaje_Factura_1.TabIndex = 4;
            // 
            // ewRecuadro4
            // 
            this.ewRecuadro4.Controls.Add(this.ewpicturebox1);
            this.ewRecuadro4.Controls.Add(this.ewlabel1);
            this.ewRecuadro4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro4.Location = new System.Drawing.Point(12, 12);
            this.ewRecuadro4.Name = "ewRecuadro4";
            this.ewRecuadro4.Size = new System.Drawing.Size(455, 76);
            this.ewRecuadro4.TabIndex = 0;
            this.ewRecuadro4.TabStop = false;
            // 
            // ewpicturebox1
            // 
            this.ewpicturebox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpicturebox1.Location = new System.Drawing.Point(6, 14);
            this.ewpicturebox1.Name = "ewpicturebox1";
            this.ewpicturebox1.Size = new System.Drawing.Size(66, 56);
            this.ewpicturebox1.TabIndex = 0;
            this.ewpicturebox1.TabStop = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(78, 22);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(368, 48);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Introduzca los comentarios a imprimir en el pie del documento del albarán y de la factura";
            // 
            // frmMensajes
            // 
            this._TrianguloPantallaActivo = true;
            this.ClientSize = new System.Drawing.Size(479, 519);
            this.Controls.Add(this.ewRecuadro4);
            this.Controls.Add(this.ewRecuadro2);
            this.Controls.Add(this.ewRecuadro3);
            this.Controls.Add(this.ewRecuadro1);
            this.MaximumSize = new System.Drawing.Size(495, 558);
            this.MinimumSize = new System.Drawing.Size(495, 558);
            this.Name = "frmMensajes";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mensajes para los informes de ventas";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro3, 0);
            this.Controls.SetChildIndex(this.ewRecuadro2, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro4, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ewRecuadro3.ResumeLayout(false);
            this.ewRecuadro3.PerformLayout();
            this.ewRecuadro2.ResumeLayout(false);
            this.ewRecuadro2.PerformLayout();
            this.ewRecuadro4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewtextbox Mensaje_Albaran_1;
        private brinoria.objetos.ewRecuadro ewRecuadro3;
        private brinoria.objetos.ewtextbox Mensaje_FactElec_Cuerpo;
        private brinoria.objetos.ewtextbox Mensaje_FactElec_Asunto;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewtextbox Mensaje_Factura_2;
        private brinoria.objetos.ewtextbox Mensaje_Factura_1;
        private brinoria.objetos.ewRecuadro ewRecuadro4;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpicturebox ewpicturebox1;
        private brinoria.objetos.ewtextbox Mensaje_Albaran_2;
    }
}
