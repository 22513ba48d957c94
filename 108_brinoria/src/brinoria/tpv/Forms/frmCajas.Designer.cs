namespace brinoria.tpv.Forms
{
    partial class frmCajas
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCajas));
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.lbDelegacion = new brinoria.objetos.ewlabel();
            this.lbTerritorio = new brinoria.objetos.ewlabel();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.tpImpresoras = new System.Windows.Forms.TabPage();
            this.tpCuentas = new System.Windows.Forms.TabPage();
            this.tpDisplays = new System.Windows.Forms.TabPage();
            this.txtTerritorio = new brinoria.txtbox.UserControls.txtTerritorios();
            this.txtDelegacion = new brinoria.txtbox.UserControls.txtDelegaciones();
            this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.txtCanal = new brinoria.txtbox.UserControls.txtCanal();
            this.lblCanal = new brinoria.objetos.ewlabel();
            this.ewpanelDelegacion = new brinoria.objetos.ewpanel();
            this.ewpanelMain = new brinoria.objetos.ewpanel();
            this.txtSerieRectificativa = new brinoria.txtbox.UserControls.txtSerieRectificativa();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtSelTipoDoc = new txtSelTipoDoc();
            this.ewpanelTerritorio = new brinoria.objetos.ewpanel();
            this.ewpanelCanal = new brinoria.objetos.ewpanel();
            this.chkNewOnPay = new brinoria.objetos.ewcheckbox();
            this._oFlowControls = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelDelegacion.SuspendLayout();
            this.ewpanelMain.SuspendLayout();
            this.ewpanelTerritorio.SuspendLayout();
            this.ewpanelCanal.SuspendLayout();
            this._oFlowControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Location = new System.Drawing.Point(101, 42);
            this.ewtextboxNombre.Margin = new System.Windows.Forms.Padding(4);
            this.ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(101, 10);
            this.ewtextboxCodigo.Margin = new System.Windows.Forms.Padding(4);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(25, 45);
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(25, 13);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(619, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(611, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpImpresoras);
            this.ewtcPaginas.Controls.Add(this.tpDisplays);
            this.ewtcPaginas.Controls.Add(this.tpCuentas);
            this.ewtcPaginas.Size = new System.Drawing.Size(619, 469);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCuentas, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDisplays, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpImpresoras, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this._oFlowControls);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(4);
            this.tpGeneral.Size = new System.Drawing.Size(611, 437);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(619, 641);
            this._oToolStripContainer.Size = new System.Drawing.Size(619, 688);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(605, 22);
            this.ewPanelTituloLineaDetalles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(605, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(475, 1);
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(3, 35);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(64, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Operario:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 4);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Almacén:";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 66);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(68, 17);
            this.ewlabel3.TabIndex = 4;
            this.ewlabel3.Text = "Vendedor:";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(3, 97);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(50, 17);
            this.ewlabel4.TabIndex = 6;
            this.ewlabel4.Text = "Cliente:";
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(3, 128);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(43, 17);
            this.ewlabel5.TabIndex = 8;
            this.ewlabel5.Text = "Tarifa:";
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(3, 159);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(51, 17);
            this.ewlabel6.TabIndex = 10;
            this.ewlabel6.Text = "Idioma:";
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(3, 190);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(40, 17);
            this.ewlabel7.TabIndex = 12;
            this.ewlabel7.Text = "Serie:";
            // 
            // lbDelegacion
            // 
            this.lbDelegacion.AutoSize = true;
            this.lbDelegacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbDelegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbDelegacion.Location = new System.Drawing.Point(3, 9);
            this.lbDelegacion.Name = "lbDelegacion";
            this.lbDelegacion.Size = new System.Drawing.Size(76, 17);
            this.lbDelegacion.TabIndex = 0;
            this.lbDelegacion.Text = "Delegación:";
            // 
            // lbTerritorio
            // 
            this.lbTerritorio.AutoSize = true;
            this.lbTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbTerritorio.Location = new System.Drawing.Point(3, 6);
            this.lbTerritorio.Name = "lbTerritorio";
            this.lbTerritorio.Size = new System.Drawing.Size(65, 17);
            this.lbTerritorio.TabIndex = 18;
            this.lbTerritorio.Text = "Territorio:";
            // 
            // ewlabel10
            // 
            this.ewlabel10.AutoSize = true;
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(4, 221);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(66, 17);
            this.ewlabel10.TabIndex = 14;
            this.ewlabel10.Text = "Tipo doc.:";
            // 
            // tpImpresoras
            // 
            this.tpImpresoras.BackColor = System.Drawing.SystemColors.Control;
            this.tpImpresoras.Location = new System.Drawing.Point(4, 28);
            this.tpImpresoras.Margin = new System.Windows.Forms.Padding(4);
            this.tpImpresoras.Name = "tpImpresoras";
            this.tpImpresoras.Padding = new System.Windows.Forms.Padding(4);
            this.tpImpresoras.Size = new System.Drawing.Size(611, 437);
            this.tpImpresoras.TabIndex = 1;
            this.tpImpresoras.Text = "Impresoras";
            // 
            // tpCuentas
            // 
            this.tpCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.tpCuentas.Location = new System.Drawing.Point(4, 28);
            this.tpCuentas.Margin = new System.Windows.Forms.Padding(4);
            this.tpCuentas.Name = "tpCuentas";
            this.tpCuentas.Padding = new System.Windows.Forms.Padding(4);
            this.tpCuentas.Size = new System.Drawing.Size(629, 175);
            this.tpCuentas.TabIndex = 2;
            this.tpCuentas.Text = "Cuentas";
            // 
            // tpDisplays
            // 
            this.tpDisplays.BackColor = System.Drawing.SystemColors.Control;
            this.tpDisplays.Location = new System.Drawing.Point(4, 28);
            this.tpDisplays.Margin = new System.Windows.Forms.Padding(4);
            this.tpDisplays.Name = "tpDisplays";
            this.tpDisplays.Padding = new System.Windows.Forms.Padding(4);
            this.tpDisplays.Size = new System.Drawing.Size(629, 175);
            this.tpDisplays.TabIndex = 3;
            this.tpDisplays.Text = "Displays";
            // 
            // txtTerritorio
            // 
            this.txtTerritorio._Alto_Despleg_Combo = 106;
            this.txtTerritorio._Ancho_Despleg_Combo = 197;
            this.txtTerritorio._AnchoCombo = 0;
            this.txtTerritorio._Autoload_Mante_FirstValue = false;
            this.txtTerritorio._Browser_Campo_Predet = "TERRITORIO";
            this.txtTerritorio._Browser_Campos = "CODIGO,TERRITORIO";
            this.txtTerritorio._Browser_Clave = "CODIGO";
            this.txtTerritorio._Browser_Database = "TPV";
            this.txtTerritorio._Browser_Tabla = "TERRITORIOS";
            this.txtTerritorio._Browser_Titulo = "Listado de territorios";
            this.txtTerritorio._Browser_Titulos_Campos = "Código,Territorio";
            this.txtTerritorio._CaracterAncho = ' ';
            this.txtTerritorio._Clave = "CODIGO";
            this.txtTerritorio._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTerritorio._ColumnasMultiLine")));
            this.txtTerritorio._Concepto = "TERRITORIO";
            this.txtTerritorio._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTerritorio._CrearManteSiCodigoNoExiste = true;
            this.txtTerritorio._Database = "TPV";
            this.txtTerritorio._DescripcionError = "";
            this.txtTerritorio._DescripcionOpcional = null;
            this.txtTerritorio._EditMode = false;
            this.txtTerritorio._EsOpcionalConfigUser = false;
            this.txtTerritorio._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTerritorio._Len = 10;
            this.txtTerritorio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTerritorio._ListaTodosCodigos")));
            this.txtTerritorio._Mensaje_No_Existe = "El código de territorio no existe";
            this.txtTerritorio._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTerritorio._Mostrar_Mante = false;
            this.txtTerritorio._Mostrar_Mensaje = true;
            this.txtTerritorio._Nombre = "TERRITORIO";
            this.txtTerritorio._PermitirConfigUser = true;
            this.txtTerritorio._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTerritorio._Relleno = '\0';
            this.txtTerritorio._Tabla = "TERRITORIOS";
            this.txtTerritorio._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo)));
            this.txtTerritorio._UsuarioPermiteConfigUser = false;
            this.txtTerritorio._Valor_Vacio = true;
            this.txtTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTerritorio.Location = new System.Drawing.Point(117, 2);
            this.txtTerritorio.Margin = new System.Windows.Forms.Padding(2);
            this.txtTerritorio.Name = "txtTerritorio";
            this.txtTerritorio.Size = new System.Drawing.Size(169, 25);
            this.txtTerritorio.TabIndex = 0;
            // 
            // txtDelegacion
            // 
            this.txtDelegacion._Alto_Despleg_Combo = 106;
            this.txtDelegacion._Ancho_Despleg_Combo = 197;
            this.txtDelegacion._AnchoCombo = 0;
            this.txtDelegacion._Autoload_Mante_FirstValue = false;
            this.txtDelegacion._CaracterAncho = ' ';
            this.txtDelegacion._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtDelegacion._ColumnasMultiLine")));
            this.txtDelegacion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDelegacion._CrearManteSiCodigoNoExiste = true;
            this.txtDelegacion._DescripcionError = "";
            this.txtDelegacion._DescripcionOpcional = null;
            this.txtDelegacion._EditMode = false;
            this.txtDelegacion._EsOpcionalConfigUser = false;
            this.txtDelegacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDelegacion._Len = 10;
            this.txtDelegacion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDelegacion._ListaTodosCodigos")));
            this.txtDelegacion._Mensaje_No_Existe = "El código de la delegación no existe";
            this.txtDelegacion._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtDelegacion._Mostrar_Mensaje = true;
            this.txtDelegacion._PermitirConfigUser = true;
            this.txtDelegacion._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtDelegacion._Relleno = '0';
            this.txtDelegacion._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtDelegacion._UsuarioPermiteConfigUser = false;
            this.txtDelegacion._Valor_Vacio = true;
            this.txtDelegacion.AutoSize = true;
            this.txtDelegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDelegacion.Location = new System.Drawing.Point(83, 6);
            this.txtDelegacion.Margin = new System.Windows.Forms.Padding(2);
            this.txtDelegacion.Name = "txtDelegacion";
            this.txtDelegacion.Size = new System.Drawing.Size(481, 25);
            this.txtDelegacion.TabIndex = 4;
            // 
            // txtSerie
            // 
            this.txtSerie._Alto_Despleg_Combo = 106;
            this.txtSerie._Ancho_Despleg_Combo = 197;
            this.txtSerie._AnchoCombo = 0;
            this.txtSerie._Autoload_Mante_FirstValue = false;
            this.txtSerie._Browser_Campo_Predet = "nombre";
            this.txtSerie._Browser_Campos = "codigo,nombre";
            this.txtSerie._Browser_Clave = "CODIGO";
            this.txtSerie._Browser_Database = "comunes";
            this.txtSerie._Browser_Tabla = "letras";
            this.txtSerie._Browser_Titulo = "Listado de series";
            this.txtSerie._Browser_Titulos_Campos = "Código,Nombre";
            this.txtSerie._CaracterAncho = ' ';
            this.txtSerie._Clave = "codigo";
            this.txtSerie._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerie._ColumnasMultiLine")));
            this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerie._CrearManteSiCodigoNoExiste = true;
            this.txtSerie._Database = "comunes";
            this.txtSerie._DescripcionError = "";
            this.txtSerie._DescripcionOpcional = null;
            this.txtSerie._EditMode = false;
            this.txtSerie._EsOpcionalConfigUser = false;
            this.txtSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie._Len = 2;
            this.txtSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerie._ListaTodosCodigos")));
            this.txtSerie._Mante = "letras";
            this.txtSerie._Mensaje_No_Existe = "El código de la serie no existe";
            this.txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerie._Mostrar_Mensaje = true;
            this.txtSerie._Nombre = "nombre";
            this.txtSerie._PermitirConfigUser = true;
            this.txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerie._Tabla = "letras";
            this.txtSerie._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtSerie._UsuarioPermiteConfigUser = false;
            this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie.Location = new System.Drawing.Point(117, 187);
            this.txtSerie.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(468, 25);
            this.txtSerie.TabIndex = 13;
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 197;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "CODIGO";
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIdioma._ColumnasMultiLine")));
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._DescripcionError = "";
            this.txtIdioma._DescripcionOpcional = null;
            this.txtIdioma._EditMode = false;
            this.txtIdioma._EsOpcionalConfigUser = false;
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = 3;
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._PermitirConfigUser = true;
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtIdioma._UsuarioPermiteConfigUser = false;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(117, 156);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(468, 25);
            this.txtIdioma.TabIndex = 11;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 197;
            this.txtTarifa._AnchoCombo = 0;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._Browser_Campo_Predet = "NOMBRE";
            this.txtTarifa._Browser_Campos = "CODIGO,NOMBRE";
            this.txtTarifa._Browser_Clave = "CODIGO";
            this.txtTarifa._Browser_Database = "GESTION";
            this.txtTarifa._Browser_Tabla = "TARIFAS";
            this.txtTarifa._Browser_Titulo = "Listado de tarifas";
            this.txtTarifa._Browser_Titulos_Campos = "Código,Nombre";
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Clave = "CODIGO";
            this.txtTarifa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTarifa._ColumnasMultiLine")));
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._CrearManteSiCodigoNoExiste = true;
            this.txtTarifa._Database = "GESTION";
            this.txtTarifa._DescripcionError = "";
            this.txtTarifa._DescripcionOpcional = null;
            this.txtTarifa._Documento = null;
            this.txtTarifa._EditMode = false;
            this.txtTarifa._EsOpcionalConfigUser = false;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._Mante = "TARIFAS1";
            this.txtTarifa._Mensaje_No_Existe = "El código de la tarifa no existe";
            this.txtTarifa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._Nombre = "NOMBRE";
            this.txtTarifa._PermitirConfigUser = true;
            this.txtTarifa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTarifa._Relleno = '0';
            this.txtTarifa._Tabla = "TARIFAS";
            this.txtTarifa._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtTarifa._UsuarioPermiteConfigUser = false;
            this.txtTarifa._Valor_Vacio = true;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(117, 125);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(468, 25);
            this.txtTarifa.TabIndex = 9;
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._Browser_Campo_Predet = "NOMBRE";
            this.txtCliente._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCliente._Browser_Clave = "CODIGO";
            this.txtCliente._Browser_Database = "GESTION";
            this.txtCliente._Browser_Tabla = "CLIENTES";
            this.txtCliente._Browser_Titulo = "Listado de clientes";
            this.txtCliente._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._Clave = "CODIGO";
            this.txtCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliente._ColumnasMultiLine")));
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            this.txtCliente._Database = "GESTION";
            this.txtCliente._DescripcionError = "";
            this.txtCliente._DescripcionOpcional = null;
            this.txtCliente._Documento = null;
            this.txtCliente._EditMode = false;
            this.txtCliente._EsOpcionalConfigUser = false;
            this.txtCliente._Expandir = true;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._Mante = "CLIENTES";
            this.txtCliente._Mensaje_No_Existe = "El código del cliente no existe";
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._Nombre = "NOMBRE";
            this.txtCliente._PermitirConfigUser = true;
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliente._Relleno = '0';
            this.txtCliente._Tabla = "CLIENTES";
            this.txtCliente._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtCliente._UsuarioPermiteConfigUser = false;
            this.txtCliente._Valor_Vacio = true;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(117, 94);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(468, 25);
            this.txtCliente.TabIndex = 7;
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._AnchoCombo = 0;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._Browser_Campo_Predet = "NOMBRE";
            this.txtVendedor._Browser_Campos = "CODIGO,NOMBRE";
            this.txtVendedor._Browser_Clave = "CODIGO";
            this.txtVendedor._Browser_Database = "GESTION";
            this.txtVendedor._Browser_Tabla = "VENDEDOR";
            this.txtVendedor._Browser_Titulo = "Listado de vendedores";
            this.txtVendedor._Browser_Titulos_Campos = "Código,Nombre";
            this.txtVendedor._CaracterAncho = ' ';
            this.txtVendedor._Clave = "CODIGO";
            this.txtVendedor._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtVendedor._ColumnasMultiLine")));
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._CrearManteSiCodigoNoExiste = true;
            this.txtVendedor._Database = "GESTION";
            this.txtVendedor._DescripcionError = "";
            this.txtVendedor._DescripcionOpcional = null;
            this.txtVendedor._Documento = null;
            this.txtVendedor._EditMode = false;
            this.txtVendedor._EsOpcionalConfigUser = false;
            this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor._Imagen = "FOTO";
            this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
            this.txtVendedor._Mante = "VENDEDOR";
            this.txtVendedor._Mensaje_No_Existe = "El código de vendedor no existe";
            this.txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtVendedor._Mostrar_Mensaje = true;
            this.txtVendedor._Nombre = "NOMBRE";
            this.txtVendedor._PermitirConfigUser = true;
            this.txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtVendedor._Relleno = '0';
            this.txtVendedor._Tabla = "VENDEDOR";
            this.txtVendedor._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtVendedor._UsuarioPermiteConfigUser = false;
            this.txtVendedor._Valor_Vacio = true;
            this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor.Location = new System.Drawing.Point(117, 63);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(468, 25);
            this.txtVendedor.TabIndex = 5;
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario._Browser_Clave = "CODIGO";
            this.txtOperario._Browser_Database = "COMUNES";
            this.txtOperario._Browser_Tabla = "OPERARIO";
            this.txtOperario._Browser_Titulo = "Listado de operarios";
            this.txtOperario._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Clave = "CODIGO";
            this.txtOperario._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOperario._ColumnasMultiLine")));
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._Database = "COMUNES";
            this.txtOperario._DescripcionError = "";
            this.txtOperario._DescripcionOpcional = null;
            this.txtOperario._Documento = null;
            this.txtOperario._EditMode = false;
            this.txtOperario._EsOpcionalConfigUser = false;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._Len = 2;
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._Mante = "OPERARIOS";
            this.txtOperario._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Nombre = "NOMBRE";
            this.txtOperario._PermitirConfigUser = true;
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Relleno = '0';
            this.txtOperario._Tabla = "OPERARIO";
            this.txtOperario._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtOperario._UsuarioPermiteConfigUser = false;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario._Valor_Vacio = true;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(117, 32);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(468, 25);
            this.txtOperario.TabIndex = 3;
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen._Browser_Clave = "CODIGO";
            this.txtAlmacen._Browser_Database = "GESTION";
            this.txtAlmacen._Browser_Tabla = "ALMACEN";
            this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Clave = "CODIGO";
            this.txtAlmacen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAlmacen._ColumnasMultiLine")));
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Database = "GESTION";
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._DescripcionError = "";
            this.txtAlmacen._DescripcionOpcional = null;
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._EditMode = false;
            this.txtAlmacen._EsOpcionalConfigUser = false;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._Mante = "ALMACEN";
            this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Nombre = "NOMBRE";
            this.txtAlmacen._PermitirConfigUser = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Relleno = '0';
            this.txtAlmacen._Tabla = "ALMACEN";
            this.txtAlmacen._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtAlmacen._UsuarioPermiteConfigUser = false;
            this.txtAlmacen._Valor_Vacio = true;
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(117, 1);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(468, 25);
            this.txtAlmacen.TabIndex = 1;
            this.txtAlmacen.Enter += new System.EventHandler(this.txtAlmacen_Enter);
            // 
            // txtCanal
            // 
            this.txtCanal._Alto_Despleg_Combo = 106;
            this.txtCanal._Ancho_Despleg_Combo = 197;
            this.txtCanal._AnchoCombo = 0;
            this.txtCanal._Autoload_Mante_FirstValue = false;
            this.txtCanal._CaracterAncho = ' ';
            this.txtCanal._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCanal._ColumnasMultiLine")));
            this.txtCanal._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCanal._CrearManteSiCodigoNoExiste = true;
            this.txtCanal._DescripcionError = "";
            this.txtCanal._DescripcionOpcional = null;
            this.txtCanal._Documento = null;
            this.txtCanal._EditMode = false;
            this.txtCanal._EsOpcionalConfigUser = false;
            this.txtCanal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCanal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCanal._ListaTodosCodigos")));
            this.txtCanal._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCanal._Mostrar_Mensaje = true;
            this.txtCanal._PermitirConfigUser = true;
            this.txtCanal._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCanal._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtCanal._UsuarioPermiteConfigUser = false;
            this.txtCanal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCanal.Location = new System.Drawing.Point(117, 2);
            this.txtCanal.Margin = new System.Windows.Forms.Padding(2);
            this.txtCanal.Name = "txtCanal";
            this.txtCanal.Size = new System.Drawing.Size(330, 25);
            this.txtCanal.TabIndex = 13;
            // 
            // lblCanal
            // 
            this.lblCanal.AutoSize = true;
            this.lblCanal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCanal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCanal.Location = new System.Drawing.Point(3, 5);
            this.lblCanal.Name = "lblCanal";
            this.lblCanal.Size = new System.Drawing.Size(43, 17);
            this.lblCanal.TabIndex = 0;
            this.lblCanal.Text = "Canal:";
            // 
            // ewpanelDelegacion
            // 
            this.ewpanelDelegacion.AutoSize = true;
            this.ewpanelDelegacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDelegacion.Controls.Add(this.lbDelegacion);
            this.ewpanelDelegacion.Controls.Add(this.txtDelegacion);
            this.ewpanelDelegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDelegacion.Location = new System.Drawing.Point(15, 3);
            this.ewpanelDelegacion.Name = "ewpanelDelegacion";
            this.ewpanelDelegacion.Size = new System.Drawing.Size(566, 37);
            this.ewpanelDelegacion.TabIndex = 22;
            // 
            // ewpanelMain
            // 
            this.ewpanelMain.AutoSize = true;
            this.ewpanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMain.Controls.Add(this.txtSerieRectificativa);
            this.ewpanelMain.Controls.Add(this.ewlabel8);
            this.ewpanelMain.Controls.Add(this.ewlabel1);
            this.ewpanelMain.Controls.Add(this.ewlabel2);
            this.ewpanelMain.Controls.Add(this.ewlabel3);
            this.ewpanelMain.Controls.Add(this.txtAlmacen);
            this.ewpanelMain.Controls.Add(this.txtSelTipoDoc);
            this.ewpanelMain.Controls.Add(this.txtOperario);
            this.ewpanelMain.Controls.Add(this.ewlabel10);
            this.ewpanelMain.Controls.Add(this.txtVendedor);
            this.ewpanelMain.Controls.Add(this.ewlabel4);
            this.ewpanelMain.Controls.Add(this.txtCliente);
            this.ewpanelMain.Controls.Add(this.txtSerie);
            this.ewpanelMain.Controls.Add(this.ewlabel5);
            this.ewpanelMain.Controls.Add(this.txtIdioma);
            this.ewpanelMain.Controls.Add(this.txtTarifa);
            this.ewpanelMain.Controls.Add(this.ewlabel7);
            this.ewpanelMain.Controls.Add(this.ewlabel6);
            this.ewpanelMain.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMain.Location = new System.Drawing.Point(15, 46);
            this.ewpanelMain.Name = "ewpanelMain";
            this.ewpanelMain.Size = new System.Drawing.Size(802, 276);
            this.ewpanelMain.TabIndex = 23;
            // 
            // txtSerieRectificativa
            // 
            this.txtSerieRectificativa._Alto_Despleg_Combo = 106;
            this.txtSerieRectificativa._Ancho_Despleg_Combo = 197;
            this.txtSerieRectificativa._AnchoCombo = 0;
            this.txtSerieRectificativa._Autoload_Mante_FirstValue = false;
            this.txtSerieRectificativa._CaracterAncho = ' ';
            this.txtSerieRectificativa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieRectificativa._ColumnasMultiLine")));
            this.txtSerieRectificativa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieRectificativa._CrearManteSiCodigoNoExiste = true;
            this.txtSerieRectificativa._DescripcionError = "";
            this.txtSerieRectificativa._DescripcionOpcional = null;
            this.txtSerieRectificativa._EditMode = false;
            this.txtSerieRectificativa._EsOpcionalConfigUser = false;
            this.txtSerieRectificativa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieRectificativa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieRectificativa._ListaTodosCodigos")));
            this.txtSerieRectificativa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieRectificativa._Mostrar_Mensaje = true;
            this.txtSerieRectificativa._PermitirConfigUser = true;
            this.txtSerieRectificativa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieRectificativa._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)));
            this.txtSerieRectificativa._UsuarioPermiteConfigUser = false;
            this.txtSerieRectificativa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerieRectificativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieRectificativa.Location = new System.Drawing.Point(117, 249);
            this.txtSerieRectificativa.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieRectificativa.Name = "txtSerieRectificativa";
            this.txtSerieRectificativa.Size = new System.Drawing.Size(468, 25);
            this.txtSerieRectificativa.TabIndex = 17;
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(3, 253);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(109, 17);
            this.ewlabel8.TabIndex = 16;
            this.ewlabel8.Text = "Serie rectificativa:";
            // 
            // txtSelTipoDoc
            // 
            this.txtSelTipoDoc._Alto_Despleg_Combo = 106;
            this.txtSelTipoDoc._Ancho_Despleg_Combo = 179;
            this.txtSelTipoDoc._AnchoCombo = 0;
            this.txtSelTipoDoc._Autoload_Mante_FirstValue = false;
            this.txtSelTipoDoc._CaracterAncho = ' ';
            this.txtSelTipoDoc._Clave = "codigo";
            this.txtSelTipoDoc._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSelTipoDoc._ColumnasMultiLine")));
            this.txtSelTipoDoc._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSelTipoDoc._CrearManteSiCodigoNoExiste = true;
            this.txtSelTipoDoc._DescripcionError = "";
            this.txtSelTipoDoc._DescripcionOpcional = null;
            this.txtSelTipoDoc._Documento = null;
            this.txtSelTipoDoc._Documento_Albaran = true;
            this.txtSelTipoDoc._Documento_Factura = true;
            this.txtSelTipoDoc._Documento_Ticket = true;
            this.txtSelTipoDoc._EditMode = false;
            this.txtSelTipoDoc._EsOpcionalConfigUser = false;
            this.txtSelTipoDoc._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelTipoDoc._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSelTipoDoc._ListaTodosCodigos")));
            this.txtSelTipoDoc._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSelTipoDoc._Mostrar_Mante = false;
            this.txtSelTipoDoc._Mostrar_Mensaje = true;
            this.txtSelTipoDoc._PermitirConfigUser = true;
            this.txtSelTipoDoc._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSelTipoDoc._Tipo_Documento_Habitual = 0;
            this.txtSelTipoDoc._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo)));
            this.txtSelTipoDoc._UsuarioPermiteConfigUser = false;
            this.txtSelTipoDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelTipoDoc.Location = new System.Drawing.Point(117, 218);
            this.txtSelTipoDoc.Margin = new System.Windows.Forms.Padding(2);
            this.txtSelTipoDoc.Name = "txtSelTipoDoc";
            this.txtSelTipoDoc.Size = new System.Drawing.Size(169, 25);
            this.txtSelTipoDoc.TabIndex = 15;
            // 
            // ewpanelTerritorio
            // 
            this.ewpanelTerritorio.AutoSize = true;
            this.ewpanelTerritorio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTerritorio.Controls.Add(this.lbTerritorio);
            this.ewpanelTerritorio.Controls.Add(this.txtTerritorio);
            this.ewpanelTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTerritorio.Location = new System.Drawing.Point(15, 391);
            this.ewpanelTerritorio.Name = "ewpanelTerritorio";
            this.ewpanelTerritorio.Size = new System.Drawing.Size(288, 29);
            this.ewpanelTerritorio.TabIndex = 0;
            // 
            // ewpanelCanal
            // 
            this.ewpanelCanal.AutoSize = true;
            this.ewpanelCanal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCanal.Controls.Add(this.chkNewOnPay);
            this.ewpanelCanal.Controls.Add(this.lblCanal);
            this.ewpanelCanal.Controls.Add(this.txtCanal);
            this.ewpanelCanal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCanal.Location = new System.Drawing.Point(15, 328);
            this.ewpanelCanal.Name = "ewpanelCanal";
            this.ewpanelCanal.Size = new System.Drawing.Size(449, 57);
            this.ewpanelCanal.TabIndex = 167;
            // 
            // chkNewOnPay
            // 
            this.chkNewOnPay._DescripcionError = "";
            this.chkNewOnPay._DescripcionOpcional = null;
            this.chkNewOnPay._EditMode = false;
            this.chkNewOnPay._EsOpcionalConfigUser = false;
            this.chkNewOnPay._GuardarEnSettings = false;
            this.chkNewOnPay._OpcionConfiguracion = "";
            this.chkNewOnPay._PermitirConfigUser = true;
            this.chkNewOnPay._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkNewOnPay._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkNewOnPay._UsuarioPermiteConfigUser = false;
            this.chkNewOnPay.AutoSize = true;
            this.chkNewOnPay.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkNewOnPay.Location = new System.Drawing.Point(117, 33);
            this.chkNewOnPay.Name = "chkNewOnPay";
            this.chkNewOnPay.Size = new System.Drawing.Size(310, 21);
            this.chkNewOnPay.TabIndex = 18;
            this.chkNewOnPay.Text = "Crear nuevo ticket automático al cobrar un ticket";
            this.chkNewOnPay.UseVisualStyleBackColor = true;
            // 
            // _oFlowControls
            // 
            this._oFlowControls.Controls.Add(this.ewpanelDelegacion);
            this._oFlowControls.Controls.Add(this.ewpanelMain);
            this._oFlowControls.Controls.Add(this.ewpanelCanal);
            this._oFlowControls.Controls.Add(this.ewpanelTerritorio);
            this._oFlowControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowControls.Location = new System.Drawing.Point(4, 4);
            this._oFlowControls.Name = "_oFlowControls";
            this._oFlowControls.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this._oFlowControls.Size = new System.Drawing.Size(603, 429);
            this._oFlowControls.TabIndex = 24;
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Cajas de venta";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Caja";
            // 
            // frmCajas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 721);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmCajas";
            this.Text = "frmCajas";
            this.Load += new System.EventHandler(this.frmCajas_Load);
            this.Shown += new System.EventHandler(this.frmCajas_Shown);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelDelegacion.ResumeLayout(false);
            this.ewpanelDelegacion.PerformLayout();
            this.ewpanelMain.ResumeLayout(false);
            this.ewpanelMain.PerformLayout();
            this.ewpanelTerritorio.ResumeLayout(false);
            this.ewpanelTerritorio.PerformLayout();
            this.ewpanelCanal.ResumeLayout(false);
            this.ewpanelCanal.PerformLayout();
            this._oFlowControls.ResumeLayout(false);
            this._oFlowControls.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
