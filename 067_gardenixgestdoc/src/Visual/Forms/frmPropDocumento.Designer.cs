namespace gardenix.gestdoc.Visual.Forms
{
    partial class frmPropDocumento
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;

        private System.Windows.Forms.TabPage tabPageGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;

        private brinoria.objetos.ewlabel ewlblNombre;
        private brinoria.objetos.ewtextbox ewtxtNombre;
        private System.Windows.Forms.TabPage tabPagePropiedades;
        private System.Windows.Forms.TabPage tabPageEtiquetas;
        private System.Windows.Forms.TabPage tabPageUsuarios;
        private brinoria.objetos.ewlabel ewlblTitulo;
        private brinoria.objetos.ewtextbox ewtxtTitulo;
        private brinoria.objetos.ewlabel ewlblRutaEdicion;
        private brinoria.objetos.ewtextbox ewtxtRutaEdicion;
        private brinoria.objetos.ewcheckbox ewchEncriptado;
        private brinoria.objetos.ewdate ewdateFechaCreacion;
        private brinoria.objetos.ewlabel ewlblFechaCreac;
        private gardenix.gestdoc.Visual.UserControls.gridPropiedades gridPropiedades;
        private gardenix.gestdoc.Visual.UserControls.gridEtiquetas gridEtiquetas;
        private gardenix.gestdoc.Visual.UserControls.gridUsuarios gridUsuarios;
        private System.Windows.Forms.TabPage tabPageObservaciones;
        private System.Windows.Forms.TabPage tabPageVersiones;

        private brinoria.objetos.ewtextbox ewtxtObservaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservaciones;
        private brinoria.objetos.ewtextbox ewtxtUsuarioCreacion;
        private brinoria.objetos.ewlabel ewLblUsuarioCreacion;
        private gardenix.gestdoc.Visual.UserControls.gridVersionesDoc gridVersionesDoc;
        private brinoria.objetos.ewImagen ewImagenLarge;
        private brinoria.objetos.ewlabel ewlblUsuarioEdicion;
        private brinoria.objetos.ewtextbox ewtxtUsuarioEdicion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEstadoEdicion;
        private brinoria.objetos.ewtextbox ewtxtExtension;
        private brinoria.objetos.ewlabel ewlblExtension;
        private brinoria.objetos.ewlabel ewLblRutaDoc;
        private brinoria.objetos.ewtextbox ewtxtRutaDoc;
        private brinoria.objetos.ewlabel ewlblDocEnEdicion;
        private brinoria.objetos.ewlabel ewlblTamanyo;
        private brinoria.objetos.ewtextbox ewtxtTamanyo;
        private brinoria.objetos.ewlabel ewlblEncriptando;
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
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.ewtxtTamanyo = new brinoria.objetos.ewtextbox();
            this.ewlblTamanyo = new brinoria.objetos.ewlabel();
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblTitulo = new brinoria.objetos.ewlabel();
            this.ewtxtTitulo = new brinoria.objetos.ewtextbox();
            this.ewlblNombre = new brinoria.objetos.ewlabel();
            this.ewtxtNombre = new brinoria.objetos.ewtextbox();
            this.ewlblFechaCreac = new brinoria.objetos.ewlabel();
            this.ewdateFechaCreacion = new brinoria.objetos.ewdate();
            this.ewchEncriptado = new brinoria.objetos.ewcheckbox();
            this.ewlblExtension = new brinoria.objetos.ewlabel();
            this.ewtxtExtension = new brinoria.objetos.ewtextbox();
            this.ewImagenLarge = new brinoria.objetos.ewImagen();
            this.ewLblUsuarioCreacion = new brinoria.objetos.ewlabel();
            this.ewtxtUsuarioCreacion = new brinoria.objetos.ewtextbox();
            this.ewLblRutaDoc = new brinoria.objetos.ewlabel();
            this.ewtxtRutaDoc = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloEstadoEdicion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblDocEnEdicion = new brinoria.objetos.ewlabel();
            this.ewlblUsuarioEdicion = new brinoria.objetos.ewlabel();
            this.ewtxtUsuarioEdicion = new brinoria.objetos.ewtextbox();
            this.ewlblRutaEdicion = new brinoria.objetos.ewlabel();
            this.ewtxtRutaEdicion = new brinoria.objetos.ewtextbox();
            this.tabPagePropiedades = new System.Windows.Forms.TabPage();
            this.gridPropiedades = new gardenix.gestdoc.Visual.UserControls.gridPropiedades();
            this.tabPageEtiquetas = new System.Windows.Forms.TabPage();
            this.gridEtiquetas = new gardenix.gestdoc.Visual.UserControls.gridEtiquetas();
            this.tabPageUsuarios = new System.Windows.Forms.TabPage();
            this.gridUsuarios = new gardenix.gestdoc.Visual.UserControls.gridUsuarios();
            this.tabPageObservaciones = new System.Windows.Forms.TabPage();
            this.ewPanelTituloObservaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtObservaciones = new brinoria.objetos.ewtextbox();
            this.tabPageVersiones = new System.Windows.Forms.TabPage();
            this.gridVersionesDoc = new gardenix.gestdoc.Visual.UserControls.gridVersionesDoc();
            this.ewlblEncriptando = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.ewPanelTituloGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenLarge)).BeginInit();
            this.ewPanelTituloEstadoEdicion.SuspendLayout();
            this.tabPagePropiedades.SuspendLayout();
            this.tabPageEtiquetas.SuspendLayout();
            this.tabPageUsuarios.SuspendLayout();
            this.tabPageObservaciones.SuspendLayout();
            this.ewPanelTituloObservaciones.SuspendLayout();
            this.tabPageVersiones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(727, 442);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(558, 556);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(602, 442);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrol1.Controls.Add(this.tabPageGeneral);
            this.ewtabcontrol1.Controls.Add(this.tabPagePropiedades);
            this.ewtabcontrol1.Controls.Add(this.tabPageEtiquetas);
            this.ewtabcontrol1.Controls.Add(this.tabPageUsuarios);
            this.ewtabcontrol1.Controls.Add(this.tabPageObservaciones);
            this.ewtabcontrol1.Controls.Add(this.tabPageVersiones);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(852, 433);
            this.ewtabcontrol1.TabIndex = 14;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.ewtxtTamanyo);
            this.tabPageGeneral.Controls.Add(this.ewlblTamanyo);
            this.tabPageGeneral.Controls.Add(this.ewPanelTituloGeneral);
            this.tabPageGeneral.Controls.Add(this.ewlblTitulo);
            this.tabPageGeneral.Controls.Add(this.ewtxtTitulo);
            this.tabPageGeneral.Controls.Add(this.ewlblNombre);
            this.tabPageGeneral.Controls.Add(this.ewtxtNombre);
            this.tabPageGeneral.Controls.Add(this.ewlblFechaCreac);
            this.tabPageGeneral.Controls.Add(this.ewdateFechaCreacion);
            this.tabPageGeneral.Controls.Add(this.ewchEncriptado);
            this.tabPageGeneral.Controls.Add(this.ewlblExtension);
            this.tabPageGeneral.Controls.Add(this.ewtxtExtension);
            this.tabPageGeneral.Controls.Add(this.ewImagenLarge);
            this.tabPageGeneral.Controls.Add(this.ewLblUsuarioCreacion);
            this.tabPageGeneral.Controls.Add(this.ewtxtUsuarioCreacion);
            this.tabPageGeneral.Controls.Add(this.ewLblRutaDoc);
            this.tabPageGeneral.Controls.Add(this.ewtxtRutaDoc);
            this.tabPageGeneral.Controls.Add(this.ewPanelTituloEstadoEdicion);
            this.tabPageGeneral.Controls.Add(this.ewlblDocEnEdicion);
            this.tabPageGeneral.Controls.Add(this.ewlblUsuarioEdicion);
            this.tabPageGeneral.Controls.Add(this.ewtxtUsuarioEdicion);
            this.tabPageGeneral.Controls.Add(this.ewlblRutaEdicion);
            this.tabPageGeneral.Controls.Add(this.ewtxtRutaEdicion);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(844, 404);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // ewtxtTamanyo
            // 
            this.ewtxtTamanyo._CanChangeStyle = false;
            this.ewtxtTamanyo._NoMostrarTecladoTactil = false;
            this.ewtxtTamanyo._PasswordChar = '\0';
            this.ewtxtTamanyo._SoloNumeros = false;
            this.ewtxtTamanyo._Tactil_Teclat_Numeric = false;
            this.ewtxtTamanyo._Tooltip = "";
            this.ewtxtTamanyo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTamanyo.Location = new System.Drawing.Point(630, 155);
            this.ewtxtTamanyo.Name = "ewtxtTamanyo";
            this.ewtxtTamanyo.Size = new System.Drawing.Size(188, 25);
            this.ewtxtTamanyo.TabIndex = 50;
            this.ewtxtTamanyo.TabStop = false;
            // 
            // ewlblTamanyo
            // 
            this.ewlblTamanyo.AutoSize = true;
            this.ewlblTamanyo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTamanyo.Location = new System.Drawing.Point(524, 159);
            this.ewlblTamanyo.Name = "ewlblTamanyo";
            this.ewlblTamanyo.Size = new System.Drawing.Size(58, 17);
            this.ewlblTamanyo.TabIndex = 51;
            this.ewlblTamanyo.Text = "Tamaño:";
            // 
            // ewPanelTituloGeneral
            // 
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(606, 1149);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "Datos generales del documento";
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(840, 30);
            this.ewPanelTituloGeneral.TabIndex = 18;
            this.ewPanelTituloGeneral.TabStop = false;
            // 
            // ewlblTitulo
            // 
            this.ewlblTitulo.AutoSize = true;
            this.ewlblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTitulo.Location = new System.Drawing.Point(21, 41);
            this.ewlblTitulo.Name = "ewlblTitulo";
            this.ewlblTitulo.Size = new System.Drawing.Size(43, 17);
            this.ewlblTitulo.TabIndex = 24;
            this.ewlblTitulo.Text = "Título:";
            // 
            // ewtxtTitulo
            // 
            this.ewtxtTitulo._CanChangeStyle = false;
            this.ewtxtTitulo._NoMostrarTecladoTactil = false;
            this.ewtxtTitulo._PasswordChar = '\0';
            this.ewtxtTitulo._SoloNumeros = false;
            this.ewtxtTitulo._Tactil_Teclat_Numeric = false;
            this.ewtxtTitulo._Tooltip = "";
            this.ewtxtTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTitulo.Location = new System.Drawing.Point(91, 37);
            this.ewtxtTitulo.Name = "ewtxtTitulo";
            this.ewtxtTitulo.Size = new System.Drawing.Size(727, 25);
            this.ewtxtTitulo.TabIndex = 0;
            // 
            // ewlblNombre
            // 
            this.ewlblNombre.AutoSize = true;
            this.ewlblNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNombre.Location = new System.Drawing.Point(21, 80);
            this.ewlblNombre.Name = "ewlblNombre";
            this.ewlblNombre.Size = new System.Drawing.Size(60, 17);
            this.ewlblNombre.TabIndex = 22;
            this.ewlblNombre.Text = "Nombre:";
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre._Tooltip = "";
            this.ewtxtNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNombre.Location = new System.Drawing.Point(91, 75);
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.Size = new System.Drawing.Size(727, 25);
            this.ewtxtNombre.TabIndex = 1;
            // 
            // ewlblFechaCreac
            // 
            this.ewlblFechaCreac.AutoSize = true;
            this.ewlblFechaCreac.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaCreac.Location = new System.Drawing.Point(21, 119);
            this.ewlblFechaCreac.Name = "ewlblFechaCreac";
            this.ewlblFechaCreac.Size = new System.Drawing.Size(116, 17);
            this.ewlblFechaCreac.TabIndex = 29;
            this.ewlblFechaCreac.Text = "Fecha de creación:";
            // 
            // ewdateFechaCreacion
            // 
            this.ewdateFechaCreacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCreacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCreacion._Intervalo_Ejercicio = false;
            this.ewdateFechaCreacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaCreacion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateFechaCreacion.Location = new System.Drawing.Point(143, 115);
            this.ewdateFechaCreacion.Name = "ewdateFechaCreacion";
            this.ewdateFechaCreacion.Size = new System.Drawing.Size(119, 24);
            this.ewdateFechaCreacion.TabIndex = 32;
            this.ewdateFechaCreacion.TabStop = false;
            // 
            // ewchEncriptado
            // 
            this.ewchEncriptado._GuardarEnSettings = false;
            this.ewchEncriptado._OpcionConfiguracion = "";
            this.ewchEncriptado.AutoSize = true;
            this.ewchEncriptado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchEncriptado.Location = new System.Drawing.Point(325, 118);
            this.ewchEncriptado.Name = "ewchEncriptado";
            this.ewchEncriptado.Size = new System.Drawing.Size(89, 20);
            this.ewchEncriptado.TabIndex = 27;
            this.ewchEncriptado.TabStop = false;
            this.ewchEncriptado.Text = "Encriptado";
            this.ewchEncriptado.UseVisualStyleBackColor = true;
            // 
            // ewlblExtension
            // 
            this.ewlblExtension.AutoSize = true;
            this.ewlblExtension.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblExtension.Location = new System.Drawing.Point(524, 119);
            this.ewlblExtension.Name = "ewlblExtension";
            this.ewlblExtension.Size = new System.Drawing.Size(102, 17);
            this.ewlblExtension.TabIndex = 44;
            this.ewlblExtension.Text = "Tipo de archivo:";
            // 
            // ewtxtExtension
            // 
            this.ewtxtExtension._CanChangeStyle = false;
            this.ewtxtExtension._NoMostrarTecladoTactil = false;
            this.ewtxtExtension._PasswordChar = '\0';
            this.ewtxtExtension._SoloNumeros = false;
            this.ewtxtExtension._Tactil_Teclat_Numeric = false;
            this.ewtxtExtension._Tooltip = "";
            this.ewtxtExtension.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtExtension.Location = new System.Drawing.Point(630, 115);
            this.ewtxtExtension.Name = "ewtxtExtension";
            this.ewtxtExtension.Size = new System.Drawing.Size(117, 25);
            this.ewtxtExtension.TabIndex = 45;
            this.ewtxtExtension.TabStop = false;
            // 
            // ewImagenLarge
            // 
            this.ewImagenLarge.Location = new System.Drawing.Point(786, 111);
            this.ewImagenLarge.Name = "ewImagenLarge";
            this.ewImagenLarge.Size = new System.Drawing.Size(32, 32);
            this.ewImagenLarge.TabIndex = 40;
            this.ewImagenLarge.TabStop = false;
            // 
            // ewLblUsuarioCreacion
            // 
            this.ewLblUsuarioCreacion.AutoSize = true;
            this.ewLblUsuarioCreacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblUsuarioCreacion.Location = new System.Drawing.Point(21, 159);
            this.ewLblUsuarioCreacion.Name = "ewLblUsuarioCreacion";
            this.ewLblUsuarioCreacion.Size = new System.Drawing.Size(109, 17);
            this.ewLblUsuarioCreacion.TabIndex = 39;
            this.ewLblUsuarioCreacion.Text = "Usuario creación:";
            // 
            // ewtxtUsuarioCreacion
            // 
            this.ewtxtUsuarioCreacion._CanChangeStyle = false;
            this.ewtxtUsuarioCreacion._NoMostrarTecladoTactil = false;
            this.ewtxtUsuarioCreacion._PasswordChar = '\0';
            this.ewtxtUsuarioCreacion._SoloNumeros = false;
            this.ewtxtUsuarioCreacion._Tactil_Teclat_Numeric = false;
            this.ewtxtUsuarioCreacion._Tooltip = "";
            this.ewtxtUsuarioCreacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtUsuarioCreacion.Location = new System.Drawing.Point(143, 155);
            this.ewtxtUsuarioCreacion.Name = "ewtxtUsuarioCreacion";
            this.ewtxtUsuarioCreacion.Size = new System.Drawing.Size(264, 25);
            this.ewtxtUsuarioCreacion.TabIndex = 35;
            this.ewtxtUsuarioCreacion.TabStop = false;
            // 
            // ewLblRutaDoc
            // 
            this.ewLblRutaDoc.AutoSize = true;
            this.ewLblRutaDoc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblRutaDoc.Location = new System.Drawing.Point(24, 198);
            this.ewLblRutaDoc.Name = "ewLblRutaDoc";
            this.ewLblRutaDoc.Size = new System.Drawing.Size(37, 17);
            this.ewLblRutaDoc.TabIndex = 47;
            this.ewLblRutaDoc.Text = "Ruta:";
            // 
            // ewtxtRutaDoc
            // 
            this.ewtxtRutaDoc._CanChangeStyle = false;
            this.ewtxtRutaDoc._NoMostrarTecladoTactil = false;
            this.ewtxtRutaDoc._PasswordChar = '\0';
            this.ewtxtRutaDoc._SoloNumeros = false;
            this.ewtxtRutaDoc._Tactil_Teclat_Numeric = false;
            this.ewtxtRutaDoc._Tooltip = "";
            this.ewtxtRutaDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtRutaDoc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtRutaDoc.Location = new System.Drawing.Point(94, 194);
            this.ewtxtRutaDoc.Name = "ewtxtRutaDoc";
            this.ewtxtRutaDoc.Size = new System.Drawing.Size(724, 25);
            this.ewtxtRutaDoc.TabIndex = 46;
            this.ewtxtRutaDoc.TabStop = false;
            // 
            // ewPanelTituloEstadoEdicion
            // 
            this.ewPanelTituloEstadoEdicion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEstadoEdicion._Panel.Name = "_Panel";
            this.ewPanelTituloEstadoEdicion._Panel.Size = new System.Drawing.Size(606, 1221);
            this.ewPanelTituloEstadoEdicion._Panel.TabIndex = 1;
            this.ewPanelTituloEstadoEdicion._Titulo = "Estado de edición del documento";
            this.ewPanelTituloEstadoEdicion.AllowDrop = true;
            this.ewPanelTituloEstadoEdicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloEstadoEdicion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEstadoEdicion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEstadoEdicion.Location = new System.Drawing.Point(0, 252);
            this.ewPanelTituloEstadoEdicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEstadoEdicion.Name = "ewPanelTituloEstadoEdicion";
            this.ewPanelTituloEstadoEdicion.Size = new System.Drawing.Size(840, 30);
            this.ewPanelTituloEstadoEdicion.TabIndex = 19;
            this.ewPanelTituloEstadoEdicion.TabStop = false;
            // 
            // ewlblDocEnEdicion
            // 
            this.ewlblDocEnEdicion._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewlblDocEnEdicion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblDocEnEdicion.AutoSize = true;
            this.ewlblDocEnEdicion.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblDocEnEdicion.Location = new System.Drawing.Point(622, 287);
            this.ewlblDocEnEdicion.Name = "ewlblDocEnEdicion";
            this.ewlblDocEnEdicion.Size = new System.Drawing.Size(203, 25);
            this.ewlblDocEnEdicion.TabIndex = 49;
            this.ewlblDocEnEdicion.Text = "Documento en edición";
            // 
            // ewlblUsuarioEdicion
            // 
            this.ewlblUsuarioEdicion.AutoSize = true;
            this.ewlblUsuarioEdicion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblUsuarioEdicion.Location = new System.Drawing.Point(21, 295);
            this.ewlblUsuarioEdicion.Name = "ewlblUsuarioEdicion";
            this.ewlblUsuarioEdicion.Size = new System.Drawing.Size(102, 17);
            this.ewlblUsuarioEdicion.TabIndex = 43;
            this.ewlblUsuarioEdicion.Text = "Usuario edición:";
            // 
            // ewtxtUsuarioEdicion
            // 
            this.ewtxtUsuarioEdicion._CanChangeStyle = false;
            this.ewtxtUsuarioEdicion._NoMostrarTecladoTactil = false;
            this.ewtxtUsuarioEdicion._PasswordChar = '\0';
            this.ewtxtUsuarioEdicion._SoloNumeros = false;
            this.ewtxtUsuarioEdicion._Tactil_Teclat_Numeric = false;
            this.ewtxtUsuarioEdicion._Tooltip = "";
            this.ewtxtUsuarioEdicion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtUsuarioEdicion.Location = new System.Drawing.Point(143, 291);
            this.ewtxtUsuarioEdicion.Name = "ewtxtUsuarioEdicion";
            this.ewtxtUsuarioEdicion.Size = new System.Drawing.Size(264, 25);
            this.ewtxtUsuarioEdicion.TabIndex = 42;
            this.ewtxtUsuarioEdicion.TabStop = false;
            // 
            // ewlblRutaEdicion
            // 
            this.ewlblRutaEdicion.AutoSize = true;
            this.ewlblRutaEdicion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblRutaEdicion.Location = new System.Drawing.Point(21, 334);
            this.ewlblRutaEdicion.Name = "ewlblRutaEdicion";
            this.ewlblRutaEdicion.Size = new System.Drawing.Size(114, 17);
            this.ewlblRutaEdicion.TabIndex = 26;
            this.ewlblRutaEdicion.Text = "Ruta local edición:";
            // 
            // ewtxtRutaEdicion
            // 
            this.ewtxtRutaEdicion._CanChangeStyle = false;
            this.ewtxtRutaEdicion._NoMostrarTecladoTactil = false;
            this.ewtxtRutaEdicion._PasswordChar = '\0';
            this.ewtxtRutaEdicion._SoloNumeros = false;
            this.ewtxtRutaEdicion._Tactil_Teclat_Numeric = false;
            this.ewtxtRutaEdicion._Tooltip = "";
            this.ewtxtRutaEdicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtRutaEdicion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtRutaEdicion.Location = new System.Drawing.Point(143, 330);
            this.ewtxtRutaEdicion.Name = "ewtxtRutaEdicion";
            this.ewtxtRutaEdicion.Size = new System.Drawing.Size(675, 25);
            this.ewtxtRutaEdicion.TabIndex = 25;
            this.ewtxtRutaEdicion.TabStop = false;
            // 
            // tabPagePropiedades
            // 
            this.tabPagePropiedades.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePropiedades.Controls.Add(this.gridPropiedades);
            this.tabPagePropiedades.Location = new System.Drawing.Point(4, 25);
            this.tabPagePropiedades.Name = "tabPagePropiedades";
            this.tabPagePropiedades.Size = new System.Drawing.Size(844, 404);
            this.tabPagePropiedades.TabIndex = 1;
            this.tabPagePropiedades.Text = "Propiedades adicionales";
            // 
            // gridPropiedades
            // 
            this.gridPropiedades._Titulo = " Propiedades adicionales del documento";
            this.gridPropiedades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPropiedades.Location = new System.Drawing.Point(0, 0);
            this.gridPropiedades.Name = "gridPropiedades";
            this.gridPropiedades.Size = new System.Drawing.Size(844, 404);
            this.gridPropiedades.TabIndex = 0;
            // 
            // tabPageEtiquetas
            // 
            this.tabPageEtiquetas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEtiquetas.Controls.Add(this.gridEtiquetas);
            this.tabPageEtiquetas.Location = new System.Drawing.Point(4, 25);
            this.tabPageEtiquetas.Name = "tabPageEtiquetas";
            this.tabPageEtiquetas.Size = new System.Drawing.Size(844, 404);
            this.tabPageEtiquetas.TabIndex = 2;
            this.tabPageEtiquetas.Text = "Etiquetas";
            // 
            // gridEtiquetas
            // 
            this.gridEtiquetas._Titulo = "Etiquetas del documento";
            this.gridEtiquetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEtiquetas.Location = new System.Drawing.Point(0, 0);
            this.gridEtiquetas.Name = "gridEtiquetas";
            this.gridEtiquetas.Size = new System.Drawing.Size(844, 404);
            this.gridEtiquetas.TabIndex = 0;
            // 
            // tabPageUsuarios
            // 
            this.tabPageUsuarios.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUsuarios.Controls.Add(this.gridUsuarios);
            this.tabPageUsuarios.Location = new System.Drawing.Point(4, 25);
            this.tabPageUsuarios.Name = "tabPageUsuarios";
            this.tabPageUsuarios.Size = new System.Drawing.Size(844, 404);
            this.tabPageUsuarios.TabIndex = 3;
            this.tabPageUsuarios.Text = "Usuarios";
            // 
            // gridUsuarios
            // 
            this.gridUsuarios._Titulo = "Usuarios con acceso al documento";
            this.gridUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUsuarios.Location = new System.Drawing.Point(0, 0);
            this.gridUsuarios.Name = "gridUsuarios";
            this.gridUsuarios.Size = new System.Drawing.Size(844, 404);
            this.gridUsuarios.TabIndex = 0;
            // 
            // tabPageObservaciones
            // 
            this.tabPageObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageObservaciones.Controls.Add(this.ewPanelTituloObservaciones);
            this.tabPageObservaciones.Controls.Add(this.ewtxtObservaciones);
            this.tabPageObservaciones.Location = new System.Drawing.Point(4, 25);
            this.tabPageObservaciones.Name = "tabPageObservaciones";
            this.tabPageObservaciones.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageObservaciones.Size = new System.Drawing.Size(844, 404);
            this.tabPageObservaciones.TabIndex = 4;
            this.tabPageObservaciones.Text = "Observaciones";
            // 
            // ewPanelTituloObservaciones
            // 
            this.ewPanelTituloObservaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones._Panel.Name = "_Panel";
            this.ewPanelTituloObservaciones._Panel.Size = new System.Drawing.Size(200, 7087);
            this.ewPanelTituloObservaciones._Panel.TabIndex = 1;
            this.ewPanelTituloObservaciones._Titulo = "Observaciones del documento";
            this.ewPanelTituloObservaciones.AllowDrop = true;
            this.ewPanelTituloObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservaciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloObservaciones.Name = "ewPanelTituloObservaciones";
            this.ewPanelTituloObservaciones.Size = new System.Drawing.Size(843, 30);
            this.ewPanelTituloObservaciones.TabIndex = 19;
            // 
            // ewtxtObservaciones
            // 
            this.ewtxtObservaciones._CanChangeStyle = false;
            this.ewtxtObservaciones._NoMostrarTecladoTactil = false;
            this.ewtxtObservaciones._PasswordChar = '\0';
            this.ewtxtObservaciones._SoloNumeros = false;
            this.ewtxtObservaciones._Tactil_Teclat_Numeric = false;
            this.ewtxtObservaciones._Tooltip = "";
            this.ewtxtObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtObservaciones.Location = new System.Drawing.Point(6, 33);
            this.ewtxtObservaciones.Multiline = true;
            this.ewtxtObservaciones.Name = "ewtxtObservaciones";
            this.ewtxtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObservaciones.Size = new System.Drawing.Size(830, 365);
            this.ewtxtObservaciones.TabIndex = 0;
            // 
            // tabPageVersiones
            // 
            this.tabPageVersiones.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVersiones.Controls.Add(this.gridVersionesDoc);
            this.tabPageVersiones.Location = new System.Drawing.Point(4, 25);
            this.tabPageVersiones.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageVersiones.Name = "tabPageVersiones";
            this.tabPageVersiones.Size = new System.Drawing.Size(844, 404);
            this.tabPageVersiones.TabIndex = 5;
            this.tabPageVersiones.Text = "Versiones";
            // 
            // gridVersionesDoc
            // 
            this.gridVersionesDoc._Titulo = "Versiones del documento";
            this.gridVersionesDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridVersionesDoc.Location = new System.Drawing.Point(0, 0);
            this.gridVersionesDoc.Margin = new System.Windows.Forms.Padding(0);
            this.gridVersionesDoc.Name = "gridVersionesDoc";
            this.gridVersionesDoc.Size = new System.Drawing.Size(844, 404);
            this.gridVersionesDoc.TabIndex = 0;
            // 
            // ewlblEncriptando
            // 
            this.ewlblEncriptando.AutoSize = true;
            this.ewlblEncriptando.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblEncriptando.Location = new System.Drawing.Point(7, 469);
            this.ewlblEncriptando.Name = "ewlblEncriptando";
            this.ewlblEncriptando.Size = new System.Drawing.Size(161, 17);
            this.ewlblEncriptando.TabIndex = 52;
            this.ewlblEncriptando.Text = "Encriptando documento ...";
            this.ewlblEncriptando.Visible = false;
            // 
            // frmPropDocumento
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 494);
            this.Controls.Add(this.ewlblEncriptando);
            this.Controls.Add(this.ewtabcontrol1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(858, 523);
            this.Name = "frmPropDocumento";
            this.Text = "Propiedades del documento";
            this.Controls.SetChildIndex(this.ewtabcontrol1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlblEncriptando, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.ewPanelTituloGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenLarge)).EndInit();
            this.ewPanelTituloEstadoEdicion.ResumeLayout(false);
            this.tabPagePropiedades.ResumeLayout(false);
            this.tabPageEtiquetas.ResumeLayout(false);
            this.tabPageUsuarios.ResumeLayout(false);
            this.tabPageObservaciones.ResumeLayout(false);
            this.tabPageObservaciones.PerformLayout();
            this.ewPanelTituloObservaciones.ResumeLayout(false);
            this.tabPageVersiones.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
