namespace brinoria.cliente.Forms
{
    partial class frmActividadesCliente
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActividadesCliente));
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewtextboxActividadNombre = new brinoria.ewbase.ewtextboxM();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewtextboxActividad = new brinoria.ewbase.ewtextboxM();
            this.txtCliente1 = new brinoria.txtbox.UserControls.txtCliente();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanelTablaRelacionada.SuspendLayout();
            this.ewpanelMantePrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabelTablaRelacionada
            // 
            this.ewlabelTablaRelacionada.Size = new System.Drawing.Size(74, 16);
            this.ewlabelTablaRelacionada.Text = "Actividades";
            // 
            // ewpanelTablaRelacionada
            // 
            this.ewpanelTablaRelacionada.Controls.Add(this.ewlabel4);
            this.ewpanelTablaRelacionada.Controls.Add(this.ewtextboxActividadNombre);
            this.ewpanelTablaRelacionada.Controls.Add(this.ewlabel3);
            this.ewpanelTablaRelacionada.Controls.Add(this.ewtextboxActividad);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.btNavegacionewbuttonAnterior1, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.btNavegacionewbuttonPrimer1, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.ewtextboxActividad, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.ewlabelTablaRelacionada, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.ewlabel3, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.btNavegacionewbuttonSeguent1, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.ewtextboxActividadNombre, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.btNavegacionewbuttonUltim1, 0);
            this.ewpanelTablaRelacionada.Controls.SetChildIndex(this.ewlabel4, 0);
            // 
            // ewlabelCabecera
            // 
            this.ewlabelCabecera.Size = new System.Drawing.Size(179, 19);
            this.ewlabelCabecera.Text = "Actividades del cliente";
            // 
            // ewlabelMantePrincipal
            // 
            this.ewlabelMantePrincipal.Size = new System.Drawing.Size(48, 16);
            this.ewlabelMantePrincipal.Text = "Cliente";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(21, 100);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(53, 16);
            this.ewlabel4.TabIndex = 33;
            this.ewlabel4.Text = "Nombre";
            // 
            // ewtextboxActividadNombre
            // 
            this.ewtextboxActividadNombre._Binding_dataMember = "_Nombre";
            this.ewtextboxActividadNombre._CanChangeStyle = false;
            this.ewtextboxActividadNombre._NoMostrarTecladoTactil = false;
            this.ewtextboxActividadNombre._PasswordChar = '\0';
            this.ewtextboxActividadNombre._SoloNumeros = false;
            this.ewtextboxActividadNombre._Tactil_Teclat_Numeric = false;
            this.ewtextboxActividadNombre.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxActividadNombre.Location = new System.Drawing.Point(75, 97);
            this.ewtextboxActividadNombre.Name = "ewtextboxActividadNombre";
            this.ewtextboxActividadNombre.Size = new System.Drawing.Size(143, 22);
            this.ewtextboxActividadNombre.TabIndex = 32;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(21, 72);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(48, 16);
            this.ewlabel3.TabIndex = 31;
            this.ewlabel3.Text = "Código";
            // 
            // ewtextboxActividad
            // 
            this.ewtextboxActividad._Binding_dataMember = "_Actividad";
            this.ewtextboxActividad._CanChangeStyle = false;
            this.ewtextboxActividad._NoMostrarTecladoTactil = false;
            this.ewtextboxActividad._PasswordChar = '\0';
            this.ewtextboxActividad._SoloNumeros = false;
            this.ewtextboxActividad._Tactil_Teclat_Numeric = false;
            this.ewtextboxActividad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxActividad.Location = new System.Drawing.Point(75, 69);
            this.ewtextboxActividad.Name = "ewtextboxActividad";
            this.ewtextboxActividad.Size = new System.Drawing.Size(47, 22);
            this.ewtextboxActividad.TabIndex = 26;
            // 
            // txtCliente1
            // 
            this.txtCliente1._Alto_Despleg_Combo = 106;
            this.txtCliente1._Ancho_Despleg_Combo = 197;
            this.txtCliente1._Browser_Campo_Predet = "NOMBRE";
            this.txtCliente1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCliente1._Browser_Clave = "CODIGO";
            this.txtCliente1._Browser_Database = "GESTION";
            this.txtCliente1._Browser_Tabla = "CLIENTES";
            this.txtCliente1._Browser_Titulo = "Listado de clientes";
            this.txtCliente1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCliente1._Clave = "CODIGO";
            this.txtCliente1._Database = "GESTION";
            this.txtCliente1._Documento = null;
            this.txtCliente1._Expandir = true;
            this.txtCliente1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCliente1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente1._ListaTodosCodigos")));
            this.txtCliente1._Mante = "CLIENTES";
            this.txtCliente1._Mensaje_No_Existe = "El código del cliente no existe";
            this.txtCliente1._Mostrar_Mensaje = true;
            this.txtCliente1._Nombre = "NOMBRE";
            this.txtCliente1._Relleno = '0';
            this.txtCliente1._Tabla = "CLIENTES";
            this.txtCliente1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente1._Valor_Vacio = true;
            this.txtCliente1.Location = new System.Drawing.Point(92, 98);
            this.txtCliente1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente1.Name = "txtCliente1";
            this.txtCliente1.Size = new System.Drawing.Size(284, 23);
            this.txtCliente1.TabIndex = 24;
            this.txtCliente1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCliente1__Codigo_Cambiado);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(35, 102);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(52, 16);
            this.ewlabel1.TabIndex = 23;
            this.ewlabel1.Text = "Código:";
            // 
            // frmActividadesCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 403);
            this.Controls.Add(this.txtCliente1);
            this.Controls.Add(this.ewlabel1);
            this.Name = "frmActividadesCliente";
            this.Text = "frmActividadesCliente";
            this.Load += new System.EventHandler(this.frmActividadesCliente_Load);
            this.Controls.SetChildIndex(this.ewpanelMantePrincipal, 0);
            this.Controls.SetChildIndex(this.btNavegacionewMante, 0);
            this.Controls.SetChildIndex(this.ewpanelTablaRelacionada, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.txtCliente1, 0);
            this.ewpanelTablaRelacionada.ResumeLayout(false);
            this.ewpanelTablaRelacionada.PerformLayout();
            this.ewpanelMantePrincipal.ResumeLayout(false);
            this.ewpanelMantePrincipal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private objetos.ewlabel ewlabel1;
        private txtbox.UserControls.txtCliente txtCliente1;
        private ewbase.ewtextboxM ewtextboxActividad;
        private objetos.ewlabel ewlabel4;
        private ewbase.ewtextboxM ewtextboxActividadNombre;
        private objetos.ewlabel ewlabel3;
    }
}
