namespace brinoria.contablidad
{
    partial class BusquedaAsientosAnalitica
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusquedaAsientosAnalitica));
          this.ewpanelGeneral = new brinoria.objetos.ewpanel();
          this.lblCodAnaliticoFin = new brinoria.objetos.ewlabel();
          this.lblImporteFin = new brinoria.objetos.ewlabel();
          this.txtImporteFin = new brinoria.objetos.txtImporte();
          this.lblImporteIni = new brinoria.objetos.ewlabel();
          this.txtImporteIni = new brinoria.objetos.txtImporte();
          this.lblImporte = new brinoria.objetos.ewlabel();
          this.lblCodigosAnaliticos = new brinoria.objetos.ewlabel();
          this.lblNivel2Fin = new brinoria.objetos.ewlabel();
          this.lblNivel2Ini = new brinoria.objetos.ewlabel();
          this.lblNivel2 = new brinoria.objetos.ewlabel();
          this.lblNivel1Fin = new brinoria.objetos.ewlabel();
          this.lblNivel1Ini = new brinoria.objetos.ewlabel();
          this.lblPlanesIni = new brinoria.objetos.ewlabel();
          this.lblPlanesFin = new brinoria.objetos.ewlabel();
          this.lblAnalitica = new brinoria.objetos.ewlabel();
          this.lblPlanes = new brinoria.objetos.ewlabel();
          this.lblNivel1 = new brinoria.objetos.ewlabel();
          this.cbAnalitica = new CallaBex.Controls.ComboBox();
          this.txtPlanesIni = new brinoria.txtbox.UserControls.txtPlanAnalitico();
          this.txtPlanesFin = new brinoria.txtbox.UserControls.txtPlanAnalitico();
          this.txtAnaliticaNivel11 = new brinoria.txtbox.UserControls.txtAnaliticaNivel1();
          this.txtNivel1Ini = new brinoria.txtbox.UserControls.txtAnaliticaNivel();
          this.txtNivel1Fin = new brinoria.txtbox.UserControls.txtAnaliticaNivel();
          this.txtNivel2Ini = new brinoria.txtbox.UserControls.txtAnaliticaNivel2();
          this.txtNivel2Fin = new brinoria.txtbox.UserControls.txtAnaliticaNivel2();
          this.txtCodAnaliticoIni = new brinoria.txtbox.UserControls.txtCodAnalitico();
          this.txtCodAnaliticoFin = new brinoria.txtbox.UserControls.txtCodAnalitico();
          this.lblCodAnaliticoIni = new brinoria.objetos.ewlabel();
          this.ewpanelGeneral.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).BeginInit();
          this.SuspendLayout();
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblCodAnaliticoIni);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtCodAnaliticoFin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtCodAnaliticoIni);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtNivel2Fin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtNivel2Ini);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtNivel1Fin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtNivel1Ini);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtAnaliticaNivel11);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtPlanesFin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtPlanesIni);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.cbAnalitica);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblCodAnaliticoFin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblImporteFin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtImporteFin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblImporteIni);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.txtImporteIni);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblImporte);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblCodigosAnaliticos);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblNivel2Fin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblNivel2Ini);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblNivel2);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblNivel1Fin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblNivel1Ini);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblPlanesIni);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblPlanesFin);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblAnalitica);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblPlanes);
          this.ewpanelGeneral.Controls.Add((System.Windows.Forms.Control)this.lblNivel1);
          this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.ewpanelGeneral.Location = new System.Drawing.Point(0, 0);
          this.ewpanelGeneral.Margin = new System.Windows.Forms.Padding(0);
          this.ewpanelGeneral.Name = "ewpanelGeneral";
          this.ewpanelGeneral.Size = new System.Drawing.Size(1144, 338);
          this.ewpanelGeneral.TabIndex = 0;
          // 
          // lblCodAnaliticoFin
          // 
          this.lblCodAnaliticoFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblCodAnaliticoFin.AutoSize = true;
          this.lblCodAnaliticoFin.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblCodAnaliticoFin.Location = new System.Drawing.Point(608, 145);
          this.lblCodAnaliticoFin.Name = "lblCodAnaliticoFin";
          this.lblCodAnaliticoFin.Size = new System.Drawing.Size(41, 16);
          this.lblCodAnaliticoFin.TabIndex = 32;
          this.lblCodAnaliticoFin.Text = "Hasta";
          // 
          // lblImporteFin
          // 
          this.lblImporteFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblImporteFin.AutoSize = true;
          this.lblImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblImporteFin.Location = new System.Drawing.Point(608, 176);
          this.lblImporteFin.Name = "lblImporteFin";
          this.lblImporteFin.Size = new System.Drawing.Size(41, 16);
          this.lblImporteFin.TabIndex = 27;
          this.lblImporteFin.Text = "Hasta";
          // 
          // txtImporteFin
          // 
          this.txtImporteFin._DescripcionError = "";
          this.txtImporteFin._DescripcionOpcional = null;
          this.txtImporteFin._Divisa = "";
          this.txtImporteFin._EditMode = false;
          this.txtImporteFin._ErrorValidation = false;
          this.txtImporteFin._EsOpcionalConfigUser = false;
          this.txtImporteFin._PermitirConfigUser = true;
          this.txtImporteFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
          this.txtImporteFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
          this.txtImporteFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
          this.txtImporteFin._ReadOnly = false;
          this.txtImporteFin._SelectOnEntry = false;
          this.txtImporteFin._Tooltip = "";
          this.txtImporteFin._UsuarioPermiteConfigUser = false;
          this.txtImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
          this.txtImporteFin.Location = new System.Drawing.Point(662, 173);
          this.txtImporteFin.Name = "txtImporteFin";
          this.txtImporteFin.Size = new System.Drawing.Size(120, 22);
          this.txtImporteFin.TabIndex = 28;
          this.txtImporteFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
          // 
          // lblImporteIni
          // 
          this.lblImporteIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblImporteIni.AutoSize = true;
          this.lblImporteIni.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblImporteIni.Location = new System.Drawing.Point(182, 175);
          this.lblImporteIni.Name = "lblImporteIni";
          this.lblImporteIni.Size = new System.Drawing.Size(44, 16);
          this.lblImporteIni.TabIndex = 25;
          this.lblImporteIni.Text = "Desde";
          // 
          // txtImporteIni
          // 
          this.txtImporteIni._DescripcionError = "";
          this.txtImporteIni._DescripcionOpcional = null;
          this.txtImporteIni._Divisa = "";
          this.txtImporteIni._EditMode = false;
          this.txtImporteIni._ErrorValidation = false;
          this.txtImporteIni._EsOpcionalConfigUser = false;
          this.txtImporteIni._PermitirConfigUser = true;
          this.txtImporteIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
          this.txtImporteIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
          this.txtImporteIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
          this.txtImporteIni._ReadOnly = false;
          this.txtImporteIni._SelectOnEntry = false;
          this.txtImporteIni._Tooltip = "";
          this.txtImporteIni._UsuarioPermiteConfigUser = false;
          this.txtImporteIni.Font = new System.Drawing.Font("Arial", 9.5F);
          this.txtImporteIni.Location = new System.Drawing.Point(241, 172);
          this.txtImporteIni.Name = "txtImporteIni";
          this.txtImporteIni.Size = new System.Drawing.Size(120, 22);
          this.txtImporteIni.TabIndex = 26;
          this.txtImporteIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
          // 
          // lblImporte
          // 
          this.lblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblImporte.AutoSize = true;
          this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.lblImporte.Location = new System.Drawing.Point(24, 173);
          this.lblImporte.Name = "lblImporte";
          this.lblImporte.Size = new System.Drawing.Size(109, 17);
          this.lblImporte.TabIndex = 24;
          this.lblImporte.Text = "Importe analítico:";
          // 
          // lblCodigosAnaliticos
          // 
          this.lblCodigosAnaliticos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblCodigosAnaliticos.AutoSize = true;
          this.lblCodigosAnaliticos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.lblCodigosAnaliticos.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblCodigosAnaliticos.Location = new System.Drawing.Point(24, 142);
          this.lblCodigosAnaliticos.Name = "lblCodigosAnaliticos";
          this.lblCodigosAnaliticos.Size = new System.Drawing.Size(118, 17);
          this.lblCodigosAnaliticos.TabIndex = 22;
          this.lblCodigosAnaliticos.Text = "Códigos analíticos:";
          // 
          // lblNivel2Fin
          // 
          this.lblNivel2Fin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblNivel2Fin.AutoSize = true;
          this.lblNivel2Fin.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblNivel2Fin.Location = new System.Drawing.Point(608, 113);
          this.lblNivel2Fin.Name = "lblNivel2Fin";
          this.lblNivel2Fin.Size = new System.Drawing.Size(41, 16);
          this.lblNivel2Fin.TabIndex = 20;
          this.lblNivel2Fin.Text = "Hasta";
          // 
          // lblNivel2Ini
          // 
          this.lblNivel2Ini._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblNivel2Ini.AutoSize = true;
          this.lblNivel2Ini.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblNivel2Ini.Location = new System.Drawing.Point(182, 112);
          this.lblNivel2Ini.Name = "lblNivel2Ini";
          this.lblNivel2Ini.Size = new System.Drawing.Size(44, 16);
          this.lblNivel2Ini.TabIndex = 18;
          this.lblNivel2Ini.Text = "Desde";
          // 
          // lblNivel2
          // 
          this.lblNivel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblNivel2.AutoSize = true;
          this.lblNivel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.lblNivel2.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblNivel2.Location = new System.Drawing.Point(24, 110);
          this.lblNivel2.Name = "lblNivel2";
          this.lblNivel2.Size = new System.Drawing.Size(80, 17);
          this.lblNivel2.TabIndex = 17;
          this.lblNivel2.Text = "Analítica N2:";
          // 
          // lblNivel1Fin
          // 
          this.lblNivel1Fin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblNivel1Fin.AutoSize = true;
          this.lblNivel1Fin.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblNivel1Fin.Location = new System.Drawing.Point(608, 81);
          this.lblNivel1Fin.Name = "lblNivel1Fin";
          this.lblNivel1Fin.Size = new System.Drawing.Size(41, 16);
          this.lblNivel1Fin.TabIndex = 15;
          this.lblNivel1Fin.Text = "Hasta";
          // 
          // lblNivel1Ini
          // 
          this.lblNivel1Ini._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblNivel1Ini.AutoSize = true;
          this.lblNivel1Ini.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblNivel1Ini.Location = new System.Drawing.Point(182, 80);
          this.lblNivel1Ini.Name = "lblNivel1Ini";
          this.lblNivel1Ini.Size = new System.Drawing.Size(44, 16);
          this.lblNivel1Ini.TabIndex = 13;
          this.lblNivel1Ini.Text = "Desde";
          // 
          // lblPlanesIni
          // 
          this.lblPlanesIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblPlanesIni.AutoSize = true;
          this.lblPlanesIni.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblPlanesIni.Location = new System.Drawing.Point(180, 50);
          this.lblPlanesIni.Name = "lblPlanesIni";
          this.lblPlanesIni.Size = new System.Drawing.Size(44, 16);
          this.lblPlanesIni.TabIndex = 8;
          this.lblPlanesIni.Text = "Desde";
          // 
          // lblPlanesFin
          // 
          this.lblPlanesFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblPlanesFin.AutoSize = true;
          this.lblPlanesFin.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblPlanesFin.Location = new System.Drawing.Point(608, 49);
          this.lblPlanesFin.Name = "lblPlanesFin";
          this.lblPlanesFin.Size = new System.Drawing.Size(41, 16);
          this.lblPlanesFin.TabIndex = 10;
          this.lblPlanesFin.Text = "Hasta";
          // 
          // lblAnalitica
          // 
          this.lblAnalitica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblAnalitica.AutoSize = true;
          this.lblAnalitica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.lblAnalitica.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblAnalitica.Location = new System.Drawing.Point(24, 15);
          this.lblAnalitica.Name = "lblAnalitica";
          this.lblAnalitica.Size = new System.Drawing.Size(116, 17);
          this.lblAnalitica.TabIndex = 0;
          this.lblAnalitica.Text = "Analítica asignada:";
          // 
          // lblPlanes
          // 
          this.lblPlanes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblPlanes.AutoSize = true;
          this.lblPlanes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.lblPlanes.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblPlanes.Location = new System.Drawing.Point(24, 49);
          this.lblPlanes.Name = "lblPlanes";
          this.lblPlanes.Size = new System.Drawing.Size(106, 17);
          this.lblPlanes.TabIndex = 7;
          this.lblPlanes.Text = "Planes analíticos:";
          // 
          // lblNivel1
          // 
          this.lblNivel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblNivel1.AutoSize = true;
          this.lblNivel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.lblNivel1.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblNivel1.Location = new System.Drawing.Point(24, 79);
          this.lblNivel1.Name = "lblNivel1";
          this.lblNivel1.Size = new System.Drawing.Size(80, 17);
          this.lblNivel1.TabIndex = 12;
          this.lblNivel1.Text = "Analítica N1:";
          // 
          // cbAnalitica
          // 
          this.cbAnalitica.ComboBoxStyle = ((CallaBex.Controls.ComboBoxStyles)(System.Windows.Forms.ComboBoxStyle.Simple));
          this.cbAnalitica.CustomItemHeight = -1;
          this.cbAnalitica.DisplayImageMember = null;
          this.cbAnalitica.FormattingEnabled = true;
          this.cbAnalitica.Location = new System.Drawing.Point(240, 12);
          this.cbAnalitica.Name = "cbAnalitica";
          this.cbAnalitica.Size = new System.Drawing.Size(121, 25);
          this.cbAnalitica.Style = "";
          this.cbAnalitica.TabIndex = 40;
          // 
          // txtPlanesIni
          // 
          this.txtPlanesIni._Alto_Despleg_Combo = 106;
          this.txtPlanesIni._Ancho_Despleg_Combo = 197;
          this.txtPlanesIni._AnchoCombo = 0;
          this.txtPlanesIni._Autoload_Mante_FirstValue = false;
          this.txtPlanesIni._CaracterAncho = ' ';
          this.txtPlanesIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlanesIni._ColumnasMultiLine")));
          this.txtPlanesIni._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtPlanesIni._CrearManteSiCodigoNoExiste = true;
          this.txtPlanesIni._DesactivarRespuestasAutomaticas = false;
          this.txtPlanesIni._DescripcionError = "";
          this.txtPlanesIni._DescripcionOpcional = null;
          this.txtPlanesIni._EditMode = false;
          this.txtPlanesIni._EsOpcionalConfigUser = false;
          this.txtPlanesIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtPlanesIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlanesIni._ListaTodosCodigos")));
          this.txtPlanesIni._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtPlanesIni._Mostrar_Mensaje = true;
          this.txtPlanesIni._PermitirConfigUser = true;
          this.txtPlanesIni._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtPlanesIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtPlanesIni._UsuarioPermiteConfigUser = false;
          this.txtPlanesIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtPlanesIni.Location = new System.Drawing.Point(241, 44);
          this.txtPlanesIni.Margin = new System.Windows.Forms.Padding(2);
          this.txtPlanesIni.Name = "txtPlanesIni";
          this.txtPlanesIni.Size = new System.Drawing.Size(330, 25);
          this.txtPlanesIni.TabIndex = 41;
          // 
          // txtPlanesFin
          // 
          this.txtPlanesFin._Alto_Despleg_Combo = 106;
          this.txtPlanesFin._Ancho_Despleg_Combo = 197;
          this.txtPlanesFin._AnchoCombo = 0;
          this.txtPlanesFin._Autoload_Mante_FirstValue = false;
          this.txtPlanesFin._CaracterAncho = ' ';
          this.txtPlanesFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlanesFin._ColumnasMultiLine")));
          this.txtPlanesFin._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtPlanesFin._CrearManteSiCodigoNoExiste = true;
          this.txtPlanesFin._DesactivarRespuestasAutomaticas = false;
          this.txtPlanesFin._DescripcionError = "";
          this.txtPlanesFin._DescripcionOpcional = null;
          this.txtPlanesFin._EditMode = false;
          this.txtPlanesFin._EsOpcionalConfigUser = false;
          this.txtPlanesFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtPlanesFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlanesFin._ListaTodosCodigos")));
          this.txtPlanesFin._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtPlanesFin._Mostrar_Mensaje = true;
          this.txtPlanesFin._PermitirConfigUser = true;
          this.txtPlanesFin._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtPlanesFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtPlanesFin._UsuarioPermiteConfigUser = false;
          this.txtPlanesFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtPlanesFin.Location = new System.Drawing.Point(662, 44);
          this.txtPlanesFin.Margin = new System.Windows.Forms.Padding(2);
          this.txtPlanesFin.Name = "txtPlanesFin";
          this.txtPlanesFin.Size = new System.Drawing.Size(330, 25);
          this.txtPlanesFin.TabIndex = 43;
          // 
          // txtAnaliticaNivel11
          // 
          this.txtAnaliticaNivel11._Alto_Despleg_Combo = 106;
          this.txtAnaliticaNivel11._Ancho_Despleg_Combo = 197;
          this.txtAnaliticaNivel11._AnchoCombo = 0;
          this.txtAnaliticaNivel11._Autoload_Mante_FirstValue = false;
          this.txtAnaliticaNivel11._CaracterAncho = ' ';
          this.txtAnaliticaNivel11._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAnaliticaNivel11._ColumnasMultiLine")));
          this.txtAnaliticaNivel11._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtAnaliticaNivel11._CrearManteSiCodigoNoExiste = true;
          this.txtAnaliticaNivel11._DesactivarRespuestasAutomaticas = false;
          this.txtAnaliticaNivel11._DescripcionError = "";
          this.txtAnaliticaNivel11._DescripcionOpcional = null;
          this.txtAnaliticaNivel11._EditMode = false;
          this.txtAnaliticaNivel11._EsOpcionalConfigUser = false;
          this.txtAnaliticaNivel11._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtAnaliticaNivel11._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAnaliticaNivel11._ListaTodosCodigos")));
          this.txtAnaliticaNivel11._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtAnaliticaNivel11._Mostrar_Mensaje = true;
          this.txtAnaliticaNivel11._PermitirConfigUser = true;
          this.txtAnaliticaNivel11._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtAnaliticaNivel11._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtAnaliticaNivel11._UsuarioPermiteConfigUser = false;
          this.txtAnaliticaNivel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtAnaliticaNivel11.Location = new System.Drawing.Point(199, -55);
          this.txtAnaliticaNivel11.Margin = new System.Windows.Forms.Padding(2);
          this.txtAnaliticaNivel11.Name = "txtAnaliticaNivel11";
          this.txtAnaliticaNivel11.Size = new System.Drawing.Size(186, 25);
          this.txtAnaliticaNivel11.TabIndex = 44;
          // 
          // txtNivel1Ini
          // 
          this.txtNivel1Ini._Alto_Despleg_Combo = 106;
          this.txtNivel1Ini._Ancho_Despleg_Combo = 197;
          this.txtNivel1Ini._AnchoCombo = 0;
          this.txtNivel1Ini._Autoload_Mante_FirstValue = false;
          this.txtNivel1Ini._CaracterAncho = ' ';
          this.txtNivel1Ini._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel1Ini._ColumnasMultiLine")));
          this.txtNivel1Ini._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtNivel1Ini._CrearManteSiCodigoNoExiste = true;
          this.txtNivel1Ini._DesactivarRespuestasAutomaticas = false;
          this.txtNivel1Ini._DescripcionError = "";
          this.txtNivel1Ini._DescripcionOpcional = null;
          this.txtNivel1Ini._EditMode = false;
          this.txtNivel1Ini._EsOpcionalConfigUser = false;
          this.txtNivel1Ini._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel1Ini._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel1Ini._ListaTodosCodigos")));
          this.txtNivel1Ini._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtNivel1Ini._Mostrar_Mensaje = true;
          this.txtNivel1Ini._PermitirConfigUser = true;
          this.txtNivel1Ini._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtNivel1Ini._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtNivel1Ini._UsuarioPermiteConfigUser = false;
          this.txtNivel1Ini.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel1Ini.Location = new System.Drawing.Point(241, 75);
          this.txtNivel1Ini.Margin = new System.Windows.Forms.Padding(2);
          this.txtNivel1Ini.Name = "txtNivel1Ini";
          this.txtNivel1Ini.Size = new System.Drawing.Size(186, 25);
          this.txtNivel1Ini.TabIndex = 45;
          // 
          // txtNivel1Fin
          // 
          this.txtNivel1Fin._Alto_Despleg_Combo = 106;
          this.txtNivel1Fin._Ancho_Despleg_Combo = 197;
          this.txtNivel1Fin._AnchoCombo = 0;
          this.txtNivel1Fin._Autoload_Mante_FirstValue = false;
          this.txtNivel1Fin._CaracterAncho = ' ';
          this.txtNivel1Fin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel1Fin._ColumnasMultiLine")));
          this.txtNivel1Fin._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtNivel1Fin._CrearManteSiCodigoNoExiste = true;
          this.txtNivel1Fin._DesactivarRespuestasAutomaticas = false;
          this.txtNivel1Fin._DescripcionError = "";
          this.txtNivel1Fin._DescripcionOpcional = null;
          this.txtNivel1Fin._EditMode = false;
          this.txtNivel1Fin._EsOpcionalConfigUser = false;
          this.txtNivel1Fin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel1Fin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel1Fin._ListaTodosCodigos")));
          this.txtNivel1Fin._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtNivel1Fin._Mostrar_Mensaje = true;
          this.txtNivel1Fin._PermitirConfigUser = true;
          this.txtNivel1Fin._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtNivel1Fin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtNivel1Fin._UsuarioPermiteConfigUser = false;
          this.txtNivel1Fin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel1Fin.Location = new System.Drawing.Point(662, 77);
          this.txtNivel1Fin.Margin = new System.Windows.Forms.Padding(2);
          this.txtNivel1Fin.Name = "txtNivel1Fin";
          this.txtNivel1Fin.Size = new System.Drawing.Size(186, 25);
          this.txtNivel1Fin.TabIndex = 46;
          // 
          // txtNivel2Ini
          // 
          this.txtNivel2Ini._Alto_Despleg_Combo = 106;
          this.txtNivel2Ini._Ancho_Despleg_Combo = 197;
          this.txtNivel2Ini._AnchoCombo = 0;
          this.txtNivel2Ini._Autoload_Mante_FirstValue = false;
          this.txtNivel2Ini._CaracterAncho = ' ';
          this.txtNivel2Ini._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel2Ini._ColumnasMultiLine")));
          this.txtNivel2Ini._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtNivel2Ini._CrearManteSiCodigoNoExiste = true;
          this.txtNivel2Ini._DesactivarRespuestasAutomaticas = false;
          this.txtNivel2Ini._DescripcionError = "";
          this.txtNivel2Ini._DescripcionOpcional = null;
          this.txtNivel2Ini._EditMode = false;
          this.txtNivel2Ini._EsOpcionalConfigUser = false;
          this.txtNivel2Ini._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel2Ini._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel2Ini._ListaTodosCodigos")));
          this.txtNivel2Ini._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtNivel2Ini._Mostrar_Mensaje = true;
          this.txtNivel2Ini._PermitirConfigUser = true;
          this.txtNivel2Ini._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtNivel2Ini._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtNivel2Ini._UsuarioPermiteConfigUser = false;
          this.txtNivel2Ini.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel2Ini.Location = new System.Drawing.Point(241, 109);
          this.txtNivel2Ini.Margin = new System.Windows.Forms.Padding(2);
          this.txtNivel2Ini.Name = "txtNivel2Ini";
          this.txtNivel2Ini.Size = new System.Drawing.Size(186, 25);
          this.txtNivel2Ini.TabIndex = 47;
          // 
          // txtNivel2Fin
          // 
          this.txtNivel2Fin._Alto_Despleg_Combo = 106;
          this.txtNivel2Fin._Ancho_Despleg_Combo = 197;
          this.txtNivel2Fin._AnchoCombo = 0;
          this.txtNivel2Fin._Autoload_Mante_FirstValue = false;
          this.txtNivel2Fin._CaracterAncho = ' ';
          this.txtNivel2Fin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel2Fin._ColumnasMultiLine")));
          this.txtNivel2Fin._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtNivel2Fin._CrearManteSiCodigoNoExiste = true;
          this.txtNivel2Fin._DesactivarRespuestasAutomaticas = false;
          this.txtNivel2Fin._DescripcionError = "";
          this.txtNivel2Fin._DescripcionOpcional = null;
          this.txtNivel2Fin._EditMode = false;
          this.txtNivel2Fin._EsOpcionalConfigUser = false;
          this.txtNivel2Fin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel2Fin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel2Fin._ListaTodosCodigos")));
          this.txtNivel2Fin._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtNivel2Fin._Mostrar_Mensaje = true;
          this.txtNivel2Fin._PermitirConfigUser = true;
          this.txtNivel2Fin._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtNivel2Fin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtNivel2Fin._UsuarioPermiteConfigUser = false;
          this.txtNivel2Fin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtNivel2Fin.Location = new System.Drawing.Point(662, 109);
          this.txtNivel2Fin.Margin = new System.Windows.Forms.Padding(2);
          this.txtNivel2Fin.Name = "txtNivel2Fin";
          this.txtNivel2Fin.Size = new System.Drawing.Size(186, 25);
          this.txtNivel2Fin.TabIndex = 48;
          // 
          // txtCodAnaliticoIni
          // 
          this.txtCodAnaliticoIni._Alto_Despleg_Combo = 106;
          this.txtCodAnaliticoIni._Ancho_Despleg_Combo = 197;
          this.txtCodAnaliticoIni._AnchoCombo = 0;
          this.txtCodAnaliticoIni._Autoload_Mante_FirstValue = false;
          this.txtCodAnaliticoIni._CaracterAncho = ' ';
          this.txtCodAnaliticoIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodAnaliticoIni._ColumnasMultiLine")));
          this.txtCodAnaliticoIni._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtCodAnaliticoIni._CrearManteSiCodigoNoExiste = true;
          this.txtCodAnaliticoIni._DesactivarRespuestasAutomaticas = false;
          this.txtCodAnaliticoIni._DescripcionError = "";
          this.txtCodAnaliticoIni._DescripcionOpcional = null;
          this.txtCodAnaliticoIni._EditMode = false;
          this.txtCodAnaliticoIni._EsOpcionalConfigUser = false;
          this.txtCodAnaliticoIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtCodAnaliticoIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodAnaliticoIni._ListaTodosCodigos")));
          this.txtCodAnaliticoIni._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtCodAnaliticoIni._Mostrar_Mensaje = true;
          this.txtCodAnaliticoIni._PermitirConfigUser = true;
          this.txtCodAnaliticoIni._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtCodAnaliticoIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtCodAnaliticoIni._UsuarioPermiteConfigUser = false;
          this.txtCodAnaliticoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtCodAnaliticoIni.Location = new System.Drawing.Point(240, 140);
          this.txtCodAnaliticoIni.Margin = new System.Windows.Forms.Padding(2);
          this.txtCodAnaliticoIni.Name = "txtCodAnaliticoIni";
          this.txtCodAnaliticoIni.Size = new System.Drawing.Size(330, 25);
          this.txtCodAnaliticoIni.TabIndex = 49;
          // 
          // txtCodAnaliticoFin
          // 
          this.txtCodAnaliticoFin._Alto_Despleg_Combo = 106;
          this.txtCodAnaliticoFin._Ancho_Despleg_Combo = 197;
          this.txtCodAnaliticoFin._AnchoCombo = 0;
          this.txtCodAnaliticoFin._Autoload_Mante_FirstValue = false;
          this.txtCodAnaliticoFin._CaracterAncho = ' ';
          this.txtCodAnaliticoFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodAnaliticoFin._ColumnasMultiLine")));
          this.txtCodAnaliticoFin._Consultar_Usuario_Seleccion_Multiple = true;
          this.txtCodAnaliticoFin._CrearManteSiCodigoNoExiste = true;
          this.txtCodAnaliticoFin._DesactivarRespuestasAutomaticas = false;
          this.txtCodAnaliticoFin._DescripcionError = "";
          this.txtCodAnaliticoFin._DescripcionOpcional = null;
          this.txtCodAnaliticoFin._EditMode = false;
          this.txtCodAnaliticoFin._EsOpcionalConfigUser = false;
          this.txtCodAnaliticoFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtCodAnaliticoFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodAnaliticoFin._ListaTodosCodigos")));
          this.txtCodAnaliticoFin._MensajeNoSePuedeCrear = "El código no es válido.";
          this.txtCodAnaliticoFin._Mostrar_Mensaje = true;
          this.txtCodAnaliticoFin._PermitirConfigUser = true;
          this.txtCodAnaliticoFin._PermitirFiltradoAutomaticoTextoParcial = true;
          this.txtCodAnaliticoFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
          this.txtCodAnaliticoFin._UsuarioPermiteConfigUser = false;
          this.txtCodAnaliticoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.txtCodAnaliticoFin.Location = new System.Drawing.Point(662, 140);
          this.txtCodAnaliticoFin.Margin = new System.Windows.Forms.Padding(2);
          this.txtCodAnaliticoFin.Name = "txtCodAnaliticoFin";
          this.txtCodAnaliticoFin.Size = new System.Drawing.Size(330, 25);
          this.txtCodAnaliticoFin.TabIndex = 50;
          // 
          // lblCodAnaliticoIni
          // 
          this.lblCodAnaliticoIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
          this.lblCodAnaliticoIni.AutoSize = true;
          this.lblCodAnaliticoIni.Font = new System.Drawing.Font("Arial", 9.5F);
          this.lblCodAnaliticoIni.Location = new System.Drawing.Point(182, 143);
          this.lblCodAnaliticoIni.Name = "lblCodAnaliticoIni";
          this.lblCodAnaliticoIni.Size = new System.Drawing.Size(44, 16);
          this.lblCodAnaliticoIni.TabIndex = 51;
          this.lblCodAnaliticoIni.Text = "Desde";
          // 
          // BusquedaAsientosAnalitica
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add((System.Windows.Forms.Control)this.ewpanelGeneral);
          this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
          this.Name = "BusquedaAsientosAnalitica";
          this.Size = new System.Drawing.Size(1147, 338);
          this.ewpanelGeneral.ResumeLayout(false);
          this.ewpanelGeneral.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).EndInit();
          this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelGeneral;
        private brinoria.objetos.ewlabel lblNivel1;
        private brinoria.objetos.ewlabel lblPlanes;
        private brinoria.objetos.ewlabel lblAnalitica;
        private brinoria.objetos.ewlabel lblPlanesIni;
        private brinoria.objetos.ewlabel lblPlanesFin;
        private brinoria.objetos.ewlabel lblNivel1Fin;
        private brinoria.objetos.ewlabel lblNivel1Ini;

        private brinoria.objetos.ewlabel lblNivel2Fin;
        private brinoria.objetos.ewlabel lblNivel2Ini;
        private brinoria.objetos.ewlabel lblNivel2;
        private brinoria.objetos.ewlabel lblCodigosAnaliticos;
        private brinoria.objetos.ewlabel lblImporteFin;
        private brinoria.objetos.txtImporte txtImporteFin;
        private brinoria.objetos.ewlabel lblImporteIni;
        private brinoria.objetos.txtImporte txtImporteIni;
        private brinoria.objetos.ewlabel lblImporte;
        private brinoria.objetos.ewlabel lblCodAnaliticoFin;
        private CallaBex.Controls.ComboBox cbAnalitica;
        private brinoria.txtbox.UserControls.txtPlanAnalitico txtPlanesFin;
        private brinoria.txtbox.UserControls.txtPlanAnalitico txtPlanesIni;
        private brinoria.txtbox.UserControls.txtAnaliticaNivel2 txtNivel2Fin;
        private brinoria.txtbox.UserControls.txtAnaliticaNivel2 txtNivel2Ini;
        private brinoria.txtbox.UserControls.txtAnaliticaNivel txtNivel1Fin;
        private brinoria.txtbox.UserControls.txtAnaliticaNivel txtNivel1Ini;
        private brinoria.txtbox.UserControls.txtAnaliticaNivel1 txtAnaliticaNivel11;
        private brinoria.txtbox.UserControls.txtCodAnalitico txtCodAnaliticoIni;
        private brinoria.txtbox.UserControls.txtCodAnalitico txtCodAnaliticoFin;
        private brinoria.objetos.ewlabel lblCodAnaliticoIni;
    }
}
