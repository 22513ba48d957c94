namespace brinoria.formul.Forms
{
    partial class frmMandatoDoc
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMandatoDoc));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtxtfecha = new brinoria.objetos.ewtextbox();
            this.ewradiotodos = new brinoria.objetos.ewradiobutton();
            this.ewradionovigentes = new brinoria.objetos.ewradiobutton();
            this.ewradiovigentes = new brinoria.objetos.ewradiobutton();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtMandatos = new brinoria.txtbox.UserControls.txtMandatos();
            this.ewRecuadro1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1._Panel.SuspendLayout();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(504, 184);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(223, 229);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(379, 184);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(13, 41);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(58, 16);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Mandato";
            // 
            // ewtxtfecha
            // 
            this.ewtxtfecha._CanChangeStyle = false;
            this.ewtxtfecha._NoMostrarTecladoTactil = false;
            this.ewtxtfecha._PasswordChar = '\0';
            this.ewtxtfecha._SoloNumeros = false;
            this.ewtxtfecha._Tactil_Teclat_Numeric = false;
            this.ewtxtfecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtfecha.Location = new System.Drawing.Point(118, 75);
            this.ewtxtfecha.Name = "ewtxtfecha";
            this.ewtxtfecha.ReadOnly = true;
            this.ewtxtfecha.Size = new System.Drawing.Size(100, 22);
            this.ewtxtfecha.TabIndex = 11;
            // 
            // ewradiotodos
            // 
            this.ewradiotodos.AutoSize = true;
            this.ewradiotodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiotodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradiotodos.Location = new System.Drawing.Point(310, 111);
            this.ewradiotodos.Name = "ewradiotodos";
            this.ewradiotodos.Size = new System.Drawing.Size(60, 20);
            this.ewradiotodos.TabIndex = 9;
            this.ewradiotodos.Text = "Todos";
            this.ewradiotodos.UseVisualStyleBackColor = true;
            this.ewradiotodos.CheckedChanged += new System.EventHandler(this.Ewradiotodos_CheckedChanged);
            // 
            // ewradionovigentes
            // 
            this.ewradionovigentes.AutoSize = true;
            this.ewradionovigentes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradionovigentes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradionovigentes.Location = new System.Drawing.Point(208, 111);
            this.ewradionovigentes.Name = "ewradionovigentes";
            this.ewradionovigentes.Size = new System.Drawing.Size(93, 20);
            this.ewradionovigentes.TabIndex = 8;
            this.ewradionovigentes.Text = "No vigentes";
            this.ewradionovigentes.UseVisualStyleBackColor = true;
            this.ewradionovigentes.CheckedChanged += new System.EventHandler(this.Ewradionovigentes_CheckedChanged);
            // 
            // ewradiovigentes
            // 
            this.ewradiovigentes.AutoSize = true;
            this.ewradiovigentes.Checked = true;
            this.ewradiovigentes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiovigentes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewradiovigentes.Location = new System.Drawing.Point(118, 111);
            this.ewradiovigentes.Name = "ewradiovigentes";
            this.ewradiovigentes.Size = new System.Drawing.Size(77, 20);
            this.ewradiovigentes.TabIndex = 7;
            this.ewradiovigentes.TabStop = true;
            this.ewradiovigentes.Text = "Vigentes";
            this.ewradiovigentes.UseVisualStyleBackColor = true;
            this.ewradiovigentes.CheckedChanged += new System.EventHandler(this.Ewradiovigentes_CheckedChanged);
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(13, 113);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(98, 16);
            this.ewlabel3.TabIndex = 6;
            this.ewlabel3.Text = "Filtro mandatos";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(13, 78);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(66, 16);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "Fecha Fin";
            // 
            // txtMandatos
            // 
            this.txtMandatos._Alto_Despleg_Combo = 106;
            this.txtMandatos._Ancho_Despleg_Combo = 197;
            this.txtMandatos._Autoload_Mante_FirstValue = false;
            this.txtMandatos._Banc_Cli = -1;
            this.txtMandatos._Browser_Campo_Predet = "mandato";
            this.txtMandatos._Browser_Campos = "mandato,fecha_fin,cliente,nombre";
            this.txtMandatos._Browser_Clave = "mandato";
            this.txtMandatos._Browser_Database = "comunes";
            this.txtMandatos._Browser_Tabla = "mandatos";
            this.txtMandatos._Browser_Titulo = "Listado de mandatos ";
            this.txtMandatos._Browser_Titulos_Campos = "Mandato,Fecha Fin,Cliente,Nombre";
            this.txtMandatos._CaracterAncho = ' ';
            this.txtMandatos._Clave = "mandato ";
            this.txtMandatos._Cliente = "";
            this.txtMandatos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMandatos._Database = "comunes";
            this.txtMandatos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMandatos._Len = 35;
            this.txtMandatos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMandatos._ListaTodosCodigos")));
            this.txtMandatos._Mante = "mandatos";
            this.txtMandatos._Mensaje_No_Existe = "El mandato no existe";
            this.txtMandatos._Mostrar_Mensaje = true;
            this.txtMandatos._Nombre = "cliente";
            this.txtMandatos._Tabla = "mandatos";
            this.txtMandatos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtMandatos._Validar = true;
            this.txtMandatos._Vigencia = -1;
            this.txtMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMandatos.Location = new System.Drawing.Point(118, 38);
            this.txtMandatos.Margin = new System.Windows.Forms.Padding(2);
            this.txtMandatos.Name = "txtMandatos";
            this.txtMandatos.Size = new System.Drawing.Size(487, 25);
            this.txtMandatos.TabIndex = 2;
            this.txtMandatos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtMandatos__Codigo_Cambiado);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1._Panel.AllowDrop = true;
            this.ewRecuadro1._Panel.Controls.Add(this.ewtxtfecha);
            this.ewRecuadro1._Panel.Controls.Add(this.ewradiotodos);
            this.ewRecuadro1._Panel.Controls.Add(this.ewradionovigentes);
            this.ewRecuadro1._Panel.Controls.Add(this.ewradiovigentes);
            this.ewRecuadro1._Panel.Controls.Add(this.ewlabel3);
            this.ewRecuadro1._Panel.Controls.Add(this.ewlabel2);
            this.ewRecuadro1._Panel.Controls.Add(this.txtMandatos);
            this.ewRecuadro1._Panel.Controls.Add(this.ewlabel1);
            this.ewRecuadro1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewRecuadro1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewRecuadro1._Panel.Name = "_Panel";
            this.ewRecuadro1._Panel.Size = new System.Drawing.Size(623, 168);
            this.ewRecuadro1._Panel.TabIndex = 1;
            this.ewRecuadro1._Titulo = "Mandato asociado";
            this.ewRecuadro1.AllowDrop = true;
            this.ewRecuadro1.BackColor = System.Drawing.SystemColors.Control;
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRecuadro1.Location = new System.Drawing.Point(5, 7);
            this.ewRecuadro1.Margin = new System.Windows.Forms.Padding(0);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(623, 168);
            this.ewRecuadro1.TabIndex = 5;
            // 
            // frmMandatoDoc
            // 
            this._MostrarCrearAccesoDirecto = false;
            this.ClientSize = new System.Drawing.Size(637, 237);
            this.Controls.Add(this.ewRecuadro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMandatoDoc";
            this.Text = "Seleccionar mandato";
            this.Load += new System.EventHandler(this.frmMandatoDoc_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1._Panel.ResumeLayout(false);
            this.ewRecuadro1._Panel.PerformLayout();
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.txtbox.UserControls.txtMandatos txtMandatos;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewradiobutton ewradiotodos;
        private brinoria.objetos.ewradiobutton ewradionovigentes;
        private brinoria.objetos.ewradiobutton ewradiovigentes;
        private brinoria.objetos.ewtextbox ewtxtfecha;
        private brinoria.objetos.UserControls.ewPanelTitulo ewRecuadro1;
    }
}
