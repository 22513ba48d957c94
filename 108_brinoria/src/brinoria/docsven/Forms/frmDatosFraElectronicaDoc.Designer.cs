namespace brinoria.docsven.Forms
{
    partial class frmDatosFraElectronicaDoc
    {
        /// <summary>
        /// Variable del diseñador requerida.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosFraElectronicaDoc));
            this.ewchUtilizarExtXsig = new brinoria.objetos.ewcheckbox();
            this.ewlblPlantillaFacturae = new brinoria.objetos.ewlabel();
            this.ewpanelFormatoFichero = new brinoria.objetos.ewpanel();
            this.txtPleFact = new brinoria.txtbox.UserControls.txtPleFact();
            this.ewlblFormato = new brinoria.objetos.ewlabel();
            this.ewCmbFormatoFrae = new brinoria.objetos.ewComboFacturae();
            this.cmdInfoFormato = new brinoria.botones.UserControls.btInfo();
            this.ewPanelTituloFormatoFichero = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloContenidoFichero = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelContenidoFichero = new brinoria.objetos.ewpanel();
            this.cuentaBancariaIngresoFraElectronica = new brinoria.cliente.UserControls.CuentaBancariaIngresoFraElectronica();
            this.ewchIncluirComentarios = new brinoria.objetos.ewcheckbox();
            this.btCentrosAdmin = new brinoria.objetos.ewbutton();
            this.ewPanelTituloEnvioFraElectrEmail = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEnvioFraElectrPorEmail = new brinoria.objetos.ewpanel();
            this.ewchEnviarFraElectrEmail = new brinoria.objetos.ewcheckbox();
            this.ewChEnvioAut = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloEmailDestino = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewradioEmailCliente = new brinoria.objetos.ewradiobutton();
            this.ewcmbEmail = new brinoria.objetos.ewcombobox();
            this.ewradioOtroEmail = new brinoria.objetos.ewradiobutton();
            this.ewtxtOtroEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.btManteClientes = new brinoria.botones.btManteClientes();
            this.ewLblNombreContacto = new brinoria.objetos.ewlabel();
            this.ewtxtNombreContacto = new brinoria.objetos.ewtextbox();
            this.ewchAdjuntarFacturaPdf = new brinoria.objetos.ewcheckbox();
            this.ewcmbTiposExport = new brinoria.objetos.ewcombobox();
            this.ewchMarcarImpreso = new brinoria.objetos.ewcheckbox();
            this.ewLblPlantillaComunicado = new brinoria.objetos.ewlabel();
            this.txtPlantillaComunicados = new brinoria.txtbox.UserControls.txtPlantillasComunicados();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelFormatoFichero.SuspendLayout();
            this.ewPanelTituloFormatoFichero.SuspendLayout();
            this.ewPanelTituloContenidoFichero.SuspendLayout();
            this.ewpanelContenidoFichero.SuspendLayout();
            this.ewPanelTituloEnvioFraElectrEmail.SuspendLayout();
            this.ewpanelEnvioFraElectrPorEmail.SuspendLayout();
            this.ewPanelTituloEmailDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(481, 617);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(502, 617);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(356, 617);
            this.btDocAceptar1.TabIndex = 4;
            // 
            // ewchUtilizarExtXsig
            // 
            this.ewchUtilizarExtXsig._DescripcionError = "";
            this.ewchUtilizarExtXsig._DescripcionOpcional = null;
            this.ewchUtilizarExtXsig._EditMode = false;
            this.ewchUtilizarExtXsig._EsOpcionalConfigUser = false;
            this.ewchUtilizarExtXsig._GuardarEnSettings = false;
            this.ewchUtilizarExtXsig._OpcionConfiguracion = "";
            this.ewchUtilizarExtXsig._PermitirConfigUser = true;
            this.ewchUtilizarExtXsig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchUtilizarExtXsig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchUtilizarExtXsig._UsuarioPermiteConfigUser = false;
            this.ewchUtilizarExtXsig.AutoSize = true;
            this.ewchUtilizarExtXsig.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewchUtilizarExtXsig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchUtilizarExtXsig.Location = new System.Drawing.Point(342, 39);
            this.ewchUtilizarExtXsig.Name = "ewchUtilizarExtXsig";
            this.ewchUtilizarExtXsig.Size = new System.Drawing.Size(156, 21);
            this.ewchUtilizarExtXsig.TabIndex = 2;
            this.ewchUtilizarExtXsig.Text = "Utilizar extensión .xsig";
            this.ewchUtilizarExtXsig.UseVisualStyleBackColor = true;
            // 
            // ewlblPlantillaFacturae
            // 
            this.ewlblPlantillaFacturae._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPlantillaFacturae.AutoSize = true;
            this.ewlblPlantillaFacturae.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPlantillaFacturae.Location = new System.Drawing.Point(14, 7);
            this.ewlblPlantillaFacturae.Name = "ewlblPlantillaFacturae";
            this.ewlblPlantillaFacturae.Size = new System.Drawing.Size(55, 17);
            this.ewlblPlantillaFacturae.TabIndex = 11;
            this.ewlblPlantillaFacturae.Text = "Plantilla:";
            // 
            // ewpanelFormatoFichero
            // 
            this.ewpanelFormatoFichero.Controls.Add(this.ewlblPlantillaFacturae);
            this.ewpanelFormatoFichero.Controls.Add(this.txtPleFact);
            this.ewpanelFormatoFichero.Controls.Add(this.ewlblFormato);
            this.ewpanelFormatoFichero.Controls.Add(this.ewCmbFormatoFrae);
            this.ewpanelFormatoFichero.Controls.Add(this.cmdInfoFormato);
            this.ewpanelFormatoFichero.Controls.Add(this.ewchUtilizarExtXsig);
            this.ewpanelFormatoFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFormatoFichero.Location = new System.Drawing.Point(9, 36);
            this.ewpanelFormatoFichero.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanelFormatoFichero.Name = "ewpanelFormatoFichero";
            this.ewpanelFormatoFichero.Size = new System.Drawing.Size(597, 69);
            this.ewpanelFormatoFichero.TabIndex = 0;
            this.ewpanelFormatoFichero.TabStop = true;
            // 
            // txtPleFact
            // 
            this.txtPleFact._Alto_Despleg_Combo = 106;
            this.txtPleFact._Ancho_Despleg_Combo = 197;
            this.txtPleFact._AnchoCombo = 0;
            this.txtPleFact._Autoload_Mante_FirstValue = false;
            this.txtPleFact._Browser_Condicion = "empresa = \'\' and basep = cast(0 as bit)";
            this.txtPleFact._CaracterAncho = ' ';
            this.txtPleFact._cEmpresa = "";
            this.txtPleFact._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPleFact._ColumnasMultiLine")));
            this.txtPleFact._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPleFact._CrearManteSiCodigoNoExiste = true;
            this.txtPleFact._DescripcionError = "";
            this.txtPleFact._DescripcionOpcional = null;
            this.txtPleFact._EditMode = false;
            this.txtPleFact._EsOpcionalConfigUser = false;
            this.txtPleFact._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPleFact._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPleFact._ListaTodosCodigos")));
            this.txtPleFact._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPleFact._Mostrar_Mensaje = true;
            this.txtPleFact._PermitirConfigUser = true;
            this.txtPleFact._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPleFact._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPleFact._UsuarioPermiteConfigUser = false;
            this.txtPleFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPleFact.Location = new System.Drawing.Point(85, 4);
            this.txtPleFact.Margin = new System.Windows.Forms.Padding(2);
            this.txtPleFact.Name = "txtPleFact";
            this.txtPleFact.Size = new System.Drawing.Size(474, 25);
            this.txtPleFact.TabIndex = 0;
            // 
            // ewlblFormato
            // 
            this.ewlblFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFormato.AutoSize = true;
            this.ewlblFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFormato.Location = new System.Drawing.Point(14, 39);
            this.ewlblFormato.Name = "ewlblFormato";
            this.ewlblFormato.Size = new System.Drawing.Size(60, 17);
            this.ewlblFormato.TabIndex = 12;
            this.ewlblFormato.Text = "Formato:";
            // 
            // ewCmbFormatoFrae
            // 
            this.ewCmbFormatoFrae._DescripcionError = "";
            this.ewCmbFormatoFrae._DescripcionOpcional = null;
            this.ewCmbFormatoFrae._EditMode = false;
            this.ewCmbFormatoFrae._ErrorValidation = false;
            this.ewCmbFormatoFrae._EsOpcionalConfigUser = false;
            this.ewCmbFormatoFrae._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbFormatoFrae._PermitirConfigUser = true;
            this.ewCmbFormatoFrae._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbFormatoFrae._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbFormatoFrae._UsuarioPermiteConfigUser = false;
            this.ewCmbFormatoFrae.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbFormatoFrae.DisplayMember = "nombre";
            this.ewCmbFormatoFrae.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbFormatoFrae.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbFormatoFrae.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbFormatoFrae.FormattingEnabled = true;
            this.ewCmbFormatoFrae.Location = new System.Drawing.Point(85, 36);
            this.ewCmbFormatoFrae.Name = "ewCmbFormatoFrae";
            this.ewCmbFormatoFrae.Size = new System.Drawing.Size(153, 24);
            this.ewCmbFormatoFrae.TabIndex = 1;
            this.ewCmbFormatoFrae.ValueMember = "id";
            // 
            // cmdInfoFormato
            // 
            this.cmdInfoFormato._NavegadorExterno = false;
            this.cmdInfoFormato._UrlMasInformacion = null;
            this.cmdInfoFormato._UrlWeb = null;
            this.cmdInfoFormato.Location = new System.Drawing.Point(240, 36);
            this.cmdInfoFormato.Margin = new System.Windows.Forms.Padding(0);
            this.cmdInfoFormato.Name = "cmdInfoFormato";
            this.cmdInfoFormato.Size = new System.Drawing.Size(27, 27);
            this.cmdInfoFormato.TabIndex = 20;
            // 
            // ewPanelTituloFormatoFichero
            // 
            // 
            // ewPanelTituloFormatoFichero._Panel
            // 
            this.ewPanelTituloFormatoFichero._Panel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFormatoFichero._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFormatoFichero._Panel.Name = "_Panel";
            this.ewPanelTituloFormatoFichero._Panel.Size = new System.Drawing.Size(598, 10);
            this.ewPanelTituloFormatoFichero._Panel.TabIndex = 1;
            this.ewPanelTituloFormatoFichero._Titulo = "Formato del fichero factura electrónica";
            this.ewPanelTituloFormatoFichero.AllowDrop = true;
            this.ewPanelTituloFormatoFichero.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFormatoFichero.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFormatoFichero.Location = new System.Drawing.Point(9, 8);
            this.ewPanelTituloFormatoFichero.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFormatoFichero.Name = "ewPanelTituloFormatoFichero";
            this.ewPanelTituloFormatoFichero.Size = new System.Drawing.Size(598, 28);
            this.ewPanelTituloFormatoFichero.TabIndex = 19;
            this.ewPanelTituloFormatoFichero.TabStop = false;
            // 
            // ewPanelTituloContenidoFichero
            // 
            // 
            // ewPanelTituloContenidoFichero._Panel
            // 
            this.ewPanelTituloContenidoFichero._Panel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContenidoFichero._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContenidoFichero._Panel.Name = "_Panel";
            this.ewPanelTituloContenidoFichero._Panel.Size = new System.Drawing.Size(598, 10);
            this.ewPanelTituloContenidoFichero._Panel.TabIndex = 1;
            this.ewPanelTituloContenidoFichero._Titulo = "Contenido del fichero de factura electrónica";
            this.ewPanelTituloContenidoFichero.AllowDrop = true;
            this.ewPanelTituloContenidoFichero.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContenidoFichero.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContenidoFichero.Location = new System.Drawing.Point(8, 110);
            this.ewPanelTituloContenidoFichero.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloContenidoFichero.Name = "ewPanelTituloContenidoFichero";
            this.ewPanelTituloContenidoFichero.Size = new System.Drawing.Size(598, 28);
            this.ewPanelTituloContenidoFichero.TabIndex = 20;
            this.ewPanelTituloContenidoFichero.TabStop = false;
            // 
            // ewpanelContenidoFichero
            // 
            this.ewpanelContenidoFichero.Controls.Add(this.cuentaBancariaIngresoFraElectronica);
            this.ewpanelContenidoFichero.Controls.Add(this.ewchIncluirComentarios);
            this.ewpanelContenidoFichero.Controls.Add(this.btCentrosAdmin);
            this.ewpanelContenidoFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelContenidoFichero.Location = new System.Drawing.Point(8, 137);
            this.ewpanelContenidoFichero.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanelContenidoFichero.Name = "ewpanelContenidoFichero";
            this.ewpanelContenidoFichero.Size = new System.Drawing.Size(597, 153);
            this.ewpanelContenidoFichero.TabIndex = 1;
            this.ewpanelContenidoFichero.TabStop = true;
            // 
            // cuentaBancariaIngresoFraElectronica
            // 
            this.cuentaBancariaIngresoFraElectronica._FormatoUnaLinea = false;
            this.cuentaBancariaIngresoFraElectronica._ReadOnly = false;
            this.cuentaBancariaIngresoFraElectronica._SoloCuentasConIBanDeclarado = true;
            this.cuentaBancariaIngresoFraElectronica.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cuentaBancariaIngresoFraElectronica.Location = new System.Drawing.Point(8, 5);
            this.cuentaBancariaIngresoFraElectronica.MinimumSize = new System.Drawing.Size(0, 26);
            this.cuentaBancariaIngresoFraElectronica.Name = "cuentaBancariaIngresoFraElectronica";
            this.cuentaBancariaIngresoFraElectronica.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cuentaBancariaIngresoFraElectronica.Size = new System.Drawing.Size(552, 70);
            this.cuentaBancariaIngresoFraElectronica.TabIndex = 0;
            // 
            // ewchIncluirComentarios
            // 
            this.ewchIncluirComentarios._DescripcionError = "";
            this.ewchIncluirComentarios._DescripcionOpcional = null;
            this.ewchIncluirComentarios._EditMode = false;
            this.ewchIncluirComentarios._EsOpcionalConfigUser = false;
            this.ewchIncluirComentarios._GuardarEnSettings = false;
            this.ewchIncluirComentarios._OpcionConfiguracion = "";
            this.ewchIncluirComentarios._PermitirConfigUser = true;
            this.ewchIncluirComentarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchIncluirComentarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchIncluirComentarios._UsuarioPermiteConfigUser = false;
            this.ewchIncluirComentarios.AutoSize = true;
            this.ewchIncluirComentarios.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewchIncluirComentarios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchIncluirComentarios.Location = new System.Drawing.Point(19, 81);
            this.ewchIncluirComentarios.Name = "ewchIncluirComentarios";
            this.ewchIncluirComentarios.Size = new System.Drawing.Size(316, 21);
            this.ewchIncluirComentarios.TabIndex = 1;
            this.ewchIncluirComentarios.Text = "Incluir lineas de comentario en factura electrónica";
            this.ewchIncluirComentarios.UseVisualStyleBackColor = true;
            // 
            // btCentrosAdmin
            // 
            this.btCentrosAdmin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCentrosAdmin._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCentrosAdmin._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCentrosAdmin._Tooltip = "Acceso a los centros administrativos que se declararán en la factura electrónica";
            this.btCentrosAdmin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCentrosAdmin.Location = new System.Drawing.Point(18, 112);
            this.btCentrosAdmin.Name = "btCentrosAdmin";
            this.btCentrosAdmin.Size = new System.Drawing.Size(192, 31);
            this.btCentrosAdmin.TabIndex = 2;
            this.btCentrosAdmin.Text = "Centros administrativos";
            this.btCentrosAdmin.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloEnvioFraElectrEmail
            // 
            // 
            // ewPanelTituloEnvioFraElectrEmail._Panel
            // 
            this.ewPanelTituloEnvioFraElectrEmail._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEnvioFraElectrEmail._Panel.Name = "_Panel";
            this.ewPanelTituloEnvioFraElectrEmail._Panel.Size = new System.Drawing.Size(598, 10);
            this.ewPanelTituloEnvioFraElectrEmail._Panel.TabIndex = 1;
            this.ewPanelTituloEnvioFraElectrEmail._Titulo = "Envío de factura electrónica por Email";
            this.ewPanelTituloEnvioFraElectrEmail.AllowDrop = true;
            this.ewPanelTituloEnvioFraElectrEmail.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEnvioFraElectrEmail.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEnvioFraElectrEmail.Location = new System.Drawing.Point(7, 296);
            this.ewPanelTituloEnvioFraElectrEmail.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEnvioFraElectrEmail.Name = "ewPanelTituloEnvioFraElectrEmail";
            this.ewPanelTituloEnvioFraElectrEmail.Size = new System.Drawing.Size(598, 28);
            this.ewPanelTituloEnvioFraElectrEmail.TabIndex = 22;
            this.ewPanelTituloEnvioFraElectrEmail.TabStop = false;
            // 
            // ewpanelEnvioFraElectrPorEmail
            // 
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewchEnviarFraElectrEmail);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewChEnvioAut);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewPanelTituloEmailDestino);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewradioEmailCliente);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewcmbEmail);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewradioOtroEmail);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewtxtOtroEmail);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.btManteClientes);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewLblNombreContacto);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewtxtNombreContacto);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewchAdjuntarFacturaPdf);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewcmbTiposExport);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewchMarcarImpreso);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.ewLblPlantillaComunicado);
            this.ewpanelEnvioFraElectrPorEmail.Controls.Add(this.txtPlantillaComunicados);
            this.ewpanelEnvioFraElectrPorEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelEnvioFraElectrPorEmail.Location = new System.Drawing.Point(8, 322);
            this.ewpanelEnvioFraElectrPorEmail.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanelEnvioFraElectrPorEmail.Name = "ewpanelEnvioFraElectrPorEmail";
            this.ewpanelEnvioFraElectrPorEmail.Size = new System.Drawing.Size(597, 287);
            this.ewpanelEnvioFraElectrPorEmail.TabIndex = 3;
            this.ewpanelEnvioFraElectrPorEmail.TabStop = true;
            // 
            // ewchEnviarFraElectrEmail
            // 
            this.ewchEnviarFraElectrEmail._DescripcionError = "";
            this.ewchEnviarFraElectrEmail._DescripcionOpcional = null;
            this.ewchEnviarFraElectrEmail._EditMode = false;
            this.ewchEnviarFraElectrEmail._EsOpcionalConfigUser = false;
            this.ewchEnviarFraElectrEmail._GuardarEnSettings = false;
            this.ewchEnviarFraElectrEmail._OpcionConfiguracion = "";
            this.ewchEnviarFraElectrEmail._PermitirConfigUser = true;
            this.ewchEnviarFraElectrEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchEnviarFraElectrEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchEnviarFraElectrEmail._UsuarioPermiteConfigUser = false;
            this.ewchEnviarFraElectrEmail.AutoSize = true;
            this.ewchEnviarFraElectrEmail.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchEnviarFraElectrEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchEnviarFraElectrEmail.Location = new System.Drawing.Point(19, 10);
            this.ewchEnviarFraElectrEmail.Name = "ewchEnviarFraElectrEmail";
            this.ewchEnviarFraElectrEmail.Size = new System.Drawing.Size(233, 21);
            this.ewchEnviarFraElectrEmail.TabIndex = 0;
            this.ewchEnviarFraElectrEmail.Text = "Enviar factura electrónica por Email";
            this.ewchEnviarFraElectrEmail.UseVisualStyleBackColor = true;
            this.ewchEnviarFraElectrEmail.CheckedChanged += new System.EventHandler(this.ewchEnviarFraElectrEmail_CheckedChanged);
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
            this.ewChEnvioAut.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewChEnvioAut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewChEnvioAut.Location = new System.Drawing.Point(402, 10);
            this.ewChEnvioAut.Name = "ewChEnvioAut";
            this.ewChEnvioAut.Size = new System.Drawing.Size(187, 21);
            this.ewChEnvioAut.TabIndex = 1;
            this.ewChEnvioAut.Text = "Envío automático por Email";
            this.ewChEnvioAut.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloEmailDestino
            // 
            // 
            // ewPanelTituloEmailDestino._Panel
            // 
            this.ewPanelTituloEmailDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEmailDestino._Panel.Name = "_Panel";
            this.ewPanelTituloEmailDestino._Panel.Size = new System.Drawing.Size(552, 10);
            this.ewPanelTituloEmailDestino._Panel.TabIndex = 1;
            this.ewPanelTituloEmailDestino._Titulo = "Email destino";
            this.ewPanelTituloEmailDestino.AllowDrop = true;
            this.ewPanelTituloEmailDestino.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEmailDestino.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEmailDestino.Location = new System.Drawing.Point(34, 37);
            this.ewPanelTituloEmailDestino.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEmailDestino.Name = "ewPanelTituloEmailDestino";
            this.ewPanelTituloEmailDestino.Size = new System.Drawing.Size(552, 28);
            this.ewPanelTituloEmailDestino.TabIndex = 23;
            // 
            // ewradioEmailCliente
            // 
            this.ewradioEmailCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradioEmailCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradioEmailCliente.AutoSize = true;
            this.ewradioEmailCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradioEmailCliente.Location = new System.Drawing.Point(52, 68);
            this.ewradioEmailCliente.Name = "ewradioEmailCliente";
            this.ewradioEmailCliente.Size = new System.Drawing.Size(101, 21);
            this.ewradioEmailCliente.TabIndex = 2;
            this.ewradioEmailCliente.TabStop = true;
            this.ewradioEmailCliente.Text = "Email cliente:";
            this.ewradioEmailCliente.UseVisualStyleBackColor = true;
            // 
            // ewcmbEmail
            // 
            this.ewcmbEmail._DescripcionError = "";
            this.ewcmbEmail._DescripcionOpcional = null;
            this.ewcmbEmail._EditMode = false;
            this.ewcmbEmail._ErrorValidation = false;
            this.ewcmbEmail._EsOpcionalConfigUser = false;
            this.ewcmbEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbEmail._PermitirConfigUser = true;
            this.ewcmbEmail._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbEmail._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbEmail._UsuarioPermiteConfigUser = false;
            this.ewcmbEmail.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbEmail.FormattingEnabled = true;
            this.ewcmbEmail.Location = new System.Drawing.Point(195, 68);
            this.ewcmbEmail.Name = "ewcmbEmail";
            this.ewcmbEmail.Size = new System.Drawing.Size(352, 24);
            this.ewcmbEmail.TabIndex = 3;
            // 
            // ewradioOtroEmail
            // 
            this.ewradioOtroEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradioOtroEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradioOtroEmail.AutoSize = true;
            this.ewradioOtroEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradioOtroEmail.Location = new System.Drawing.Point(53, 108);
            this.ewradioOtroEmail.Name = "ewradioOtroEmail";
            this.ewradioOtroEmail.Size = new System.Drawing.Size(88, 21);
            this.ewradioOtroEmail.TabIndex = 4;
            this.ewradioOtroEmail.TabStop = true;
            this.ewradioOtroEmail.Text = "Otro Email";
            this.ewradioOtroEmail.UseVisualStyleBackColor = true;
            // 
            // ewtxtOtroEmail
            // 
            this.ewtxtOtroEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtOtroEmail._ForzarEnviarActivado = false;
            this.ewtxtOtroEmail._MaxLength = 32767;
            this.ewtxtOtroEmail._Web = "";
            this.ewtxtOtroEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtxtOtroEmail.Location = new System.Drawing.Point(195, 108);
            this.ewtxtOtroEmail.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.ewtxtOtroEmail.Name = "ewtxtOtroEmail";
            this.ewtxtOtroEmail.Size = new System.Drawing.Size(386, 25);
            this.ewtxtOtroEmail.TabIndex = 5;
            // 
            // btManteClientes
            // 
            this.btManteClientes._Codigo = "";
            this.btManteClientes._CrearNuevoCodigo = false;
            this.btManteClientes._Form = "Clientes";
            this.btManteClientes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btManteClientes._NombreManteNet = "CLIENTES";
            this.btManteClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteClientes._ShowDialog = false;
            this.btManteClientes._Tooltip = "Acceso a ficha del cliente";
            this.btManteClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteClientes.Image = ((System.Drawing.Image)(resources.GetObject("btManteClientes.Image")));
            this.btManteClientes.Location = new System.Drawing.Point(551, 67);
            this.btManteClientes.Name = "btManteClientes";
            this.btManteClientes.Size = new System.Drawing.Size(24, 27);
            this.btManteClientes.TabIndex = 24;
            this.btManteClientes.UseVisualStyleBackColor = true;
            // 
            // ewLblNombreContacto
            // 
            this.ewLblNombreContacto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNombreContacto.AutoSize = true;
            this.ewLblNombreContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNombreContacto.Location = new System.Drawing.Point(53, 150);
            this.ewLblNombreContacto.Name = "ewLblNombreContacto";
            this.ewLblNombreContacto.Size = new System.Drawing.Size(136, 17);
            this.ewLblNombreContacto.TabIndex = 28;
            this.ewLblNombreContacto.Text = "Nombre del contacto:";
            // 
            // ewtxtNombreContacto
            // 
            this.ewtxtNombreContacto._CanChangeStyle = false;
            this.ewtxtNombreContacto._DescripcionError = "";
            this.ewtxtNombreContacto._DescripcionOpcional = null;
            this.ewtxtNombreContacto._EditMode = false;
            this.ewtxtNombreContacto._ErrorValidation = false;
            this.ewtxtNombreContacto._EsOpcionalConfigUser = false;
            this.ewtxtNombreContacto._NoMostrarTecladoTactil = false;
            this.ewtxtNombreContacto._PasswordChar = '\0';
            this.ewtxtNombreContacto._PermitirConfigUser = true;
            this.ewtxtNombreContacto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNombreContacto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNombreContacto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtNombreContacto._SoloNumeros = false;
            this.ewtxtNombreContacto._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreContacto._Tooltip = "";
            this.ewtxtNombreContacto._UsuarioPermiteConfigUser = false;
            this.ewtxtNombreContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNombreContacto.Location = new System.Drawing.Point(195, 147);
            this.ewtxtNombreContacto.MaxLength = 30;
            this.ewtxtNombreContacto.Name = "ewtxtNombreContacto";
            this.ewtxtNombreContacto.Size = new System.Drawing.Size(382, 24);
            this.ewtxtNombreContacto.TabIndex = 6;
            // 
            // ewchAdjuntarFacturaPdf
            // 
            this.ewchAdjuntarFacturaPdf._DescripcionError = "";
            this.ewchAdjuntarFacturaPdf._DescripcionOpcional = null;
            this.ewchAdjuntarFacturaPdf._EditMode = false;
            this.ewchAdjuntarFacturaPdf._EsOpcionalConfigUser = false;
            this.ewchAdjuntarFacturaPdf._GuardarEnSettings = false;
            this.ewchAdjuntarFacturaPdf._OpcionConfiguracion = "";
            this.ewchAdjuntarFacturaPdf._PermitirConfigUser = true;
            this.ewchAdjuntarFacturaPdf._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchAdjuntarFacturaPdf._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchAdjuntarFacturaPdf._UsuarioPermiteConfigUser = false;
            this.ewchAdjuntarFacturaPdf.AutoSize = true;
            this.ewchAdjuntarFacturaPdf.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewchAdjuntarFacturaPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchAdjuntarFacturaPdf.Location = new System.Drawing.Point(19, 188);
            this.ewchAdjuntarFacturaPdf.Name = "ewchAdjuntarFacturaPdf";
            this.ewchAdjuntarFacturaPdf.Size = new System.Drawing.Size(307, 21);
            this.ewchAdjuntarFacturaPdf.TabIndex = 7;
            this.ewchAdjuntarFacturaPdf.Text = "Adjuntar también en el Email factura en formato";
            this.ewchAdjuntarFacturaPdf.UseVisualStyleBackColor = true;
            // 
            // ewcmbTiposExport
            // 
            this.ewcmbTiposExport._DescripcionError = "";
            this.ewcmbTiposExport._DescripcionOpcional = null;
            this.ewcmbTiposExport._EditMode = false;
            this.ewcmbTiposExport._ErrorValidation = false;
            this.ewcmbTiposExport._EsOpcionalConfigUser = false;
            this.ewcmbTiposExport._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbTiposExport._PermitirConfigUser = true;
            this.ewcmbTiposExport._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTiposExport._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTiposExport._UsuarioPermiteConfigUser = false;
            this.ewcmbTiposExport.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTiposExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTiposExport.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTiposExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTiposExport.FormattingEnabled = true;
            this.ewcmbTiposExport.Location = new System.Drawing.Point(325, 185);
            this.ewcmbTiposExport.Name = "ewcmbTiposExport";
            this.ewcmbTiposExport.Size = new System.Drawing.Size(159, 24);
            this.ewcmbTiposExport.TabIndex = 8;
            // 
            // ewchMarcarImpreso
            // 
            this.ewchMarcarImpreso._DescripcionError = "";
            this.ewchMarcarImpreso._DescripcionOpcional = null;
            this.ewchMarcarImpreso._EditMode = false;
            this.ewchMarcarImpreso._EsOpcionalConfigUser = false;
            this.ewchMarcarImpreso._GuardarEnSettings = false;
            this.ewchMarcarImpreso._OpcionConfiguracion = "";
            this.ewchMarcarImpreso._PermitirConfigUser = true;
            this.ewchMarcarImpreso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchMarcarImpreso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchMarcarImpreso._UsuarioPermiteConfigUser = false;
            this.ewchMarcarImpreso.AutoSize = true;
            this.ewchMarcarImpreso.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewchMarcarImpreso.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchMarcarImpreso.Location = new System.Drawing.Point(19, 224);
            this.ewchMarcarImpreso.Name = "ewchMarcarImpreso";
            this.ewchMarcarImpreso.Size = new System.Drawing.Size(242, 21);
            this.ewchMarcarImpreso.TabIndex = 9;
            this.ewchMarcarImpreso.Text = "Marcar el documento como impreso";
            this.ewchMarcarImpreso.UseVisualStyleBackColor = true;
            // 
            // ewLblPlantillaComunicado
            // 
            this.ewLblPlantillaComunicado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblPlantillaComunicado.AutoSize = true;
            this.ewLblPlantillaComunicado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblPlantillaComunicado.Location = new System.Drawing.Point(16, 256);
            this.ewLblPlantillaComunicado.Name = "ewLblPlantillaComunicado";
            this.ewLblPlantillaComunicado.Size = new System.Drawing.Size(136, 17);
            this.ewLblPlantillaComunicado.TabIndex = 21;
            this.ewLblPlantillaComunicado.Text = "Plantilla comunicados:";
            // 
            // txtPlantillaComunicados
            // 
            this.txtPlantillaComunicados._Alto_Despleg_Combo = 106;
            this.txtPlantillaComunicados._Ancho_Despleg_Combo = 197;
            this.txtPlantillaComunicados._AnchoCombo = 0;
            this.txtPlantillaComunicados._Autoload_Mante_FirstValue = false;
            this.txtPlantillaComunicados._CaracterAncho = ' ';
            this.txtPlantillaComunicados._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillaComunicados._ColumnasMultiLine")));
            this.txtPlantillaComunicados._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaComunicados._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaComunicados._DescripcionError = "";
            this.txtPlantillaComunicados._DescripcionOpcional = null;
            this.txtPlantillaComunicados._EditMode = false;
            this.txtPlantillaComunicados._EsOpcionalConfigUser = false;
            this.txtPlantillaComunicados._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicados._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaComunicados._ListaTodosCodigos")));
            this.txtPlantillaComunicados._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaComunicados._Mostrar_Mensaje = true;
            this.txtPlantillaComunicados._PermitirConfigUser = true;
            this.txtPlantillaComunicados._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaComunicados._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaComunicados._UsuarioPermiteConfigUser = false;
            this.txtPlantillaComunicados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicados.Location = new System.Drawing.Point(199, 254);
            this.txtPlantillaComunicados.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaComunicados.Name = "txtPlantillaComunicados";
            this.txtPlantillaComunicados.Size = new System.Drawing.Size(377, 25);
            this.txtPlantillaComunicados.TabIndex = 10;
            // 
            // frmDatosFraElectronicaDoc
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 670);
            this.Controls.Add(this.ewPanelTituloFormatoFichero);
            this.Controls.Add(this.ewpanelFormatoFichero);
            this.Controls.Add(this.ewPanelTituloContenidoFichero);
            this.Controls.Add(this.ewpanelContenidoFichero);
            this.Controls.Add(this.ewPanelTituloEnvioFraElectrEmail);
            this.Controls.Add(this.ewpanelEnvioFraElectrPorEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDatosFraElectronicaDoc";
            this.Text = "Datos factura electrónica";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelEnvioFraElectrPorEmail, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloEnvioFraElectrEmail, 0);
            this.Controls.SetChildIndex(this.ewpanelContenidoFichero, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloContenidoFichero, 0);
            this.Controls.SetChildIndex(this.ewpanelFormatoFichero, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFormatoFichero, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelFormatoFichero.ResumeLayout(false);
            this.ewpanelFormatoFichero.PerformLayout();
            this.ewPanelTituloFormatoFichero.ResumeLayout(false);
            this.ewPanelTituloContenidoFichero.ResumeLayout(false);
            this.ewpanelContenidoFichero.ResumeLayout(false);
            this.ewpanelContenidoFichero.PerformLayout();
            this.ewPanelTituloEnvioFraElectrEmail.ResumeLayout(false);
            this.ewpanelEnvioFraElectrPorEmail.ResumeLayout(false);
            this.ewpanelEnvioFraElectrPorEmail.PerformLayout();
            this.ewPanelTituloEmailDestino.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlblPlantillaFacturae;
        private brinoria.objetos.ewcheckbox ewchUtilizarExtXsig;
        private brinoria.objetos.ewpanel ewpanelFormatoFichero;
        private brinoria.objetos.ewlabel ewlblFormato;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFormatoFichero;
        private brinoria.objetos.ewComboFacturae ewCmbFormatoFrae;
        private brinoria.txtbox.UserControls.txtPleFact txtPleFact;
        private brinoria.botones.UserControls.btInfo cmdInfoFormato;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContenidoFichero;
        private brinoria.objetos.ewpanel ewpanelContenidoFichero;
        private brinoria.objetos.ewcheckbox ewchIncluirComentarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEnvioFraElectrEmail;
        private brinoria.objetos.ewpanel ewpanelEnvioFraElectrPorEmail;
        private brinoria.objetos.ewcheckbox ewchEnviarFraElectrEmail;
        private brinoria.objetos.ewcheckbox ewchMarcarImpreso;
        private brinoria.objetos.ewcheckbox ewchAdjuntarFacturaPdf;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEmailDestino;
        private brinoria.objetos.ewcombobox ewcmbTiposExport;
        private brinoria.cliente.UserControls.CuentaBancariaIngresoFraElectronica cuentaBancariaIngresoFraElectronica;
        private brinoria.objetos.ewradiobutton ewradioEmailCliente;
        private brinoria.objetos.ewcombobox ewcmbEmail;
        private brinoria.botones.btManteClientes btManteClientes;
        private brinoria.objetos.ewradiobutton ewradioOtroEmail;
        private brinoria.txtbox.UserControls.txtEmail ewtxtOtroEmail;
        private brinoria.objetos.ewlabel ewLblNombreContacto;
        private brinoria.objetos.ewtextbox ewtxtNombreContacto;
        private brinoria.objetos.ewlabel ewLblPlantillaComunicado;
        private brinoria.txtbox.UserControls.txtPlantillasComunicados txtPlantillaComunicados;
        private brinoria.objetos.ewbutton btCentrosAdmin;
        private brinoria.objetos.ewcheckbox ewChEnvioAut;
    }
}
