namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaGeneralClasificacion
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
            this.ewFlowPanelClasif = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlblFactList30 = new brinoria.objetos.ewlabel();
            this.ewcomboListado300506 = new brinoria.objetos.ewcombobox();
            this.ewpanelCondicionesEntrega = new brinoria.objetos.ewpanel();
            this.ewtxtCondicionesEntrega = new brinoria.objetos.ewtextbox();
            this.ewlblCondicionesEntrega = new brinoria.objetos.ewlabel();
            this.ewPanelTituloActividades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelActividades = new brinoria.objetos.ewpanel();
            this.mtgActividades = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelClasif.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanelCondicionesEntrega.SuspendLayout();
            this.ewPanelTituloActividades.SuspendLayout();
            this.ewpanelActividades.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelClasif
            // 
            this.ewFlowPanelClasif.AutoSize = true;
            this.ewFlowPanelClasif.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelClasif.Controls.Add(this.ewPanelTitulo1);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanel1);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelCondicionesEntrega);
            this.ewFlowPanelClasif.Controls.Add(this.ewPanelTituloActividades);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelActividades);
            this.ewFlowPanelClasif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelClasif.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelClasif.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelClasif.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelClasif.Name = "ewFlowPanelClasif";
            this.ewFlowPanelClasif.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelClasif.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelClasif.TabIndex = 25;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 196);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Clasificación";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(968, 30);
            this.ewPanelTitulo1.TabIndex = 8;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewlblFactList30);
            this.ewpanel1.Controls.Add(this.ewcomboListado300506);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(6, 46);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(390, 30);
            this.ewpanel1.TabIndex = 23;
            // 
            // ewlblFactList30
            // 
            this.ewlblFactList30._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFactList30.AutoSize = true;
            this.ewlblFactList30.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFactList30.Location = new System.Drawing.Point(7, 6);
            this.ewlblFactList30.Name = "ewlblFactList30";
            this.ewlblFactList30.Size = new System.Drawing.Size(122, 17);
            this.ewlblFactList30.TabIndex = 9;
            this.ewlblFactList30.Text = "Tipo de proveedor:";
            // 
            // ewcomboListado300506
            // 
            this.ewcomboListado300506._DescripcionError = "";
            this.ewcomboListado300506._DescripcionOpcional = null;
            this.ewcomboListado300506._EditMode = false;
            this.ewcomboListado300506._ErrorValidation = false;
            this.ewcomboListado300506._EsOpcionalConfigUser = false;
            this.ewcomboListado300506._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboListado300506._PermitirConfigUser = true;
            this.ewcomboListado300506._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboListado300506._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboListado300506._UsuarioPermiteConfigUser = false;
            this.ewcomboListado300506.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboListado300506.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboListado300506.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboListado300506.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboListado300506.FormattingEnabled = true;
            this.ewcomboListado300506.Location = new System.Drawing.Point(160, 3);
            this.ewcomboListado300506.Name = "ewcomboListado300506";
            this.ewcomboListado300506.Size = new System.Drawing.Size(227, 24);
            this.ewcomboListado300506.TabIndex = 10;
            // 
            // ewpanelCondicionesEntrega
            // 
            this.ewpanelCondicionesEntrega.AutoSize = true;
            this.ewpanelCondicionesEntrega.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCondicionesEntrega.Controls.Add(this.ewtxtCondicionesEntrega);
            this.ewpanelCondicionesEntrega.Controls.Add(this.ewlblCondicionesEntrega);
            this.ewpanelCondicionesEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCondicionesEntrega.Location = new System.Drawing.Point(3, 82);
            this.ewpanelCondicionesEntrega.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelCondicionesEntrega.Name = "ewpanelCondicionesEntrega";
            this.ewpanelCondicionesEntrega.Size = new System.Drawing.Size(233, 30);
            this.ewpanelCondicionesEntrega.TabIndex = 24;
            // 
            // ewtxtCondicionesEntrega
            // 
            this.ewtxtCondicionesEntrega._CanChangeStyle = false;
            this.ewtxtCondicionesEntrega._DescripcionError = "";
            this.ewtxtCondicionesEntrega._DescripcionOpcional = null;
            this.ewtxtCondicionesEntrega._EditMode = false;
            this.ewtxtCondicionesEntrega._ErrorValidation = false;
            this.ewtxtCondicionesEntrega._EsOpcionalConfigUser = false;
            this.ewtxtCondicionesEntrega._NoMostrarTecladoTactil = false;
            this.ewtxtCondicionesEntrega._PasswordChar = '\0';
            this.ewtxtCondicionesEntrega._PermitirConfigUser = true;
            this.ewtxtCondicionesEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCondicionesEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCondicionesEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCondicionesEntrega._SoloNumeros = false;
            this.ewtxtCondicionesEntrega._Tactil_Teclat_Numeric = false;
            this.ewtxtCondicionesEntrega._Tooltip = "";
            this.ewtxtCondicionesEntrega._UsuarioPermiteConfigUser = false;
            this.ewtxtCondicionesEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCondicionesEntrega.Location = new System.Drawing.Point(163, 3);
            this.ewtxtCondicionesEntrega.MaxLength = 3;
            this.ewtxtCondicionesEntrega.Name = "ewtxtCondicionesEntrega";
            this.ewtxtCondicionesEntrega.Size = new System.Drawing.Size(67, 24);
            this.ewtxtCondicionesEntrega.TabIndex = 1;
            // 
            // ewlblCondicionesEntrega
            // 
            this.ewlblCondicionesEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCondicionesEntrega.AutoSize = true;
            this.ewlblCondicionesEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCondicionesEntrega.Location = new System.Drawing.Point(10, 6);
            this.ewlblCondicionesEntrega.Name = "ewlblCondicionesEntrega";
            this.ewlblCondicionesEntrega.Size = new System.Drawing.Size(150, 17);
            this.ewlblCondicionesEntrega.TabIndex = 0;
            this.ewlblCondicionesEntrega.Text = "Condiciones de entrega:";
            // 
            // ewPanelTituloActividades
            // 
            this.ewPanelTituloActividades._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloActividades._Panel.Name = "_Panel";
            this.ewPanelTituloActividades._Panel.Size = new System.Drawing.Size(200, 196);
            this.ewPanelTituloActividades._Panel.TabIndex = 1;
            this.ewPanelTituloActividades._Titulo = "Actividades";
            this.ewPanelTituloActividades.AllowDrop = true;
            this.ewPanelTituloActividades.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloActividades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloActividades.Location = new System.Drawing.Point(3, 120);
            this.ewPanelTituloActividades.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloActividades.Name = "ewPanelTituloActividades";
            this.ewPanelTituloActividades.Size = new System.Drawing.Size(968, 30);
            this.ewPanelTituloActividades.TabIndex = 7;
            this.ewPanelTituloActividades.TabStop = false;
            // 
            // ewpanelActividades
            // 
            this.ewpanelActividades.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelActividades.Controls.Add(this.mtgActividades);
            this.ewpanelActividades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelActividades.Location = new System.Drawing.Point(3, 155);
            this.ewpanelActividades.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelActividades.Name = "ewpanelActividades";
            this.ewpanelActividades.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ewpanelActividades.Size = new System.Drawing.Size(956, 142);
            this.ewpanelActividades.TabIndex = 8;
            // 
            // mtgActividades
            // 
            this.mtgActividades._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgActividades._Anadir_Text = "&Añadir";
            this.mtgActividades._Anadir_Tooltip = "";
            this.mtgActividades._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgActividades._Borrar_Text = "&Borrar";
            this.mtgActividades._Borrar_Tooltip = "";
            this.mtgActividades._CurrentCel = null;
            this.mtgActividades._Insertar_Text = "Insertar";
            this.mtgActividades._Insertar_Tooltip = "";
            this.mtgActividades._InsertarConIntro = true;
            this.mtgActividades._ManteTRel = null;
            this.mtgActividades._MostrarBrowMante = false;
            this.mtgActividades._PrintTitle = null;
            this.mtgActividades._ReadOnly = false;
            this.mtgActividades._RecuadroVisible = true;
            this.mtgActividades._Tactil = false;
            this.mtgActividades._Texto_Borrar_Registro = "¿ Desea borrar el registro de actividad ?";
            this.mtgActividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgActividades.Location = new System.Drawing.Point(10, 0);
            this.mtgActividades.Name = "mtgActividades";
            this.mtgActividades.Size = new System.Drawing.Size(946, 142);
            this.mtgActividades.TabIndex = 0;
            // 
            // ProveedorPaginaGeneralClasificacion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelClasif);
            this.Name = "ProveedorPaginaGeneralClasificacion";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelClasif.ResumeLayout(false);
            this.ewFlowPanelClasif.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanelCondicionesEntrega.ResumeLayout(false);
            this.ewpanelCondicionesEntrega.PerformLayout();
            this.ewPanelTituloActividades.ResumeLayout(false);
            this.ewpanelActividades.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelClasif;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewlblFactList30;
        private brinoria.objetos.ewcombobox ewcomboListado300506;
        private brinoria.objetos.ewpanel ewpanelCondicionesEntrega;
        private brinoria.objetos.ewtextbox ewtxtCondicionesEntrega;
        private brinoria.objetos.ewlabel ewlblCondicionesEntrega;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloActividades;
        private brinoria.objetos.ewpanel ewpanelActividades;
        private brinoria.objetos.UserControls.Mantegrid mtgActividades;
    }
}
