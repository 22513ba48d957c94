namespace brinoria.contabilidad
{
    partial class frmDepositoCuentas
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Propiedades
        #region Estilos de control, de notificación de estado y otros específicos de la opción
        /// <summary>
        /// Variables heredadas o necesarias según el IDE
        /// </summary>
        private System.Windows.Forms.TabPage tpDatosBalance;
        private System.Windows.Forms.TabPage tpDatosInstancia;
        private System.Windows.Forms.TabPage tpTitularReal;
        private System.Windows.Forms.TabPage tpAdministradores;
        private System.Windows.Forms.TabPage tpAutocartera;
        private System.Windows.Forms.TabPage tpServicios;
        private System.Windows.Forms.TabPage tpCuentasAnuales;
        private brinoria.objetos.ewtextbox txtNombreDepo;
        private brinoria.objetos.ewlabel lblNombreDepo;
        private brinoria.objetos.ewcombobox cmbTipoInforme;
        private brinoria.objetos.ewlabel lblTipoInforme;
        private brinoria.objetos.ewlabel lblRutaInstalD2;        
        private brinoria.txtbox.UserControls.txtSelFichero txtRutaD2;        
        private brinoria.objetos.ewlabel lblRutaGen;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtRutaGen;
        private brinoria.objetos.ewtabcontrol ewtabEmpresa;
        private System.Windows.Forms.TabPage tpDatosGenerales;
        private System.Windows.Forms.TabPage tpPresentador;
        private brinoria.objetos.ewtabcontrol ewtabDatosBalance;
        private System.Windows.Forms.TabPage tpDatosBalance1;
        private System.Windows.Forms.TabPage tpDatosBalance2;
        private brinoria.objetos.ewtabcontrol ewtabInstancia;
        private System.Windows.Forms.TabPage tpPresentaDoc;
        private System.Windows.Forms.TabPage tpImportaDoc;
        private brinoria.objetos.ewtabcontrol ewtabTitular;
        private System.Windows.Forms.TabPage tpPersonaFisica;
        private System.Windows.Forms.TabPage tpPersonaAsimilada;
        private brinoria.objetos.ewtabcontrol ewtabCuentasAnuales;
        private System.Windows.Forms.TabPage tpBalanceSituacion;
        private System.Windows.Forms.TabPage tpPerdidasGanancias;
        private System.Windows.Forms.TabPage tpEFE;
        private brinoria.objetos.ewlabel lblFechaFin;
        private brinoria.objetos.ewlabel lblFechaIni;
        private brinoria.objetos.ewdate txtFechaFinA;
        private brinoria.objetos.ewdate txtFechaInicioA;
        private brinoria.objetos.ewdate txtFechaFin;
        private brinoria.objetos.ewdate txtFechaInicio;
        private brinoria.objetos.ewlabel lblEjercicio;
        private brinoria.objetos.ewlabel lblHuella;
        private brinoria.objetos.ewtextbox txtHuella;
        private brinoria.objetos.ewlabel lblEstado;
        private brinoria.objetos.ewlabel lblTitulo;
        private brinoria.objetos.ewcheckbox chkEjerAnterior;
        private brinoria.objetos.ewtabcontrol ewtabAutocartera;
        private System.Windows.Forms.TabPage tpHojaA1;
        private System.Windows.Forms.TabPage tpHojaA2;
        private System.Windows.Forms.TabPage tpHojaA3;
        private System.Windows.Forms.TabPage tpHojaA4;
        private System.Windows.Forms.TabPage tpHojaA5;
        private System.Windows.Forms.TabPage tpHojaA6;
        private System.Windows.Forms.TabPage tpHojaA7;
        private brinoria.objetos.ewcheckbox chkCanarias;
        private brinoria.objetos.ewpicturebox pbIconoInfo;
        private System.Windows.Forms.TabPage tpECPNA;
        private System.Windows.Forms.TabPage tpECPNB;
        private System.Windows.Forms.TabPage tpCovid;
        private System.Windows.Forms.TabPage tpCadenaControlCapital;
        private System.Windows.Forms.TabPage tpCadenaControlVoto;
        #endregion
    #endregion Propiedades

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ImplementacionIObservable

        public System.IDisposable Subscribe(System.IObserver<CambioTipoInforme> toObservador)
        {
            if (!this._lisObservadoresCambioTipoInforme.Contains(toObservador))
                this._lisObservadoresCambioTipoInforme.Add(toObservador);
            else
                this._lisObservadoresCambioTipoInforme[this._lisObservadoresCambioTipoInforme.IndexOf(toObservador)] = toObservador;
            return this._lisObservadoresCambioTipoInforme as System.IDisposable;
        }

        public void UnSubscribe(System.IObserver<CambioTipoInforme> toObservador)
        {
            if (this._lisObservadoresCambioTipoInforme.Contains(toObservador))
                this._lisObservadoresCambioTipoInforme.Remove(toObservador);
        }

        public System.IDisposable Subscribe(System.IObserver<ComprobacionDatosA2> toObservador)
        {
            if (!this._lisObservadoresComprobacionDatosA2.Contains(toObservador))
                this._lisObservadoresComprobacionDatosA2.Add(toObservador);
            else
                this._lisObservadoresComprobacionDatosA2[this._lisObservadoresComprobacionDatosA2.IndexOf(toObservador)] = toObservador;
            return this._lisObservadoresComprobacionDatosA2 as System.IDisposable;
        }

        public void UnSubscribe(System.IObserver<ComprobacionDatosA2> toObservador)
        {
            if (this._lisObservadoresComprobacionDatosA2.Contains(toObservador))
                this._lisObservadoresComprobacionDatosA2.Remove(toObservador);
        }

        public System.IDisposable Subscribe(System.IObserver<ComprobacionDatosTitularFisica25> toObservador)
        {
            if (!this._lisObservadoresComprobacionDatosTitularFisica25.Contains(toObservador))
                this._lisObservadoresComprobacionDatosTitularFisica25.Add(toObservador);
            else
                this._lisObservadoresComprobacionDatosTitularFisica25[this._lisObservadoresComprobacionDatosTitularFisica25.IndexOf(toObservador)] = toObservador;
            return this._lisObservadoresComprobacionDatosTitularFisica25 as System.IDisposable;
        }

        public void UnSubscribe(System.IObserver<ComprobacionDatosTitularFisica25> toObservador)
        {
            if (this._lisObservadoresComprobacionDatosTitularFisica25.Contains(toObservador))
                this._lisObservadoresComprobacionDatosTitularFisica25.Remove(toObservador);
        }

        public System.IDisposable Subscribe(System.IObserver<ComprobacionDatosTitularFisicaAsimilada> toObservador)
        {
            if (!this._lisObservadoresComprobacionDatosTitularFisicaAsimilada.Contains(toObservador))
                this._lisObservadoresComprobacionDatosTitularFisicaAsimilada.Add(toObservador);
            else
                this._lisObservadoresComprobacionDatosTitularFisicaAsimilada[this._lisObservadoresComprobacionDatosTitularFisicaAsimilada.IndexOf(toObservador)] = toObservador;
            return this._lisObservadoresComprobacionDatosTitularFisicaAsimilada as System.IDisposable;
        }

        public void UnSubscribe(System.IObserver<ComprobacionDatosTitularFisicaAsimilada> toObservador)
        {
            if (this._lisObservadoresComprobacionDatosTitularFisicaAsimilada.Contains(toObservador))
                this._lisObservadoresComprobacionDatosTitularFisicaAsimilada.Remove(toObservador);
        }
        #endregion ImplementacionIObservable

        protected System.Collections.Generic.List<System.IObserver<CambioTipoInforme>> _lisObservadoresCambioTipoInforme = new System.Collections.Generic.List<System.IObserver<CambioTipoInforme>>();
        public System.Collections.Generic.List<System.IObserver<ComprobacionDatosA2>> _lisObservadoresComprobacionDatosA2 = new System.Collections.Generic.List<System.IObserver<ComprobacionDatosA2>>();
        public System.Collections.Generic.List<System.IObserver<ComprobacionDatosTitularFisica25>> _lisObservadoresComprobacionDatosTitularFisica25 = new System.Collections.Generic.List<System.IObserver<ComprobacionDatosTitularFisica25>>();
        public System.Collections.Generic.List<System.IObserver<ComprobacionDatosTitularFisicaAsimilada>> _lisObservadoresComprobacionDatosTitularFisicaAsimilada = new System.Collections.Generic.List<System.IObserver<ComprobacionDatosTitularFisicaAsimilada>>();
        private int lnTipoInformeSelected = -1;
        private int lnAsesorContable = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_AsesorContable"));
        private int lnTipoProd = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_TipoProd"));
        private bool _bIsBinding = false;
        public bool _IsBinding { get { return _bIsBinding; } }

        internal string _MensajeEstado
        {
            get { return this._Estado; }
            set { this._Estado = value; }
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tpDatosBalance = new System.Windows.Forms.TabPage();
            this.ewtabDatosBalance = new brinoria.objetos.ewtabcontrol();
            this.tpDatosBalance1 = new System.Windows.Forms.TabPage();
            this.tpDatosBalance2 = new System.Windows.Forms.TabPage();
            this.tpDatosInstancia = new System.Windows.Forms.TabPage();
            this.ewtabInstancia = new brinoria.objetos.ewtabcontrol();
            this.tpPresentaDoc = new System.Windows.Forms.TabPage();
            this.tpImportaDoc = new System.Windows.Forms.TabPage();
            this.tpTitularReal = new System.Windows.Forms.TabPage();
            this.ewtabTitular = new brinoria.objetos.ewtabcontrol();
            this.tpPersonaFisica = new System.Windows.Forms.TabPage();
            this.tpPersonaAsimilada = new System.Windows.Forms.TabPage();
            this.tpCadenaControlCapital = new System.Windows.Forms.TabPage();
            this.tpCadenaControlVoto = new System.Windows.Forms.TabPage();
            this.tpAdministradores = new System.Windows.Forms.TabPage();
            this.tpAutocartera = new System.Windows.Forms.TabPage();
            this.ewtabAutocartera = new brinoria.objetos.ewtabcontrol();
            this.tpHojaA1 = new System.Windows.Forms.TabPage();
            this.tpHojaA2 = new System.Windows.Forms.TabPage();
            this.tpHojaA3 = new System.Windows.Forms.TabPage();
            this.tpHojaA4 = new System.Windows.Forms.TabPage();
            this.tpHojaA5 = new System.Windows.Forms.TabPage();
            this.tpHojaA6 = new System.Windows.Forms.TabPage();
            this.tpHojaA7 = new System.Windows.Forms.TabPage();
            this.tpServicios = new System.Windows.Forms.TabPage();
            this.tpCuentasAnuales = new System.Windows.Forms.TabPage();
            this.ewtabCuentasAnuales = new brinoria.objetos.ewtabcontrol();
            this.tpBalanceSituacion = new System.Windows.Forms.TabPage();
            this.tpPerdidasGanancias = new System.Windows.Forms.TabPage();
            this.tpECPNA = new System.Windows.Forms.TabPage();
            this.tpECPNB = new System.Windows.Forms.TabPage();
            this.tpEFE = new System.Windows.Forms.TabPage();
            this.lblNombreDepo = new brinoria.objetos.ewlabel();
            this.txtNombreDepo = new brinoria.objetos.ewtextbox();
            this.lblTipoInforme = new brinoria.objetos.ewlabel();
            this.cmbTipoInforme = new brinoria.objetos.ewcombobox();
            this.lblRutaInstalD2 = new brinoria.objetos.ewlabel();
            this.lblRutaGen = new brinoria.objetos.ewlabel();
            this.ewtabEmpresa = new brinoria.objetos.ewtabcontrol();
            this.tpDatosGenerales = new System.Windows.Forms.TabPage();
            this.tpPresentador = new System.Windows.Forms.TabPage();
            this.lblFechaIni = new brinoria.objetos.ewlabel();
            this.lblFechaFin = new brinoria.objetos.ewlabel();
            this.txtFechaInicio = new brinoria.objetos.ewdate();
            this.txtFechaFin = new brinoria.objetos.ewdate();
            this.txtFechaInicioA = new brinoria.objetos.ewdate();
            this.txtFechaFinA = new brinoria.objetos.ewdate();
            this.lblEjercicio = new brinoria.objetos.ewlabel();
            this.lblHuella = new brinoria.objetos.ewlabel();
            this.txtHuella = new brinoria.objetos.ewtextbox();
            this.lblEstado = new brinoria.objetos.ewlabel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.chkEjerAnterior = new brinoria.objetos.ewcheckbox();
            this.txtRutaGen = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.txtRutaD2 = new brinoria.txtbox.UserControls.txtSelFichero();
            this.chkCanarias = new brinoria.objetos.ewcheckbox();
            this.pbIconoInfo = new brinoria.objetos.ewpicturebox();
            this.tpCovid = new System.Windows.Forms.TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.tabPageAdicional.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpDatosBalance.SuspendLayout();
            this.ewtabDatosBalance.SuspendLayout();
            this.tpDatosInstancia.SuspendLayout();
            this.ewtabInstancia.SuspendLayout();
            this.tpTitularReal.SuspendLayout();
            this.ewtabTitular.SuspendLayout();
            this.tpAutocartera.SuspendLayout();
            this.ewtabAutocartera.SuspendLayout();
            this.tpCuentasAnuales.SuspendLayout();
            this.ewtabCuentasAnuales.SuspendLayout();
            this.ewtabEmpresa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIconoInfo)).BeginInit();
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
            this.ewtextboxNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1036, 180);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1028, 148);
            // 
            // tabPageAdicional
            // 
            this.tabPageAdicional.Controls.Add(this.pbIconoInfo);
            this.tabPageAdicional.Controls.Add(this.chkCanarias);
            this.tabPageAdicional.Controls.Add(this.chkEjerAnterior);
            this.tabPageAdicional.Controls.Add(this.lblTitulo);
            this.tabPageAdicional.Controls.Add(this.lblEstado);
            this.tabPageAdicional.Controls.Add(this.txtHuella);
            this.tabPageAdicional.Controls.Add(this.lblHuella);
            this.tabPageAdicional.Controls.Add(this.lblEjercicio);
            this.tabPageAdicional.Controls.Add(this.txtFechaFinA);
            this.tabPageAdicional.Controls.Add(this.txtFechaInicioA);
            this.tabPageAdicional.Controls.Add(this.txtFechaFin);
            this.tabPageAdicional.Controls.Add(this.txtFechaInicio);
            this.tabPageAdicional.Controls.Add(this.lblFechaFin);
            this.tabPageAdicional.Controls.Add(this.lblFechaIni);
            this.tabPageAdicional.Controls.Add(this.lblRutaGen);
            this.tabPageAdicional.Controls.Add(this.txtRutaGen);
            this.tabPageAdicional.Controls.Add(this.txtRutaD2);
            this.tabPageAdicional.Controls.Add(this.lblRutaInstalD2);
            this.tabPageAdicional.Controls.Add(this.cmbTipoInforme);
            this.tabPageAdicional.Controls.Add(this.lblTipoInforme);
            this.tabPageAdicional.Controls.Add(this.txtNombreDepo);
            this.tabPageAdicional.Controls.Add(this.lblNombreDepo);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpDatosBalance);
            this.ewtcPaginas.Controls.Add(this.tpDatosInstancia);
            this.ewtcPaginas.Controls.Add(this.tpTitularReal);
            this.ewtcPaginas.Controls.Add(this.tpAdministradores);
            this.ewtcPaginas.Controls.Add(this.tpAutocartera);
            this.ewtcPaginas.Controls.Add(this.tpServicios);
            this.ewtcPaginas.Controls.Add(this.tpCovid);
            this.ewtcPaginas.Controls.Add(this.tpCuentasAnuales);
            this.ewtcPaginas.Size = new System.Drawing.Size(1036, 521);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCuentasAnuales, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCovid, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpServicios, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpAutocartera, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpAdministradores, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpTitularReal, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDatosInstancia, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDatosBalance, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtabEmpresa);
            this.tpGeneral.Size = new System.Drawing.Size(1028, 489);
            this.tpGeneral.Text = "Empresa";
            this.tpGeneral.ToolTipText = "Datos de empresa y presentador";
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1036, 753);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.Size = new System.Drawing.Size(1036, 753);
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(33197, 17);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(33197, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(33211, 1);
            // 
            // tpDatosBalance
            // 
            this.tpDatosBalance.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosBalance.Controls.Add(this.ewtabDatosBalance);
            this.tpDatosBalance.Location = new System.Drawing.Point(4, 28);
            this.tpDatosBalance.Name = "tpDatosBalance";
            this.tpDatosBalance.Size = new System.Drawing.Size(629, 197);
            this.tpDatosBalance.TabIndex = 1;
            this.tpDatosBalance.Text = "Balances";
            // 
            // ewtabDatosBalance
            // 
            this.ewtabDatosBalance._NavegacionTeclasEspeciales = false;
            this.ewtabDatosBalance._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabDatosBalance._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabDatosBalance.Controls.Add(this.tpDatosBalance1);
            this.ewtabDatosBalance.Controls.Add(this.tpDatosBalance2);
            this.ewtabDatosBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabDatosBalance.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabDatosBalance.Location = new System.Drawing.Point(0, 0);
            this.ewtabDatosBalance.Name = "ewtabDatosBalance";
            this.ewtabDatosBalance.SelectedIndex = 0;
            this.ewtabDatosBalance.Size = new System.Drawing.Size(629, 197);
            this.ewtabDatosBalance.TabIndex = 0;
            // 
            // tpDatosBalance1
            // 
            this.tpDatosBalance1.AutoScroll = true;
            this.tpDatosBalance1.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosBalance1.Location = new System.Drawing.Point(4, 25);
            this.tpDatosBalance1.Name = "tpDatosBalance1";
            this.tpDatosBalance1.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosBalance1.Size = new System.Drawing.Size(621, 168);
            this.tpDatosBalance1.TabIndex = 0;
            this.tpDatosBalance1.Text = "Datos balance I";
            // 
            // tpDatosBalance2
            // 
            this.tpDatosBalance2.AutoScroll = true;
            this.tpDatosBalance2.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosBalance2.Location = new System.Drawing.Point(4, 25);
            this.tpDatosBalance2.Name = "tpDatosBalance2";
            this.tpDatosBalance2.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosBalance2.Size = new System.Drawing.Size(621, 168);
            this.tpDatosBalance2.TabIndex = 1;
            this.tpDatosBalance2.Text = "Datos balance II";
            // 
            // tpDatosInstancia
            // 
            this.tpDatosInstancia.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosInstancia.Controls.Add(this.ewtabInstancia);
            this.tpDatosInstancia.Location = new System.Drawing.Point(4, 28);
            this.tpDatosInstancia.Name = "tpDatosInstancia";
            this.tpDatosInstancia.Size = new System.Drawing.Size(629, 197);
            this.tpDatosInstancia.TabIndex = 2;
            this.tpDatosInstancia.Text = "Instancia";
            // 
            // ewtabInstancia
            // 
            this.ewtabInstancia._NavegacionTeclasEspeciales = false;
            this.ewtabInstancia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabInstancia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabInstancia.Controls.Add(this.tpPresentaDoc);
            this.ewtabInstancia.Controls.Add(this.tpImportaDoc);
            this.ewtabInstancia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabInstancia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabInstancia.Location = new System.Drawing.Point(0, 0);
            this.ewtabInstancia.Name = "ewtabInstancia";
            this.ewtabInstancia.SelectedIndex = 0;
            this.ewtabInstancia.Size = new System.Drawing.Size(629, 197);
            this.ewtabInstancia.TabIndex = 0;
            // 
            // tpPresentaDoc
            // 
            this.tpPresentaDoc.BackColor = System.Drawing.SystemColors.Control;
            this.tpPresentaDoc.Location = new System.Drawing.Point(4, 25);
            this.tpPresentaDoc.Name = "tpPresentaDoc";
            this.tpPresentaDoc.Padding = new System.Windows.Forms.Padding(3);
            this.tpPresentaDoc.Size = new System.Drawing.Size(621, 168);
            this.tpPresentaDoc.TabIndex = 0;
            this.tpPresentaDoc.Text = "Presentación documentos";
            // 
            // tpImportaDoc
            // 
            this.tpImportaDoc.BackColor = System.Drawing.SystemColors.Control;
            this.tpImportaDoc.Location = new System.Drawing.Point(4, 25);
            this.tpImportaDoc.Name = "tpImportaDoc";
            this.tpImportaDoc.Padding = new System.Windows.Forms.Padding(3);
            this.tpImportaDoc.Size = new System.Drawing.Size(621, 168);
            this.tpImportaDoc.TabIndex = 1;
            this.tpImportaDoc.Text = "Importación documentos";
            // 
            // tpTitularReal
            // 
            this.tpTitularReal.BackColor = System.Drawing.SystemColors.Control;
            this.tpTitularReal.Controls.Add(this.ewtabTitular);
            this.tpTitularReal.Location = new System.Drawing.Point(4, 28);
            this.tpTitularReal.Name = "tpTitularReal";
            this.tpTitularReal.Size = new System.Drawing.Size(1028, 489);
            this.tpTitularReal.TabIndex = 3;
            this.tpTitularReal.Text = "Titular";
            // 
            // ewtabTitular
            // 
            this.ewtabTitular._NavegacionTeclasEspeciales = false;
            this.ewtabTitular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabTitular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabTitular.Controls.Add(this.tpPersonaFisica);
            this.ewtabTitular.Controls.Add(this.tpPersonaAsimilada);
            this.ewtabTitular.Controls.Add(this.tpCadenaControlCapital);
            this.ewtabTitular.Controls.Add(this.tpCadenaControlVoto);
            this.ewtabTitular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabTitular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabTitular.Location = new System.Drawing.Point(0, 0);
            this.ewtabTitular.Name = "ewtabTitular";
            this.ewtabTitular.SelectedIndex = 0;
            this.ewtabTitular.Size = new System.Drawing.Size(1028, 489);
            this.ewtabTitular.TabIndex = 0;
            // 
            // tpPersonaFisica
            // 
            this.tpPersonaFisica.AutoScroll = true;
            this.tpPersonaFisica.BackColor = System.Drawing.SystemColors.Control;
            this.tpPersonaFisica.Location = new System.Drawing.Point(4, 25);
            this.tpPersonaFisica.Name = "tpPersonaFisica";
            this.tpPersonaFisica.Padding = new System.Windows.Forms.Padding(3);
            this.tpPersonaFisica.Size = new System.Drawing.Size(1020, 460);
            this.tpPersonaFisica.TabIndex = 0;
            this.tpPersonaFisica.Text = "Persona física % > 25%";
            // 
            // tpPersonaAsimilada
            // 
            this.tpPersonaAsimilada.BackColor = System.Drawing.SystemColors.Control;
            this.tpPersonaAsimilada.Location = new System.Drawing.Point(4, 25);
            this.tpPersonaAsimilada.Name = "tpPersonaAsimilada";
            this.tpPersonaAsimilada.Padding = new System.Windows.Forms.Padding(3);
            this.tpPersonaAsimilada.Size = new System.Drawing.Size(1020, 460);
            this.tpPersonaAsimilada.TabIndex = 1;
            this.tpPersonaAsimilada.Text = "Persona física asimilada";
            // 
            // tpCadenaControlCapital
            // 
            this.tpCadenaControlCapital.AutoScroll = true;
            this.tpCadenaControlCapital.BackColor = System.Drawing.SystemColors.Control;
            this.tpCadenaControlCapital.Location = new System.Drawing.Point(4, 25);
            this.tpCadenaControlCapital.Name = "tpCadenaControlCapital";
            this.tpCadenaControlCapital.Size = new System.Drawing.Size(1020, 460);
            this.tpCadenaControlCapital.TabIndex = 2;
            this.tpCadenaControlCapital.Text = "Sociedades cadena de control en capital";
            // 
            // tpCadenaControlVoto
            // 
            this.tpCadenaControlVoto.AutoScroll = true;
            this.tpCadenaControlVoto.BackColor = System.Drawing.SystemColors.Control;
            this.tpCadenaControlVoto.Location = new System.Drawing.Point(4, 25);
            this.tpCadenaControlVoto.Name = "tpCadenaControlVoto";
            this.tpCadenaControlVoto.Size = new System.Drawing.Size(1020, 460);
            this.tpCadenaControlVoto.TabIndex = 3;
            this.tpCadenaControlVoto.Text = "Sociedades cadena de control en votos";
            // 
            // tpAdministradores
            // 
            this.tpAdministradores.BackColor = System.Drawing.SystemColors.Control;
            this.tpAdministradores.Location = new System.Drawing.Point(4, 28);
            this.tpAdministradores.Name = "tpAdministradores";
            this.tpAdministradores.Size = new System.Drawing.Size(629, 197);
            this.tpAdministradores.TabIndex = 4;
            this.tpAdministradores.Text = "Admins.";
            // 
            // tpAutocartera
            // 
            this.tpAutocartera.BackColor = System.Drawing.SystemColors.Control;
            this.tpAutocartera.Controls.Add(this.ewtabAutocartera);
            this.tpAutocartera.Location = new System.Drawing.Point(4, 28);
            this.tpAutocartera.Name = "tpAutocartera";
            this.tpAutocartera.Size = new System.Drawing.Size(629, 197);
            this.tpAutocartera.TabIndex = 5;
            this.tpAutocartera.Text = "Autocartera";
            // 
            // ewtabAutocartera
            // 
            this.ewtabAutocartera._NavegacionTeclasEspeciales = false;
            this.ewtabAutocartera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabAutocartera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabAutocartera.Controls.Add(this.tpHojaA1);
            this.ewtabAutocartera.Controls.Add(this.tpHojaA2);
            this.ewtabAutocartera.Controls.Add(this.tpHojaA3);
            this.ewtabAutocartera.Controls.Add(this.tpHojaA4);
            this.ewtabAutocartera.Controls.Add(this.tpHojaA5);
            this.ewtabAutocartera.Controls.Add(this.tpHojaA6);
            this.ewtabAutocartera.Controls.Add(this.tpHojaA7);
            this.ewtabAutocartera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabAutocartera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabAutocartera.Location = new System.Drawing.Point(0, 0);
            this.ewtabAutocartera.Name = "ewtabAutocartera";
            this.ewtabAutocartera.SelectedIndex = 0;
            this.ewtabAutocartera.Size = new System.Drawing.Size(629, 197);
            this.ewtabAutocartera.TabIndex = 0;
            // 
            // tpHojaA1
            // 
            this.tpHojaA1.AutoScroll = true;
            this.tpHojaA1.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA1.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA1.Name = "tpHojaA1";
            this.tpHojaA1.Padding = new System.Windows.Forms.Padding(3);
            this.tpHojaA1.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA1.TabIndex = 0;
            this.tpHojaA1.Text = "Hoja A1";
            // 
            // tpHojaA2
            // 
            this.tpHojaA2.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA2.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA2.Name = "tpHojaA2";
            this.tpHojaA2.Padding = new System.Windows.Forms.Padding(3);
            this.tpHojaA2.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA2.TabIndex = 1;
            this.tpHojaA2.Text = "Hoja A2";
            // 
            // tpHojaA3
            // 
            this.tpHojaA3.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA3.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA3.Name = "tpHojaA3";
            this.tpHojaA3.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA3.TabIndex = 2;
            this.tpHojaA3.Text = "Hoja A3";
            // 
            // tpHojaA4
            // 
            this.tpHojaA4.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA4.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA4.Name = "tpHojaA4";
            this.tpHojaA4.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA4.TabIndex = 3;
            this.tpHojaA4.Text = "Hoja A4";
            // 
            // tpHojaA5
            // 
            this.tpHojaA5.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA5.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA5.Name = "tpHojaA5";
            this.tpHojaA5.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA5.TabIndex = 4;
            this.tpHojaA5.Text = "Hoja A5";
            // 
            // tpHojaA6
            // 
            this.tpHojaA6.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA6.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA6.Name = "tpHojaA6";
            this.tpHojaA6.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA6.TabIndex = 5;
            this.tpHojaA6.Text = "Hoja A6";
            // 
            // tpHojaA7
            // 
            this.tpHojaA7.BackColor = System.Drawing.SystemColors.Control;
            this.tpHojaA7.Location = new System.Drawing.Point(4, 25);
            this.tpHojaA7.Name = "tpHojaA7";
            this.tpHojaA7.Size = new System.Drawing.Size(621, 168);
            this.tpHojaA7.TabIndex = 6;
            this.tpHojaA7.Text = "Hoja A7";
            // 
            // tpServicios
            // 
            this.tpServicios.AutoScroll = true;
            this.tpServicios.BackColor = System.Drawing.SystemColors.Control;
            this.tpServicios.Location = new System.Drawing.Point(4, 28);
            this.tpServicios.Name = "tpServicios";
            this.tpServicios.Size = new System.Drawing.Size(629, 197);
            this.tpServicios.TabIndex = 6;
            this.tpServicios.Text = "Servicios";
            // 
            // tpCuentasAnuales
            // 
            this.tpCuentasAnuales.BackColor = System.Drawing.SystemColors.Control;
            this.tpCuentasAnuales.Controls.Add(this.ewtabCuentasAnuales);
            this.tpCuentasAnuales.Location = new System.Drawing.Point(4, 28);
            this.tpCuentasAnuales.Name = "tpCuentasAnuales";
            this.tpCuentasAnuales.Size = new System.Drawing.Size(629, 197);
            this.tpCuentasAnuales.TabIndex = 7;
            this.tpCuentasAnuales.Text = "Cuentas anuales";
            // 
            // ewtabCuentasAnuales
            // 
            this.ewtabCuentasAnuales._NavegacionTeclasEspeciales = false;
            this.ewtabCuentasAnuales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabCuentasAnuales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabCuentasAnuales.Controls.Add(this.tpBalanceSituacion);
            this.ewtabCuentasAnuales.Controls.Add(this.tpPerdidasGanancias);
            this.ewtabCuentasAnuales.Controls.Add(this.tpECPNA);
            this.ewtabCuentasAnuales.Controls.Add(this.tpECPNB);
            this.ewtabCuentasAnuales.Controls.Add(this.tpEFE);
            this.ewtabCuentasAnuales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabCuentasAnuales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabCuentasAnuales.Location = new System.Drawing.Point(0, 0);
            this.ewtabCuentasAnuales.Name = "ewtabCuentasAnuales";
            this.ewtabCuentasAnuales.SelectedIndex = 0;
            this.ewtabCuentasAnuales.Size = new System.Drawing.Size(629, 197);
            this.ewtabCuentasAnuales.TabIndex = 0;
            // 
            // tpBalanceSituacion
            // 
            this.tpBalanceSituacion.BackColor = System.Drawing.SystemColors.Control;
            this.tpBalanceSituacion.Location = new System.Drawing.Point(4, 25);
            this.tpBalanceSituacion.Name = "tpBalanceSituacion";
            this.tpBalanceSituacion.Size = new System.Drawing.Size(621, 168);
            this.tpBalanceSituacion.TabIndex = 1;
            this.tpBalanceSituacion.Text = "Situación";
            // 
            // tpPerdidasGanancias
            // 
            this.tpPerdidasGanancias.BackColor = System.Drawing.SystemColors.Control;
            this.tpPerdidasGanancias.Location = new System.Drawing.Point(4, 25);
            this.tpPerdidasGanancias.Name = "tpPerdidasGanancias";
            this.tpPerdidasGanancias.Size = new System.Drawing.Size(621, 168);
            this.tpPerdidasGanancias.TabIndex = 2;
            this.tpPerdidasGanancias.Text = "PyG";
            // 
            // tpECPNA
            // 
            this.tpECPNA.BackColor = System.Drawing.SystemColors.Control;
            this.tpECPNA.Location = new System.Drawing.Point(4, 25);
            this.tpECPNA.Name = "tpECPNA";
            this.tpECPNA.Size = new System.Drawing.Size(621, 168);
            this.tpECPNA.TabIndex = 6;
            this.tpECPNA.Text = "ECPNA";
            // 
            // tpECPNB
            // 
            this.tpECPNB.BackColor = System.Drawing.SystemColors.Control;
            this.tpECPNB.Location = new System.Drawing.Point(4, 25);
            this.tpECPNB.Name = "tpECPNB";
            this.tpECPNB.Size = new System.Drawing.Size(621, 168);
            this.tpECPNB.TabIndex = 5;
            this.tpECPNB.Text = "ECPNB";
            // 
            // tpEFE
            // 
            this.tpEFE.BackColor = System.Drawing.SystemColors.Control;
            this.tpEFE.Location = new System.Drawing.Point(4, 25);
            this.tpEFE.Name = "tpEFE";
            this.tpEFE.Size = new System.Drawing.Size(621, 168);
            this.tpEFE.TabIndex = 4;
            this.tpEFE.Text = "EFE";
            // 
            // lblNombreDepo
            // 
            this.lblNombreDepo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNombreDepo.AutoSize = true;
            this.lblNombreDepo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNombreDepo.Location = new System.Drawing.Point(4, 36);
            this.lblNombreDepo.Name = "lblNombreDepo";
            this.lblNombreDepo.Size = new System.Drawing.Size(116, 17);
            this.lblNombreDepo.TabIndex = 0;
            this.lblNombreDepo.Text = "Nombre depósito:";
            // 
            // txtNombreDepo
            // 
            this.txtNombreDepo._CanChangeStyle = false;
            this.txtNombreDepo._DescripcionError = "";
            this.txtNombreDepo._DescripcionOpcional = null;
            this.txtNombreDepo._EditMode = false;
            this.txtNombreDepo._ErrorValidation = false;
            this.txtNombreDepo._EsOpcionalConfigUser = false;
            this.txtNombreDepo._NoMostrarTecladoTactil = false;
            this.txtNombreDepo._PasswordChar = '\0';
            this.txtNombreDepo._PermitirConfigUser = true;
            this.txtNombreDepo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNombreDepo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNombreDepo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNombreDepo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNombreDepo._SoloNumeros = false;
            this.txtNombreDepo._Tactil_Teclat_Numeric = false;
            this.txtNombreDepo._Tooltip = "";
            this.txtNombreDepo._UsuarioPermiteConfigUser = false;
            this.txtNombreDepo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNombreDepo.Location = new System.Drawing.Point(168, 33);
            this.txtNombreDepo.MaxLength = 100;
            this.txtNombreDepo.Name = "txtNombreDepo";
            this.txtNombreDepo.Size = new System.Drawing.Size(252, 24);
            this.txtNombreDepo.TabIndex = 2;
            // 
            // lblTipoInforme
            // 
            this.lblTipoInforme._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoInforme.AutoSize = true;
            this.lblTipoInforme.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoInforme.Location = new System.Drawing.Point(441, 37);
            this.lblTipoInforme.Name = "lblTipoInforme";
            this.lblTipoInforme.Size = new System.Drawing.Size(105, 17);
            this.lblTipoInforme.TabIndex = 2;
            this.lblTipoInforme.Text = "Tipo de informe:";
            // 
            // cmbTipoInforme
            // 
            this.cmbTipoInforme._DescripcionError = "";
            this.cmbTipoInforme._DescripcionOpcional = null;
            this.cmbTipoInforme._EditMode = false;
            this.cmbTipoInforme._ErrorValidation = false;
            this.cmbTipoInforme._EsOpcionalConfigUser = false;
            this.cmbTipoInforme._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoInforme._PermitirConfigUser = true;
            this.cmbTipoInforme._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoInforme._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoInforme._UsuarioPermiteConfigUser = false;
            this.cmbTipoInforme.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoInforme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoInforme.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoInforme.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoInforme.FormattingEnabled = true;
            this.cmbTipoInforme.Location = new System.Drawing.Point(663, 34);
            this.cmbTipoInforme.Name = "cmbTipoInforme";
            this.cmbTipoInforme.Size = new System.Drawing.Size(131, 24);
            this.cmbTipoInforme.TabIndex = 3;
            this.cmbTipoInforme.SelectedIndexChanged += new System.EventHandler(this.cmbTipoInforme_SelectedIndexChanged);
            // 
            // lblRutaInstalD2
            // 
            this.lblRutaInstalD2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRutaInstalD2.AutoSize = true;
            this.lblRutaInstalD2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRutaInstalD2.Location = new System.Drawing.Point(441, 70);
            this.lblRutaInstalD2.Name = "lblRutaInstalD2";
            this.lblRutaInstalD2.Size = new System.Drawing.Size(185, 17);
            this.lblRutaInstalD2.TabIndex = 4;
            this.lblRutaInstalD2.Text = "Ruta instalación programa D2:";
            // 
            // lblRutaGen
            // 
            this.lblRutaGen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRutaGen.AutoSize = true;
            this.lblRutaGen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRutaGen.Location = new System.Drawing.Point(441, 99);
            this.lblRutaGen.Name = "lblRutaGen";
            this.lblRutaGen.Size = new System.Drawing.Size(203, 17);
            this.lblRutaGen.TabIndex = 7;
            this.lblRutaGen.Text = "Ruta de generación del depósito:";
            // 
            // ewtabEmpresa
            // 
            this.ewtabEmpresa._NavegacionTeclasEspeciales = false;
            this.ewtabEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabEmpresa.Controls.Add(this.tpDatosGenerales);
            this.ewtabEmpresa.Controls.Add(this.tpPresentador);
            this.ewtabEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabEmpresa.Location = new System.Drawing.Point(3, 3);
            this.ewtabEmpresa.Name = "ewtabEmpresa";
            this.ewtabEmpresa.SelectedIndex = 0;
            this.ewtabEmpresa.Size = new System.Drawing.Size(1022, 483);
            this.ewtabEmpresa.TabIndex = 0;
            // 
            // tpDatosGenerales
            // 
            this.tpDatosGenerales.AutoScroll = true;
            this.tpDatosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosGenerales.Location = new System.Drawing.Point(4, 25);
            this.tpDatosGenerales.Name = "tpDatosGenerales";
            this.tpDatosGenerales.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosGenerales.Size = new System.Drawing.Size(1014, 454);
            this.tpDatosGenerales.TabIndex = 0;
            this.tpDatosGenerales.Text = "Datos generales";
            // 
            // tpPresentador
            // 
            this.tpPresentador.BackColor = System.Drawing.SystemColors.Control;
            this.tpPresentador.Location = new System.Drawing.Point(4, 25);
            this.tpPresentador.Name = "tpPresentador";
            this.tpPresentador.Padding = new System.Windows.Forms.Padding(3);
            this.tpPresentador.Size = new System.Drawing.Size(615, 162);
            this.tpPresentador.TabIndex = 1;
            this.tpPresentador.Text = "Presentador";
            // 
            // lblFechaIni
            // 
            this.lblFechaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaIni.AutoSize = true;
            this.lblFechaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaIni.Location = new System.Drawing.Point(4, 91);
            this.lblFechaIni.Name = "lblFechaIni";
            this.lblFechaIni.Size = new System.Drawing.Size(97, 17);
            this.lblFechaIni.TabIndex = 8;
            this.lblFechaIni.Text = "Fecha de inicio:";
            // 
            // lblFechaFin
            // 
            this.lblFechaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaFin.Location = new System.Drawing.Point(4, 123);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.Size = new System.Drawing.Size(100, 17);
            this.lblFechaFin.TabIndex = 9;
            this.lblFechaFin.Text = "Fecha de cierre:";
            // 
            // txtFechaInicio
            // 
            this.txtFechaInicio._ErrorValidation = false;
            this.txtFechaInicio._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaInicio._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaInicio._Intervalo_Ejercicio = false;
            this.txtFechaInicio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaInicio.Location = new System.Drawing.Point(168, 89);
            this.txtFechaInicio.Name = "txtFechaInicio";
            this.txtFechaInicio.Size = new System.Drawing.Size(121, 24);
            this.txtFechaInicio.TabIndex = 6;
            // 
            // txtFechaFin
            // 
            this.txtFechaFin._ErrorValidation = false;
            this.txtFechaFin._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFin._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFin._Intervalo_Ejercicio = false;
            this.txtFechaFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaFin.Location = new System.Drawing.Point(168, 123);
            this.txtFechaFin.Name = "txtFechaFin";
            this.txtFechaFin.Size = new System.Drawing.Size(121, 24);
            this.txtFechaFin.TabIndex = 9;
            // 
            // txtFechaInicioA
            // 
            this.txtFechaInicioA._ErrorValidation = false;
            this.txtFechaInicioA._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaInicioA._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaInicioA._Intervalo_Ejercicio = false;
            this.txtFechaInicioA.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaInicioA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaInicioA.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaInicioA.Location = new System.Drawing.Point(295, 89);
            this.txtFechaInicioA.Name = "txtFechaInicioA";
            this.txtFechaInicioA.Size = new System.Drawing.Size(124, 24);
            this.txtFechaInicioA.TabIndex = 7;
            // 
            // txtFechaFinA
            // 
            this.txtFechaFinA._ErrorValidation = false;
            this.txtFechaFinA._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFinA._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFinA._Intervalo_Ejercicio = false;
            this.txtFechaFinA.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaFinA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaFinA.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaFinA.Location = new System.Drawing.Point(295, 123);
            this.txtFechaFinA.Name = "txtFechaFinA";
            this.txtFechaFinA.Size = new System.Drawing.Size(124, 24);
            this.txtFechaFinA.TabIndex = 10;
            // 
            // lblEjercicio
            // 
            this.lblEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEjercicio.AutoSize = true;
            this.lblEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEjercicio.Location = new System.Drawing.Point(165, 64);
            this.lblEjercicio.Name = "lblEjercicio";
            this.lblEjercicio.Size = new System.Drawing.Size(56, 17);
            this.lblEjercicio.TabIndex = 14;
            this.lblEjercicio.Text = "Ejercicio";
            // 
            // lblHuella
            // 
            this.lblHuella._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHuella.AutoSize = true;
            this.lblHuella.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHuella.Location = new System.Drawing.Point(441, 129);
            this.lblHuella.Name = "lblHuella";
            this.lblHuella.Size = new System.Drawing.Size(87, 17);
            this.lblHuella.TabIndex = 16;
            this.lblHuella.Text = "Huella digital:";
            // 
            // txtHuella
            // 
            this.txtHuella._CanChangeStyle = false;
            this.txtHuella._DescripcionError = "";
            this.txtHuella._DescripcionOpcional = null;
            this.txtHuella._EditMode = false;
            this.txtHuella._ErrorValidation = false;
            this.txtHuella._EsOpcionalConfigUser = false;
            this.txtHuella._NoMostrarTecladoTactil = false;
            this.txtHuella._PasswordChar = '\0';
            this.txtHuella._PermitirConfigUser = true;
            this.txtHuella._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtHuella._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtHuella._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtHuella._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtHuella._SoloNumeros = false;
            this.txtHuella._Tactil_Teclat_Numeric = false;
            this.txtHuella._Tooltip = "";
            this.txtHuella._UsuarioPermiteConfigUser = false;
            this.txtHuella.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtHuella.Location = new System.Drawing.Point(663, 129);
            this.txtHuella.Name = "txtHuella";
            this.txtHuella.Size = new System.Drawing.Size(364, 24);
            this.txtHuella.TabIndex = 11;
            // 
            // lblEstado
            // 
            this.lblEstado._CanChangeStyle = true;
            this.lblEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstado._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblEstado.AutoSize = true;
            this.lblEstado.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstado.ForeColor = System.Drawing.Color.Black;
            this.lblEstado.Location = new System.Drawing.Point(807, 39);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(166, 15);
            this.lblEstado.TabIndex = 18;
            this.lblEstado.Text = "VALIDADO CON INCIDENCIAS";
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTitulo.Location = new System.Drawing.Point(27, 6);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(279, 17);
            this.lblTitulo.TabIndex = 19;
            this.lblTitulo.Text = "Presentación del depósito de cuentas del año ";
            // 
            // chkEjerAnterior
            // 
            this.chkEjerAnterior._DescripcionError = "";
            this.chkEjerAnterior._DescripcionOpcional = null;
            this.chkEjerAnterior._EditMode = false;
            this.chkEjerAnterior._EsOpcionalConfigUser = false;
            this.chkEjerAnterior._GuardarEnSettings = false;
            this.chkEjerAnterior._OpcionConfiguracion = "";
            this.chkEjerAnterior._PermitirConfigUser = true;
            this.chkEjerAnterior._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkEjerAnterior._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkEjerAnterior._UsuarioPermiteConfigUser = false;
            this.chkEjerAnterior.AutoSize = true;
            this.chkEjerAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkEjerAnterior.Location = new System.Drawing.Point(295, 63);
            this.chkEjerAnterior.Name = "chkEjerAnterior";
            this.chkEjerAnterior.Size = new System.Drawing.Size(75, 21);
            this.chkEjerAnterior.TabIndex = 4;
            this.chkEjerAnterior.Text = "Ejercicio";
            this.chkEjerAnterior.UseVisualStyleBackColor = true;
            this.chkEjerAnterior.CheckedChanged += new System.EventHandler(this.chkEjerAnterior_CheckedChanged);
            // 
            // txtRutaGen
            // 
            this.txtRutaGen.AutoSize = true;
            this.txtRutaGen.Location = new System.Drawing.Point(661, 94);
            this.txtRutaGen.Margin = new System.Windows.Forms.Padding(0);
            this.txtRutaGen.Name = "txtRutaGen";
            this.txtRutaGen.Padding = new System.Windows.Forms.Padding(2);
            this.txtRutaGen.Size = new System.Drawing.Size(369, 30);
            this.txtRutaGen.TabIndex = 8;
            // 
            // txtRutaD2
            // 
            this.txtRutaD2._EsconderBotonBorrar = true;
            this.txtRutaD2._FromDialog = false;
            this.txtRutaD2._ShowPath = true;
            this.txtRutaD2._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.ejecutable;
            this.txtRutaD2._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtRutaD2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtRutaD2.Location = new System.Drawing.Point(662, 64);
            this.txtRutaD2.Margin = new System.Windows.Forms.Padding(0);
            this.txtRutaD2.Name = "txtRutaD2";
            this.txtRutaD2.Size = new System.Drawing.Size(393, 25);
            this.txtRutaD2.TabIndex = 5;
            // 
            // chkCanarias
            // 
            this.chkCanarias._DescripcionError = "";
            this.chkCanarias._DescripcionOpcional = null;
            this.chkCanarias._EditMode = false;
            this.chkCanarias._EsOpcionalConfigUser = false;
            this.chkCanarias._GuardarEnSettings = false;
            this.chkCanarias._OpcionConfiguracion = "";
            this.chkCanarias._PermitirConfigUser = true;
            this.chkCanarias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkCanarias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkCanarias._UsuarioPermiteConfigUser = false;
            this.chkCanarias.AutoSize = true;
            this.chkCanarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkCanarias.Location = new System.Drawing.Point(810, 6);
            this.chkCanarias.Name = "chkCanarias";
            this.chkCanarias.Size = new System.Drawing.Size(211, 21);
            this.chkCanarias.TabIndex = 1;
            this.chkCanarias.Text = "Presentación territorio Canarias";
            this.chkCanarias.UseVisualStyleBackColor = true;
            this.chkCanarias.CheckedChanged += new System.EventHandler(this.chkCanarias_CheckedChanged);
            // 
            // pbIconoInfo
            // 
            this.pbIconoInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.pbIconoInfo.Location = new System.Drawing.Point(7, 7);
            this.pbIconoInfo.Name = "pbIconoInfo";
            this.pbIconoInfo.Size = new System.Drawing.Size(16, 16);
            this.pbIconoInfo.TabIndex = 22;
            this.pbIconoInfo.TabStop = false;
            // 
            // tpCovid
            // 
            this.tpCovid.AutoScroll = true;
            this.tpCovid.BackColor = System.Drawing.SystemColors.Control;
            this.tpCovid.Location = new System.Drawing.Point(4, 28);
            this.tpCovid.Name = "tpCovid";
            this.tpCovid.Size = new System.Drawing.Size(629, 197);
            this.tpCovid.TabIndex = 8;
            this.tpCovid.Text = "COVID";
            // 
            // frmDepositoCuentas
            // 
            this._IncrementoAltoPanelClaves = 80;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1036, 786);
            this.Name = "frmDepositoCuentas";
            this.Text = "Depósito de cuentas";
            this.Shown += new System.EventHandler(this.frmDepositoCuentas_Shown);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.tabPageAdicional.ResumeLayout(false);
            this.tabPageAdicional.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpDatosBalance.ResumeLayout(false);
            this.ewtabDatosBalance.ResumeLayout(false);
            this.tpDatosInstancia.ResumeLayout(false);
            this.ewtabInstancia.ResumeLayout(false);
            this.tpTitularReal.ResumeLayout(false);
            this.ewtabTitular.ResumeLayout(false);
            this.tpAutocartera.ResumeLayout(false);
            this.ewtabAutocartera.ResumeLayout(false);
            this.tpCuentasAnuales.ResumeLayout(false);
            this.ewtabCuentasAnuales.ResumeLayout(false);
            this.ewtabEmpresa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIconoInfo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
