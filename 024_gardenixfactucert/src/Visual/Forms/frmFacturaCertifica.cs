/*
 * Shows a sales document's certification data as a dialog with tabs, where every data tab is
 * read-only and there is one button to close it. The constructor that takes a document hands it to
 * the four data user controls. OnLoad then decides which tabs stay, based on the VeriFactu setting
 * and on whether the trimmed document number ends in "B", and binds the controls that remain. It
 * then hides Cancel and calls SerieCertificada, seleccionarPagina and GetLinkPlataforma in that
 * order. Add-on controls added to the tab control get Load and Binding through the
 * _OnUserControlAdded event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmFacturaCertifica : FormSatelite
    {
        /// <summary>
        /// OnLoad copies this into Text, and in VeriFactu mode may then replace it with a title
        /// that depends on the document type.
        /// </summary>
        public string _TituloForm { get => this._cTituloForm; set => this._cTituloForm = value; }
        /// <summary>
        /// Becomes the text of tpVale in the non-VeriFactu branch, or of
        /// tabPageDatosFacturaVeriFactu in VeriFactu mode.
        /// </summary>
        public string _TituloPagina { get => this._cTituloPagina; set => this._cTituloPagina = value; }

        /// <summary>
        /// Typed dynamic, so members such as _TipoDocumento, _Numero and _Letra are resolved at run
        /// time, and a document without them throws only when OnLoad reaches them.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento { get => this._oDocumento; set => this._oDocumento = value; }
        /// <summary>
        /// Holds a tab Name or tab Text; when empty, seleccionarPagina keeps whatever tab is
        /// already selected.
        /// </summary>
        public string _PageInicial { get => this._cPageInicial; set => this._cPageInicial = value; }

        /// <summary>
        /// Written by SerieCertificada and read by ewtcVales_Selecting to block the tpVale tab.
        /// </summary>
        private bool _SerieCertificadaTercerosNoEnviada;
        /// <summary>
        /// Stays empty unless GetLinkPlataforma finds additional data, and while it is empty the
        /// link label stays hidden.
        /// </summary>
        private string _LinkPlataforma = string.Empty;

        public frmFacturaCertifica()
            : base()
        {
            this.InitializeComponent();
            // Subscribing here means controls added later through _AddonsAddCustomObject get
            // loaded and bound.
            ewtcVales._OnUserControlAdded += EwtcVales__OnUserControlAdded;
        }

        private string _cTituloForm = "Datos de certificación de la factura";
        private string _cTituloPagina = "Datos certificación";
        private string _cPageInicial = string.Empty;

        /// <summary>
        /// The same document object goes to all four data controls, each set read-only before
        /// OnLoad calls its _Binding.
        /// </summary>
        public frmFacturaCertifica(object toDocumento)
            : base()
        {
            this.InitializeComponent();
            this._oDocumento = toDocumento;
            _datosFacturaCertifica._ReadOnly = true;
            _datosFacturaCertifica._Documento = toDocumento;
            _datosFacturaCertificaVeriFactu._ReadOnly = true;
            _datosFacturaCertificaVeriFactu._Documento = toDocumento;
            ewtcVales._OnUserControlAdded += EwtcVales__OnUserControlAdded;
            datosRegistroCertificacionEnvio._ReadOnly = true;
            datosRegistroCertificacionEnvio._Documento = toDocumento;

            datosRegistroEncadenamiento._ReadOnly = true;
            datosRegistroEncadenamiento._Documento = toDocumento;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = this._TituloForm;
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu == true)
            {
                if (_oDocumento != null)
                {
                    // The checks run in order, so the first one that matches sets the title; a
                    // document that matches none keeps _TituloForm.
                    if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket)
                    {
                        this.Text = "Datos de certificación del ticket";
                    }
                    else if (_oDocumento is obveVanFraAnulada)
                    {
                        this.Text = "Datos de certificación de la factura anulada";
                    }
                    else if (_oDocumento is obveVanFRA)
                    {
                        this.Text = "Datos de certificación de la factura";
                    }
                }
                tabPageDatosFacturaVeriFactu.Text = this._TituloPagina;
                ewbtRegistrosFacturacion.Visible = true;

                this._datosFacturaCertificaVeriFactu._Binding();
                this.datosRegistroEncadenamiento._Binding();
                // In VeriFactu mode the classic data page is always removed, so only the
                // VeriFactu, chaining and registration tabs can remain.
                this.EliminaPagina(this.tpVale);

                // Compares the last character of the trimmed number: "A-0012B" gives "B", which
                // also removes both VeriFactu pages and leaves only the registration tab.
                if (_oDocumento._Numero.Trim().Substring(_oDocumento._Numero.Trim().Length - 1) == "B")
                {
                    this.EliminaPagina(this.tabPageDatosFacturaVeriFactu);
                    this.EliminaPagina(this.tabPageEncadenamiento);
                }
            }
            else
            {
                // In the non-VeriFactu branch tpVale carries the page title and both VeriFactu
                // pages are removed; a number ending in "B" removes tpVale as well.
                this.tpVale.Text = this._TituloPagina;
                this._datosFacturaCertifica._Binding();
                this.EliminaPagina(this.tabPageDatosFacturaVeriFactu);
                this.EliminaPagina(this.tabPageEncadenamiento);
                if (_oDocumento._Numero.Trim().Substring(_oDocumento._Numero.Trim().Length - 1) == "B")
                {
                    this.EliminaPagina(this.tpVale);
                }
            }
            // tabPageRegistroCertificacion is never removed, so it is bound in both modes.
            this.datosRegistroCertificacionEnvio._Binding();
            this.btDocCancelar1.Visible = false;
            // Accept takes Cancel's position at x 456 instead of 329, so the only visible button
            // sits where Cancel was.
            this.btDocAceptar1.Location = this.btDocCancelar1.Location;
            // Must run before seleccionarPagina, because it can overwrite _PageInicial with the
            // registration tab.
            this.SerieCertificada();
            this.seleccionarPagina(this._PageInicial);
            this.GetLinkPlataforma();
        }

        /// <summary>
        /// The Contains check turns the removal of a page that is already absent into a no-op.
        /// </summary>
        private void EliminaPagina(TabPage toPage)
        {
            if (this.ewtcVales.TabPages.Contains(toPage))
            {
                this.ewtcVales.TabPages.Remove(toPage);
            }
        }

        /// <summary>  Selecciona la pagina a mostrar en el formulario
        /// </summary>  
        /// <param name="tcPage"> nombre de la pagina o texto de la pestaña</param>
        private void seleccionarPagina(string tcPage)
        {
            if (string.IsNullOrWhiteSpace(tcPage)) { return; }

            // In VeriFactu mode tpVale has already been removed, so a request for it (trimmed,
            // case-insensitive) is redirected to the VeriFactu data page.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu==true && tcPage.ToLower().Trim()== "tpVale".ToLower())
            {
                tcPage = "tabPageDatosFacturaVeriFactu";
            }

            foreach (TabPage tpPage in this.ewtcVales.TabPages)
            {
                // Matches on Name or on tab Text, ignoring case; the first match is selected, and
                // if nothing matches, for example a removed page, the selection stays as it is.
                if (tcPage.ToLower() == tpPage.Name.ToLower() ||
                    tcPage.ToLower() == tpPage.Text.ToLower())
                {
                    this.ewtcVales.SelectedTab = tpPage;
                    return;
                }
            }
        }

        private void SerieCertificada()
        {
            // Resets the flag on each call so a missing document leaves tpVale selectable.
            _SerieCertificadaTercerosNoEnviada = false;
            if (this._Documento == null) { return; }

            if (FACTUCERT._FactuCertConfig._Activar &&
                FACTUCERT._FactuCertConfig._Territorio == 3 &&
                FACTUCERT.SerieCertificadaTercerosNoEnviada(this._Documento._Letra))
            {
                this._SerieCertificadaTercerosNoEnviada = true;
                this._PageInicial = "tabPageRegistroCertificacion";
                // The Selecting handler is attached only when all three conditions hold, so the
                // block on tpVale exists only for these series.
                this.ewtcVales.Selecting += ewtcVales_Selecting;
            }
        }

        /// <summary>
        /// Obtiene el enlace (link) a la plataforma de certificación ticketBAI
        /// correspondiente al tipo de envío (Bizkaia, Gipuzcoa, Araba)
        /// </summary>
        private void GetLinkPlataforma()
        {
            // The link comes only from the classic data control's _TipoEnvio; when that control
            // has no additional data the label stays hidden.
            if (this._datosFacturaCertifica._DatosAdicionales != null)
            {
                this._LinkPlataforma = FunctionsFactuCert._GetLinkPlatform(this._datosFacturaCertifica._DatosAdicionales._TipoEnvio);
            }
            this.lkAccesoPlataforma.Visible = !string.IsNullOrWhiteSpace(this._LinkPlataforma);
        }

        #region EVENTOS
        private void EwtcVales__OnUserControlAdded(AddOnsUserControlController toSender, brinoria.interficies.IAddOnsUserControl toUserControl)
        {
            // Load runs before Binding for each add-on control the tab control reports.
            toUserControl.Load();
            toUserControl.Binding();
        }

        /// <summary>
        /// Impedir acceso a la pestaña Datos de la factura
        /// si se ha enviado a certificar por un tercero
        /// </summary>
        private void ewtcVales_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Looks the page up by e.TabPageIndex and blocks only the page named "tpVale";
            // e.Cancel keeps the current tab selected.
            if (this.ewtcVales.TabPages[e.TabPageIndex].Name == "tpVale" &&
                this._SerieCertificadaTercerosNoEnviada)
            {
                FUNCTIONS._MessageBox("El documento ha sido certificado por terceros, por lo que no se puede consultar los datos de certificación.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                e.Cancel = true;
            }
        }

        #endregion EVENTOS

        #region FUNCIONES_DEL_FORMULARIO

        private void _PrepararFormulario()
        {
            _BloquearControles();
        }

        private void _BloquearControles()
        {
            bool lBloquear = true;
            this.ewtcVales.LockControls(lBloquear == false);
        }

        #endregion FUNCIONES_DEL_FORMULARIO

        #region EVENTOS_DEL_FORMULARIO

        /// <summary>
        /// Shown fires after OnLoad, so the controls are locked only after the tabs have been
        /// pruned and bound.
        /// </summary>
        private void frmVales_Shown(object sender, EventArgs e)
        {
            this._PrepararFormulario();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void lkAccesoPlataforma_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this._LinkPlataforma))
            {
                // The stored URL is passed to Process.Start, so the system's default handler opens
                // it.
                System.Diagnostics.Process.Start(this._LinkPlataforma);
            }
        }

        private void ewbtRegistrosFacturacion_Click(object sender, EventArgs e)
        {
            // Opens the billing-records dialog modally, without passing this form's document.
            frmRegFactVerifactu shows = new frmRegFactVerifactu();
            shows._ShowDialog();
        }
        #endregion EVENTOS_DEL_FORMULARIO

        /// <summary>
        /// Only IUserControlCobroTicket instances are accepted; adding one raises
        /// _OnUserControlAdded, and any other control throws.
        /// </summary>
        public override void _AddonsAddCustomObject(Control toControl)
        {
            if (toControl is brinoria.interficies.IUserControlCobroTicket)
            {
                this.ewtcVales.AddUserControl(toControl as brinoria.interficies.IUserControlCobroTicket);
                return;
            }
            throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlCobroTicket");
        }

        protected override void Dispose(bool disposing)
        {
            // components can be null when the designer created no container, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturaCertifica));
            this.ewRecuadro1 = new brinoria.objetos.ewpanel();
            this._datosFacturaCertifica = new gardenix.factucert.Visual.UserControls._oDatosFacturaCertifica();
            this.ewtcVales = new brinoria.objetos.ewTabControlAddOnsManager();
            this.tpVale = new System.Windows.Forms.TabPage();
            this.tabPageRegistroCertificacion = new System.Windows.Forms.TabPage();
            this.datosRegistroCertificacionEnvio = new gardenix.factucert.Visual.UserControls.DatosRegistroCertificacionEnvio();
            this.tabPageDatosFacturaVeriFactu = new System.Windows.Forms.TabPage();
            this._datosFacturaCertificaVeriFactu = new gardenix.factucert.Visual.UserControls._oDatosFacturaCertificaVeriFactu();
            this.tabPageEncadenamiento = new System.Windows.Forms.TabPage();
            this.datosRegistroEncadenamiento = new gardenix.factucert.Visual.UserControls.DatosRegistroEncadenamiento();
            this.lkAccesoPlataforma = new System.Windows.Forms.LinkLabel();
            this.ewbtRegistrosFacturacion = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.ewtcVales.SuspendLayout();
            this.tpVale.SuspendLayout();
            this.tabPageRegistroCertificacion.SuspendLayout();
            this.tabPageDatosFacturaVeriFactu.SuspendLayout();
            this.tabPageEncadenamiento.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(456, 666);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(105, 603);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(329, 666);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this._datosFacturaCertifica);
            this.ewRecuadro1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(3, 3);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(563, 626);
            this.ewRecuadro1.TabIndex = 0;
            // 
            // _datosFacturaCertifica
            // 
            this._datosFacturaCertifica._Documento = null;
            this._datosFacturaCertifica._ewMante = null;
            this._datosFacturaCertifica._ReadOnly = false;
            this._datosFacturaCertifica._TituloPagina = "";
            this._datosFacturaCertifica.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._datosFacturaCertifica.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._datosFacturaCertifica.Location = new System.Drawing.Point(4, 4);
            this._datosFacturaCertifica.MinimumSize = new System.Drawing.Size(370, 485);
            this._datosFacturaCertifica.Name = "_datosFacturaCertifica";
            this._datosFacturaCertifica.Size = new System.Drawing.Size(555, 625);
            this._datosFacturaCertifica.TabIndex = 0;
            // 
            // ewtcVales
            // 
            this.ewtcVales._NavegacionTeclasEspeciales = false;
            this.ewtcVales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcVales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcVales.Controls.Add(this.tpVale);
            this.ewtcVales.Controls.Add(this.tabPageDatosFacturaVeriFactu);
            this.ewtcVales.Controls.Add(this.tabPageEncadenamiento);
            this.ewtcVales.Controls.Add(this.tabPageRegistroCertificacion);
            this.ewtcVales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcVales.Location = new System.Drawing.Point(10, 4);
            this.ewtcVales.Name = "ewtcVales";
            this.ewtcVales.SelectedIndex = 0;
            this.ewtcVales.Size = new System.Drawing.Size(577, 661);
            this.ewtcVales.TabIndex = 4;
            // 
            // tpVale
            // 
            this.tpVale.BackColor = System.Drawing.SystemColors.Control;
            this.tpVale.Controls.Add(this.ewRecuadro1);
            this.tpVale.Location = new System.Drawing.Point(4, 25);
            this.tpVale.Name = "tpVale";
            this.tpVale.Padding = new System.Windows.Forms.Padding(3);
            this.tpVale.Size = new System.Drawing.Size(569, 632);
            this.tpVale.TabIndex = 0;
            this.tpVale.Text = "Datos Factura";
            // 
            // tabPageRegistroCertificacion
            // 
            this.tabPageRegistroCertificacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageRegistroCertificacion.Controls.Add(this.datosRegistroCertificacionEnvio);
            this.tabPageRegistroCertificacion.Location = new System.Drawing.Point(4, 25);
            this.tabPageRegistroCertificacion.Name = "tabPageRegistroCertificacion";
            this.tabPageRegistroCertificacion.Size = new System.Drawing.Size(569, 632);
            this.tabPageRegistroCertificacion.TabIndex = 1;
            this.tabPageRegistroCertificacion.Text = "Registro Certificación y envío";
            // 
            // datosRegistroCertificacionEnvio
            // 
            this.datosRegistroCertificacionEnvio._Documento = null;
            this.datosRegistroCertificacionEnvio._ewMante = null;
            this.datosRegistroCertificacionEnvio._ReadOnly = false;
            this.datosRegistroCertificacionEnvio._TituloPagina = "";
            this.datosRegistroCertificacionEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosRegistroCertificacionEnvio.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosRegistroCertificacionEnvio.Location = new System.Drawing.Point(0, 0);
            this.datosRegistroCertificacionEnvio.Name = "datosRegistroCertificacionEnvio";
            this.datosRegistroCertificacionEnvio.Size = new System.Drawing.Size(569, 632);
            this.datosRegistroCertificacionEnvio.TabIndex = 0;
            // 
            // tabPageDatosFacturaVeriFactu
            // 
            this.tabPageDatosFacturaVeriFactu.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDatosFacturaVeriFactu.Controls.Add(this._datosFacturaCertificaVeriFactu);
            this.tabPageDatosFacturaVeriFactu.Location = new System.Drawing.Point(4, 25);
            this.tabPageDatosFacturaVeriFactu.Name = "tabPageDatosFacturaVeriFactu";
            this.tabPageDatosFacturaVeriFactu.Size = new System.Drawing.Size(569, 632);
            this.tabPageDatosFacturaVeriFactu.TabIndex = 2;
            this.tabPageDatosFacturaVeriFactu.Text = "Datos Factura VeriFactu";
            // 
            // _datosFacturaCertificaVeriFactu
            // 
            this._datosFacturaCertificaVeriFactu._Documento = null;
            this._datosFacturaCertificaVeriFactu._ewMante = null;
            this._datosFacturaCertificaVeriFactu._ReadOnly = false;
            this._datosFacturaCertificaVeriFactu._TituloPagina = "";
            this._datosFacturaCertificaVeriFactu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._datosFacturaCertificaVeriFactu.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._datosFacturaCertificaVeriFactu.Location = new System.Drawing.Point(4, 4);
            this._datosFacturaCertificaVeriFactu.MinimumSize = new System.Drawing.Size(370, 485);
            this._datosFacturaCertificaVeriFactu.Name = "_datosFacturaCertificaVeriFactu";
            this._datosFacturaCertificaVeriFactu.Size = new System.Drawing.Size(558, 625);
            this._datosFacturaCertificaVeriFactu.TabIndex = 0;
            // 
            // tabPageEncadenamiento
            // 
            this.tabPageEncadenamiento.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEncadenamiento.Controls.Add(this.datosRegistroEncadenamiento);
            this.tabPageEncadenamiento.Location = new System.Drawing.Point(4, 25);
            this.tabPageEncadenamiento.Name = "tabPageEncadenamiento";
            this.tabPageEncadenamiento.Size = new System.Drawing.Size(569, 632);
            this.tabPageEncadenamiento.TabIndex = 3;
            this.tabPageEncadenamiento.Text = "Encadenamiento";
            // 
            // datosRegistroEncadenamiento
            // 
            this.datosRegistroEncadenamiento._Documento = null;
            this.datosRegistroEncadenamiento._ewMante = null;
            this.datosRegistroEncadenamiento._ReadOnly = false;
            this.datosRegistroEncadenamiento._TituloPagina = "";
            this.datosRegistroEncadenamiento.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosRegistroEncadenamiento.Location = new System.Drawing.Point(4, 4);
            this.datosRegistroEncadenamiento.Name = "datosRegistroEncadenamiento";
            this.datosRegistroEncadenamiento.Size = new System.Drawing.Size(581, 625);
            this.datosRegistroEncadenamiento.TabIndex = 0;
            // 
            // lkAccesoPlataforma
            // 
            this.lkAccesoPlataforma.AutoSize = true;
            this.lkAccesoPlataforma.BackColor = System.Drawing.Color.Transparent;
            this.lkAccesoPlataforma.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lkAccesoPlataforma.LinkColor = System.Drawing.Color.Blue;
            this.lkAccesoPlataforma.Location = new System.Drawing.Point(11, 679);
            this.lkAccesoPlataforma.Name = "lkAccesoPlataforma";
            this.lkAccesoPlataforma.Size = new System.Drawing.Size(197, 17);
            this.lkAccesoPlataforma.TabIndex = 6;
            this.lkAccesoPlataforma.TabStop = true;
            this.lkAccesoPlataforma.Text = "Acceso a la plataforma TicketBAI";
            this.lkAccesoPlataforma.Visible = false;
            this.lkAccesoPlataforma.Click += new System.EventHandler(this.lkAccesoPlataforma_Click);
            // 
            // ewbtRegistrosFacturacion
            // 
            this.ewbtRegistrosFacturacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtRegistrosFacturacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtRegistrosFacturacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtRegistrosFacturacion._Tooltip = "";
            this.ewbtRegistrosFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtRegistrosFacturacion.Location = new System.Drawing.Point(14, 666);
            this.ewbtRegistrosFacturacion.Name = "ewbtRegistrosFacturacion";
            this.ewbtRegistrosFacturacion.Size = new System.Drawing.Size(169, 44);
            this.ewbtRegistrosFacturacion.TabIndex = 14;
            this.ewbtRegistrosFacturacion.Text = "Ver registros facturación";
            this.ewbtRegistrosFacturacion.UseVisualStyleBackColor = true;
            this.ewbtRegistrosFacturacion.Visible = false;
            this.ewbtRegistrosFacturacion.Click += new System.EventHandler(this.ewbtRegistrosFacturacion_Click);
            // 
            // frmFacturaCertifica
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this._Pantalla = "FACTURACERTIFICA";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 719);
            this.Controls.Add(this.ewbtRegistrosFacturacion);
            this.Controls.Add(this.lkAccesoPlataforma);
            this.Controls.Add(this.ewtcVales);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmFacturaCertifica";
            this.Text = "Datos de certificación de la factura";
            this.Shown += new System.EventHandler(this.frmVales_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtcVales, 0);
            this.Controls.SetChildIndex(this.lkAccesoPlataforma, 0);
            this.Controls.SetChildIndex(this.ewbtRegistrosFacturacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewtcVales.ResumeLayout(false);
            this.tpVale.ResumeLayout(false);
            this.tabPageRegistroCertificacion.ResumeLayout(false);
            this.tabPageDatosFacturaVeriFactu.ResumeLayout(false);
            this.tabPageEncadenamiento.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
