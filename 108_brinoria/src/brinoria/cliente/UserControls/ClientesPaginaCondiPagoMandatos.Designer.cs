namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoMandatos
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoMandatos));
            this.ewPanelMandatos = new brinoria.objetos.ewpanel();
            this.ewlblMandatoPorEmpresa = new brinoria.objetos.ewlabel();
            this.ewbtEmpresas = new brinoria.objetos.ewbutton();
            this.ewbtRevisionMandato = new brinoria.objetos.ewbutton();
            this.ewbtDatosAdicionales = new brinoria.objetos.ewbutton();
            this.ewPanelTituloBúsquedaMandato = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelBusqueda = new brinoria.objetos.ewpanel();
            this.ewlblBusquedaMandato = new brinoria.objetos.ewlabel();
            this.ewtxtBusquedaMandato = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloMandatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgMandatos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloOpcCreacionNuevosMandatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOpcCreacionNuevosMandatos = new brinoria.objetos.ewpanel();
            this.ewrdbCreaMandatoCodStandar = new brinoria.objetos.ewradiobutton();
            this.ewrdbCreaMandatoCodCliente = new brinoria.objetos.ewradiobutton();
            this.ewrdbCreaMandatoCodLibre = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloCartaAutorizacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelCartaAutorizacion = new brinoria.objetos.ewpanel();
            this.ewlblPlantilla = new brinoria.objetos.ewlabel();
            this.txtPlantillaComunicado = new brinoria.txtbox.UserControls.txtPlantillaComunicado();
            this.ewlblEnvio = new brinoria.objetos.ewlabel();
            this.ewrdbEmail = new brinoria.objetos.ewradiobutton();
            this.ewrdbImpreso = new brinoria.objetos.ewradiobutton();
            this.ewbtImprimirEnviar = new brinoria.objetos.ewbutton();
            this.ewPanelMandatos.SuspendLayout();
            this.ewPanelTituloBúsquedaMandato.SuspendLayout();
            this.ewpanelBusqueda.SuspendLayout();
            this.ewPanelTituloMandatos.SuspendLayout();
            this.ewPanelTituloOpcCreacionNuevosMandatos.SuspendLayout();
            this.ewpanelOpcCreacionNuevosMandatos.SuspendLayout();
            this.ewPanelTituloCartaAutorizacion.SuspendLayout();
            this.ewPanelCartaAutorizacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelMandatos
            // 
            this.ewPanelMandatos.AutoSize = true;
            this.ewPanelMandatos.Controls.Add(this.ewlblMandatoPorEmpresa);
            this.ewPanelMandatos.Controls.Add(this.ewbtEmpresas);
            this.ewPanelMandatos.Controls.Add(this.ewbtRevisionMandato);
            this.ewPanelMandatos.Controls.Add(this.ewbtDatosAdicionales);
            this.ewPanelMandatos.Controls.Add(this.ewPanelTituloBúsquedaMandato);
            this.ewPanelMandatos.Controls.Add(this.ewpanelBusqueda);
            this.ewPanelMandatos.Controls.Add(this.ewPanelTituloMandatos);
            this.ewPanelMandatos.Controls.Add(this.mtgMandatos);
            this.ewPanelMandatos.Controls.Add(this.ewPanelTituloOpcCreacionNuevosMandatos);
            this.ewPanelMandatos.Controls.Add(this.ewpanelOpcCreacionNuevosMandatos);
            this.ewPanelMandatos.Controls.Add(this.ewPanelTituloCartaAutorizacion);
            this.ewPanelMandatos.Controls.Add(this.ewPanelCartaAutorizacion);
            this.ewPanelMandatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelMandatos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelMandatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelMandatos.Name = "ewPanelMandatos";
            this.ewPanelMandatos.Padding = new System.Windows.Forms.Padding(3);
            this.ewPanelMandatos.Size = new System.Drawing.Size(995, 600);
            this.ewPanelMandatos.TabIndex = 0;
            // 
            // ewlblMandatoPorEmpresa
            // 
            this.ewlblMandatoPorEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMandatoPorEmpresa._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewlblMandatoPorEmpresa.AutoSize = true;
            this.ewlblMandatoPorEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMandatoPorEmpresa.ForeColor = System.Drawing.Color.Red;
            this.ewlblMandatoPorEmpresa.Location = new System.Drawing.Point(782, 387);
            this.ewlblMandatoPorEmpresa.Name = "ewlblMandatoPorEmpresa";
            this.ewlblMandatoPorEmpresa.Size = new System.Drawing.Size(179, 17);
            this.ewlblMandatoPorEmpresa.TabIndex = 17;
            this.ewlblMandatoPorEmpresa.Text = "Mandato activo por empresa";
            this.ewlblMandatoPorEmpresa.Visible = false;
            // 
            // ewbtEmpresas
            // 
            this.ewbtEmpresas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtEmpresas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtEmpresas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtEmpresas._Tooltip = "Empresas para las que el mandato está activo";
            this.ewbtEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtEmpresas.Location = new System.Drawing.Point(478, 105);
            this.ewbtEmpresas.Name = "ewbtEmpresas";
            this.ewbtEmpresas.Size = new System.Drawing.Size(84, 25);
            this.ewbtEmpresas.TabIndex = 8;
            this.ewbtEmpresas.Text = "E&mpresas";
            this.ewbtEmpresas.UseVisualStyleBackColor = true;
            // 
            // ewbtRevisionMandato
            // 
            this.ewbtRevisionMandato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtRevisionMandato._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtRevisionMandato._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtRevisionMandato._Tooltip = "Crear nuevo mandato a partir del mandato seleccionado";
            this.ewbtRevisionMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtRevisionMandato.Location = new System.Drawing.Point(807, 105);
            this.ewbtRevisionMandato.Name = "ewbtRevisionMandato";
            this.ewbtRevisionMandato.Size = new System.Drawing.Size(157, 25);
            this.ewbtRevisionMandato.TabIndex = 7;
            this.ewbtRevisionMandato.Text = "&Revisión mandato";
            this.ewbtRevisionMandato.UseVisualStyleBackColor = true;
            // 
            // ewbtDatosAdicionales
            // 
            this.ewbtDatosAdicionales._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtDatosAdicionales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtDatosAdicionales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtDatosAdicionales._Tooltip = "Consultar datos adicionales del mandato seleccionado y de sus mandatos origen si " +
    "fuera una revisión o duplicado";
            this.ewbtDatosAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtDatosAdicionales.Location = new System.Drawing.Point(563, 105);
            this.ewbtDatosAdicionales.Name = "ewbtDatosAdicionales";
            this.ewbtDatosAdicionales.Size = new System.Drawing.Size(243, 25);
            this.ewbtDatosAdicionales.TabIndex = 6;
            this.ewbtDatosAdicionales.Text = "&Datos adicionales del mandato";
            this.ewbtDatosAdicionales.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloBúsquedaMandato
            // 
            this.ewPanelTituloBúsquedaMandato._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBúsquedaMandato._Panel.Name = "_Panel";
            this.ewPanelTituloBúsquedaMandato._Panel.Size = new System.Drawing.Size(911, 136);
            this.ewPanelTituloBúsquedaMandato._Panel.TabIndex = 1;
            this.ewPanelTituloBúsquedaMandato._Panel.TabStop = true;
            this.ewPanelTituloBúsquedaMandato._Titulo = "Búsqueda mandato";
            this.ewPanelTituloBúsquedaMandato.AllowDrop = true;
            this.ewPanelTituloBúsquedaMandato.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloBúsquedaMandato.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloBúsquedaMandato.Location = new System.Drawing.Point(7, 7);
            this.ewPanelTituloBúsquedaMandato.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloBúsquedaMandato.Name = "ewPanelTituloBúsquedaMandato";
            this.ewPanelTituloBúsquedaMandato.Size = new System.Drawing.Size(954, 26);
            this.ewPanelTituloBúsquedaMandato.TabIndex = 0;
            this.ewPanelTituloBúsquedaMandato.TabStop = false;
            // 
            // ewpanelBusqueda
            // 
            this.ewpanelBusqueda.AutoSize = true;
            this.ewpanelBusqueda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelBusqueda.Controls.Add(this.ewlblBusquedaMandato);
            this.ewpanelBusqueda.Controls.Add(this.ewtxtBusquedaMandato);
            this.ewpanelBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBusqueda.Location = new System.Drawing.Point(6, 36);
            this.ewpanelBusqueda.Name = "ewpanelBusqueda";
            this.ewpanelBusqueda.Size = new System.Drawing.Size(582, 29);
            this.ewpanelBusqueda.TabIndex = 1;
            // 
            // ewlblBusquedaMandato
            // 
            this.ewlblBusquedaMandato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBusquedaMandato.AutoSize = true;
            this.ewlblBusquedaMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBusquedaMandato.Location = new System.Drawing.Point(10, 7);
            this.ewlblBusquedaMandato.Name = "ewlblBusquedaMandato";
            this.ewlblBusquedaMandato.Size = new System.Drawing.Size(141, 17);
            this.ewlblBusquedaMandato.TabIndex = 0;
            this.ewlblBusquedaMandato.Text = "Buscar nº de mandato:";
            // 
            // ewtxtBusquedaMandato
            // 
            this.ewtxtBusquedaMandato._CanChangeStyle = false;
            this.ewtxtBusquedaMandato._DescripcionError = "";
            this.ewtxtBusquedaMandato._DescripcionOpcional = null;
            this.ewtxtBusquedaMandato._EditMode = false;
            this.ewtxtBusquedaMandato._ErrorValidation = false;
            this.ewtxtBusquedaMandato._EsOpcionalConfigUser = false;
            this.ewtxtBusquedaMandato._NoMostrarTecladoTactil = false;
            this.ewtxtBusquedaMandato._PasswordChar = '\0';
            this.ewtxtBusquedaMandato._PermitirConfigUser = true;
            this.ewtxtBusquedaMandato._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBusquedaMandato._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBusquedaMandato._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBusquedaMandato._SoloNumeros = false;
            this.ewtxtBusquedaMandato._Tactil_Teclat_Numeric = false;
            this.ewtxtBusquedaMandato._Tooltip = "";
            this.ewtxtBusquedaMandato._UsuarioPermiteConfigUser = false;
            this.ewtxtBusquedaMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBusquedaMandato.Location = new System.Drawing.Point(162, 2);
            this.ewtxtBusquedaMandato.Name = "ewtxtBusquedaMandato";
            this.ewtxtBusquedaMandato.Size = new System.Drawing.Size(417, 24);
            this.ewtxtBusquedaMandato.TabIndex = 1;
            // 
            // ewPanelTituloMandatos
            // 
            this.ewPanelTituloMandatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMandatos._Panel.Name = "_Panel";
            this.ewPanelTituloMandatos._Panel.Size = new System.Drawing.Size(908, 163);
            this.ewPanelTituloMandatos._Panel.TabIndex = 1;
            this.ewPanelTituloMandatos._Titulo = "Mandatos";
            this.ewPanelTituloMandatos.AllowDrop = true;
            this.ewPanelTituloMandatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMandatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloMandatos.Location = new System.Drawing.Point(7, 72);
            this.ewPanelTituloMandatos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloMandatos.Name = "ewPanelTituloMandatos";
            this.ewPanelTituloMandatos.Size = new System.Drawing.Size(954, 26);
            this.ewPanelTituloMandatos.TabIndex = 4;
            this.ewPanelTituloMandatos.TabStop = false;
            // 
            // mtgMandatos
            // 
            this.mtgMandatos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgMandatos._Anadir_Text = "&Añadir";
            this.mtgMandatos._Anadir_Tooltip = "Insertar un nuevo mandato";
            this.mtgMandatos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgMandatos._Borrar_Text = "&Borrar";
            this.mtgMandatos._Borrar_Tooltip = "Eliminar el mandato seleccionado";
            this.mtgMandatos._CurrentCel = null;
            this.mtgMandatos._Insertar_Text = "Insertar";
            this.mtgMandatos._Insertar_Tooltip = "";
            this.mtgMandatos._InsertarConIntro = true;
            this.mtgMandatos._ManteTRel = null;
            this.mtgMandatos._MostrarBrowMante = false;
            this.mtgMandatos._PrintTitle = null;
            this.mtgMandatos._ReadOnly = false;
            this.mtgMandatos._RecuadroVisible = false;
            this.mtgMandatos._Tactil = false;
            this.mtgMandatos._Texto_Borrar_Registro = "¿ Desea borrar el mandato ?";
            this.mtgMandatos.Location = new System.Drawing.Point(16, 105);
            this.mtgMandatos.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.mtgMandatos.Name = "mtgMandatos";
            this.mtgMandatos.Size = new System.Drawing.Size(945, 282);
            this.mtgMandatos.TabIndex = 0;
            // 
            // ewPanelTituloOpcCreacionNuevosMandatos
            // 
            this.ewPanelTituloOpcCreacionNuevosMandatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcCreacionNuevosMandatos._Panel.Name = "_Panel";
            this.ewPanelTituloOpcCreacionNuevosMandatos._Panel.Size = new System.Drawing.Size(718, 51);
            this.ewPanelTituloOpcCreacionNuevosMandatos._Panel.TabIndex = 1;
            this.ewPanelTituloOpcCreacionNuevosMandatos._Titulo = "Opciones creación nuevos mandatos";
            this.ewPanelTituloOpcCreacionNuevosMandatos.AllowDrop = true;
            this.ewPanelTituloOpcCreacionNuevosMandatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcCreacionNuevosMandatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcCreacionNuevosMandatos.Location = new System.Drawing.Point(7, 383);
            this.ewPanelTituloOpcCreacionNuevosMandatos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloOpcCreacionNuevosMandatos.Name = "ewPanelTituloOpcCreacionNuevosMandatos";
            this.ewPanelTituloOpcCreacionNuevosMandatos.Size = new System.Drawing.Size(954, 26);
            this.ewPanelTituloOpcCreacionNuevosMandatos.TabIndex = 19;
            this.ewPanelTituloOpcCreacionNuevosMandatos.TabStop = false;
            // 
            // ewpanelOpcCreacionNuevosMandatos
            // 
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.ewrdbCreaMandatoCodStandar);
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.ewrdbCreaMandatoCodCliente);
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.ewrdbCreaMandatoCodLibre);
            this.ewpanelOpcCreacionNuevosMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpcCreacionNuevosMandatos.Location = new System.Drawing.Point(9, 413);
            this.ewpanelOpcCreacionNuevosMandatos.Name = "ewpanelOpcCreacionNuevosMandatos";
            this.ewpanelOpcCreacionNuevosMandatos.Size = new System.Drawing.Size(952, 32);
            this.ewpanelOpcCreacionNuevosMandatos.TabIndex = 2;
            // 
            // ewrdbCreaMandatoCodStandar
            // 
            this.ewrdbCreaMandatoCodStandar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbCreaMandatoCodStandar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbCreaMandatoCodStandar.AutoSize = true;
            this.ewrdbCreaMandatoCodStandar.Checked = true;
            this.ewrdbCreaMandatoCodStandar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbCreaMandatoCodStandar.Location = new System.Drawing.Point(19, 6);
            this.ewrdbCreaMandatoCodStandar.Name = "ewrdbCreaMandatoCodStandar";
            this.ewrdbCreaMandatoCodStandar.Size = new System.Drawing.Size(124, 21);
            this.ewrdbCreaMandatoCodStandar.TabIndex = 23;
            this.ewrdbCreaMandatoCodStandar.TabStop = true;
            this.ewrdbCreaMandatoCodStandar.Text = "Código estándar";
            this.ewrdbCreaMandatoCodStandar.UseVisualStyleBackColor = true;
            // 
            // ewrdbCreaMandatoCodCliente
            // 
            this.ewrdbCreaMandatoCodCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbCreaMandatoCodCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbCreaMandatoCodCliente.AutoSize = true;
            this.ewrdbCreaMandatoCodCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbCreaMandatoCodCliente.Location = new System.Drawing.Point(158, 6);
            this.ewrdbCreaMandatoCodCliente.Name = "ewrdbCreaMandatoCodCliente";
            this.ewrdbCreaMandatoCodCliente.Size = new System.Drawing.Size(171, 21);
            this.ewrdbCreaMandatoCodCliente.TabIndex = 24;
            this.ewrdbCreaMandatoCodCliente.Text = "Utilizar código de cliente";
            this.ewrdbCreaMandatoCodCliente.UseVisualStyleBackColor = true;
            // 
            // ewrdbCreaMandatoCodLibre
            // 
            this.ewrdbCreaMandatoCodLibre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbCreaMandatoCodLibre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbCreaMandatoCodLibre.AutoSize = true;
            this.ewrdbCreaMandatoCodLibre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbCreaMandatoCodLibre.Location = new System.Drawing.Point(344, 6);
            this.ewrdbCreaMandatoCodLibre.Name = "ewrdbCreaMandatoCodLibre";
            this.ewrdbCreaMandatoCodLibre.Size = new System.Drawing.Size(99, 21);
            this.ewrdbCreaMandatoCodLibre.TabIndex = 25;
            this.ewrdbCreaMandatoCodLibre.Text = "Código libre";
            this.ewrdbCreaMandatoCodLibre.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloCartaAutorizacion
            // 
            this.ewPanelTituloCartaAutorizacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCartaAutorizacion._Panel.Name = "_Panel";
            this.ewPanelTituloCartaAutorizacion._Panel.Size = new System.Drawing.Size(891, 51);
            this.ewPanelTituloCartaAutorizacion._Panel.TabIndex = 1;
            this.ewPanelTituloCartaAutorizacion._Titulo = "Carta autorización";
            this.ewPanelTituloCartaAutorizacion.AllowDrop = true;
            this.ewPanelTituloCartaAutorizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCartaAutorizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCartaAutorizacion.Location = new System.Drawing.Point(7, 451);
            this.ewPanelTituloCartaAutorizacion.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloCartaAutorizacion.Name = "ewPanelTituloCartaAutorizacion";
            this.ewPanelTituloCartaAutorizacion.Size = new System.Drawing.Size(954, 26);
            this.ewPanelTituloCartaAutorizacion.TabIndex = 9;
            this.ewPanelTituloCartaAutorizacion.TabStop = false;
            // 
            // ewPanelCartaAutorizacion
            // 
            this.ewPanelCartaAutorizacion.Controls.Add(this.ewlblPlantilla);
            this.ewPanelCartaAutorizacion.Controls.Add(this.txtPlantillaComunicado);
            this.ewPanelCartaAutorizacion.Controls.Add(this.ewlblEnvio);
            this.ewPanelCartaAutorizacion.Controls.Add(this.ewrdbEmail);
            this.ewPanelCartaAutorizacion.Controls.Add(this.ewrdbImpreso);
            this.ewPanelCartaAutorizacion.Controls.Add(this.ewbtImprimirEnviar);
            this.ewPanelCartaAutorizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCartaAutorizacion.Location = new System.Drawing.Point(9, 485);
            this.ewPanelCartaAutorizacion.Name = "ewPanelCartaAutorizacion";
            this.ewPanelCartaAutorizacion.Size = new System.Drawing.Size(952, 71);
            this.ewPanelCartaAutorizacion.TabIndex = 3;
            // 
            // ewlblPlantilla
            // 
            this.ewlblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPlantilla.AutoSize = true;
            this.ewlblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPlantilla.Location = new System.Drawing.Point(15, 7);
            this.ewlblPlantilla.Name = "ewlblPlantilla";
            this.ewlblPlantilla.Size = new System.Drawing.Size(59, 17);
            this.ewlblPlantilla.TabIndex = 18;
            this.ewlblPlantilla.Text = "Plantilla: ";
            // 
            // txtPlantillaComunicado
            // 
            this.txtPlantillaComunicado._Alto_Despleg_Combo = 106;
            this.txtPlantillaComunicado._Ancho_Despleg_Combo = 197;
            this.txtPlantillaComunicado._AnchoCombo = 0;
            this.txtPlantillaComunicado._Autoload_Mante_FirstValue = false;
            this.txtPlantillaComunicado._CaracterAncho = ' ';
            this.txtPlantillaComunicado._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillaComunicado._ColumnasMultiLine")));
            this.txtPlantillaComunicado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaComunicado._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaComunicado._DesactivarRespuestasAutomaticas = false;
            this.txtPlantillaComunicado._DescripcionError = "";
            this.txtPlantillaComunicado._DescripcionOpcional = null;
            this.txtPlantillaComunicado._EditMode = false;
            this.txtPlantillaComunicado._EsOpcionalConfigUser = false;
            this.txtPlantillaComunicado._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicado._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaComunicado._ListaTodosCodigos")));
            this.txtPlantillaComunicado._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaComunicado._Mostrar_Mensaje = true;
            this.txtPlantillaComunicado._PermitirConfigUser = true;
            this.txtPlantillaComunicado._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaComunicado._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaComunicado._UsuarioPermiteConfigUser = false;
            this.txtPlantillaComunicado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicado.Location = new System.Drawing.Point(81, 5);
            this.txtPlantillaComunicado.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaComunicado.Name = "txtPlantillaComunicado";
            this.txtPlantillaComunicado.Size = new System.Drawing.Size(550, 25);
            this.txtPlantillaComunicado.TabIndex = 22;
            // 
            // ewlblEnvio
            // 
            this.ewlblEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEnvio.AutoSize = true;
            this.ewlblEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEnvio.Location = new System.Drawing.Point(15, 41);
            this.ewlblEnvio.Name = "ewlblEnvio";
            this.ewlblEnvio.Size = new System.Drawing.Size(42, 17);
            this.ewlblEnvio.TabIndex = 19;
            this.ewlblEnvio.Text = "Envío:";
            // 
            // ewrdbEmail
            // 
            this.ewrdbEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbEmail.AutoSize = true;
            this.ewrdbEmail.Checked = true;
            this.ewrdbEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbEmail.Location = new System.Drawing.Point(79, 40);
            this.ewrdbEmail.Name = "ewrdbEmail";
            this.ewrdbEmail.Size = new System.Drawing.Size(57, 21);
            this.ewrdbEmail.TabIndex = 20;
            this.ewrdbEmail.TabStop = true;
            this.ewrdbEmail.Text = "Email";
            this.ewrdbEmail.UseVisualStyleBackColor = true;
            // 
            // ewrdbImpreso
            // 
            this.ewrdbImpreso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbImpreso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbImpreso.AutoSize = true;
            this.ewrdbImpreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbImpreso.Location = new System.Drawing.Point(154, 40);
            this.ewrdbImpreso.Name = "ewrdbImpreso";
            this.ewrdbImpreso.Size = new System.Drawing.Size(74, 21);
            this.ewrdbImpreso.TabIndex = 21;
            this.ewrdbImpreso.Text = "Impreso";
            this.ewrdbImpreso.UseVisualStyleBackColor = true;
            // 
            // ewbtImprimirEnviar
            // 
            this.ewbtImprimirEnviar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtImprimirEnviar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtImprimirEnviar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtImprimirEnviar._Tooltip = "Imprimir carta / enviar email de notificación en relación a un mandato seleccion" +
    "ado";
            this.ewbtImprimirEnviar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtImprimirEnviar.Location = new System.Drawing.Point(252, 38);
            this.ewbtImprimirEnviar.Name = "ewbtImprimirEnviar";
            this.ewbtImprimirEnviar.Size = new System.Drawing.Size(138, 25);
            this.ewbtImprimirEnviar.TabIndex = 17;
            this.ewbtImprimirEnviar.Text = "&Imprimir / Enviar";
            this.ewbtImprimirEnviar.UseVisualStyleBackColor = true;
            // 
            // ClientesPaginaCondiPagoMandatos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelMandatos);
            this.Name = "ClientesPaginaCondiPagoMandatos";
            this.Size = new System.Drawing.Size(995, 600);
            this.ewPanelMandatos.ResumeLayout(false);
            this.ewPanelMandatos.PerformLayout();
            this.ewPanelTituloBúsquedaMandato.ResumeLayout(false);
            this.ewpanelBusqueda.ResumeLayout(false);
            this.ewpanelBusqueda.PerformLayout();
            this.ewPanelTituloMandatos.ResumeLayout(false);
            this.ewPanelTituloOpcCreacionNuevosMandatos.ResumeLayout(false);
            this.ewpanelOpcCreacionNuevosMandatos.ResumeLayout(false);
            this.ewpanelOpcCreacionNuevosMandatos.PerformLayout();
            this.ewPanelTituloCartaAutorizacion.ResumeLayout(false);
            this.ewPanelCartaAutorizacion.ResumeLayout(false);
            this.ewPanelCartaAutorizacion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewpanel ewPanelMandatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloBúsquedaMandato;
        private brinoria.objetos.ewpanel ewpanelBusqueda;
        private brinoria.objetos.ewlabel ewlblBusquedaMandato;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloMandatos;
        private brinoria.objetos.UserControls.Mantegrid mtgMandatos;
        private brinoria.objetos.ewtextbox ewtxtBusquedaMandato;
        private brinoria.objetos.ewbutton ewbtEmpresas;
        private brinoria.objetos.ewbutton ewbtRevisionMandato;
        private brinoria.objetos.ewbutton ewbtDatosAdicionales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCartaAutorizacion;
        private brinoria.objetos.ewlabel ewlblMandatoPorEmpresa;
        private brinoria.objetos.ewpanel ewPanelCartaAutorizacion;
        private brinoria.objetos.ewlabel ewlblPlantilla;
        private txtbox.UserControls.txtPlantillaComunicado txtPlantillaComunicado;
        private brinoria.objetos.ewlabel ewlblEnvio;
        private brinoria.objetos.ewradiobutton ewrdbEmail;
        private brinoria.objetos.ewradiobutton ewrdbImpreso;
        private brinoria.objetos.ewbutton ewbtImprimirEnviar;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloOpcCreacionNuevosMandatos;
        private objetos.ewpanel ewpanelOpcCreacionNuevosMandatos;
        private objetos.ewradiobutton ewrdbCreaMandatoCodCliente;
        private objetos.ewradiobutton ewrdbCreaMandatoCodLibre;
        private objetos.ewradiobutton ewrdbCreaMandatoCodStandar;
    }
}
