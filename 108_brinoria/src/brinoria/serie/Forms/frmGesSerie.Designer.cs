using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.serie.Forms
{
    partial class frmGesSerie : brinoria.formul.Forms.FormDialog
    {
        #region Diseñador de Windows Forms

        /// <summary>
        /// Inicializar el formulario y sus componentes
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGesSerie));
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelArticulo = new brinoria.objetos.ewpanel();
            this._olblArticulo = new brinoria.objetos.ewlabel();
            this._otxtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this._oPanelTyC = new brinoria.objetos.ewpanel();
            this._olblTalla = new brinoria.objetos.ewlabel();
            this._otxtTalla = new brinoria.txtbox.UserControls.txtTalla();
            this._otxtColor = new brinoria.txtbox.UserControls.txtColor();
            this._olblColor = new brinoria.objetos.ewlabel();
            this._oPanelOpciones = new brinoria.objetos.ewpanel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oFlowChecks = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelCalcularCheck = new brinoria.objetos.ewpanel();
            this.chkContador = new brinoria.objetos.ewcheckbox();
            this._otxtSerieCheck = new brinoria.objetos.ewtextbox();
            this._oChkCheck = new brinoria.objetos.ewcheckbox();
            this._oPanelSeriesReducidas = new brinoria.objetos.ewpanel();
            this._oChkSeriesReducidas = new brinoria.objetos.ewcheckbox();
            this._otxtRedPrefijo = new brinoria.objetos.ewtextbox();
            this._otxtRedSerieIni = new brinoria.objetos.ewtextbox();
            this._oPanelSeriesPorFases = new brinoria.objetos.ewpanel();
            this._olblSerieFin = new brinoria.objetos.ewlabel();
            this._olblSerieIni = new brinoria.objetos.ewlabel();
            this._otxtSerieFin = new brinoria.objetos.ewtextbox();
            this._otxtSerieIni = new brinoria.objetos.ewtextbox();
            this._oChkSeriesPorFases = new brinoria.objetos.ewcheckbox();
            this._oPanelGarantia = new brinoria.objetos.ewpanel();
            this._oDateGarantia = new brinoria.objetos.ewdate();
            this._olblGarantia = new brinoria.objetos.ewlabel();
            this._oTabControl = new brinoria.objetos.ewtabcontrol();
            this.tabPageSeries = new System.Windows.Forms.TabPage();
            this._oPanelOpGrid = new brinoria.objetos.ewpanel();
            this.btIniciar = new brinoria.objetos.ewbutton();
            this.btborrar = new brinoria.objetos.ewbutton();
            this._obtManteSerie = new brinoria.objetos.ewbutton();
            this._obtBrowSeries = new brinoria.objetos.ewbutton();
            this._obtCambiarSerie = new brinoria.objetos.ewbutton();
            this._oPanelGrid = new brinoria.objetos.ewpanel();
            this._oManteGrid = new brinoria.objetos.UserControls.Mantegrid();
            this._oPanelFoto = new brinoria.objetos.ewpanel();
            this._oPictureboxArticulo = new brinoria.objetos.ewpicturebox();
            this.tabPageEtiquetas = new System.Windows.Forms.TabPage();
            this.chkEtiquetaValorada = new brinoria.objetos.ewcheckbox();
            this._PanelDesdeHasta = new brinoria.objetos.ewpanel();
            this.lblImprimitRango = new brinoria.objetos.ewlabel();
            this._oewnudFinal = new brinoria.objetos.ewnumericupdown();
            this._oewnudInicial = new brinoria.objetos.ewnumericupdown();
            this.lblFinal = new brinoria.objetos.ewlabel();
            this.lblInicial = new brinoria.objetos.ewlabel();
            this.chkCodigoBarras = new brinoria.objetos.ewcheckbox();
            this._oPanelPrecio = new brinoria.objetos.ewpanel();
            this._otxtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
            this.lblPvp = new brinoria.objetos.ewlabel();
            this._otxtPvp = new brinoria.objetos.ewtextbox();
            this.ucEtiquetas = new brinoria.articulo.UserControls.Etiquetas();
            this._oPanelBotones = new brinoria.objetos.ewpanel();
            this.lblFueraEjercicio = new brinoria.objetos.ewlabel();
            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this._oPanelArticulo.SuspendLayout();
            this._oPanelTyC.SuspendLayout();
            this._oPanelOpciones.SuspendLayout();
            this.ewPanelTituloOpciones._Panel.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this._oFlowChecks.SuspendLayout();
            this._oPanelCalcularCheck.SuspendLayout();
            this._oPanelSeriesReducidas.SuspendLayout();
            this._oPanelSeriesPorFases.SuspendLayout();
            this._oPanelGarantia.SuspendLayout();
            this._oTabControl.SuspendLayout();
            this.tabPageSeries.SuspendLayout();
            this._oPanelOpGrid.SuspendLayout();
            this._oPanelGrid.SuspendLayout();
            this._oPanelFoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureboxArticulo)).BeginInit();
            this.tabPageEtiquetas.SuspendLayout();
            this._PanelDesdeHasta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oewnudFinal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oewnudInicial)).BeginInit();
            this._oPanelPrecio.SuspendLayout();
            this._oPanelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(562, 613);
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(583, 623);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(437, 615);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this._oPanelArticulo);
            this._oFlowPpal.Controls.Add(this._oPanelTyC);
            this._oFlowPpal.Controls.Add(this._oPanelOpciones);
            this._oFlowPpal.Controls.Add(this._oTabControl);
            this._oFlowPpal.Controls.Add(this._oPanelBotones);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(12, 12);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(678, 655);
            this._oFlowPpal.TabIndex = 3;
            // 
            // _oPanelArticulo
            // 
            this._oPanelArticulo.AutoSize = true;
            this._oPanelArticulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelArticulo.Controls.Add(this._olblArticulo);
            this._oPanelArticulo.Controls.Add(this._otxtArticulo);
            this._oPanelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelArticulo.Location = new System.Drawing.Point(3, 3);
            this._oPanelArticulo.Name = "_oPanelArticulo";
            this._oPanelArticulo.Size = new System.Drawing.Size(655, 30);
            this._oPanelArticulo.TabIndex = 0;
            // 
            // _olblArticulo
            // 
            this._olblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._olblArticulo.AutoSize = true;
            this._olblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblArticulo.Location = new System.Drawing.Point(6, 6);
            this._olblArticulo.Name = "_olblArticulo";
            this._olblArticulo.Size = new System.Drawing.Size(52, 17);
            this._olblArticulo.TabIndex = 0;
            this._olblArticulo.Text = "Artículo";
            // 
            // _otxtArticulo
            // 
            this._otxtArticulo._Alto_Despleg_Combo = 106;
            this._otxtArticulo._Ancho_Despleg_Combo = 197;
            this._otxtArticulo._AnchoCombo = 0;
            this._otxtArticulo._Autoload_Mante_FirstValue = false;
            this._otxtArticulo._Browser_Titulo = "Listado de artículos";
            this._otxtArticulo._CaracterAncho = ' ';
            this._otxtArticulo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("_otxtArticulo._ColumnasMultiLine")));
            this._otxtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtArticulo._CrearManteSiCodigoNoExiste = true;
            this._otxtArticulo._DesactivarRespuestasAutomaticas = false;
            this._otxtArticulo._DescripcionError = "";
            this._otxtArticulo._DescripcionOpcional = null;
            this._otxtArticulo._EditMode = false;
            this._otxtArticulo._EsOpcionalConfigUser = false;
            this._otxtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtArticulo._ListaTodosCodigos")));
            this._otxtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtArticulo._Mostrar_Mensaje = true;
            this._otxtArticulo._PermitirConfigUser = true;
            this._otxtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtArticulo._UsuarioPermiteConfigUser = false;
            this._otxtArticulo._Valor_Vacio = true;
            this._otxtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtArticulo.Location = new System.Drawing.Point(117, 3);
            this._otxtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this._otxtArticulo.Name = "_otxtArticulo";
            this._otxtArticulo.Size = new System.Drawing.Size(536, 25);
            this._otxtArticulo.TabIndex = 1;
            // 
            // _oPanelTyC
            // 
            this._oPanelTyC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelTyC.Controls.Add(this._olblTalla);
            this._oPanelTyC.Controls.Add(this._otxtTalla);
            this._oPanelTyC.Controls.Add(this._otxtColor);
            this._oPanelTyC.Controls.Add(this._olblColor);
            this._oPanelTyC.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelTyC.Location = new System.Drawing.Point(3, 39);
            this._oPanelTyC.Name = "_oPanelTyC";
            this._oPanelTyC.Size = new System.Drawing.Size(655, 31);
            this._oPanelTyC.TabIndex = 2;
            // 
            // _olblTalla
            // 
            this._olblTalla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._olblTalla.AutoSize = true;
            this._olblTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblTalla.Location = new System.Drawing.Point(6, 6);
            this._olblTalla.Name = "_olblTalla";
            this._olblTalla.Size = new System.Drawing.Size(34, 17);
            this._olblTalla.TabIndex = 0;
            this._olblTalla.Text = "Talla";
            // 
            // _otxtTalla
            // 
            this._otxtTalla._Alto_Despleg_Combo = 106;
            this._otxtTalla._Ancho_Despleg_Combo = 197;
            this._otxtTalla._AnchoCombo = 0;
            this._otxtTalla._Autoload_Mante_FirstValue = false;
            this._otxtTalla._CaracterAncho = ' ';
            this._otxtTalla._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("_otxtTalla._ColumnasMultiLine")));
            this._otxtTalla._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtTalla._CrearManteSiCodigoNoExiste = true;
            this._otxtTalla._DesactivarRespuestasAutomaticas = false;
            this._otxtTalla._DescripcionError = "";
            this._otxtTalla._DescripcionOpcional = null;
            this._otxtTalla._EditMode = false;
            this._otxtTalla._EsOpcionalConfigUser = false;
            this._otxtTalla._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtTalla._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtTalla._ListaTodosCodigos")));
            this._otxtTalla._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtTalla._Mostrar_Mensaje = true;
            this._otxtTalla._PermitirConfigUser = true;
            this._otxtTalla._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtTalla._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtTalla._UsuarioPermiteConfigUser = false;
            this._otxtTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtTalla.Location = new System.Drawing.Point(56, 2);
            this._otxtTalla.Margin = new System.Windows.Forms.Padding(2);
            this._otxtTalla.Name = "_otxtTalla";
            this._otxtTalla.Size = new System.Drawing.Size(258, 25);
            this._otxtTalla.TabIndex = 2;
            // 
            // _otxtColor
            // 
            this._otxtColor._Alto_Despleg_Combo = 106;
            this._otxtColor._Ancho_Despleg_Combo = 197;
            this._otxtColor._AnchoCombo = 0;
            this._otxtColor._Autoload_Mante_FirstValue = false;
            this._otxtColor._CaracterAncho = ' ';
            this._otxtColor._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("_otxtColor._ColumnasMultiLine")));
            this._otxtColor._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtColor._CrearManteSiCodigoNoExiste = true;
            this._otxtColor._DesactivarRespuestasAutomaticas = false;
            this._otxtColor._DescripcionError = "";
            this._otxtColor._DescripcionOpcional = null;
            this._otxtColor._EditMode = false;
            this._otxtColor._EsOpcionalConfigUser = false;
            this._otxtColor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtColor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtColor._ListaTodosCodigos")));
            this._otxtColor._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtColor._Mostrar_Mensaje = true;
            this._otxtColor._PermitirConfigUser = true;
            this._otxtColor._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtColor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtColor._UsuarioPermiteConfigUser = false;
            this._otxtColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtColor.Location = new System.Drawing.Point(413, 2);
            this._otxtColor.Margin = new System.Windows.Forms.Padding(2);
            this._otxtColor.Name = "_otxtColor";
            this._otxtColor.Size = new System.Drawing.Size(228, 25);
            this._otxtColor.TabIndex = 3;
            // 
            // _olblColor
            // 
            this._olblColor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._olblColor.AutoSize = true;
            this._olblColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblColor.Location = new System.Drawing.Point(339, 6);
            this._olblColor.Name = "_olblColor";
            this._olblColor.Size = new System.Drawing.Size(40, 17);
            this._olblColor.TabIndex = 1;
            this._olblColor.Text = "Color";
            // 
            // _oPanelOpciones
            // 
            this._oPanelOpciones.Controls.Add(this.ewPanelTituloOpciones);
            this._oPanelOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelOpciones.Location = new System.Drawing.Point(3, 76);
            this._oPanelOpciones.Name = "_oPanelOpciones";
            this._oPanelOpciones.Size = new System.Drawing.Size(659, 248);
            this._oPanelOpciones.TabIndex = 1;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.AutoSize = true;
            this.ewPanelTituloOpciones._Panel.Controls.Add(this._oFlowChecks);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this._oPanelGarantia);
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(659, 239);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(659, 248);
            this.ewPanelTituloOpciones.TabIndex = 2;
            // 
            // _oFlowChecks
            // 
            this._oFlowChecks.AutoSize = true;
            this._oFlowChecks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowChecks.Controls.Add(this._oPanelCalcularCheck);
            this._oFlowChecks.Controls.Add(this._oPanelSeriesReducidas);
            this._oFlowChecks.Controls.Add(this._oPanelSeriesPorFases);
            this._oFlowChecks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowChecks.Location = new System.Drawing.Point(-1, 26);
            this._oFlowChecks.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowChecks.Name = "_oFlowChecks";
            this._oFlowChecks.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this._oFlowChecks.Size = new System.Drawing.Size(402, 207);
            this._oFlowChecks.TabIndex = 4;
            // 
            // _oPanelCalcularCheck
            // 
            this._oPanelCalcularCheck.AutoSize = true;
            this._oPanelCalcularCheck.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelCalcularCheck.Controls.Add(this.chkContador);
            this._oPanelCalcularCheck.Controls.Add(this._otxtSerieCheck);
            this._oPanelCalcularCheck.Controls.Add(this._oChkCheck);
            this._oPanelCalcularCheck.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelCalcularCheck.Location = new System.Drawing.Point(3, 8);
            this._oPanelCalcularCheck.Name = "_oPanelCalcularCheck";
            this._oPanelCalcularCheck.Size = new System.Drawing.Size(396, 52);
            this._oPanelCalcularCheck.TabIndex = 0;
            // 
            // chkContador
            // 
            this.chkContador._DescripcionError = "";
            this.chkContador._DescripcionOpcional = null;
            this.chkContador._EditMode = false;
            this.chkContador._EsOpcionalConfigUser = false;
            this.chkContador._GuardarEnSettings = false;
            this.chkContador._OpcionConfiguracion = "";
            this.chkContador._PermitirConfigUser = true;
            this.chkContador._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkContador._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkContador._UsuarioPermiteConfigUser = false;
            this.chkContador.AutoSize = true;
            this.chkContador.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkContador.Location = new System.Drawing.Point(255, 3);
            this.chkContador.Name = "chkContador";
            this.chkContador.Size = new System.Drawing.Size(138, 20);
            this.chkContador.TabIndex = 5;
            this.chkContador.Text = "Actualizar contador";
            this.chkContador.UseVisualStyleBackColor = true;
            // 
            // _otxtSerieCheck
            // 
            this._otxtSerieCheck._CanChangeStyle = false;
            this._otxtSerieCheck._DescripcionError = "";
            this._otxtSerieCheck._DescripcionOpcional = null;
            this._otxtSerieCheck._EditMode = false;
            this._otxtSerieCheck._ErrorValidation = false;
            this._otxtSerieCheck._EsOpcionalConfigUser = false;
            this._otxtSerieCheck._NoMostrarTecladoTactil = false;
            this._otxtSerieCheck._PasswordChar = '\0';
            this._otxtSerieCheck._PermitirConfigUser = true;
            this._otxtSerieCheck._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._otxtSerieCheck._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._otxtSerieCheck._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._otxtSerieCheck._SoloNumeros = true;
            this._otxtSerieCheck._Tactil_Teclat_Numeric = false;
            this._otxtSerieCheck._Tooltip = "";
            this._otxtSerieCheck._UsuarioPermiteConfigUser = false;
            this._otxtSerieCheck.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtSerieCheck.Location = new System.Drawing.Point(120, 27);
            this._otxtSerieCheck.Name = "_otxtSerieCheck";
            this._otxtSerieCheck.Size = new System.Drawing.Size(200, 22);
            this._otxtSerieCheck.TabIndex = 4;
            // 
            // _oChkCheck
            // 
            this._oChkCheck._DescripcionError = "";
            this._oChkCheck._DescripcionOpcional = null;
            this._oChkCheck._EditMode = false;
            this._oChkCheck._EsOpcionalConfigUser = false;
            this._oChkCheck._GuardarEnSettings = false;
            this._oChkCheck._OpcionConfiguracion = "";
            this._oChkCheck._PermitirConfigUser = true;
            this._oChkCheck._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._oChkCheck._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oChkCheck._UsuarioPermiteConfigUser = false;
            this._oChkCheck.AutoSize = true;
            this._oChkCheck.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oChkCheck.Location = new System.Drawing.Point(3, 3);
            this._oChkCheck.Name = "_oChkCheck";
            this._oChkCheck.Size = new System.Drawing.Size(232, 20);
            this._oChkCheck.TabIndex = 0;
            this._oChkCheck.Text = "Calcular check de control (Máx. 13)";
            this._oChkCheck.UseVisualStyleBackColor = true;
            this._oChkCheck.CheckedChanged += new System.EventHandler(this.ChkCheck_CheckedChanged);
            // 
            // _oPanelSeriesReducidas
            // 
            this._oPanelSeriesReducidas.AutoSize = true;
            this._oPanelSeriesReducidas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelSeriesReducidas.Controls.Add(this._oChkSeriesReducidas);
            this._oPanelSeriesReducidas.Controls.Add(this._otxtRedPrefijo);
            this._oPanelSeriesReducidas.Controls.Add(this._otxtRedSerieIni);
            this._oPanelSeriesReducidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSeriesReducidas.Location = new System.Drawing.Point(3, 66);
            this._oPanelSeriesReducidas.Name = "_oPanelSeriesReducidas";
            this._oPanelSeriesReducidas.Size = new System.Drawing.Size(323, 53);
            this._oPanelSeriesReducidas.TabIndex = 2;
            // 
            // _oChkSeriesReducidas
            // 
            this._oChkSeriesReducidas._DescripcionError = "";
            this._oChkSeriesReducidas._DescripcionOpcional = null;
            this._oChkSeriesReducidas._EditMode = false;
            this._oChkSeriesReducidas._EsOpcionalConfigUser = false;
            this._oChkSeriesReducidas._GuardarEnSettings = false;
            this._oChkSeriesReducidas._OpcionConfiguracion = "";
            this._oChkSeriesReducidas._PermitirConfigUser = true;
            this._oChkSeriesReducidas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._oChkSeriesReducidas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oChkSeriesReducidas._UsuarioPermiteConfigUser = false;
            this._oChkSeriesReducidas.AutoSize = true;
            this._oChkSeriesReducidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oChkSeriesReducidas.Location = new System.Drawing.Point(3, 5);
            this._oChkSeriesReducidas.Name = "_oChkSeriesReducidas";
            this._oChkSeriesReducidas.Size = new System.Drawing.Size(190, 20);
            this._oChkSeriesReducidas.TabIndex = 0;
            this._oChkSeriesReducidas.Text = "Serie reducida con indicador";
            this._oChkSeriesReducidas.UseVisualStyleBackColor = true;
            this._oChkSeriesReducidas.CheckedChanged += new System.EventHandler(this.ChkSeriesReducidas_CheckedChanged);
            // 
            // _otxtRedPrefijo
            // 
            this._otxtRedPrefijo._CanChangeStyle = false;
            this._otxtRedPrefijo._DescripcionError = "";
            this._otxtRedPrefijo._DescripcionOpcional = null;
            this._otxtRedPrefijo._EditMode = false;
            this._otxtRedPrefijo._ErrorValidation = false;
            this._otxtRedPrefijo._EsOpcionalConfigUser = false;
            this._otxtRedPrefijo._NoMostrarTecladoTactil = false;
            this._otxtRedPrefijo._PasswordChar = '\0';
            this._otxtRedPrefijo._PermitirConfigUser = true;
            this._otxtRedPrefijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._otxtRedPrefijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._otxtRedPrefijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._otxtRedPrefijo._SoloNumeros = false;
            this._otxtRedPrefijo._Tactil_Teclat_Numeric = false;
            this._otxtRedPrefijo._Tooltip = "";
            this._otxtRedPrefijo._UsuarioPermiteConfigUser = false;
            this._otxtRedPrefijo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtRedPrefijo.Location = new System.Drawing.Point(29, 28);
            this._otxtRedPrefijo.Name = "_otxtRedPrefijo";
            this._otxtRedPrefijo.Size = new System.Drawing.Size(51, 22);
            this._otxtRedPrefijo.TabIndex = 1;
            this._otxtRedPrefijo.Text = "SN";
            // 
            // _otxtRedSerieIni
            // 
            this._otxtRedSerieIni._CanChangeStyle = false;
            this._otxtRedSerieIni._DescripcionError = "";
            this._otxtRedSerieIni._DescripcionOpcional = null;
            this._otxtRedSerieIni._EditMode = false;
            this._otxtRedSerieIni._ErrorValidation = false;
            this._otxtRedSerieIni._EsOpcionalConfigUser = false;
            this._otxtRedSerieIni._NoMostrarTecladoTactil = false;
            this._otxtRedSerieIni._PasswordChar = '\0';
            this._otxtRedSerieIni._PermitirConfigUser = true;
            this._otxtRedSerieIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._otxtRedSerieIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._otxtRedSerieIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._otxtRedSerieIni._SoloNumeros = false;
            this._otxtRedSerieIni._Tactil_Teclat_Numeric = false;
            this._otxtRedSerieIni._Tooltip = "";
            this._otxtRedSerieIni._UsuarioPermiteConfigUser = false;
            this._otxtRedSerieIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtRedSerieIni.Location = new System.Drawing.Point(120, 28);
            this._otxtRedSerieIni.Name = "_otxtRedSerieIni";
            this._otxtRedSerieIni.Size = new System.Drawing.Size(200, 22);
            this._otxtRedSerieIni.TabIndex = 3;
            // 
            // _oPanelSeriesPorFases
            // 
            this._oPanelSeriesPorFases.AutoSize = true;
            this._oPanelSeriesPorFases.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelSeriesPorFases.Controls.Add(this._olblSerieFin);
            this._oPanelSeriesPorFases.Controls.Add(this._olblSerieIni);
            this._oPanelSeriesPorFases.Controls.Add(this._otxtSerieFin);
            this._oPanelSeriesPorFases.Controls.Add(this._otxtSerieIni);
            this._oPanelSeriesPorFases.Controls.Add(this._oChkSeriesPorFases);
            this._oPanelSeriesPorFases.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSeriesPorFases.Location = new System.Drawing.Point(3, 125);
            this._oPanelSeriesPorFases.Name = "_oPanelSeriesPorFases";
            this._oPanelSeriesPorFases.Size = new System.Drawing.Size(323, 79);
            this._oPanelSeriesPorFases.TabIndex = 1;
            // 
            // _olblSerieFin
            // 
            this._olblSerieFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._olblSerieFin.AutoSize = true;
            this._olblSerieFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblSerieFin.Location = new System.Drawing.Point(26, 56);
            this._olblSerieFin.Name = "_olblSerieFin";
            this._olblSerieFin.Size = new System.Drawing.Size(65, 17);
            this._olblSerieFin.TabIndex = 3;
            this._olblSerieFin.Text = "Serie final";
            // 
            // _olblSerieIni
            // 
            this._olblSerieIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._olblSerieIni.AutoSize = true;
            this._olblSerieIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblSerieIni.Location = new System.Drawing.Point(26, 28);
            this._olblSerieIni.Name = "_olblSerieIni";
            this._olblSerieIni.Size = new System.Drawing.Size(73, 17);
            this._olblSerieIni.TabIndex = 1;
            this._olblSerieIni.Text = "Serie inicial";
            // 
            // _otxtSerieFin
            // 
            this._otxtSerieFin._CanChangeStyle = false;
            this._otxtSerieFin._DescripcionError = "";
            this._otxtSerieFin._DescripcionOpcional = null;
            this._otxtSerieFin._EditMode = false;
            this._otxtSerieFin._ErrorValidation = false;
            this._otxtSerieFin._EsOpcionalConfigUser = false;
            this._otxtSerieFin._NoMostrarTecladoTactil = false;
            this._otxtSerieFin._PasswordChar = '\0';
            this._otxtSerieFin._PermitirConfigUser = true;
            this._otxtSerieFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._otxtSerieFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._otxtSerieFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._otxtSerieFin._SoloNumeros = false;
            this._otxtSerieFin._Tactil_Teclat_Numeric = false;
            this._otxtSerieFin._Tooltip = "";
            this._otxtSerieFin._UsuarioPermiteConfigUser = false;
            this._otxtSerieFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtSerieFin.Location = new System.Drawing.Point(120, 54);
            this._otxtSerieFin.Name = "_otxtSerieFin";
            this._otxtSerieFin.Size = new System.Drawing.Size(200, 22);
            this._otxtSerieFin.TabIndex = 4;
            // 
            // _otxtSerieIni
            // 
            this._otxtSerieIni._CanChangeStyle = false;
            this._otxtSerieIni._DescripcionError = "";
            this._otxtSerieIni._DescripcionOpcional = null;
            this._otxtSerieIni._EditMode = false;
            this._otxtSerieIni._ErrorValidation = false;
            this._otxtSerieIni._EsOpcionalConfigUser = false;
            this._otxtSerieIni._NoMostrarTecladoTactil = false;
            this._otxtSerieIni._PasswordChar = '\0';
            this._otxtSerieIni._PermitirConfigUser = true;
            this._otxtSerieIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._otxtSerieIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._otxtSerieIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._otxtSerieIni._SoloNumeros = false;
            this._otxtSerieIni._Tactil_Teclat_Numeric = false;
            this._otxtSerieIni._Tooltip = "";
            this._otxtSerieIni._UsuarioPermiteConfigUser = false;
            this._otxtSerieIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtSerieIni.Location = new System.Drawing.Point(120, 26);
            this._otxtSerieIni.Name = "_otxtSerieIni";
            this._otxtSerieIni.Size = new System.Drawing.Size(200, 22);
            this._otxtSerieIni.TabIndex = 2;
            // 
            // _oChkSeriesPorFases
            // 
            this._oChkSeriesPorFases._DescripcionError = "";
            this._oChkSeriesPorFases._DescripcionOpcional = null;
            this._oChkSeriesPorFases._EditMode = false;
            this._oChkSeriesPorFases._EsOpcionalConfigUser = false;
            this._oChkSeriesPorFases._GuardarEnSettings = false;
            this._oChkSeriesPorFases._OpcionConfiguracion = "";
            this._oChkSeriesPorFases._PermitirConfigUser = true;
            this._oChkSeriesPorFases._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._oChkSeriesPorFases._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oChkSeriesPorFases._UsuarioPermiteConfigUser = false;
            this._oChkSeriesPorFases.AutoSize = true;
            this._oChkSeriesPorFases.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oChkSeriesPorFases.Location = new System.Drawing.Point(3, 3);
            this._oChkSeriesPorFases.Name = "_oChkSeriesPorFases";
            this._oChkSeriesPorFases.Size = new System.Drawing.Size(195, 20);
            this._oChkSeriesPorFases.TabIndex = 0;
            this._oChkSeriesPorFases.Text = "Series automáticas por fases";
            this._oChkSeriesPorFases.UseVisualStyleBackColor = true;
            this._oChkSeriesPorFases.CheckedChanged += new System.EventHandler(this.ChkSeriesPorFases_CheckedChanged);
            // 
            // _oPanelGarantia
            // 
            this._oPanelGarantia.AutoSize = true;
            this._oPanelGarantia.Controls.Add(this._oDateGarantia);
            this._oPanelGarantia.Controls.Add(this._olblGarantia);
            this._oPanelGarantia.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelGarantia.Location = new System.Drawing.Point(444, 34);
            this._oPanelGarantia.Name = "_oPanelGarantia";
            this._oPanelGarantia.Size = new System.Drawing.Size(209, 28);
            this._oPanelGarantia.TabIndex = 3;
            // 
            // _oDateGarantia
            // 
            this._oDateGarantia._ErrorValidation = false;
            this._oDateGarantia._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this._oDateGarantia._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this._oDateGarantia._Intervalo_Ejercicio = false;
            this._oDateGarantia.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this._oDateGarantia.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oDateGarantia.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oDateGarantia.Location = new System.Drawing.Point(76, 3);
            this._oDateGarantia.Name = "_oDateGarantia";
            this._oDateGarantia.Size = new System.Drawing.Size(123, 22);
            this._oDateGarantia.TabIndex = 3;
            this._oDateGarantia.CloseUp += new System.EventHandler(this.Garantia_CloseUp);
            this._oDateGarantia.Validated += new System.EventHandler(this.Garantia_Validated);
            // 
            // _olblGarantia
            // 
            this._olblGarantia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._olblGarantia.AutoSize = true;
            this._olblGarantia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblGarantia.Location = new System.Drawing.Point(3, 3);
            this._olblGarantia.Name = "_olblGarantia";
            this._olblGarantia.Size = new System.Drawing.Size(57, 17);
            this._olblGarantia.TabIndex = 2;
            this._olblGarantia.Text = "Garantía";
            // 
            // _oTabControl
            // 
            this._oTabControl._NavegacionTeclasEspeciales = false;
            this._oTabControl._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._oTabControl._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oTabControl.Controls.Add(this.tabPageSeries);
            this._oTabControl.Controls.Add(this.tabPageEtiquetas);
            this._oTabControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oTabControl.Location = new System.Drawing.Point(3, 330);
            this._oTabControl.Name = "_oTabControl";
            this._oTabControl.SelectedIndex = 0;
            this._oTabControl.Size = new System.Drawing.Size(672, 244);
            this._oTabControl.TabIndex = 0;
            // 
            // tabPageSeries
            // 
            this.tabPageSeries.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSeries.Controls.Add(this._oPanelOpGrid);
            this.tabPageSeries.Controls.Add(this._oPanelGrid);
            this.tabPageSeries.Controls.Add(this._oPanelFoto);
            this.tabPageSeries.Location = new System.Drawing.Point(4, 25);
            this.tabPageSeries.Name = "tabPageSeries";
            this.tabPageSeries.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSeries.Size = new System.Drawing.Size(664, 215);
            this.tabPageSeries.TabIndex = 0;
            this.tabPageSeries.Text = "Series";
            // 
            // _oPanelOpGrid
            // 
            this._oPanelOpGrid.Controls.Add(this.btIniciar);
            this._oPanelOpGrid.Controls.Add(this.btborrar);
            this._oPanelOpGrid.Controls.Add(this._obtManteSerie);
            this._oPanelOpGrid.Controls.Add(this._obtBrowSeries);
            this._oPanelOpGrid.Controls.Add(this._obtCambiarSerie);
            this._oPanelOpGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelOpGrid.Location = new System.Drawing.Point(10, 13);
            this._oPanelOpGrid.Name = "_oPanelOpGrid";
            this._oPanelOpGrid.Size = new System.Drawing.Size(381, 29);
            this._oPanelOpGrid.TabIndex = 2;
            // 
            // btIniciar
            // 
            this.btIniciar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btIniciar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btIniciar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btIniciar._Tooltip = "";
            this.btIniciar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btIniciar.Location = new System.Drawing.Point(3, 3);
            this.btIniciar.Name = "btIniciar";
            this.btIniciar.Size = new System.Drawing.Size(75, 23);
            this.btIniciar.TabIndex = 0;
            this.btIniciar.Text = "Iniciar";
            this.btIniciar.UseVisualStyleBackColor = true;
            this.btIniciar.Click += new System.EventHandler(this.BtIniciar_Click);
            // 
            // btborrar
            // 
            this.btborrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btborrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btborrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btborrar._Tooltip = "";
            this.btborrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btborrar.Location = new System.Drawing.Point(86, 3);
            this.btborrar.Name = "btborrar";
            this.btborrar.Size = new System.Drawing.Size(75, 23);
            this.btborrar.TabIndex = 1;
            this.btborrar.Text = "Borrar";
            this.btborrar.UseVisualStyleBackColor = true;
            this.btborrar.Click += new System.EventHandler(this.Btborrar_Click);
            // 
            // _obtManteSerie
            // 
            this._obtManteSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._obtManteSerie._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._obtManteSerie._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._obtManteSerie._Tooltip = "";
            this._obtManteSerie.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtManteSerie.Location = new System.Drawing.Point(316, 3);
            this._obtManteSerie.Name = "_obtManteSerie";
            this._obtManteSerie.Size = new System.Drawing.Size(26, 23);
            this._obtManteSerie.TabIndex = 4;
            this._obtManteSerie.Text = "xxx";
            this._obtManteSerie.UseVisualStyleBackColor = true;
            this._obtManteSerie.Click += new System.EventHandler(this.BtManteSerie_Click);
            // 
            // _obtBrowSeries
            // 
            this._obtBrowSeries._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._obtBrowSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._obtBrowSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._obtBrowSeries._Tooltip = "";
            this._obtBrowSeries.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtBrowSeries.Location = new System.Drawing.Point(167, 3);
            this._obtBrowSeries.Name = "_obtBrowSeries";
            this._obtBrowSeries.Size = new System.Drawing.Size(26, 23);
            this._obtBrowSeries.TabIndex = 2;
            this._obtBrowSeries.Text = "...";
            this._obtBrowSeries.UseVisualStyleBackColor = true;
            this._obtBrowSeries.Click += new System.EventHandler(this.BtBrowserSeries_Click);
            // 
            // _obtCambiarSerie
            // 
            this._obtCambiarSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._obtCambiarSerie._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._obtCambiarSerie._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._obtCambiarSerie._Tooltip = "";
            this._obtCambiarSerie.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtCambiarSerie.Location = new System.Drawing.Point(199, 3);
            this._obtCambiarSerie.Name = "_obtCambiarSerie";
            this._obtCambiarSerie.Size = new System.Drawing.Size(111, 23);
            this._obtCambiarSerie.TabIndex = 3;
            this._obtCambiarSerie.Text = "Cambiar";
            this._obtCambiarSerie.UseVisualStyleBackColor = true;
            this._obtCambiarSerie.Click += new System.EventHandler(this.BtCambiarSerie_Click);
            // 
            // _oPanelGrid
            // 
            this._oPanelGrid.Controls.Add(this._oManteGrid);
            this._oPanelGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelGrid.Location = new System.Drawing.Point(7, 15);
            this._oPanelGrid.Name = "_oPanelGrid";
            this._oPanelGrid.Size = new System.Drawing.Size(425, 192);
            this._oPanelGrid.TabIndex = 3;
            // 
            // _oManteGrid
            // 
            this._oManteGrid._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oManteGrid._Anadir_Text = "&Añadir";
            this._oManteGrid._Anadir_Tooltip = "";
            this._oManteGrid._Anadir_Visible = false;
            this._oManteGrid._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oManteGrid._Borrar_Text = "&Borrar";
            this._oManteGrid._Borrar_Tooltip = "";
            this._oManteGrid._Borrar_Visible = false;
            this._oManteGrid._CurrentCel = null;
            this._oManteGrid._Insertar_Text = "Insertar";
            this._oManteGrid._Insertar_Tooltip = "";
            this._oManteGrid._InsertarConIntro = true;
            this._oManteGrid._ManteTRel = null;
            this._oManteGrid._MostrarBrowMante = false;
            this._oManteGrid._PrintTitle = null;
            this._oManteGrid._ReadOnly = false;
            this._oManteGrid._RecuadroVisible = false;
            this._oManteGrid._Tactil = false;
            this._oManteGrid._Texto_Borrar_Registro = "";
            this._oManteGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oManteGrid.Location = new System.Drawing.Point(0, 0);
            this._oManteGrid.Name = "_oManteGrid";
            this._oManteGrid.Size = new System.Drawing.Size(425, 192);
            this._oManteGrid.TabIndex = 1;
            // 
            // _oPanelFoto
            // 
            this._oPanelFoto.Controls.Add(this._oPictureboxArticulo);
            this._oPanelFoto.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelFoto.Location = new System.Drawing.Point(451, 15);
            this._oPanelFoto.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelFoto.Name = "_oPanelFoto";
            this._oPanelFoto.Size = new System.Drawing.Size(200, 186);
            this._oPanelFoto.TabIndex = 4;
            // 
            // _oPictureboxArticulo
            // 
            this._oPictureboxArticulo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._oPictureboxArticulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPictureboxArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPictureboxArticulo.Location = new System.Drawing.Point(0, 0);
            this._oPictureboxArticulo.MaximumSize = new System.Drawing.Size(200, 186);
            this._oPictureboxArticulo.MinimumSize = new System.Drawing.Size(200, 186);
            this._oPictureboxArticulo.Name = "_oPictureboxArticulo";
            this._oPictureboxArticulo.Size = new System.Drawing.Size(200, 186);
            this._oPictureboxArticulo.TabIndex = 0;
            this._oPictureboxArticulo.TabStop = false;
            // 
            // tabPageEtiquetas
            // 
            this.tabPageEtiquetas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEtiquetas.Controls.Add(this.chkEtiquetaValorada);
            this.tabPageEtiquetas.Controls.Add(this._PanelDesdeHasta);
            this.tabPageEtiquetas.Controls.Add(this.chkCodigoBarras);
            this.tabPageEtiquetas.Controls.Add(this._oPanelPrecio);
            this.tabPageEtiquetas.Controls.Add(this.ucEtiquetas);
            this.tabPageEtiquetas.Location = new System.Drawing.Point(4, 25);
            this.tabPageEtiquetas.Name = "tabPageEtiquetas";
            this.tabPageEtiquetas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEtiquetas.Size = new System.Drawing.Size(664, 215);
            this.tabPageEtiquetas.TabIndex = 1;
            this.tabPageEtiquetas.Text = "Etiquetas";
            // 
            // chkEtiquetaValorada
            // 
            this.chkEtiquetaValorada._DescripcionError = "";
            this.chkEtiquetaValorada._DescripcionOpcional = null;
            this.chkEtiquetaValorada._EditMode = false;
            this.chkEtiquetaValorada._EsOpcionalConfigUser = false;
            this.chkEtiquetaValorada._GuardarEnSettings = false;
            this.chkEtiquetaValorada._OpcionConfiguracion = "";
            this.chkEtiquetaValorada._PermitirConfigUser = true;
            this.chkEtiquetaValorada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkEtiquetaValorada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkEtiquetaValorada._UsuarioPermiteConfigUser = false;
            this.chkEtiquetaValorada.AutoSize = true;
            this.chkEtiquetaValorada.Checked = true;
            this.chkEtiquetaValorada.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEtiquetaValorada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkEtiquetaValorada.Location = new System.Drawing.Point(13, 77);
            this.chkEtiquetaValorada.Name = "chkEtiquetaValorada";
            this.chkEtiquetaValorada.Size = new System.Drawing.Size(136, 20);
            this.chkEtiquetaValorada.TabIndex = 7;
            this.chkEtiquetaValorada.Text = "Imprimir con precio";
            this.chkEtiquetaValorada.UseVisualStyleBackColor = true;
            this.chkEtiquetaValorada.CheckedChanged += new System.EventHandler(this.ChkEtiquetaValorada_CheckedChanged);
            // 
            // _PanelDesdeHasta
            // 
            this._PanelDesdeHasta.AutoSize = true;
            this._PanelDesdeHasta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._PanelDesdeHasta.Controls.Add(this.lblImprimitRango);
            this._PanelDesdeHasta.Controls.Add(this._oewnudFinal);
            this._PanelDesdeHasta.Controls.Add(this._oewnudInicial);
            this._PanelDesdeHasta.Controls.Add(this.lblFinal);
            this._PanelDesdeHasta.Controls.Add(this.lblInicial);
            this._PanelDesdeHasta.Font = new System.Drawing.Font("Arial", 9.5F);
            this._PanelDesdeHasta.Location = new System.Drawing.Point(13, 168);
            this._PanelDesdeHasta.Name = "_PanelDesdeHasta";
            this._PanelDesdeHasta.Size = new System.Drawing.Size(447, 29);
            this._PanelDesdeHasta.TabIndex = 6;
            // 
            // lblImprimitRango
            // 
            this.lblImprimitRango._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImprimitRango.AutoSize = true;
            this.lblImprimitRango.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImprimitRango.Location = new System.Drawing.Point(3, 5);
            this.lblImprimitRango.Name = "lblImprimitRango";
            this.lblImprimitRango.Size = new System.Drawing.Size(114, 17);
            this.lblImprimitRango.TabIndex = 4;
            this.lblImprimitRango.Text = "Imprimir etiquetas";
            // 
            // _oewnudFinal
            // 
            this._oewnudFinal._DescripcionError = "";
            this._oewnudFinal._DescripcionOpcional = null;
            this._oewnudFinal._EditMode = false;
            this._oewnudFinal._ErrorValidation = false;
            this._oewnudFinal._EsOpcionalConfigUser = false;
            this._oewnudFinal._PermitirConfigUser = true;
            this._oewnudFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._oewnudFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._oewnudFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oewnudFinal._ReadOnly = false;
            this._oewnudFinal._SelectOnEntry = false;
            this._oewnudFinal._Tooltip = "";
            this._oewnudFinal._UsuarioPermiteConfigUser = false;
            this._oewnudFinal.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oewnudFinal.Location = new System.Drawing.Point(369, 4);
            this._oewnudFinal.Name = "_oewnudFinal";
            this._oewnudFinal.Size = new System.Drawing.Size(75, 22);
            this._oewnudFinal.TabIndex = 3;
            this._oewnudFinal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._oewnudFinal.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // _oewnudInicial
            // 
            this._oewnudInicial._DescripcionError = "";
            this._oewnudInicial._DescripcionOpcional = null;
            this._oewnudInicial._EditMode = false;
            this._oewnudInicial._ErrorValidation = false;
            this._oewnudInicial._EsOpcionalConfigUser = false;
            this._oewnudInicial._PermitirConfigUser = true;
            this._oewnudInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._oewnudInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._oewnudInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oewnudInicial._ReadOnly = false;
            this._oewnudInicial._SelectOnEntry = false;
            this._oewnudInicial._Tooltip = "";
            this._oewnudInicial._UsuarioPermiteConfigUser = false;
            this._oewnudInicial.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oewnudInicial.Location = new System.Drawing.Point(222, 4);
            this._oewnudInicial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._oewnudInicial.Name = "_oewnudInicial";
            this._oewnudInicial.Size = new System.Drawing.Size(75, 22);
            this._oewnudInicial.TabIndex = 2;
            this._oewnudInicial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._oewnudInicial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblFinal
            // 
            this.lblFinal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFinal.AutoSize = true;
            this.lblFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFinal.Location = new System.Drawing.Point(324, 5);
            this.lblFinal.Name = "lblFinal";
            this.lblFinal.Size = new System.Drawing.Size(34, 17);
            this.lblFinal.TabIndex = 1;
            this.lblFinal.Text = "Final";
            // 
            // lblInicial
            // 
            this.lblInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInicial.AutoSize = true;
            this.lblInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInicial.Location = new System.Drawing.Point(170, 5);
            this.lblInicial.Name = "lblInicial";
            this.lblInicial.Size = new System.Drawing.Size(40, 17);
            this.lblInicial.TabIndex = 0;
            this.lblInicial.Text = "Inicial";
            // 
            // chkCodigoBarras
            // 
            this.chkCodigoBarras._DescripcionError = "";
            this.chkCodigoBarras._DescripcionOpcional = null;
            this.chkCodigoBarras._EditMode = false;
            this.chkCodigoBarras._EsOpcionalConfigUser = false;
            this.chkCodigoBarras._GuardarEnSettings = false;
            this.chkCodigoBarras._OpcionConfiguracion = "";
            this.chkCodigoBarras._PermitirConfigUser = true;
            this.chkCodigoBarras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkCodigoBarras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkCodigoBarras._UsuarioPermiteConfigUser = false;
            this.chkCodigoBarras.AutoSize = true;
            this.chkCodigoBarras.Checked = true;
            this.chkCodigoBarras.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCodigoBarras.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkCodigoBarras.Location = new System.Drawing.Point(13, 142);
            this.chkCodigoBarras.Name = "chkCodigoBarras";
            this.chkCodigoBarras.Size = new System.Drawing.Size(172, 20);
            this.chkCodigoBarras.TabIndex = 4;
            this.chkCodigoBarras.Text = "Imprimir código de barras";
            this.chkCodigoBarras.UseVisualStyleBackColor = true;
            // 
            // _oPanelPrecio
            // 
            this._oPanelPrecio.AutoSize = true;
            this._oPanelPrecio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelPrecio.Controls.Add(this._otxtTarifa);
            this._oPanelPrecio.Controls.Add(this.lblPvp);
            this._oPanelPrecio.Controls.Add(this._otxtPvp);
            this._oPanelPrecio.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelPrecio.Location = new System.Drawing.Point(14, 103);
            this._oPanelPrecio.Name = "_oPanelPrecio";
            this._oPanelPrecio.Size = new System.Drawing.Size(446, 30);
            this._oPanelPrecio.TabIndex = 5;
            // 
            // _otxtTarifa
            // 
            this._otxtTarifa._Alto_Despleg_Combo = 106;
            this._otxtTarifa._Ancho_Despleg_Combo = 196;
            this._otxtTarifa._AnchoCombo = 0;
            this._otxtTarifa._Autoload_Mante_FirstValue = false;
            this._otxtTarifa._CaracterAncho = ' ';
            this._otxtTarifa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("_otxtTarifa._ColumnasMultiLine")));
            this._otxtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtTarifa._CrearManteSiCodigoNoExiste = true;
            this._otxtTarifa._DesactivarRespuestasAutomaticas = false;
            this._otxtTarifa._DescripcionError = "";
            this._otxtTarifa._DescripcionOpcional = null;
            this._otxtTarifa._Documento = null;
            this._otxtTarifa._EditMode = false;
            this._otxtTarifa._EsOpcionalConfigUser = false;
            this._otxtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtTarifa._ListaTodosCodigos")));
            this._otxtTarifa._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtTarifa._Mostrar_Mensaje = true;
            this._otxtTarifa._PermitirConfigUser = true;
            this._otxtTarifa._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this._otxtTarifa._UsuarioPermiteConfigUser = false;
            this._otxtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtTarifa.Location = new System.Drawing.Point(4, 3);
            this._otxtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this._otxtTarifa.Name = "_otxtTarifa";
            this._otxtTarifa.Size = new System.Drawing.Size(224, 25);
            this._otxtTarifa.TabIndex = 0;
            // 
            // lblPvp
            // 
            this.lblPvp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPvp.AutoSize = true;
            this.lblPvp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPvp.Location = new System.Drawing.Point(315, 5);
            this.lblPvp.Name = "lblPvp";
            this.lblPvp.Size = new System.Drawing.Size(29, 17);
            this.lblPvp.TabIndex = 1;
            this.lblPvp.Text = "Pvp";
            // 
            // _otxtPvp
            // 
            this._otxtPvp._CanChangeStyle = false;
            this._otxtPvp._DescripcionError = "";
            this._otxtPvp._DescripcionOpcional = null;
            this._otxtPvp._EditMode = false;
            this._otxtPvp._ErrorValidation = false;
            this._otxtPvp._EsOpcionalConfigUser = false;
            this._otxtPvp._NoMostrarTecladoTactil = false;
            this._otxtPvp._PasswordChar = '\0';
            this._otxtPvp._PermitirConfigUser = true;
            this._otxtPvp._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this._otxtPvp._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this._otxtPvp._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._otxtPvp._SoloNumeros = false;
            this._otxtPvp._Tactil_Teclat_Numeric = false;
            this._otxtPvp._Tooltip = "";
            this._otxtPvp._UsuarioPermiteConfigUser = false;
            this._otxtPvp.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtPvp.Location = new System.Drawing.Point(350, 3);
            this._otxtPvp.Name = "_otxtPvp";
            this._otxtPvp.Size = new System.Drawing.Size(93, 22);
            this._otxtPvp.TabIndex = 2;
            // 
            // ucEtiquetas
            // 
            this.ucEtiquetas._AutoLoadFirst = false;
            this.ucEtiquetas._MostrarImpresora = true;
            this.ucEtiquetas._ShowPrintButton = true;
            this.ucEtiquetas._TipoEtiqueta = "series";
            this.ucEtiquetas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucEtiquetas.Location = new System.Drawing.Point(5, 7);
            this.ucEtiquetas.Margin = new System.Windows.Forms.Padding(3, 48, 3, 48);
            this.ucEtiquetas.Name = "ucEtiquetas";
            this.ucEtiquetas.Size = new System.Drawing.Size(461, 71);
            this.ucEtiquetas.TabIndex = 0;
            // 
            // _oPanelBotones
            // 
            this._oPanelBotones.Controls.Add(this.lblFueraEjercicio);
            this._oPanelBotones.Controls.Add(this._oFlowBotones);
            this._oPanelBotones.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelBotones.Location = new System.Drawing.Point(3, 580);
            this._oPanelBotones.Name = "_oPanelBotones";
            this._oPanelBotones.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._oPanelBotones.Size = new System.Drawing.Size(672, 72);
            this._oPanelBotones.TabIndex = 4;
            // 
            // lblFueraEjercicio
            // 
            this.lblFueraEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFueraEjercicio.AutoSize = true;
            this.lblFueraEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFueraEjercicio.Location = new System.Drawing.Point(11, 23);
            this.lblFueraEjercicio.Name = "lblFueraEjercicio";
            this.lblFueraEjercicio.Size = new System.Drawing.Size(392, 17);
            this.lblFueraEjercicio.TabIndex = 4;
            this.lblFueraEjercicio.Text = "* Sólo lectura debido a que la fecha está fuera del ejercicio actual";
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.AutoSize = true;
            this._oFlowBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this._oFlowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new System.Drawing.Point(222, 10);
            this._oFlowBotones.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowBotones.MinimumSize = new System.Drawing.Size(450, 50);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Size = new System.Drawing.Size(450, 62);
            this._oFlowBotones.TabIndex = 0;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmGesSerie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 676);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmGesSerie";
            this.Text = "Gestión de series de artículos";
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this._oPanelArticulo.ResumeLayout(false);
            this._oPanelArticulo.PerformLayout();
            this._oPanelTyC.ResumeLayout(false);
            this._oPanelTyC.PerformLayout();
            this._oPanelOpciones.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelTituloOpciones.PerformLayout();
            this._oFlowChecks.ResumeLayout(false);
            this._oFlowChecks.PerformLayout();
            this._oPanelCalcularCheck.ResumeLayout(false);
            this._oPanelCalcularCheck.PerformLayout();
            this._oPanelSeriesReducidas.ResumeLayout(false);
            this._oPanelSeriesReducidas.PerformLayout();
            this._oPanelSeriesPorFases.ResumeLayout(false);
            this._oPanelSeriesPorFases.PerformLayout();
            this._oPanelGarantia.ResumeLayout(false);
            this._oPanelGarantia.PerformLayout();
            this._oTabControl.ResumeLayout(false);
            this.tabPageSeries.ResumeLayout(false);
            this._oPanelOpGrid.ResumeLayout(false);
            this._oPanelGrid.ResumeLayout(false);
            this._oPanelFoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oPictureboxArticulo)).EndInit();
            this.tabPageEtiquetas.ResumeLayout(false);
            this.tabPageEtiquetas.PerformLayout();
            this._PanelDesdeHasta.ResumeLayout(false);
            this._PanelDesdeHasta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oewnudFinal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oewnudInicial)).EndInit();
            this._oPanelPrecio.ResumeLayout(false);
            this._oPanelPrecio.PerformLayout();
            this._oPanelBotones.ResumeLayout(false);
            this._oPanelBotones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
