using brinoria.objetos;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    partial class frmExportarDocumentos
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        #region Vriables

        private IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private ewpanel ewpanelArchivo;
        private ewbutton ewbuttonArchivo;
        private ewtextbox ewtextboxArchivo;
        private ewlabel Ruta;
        private ewlabel ewlabel1;
        private ewcombobox ewcomboboxTiposExport;
        private ewpanel ewpanelEmail;
        private ewradiobutton ewradioLibre;
        private ewradiobutton ewradioContactos;
        private botones.btManteClientes btManteClientes1;
        private ewtextbox ewtextboxContacto;
        private ewlabel ewlabel2;
        private ewcombobox ewcomboboxEmail;
        private ewlabel ewlabel4;
        private txtbox.UserControls.txtEmail ewtextboxNuevoEmail;
        private ewcombobox ewcomboboxDestino;
        private ewtablelayoutpanel ewtablelayoutpanelPpal;
        private ewpanel ewPanelPlantilla;
        private txtbox.UserControls.txtPlantillasComunicados txtPlantillaComunicado1;
        private ewlabel ewlabel3;
        private ewcheckbox chMarcarComoImpreso;
        private ewpanel ewPanelControlesBase;
        private ewcheckbox ewChEnvioAut;
        private ewpanel ewPanelImpreso;
        #endregion

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportarDocumentos));
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewcomboboxDestino = new brinoria.objetos.ewcombobox();
            this.ewpanelEmail = new brinoria.objetos.ewpanel();
            this.ewtextboxNuevoEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewradioLibre = new brinoria.objetos.ewradiobutton();
            this.ewradioContactos = new brinoria.objetos.ewradiobutton();
            this.btManteClientes1 = new brinoria.botones.btManteClientes();
            this.ewtextboxContacto = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewcomboboxEmail = new brinoria.objetos.ewcombobox();
            this.ewcomboboxTiposExport = new brinoria.objetos.ewcombobox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanelArchivo = new brinoria.objetos.ewpanel();
            this.ewbuttonArchivo = new brinoria.objetos.ewbutton();
            this.ewtextboxArchivo = new brinoria.objetos.ewtextbox();
            this.Ruta = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelPpal = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelPlantilla = new brinoria.objetos.ewpanel();
            this.txtPlantillaComunicado1 = new brinoria.txtbox.UserControls.txtPlantillasComunicados();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelControlesBase = new brinoria.objetos.ewpanel();
            this.ewPanelImpreso = new brinoria.objetos.ewpanel();
            this.chMarcarComoImpreso = new brinoria.objetos.ewcheckbox();
            this.ewChEnvioAut = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewpanelEmail.SuspendLayout();
            this.ewpanelArchivo.SuspendLayout();
            this.ewtablelayoutpanelPpal.SuspendLayout();
            this.ewPanelPlantilla.SuspendLayout();
            this.ewPanelControlesBase.SuspendLayout();
            this.ewPanelImpreso.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(308, 416);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(159, 463);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(183, 416);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewPanelTituloOpciones
            // 
            // 
            // ewPanelTituloOpciones._Panel
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(413, 22);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(413, 22);
            this.ewPanelTituloOpciones.TabIndex = 3;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(13, 3);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(52, 17);
            this.ewlabel4.TabIndex = 0;
            this.ewlabel4.Text = "Destino";
            // 
            // ewcomboboxDestino
            // 
            this.ewcomboboxDestino._DescripcionError = "";
            this.ewcomboboxDestino._DescripcionOpcional = null;
            this.ewcomboboxDestino._EditMode = false;
            this.ewcomboboxDestino._ErrorValidation = false;
            this.ewcomboboxDestino._EsOpcionalConfigUser = false;
            this.ewcomboboxDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxDestino._PermitirConfigUser = true;
            this.ewcomboboxDestino._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxDestino._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxDestino._UsuarioPermiteConfigUser = false;
            this.ewcomboboxDestino.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxDestino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxDestino.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxDestino.FormattingEnabled = true;
            this.ewcomboboxDestino.Location = new System.Drawing.Point(13, 25);
            this.ewcomboboxDestino.Name = "ewcomboboxDestino";
            this.ewcomboboxDestino.Size = new System.Drawing.Size(159, 24);
            this.ewcomboboxDestino.TabIndex = 1;
            this.ewcomboboxDestino.SelectedIndexChanged += new System.EventHandler(this.EwcomboboxDestino_SelectedIndexChanged);
            // 
            // ewpanelEmail
            // 
            this.ewpanelEmail.Controls.Add(this.ewtextboxNuevoEmail);
            this.ewpanelEmail.Controls.Add(this.ewradioLibre);
            this.ewpanelEmail.Controls.Add(this.ewradioContactos);
            this.ewpanelEmail.Controls.Add(this.btManteClientes1);
            this.ewpanelEmail.Controls.Add(this.ewtextboxContacto);
            this.ewpanelEmail.Controls.Add(this.ewlabel2);
            this.ewpanelEmail.Controls.Add(this.ewcomboboxEmail);
            this.ewpanelEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEmail.Location = new System.Drawing.Point(3, 209);
            this.ewpanelEmail.Name = "ewpanelEmail";
            this.ewpanelEmail.Size = new System.Drawing.Size(414, 170);
            this.ewpanelEmail.TabIndex = 0;
            // 
            // ewtextboxNuevoEmail
            // 
            this.ewtextboxNuevoEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNuevoEmail._ForzarEnviarActivado = false;
            this.ewtextboxNuevoEmail._MaxLength = 32767;
            this.ewtextboxNuevoEmail._Web = "";
            this.ewtextboxNuevoEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtextboxNuevoEmail.Location = new System.Drawing.Point(36, 82);
            this.ewtextboxNuevoEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtextboxNuevoEmail.Name = "ewtextboxNuevoEmail";
            this.ewtextboxNuevoEmail.Size = new System.Drawing.Size(363, 25);
            this.ewtextboxNuevoEmail.TabIndex = 4;
            // 
            // ewradioLibre
            // 
            this.ewradioLibre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradioLibre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradioLibre.AutoSize = true;
            this.ewradioLibre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradioLibre.Location = new System.Drawing.Point(16, 60);
            this.ewradioLibre.Name = "ewradioLibre";
            this.ewradioLibre.Size = new System.Drawing.Size(87, 21);
            this.ewradioLibre.TabIndex = 3;
            this.ewradioLibre.TabStop = true;
            this.ewradioLibre.Text = "Email libre";
            this.ewradioLibre.UseVisualStyleBackColor = true;
            this.ewradioLibre.CheckedChanged += new System.EventHandler(this.EwradioLibre_CheckedChanged);
            // 
            // ewradioContactos
            // 
            this.ewradioContactos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradioContactos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradioContactos.AutoSize = true;
            this.ewradioContactos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradioContactos.Location = new System.Drawing.Point(16, 4);
            this.ewradioContactos.Name = "ewradioContactos";
            this.ewradioContactos.Size = new System.Drawing.Size(136, 21);
            this.ewradioContactos.TabIndex = 1;
            this.ewradioContactos.TabStop = true;
            this.ewradioContactos.Text = "Email de contactos";
            this.ewradioContactos.UseVisualStyleBackColor = true;
            // 
            // btManteClientes1
            // 
            this.btManteClientes1._Codigo = "";
            this.btManteClientes1._CrearNuevoCodigo = false;
            this.btManteClientes1._Form = "Clientes";
            this.btManteClientes1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btManteClientes1._NombreManteNet = "CLIENTES";
            this.btManteClientes1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteClientes1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteClientes1._ShowDialog = false;
            this.btManteClientes1._Tooltip = "";
            this.btManteClientes1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteClientes1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteClientes1.Image = ((System.Drawing.Image)(resources.GetObject("btManteClientes1.Image")));
            this.btManteClientes1.Location = new System.Drawing.Point(371, 27);
            this.btManteClientes1.Name = "btManteClientes1";
            this.btManteClientes1.Size = new System.Drawing.Size(24, 27);
            this.btManteClientes1.TabIndex = 2;
            this.btManteClientes1.UseVisualStyleBackColor = true;
            // 
            // ewtextboxContacto
            // 
            this.ewtextboxContacto._CanChangeStyle = false;
            this.ewtextboxContacto._DescripcionError = "";
            this.ewtextboxContacto._DescripcionOpcional = null;
            this.ewtextboxContacto._EditMode = false;
            this.ewtextboxContacto._ErrorValidation = false;
            this.ewtextboxContacto._EsOpcionalConfigUser = false;
            this.ewtextboxContacto._NoMostrarTecladoTactil = false;
            this.ewtextboxContacto._PasswordChar = '\0';
            this.ewtextboxContacto._PermitirConfigUser = true;
            this.ewtextboxContacto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxContacto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxContacto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxContacto._SoloNumeros = false;
            this.ewtextboxContacto._Tactil_Teclat_Numeric = false;
            this.ewtextboxContacto._Tooltip = "";
            this.ewtextboxContacto._UsuarioPermiteConfigUser = false;
            this.ewtextboxContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxContacto.Location = new System.Drawing.Point(11, 133);
            this.ewtextboxContacto.MaxLength = 30;
            this.ewtextboxContacto.Name = "ewtextboxContacto";
            this.ewtextboxContacto.Size = new System.Drawing.Size(382, 24);
            this.ewtextboxContacto.TabIndex = 6;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(9, 110);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(133, 17);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "Nombre del contacto";
            // 
            // ewcomboboxEmail
            // 
            this.ewcomboboxEmail._DescripcionError = "";
            this.ewcomboboxEmail._DescripcionOpcional = null;
            this.ewcomboboxEmail._EditMode = false;
            this.ewcomboboxEmail._ErrorValidation = false;
            this.ewcomboboxEmail._EsOpcionalConfigUser = false;
            this.ewcomboboxEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxEmail._PermitirConfigUser = true;
            this.ewcomboboxEmail._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxEmail._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxEmail._UsuarioPermiteConfigUser = false;
            this.ewcomboboxEmail.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxEmail.FormattingEnabled = true;
            this.ewcomboboxEmail.Location = new System.Drawing.Point(36, 27);
            this.ewcomboboxEmail.Name = "ewcomboboxEmail";
            this.ewcomboboxEmail.Size = new System.Drawing.Size(332, 24);
            this.ewcomboboxEmail.TabIndex = 2;
            this.ewcomboboxEmail.SelectedIndexChanged += new System.EventHandler(this.EwcomboboxEmail_SelectedIndexChanged);
            this.ewcomboboxEmail.TextChanged += new System.EventHandler(this.EwcomboboxEmail_TextChanged);
            // 
            // ewcomboboxTiposExport
            // 
            this.ewcomboboxTiposExport._DescripcionError = "";
            this.ewcomboboxTiposExport._DescripcionOpcional = null;
            this.ewcomboboxTiposExport._EditMode = false;
            this.ewcomboboxTiposExport._ErrorValidation = false;
            this.ewcomboboxTiposExport._EsOpcionalConfigUser = false;
            this.ewcomboboxTiposExport._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTiposExport._PermitirConfigUser = true;
            this.ewcomboboxTiposExport._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTiposExport._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTiposExport._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTiposExport.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTiposExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTiposExport.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTiposExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTiposExport.FormattingEnabled = true;
            this.ewcomboboxTiposExport.Location = new System.Drawing.Point(13, 76);
            this.ewcomboboxTiposExport.Name = "ewcomboboxTiposExport";
            this.ewcomboboxTiposExport.Size = new System.Drawing.Size(159, 24);
            this.ewcomboboxTiposExport.TabIndex = 3;
            this.ewcomboboxTiposExport.SelectedIndexChanged += new System.EventHandler(this.EwcomboboxTiposExport_SelectedIndexChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(13, 56);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(123, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Tipo de documento";
            // 
            // ewpanelArchivo
            // 
            this.ewpanelArchivo.Controls.Add(this.ewbuttonArchivo);
            this.ewpanelArchivo.Controls.Add(this.ewtextboxArchivo);
            this.ewpanelArchivo.Controls.Add(this.Ruta);
            this.ewpanelArchivo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelArchivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelArchivo.Location = new System.Drawing.Point(3, 143);
            this.ewpanelArchivo.Name = "ewpanelArchivo";
            this.ewpanelArchivo.Size = new System.Drawing.Size(414, 60);
            this.ewpanelArchivo.TabIndex = 1;
            // 
            // ewbuttonArchivo
            // 
            this.ewbuttonArchivo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonArchivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonArchivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonArchivo._Tooltip = "";
            this.ewbuttonArchivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonArchivo.Location = new System.Drawing.Point(365, 26);
            this.ewbuttonArchivo.Name = "ewbuttonArchivo";
            this.ewbuttonArchivo.Size = new System.Drawing.Size(28, 24);
            this.ewbuttonArchivo.TabIndex = 2;
            this.ewbuttonArchivo.Text = "...";
            this.ewbuttonArchivo.UseVisualStyleBackColor = true;
            this.ewbuttonArchivo.Click += new System.EventHandler(this.EwbuttonArchivo_Click);
            // 
            // ewtextboxArchivo
            // 
            this.ewtextboxArchivo._CanChangeStyle = false;
            this.ewtextboxArchivo._DescripcionError = "";
            this.ewtextboxArchivo._DescripcionOpcional = null;
            this.ewtextboxArchivo._EditMode = false;
            this.ewtextboxArchivo._ErrorValidation = false;
            this.ewtextboxArchivo._EsOpcionalConfigUser = false;
            this.ewtextboxArchivo._NoMostrarTecladoTactil = false;
            this.ewtextboxArchivo._PasswordChar = '\0';
            this.ewtextboxArchivo._PermitirConfigUser = true;
            this.ewtextboxArchivo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxArchivo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxArchivo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxArchivo._SoloNumeros = false;
            this.ewtextboxArchivo._Tactil_Teclat_Numeric = false;
            this.ewtextboxArchivo._Tooltip = "";
            this.ewtextboxArchivo._UsuarioPermiteConfigUser = false;
            this.ewtextboxArchivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxArchivo.Location = new System.Drawing.Point(11, 26);
            this.ewtextboxArchivo.Name = "ewtextboxArchivo";
            this.ewtextboxArchivo.Size = new System.Drawing.Size(352, 24);
            this.ewtextboxArchivo.TabIndex = 1;
            this.ewtextboxArchivo.Leave += new System.EventHandler(this.EwtextboxArchivo_Leave);
            // 
            // Ruta
            // 
            this.Ruta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.Ruta.AutoSize = true;
            this.Ruta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Ruta.Location = new System.Drawing.Point(12, 6);
            this.Ruta.Name = "Ruta";
            this.Ruta.Size = new System.Drawing.Size(253, 17);
            this.Ruta.TabIndex = 0;
            this.Ruta.Text = "Seleccione o escriba el archivo de destino";
            // 
            // ewtablelayoutpanelPpal
            // 
            this.ewtablelayoutpanelPpal.AutoSize = true;
            this.ewtablelayoutpanelPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanelPpal.ColumnCount = 1;
            this.ewtablelayoutpanelPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPpal.Controls.Add(this.ewpanelArchivo, 0, 2);
            this.ewtablelayoutpanelPpal.Controls.Add(this.ewpanelEmail, 0, 3);
            this.ewtablelayoutpanelPpal.Controls.Add(this.ewPanelPlantilla, 0, 4);
            this.ewtablelayoutpanelPpal.Controls.Add(this.ewPanelControlesBase, 0, 1);
            this.ewtablelayoutpanelPpal.Controls.Add(this.ewPanelTituloOpciones, 0, 0);
            this.ewtablelayoutpanelPpal.Controls.Add(this.ewPanelImpreso, 0, 5);
            this.ewtablelayoutpanelPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelPpal.Location = new System.Drawing.Point(12, 12);
            this.ewtablelayoutpanelPpal.Name = "ewtablelayoutpanelPpal";
            this.ewtablelayoutpanelPpal.RowCount = 6;
            this.ewtablelayoutpanelPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanelPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanelPpal.Size = new System.Drawing.Size(420, 447);
            this.ewtablelayoutpanelPpal.TabIndex = 4;
            // 
            // ewPanelPlantilla
            // 
            this.ewPanelPlantilla.AutoSize = true;
            this.ewPanelPlantilla.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelPlantilla.Controls.Add(this.txtPlantillaComunicado1);
            this.ewPanelPlantilla.Controls.Add(this.ewlabel3);
            this.ewPanelPlantilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPlantilla.Location = new System.Drawing.Point(3, 385);
            this.ewPanelPlantilla.Name = "ewPanelPlantilla";
            this.ewPanelPlantilla.Size = new System.Drawing.Size(414, 29);
            this.ewPanelPlantilla.TabIndex = 3;
            // 
            // txtPlantillaComunicado1
            // 
            this.txtPlantillaComunicado1._Alto_Despleg_Combo = 106;
            this.txtPlantillaComunicado1._Ancho_Despleg_Combo = 197;
            this.txtPlantillaComunicado1._AnchoCombo = 0;
            this.txtPlantillaComunicado1._Autoload_Mante_FirstValue = false;
            this.txtPlantillaComunicado1._CaracterAncho = ' ';
            this.txtPlantillaComunicado1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillaComunicado1._ColumnasMultiLine")));
            this.txtPlantillaComunicado1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaComunicado1._CrearManteSiCodigoNoExiste = false;
            this.txtPlantillaComunicado1._DescripcionError = "";
            this.txtPlantillaComunicado1._DescripcionOpcional = null;
            this.txtPlantillaComunicado1._EditMode = false;
            this.txtPlantillaComunicado1._EsOpcionalConfigUser = false;
            this.txtPlantillaComunicado1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicado1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaComunicado1._ListaTodosCodigos")));
            this.txtPlantillaComunicado1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaComunicado1._Mostrar_Mensaje = true;
            this.txtPlantillaComunicado1._PermitirConfigUser = true;
            this.txtPlantillaComunicado1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaComunicado1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaComunicado1._UsuarioPermiteConfigUser = false;
            this.txtPlantillaComunicado1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicado1.Location = new System.Drawing.Point(71, 2);
            this.txtPlantillaComunicado1.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaComunicado1.Name = "txtPlantillaComunicado1";
            this.txtPlantillaComunicado1.Size = new System.Drawing.Size(330, 25);
            this.txtPlantillaComunicado1.TabIndex = 19;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(9, 3);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(55, 17);
            this.ewlabel3.TabIndex = 18;
            this.ewlabel3.Text = "Plantilla:";
            // 
            // ewPanelControlesBase
            // 
            this.ewPanelControlesBase.Controls.Add(this.ewChEnvioAut);
            this.ewPanelControlesBase.Controls.Add(this.ewlabel4);
            this.ewPanelControlesBase.Controls.Add(this.ewcomboboxDestino);
            this.ewPanelControlesBase.Controls.Add(this.ewlabel1);
            this.ewPanelControlesBase.Controls.Add(this.ewcomboboxTiposExport);
            this.ewPanelControlesBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelControlesBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelControlesBase.Location = new System.Drawing.Point(3, 28);
            this.ewPanelControlesBase.Name = "ewPanelControlesBase";
            this.ewPanelControlesBase.Size = new System.Drawing.Size(414, 109);
            this.ewPanelControlesBase.TabIndex = 0;
            // 
            // ewPanelImpreso
            // 
            this.ewPanelImpreso.Controls.Add(this.chMarcarComoImpreso);
            this.ewPanelImpreso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImpreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpreso.Location = new System.Drawing.Point(3, 420);
            this.ewPanelImpreso.Name = "ewPanelImpreso";
            this.ewPanelImpreso.Size = new System.Drawing.Size(414, 24);
            this.ewPanelImpreso.TabIndex = 4;
            // 
            // chMarcarComoImpreso
            // 
            this.chMarcarComoImpreso._DescripcionError = "";
            this.chMarcarComoImpreso._DescripcionOpcional = null;
            this.chMarcarComoImpreso._EditMode = false;
            this.chMarcarComoImpreso._EsOpcionalConfigUser = false;
            this.chMarcarComoImpreso._GuardarEnSettings = false;
            this.chMarcarComoImpreso._OpcionConfiguracion = "";
            this.chMarcarComoImpreso._PermitirConfigUser = true;
            this.chMarcarComoImpreso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chMarcarComoImpreso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chMarcarComoImpreso._UsuarioPermiteConfigUser = false;
            this.chMarcarComoImpreso.AutoSize = true;
            this.chMarcarComoImpreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chMarcarComoImpreso.Location = new System.Drawing.Point(11, 3);
            this.chMarcarComoImpreso.Name = "chMarcarComoImpreso";
            this.chMarcarComoImpreso.Size = new System.Drawing.Size(242, 21);
            this.chMarcarComoImpreso.TabIndex = 6;
            this.chMarcarComoImpreso.Text = "Marcar el documento como impreso";
            this.chMarcarComoImpreso.UseVisualStyleBackColor = true;
            // 
            // ewChEnvioAut
            // 
            this.ewChEnvioAut._DescripcionError = "";
            this.ewChEnvioAut._DescripcionOpcional = null;
            this.ewChEnvioAut._EditMode = false;
            this.ewChEnvioAut._EsOpcionalConfigUser = false;
            this.ewChEnvioAut._GuardarEnSettings = false;
            this.ewChEnvioAut._OpcionConfiguracion = "";
            this.ewChEnvioAut._PermitirConfigUser = true;
            this.ewChEnvioAut._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChEnvioAut._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChEnvioAut._UsuarioPermiteConfigUser = false;
            this.ewChEnvioAut.AutoSize = true;
            this.ewChEnvioAut.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChEnvioAut.Location = new System.Drawing.Point(180, 27);
            this.ewChEnvioAut.Name = "ewChEnvioAut";
            this.ewChEnvioAut.Size = new System.Drawing.Size(187, 21);
            this.ewChEnvioAut.TabIndex = 7;
            this.ewChEnvioAut.Text = "Envío automático por Email";
            this.ewChEnvioAut.UseVisualStyleBackColor = true;
            // 
            // frmExportarDocumentos
            // 
            this.ClientSize = new System.Drawing.Size(437, 469);
            this.Controls.Add(this.ewtablelayoutpanelPpal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmExportarDocumentos";
            this.Text = "Configuración de la exportación";
            this.Load += new System.EventHandler(this.frmExportarDocumentos_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanelPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewpanelEmail.ResumeLayout(false);
            this.ewpanelEmail.PerformLayout();
            this.ewpanelArchivo.ResumeLayout(false);
            this.ewpanelArchivo.PerformLayout();
            this.ewtablelayoutpanelPpal.ResumeLayout(false);
            this.ewtablelayoutpanelPpal.PerformLayout();
            this.ewPanelPlantilla.ResumeLayout(false);
            this.ewPanelPlantilla.PerformLayout();
            this.ewPanelControlesBase.ResumeLayout(false);
            this.ewPanelControlesBase.PerformLayout();
            this.ewPanelImpreso.ResumeLayout(false);
            this.ewPanelImpreso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
