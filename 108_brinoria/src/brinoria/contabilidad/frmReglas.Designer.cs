using System;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Mantenimiento de reglas de conciliación.
    /// </summary>
    public class frmReglas : FormMante
    {
        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmReglas()
        {
            // Inicializamos el componente.
            this.InitializeComponent();

            // Establecemos el caracter de relleno a '0'.
            this._Relleno = '0';

            // Incluimos en el mantenimiento de bancos los que sólo cuentan con código y nombre.
            this.txtBanco._Browser_Condicion = "codigo like '" + brinoria.@global.EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Substring(0, 3).Replace("'", "''") + "%'";
        }

        /// <summary>
        /// Realizamos los enlace a nivel tabla de los controles.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            if (this.txtConcepto.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)this.txtConcepto.DataBindings)[0].ReadValue();
            }
            else
            {
                this.txtConcepto.DataBindings.Add("_Codigo", this._ewMante, "_Concepto", true);
            }
            
        if (this.ewtextboxTextbus.DataBindings["Text"] != null)
            {
                ((BindingsCollection)this.ewtextboxTextbus.DataBindings)[0].ReadValue();
            }
            else
            {
                this.ewtextboxTextbus.DataBindings.Add("Text", this._ewMante, "_Textbus", true);
            }
           
        if (this.txtCtadebe.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)this.txtCtadebe.DataBindings)[0].ReadValue();
            }
            else
            {
                this.txtCtadebe.DataBindings.Add("_Codigo", this._ewMante, "_Ctadebe", true);
            }
            
        if (this.txtCtahaber.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)this.txtCtahaber.DataBindings)[0].ReadValue();
            }
            else
            {
                this.txtCtahaber.DataBindings.Add("_Codigo", this._ewMante, "_Ctahaber", true);
            }
            
        if (this.txtBanco.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)this.txtBanco.DataBindings)[0].ReadValue();
            }
            else
            {
                this.txtBanco.DataBindings.Add("_Codigo", this._ewMante, "_Banco", true);
            }
            
        if (this.ewtextboxTextdef.DataBindings["Text"] != null)
            {
                ((BindingsCollection)this.ewtextboxTextdef.DataBindings)[0].ReadValue();
            }
            else
            {
                this.ewtextboxTextdef.DataBindings.Add("Text", this._ewMante, "_Textdef", true);
            }

           
        }

        /// <summary>
        /// Bloquea o desbloquea los controles del formulario según el estado actual del mantenimiento.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool bLock = false;

            switch (this._ewMante._Estado)
            { // según el estado del mantenimiento.
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    bLock = true;
                    break;

                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    bLock = false;
                    break;
            }// fin según el estado del mantenimiento.

            this.txtConcepto._ReadOnly = bLock;
            this.ewtextboxTextbus.ReadOnly = bLock;
            this.txtCtadebe._ReadOnly = bLock;
            this.txtCtahaber._ReadOnly = bLock;
            this.txtBanco._ReadOnly = bLock;
            this.ewtextboxTextdef.ReadOnly = bLock;

        }
        #endregion
       

        #region Variables Locales

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Código generado por el diseñador de Windows Forms

        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabelConcepto;
        private brinoria.txtbox.UserControls.txtConceptosComunes txtConcepto;
        private brinoria.objetos.ewlabel ewlabelTextbus;
        private brinoria.objetos.ewtextbox ewtextboxTextbus;
        private brinoria.objetos.ewlabel ewlabelCtadebe;
        private brinoria.txtbox.UserControls.txtCuenta txtCtadebe;
        private brinoria.objetos.ewlabel ewlabelCtahaber;
        private brinoria.txtbox.UserControls.txtCuenta txtCtahaber;
        private brinoria.objetos.ewlabel ewlabelTextdef;
        private brinoria.objetos.ewtextbox ewtextboxTextdef;
        private brinoria.objetos.ewlabel ewlabelBanco;
        private brinoria.txtbox.UserControls.txtBanco txtBanco;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGenerarAsiento;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFiltro;

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReglas));
            this.ewlabelConcepto = new brinoria.objetos.ewlabel();
            this.ewlabelTextbus = new brinoria.objetos.ewlabel();
            this.ewtextboxTextbus = new brinoria.objetos.ewtextbox();
            this.ewlabelCtadebe = new brinoria.objetos.ewlabel();
            this.ewlabelCtahaber = new brinoria.objetos.ewlabel();
            this.ewlabelTextdef = new brinoria.objetos.ewlabel();
            this.ewtextboxTextdef = new brinoria.objetos.ewtextbox();
            this.txtCtadebe = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtCtahaber = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtConcepto = new brinoria.txtbox.UserControls.txtConceptosComunes();
            this.ewlabelBanco = new brinoria.objetos.ewlabel();
            this.txtBanco = new brinoria.txtbox.UserControls.txtBanco();
            this.ewPanelTituloFiltro = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloGenerarAsiento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloFiltro.SuspendLayout();
            this.ewPanelTituloGenerarAsiento.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(455, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(584, 298);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewPanelTituloGenerarAsiento);
            this.tpGeneral.Controls.Add(this.ewPanelTituloFiltro);
            this.tpGeneral.Controls.Add(this.ewlabelBanco);
            this.tpGeneral.Controls.Add(this.txtBanco);
            this.tpGeneral.Controls.Add(this.ewlabelConcepto);
            this.tpGeneral.Controls.Add(this.txtConcepto);
            this.tpGeneral.Controls.Add(this.ewlabelTextbus);
            this.tpGeneral.Controls.Add(this.ewtextboxTextbus);
            this.tpGeneral.Controls.Add(this.ewlabelCtadebe);
            this.tpGeneral.Controls.Add(this.txtCtadebe);
            this.tpGeneral.Controls.Add(this.ewlabelCtahaber);
            this.tpGeneral.Controls.Add(this.txtCtahaber);
            this.tpGeneral.Controls.Add(this.ewlabelTextdef);
            this.tpGeneral.Controls.Add(this.ewtextboxTextdef);
            this.tpGeneral.Size = new System.Drawing.Size(576, 266);
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 470);
            this._oToolStripContainer.Size = new System.Drawing.Size(584, 470);
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(0, 26);
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(-7, 66);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(0, 26);
            this.ewPanelTituloLineaDetalles.Visible = false;
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(0, 1);
            // 
            // ewlabelConcepto
            // 
            this.ewlabelConcepto.AutoSize = true;
            this.ewlabelConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConcepto.Location = new System.Drawing.Point(37, 65);
            this.ewlabelConcepto.Name = "ewlabelConcepto";
            this.ewlabelConcepto.Size = new System.Drawing.Size(110, 17);
            this.ewlabelConcepto.TabIndex = 3;
            this.ewlabelConcepto.Text = "Concepto común:";
            // 
            // ewlabelTextbus
            // 
            this.ewlabelTextbus.AutoSize = true;
            this.ewlabelTextbus.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTextbus.Location = new System.Drawing.Point(37, 95);
            this.ewlabelTextbus.Name = "ewlabelTextbus";
            this.ewlabelTextbus.Size = new System.Drawing.Size(95, 17);
            this.ewlabelTextbus.TabIndex = 5;
            this.ewlabelTextbus.Text = "Texto a buscar:";
            // 
            // ewtextboxTextbus
            // 
            this.ewtextboxTextbus._CanChangeStyle = false;
            this.ewtextboxTextbus._ErrorValidation = false;
            this.ewtextboxTextbus._NoMostrarTecladoTactil = false;
            this.ewtextboxTextbus._PasswordChar = '\0';
            this.ewtextboxTextbus._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTextbus._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxTextbus._SoloNumeros = false;
            this.ewtextboxTextbus._Tactil_Teclat_Numeric = false;
            this.ewtextboxTextbus._Tooltip = "";
            this.ewtextboxTextbus.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTextbus.Location = new System.Drawing.Point(149, 92);
            this.ewtextboxTextbus.MaxLength = 0;
            this.ewtextboxTextbus.Name = "ewtextboxTextbus";
            this.ewtextboxTextbus.Size = new System.Drawing.Size(405, 24);
            this.ewtextboxTextbus.TabIndex = 6;
            // 
            // ewlabelCtadebe
            // 
            this.ewlabelCtadebe.AutoSize = true;
            this.ewlabelCtadebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCtadebe.Location = new System.Drawing.Point(37, 157);
            this.ewlabelCtadebe.Name = "ewlabelCtadebe";
            this.ewlabelCtadebe.Size = new System.Drawing.Size(86, 17);
            this.ewlabelCtadebe.TabIndex = 7;
            this.ewlabelCtadebe.Text = "Cuenta debe:";
            // 
            // ewlabelCtahaber
            // 
            this.ewlabelCtahaber.AutoSize = true;
            this.ewlabelCtahaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCtahaber.Location = new System.Drawing.Point(37, 187);
            this.ewlabelCtahaber.Name = "ewlabelCtahaber";
            this.ewlabelCtahaber.Size = new System.Drawing.Size(91, 17);
            this.ewlabelCtahaber.TabIndex = 9;
            this.ewlabelCtahaber.Text = "Cuenta haber:";
            // 
            // ewlabelTextdef
            // 
            this.ewlabelTextdef.AutoSize = true;
            this.ewlabelTextdef.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTextdef.Location = new System.Drawing.Point(37, 215);
            this.ewlabelTextdef.Name = "ewlabelTextdef";
            this.ewlabelTextdef.Size = new System.Drawing.Size(68, 17);
            this.ewlabelTextdef.TabIndex = 11;
            this.ewlabelTextdef.Text = "Definición:";
            // 
            // ewtextboxTextdef
            // 
            this.ewtextboxTextdef._CanChangeStyle = false;
            this.ewtextboxTextdef._ErrorValidation = false;
            this.ewtextboxTextdef._NoMostrarTecladoTactil = false;
            this.ewtextboxTextdef._PasswordChar = '\0';
            this.ewtextboxTextdef._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTextdef._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxTextdef._SoloNumeros = false;
            this.ewtextboxTextdef._Tactil_Teclat_Numeric = false;
            this.ewtextboxTextdef._Tooltip = "";
            this.ewtextboxTextdef.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTextdef.Location = new System.Drawing.Point(149, 212);
            this.ewtextboxTextdef.MaxLength = 0;
            this.ewtextboxTextdef.Name = "ewtextboxTextdef";
            this.ewtextboxTextdef.Size = new System.Drawing.Size(405, 24);
            this.ewtextboxTextdef.TabIndex = 12;
            // 
            // txtCtadebe
            // 
            this.txtCtadebe._Alto_Despleg_Combo = 106;
            this.txtCtadebe._Ancho_Despleg_Combo = 197;
            this.txtCtadebe._AnchoCombo = 0;
            this.txtCtadebe._Autoload_Mante_FirstValue = false;
            this.txtCtadebe._CaracterAncho = ' ';
            this.txtCtadebe._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCtadebe._CrearManteSiCodigoNoExiste = true;
            this.txtCtadebe._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtadebe._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCtadebe._ListaTodosCodigos")));
            this.txtCtadebe._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCtadebe._Mostrar_Mensaje = true;
            this.txtCtadebe._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCtadebe._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCtadebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtadebe.Location = new System.Drawing.Point(149, 154);
            this.txtCtadebe.Margin = new System.Windows.Forms.Padding(2);
            this.txtCtadebe.Name = "txtCtadebe";
            this.txtCtadebe.Size = new System.Drawing.Size(405, 25);
            this.txtCtadebe.TabIndex = 8;
            // 
            // txtCtahaber
            // 
            this.txtCtahaber._Alto_Despleg_Combo = 106;
            this.txtCtahaber._Ancho_Despleg_Combo = 197;
            this.txtCtahaber._AnchoCombo = 0;
            this.txtCtahaber._Autoload_Mante_FirstValue = false;
            this.txtCtahaber._CaracterAncho = ' ';
            this.txtCtahaber._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCtahaber._CrearManteSiCodigoNoExiste = true;
            this.txtCtahaber._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtahaber._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCtahaber._ListaTodosCodigos")));
            this.txtCtahaber._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCtahaber._Mostrar_Mensaje = true;
            this.txtCtahaber._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCtahaber._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCtahaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtahaber.Location = new System.Drawing.Point(149, 184);
            this.txtCtahaber.Margin = new System.Windows.Forms.Padding(2);
            this.txtCtahaber.Name = "txtCtahaber";
            this.txtCtahaber.Size = new System.Drawing.Size(405, 25);
            this.txtCtahaber.TabIndex = 10;
            // 
            // txtConcepto
            // 
            this.txtConcepto._Alto_Despleg_Combo = 106;
            this.txtConcepto._Ancho_Despleg_Combo = 197;
            this.txtConcepto._AnchoCombo = 0;
            this.txtConcepto._Autoload_Mante_FirstValue = false;
            this.txtConcepto._CaracterAncho = ' ';
            this.txtConcepto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConcepto._CrearManteSiCodigoNoExiste = true;
            this.txtConcepto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConcepto._ListaTodosCodigos")));
            this.txtConcepto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConcepto._Mostrar_Mensaje = true;
            this.txtConcepto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConcepto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(149, 62);
            this.txtConcepto.Margin = new System.Windows.Forms.Padding(2);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(405, 25);
            this.txtConcepto.TabIndex = 4;
            // 
            // ewlabelBanco
            // 
            this.ewlabelBanco.AutoSize = true;
            this.ewlabelBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBanco.Location = new System.Drawing.Point(37, 35);
            this.ewlabelBanco.Name = "ewlabelBanco";
            this.ewlabelBanco.Size = new System.Drawing.Size(46, 17);
            this.ewlabelBanco.TabIndex = 1;
            this.ewlabelBanco.Text = "Banco:";
            // 
            // txtBanco
            // 
            this.txtBanco._Alto_Despleg_Combo = 106;
            this.txtBanco._Ancho_Despleg_Combo = 197;
            this.txtBanco._AnchoCombo = 0;
            this.txtBanco._Autoload_Mante_FirstValue = false;
            this.txtBanco._CaracterAncho = ' ';
            this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBanco._CrearManteSiCodigoNoExiste = true;
            this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
            this.txtBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBanco._Mostrar_Mensaje = true;
            this.txtBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco.Location = new System.Drawing.Point(149, 32);
            this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(405, 25);
            this.txtBanco.TabIndex = 2;
            // 
            // ewPanelTituloFiltro
            // 
            this.ewPanelTituloFiltro._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFiltro._Panel.Name = "_Panel";
            this.ewPanelTituloFiltro._Panel.Size = new System.Drawing.Size(181, 162);
            this.ewPanelTituloFiltro._Panel.TabIndex = 1;
            this.ewPanelTituloFiltro._Titulo = "Filtros";
            this.ewPanelTituloFiltro.AllowDrop = true;
            this.ewPanelTituloFiltro.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFiltro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiltro.Location = new System.Drawing.Point(5, 0);
            this.ewPanelTituloFiltro.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelTituloFiltro.Name = "ewPanelTituloFiltro";
            this.ewPanelTituloFiltro.Size = new System.Drawing.Size(568, 25);
            this.ewPanelTituloFiltro.TabIndex = 14;
            this.ewPanelTituloFiltro.TabStop = false;
            // 
            // ewPanelTituloGenerarAsiento
            // 
            this.ewPanelTituloGenerarAsiento._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGenerarAsiento._Panel.Name = "_Panel";
            this.ewPanelTituloGenerarAsiento._Panel.Size = new System.Drawing.Size(200, 144);
            this.ewPanelTituloGenerarAsiento._Panel.TabIndex = 1;
            this.ewPanelTituloGenerarAsiento._Titulo = "Generar asiento";
            this.ewPanelTituloGenerarAsiento.AllowDrop = true;
            this.ewPanelTituloGenerarAsiento.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGenerarAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGenerarAsiento.Location = new System.Drawing.Point(5, 123);
            this.ewPanelTituloGenerarAsiento.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelTituloGenerarAsiento.Name = "ewPanelTituloGenerarAsiento";
            this.ewPanelTituloGenerarAsiento.Size = new System.Drawing.Size(568, 25);
            this.ewPanelTituloGenerarAsiento.TabIndex = 15;
            this.ewPanelTituloGenerarAsiento.TabStop = false;
            // 
            // frmReglas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 503);
            this.Name = "frmReglas";
            this.Text = "Mantenimiento de reglas de conciliación";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloFiltro.ResumeLayout(false);
            this.ewPanelTituloGenerarAsiento.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
