namespace brinoria.tpv.Forms
{
    partial class frmRetirosDesglose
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetirosDesglose));
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.txtCajasTpv1 = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.lblCambiosPendientes = new brinoria.objetos.ewlabel();
            this.mantegrid1 = new brinoria.objetos.UserControls.Mantegrid();
            this.btImprimir = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(549, 364);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(170, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(421, 364);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Controls.Add(this.ewdateTPV1);
            this.ewRecuadro1.Controls.Add(this.txtCajasTpv1);
            this.ewRecuadro1.Controls.Add(this.ewlabel2);
            this.ewRecuadro1.Controls.Add(this.lblCambiosPendientes);
            this.ewRecuadro1.Controls.Add(this.mantegrid1);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 7);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(656, 352);
            this.ewRecuadro1.TabIndex = 9;
            this.ewRecuadro1.TabStop = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewlabel1.Location = new System.Drawing.Point(9, 22);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(57, 24);
            this.ewlabel1.TabIndex = 11;
            this.ewlabel1.Text = "Caja: ";
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateTPV1.Enabled = false;
            this.ewdateTPV1.Font = new System.Drawing.Font("Arial", 14F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateTPV1.Location = new System.Drawing.Point(506, 20);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(144, 29);
            this.ewdateTPV1.TabIndex = 20;
            // 
            // txtCajasTpv1
            // 
            this.txtCajasTpv1._Alto_Despleg_Combo = 106;
            this.txtCajasTpv1._Ancho_Despleg_Combo = 197;
            this.txtCajasTpv1._Autoload_Mante_FirstValue = false;
            this.txtCajasTpv1._Browser_Campo_Predet = "NOMBRE";
            this.txtCajasTpv1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCajasTpv1._Browser_Clave = "CODIGO";
            this.txtCajasTpv1._Browser_Database = "TPV";
            this.txtCajasTpv1._Browser_Tabla = "CAJAS";
            this.txtCajasTpv1._Browser_Titulo = "Listado de cajas";
            this.txtCajasTpv1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCajasTpv1._CaracterAncho = ' ';
            this.txtCajasTpv1._Clave = "CODIGO";
            this.txtCajasTpv1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCajasTpv1._Database = "TPV";
            this.txtCajasTpv1._Font = new System.Drawing.Font("Arial", 14F);
            this.txtCajasTpv1._Len = 4;
            this.txtCajasTpv1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCajasTpv1._ListaTodosCodigos")));
            this.txtCajasTpv1._Mante = "CAJAS_TPV";
            this.txtCajasTpv1._Mostrar_Mensaje = true;
            this.txtCajasTpv1._Nombre = "NOMBRE";
            this.txtCajasTpv1._Relleno = '0';
            this.txtCajasTpv1._Tabla = "CAJAS";
            this.txtCajasTpv1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCajasTpv1._Valor_Vacio = true;
            this.txtCajasTpv1.Enabled = false;
            this.txtCajasTpv1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCajasTpv1.Location = new System.Drawing.Point(71, 19);
            this.txtCajasTpv1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCajasTpv1.Name = "txtCajasTpv1";
            this.txtCajasTpv1.Size = new System.Drawing.Size(355, 30);
            this.txtCajasTpv1.TabIndex = 21;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewlabel2.Location = new System.Drawing.Point(431, 22);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(69, 24);
            this.ewlabel2.TabIndex = 19;
            this.ewlabel2.Text = "Fecha:";
            // 
            // lblCambiosPendientes
            // 
            this.lblCambiosPendientes.AutoSize = true;
            this.lblCambiosPendientes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblCambiosPendientes.Location = new System.Drawing.Point(274, 68);
            this.lblCambiosPendientes.Name = "lblCambiosPendientes";
            this.lblCambiosPendientes.Size = new System.Drawing.Size(374, 24);
            this.lblCambiosPendientes.TabIndex = 4;
            this.lblCambiosPendientes.Text = "* Existen cambios pendientes de confirmar.";
            this.lblCambiosPendientes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCambiosPendientes.Visible = false;
            // 
            // mantegrid1
            // 
            this.mantegrid1._Anadir_Location = new System.Drawing.Point(1, 221);
            this.mantegrid1._Anadir_Text = "&Añadir";
            this.mantegrid1._Anadir_Tooltip = "";
            this.mantegrid1._Anadir_Visible = true;
            this.mantegrid1._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid1._Borrar_Text = "&Borrar";
            this.mantegrid1._Borrar_Tooltip = "";
            this.mantegrid1._Borrar_Visible = true;
            this.mantegrid1._CurrentCel = null;
            this.mantegrid1._Insertar_Text = "Insertar";
            this.mantegrid1._Insertar_Tooltip = "";
            this.mantegrid1._Insertar_Visible = false;
            this.mantegrid1._InsertarConIntro = true;
            this.mantegrid1._ManteTRel = null;
            this.mantegrid1._MostrarBrowMante = false;
            this.mantegrid1._ReadOnly = false;
            this.mantegrid1._RecuadroVisible = true;
            this.mantegrid1._Tactil = false;
            this.mantegrid1._Texto_Borrar_Registro = "";
            this.mantegrid1.Location = new System.Drawing.Point(8, 63);
            this.mantegrid1.Name = "mantegrid1";
            this.mantegrid1.Size = new System.Drawing.Size(642, 283);
            this.mantegrid1.TabIndex = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._Tooltip = "";
            this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
            this.btImprimir.Location = new System.Drawing.Point(14, 364);
            this.btImprimir.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(133, 44);
            this.btImprimir.TabIndex = 10;
            this.btImprimir.Text = "&Imprimir";
            this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir.Click += new System.EventHandler(this.btImprimir_Click);
            // 
            // frmRetirosDesglose
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 420);
            this.Controls.Add(this.ewRecuadro1);
            this.Controls.Add(this.btImprimir);
            this.Name = "frmRetirosDesglose";
            this.Text = "Detalle retiros de caja";
            this.Shown += new System.EventHandler(this.frmRetirosDesglose_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btImprimir, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewbutton btImprimir;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewdate ewdateTPV1;
        private brinoria.txtbox.UserControls.txtCajasTpv txtCajasTpv1;
        private brinoria.objetos.ewlabel lblCambiosPendientes;
        private brinoria.objetos.UserControls.Mantegrid mantegrid1;
    }
}
