namespace brinoria.contablidad
{
    partial class BusquedaAsientosFraRecibida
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.contablidad.BusquedaAsientosFraRecibida));
            this.ewpanelGeneral = new brinoria.objetos.ewpanel();
            this.txtReferenciaCatastral2 = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.txtReferenciaCatastral1 = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.txtDescripcion = new brinoria.objetos.ewtextbox();
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.txtNumFraRecibidaIni = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.txtNumFraRecibidaFin = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.lblFecExpedicionIni = new brinoria.objetos.ewlabel();
            this.txtFecExpedicionIni = new brinoria.objetos.ewdatetime();
            this.lblFecExpedicionFin = new brinoria.objetos.ewlabel();
            this.txtFecExpedicionFin = new brinoria.objetos.ewdatetime();
            this.lblFecExpedicion = new brinoria.objetos.ewlabel();
            this.lblRefCatastral = new brinoria.objetos.ewlabel();
            this.txtCIF = new brinoria.objetos.ewtextbox();
            this.lblCIF = new brinoria.objetos.ewlabel();
            this.lblFraRecibidaFin = new brinoria.objetos.ewlabel();
            this.lblFraRecibidaIni = new brinoria.objetos.ewlabel();
            this.lblFecOperacionIni = new brinoria.objetos.ewlabel();
            this.txtFecOperacionIni = new brinoria.objetos.ewdatetime();
            this.lblFecOperacionFin = new brinoria.objetos.ewlabel();
            this.txtFecOperacionFin = new brinoria.objetos.ewdatetime();
            this.lblRefCastastralIni = new brinoria.objetos.ewlabel();
            this.lblRefCastastralFin = new brinoria.objetos.ewlabel();
            this.lblFecOperacion = new brinoria.objetos.ewlabel();
            this.lblFraRecibida = new brinoria.objetos.ewlabel();
            this.ewpanelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelGeneral
            // 
            this.ewpanelGeneral.Controls.Add(this.txtReferenciaCatastral2);
            this.ewpanelGeneral.Controls.Add(this.txtReferenciaCatastral1);
            this.ewpanelGeneral.Controls.Add(this.txtDescripcion);
            this.ewpanelGeneral.Controls.Add(this.lblDescripcion);
            this.ewpanelGeneral.Controls.Add(this.txtNumFraRecibidaIni);
            this.ewpanelGeneral.Controls.Add(this.txtNumFraRecibidaFin);
            this.ewpanelGeneral.Controls.Add(this.lblFecExpedicionIni);
            this.ewpanelGeneral.Controls.Add(this.txtFecExpedicionIni);
            this.ewpanelGeneral.Controls.Add(this.lblFecExpedicionFin);
            this.ewpanelGeneral.Controls.Add(this.txtFecExpedicionFin);
            this.ewpanelGeneral.Controls.Add(this.lblFecExpedicion);
            this.ewpanelGeneral.Controls.Add(this.lblRefCatastral);
            this.ewpanelGeneral.Controls.Add(this.txtCIF);
            this.ewpanelGeneral.Controls.Add(this.lblCIF);
            this.ewpanelGeneral.Controls.Add(this.lblFraRecibidaFin);
            this.ewpanelGeneral.Controls.Add(this.lblFraRecibidaIni);
            this.ewpanelGeneral.Controls.Add(this.lblFecOperacionIni);
            this.ewpanelGeneral.Controls.Add(this.txtFecOperacionIni);
            this.ewpanelGeneral.Controls.Add(this.lblFecOperacionFin);
            this.ewpanelGeneral.Controls.Add(this.txtFecOperacionFin);
            this.ewpanelGeneral.Controls.Add(this.lblRefCastastralIni);
            this.ewpanelGeneral.Controls.Add(this.lblRefCastastralFin);
            this.ewpanelGeneral.Controls.Add(this.lblFecOperacion);
            this.ewpanelGeneral.Controls.Add(this.lblFraRecibida);
            this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewpanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelGeneral.Name = "ewpanelGeneral";
            this.ewpanelGeneral.Size = new System.Drawing.Size(1144, 338);
            this.ewpanelGeneral.TabIndex = 0;
            this.ewpanelGeneral.Paint += new System.Windows.Forms.PaintEventHandler(this.ewpanelGeneral_Paint);
            // 
            // txtReferenciaCatastral2
            // 
            this.txtReferenciaCatastral2._Alto_Despleg_Combo = 106;
            this.txtReferenciaCatastral2._Ancho_Despleg_Combo = 197;
            this.txtReferenciaCatastral2._AnchoCombo = 0;
            this.txtReferenciaCatastral2._Autoload_Mante_FirstValue = false;
            this.txtReferenciaCatastral2._CaracterAncho = ' ';
            this.txtReferenciaCatastral2._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtReferenciaCatastral2._ColumnasMultiLine")));
            this.txtReferenciaCatastral2._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferenciaCatastral2._CrearManteSiCodigoNoExiste = true;
            this.txtReferenciaCatastral2._DesactivarRespuestasAutomaticas = false;
            this.txtReferenciaCatastral2._DescripcionError = "";
            this.txtReferenciaCatastral2._DescripcionOpcional = null;
            this.txtReferenciaCatastral2._EditMode = false;
            this.txtReferenciaCatastral2._EsOpcionalConfigUser = false;
            this.txtReferenciaCatastral2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReferenciaCatastral2._ListaTodosCodigos")));
            this.txtReferenciaCatastral2._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtReferenciaCatastral2._Mostrar_Mensaje = true;
            this.txtReferenciaCatastral2._PermitirConfigUser = true;
            this.txtReferenciaCatastral2._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtReferenciaCatastral2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferenciaCatastral2._UsuarioPermiteConfigUser = false;
            this.txtReferenciaCatastral2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral2.Location = new System.Drawing.Point(670, 178);
            this.txtReferenciaCatastral2.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferenciaCatastral2.Name = "txtReferenciaCatastral2";
            this.txtReferenciaCatastral2.Size = new System.Drawing.Size(330, 25);
            this.txtReferenciaCatastral2.TabIndex = 23;
            // 
            // txtReferenciaCatastral1
            // 
            this.txtReferenciaCatastral1._Alto_Despleg_Combo = 106;
            this.txtReferenciaCatastral1._Ancho_Despleg_Combo = 197;
            this.txtReferenciaCatastral1._AnchoCombo = 0;
            this.txtReferenciaCatastral1._Autoload_Mante_FirstValue = false;
            this.txtReferenciaCatastral1._CaracterAncho = ' ';
            this.txtReferenciaCatastral1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtReferenciaCatastral1._ColumnasMultiLine")));
            this.txtReferenciaCatastral1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferenciaCatastral1._CrearManteSiCodigoNoExiste = true;
            this.txtReferenciaCatastral1._DesactivarRespuestasAutomaticas = false;
            this.txtReferenciaCatastral1._DescripcionError = "";
            this.txtReferenciaCatastral1._DescripcionOpcional = null;
            this.txtReferenciaCatastral1._EditMode = false;
            this.txtReferenciaCatastral1._EsOpcionalConfigUser = false;
            this.txtReferenciaCatastral1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReferenciaCatastral1._ListaTodosCodigos")));
            this.txtReferenciaCatastral1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtReferenciaCatastral1._Mostrar_Mensaje = true;
            this.txtReferenciaCatastral1._PermitirConfigUser = true;
            this.txtReferenciaCatastral1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtReferenciaCatastral1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferenciaCatastral1._UsuarioPermiteConfigUser = false;
            this.txtReferenciaCatastral1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral1.Location = new System.Drawing.Point(262, 178);
            this.txtReferenciaCatastral1.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferenciaCatastral1.Name = "txtReferenciaCatastral1";
            this.txtReferenciaCatastral1.Size = new System.Drawing.Size(330, 25);
            this.txtReferenciaCatastral1.TabIndex = 21;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._DescripcionError = "";
            this.txtDescripcion._DescripcionOpcional = null;
            this.txtDescripcion._EditMode = false;
            this.txtDescripcion._ErrorValidation = false;
            this.txtDescripcion._EsOpcionalConfigUser = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._PermitirConfigUser = true;
            this.txtDescripcion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion._Tooltip = "";
            this.txtDescripcion._UsuarioPermiteConfigUser = false;
            this.txtDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDescripcion.Location = new System.Drawing.Point(262, 144);
            this.txtDescripcion.MaxLength = 10;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(356, 24);
            this.txtDescripcion.TabIndex = 18;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDescripcion.Location = new System.Drawing.Point(24, 147);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(123, 17);
            this.lblDescripcion.TabIndex = 17;
            this.lblDescripcion.Text = "Descripción factura:";
            // 
            // txtNumFraRecibidaIni
            // 
            this.txtNumFraRecibidaIni._Factura = "          ";
            this.txtNumFraRecibidaIni._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraRecibidaIni._Letra = "";
            this.txtNumFraRecibidaIni._ModoCompras = false;
            this.txtNumFraRecibidaIni._ModoRectificativaVentas = false;
            this.txtNumFraRecibidaIni._Numero = "";
            this.txtNumFraRecibidaIni._ReadOnly = false;
            this.txtNumFraRecibidaIni._Valor_Vacio = false;
            this.txtNumFraRecibidaIni.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraRecibidaIni.Location = new System.Drawing.Point(258, 78);
            this.txtNumFraRecibidaIni.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFraRecibidaIni.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumFraRecibidaIni.Name = "txtNumFraRecibidaIni";
            this.txtNumFraRecibidaIni.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraRecibidaIni.Size = new System.Drawing.Size(200, 34);
            this.txtNumFraRecibidaIni.TabIndex = 12;
            // 
            // txtNumFraRecibidaFin
            // 
            this.txtNumFraRecibidaFin._Factura = "          ";
            this.txtNumFraRecibidaFin._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraRecibidaFin._Letra = "";
            this.txtNumFraRecibidaFin._ModoCompras = false;
            this.txtNumFraRecibidaFin._ModoRectificativaVentas = false;
            this.txtNumFraRecibidaFin._Numero = "";
            this.txtNumFraRecibidaFin._ReadOnly = false;
            this.txtNumFraRecibidaFin._Valor_Vacio = false;
            this.txtNumFraRecibidaFin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraRecibidaFin.Location = new System.Drawing.Point(670, 80);
            this.txtNumFraRecibidaFin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFraRecibidaFin.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumFraRecibidaFin.Name = "txtNumFraRecibidaFin";
            this.txtNumFraRecibidaFin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraRecibidaFin.Size = new System.Drawing.Size(200, 34);
            this.txtNumFraRecibidaFin.TabIndex = 14;
            // 
            // lblFecExpedicionIni
            // 
            this.lblFecExpedicionIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecExpedicionIni.AutoSize = true;
            this.lblFecExpedicionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFecExpedicionIni.Location = new System.Drawing.Point(201, 23);
            this.lblFecExpedicionIni.Name = "lblFecExpedicionIni";
            this.lblFecExpedicionIni.Size = new System.Drawing.Size(44, 16);
            this.lblFecExpedicionIni.TabIndex = 1;
            this.lblFecExpedicionIni.Text = "Desde";
            // 
            // txtFecExpedicionIni
            // 
            this.txtFecExpedicionIni._ErrorValidation = false;
            this.txtFecExpedicionIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecExpedicionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecExpedicionIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecExpedicionIni.Location = new System.Drawing.Point(262, 20);
            this.txtFecExpedicionIni.Name = "txtFecExpedicionIni";
            this.txtFecExpedicionIni.Size = new System.Drawing.Size(120, 22);
            this.txtFecExpedicionIni.TabIndex = 2;
            // 
            // lblFecExpedicionFin
            // 
            this.lblFecExpedicionFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecExpedicionFin.AutoSize = true;
            this.lblFecExpedicionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFecExpedicionFin.Location = new System.Drawing.Point(615, 26);
            this.lblFecExpedicionFin.Name = "lblFecExpedicionFin";
            this.lblFecExpedicionFin.Size = new System.Drawing.Size(41, 16);
            this.lblFecExpedicionFin.TabIndex = 3;
            this.lblFecExpedicionFin.Text = "Hasta";
            // 
            // txtFecExpedicionFin
            // 
            this.txtFecExpedicionFin._ErrorValidation = false;
            this.txtFecExpedicionFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecExpedicionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecExpedicionFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecExpedicionFin.Location = new System.Drawing.Point(673, 23);
            this.txtFecExpedicionFin.Name = "txtFecExpedicionFin";
            this.txtFecExpedicionFin.Size = new System.Drawing.Size(120, 22);
            this.txtFecExpedicionFin.TabIndex = 4;
            // 
            // lblFecExpedicion
            // 
            this.lblFecExpedicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecExpedicion.AutoSize = true;
            this.lblFecExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecExpedicion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFecExpedicion.Location = new System.Drawing.Point(24, 22);
            this.lblFecExpedicion.Name = "lblFecExpedicion";
            this.lblFecExpedicion.Size = new System.Drawing.Size(156, 17);
            this.lblFecExpedicion.TabIndex = 0;
            this.lblFecExpedicion.Text = "Fecha factura/expedición:";
            // 
            // lblRefCatastral
            // 
            this.lblRefCatastral._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRefCatastral.AutoSize = true;
            this.lblRefCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRefCatastral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRefCatastral.Location = new System.Drawing.Point(24, 179);
            this.lblRefCatastral.Name = "lblRefCatastral";
            this.lblRefCatastral.Size = new System.Drawing.Size(125, 17);
            this.lblRefCatastral.TabIndex = 19;
            this.lblRefCatastral.Text = "Referencia catastral:";
            // 
            // txtCIF
            // 
            this.txtCIF._CanChangeStyle = false;
            this.txtCIF._DescripcionError = "";
            this.txtCIF._DescripcionOpcional = null;
            this.txtCIF._EditMode = false;
            this.txtCIF._ErrorValidation = false;
            this.txtCIF._EsOpcionalConfigUser = false;
            this.txtCIF._NoMostrarTecladoTactil = false;
            this.txtCIF._PasswordChar = '\0';
            this.txtCIF._PermitirConfigUser = true;
            this.txtCIF._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCIF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtCIF._SoloNumeros = false;
            this.txtCIF._Tactil_Teclat_Numeric = false;
            this.txtCIF._Tooltip = "";
            this.txtCIF._UsuarioPermiteConfigUser = false;
            this.txtCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCIF.Location = new System.Drawing.Point(262, 114);
            this.txtCIF.MaxLength = 10;
            this.txtCIF.Name = "txtCIF";
            this.txtCIF.Size = new System.Drawing.Size(356, 24);
            this.txtCIF.TabIndex = 16;
            // 
            // lblCIF
            // 
            this.lblCIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCIF.AutoSize = true;
            this.lblCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCIF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCIF.Location = new System.Drawing.Point(24, 117);
            this.lblCIF.Name = "lblCIF";
            this.lblCIF.Size = new System.Drawing.Size(72, 17);
            this.lblCIF.TabIndex = 15;
            this.lblCIF.Text = "CIF factura:";
            // 
            // lblFraRecibidaFin
            // 
            this.lblFraRecibidaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFraRecibidaFin.AutoSize = true;
            this.lblFraRecibidaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFraRecibidaFin.Location = new System.Drawing.Point(616, 88);
            this.lblFraRecibidaFin.Name = "lblFraRecibidaFin";
            this.lblFraRecibidaFin.Size = new System.Drawing.Size(41, 16);
            this.lblFraRecibidaFin.TabIndex = 13;
            this.lblFraRecibidaFin.Text = "Hasta";
            // 
            // lblFraRecibidaIni
            // 
            this.lblFraRecibidaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFraRecibidaIni.AutoSize = true;
            this.lblFraRecibidaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFraRecibidaIni.Location = new System.Drawing.Point(201, 85);
            this.lblFraRecibidaIni.Name = "lblFraRecibidaIni";
            this.lblFraRecibidaIni.Size = new System.Drawing.Size(44, 16);
            this.lblFraRecibidaIni.TabIndex = 11;
            this.lblFraRecibidaIni.Text = "Desde";
            // 
            // lblFecOperacionIni
            // 
            this.lblFecOperacionIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecOperacionIni.AutoSize = true;
            this.lblFecOperacionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFecOperacionIni.Location = new System.Drawing.Point(201, 53);
            this.lblFecOperacionIni.Name = "lblFecOperacionIni";
            this.lblFecOperacionIni.Size = new System.Drawing.Size(44, 16);
            this.lblFecOperacionIni.TabIndex = 6;
            this.lblFecOperacionIni.Text = "Desde";
            // 
            // txtFecOperacionIni
            // 
            this.txtFecOperacionIni._ErrorValidation = false;
            this.txtFecOperacionIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecOperacionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecOperacionIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecOperacionIni.Location = new System.Drawing.Point(262, 50);
            this.txtFecOperacionIni.Name = "txtFecOperacionIni";
            this.txtFecOperacionIni.Size = new System.Drawing.Size(120, 22);
            this.txtFecOperacionIni.TabIndex = 7;
            // 
            // lblFecOperacionFin
            // 
            this.lblFecOperacionFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecOperacionFin.AutoSize = true;
            this.lblFecOperacionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFecOperacionFin.Location = new System.Drawing.Point(616, 56);
            this.lblFecOperacionFin.Name = "lblFecOperacionFin";
            this.lblFecOperacionFin.Size = new System.Drawing.Size(41, 16);
            this.lblFecOperacionFin.TabIndex = 8;
            this.lblFecOperacionFin.Text = "Hasta";
            // 
            // txtFecOperacionFin
            // 
            this.txtFecOperacionFin._ErrorValidation = false;
            this.txtFecOperacionFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecOperacionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecOperacionFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecOperacionFin.Location = new System.Drawing.Point(673, 53);
            this.txtFecOperacionFin.Name = "txtFecOperacionFin";
            this.txtFecOperacionFin.Size = new System.Drawing.Size(120, 22);
            this.txtFecOperacionFin.TabIndex = 9;
            // 
            // lblRefCastastralIni
            // 
            this.lblRefCastastralIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRefCastastralIni.AutoSize = true;
            this.lblRefCastastralIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRefCastastralIni.Location = new System.Drawing.Point(200, 182);
            this.lblRefCastastralIni.Name = "lblRefCastastralIni";
            this.lblRefCastastralIni.Size = new System.Drawing.Size(45, 17);
            this.lblRefCastastralIni.TabIndex = 20;
            this.lblRefCastastralIni.Text = "Desde";
            // 
            // lblRefCastastralFin
            // 
            this.lblRefCastastralFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRefCastastralFin.AutoSize = true;
            this.lblRefCastastralFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRefCastastralFin.Location = new System.Drawing.Point(615, 179);
            this.lblRefCastastralFin.Name = "lblRefCastastralFin";
            this.lblRefCastastralFin.Size = new System.Drawing.Size(41, 17);
            this.lblRefCastastralFin.TabIndex = 22;
            this.lblRefCastastralFin.Text = "Hasta";
            // 
            // lblFecOperacion
            // 
            this.lblFecOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecOperacion.AutoSize = true;
            this.lblFecOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecOperacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFecOperacion.Location = new System.Drawing.Point(24, 52);
            this.lblFecOperacion.Name = "lblFecOperacion";
            this.lblFecOperacion.Size = new System.Drawing.Size(107, 17);
            this.lblFecOperacion.TabIndex = 5;
            this.lblFecOperacion.Text = "Fecha operación:";
            // 
            // lblFraRecibida
            // 
            this.lblFraRecibida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFraRecibida.AutoSize = true;
            this.lblFraRecibida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFraRecibida.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFraRecibida.Location = new System.Drawing.Point(24, 82);
            this.lblFraRecibida.Name = "lblFraRecibida";
            this.lblFraRecibida.Size = new System.Drawing.Size(100, 17);
            this.lblFraRecibida.TabIndex = 10;
            this.lblFraRecibida.Text = "Factura emitida:";
            // 
            // BusquedaAsientosFraRecibida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelGeneral);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BusquedaAsientosFraRecibida";
            this.Size = new System.Drawing.Size(1147, 338);
            this.ewpanelGeneral.ResumeLayout(false);
            this.ewpanelGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelGeneral;
        private brinoria.objetos.ewlabel lblFraRecibida;
        private brinoria.objetos.ewlabel lblFecOperacion;
        private brinoria.objetos.ewlabel lblRefCastastralIni;
        private brinoria.objetos.ewlabel lblRefCastastralFin;
        private brinoria.objetos.ewlabel lblFecOperacionIni;
        private brinoria.objetos.ewdatetime txtFecOperacionIni;
        private brinoria.objetos.ewlabel lblFecOperacionFin;
        private brinoria.objetos.ewdatetime txtFecOperacionFin;
        private brinoria.objetos.ewlabel lblFraRecibidaFin;
        private brinoria.objetos.ewlabel lblFraRecibidaIni;
        private brinoria.objetos.ewlabel lblCIF;
        private brinoria.objetos.ewtextbox txtCIF;
        private brinoria.objetos.ewlabel lblRefCatastral;
        private brinoria.objetos.ewlabel lblFecExpedicionIni;
        private brinoria.objetos.ewdatetime txtFecExpedicionIni;
        private brinoria.objetos.ewlabel lblFecExpedicionFin;
        private brinoria.objetos.ewdatetime txtFecExpedicionFin;
        private brinoria.objetos.ewlabel lblFecExpedicion;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraRecibidaIni;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraRecibidaFin;
        private brinoria.objetos.ewtextbox txtDescripcion;
        private brinoria.objetos.ewlabel lblDescripcion;
        private txtbox.UserControls.txtReferenciaCatastral txtReferenciaCatastral2;
        private txtbox.UserControls.txtReferenciaCatastral txtReferenciaCatastral1;
    }
}
