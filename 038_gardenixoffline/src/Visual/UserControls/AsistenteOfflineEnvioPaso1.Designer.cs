namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineEnvioPaso1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteOfflineEnvioPaso1));
            this.ewdateFinal = new brinoria.objetos.ewdate();
            this.ewdateInicial = new brinoria.objetos.ewdate();
            this.ewPanelTituloFechas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewcmbEnvioImagenes = new brinoria.objetos.ewcombobox();
            this.ewlblEnvioImagenes = new brinoria.objetos.ewlabel();
            this.ewLabelConfDescripcion = new brinoria.objetos.ewlabel();
            this.ewLabelConfTitulo = new brinoria.objetos.ewlabel();
            this.ewlabelPersonalizada = new brinoria.objetos.ewlabel();
            this.ewlabelAutomatica = new brinoria.objetos.ewlabel();
            this.rbPersonalizada = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloTipoRecepcion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.rbAutomatico = new brinoria.objetos.ewradiobutton();
            this.txtConfiguraciones = new txtConfiguraciones();
            this.gridSucursales = new GridSeleccion();
            this.ewPanelTituloFechas._Panel.SuspendLayout();
            this.ewPanelTituloFechas.SuspendLayout();
            this.ewPanelTituloTipoRecepcion._Panel.SuspendLayout();
            this.ewPanelTituloTipoRecepcion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewdateFinal
            // 
            this.ewdateFinal._ErrorValidation = false;
            this.ewdateFinal._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFinal._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFinal._Intervalo_Ejercicio = false;
            this.ewdateFinal.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFinal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFinal.Location = new System.Drawing.Point(399, 30);
            this.ewdateFinal.Name = "ewdateFinal";
            this.ewdateFinal.Size = new System.Drawing.Size(122, 24);
            this.ewdateFinal.TabIndex = 9;
            this.ewdateFinal.LostFocus += new System.EventHandler(this.ewdateFinal_LostFocus);
            // 
            // ewdateInicial
            // 
            this.ewdateInicial._ErrorValidation = false;
            this.ewdateInicial._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateInicial._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateInicial._Intervalo_Ejercicio = false;
            this.ewdateInicial.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateInicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateInicial.Location = new System.Drawing.Point(184, 30);
            this.ewdateInicial.Name = "ewdateInicial";
            this.ewdateInicial.Size = new System.Drawing.Size(122, 24);
            this.ewdateInicial.TabIndex = 7;
            this.ewdateInicial.LostFocus += new System.EventHandler(this.ewdateInicial_LostFocus);
            // 
            // ewPanelTituloFechas
            // 
            // 
            // ewPanelTituloFechas._Panel
            // 
            this.ewPanelTituloFechas._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTituloFechas._Panel.Controls.Add(this.ewdateInicial);
            this.ewPanelTituloFechas._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelTituloFechas._Panel.Controls.Add(this.ewdateFinal);
            this.ewPanelTituloFechas._Panel.Location = new System.Drawing.Point(0, 4);
            this.ewPanelTituloFechas._Panel.Name = "_Panel";
            this.ewPanelTituloFechas._Panel.Size = new System.Drawing.Size(804, 60);
            this.ewPanelTituloFechas._Panel.TabIndex = 1;
            this.ewPanelTituloFechas._Titulo = "Rango de fechas modificación";
            this.ewPanelTituloFechas.AllowDrop = true;
            this.ewPanelTituloFechas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFechas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFechas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFechas.Location = new System.Drawing.Point(53, 348);
            this.ewPanelTituloFechas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFechas.Name = "ewPanelTituloFechas";
            this.ewPanelTituloFechas.Size = new System.Drawing.Size(851, 60);
            this.ewPanelTituloFechas.TabIndex = 5;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(98, 33);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(80, 17);
            this.ewlabel1.TabIndex = 6;
            this.ewlabel1.Text = "Fecha inicial:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(321, 33);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(72, 17);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Fecha final:";
            // 
            // ewcmbEnvioImagenes
            // 
            this.ewcmbEnvioImagenes._DescripcionError = "";
            this.ewcmbEnvioImagenes._DescripcionOpcional = null;
            this.ewcmbEnvioImagenes._EditMode = false;
            this.ewcmbEnvioImagenes._ErrorValidation = false;
            this.ewcmbEnvioImagenes._EsOpcionalConfigUser = false;
            this.ewcmbEnvioImagenes._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewcmbEnvioImagenes._PermitirConfigUser = true;
            this.ewcmbEnvioImagenes._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbEnvioImagenes._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbEnvioImagenes._UsuarioPermiteConfigUser = false;
            this.ewcmbEnvioImagenes.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbEnvioImagenes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbEnvioImagenes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbEnvioImagenes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbEnvioImagenes.FormattingEnabled = true;
            this.ewcmbEnvioImagenes.Location = new System.Drawing.Point(351, 133);
            this.ewcmbEnvioImagenes.Name = "ewcmbEnvioImagenes";
            this.ewcmbEnvioImagenes.Size = new System.Drawing.Size(389, 24);
            this.ewcmbEnvioImagenes.TabIndex = 4;
            // 
            // ewlblEnvioImagenes
            // 
            this.ewlblEnvioImagenes._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewlblEnvioImagenes.AutoSize = true;
            this.ewlblEnvioImagenes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEnvioImagenes.Location = new System.Drawing.Point(34, 136);
            this.ewlblEnvioImagenes.Name = "ewlblEnvioImagenes";
            this.ewlblEnvioImagenes.Size = new System.Drawing.Size(311, 17);
            this.ewlblEnvioImagenes.TabIndex = 3;
            this.ewlblEnvioImagenes.Text = "Envío de imágenes de mantenimientos a sucursales:";
            // 
            // ewLabelConfDescripcion
            // 
            this.ewLabelConfDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewLabelConfDescripcion.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewLabelConfDescripcion.Location = new System.Drawing.Point(18, 71);
            this.ewLabelConfDescripcion.Name = "ewLabelConfDescripcion";
            this.ewLabelConfDescripcion.Size = new System.Drawing.Size(746, 28);
            this.ewLabelConfDescripcion.TabIndex = 1;
            this.ewLabelConfDescripcion.Text = "Seleccione la configuración de comunicaciones que desea utilizar para el envío de datos:";
            // 
            // ewLabelConfTitulo
            // 
            this.ewLabelConfTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewLabelConfTitulo.AutoSize = true;
            this.ewLabelConfTitulo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConfTitulo.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConfTitulo.Name = "ewLabelConfTitulo";
            this.ewLabelConfTitulo.Size = new System.Drawing.Size(469, 32);
            this.ewLabelConfTitulo.TabIndex = 0;
            this.ewLabelConfTitulo.Text = "Bienvenid@ al asistente de envío de datos";
            // 
            // ewlabelPersonalizada
            // 
            this.ewlabelPersonalizada._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewlabelPersonalizada.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabelPersonalizada.Location = new System.Drawing.Point(35, 119);
            this.ewlabelPersonalizada.Name = "ewlabelPersonalizada";
            this.ewlabelPersonalizada.Size = new System.Drawing.Size(669, 44);
            this.ewlabelPersonalizada.TabIndex = 17;
            this.ewlabelPersonalizada.Text = "Seleccione dicha opción para enviar a determinadas sucursales datos que se hayan modificado en un rango de fecha concreto.";
            // 
            // ewlabelAutomatica
            // 
            this.ewlabelAutomatica._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewlabelAutomatica.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabelAutomatica.Location = new System.Drawing.Point(35, 55);
            this.ewlabelAutomatica.Name = "ewlabelAutomatica";
            this.ewlabelAutomatica.Size = new System.Drawing.Size(659, 41);
            this.ewlabelAutomatica.TabIndex = 15;
            this.ewlabelAutomatica.Text = "Seleccione dicha opción para enviar datos que se hayan modificado desde el último envío a las sucursales según configuración seleccionada.";
            // 
            // rbPersonalizada
            // 
            this.rbPersonalizada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbPersonalizada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbPersonalizada.AutoSize = true;
            this.rbPersonalizada.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.rbPersonalizada.Location = new System.Drawing.Point(18, 96);
            this.rbPersonalizada.Name = "rbPersonalizada";
            this.rbPersonalizada.Size = new System.Drawing.Size(151, 23);
            this.rbPersonalizada.TabIndex = 16;
            this.rbPersonalizada.TabStop = true;
            this.rbPersonalizada.Text = "Envío personalizado:";
            this.rbPersonalizada.UseVisualStyleBackColor = true;
            this.rbPersonalizada.CheckedChanged += new System.EventHandler(this.rbPersonalizada_CheckedChanged);
            // 
            // ewPanelTituloTipoRecepcion
            // 
            // 
            // ewPanelTituloTipoRecepcion._Panel
            // 
            this.ewPanelTituloTipoRecepcion._Panel.Controls.Add(this.rbAutomatico);
            this.ewPanelTituloTipoRecepcion._Panel.Controls.Add(this.ewlabelAutomatica);
            this.ewPanelTituloTipoRecepcion._Panel.Controls.Add(this.rbPersonalizada);
            this.ewPanelTituloTipoRecepcion._Panel.Controls.Add(this.ewlabelPersonalizada);
            this.ewPanelTituloTipoRecepcion._Panel.Location = new System.Drawing.Point(1, 24);
            this.ewPanelTituloTipoRecepcion._Panel.Name = "_Panel";
            this.ewPanelTituloTipoRecepcion._Panel.Size = new System.Drawing.Size(702, 151);
            this.ewPanelTituloTipoRecepcion._Panel.TabIndex = 1;
            this.ewPanelTituloTipoRecepcion._Titulo = "Tipo de envío de datos";
            this.ewPanelTituloTipoRecepcion.AllowDrop = true;
            this.ewPanelTituloTipoRecepcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTipoRecepcion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoRecepcion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoRecepcion.Location = new System.Drawing.Point(18, 169);
            this.ewPanelTituloTipoRecepcion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoRecepcion.Name = "ewPanelTituloTipoRecepcion";
            this.ewPanelTituloTipoRecepcion.Size = new System.Drawing.Size(886, 183);
            this.ewPanelTituloTipoRecepcion.TabIndex = 13;
            // 
            // rbAutomatico
            // 
            this.rbAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbAutomatico.AutoSize = true;
            this.rbAutomatico.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.rbAutomatico.Location = new System.Drawing.Point(18, 30);
            this.rbAutomatico.Name = "rbAutomatico";
            this.rbAutomatico.Size = new System.Drawing.Size(136, 23);
            this.rbAutomatico.TabIndex = 18;
            this.rbAutomatico.TabStop = true;
            this.rbAutomatico.Text = "Envío automático:";
            this.rbAutomatico.UseVisualStyleBackColor = true;
            this.rbAutomatico.CheckedChanged += new System.EventHandler(this.rbAutomatica_CheckedChanged);
            // 
            // txtConfiguraciones
            // 
            this.txtConfiguraciones._Alto_Despleg_Combo = 106;
            this.txtConfiguraciones._Ancho_Despleg_Combo = 346;
            this.txtConfiguraciones._AnchoCombo = 0;
            this.txtConfiguraciones._Autoload_Mante_FirstValue = false;
            this.txtConfiguraciones._CaracterAncho = ' ';
            this.txtConfiguraciones._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConfiguraciones._CrearManteSiCodigoNoExiste = true;
            this.txtConfiguraciones._DescripcionError = "";
            this.txtConfiguraciones._DescripcionOpcional = null;
            this.txtConfiguraciones._EditMode = false;
            this.txtConfiguraciones._EsOpcionalConfigUser = false;
            this.txtConfiguraciones._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConfiguraciones._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConfiguraciones._ListaTodosCodigos")));
            this.txtConfiguraciones._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConfiguraciones._Mostrar_Mensaje = true;
            this.txtConfiguraciones._PermitirConfigUser = true;
            this.txtConfiguraciones._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConfiguraciones._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConfiguraciones._UsuarioPermiteConfigUser = false;
            this.txtConfiguraciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConfiguraciones.Location = new System.Drawing.Point(37, 100);
            this.txtConfiguraciones.Margin = new System.Windows.Forms.Padding(2);
            this.txtConfiguraciones.Name = "txtConfiguraciones";
            this.txtConfiguraciones.Size = new System.Drawing.Size(308, 25);
            this.txtConfiguraciones.TabIndex = 2;
            this.txtConfiguraciones._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtConfiguraciones__Codigo_Cambiado);
            // 
            // gridSucursales
            // 
            this.gridSucursales._Caption = "";
            this.gridSucursales.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSucursales.Location = new System.Drawing.Point(54, 411);
            this.gridSucursales.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gridSucursales.Name = "gridSucursales";
            this.gridSucursales.Size = new System.Drawing.Size(721, 193);
            this.gridSucursales.TabIndex = 10;
            // 
            // AsistenteOfflineEnvioPaso1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewLabelConfTitulo);
            this.Controls.Add(this.ewLabelConfDescripcion);
            this.Controls.Add(this.txtConfiguraciones);
            this.Controls.Add(this.ewlblEnvioImagenes);
            this.Controls.Add(this.ewcmbEnvioImagenes);
            this.Controls.Add(this.ewPanelTituloTipoRecepcion);
            this.Controls.Add(this.ewPanelTituloFechas);
            this.Controls.Add(this.gridSucursales);
            this.Name = "AsistenteOfflineEnvioPaso1";
            this.Size = new System.Drawing.Size(927, 620);
            this.ewPanelTituloFechas._Panel.ResumeLayout(false);
            this.ewPanelTituloFechas._Panel.PerformLayout();
            this.ewPanelTituloFechas.ResumeLayout(false);
            this.ewPanelTituloTipoRecepcion._Panel.ResumeLayout(false);
            this.ewPanelTituloTipoRecepcion._Panel.PerformLayout();
            this.ewPanelTituloTipoRecepcion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.ewlabel ewLabelConfTitulo;
        private brinoria.objetos.ewlabel ewLabelConfDescripcion;
        private GridSeleccion gridSucursales;
        private txtConfiguraciones txtConfiguraciones;
        private brinoria.objetos.ewlabel ewlblEnvioImagenes;
        private brinoria.objetos.ewcombobox ewcmbEnvioImagenes;
        private brinoria.objetos.ewdate ewdateFinal;
        private brinoria.objetos.ewdate ewdateInicial;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFechas;
        private brinoria.objetos.ewlabel ewlabelPersonalizada;
        private brinoria.objetos.ewlabel ewlabelAutomatica;
        private brinoria.objetos.ewradiobutton rbPersonalizada;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTipoRecepcion;
        private brinoria.objetos.ewradiobutton rbAutomatico;
    }
}
