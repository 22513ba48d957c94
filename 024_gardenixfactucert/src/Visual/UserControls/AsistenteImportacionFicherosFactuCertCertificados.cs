/*
 * Collects the settings for importing certified invoice and ticket XML files: one checkbox per
 * section, a normal and a rectifying series code for each, and a folder path for each. Callers
 * read the values through _ConfigFicherosCerti and confirm them with _Save. _Save first runs
 * ValidacionesPrevias, which checks only the enabled sections and keeps the first error in
 * _ErrorMessage, focusing the failing field. Only when validation passes does it compare the
 * controls with ConfigCopia to set _HayCambios, then copy the controls into ConfigCopia. Series
 * codes are accepted only if they appear in tables fetched through FACTUCERT, and those tables are
 * re-fetched on every check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class AsistenteImportacionFicherosFactuCertCertificados : System.Windows.Forms.UserControl
    {
        #region "Atributos"
        /// <summary>
        /// Snapshot of the values at the last successful _Save; ComprobarCambios compares the live
        /// controls against it, so before the first save it holds whatever defaults the DTO's
        /// constructor gives.
        /// </summary>
        private Negocio.Clases.ImportarXDiarioFactuCert ConfigCopia = new Negocio.Clases.ImportarXDiarioFactuCert();
        /// <summary>
        /// Set by ComprobarCambios on each successful _Save or directly through _HayCambios; a
        /// failed validation leaves the previous value in place.
        /// </summary>
        private bool _lHayCambios = false;
        private string _cErrorMessage = "";
        /// <summary>
        /// Cached lookup tables behind _SeriesTercerosNormales and _SeriesTercerosRectificativas; a
        /// null value makes the property reload on its next read.
        /// </summary>
        private DataTable _dtSeriesTercerosNormales;
        private DataTable _dtSeriesTercerosRectificativas;
        #endregion

        #region "Propiedades"
        /// <summary>
        /// El error producido.
        /// </summary>
        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        /// <summary>
        /// Dto.
        /// </summary>
        public Negocio.Clases.ImportarXDiarioFactuCert _ConfigFicherosCerti
        {
            // Builds a new DTO from the controls on every read, so changing the returned object
            // never alters the control or ConfigCopia.
            get
            {
                Negocio.Clases.ImportarXDiarioFactuCert config = new Negocio.Clases.ImportarXDiarioFactuCert();
                ActualizarPropiedadesFicheros(config);
                return config;
            }
        }

        /// <summary>
        /// Determina si hay cambios en los datos de este control.
        /// </summary>
        public bool _HayCambios
        {
            get { return _lHayCambios; }
            set { _lHayCambios = value; }
        }
        #endregion

        #region "Constructor y método para inicializar el control"
        /// <summary>
        /// Constructor
        /// </summary>
        public AsistenteImportacionFicherosFactuCertCertificados()
        {
            // Inicializa el control con los datos
            this.InitializeComponent();
            factucert.AdaptarTxtSerie(this.txtSerieCertTercerosNoEnv);
            factucert.AdaptarTxtSerie(this.txtSerieCertRectiTercerosNoEnv);
            factucert.AdaptarTxtSerie(this.txtSerieCertTercerosNoEnvTicket);
            factucert.AdaptarTxtSerie(this.txtSerieCertRectiTercerosNoEnvTicket);
            this.txtSelDirectorioFacturas._Titulo = "Ruta ficheros XML facturas certificadas a importar";
            this.txtSelDirectorioTickets._Titulo = "Ruta ficheros XML tickets certificados a importar";
            // The alternative panel titles are used only when both system checks return true;
            // otherwise the designer titles set in InitializeComponent remain.
            if (Negocio.Clases.FunctionsFactuCert._SistemaTicketBai() && Negocio.Clases.FunctionsFactuCert._CertificacionVizcaya())
            {
                this.ewPanelTituloFacturas._Titulo = "Importación de facturas certificadas por terceros no enviadas";
                this.ewPanelTituloTickets._Titulo = "Importación de tickets certificados por terceros no enviados";
            }
        }
        #endregion

        #region "Metodos del control"
        /// <summary>
        /// Valida los datos del control y guarda el estado actual en la copia.
        /// </summary>
        public bool _Save()
        {
            // Cleared here so a message left over from an earlier call never survives a successful
            // save.
            this._cErrorMessage = "";
            bool lReturn = true;

            // On failure the method returns before ComprobarCambios and the copy refresh, so
            // neither _HayCambios nor ConfigCopia changes.
            if (!this.ValidacionesPrevias())
            {
                return false;
            }

            // Comprobamos si hay cambios respecto a la copia.
            this.ComprobarCambios();
            // Refrescamos la copia con los valores actuales.
            ActualizarPropiedadesFicheros(this.ConfigCopia);

            // Only the validation branch above can make the result false; past it lReturn is still
            // true.
            return lReturn;
        }

        /// <summary>
        /// Compara el estado actual con el de la copia y determina si hay cambios.
        /// </summary>
        private void ComprobarCambios()
        {
            //Si alguno de los checks o rutas son diferentes a los de la copia => hubo cambios.
            this._lHayCambios = (this.ConfigCopia._ImportarFacturas != this.chkFacturas.Checked) ||
                (this.ConfigCopia._SerieFacturasNormales != this.txtSerieCertTercerosNoEnv._Codigo) ||
                (this.ConfigCopia._SerieFacturasRectificativas != this.txtSerieCertRectiTercerosNoEnv._Codigo) ||
                (this.ConfigCopia._RutaFacturas != this.txtSelDirectorioFacturas._Text) ||
                (this.ConfigCopia._ImportarTickets != this.chkTickets.Checked) ||
                (this.ConfigCopia._SerieTicketsNormales != this.txtSerieCertTercerosNoEnvTicket._Codigo) ||
                (this.ConfigCopia._SerieTicketsRectificativos != this.txtSerieCertRectiTercerosNoEnvTicket._Codigo) ||
                (this.ConfigCopia._RutaTickets != this.txtSelDirectorioTickets._Text);
        }

        /// <summary>
        /// Evento al crear el control.
        /// </summary>
        protected override void OnCreateControl()
        {
            // When the control is neither disposed nor disposing and is hidden, the whole handler,
            // including the base call, is skipped.
            if (!this.IsDisposed && !this.Disposing && !this.Visible)
            {
                return;
            }

            // In the designer the fields keep their design-time state and the base handler is not
            // run.
            if (this.DesignMode)
            {
                return;
            }

            base.OnCreateControl();            
            // All six fields start read-only; chkFacturas_CheckedChanged and
            // chkTickets_CheckedChanged unlock each section when its checkbox is ticked.
            this.txtSelDirectorioFacturas._ReadOnly = true;
            this.txtSerieCertTercerosNoEnv._ReadOnly = true;
            this.txtSerieCertRectiTercerosNoEnv._ReadOnly = true;
            this.txtSelDirectorioTickets._ReadOnly = true;
            this.txtSerieCertTercerosNoEnvTicket._ReadOnly = true;
            this.txtSerieCertRectiTercerosNoEnvTicket._ReadOnly = true;
        }

        /// <summary>
        /// Actualiza las propiedades de la configuración facturas.
        /// </summary>
        /// <param name="toConfig">Dto donde actualizar las propiedades</param>
        private void ActualizarPropiedadesFicheros(Negocio.Clases.ImportarXDiarioFactuCert toConfig)
        {
            // Copies the same eight values that ComprobarCambios compares; a new setting must be
            // added in both places, or change detection and the saved copy drift apart.
            toConfig._ImportarFacturas = this.chkFacturas.Checked;
            toConfig._SerieFacturasNormales = this.txtSerieCertTercerosNoEnv._Codigo;
            toConfig._SerieFacturasRectificativas = this.txtSerieCertRectiTercerosNoEnv._Codigo;
            toConfig._RutaFacturas = this.txtSelDirectorioFacturas._Text;
            toConfig._ImportarTickets = this.chkTickets.Checked;
            toConfig._SerieTicketsNormales = this.txtSerieCertTercerosNoEnvTicket._Codigo;
            toConfig._SerieTicketsRectificativos = this.txtSerieCertRectiTercerosNoEnvTicket._Codigo;
            toConfig._RutaTickets = this.txtSelDirectorioTickets._Text;
        }

        /// <summary>
        /// Validaciones previas antes de lanzar ningún proceso
        /// </summary>
        private bool ValidacionesPrevias()
        {
            this._cErrorMessage = "";

            // This first block runs whenever invoices are enabled; every later block also requires
            // the message to be still empty, so the first failure found is the one reported.
            if (this.chkFacturas.Checked)
            {
                if (string.IsNullOrWhiteSpace(this.txtSerieCertTercerosNoEnv._Codigo))
                {
                    this._cErrorMessage = "Debe seleccionar una serie para facturas normales.";
                    this.txtSerieCertTercerosNoEnv.Focus();
                }
                else
                {
                    // An empty result means the code exists in the normal-series table; any other
                    // text is prefixed below with the field it refers to.
                    this._cErrorMessage = this.ComprobarSerieTercerosNormal(this.txtSerieCertTercerosNoEnv._Codigo);
                    if (!string.IsNullOrWhiteSpace(this._cErrorMessage))
                    {
                        this._cErrorMessage = "Serie facturas normales. " + this._cErrorMessage;
                        this.txtSerieCertTercerosNoEnv.Focus();
                    }
                }
            }

            // Runs only when the normal invoice series has passed, so at most one invoice series
            // error is reported.
            if (this.chkFacturas.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                if (string.IsNullOrWhiteSpace(this.txtSerieCertRectiTercerosNoEnv._Codigo))
                {
                    this._cErrorMessage = "Debe seleccionar una serie para facturas rectificativas.";
                    this.txtSerieCertRectiTercerosNoEnv.Focus();
                }
                else
                {
                    this._cErrorMessage = this.ComprobarSerieTercerosRectificada(this.txtSerieCertRectiTercerosNoEnv._Codigo);
                    if (!string.IsNullOrWhiteSpace(this._cErrorMessage))
                    {
                        this._cErrorMessage = "Serie facturas rectificativas. " + this._cErrorMessage;
                        this.txtSerieCertRectiTercerosNoEnv.Focus();
                    }
                }
            }

            // A blank invoice path is reported before the existence check; the next block skips
            // blank paths, so the two messages cannot overlap.
            if (this.chkFacturas.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage) &&
                string.IsNullOrWhiteSpace(this.txtSelDirectorioFacturas._Text))
            {
                this._cErrorMessage = "Debe seleccionar una ruta para los ficheros XML de facturas certificadas.";
                this.txtSelDirectorioFacturas.Focus();
            }

            // Fails if the folder is missing or holds no file matching "*.xml" at its top level,
            // for example an existing but empty folder; the missing-folder test comes first, so
            // GetFiles is never called on a path that does not exist.
            if (this.chkFacturas.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage) &&
                !string.IsNullOrWhiteSpace(this.txtSelDirectorioFacturas._Text) &&
                (!Directory.Exists(this.txtSelDirectorioFacturas._Text) ||
                 Directory.GetFiles(this.txtSelDirectorioFacturas._Text, "*.xml").Count() <= 0))
            {
                this._cErrorMessage = "No existen ficheros XML en la ruta seleccionada para la importación de facturas";
                this.txtSelDirectorioFacturas.Focus();
            }

            // Ticket checks run only if the invoice checks left no message, so when invoices fail
            // the ticket fields are not examined.
            if (this.chkTickets.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                if (string.IsNullOrWhiteSpace(this.txtSerieCertTercerosNoEnvTicket._Codigo))
                {
                    this._cErrorMessage = "Debe seleccionar una serie para tickets normales.";
                    this.txtSerieCertTercerosNoEnvTicket.Focus();
                }
                else
                {
                    this._cErrorMessage = this.ComprobarSerieTercerosNormal(this.txtSerieCertTercerosNoEnvTicket._Codigo);
                    if (!string.IsNullOrWhiteSpace(this._cErrorMessage))
                    {
                        this._cErrorMessage = "Serie tickets normales. " + this._cErrorMessage;
                        this.txtSerieCertTercerosNoEnvTicket.Focus();
                    }
                }
            }

            // Unlike the invoice section, the rectifying ticket series is optional: a blank code
            // is accepted and only a filled-in code is looked up.
            if (this.chkTickets.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage) &&
                !string.IsNullOrWhiteSpace(this.txtSerieCertRectiTercerosNoEnvTicket._Codigo))
            {
                this._cErrorMessage = this.ComprobarSerieTercerosRectificada(this.txtSerieCertRectiTercerosNoEnvTicket._Codigo);
                if (!string.IsNullOrWhiteSpace(this._cErrorMessage))
                {
                    this._cErrorMessage = "Serie tickets rectificativos. " + this._cErrorMessage;
                    this.txtSerieCertRectiTercerosNoEnvTicket.Focus();
                }
            }

            if (this.chkTickets.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage) &&
                string.IsNullOrWhiteSpace(this.txtSelDirectorioTickets._Text))
            {
                this._cErrorMessage = "Debe seleccionar una ruta para los ficheros XML de tickets certificados.";
                this.txtSelDirectorioTickets.Focus();
            }

            // Same folder rule as for invoices: the folder must exist and contain at least one
            // .xml file at its top level.
            if (this.chkTickets.Checked && string.IsNullOrWhiteSpace(this._cErrorMessage) &&
                !string.IsNullOrWhiteSpace(this.txtSelDirectorioTickets._Text) &&
                (!Directory.Exists(this.txtSelDirectorioTickets._Text) ||
                 Directory.GetFiles(this.txtSelDirectorioTickets._Text, "*.xml").Count() <= 0))
            {
                this._cErrorMessage = "No existen ficheros XML en la ruta seleccionada para la importación de tickets";
                this.txtSelDirectorioTickets.Focus();
            }

            // True only when no block above set a message.
            return string.IsNullOrWhiteSpace(this._cErrorMessage);
        }

        /// <summary>
        /// Obtenemos los datos para la validación y se devuelve si es correcta o no
        /// </summary>
        /// <param name="tcSerie">Código de la serie facturación a validar</param>
        /// <returns>Mensaje si hay error</returns>
        private string ComprobarSerieTercerosNormal(string tcSerie)
        {
            string lcMensajeError = "";
            bool lecSeriePermitida = false;

            //Devolvemos el datatable inicializado por si ha cambiado la Fecha fin de serie a futuro => No vigente.
            this._dtSeriesTercerosNormales = null;
            // An empty table leaves lecSeriePermitida false, so every code is rejected.
            if (this._SeriesTercerosNormales.Rows.Count > 0)
            {
                // DataTable.Select filter on the codigo column; null becomes an empty string and
                // single quotes are doubled, so a code A'B becomes the filter codigo = 'A''B'
                // instead of breaking the expression.
                lecSeriePermitida = this._SeriesTercerosNormales.Select("codigo = '" + (tcSerie ?? string.Empty).Replace("'", "''") + "'").Count() > 0;
            }

            //Mensaje de error si no es correcto
            if (!lecSeriePermitida)
            {
                // The same message is returned for any rejected code, whether it is absent from
                // the table or the table is empty.
                lcMensajeError = "La serie indicada está marcada como no certificada/certificada por otro software o no tiene la marca de 'Certificada por terceros no enviada'. No puede indicar esta serie.";
            }

            return lcMensajeError;
        }


        /// <summary>
        /// Loads the normal series table on first read after the field is null, passing true to the
        /// FACTUCERT call, and returns the cached table afterwards.
        /// </summary>
        protected DataTable _SeriesTercerosNormales
        {
            get
            {
                if (this._dtSeriesTercerosNormales == null)
                {
                    this._dtSeriesTercerosNormales = FACTUCERT._GetSeriesNoRectifCertificadas(true);
                }
                return _dtSeriesTercerosNormales;
            }
        }

        /// <summary>
        /// Same lazy-load pattern as _SeriesTercerosNormales, using the rectifying-series query.
        /// </summary>
        protected DataTable _SeriesTercerosRectificativas
        {
            get
            {
                if (this._dtSeriesTercerosRectificativas == null)
                {
                    this._dtSeriesTercerosRectificativas = FACTUCERT._GetSeriesRectifCertificadas(true);
                }
                return this._dtSeriesTercerosRectificativas;
            }
        }

        /// <summary>
        /// Versión rectificativas: validaciones si serie es de tercero rectificada
        /// </summary>
        /// <param name="tcSerie">Código de la serie facturación a validar</param>
        /// <returns>Mensaje si hay error</returns>
        private string ComprobarSerieTercerosRectificada(string tcSerie)
        {
            // Mirrors ComprobarSerieTercerosNormal but looks the code up in the rectifying-series
            // table.
            string lcMensajeError = "";
            bool lecSeriePermitida = false;

            //Devolvemos el datatable inicializado por si ha cambiado la Fecha fin de serie a futuro => No vigente.
            this._dtSeriesTercerosRectificativas = null;
            if (this._SeriesTercerosRectificativas.Rows.Count > 0)
            {
                // Same quote escaping and null handling as the normal-series lookup.
                lecSeriePermitida = this._SeriesTercerosRectificativas.Select("codigo = '" + (tcSerie ?? string.Empty).Replace("'", "''") + "'").Count() > 0;
            }

            //Mensaje de error si no es correcto
            if (!lecSeriePermitida)
            {
                lcMensajeError = "La serie indicada está marcada como no certificada/certificada por otro software o no tiene la marca de 'Certificada por terceros no enviada'. No puede indicar esta serie.";
            }

            return lcMensajeError;
        }
        #endregion

        #region "Eventos CheckBox"
        /// <summary>
        /// Wired in InitializeComponent; unticking the box locks the invoice path and both series
        /// fields, and ticking it unlocks them.
        /// </summary>
        private void chkFacturas_CheckedChanged(object sender, EventArgs e)
        {
            this.txtSelDirectorioFacturas._ReadOnly = !this.chkFacturas.Checked;
            this.txtSerieCertTercerosNoEnv._ReadOnly = !this.chkFacturas.Checked;
            this.txtSerieCertRectiTercerosNoEnv._ReadOnly = !this.chkFacturas.Checked;
        }

        /// <summary>
        /// Same toggle for the ticket section's path and series fields.
        /// </summary>
        private void chkTickets_CheckedChanged(object sender, EventArgs e)
        {
            this.txtSelDirectorioTickets._ReadOnly = !this.chkTickets.Checked;
            this.txtSerieCertTercerosNoEnvTicket._ReadOnly = !this.chkTickets.Checked;
            this.txtSerieCertRectiTercerosNoEnvTicket._ReadOnly = !this.chkTickets.Checked;
        }
        #endregion

        #region "Código generado por el diseñador"
        /// <summary>
        /// Designer container released in Dispose; nothing else in this control adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFacturas;
        private brinoria.objetos.ewcheckbox chkFacturas;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtSelDirectorioFacturas;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewpanel ewpanelFacturas;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.txtbox.UserControls.txtSerie txtSerieCertTercerosNoEnv;
        private brinoria.txtbox.UserControls.txtSerie txtSerieCertRectiTercerosNoEnv;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtablelayoutpanel ewtplDocCertif;
        private brinoria.objetos.ewpanel ewpanelTickets;
        private brinoria.txtbox.UserControls.txtSerie txtSerieCertRectiTercerosNoEnvTicket;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.txtbox.UserControls.txtSerie txtSerieCertTercerosNoEnvTicket;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTickets;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewcheckbox chkTickets;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtSelDirectorioTickets;
        private brinoria.objetos.ewlabel ewlabel10;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar</param>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on explicit disposal, not from a finalizer
            // path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a one-column table with the invoice panel in row 0 and the ticket
        /// panel in row 1, each holding its checkbox, two series fields and a folder selector. It
        /// also subscribes both CheckedChanged handlers and reads each series field's
        /// _ListaTodosCodigos from the resource file. The constructor calls this method before
        /// touching any field, because the fields are created here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteImportacionFicherosFactuCertCertificados));
            this.ewPanelTituloFacturas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkFacturas = new brinoria.objetos.ewcheckbox();
            this.txtSelDirectorioFacturas = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewpanelFacturas = new brinoria.objetos.ewpanel();
            this.txtSerieCertRectiTercerosNoEnv = new brinoria.txtbox.UserControls.txtSerie();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtSerieCertTercerosNoEnv = new brinoria.txtbox.UserControls.txtSerie();
            this.ewtplDocCertif = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTickets = new brinoria.objetos.ewpanel();
            this.txtSerieCertRectiTercerosNoEnvTicket = new brinoria.txtbox.UserControls.txtSerie();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtSerieCertTercerosNoEnvTicket = new brinoria.txtbox.UserControls.txtSerie();
            this.ewPanelTituloTickets = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.chkTickets = new brinoria.objetos.ewcheckbox();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.txtSelDirectorioTickets = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloFacturas.SuspendLayout();
            this.ewpanelFacturas.SuspendLayout();
            this.ewtplDocCertif.SuspendLayout();
            this.ewpanelTickets.SuspendLayout();
            this.ewPanelTituloTickets.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloFacturas
            // 
            this.ewPanelTituloFacturas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturas._Panel.Name = "_Panel";
            this.ewPanelTituloFacturas._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloFacturas._Panel.TabIndex = 1;
            this.ewPanelTituloFacturas._Titulo = "Importación de facturas certificadas";
            this.ewPanelTituloFacturas.AllowDrop = true;
            this.ewPanelTituloFacturas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFacturas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFacturas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFacturas.Name = "ewPanelTituloFacturas";
            this.ewPanelTituloFacturas.Size = new System.Drawing.Size(705, 28);
            this.ewPanelTituloFacturas.TabIndex = 18;
            // 
            // chkFacturas
            // 
            this.chkFacturas._DescripcionError = "";
            this.chkFacturas._DescripcionOpcional = null;
            this.chkFacturas._EditMode = false;
            this.chkFacturas._EsOpcionalConfigUser = false;
            this.chkFacturas._GuardarEnSettings = false;
            this.chkFacturas._OpcionConfiguracion = "";
            this.chkFacturas._PermitirConfigUser = false;
            this.chkFacturas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkFacturas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkFacturas._UsuarioPermiteConfigUser = false;
            this.chkFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkFacturas.Location = new System.Drawing.Point(9, 32);
            this.chkFacturas.Name = "chkFacturas";
            this.chkFacturas.Size = new System.Drawing.Size(372, 21);
            this.chkFacturas.TabIndex = 0;
            this.chkFacturas.Text = "Importar XML de facturas certificadas asociadas a asientos";
            this.chkFacturas.UseVisualStyleBackColor = true;
            this.chkFacturas.CheckedChanged += new System.EventHandler(this.chkFacturas_CheckedChanged);
            // 
            // txtSelDirectorioFacturas
            // 
            this.txtSelDirectorioFacturas.AutoSize = true;
            this.txtSelDirectorioFacturas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSelDirectorioFacturas.Location = new System.Drawing.Point(70, 205);
            this.txtSelDirectorioFacturas.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelDirectorioFacturas.Name = "txtSelDirectorioFacturas";
            this.txtSelDirectorioFacturas.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.txtSelDirectorioFacturas.Size = new System.Drawing.Size(504, 33);
            this.txtSelDirectorioFacturas.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 60);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(697, 38);
            this.ewlabel1.TabIndex = 20;
            this.ewlabel1.Text = "Seleccione las series de documentos de tipo Certificada por terceros no enviada que se usarán para asignar número de factura interno en los asientos de facturas certificadas que se importen:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(8, 182);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(710, 19);
            this.ewlabel2.TabIndex = 21;
            this.ewlabel2.Text = "Seleccione la ruta en la cual se encuentran los ficheros XML de los asientos de facturas de venta certificadas a importar:";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(25, 211);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(37, 17);
            this.ewlabel3.TabIndex = 22;
            this.ewlabel3.Text = "Ruta:";
            // 
            // ewpanelFacturas
            // 
            this.ewpanelFacturas.Controls.Add(this.txtSerieCertRectiTercerosNoEnv);
            this.ewpanelFacturas.Controls.Add(this.ewlabel5);
            this.ewpanelFacturas.Controls.Add(this.ewlabel4);
            this.ewpanelFacturas.Controls.Add(this.txtSerieCertTercerosNoEnv);
            this.ewpanelFacturas.Controls.Add(this.ewPanelTituloFacturas);
            this.ewpanelFacturas.Controls.Add(this.ewlabel3);
            this.ewpanelFacturas.Controls.Add(this.chkFacturas);
            this.ewpanelFacturas.Controls.Add(this.ewlabel2);
            this.ewpanelFacturas.Controls.Add(this.txtSelDirectorioFacturas);
            this.ewpanelFacturas.Controls.Add(this.ewlabel1);
            this.ewpanelFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFacturas.Location = new System.Drawing.Point(3, 3);
            this.ewpanelFacturas.Name = "ewpanelFacturas";
            this.ewpanelFacturas.Size = new System.Drawing.Size(814, 253);
            this.ewpanelFacturas.TabIndex = 23;
            // 
            // txtSerieCertRectiTercerosNoEnv
            // 
            this.txtSerieCertRectiTercerosNoEnv._Alto_Despleg_Combo = 106;
            this.txtSerieCertRectiTercerosNoEnv._Ancho_Despleg_Combo = 197;
            this.txtSerieCertRectiTercerosNoEnv._AnchoCombo = 0;
            this.txtSerieCertRectiTercerosNoEnv._Autoload_Mante_FirstValue = false;
            this.txtSerieCertRectiTercerosNoEnv._CaracterAncho = ' ';
            this.txtSerieCertRectiTercerosNoEnv._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCertRectiTercerosNoEnv._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCertRectiTercerosNoEnv._DescripcionError = "";
            this.txtSerieCertRectiTercerosNoEnv._DescripcionOpcional = null;
            this.txtSerieCertRectiTercerosNoEnv._EditMode = false;
            this.txtSerieCertRectiTercerosNoEnv._EsOpcionalConfigUser = false;
            this.txtSerieCertRectiTercerosNoEnv._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertRectiTercerosNoEnv._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCertRectiTercerosNoEnv._ListaTodosCodigos")));
            this.txtSerieCertRectiTercerosNoEnv._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCertRectiTercerosNoEnv._Mostrar_Mensaje = true;
            this.txtSerieCertRectiTercerosNoEnv._PermitirConfigUser = true;
            this.txtSerieCertRectiTercerosNoEnv._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCertRectiTercerosNoEnv._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieCertRectiTercerosNoEnv._UsuarioPermiteConfigUser = false;
            this.txtSerieCertRectiTercerosNoEnv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertRectiTercerosNoEnv.Location = new System.Drawing.Point(196, 145);
            this.txtSerieCertRectiTercerosNoEnv.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCertRectiTercerosNoEnv.Name = "txtSerieCertRectiTercerosNoEnv";
            this.txtSerieCertRectiTercerosNoEnv.Size = new System.Drawing.Size(509, 25);
            this.txtSerieCertRectiTercerosNoEnv.TabIndex = 2;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(25, 149);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(165, 17);
            this.ewlabel5.TabIndex = 25;
            this.ewlabel5.Text = "Serie facturas rectificativas:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(25, 110);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(148, 17);
            this.ewlabel4.TabIndex = 24;
            this.ewlabel4.Text = "Serie facturas normales:";
            // 
            // txtSerieCertTercerosNoEnv
            // 
            this.txtSerieCertTercerosNoEnv._Alto_Despleg_Combo = 106;
            this.txtSerieCertTercerosNoEnv._Ancho_Despleg_Combo = 197;
            this.txtSerieCertTercerosNoEnv._AnchoCombo = 0;
            this.txtSerieCertTercerosNoEnv._Autoload_Mante_FirstValue = false;
            this.txtSerieCertTercerosNoEnv._CaracterAncho = ' ';
            this.txtSerieCertTercerosNoEnv._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCertTercerosNoEnv._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCertTercerosNoEnv._DescripcionError = "";
            this.txtSerieCertTercerosNoEnv._DescripcionOpcional = null;
            this.txtSerieCertTercerosNoEnv._EditMode = false;
            this.txtSerieCertTercerosNoEnv._EsOpcionalConfigUser = false;
            this.txtSerieCertTercerosNoEnv._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertTercerosNoEnv._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCertTercerosNoEnv._ListaTodosCodigos")));
            this.txtSerieCertTercerosNoEnv._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCertTercerosNoEnv._Mostrar_Mensaje = true;
            this.txtSerieCertTercerosNoEnv._PermitirConfigUser = true;
            this.txtSerieCertTercerosNoEnv._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCertTercerosNoEnv._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieCertTercerosNoEnv._UsuarioPermiteConfigUser = false;
            this.txtSerieCertTercerosNoEnv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertTercerosNoEnv.Location = new System.Drawing.Point(196, 108);
            this.txtSerieCertTercerosNoEnv.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCertTercerosNoEnv.Name = "txtSerieCertTercerosNoEnv";
            this.txtSerieCertTercerosNoEnv.Size = new System.Drawing.Size(520, 25);
            this.txtSerieCertTercerosNoEnv.TabIndex = 1;
            // 
            // ewtplDocCertif
            // 
            this.ewtplDocCertif.ColumnCount = 1;
            this.ewtplDocCertif.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtplDocCertif.Controls.Add(this.ewpanelTickets, 0, 1);
            this.ewtplDocCertif.Controls.Add(this.ewpanelFacturas, 0, 0);
            this.ewtplDocCertif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtplDocCertif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtplDocCertif.Location = new System.Drawing.Point(0, 0);
            this.ewtplDocCertif.Name = "ewtplDocCertif";
            this.ewtplDocCertif.RowCount = 2;
            this.ewtplDocCertif.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.31989F));
            this.ewtplDocCertif.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.68011F));
            this.ewtplDocCertif.Size = new System.Drawing.Size(820, 695);
            this.ewtplDocCertif.TabIndex = 28;
            // 
            // ewpanelTickets
            // 
            this.ewpanelTickets.Controls.Add(this.txtSerieCertRectiTercerosNoEnvTicket);
            this.ewpanelTickets.Controls.Add(this.ewlabel6);
            this.ewpanelTickets.Controls.Add(this.ewlabel7);
            this.ewpanelTickets.Controls.Add(this.txtSerieCertTercerosNoEnvTicket);
            this.ewpanelTickets.Controls.Add(this.ewPanelTituloTickets);
            this.ewpanelTickets.Controls.Add(this.ewlabel8);
            this.ewpanelTickets.Controls.Add(this.chkTickets);
            this.ewpanelTickets.Controls.Add(this.ewlabel9);
            this.ewpanelTickets.Controls.Add(this.txtSelDirectorioTickets);
            this.ewpanelTickets.Controls.Add(this.ewlabel10);
            this.ewpanelTickets.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTickets.Location = new System.Drawing.Point(3, 262);
            this.ewpanelTickets.Name = "ewpanelTickets";
            this.ewpanelTickets.Size = new System.Drawing.Size(814, 254);
            this.ewpanelTickets.TabIndex = 24;
            this.ewpanelTickets.Visible = true;
            // 
            // txtSerieCertRectiTercerosNoEnvTicket
            // 
            this.txtSerieCertRectiTercerosNoEnvTicket._Alto_Despleg_Combo = 106;
            this.txtSerieCertRectiTercerosNoEnvTicket._Ancho_Despleg_Combo = 197;
            this.txtSerieCertRectiTercerosNoEnvTicket._AnchoCombo = 0;
            this.txtSerieCertRectiTercerosNoEnvTicket._Autoload_Mante_FirstValue = false;
            this.txtSerieCertRectiTercerosNoEnvTicket._CaracterAncho = ' ';
            this.txtSerieCertRectiTercerosNoEnvTicket._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCertRectiTercerosNoEnvTicket._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCertRectiTercerosNoEnvTicket._DescripcionError = "";
            this.txtSerieCertRectiTercerosNoEnvTicket._DescripcionOpcional = null;
            this.txtSerieCertRectiTercerosNoEnvTicket._EditMode = false;
            this.txtSerieCertRectiTercerosNoEnvTicket._EsOpcionalConfigUser = false;
            this.txtSerieCertRectiTercerosNoEnvTicket._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertRectiTercerosNoEnvTicket._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCertRectiTercerosNoEnvTicket._ListaTodosCodigos")));
            this.txtSerieCertRectiTercerosNoEnvTicket._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCertRectiTercerosNoEnvTicket._Mostrar_Mensaje = true;
            this.txtSerieCertRectiTercerosNoEnvTicket._PermitirConfigUser = true;
            this.txtSerieCertRectiTercerosNoEnvTicket._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCertRectiTercerosNoEnvTicket._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieCertRectiTercerosNoEnvTicket._UsuarioPermiteConfigUser = false;
            this.txtSerieCertRectiTercerosNoEnvTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertRectiTercerosNoEnvTicket.Location = new System.Drawing.Point(196, 145);
            this.txtSerieCertRectiTercerosNoEnvTicket.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCertRectiTercerosNoEnvTicket.Name = "txtSerieCertRectiTercerosNoEnvTicket";
            this.txtSerieCertRectiTercerosNoEnvTicket.Size = new System.Drawing.Size(509, 25);
            this.txtSerieCertRectiTercerosNoEnvTicket.TabIndex = 2;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(25, 149);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(156, 17);
            this.ewlabel6.TabIndex = 25;
            this.ewlabel6.Text = "Serie tickets rectificativos:";
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(25, 110);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(138, 17);
            this.ewlabel7.TabIndex = 24;
            this.ewlabel7.Text = "Serie tickets normales:";
            // 
            // txtSerieCertTercerosNoEnvTicket
            // 
            this.txtSerieCertTercerosNoEnvTicket._Alto_Despleg_Combo = 106;
            this.txtSerieCertTercerosNoEnvTicket._Ancho_Despleg_Combo = 197;
            this.txtSerieCertTercerosNoEnvTicket._AnchoCombo = 0;
            this.txtSerieCertTercerosNoEnvTicket._Autoload_Mante_FirstValue = false;
            this.txtSerieCertTercerosNoEnvTicket._CaracterAncho = ' ';
            this.txtSerieCertTercerosNoEnvTicket._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCertTercerosNoEnvTicket._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCertTercerosNoEnvTicket._DescripcionError = "";
            this.txtSerieCertTercerosNoEnvTicket._DescripcionOpcional = null;
            this.txtSerieCertTercerosNoEnvTicket._EditMode = false;
            this.txtSerieCertTercerosNoEnvTicket._EsOpcionalConfigUser = false;
            this.txtSerieCertTercerosNoEnvTicket._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertTercerosNoEnvTicket._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCertTercerosNoEnvTicket._ListaTodosCodigos")));
            this.txtSerieCertTercerosNoEnvTicket._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCertTercerosNoEnvTicket._Mostrar_Mensaje = true;
            this.txtSerieCertTercerosNoEnvTicket._PermitirConfigUser = true;
            this.txtSerieCertTercerosNoEnvTicket._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCertTercerosNoEnvTicket._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieCertTercerosNoEnvTicket._UsuarioPermiteConfigUser = false;
            this.txtSerieCertTercerosNoEnvTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertTercerosNoEnvTicket.Location = new System.Drawing.Point(196, 108);
            this.txtSerieCertTercerosNoEnvTicket.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCertTercerosNoEnvTicket.Name = "txtSerieCertTercerosNoEnvTicket";
            this.txtSerieCertTercerosNoEnvTicket.Size = new System.Drawing.Size(520, 25);
            this.txtSerieCertTercerosNoEnvTicket.TabIndex = 1;
            // 
            // ewPanelTituloTickets
            // 
            this.ewPanelTituloTickets._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTickets._Panel.Name = "_Panel";
            this.ewPanelTituloTickets._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloTickets._Panel.TabIndex = 1;
            this.ewPanelTituloTickets._Titulo = "Importación de tickets certificados";
            this.ewPanelTituloTickets.AllowDrop = true;
            this.ewPanelTituloTickets.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTickets.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTickets.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTickets.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTickets.Name = "ewPanelTituloTickets";
            this.ewPanelTituloTickets.Size = new System.Drawing.Size(705, 28);
            this.ewPanelTituloTickets.TabIndex = 18;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(25, 211);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(37, 17);
            this.ewlabel8.TabIndex = 22;
            this.ewlabel8.Text = "Ruta:";
            // 
            // chkTickets
            // 
            this.chkTickets._DescripcionError = "";
            this.chkTickets._DescripcionOpcional = null;
            this.chkTickets._EditMode = false;
            this.chkTickets._EsOpcionalConfigUser = false;
            this.chkTickets._GuardarEnSettings = false;
            this.chkTickets._OpcionConfiguracion = "";
            this.chkTickets._PermitirConfigUser = false;
            this.chkTickets._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkTickets._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkTickets._UsuarioPermiteConfigUser = false;
            this.chkTickets.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkTickets.Location = new System.Drawing.Point(9, 32);
            this.chkTickets.Name = "chkTickets";
            this.chkTickets.Size = new System.Drawing.Size(726, 21);
            this.chkTickets.TabIndex = 0;
            this.chkTickets.Text = "Importar tickets certificados a partir de ficheros XML (de los asientos de factura resumen de tickets)";
            this.chkTickets.UseVisualStyleBackColor = true;
            this.chkTickets.CheckedChanged += new System.EventHandler(this.chkTickets_CheckedChanged);
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(8, 182);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(710, 19);
            this.ewlabel9.TabIndex = 21;
            this.ewlabel9.Text = "Seleccione la ruta en la cual se encuentran los ficheros XML de tickets certificados a importar:";
            // 
            // txtSelDirectorioTickets
            // 
            this.txtSelDirectorioTickets.AutoSize = true;
            this.txtSelDirectorioTickets.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSelDirectorioTickets.Location = new System.Drawing.Point(70, 205);
            this.txtSelDirectorioTickets.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelDirectorioTickets.Name = "txtSelDirectorioTickets";
            this.txtSelDirectorioTickets.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.txtSelDirectorioTickets.Size = new System.Drawing.Size(504, 33);
            this.txtSelDirectorioTickets.TabIndex = 3;
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(8, 60);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(697, 38);
            this.ewlabel10.TabIndex = 20;
            this.ewlabel10.Text = "Seleccione las series de documentos de tipo Certificada por terceros no enviada que se usarán para asignar número de ticket interno para los tickets certificados:";
            // 
            // AsistenteImportacionFicherosFactuCertCertificados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtplDocCertif);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteImportacionFicherosFactuCertCertificados";
            this.Size = new System.Drawing.Size(820, 695);
            this.ewPanelTituloFacturas.ResumeLayout(false);
            this.ewpanelFacturas.ResumeLayout(false);
            this.ewpanelFacturas.PerformLayout();
            this.ewtplDocCertif.ResumeLayout(false);
            this.ewpanelTickets.ResumeLayout(false);
            this.ewpanelTickets.PerformLayout();
            this.ewPanelTituloTickets.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
