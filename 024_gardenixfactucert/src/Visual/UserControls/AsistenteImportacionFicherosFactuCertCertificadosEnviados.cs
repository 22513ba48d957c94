/*
 * Settings page that imports already-submitted certified documents from third-party series, with
 * one checkbox and two series pickers for normal and corrective invoices. A caller passes the
 * earlier step's control to _Save, which validates the inputs, records whether anything differs
 * from the last saved snapshot and then refreshes that snapshot. _ConfigFicherosCerti builds a new
 * configuration from the current control values each time it is read. The two series tables are
 * loaded lazily, but each validation clears its cache first so it always checks against a fresh
 * query.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class AsistenteImportacionFicherosFactuCertCertificadosEnviados : UserControl
    {
        /// <summary>
        /// Earlier wizard step passed in by _Save; validation reads its configuration to reject
        /// incompatible choices.
        /// </summary>
        AsistenteImportacionFicherosFactuCertCertificados _docCerti;
        bool _lHayCambios = false;
        DataTable _dtSeriesTercerosNormales;
        DataTable _dtSeriesTercerosRectificativas;

        /// <summary>
        /// Holds the first validation error from the last _Save, or an empty string if validation
        /// passed.
        /// </summary>
        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        /// <summary>
        /// Returns a new object on every read, filled by ActualizarPropiedadesFicheros, so changes
        /// to it never reach the controls or ConfigCopia.
        /// </summary>
        public gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert _ConfigFicherosCerti
        {
            get
            {
                gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert toConfig = new gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert();
                ActualizarPropiedadesFicheros(toConfig);

                return toConfig;
            }

        }

        public bool _HayCambios
        {
            get { return _lHayCambios; }
            set { _lHayCambios = value; }
        }

        /// <summary>
        /// Queries on first access and then reuses the table until ComprobarSerieTercerosNormal
        /// sets the field back to null.
        /// </summary>
        protected DataTable _SeriesTercerosNormales
        {
            get
            {

                if (_dtSeriesTercerosNormales == null)
                {
                    _dtSeriesTercerosNormales = FACTUCERT._GetSeriesNoRectifCertificadasEnviadas(true);
                }

                return _dtSeriesTercerosNormales;

            }

        }

        protected DataTable _SeriesTercerosRectificativas
        {
            get
            {

                if (_dtSeriesTercerosRectificativas == null)
                {
                    _dtSeriesTercerosRectificativas = FACTUCERT._GetSeriesRectifCertificadasEnviadas(true);
                }

                return _dtSeriesTercerosRectificativas;
            }
        }

        /// <summary>
        /// Snapshot of the values from the last successful _Save; ComprobarCambios compares the
        /// controls against it.
        /// </summary>
        gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert ConfigCopia = new gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert();
        private string _cErrorMessage = "";

        public AsistenteImportacionFicherosFactuCertCertificadosEnviados()
        {
            InitializeComponent();

            factucert.AdaptarTxtSerie(txtSerieCertTercerosEnv);
            factucert.AdaptarTxtSerie(txtSerieCertRectiTercerosEnv);
        }

        /// <summary>
        /// Returns false and leaves ConfigCopia and _HayCambios untouched when validation fails;
        /// the message is then in _ErrorMessage.
        /// </summary>
        public bool _Save(AsistenteImportacionFicherosFactuCertCertificados docCerti)
        {
            _cErrorMessage = "";
            bool lRet = true;

            _docCerti = docCerti;

            if (!ValidacionesPrevias())
            {
                return false;
            }


            // Must run before ActualizarPropiedadesFicheros: once the snapshot is overwritten with
            // the current values, the comparison would always report no changes.
            ComprobarCambios();

            ActualizarPropiedadesFicheros(ConfigCopia);

            return lRet;
        }

        private void ComprobarCambios()
        {

            // True if any of the three values differs from the snapshot, for example when the
            // checkbox stays the same but the normal series code has changed.
            _lHayCambios = this.ConfigCopia._ImportarFacturasEnviadas != chkFacturas.Checked
                || this.ConfigCopia._SerieFacturasNormales != txtSerieCertTercerosEnv._Codigo
                || this.ConfigCopia._SerieFacturasRectificativas != txtSerieCertRectiTercerosEnv._Codigo;

        }

        protected override void OnCreateControl()
        {
            // Protegemos la llamada por si se crea muchas veces por el padre
            if (this.IsDisposed || this.Disposing || this.Visible)
            {

                if (this.DesignMode)
                    return;

                // Base creation runs only when the guard passes and the control is not in design
                // mode.
                base.OnCreateControl();

                // Both series pickers start read-only; chkFacturas_CheckedChanged makes them
                // editable once the box is checked.
                this.txtSerieCertTercerosEnv._ReadOnly = true;
                this.txtSerieCertRectiTercerosEnv._ReadOnly = true;

            }
        }

        void ActualizarPropiedadesFicheros(gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert toConfig)
        {

            toConfig._ImportarFacturasEnviadas = chkFacturas.Checked;
            // This page always turns off the invoice and ticket XML imports in the configuration
            // it writes, keeping only the sent-documents option.
            toConfig._ImportarFacturas = false;
            toConfig._ImportarTickets = false;

            toConfig._SerieFacturasNormales = this.txtSerieCertTercerosEnv._Codigo;
            toConfig._SerieFacturasRectificativas = this.txtSerieCertRectiTercerosEnv._Codigo;

        }

        /// <summary>
        /// With the box unchecked no check applies and the result is true. When it is checked, the
        /// checks run in order and each runs only if the one before left no error, so only the
        /// first message is kept and focus moves to the field it concerns.
        /// </summary>
        bool ValidacionesPrevias()
        {
            _cErrorMessage = "";

            if (chkFacturas.Checked)
            {
                if (string.IsNullOrWhiteSpace(this.txtSerieCertTercerosEnv._Codigo))
                {
                    _cErrorMessage = "Debe seleccionar una serie para facturas normales.";
                    this.txtSerieCertTercerosEnv.Focus();
                }
                else
                {

                    _cErrorMessage = ComprobarSerieTercerosNormal(this.txtSerieCertTercerosEnv._Codigo);


                    if (!string.IsNullOrWhiteSpace(_cErrorMessage))
                    {
                        _cErrorMessage = "Serie facturas normales. " + _cErrorMessage;
                        this.txtSerieCertTercerosEnv.Focus();
                    }

                }
            }

            if (chkFacturas.Checked && string.IsNullOrWhiteSpace(_cErrorMessage))
            {
                if (string.IsNullOrWhiteSpace(this.txtSerieCertRectiTercerosEnv._Codigo))
                {
                    _cErrorMessage = "Debe seleccionar una serie para facturas rectificativas.";
                    this.txtSerieCertRectiTercerosEnv.Focus();
                }
                else
                {
                    _cErrorMessage = ComprobarSerieTercerosRectificada(this.txtSerieCertRectiTercerosEnv._Codigo);


                    if (!string.IsNullOrWhiteSpace(_cErrorMessage))
                    {
                        _cErrorMessage = "Serie facturas rectificativas. " + _cErrorMessage;
                        this.txtSerieCertRectiTercerosEnv.Focus();
                    }

                }
            }

            if (string.IsNullOrWhiteSpace(_cErrorMessage) && chkFacturas.Checked)
            {
                // Dereferences _docCerti, so _Save must receive a non-null earlier step whenever
                // the box is checked.
                if (_docCerti._ConfigFicherosCerti._ImportarFacturas || _docCerti._ConfigFicherosCerti._ImportarTickets)
                {
                    _cErrorMessage = "Imposible continuar." + Environment.NewLine +
                        "Ha seleccionado Importar XML de facturas o tickets certificadas por terceros no enviados en el paso anterior e Importar documentos certificados con series certificadas por terceros enviada, estas opciones son incompatibles." + Environment.NewLine + Environment.NewLine +
                        "Seleccione Importar XML de facturas o tickets certificadas por terceros o Importar documentos certificados con series certificadas por terceros enviada.";
                }
            }

            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        string ComprobarSerieTercerosNormal(string tcSerie)
        {

            string lcError = "";

            bool lExiste = false;
            // Clearing the cache makes the property query the series again, so changes made since
            // the last validation are taken into account.
            _dtSeriesTercerosNormales = null;

            if (_SeriesTercerosNormales.Rows.Count > 0)
                lExiste = _SeriesTercerosNormales.Select("codigo = '" + (tcSerie ?? "").Replace("'", "''") + "'").Count() > 0;


            if (!lExiste)
                lcError = "La serie indicada está marcada como no certificada/certificada por otro software o no tiene la marca de 'Certificada por terceros enviada'. No puede indicar esta serie.";

            return lcError;

        }

        string ComprobarSerieTercerosRectificada(string tcSerie)
        {

            string lcError = "";
            bool lExiste = false;
            // Same pattern as the normal series: reload, then look for an exact code match in the
            // corrective series table.
            _dtSeriesTercerosRectificativas = null;

            if (_SeriesTercerosRectificativas.Rows.Count > 0)
                lExiste = _SeriesTercerosRectificativas.Select("codigo = '" + (tcSerie ?? "").Replace("'", "''") + "'").Count() > 0;

            if (!lExiste)
                lcError = "La serie indicada está marcada como no certificada/certificada por otro software o no tiene la marca de 'Certificada por terceros enviada'. No puede indicar esta serie.";

            return lcError;

        }

        private void chkFacturas_CheckedChanged(object sender, System.EventArgs e)
        {
            // The series can be edited only while the import option is checked.
            this.txtSerieCertTercerosEnv._ReadOnly = !this.chkFacturas.Checked;
            this.txtSerieCertRectiTercerosEnv._ReadOnly = !this.chkFacturas.Checked;

        }
    }
}
