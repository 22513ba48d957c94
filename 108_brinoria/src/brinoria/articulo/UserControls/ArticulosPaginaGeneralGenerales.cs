/*
 * Shows and edits the general data of an article inside a maintenance page: brand, family,
 * subfamily, characteristic, dates, alternative code, location, VAT type and group, and the
 * size/colour, serial, lot, location and internet options. The constructor builds the controls,
 * wires their handlers, stores the maintained object in _ewMante and then adapts captions and
 * visibility from global settings and inherited flags. _Binding links each control to a property
 * of _ewMante and raises _bIsBinding while it runs, and the option click handlers test that flag.
 * While the maintenance is waiting for a code, Enter in a field searches ARTICULO by that field
 * and loads the chosen article. Option changes are checked against the article, written back to it
 * and pushed to subscribed observers, and the class also reacts to search-mode, "baja" refresh,
 * no-stock-control and family notices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.articulo.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using static brinoria.formul.UserControls.PaginaManteBase;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.articulo.UserControls
{
    /// <summary>
    /// Publishes four notice types, each to its own observer list, and observes four others; the
    /// OnNext overload that runs is picked by the notice type.
    /// </summary>
    public class ArticulosPaginaGeneralGenerales : brinoria.formul.UserControls.PaginaManteBase,
        ITabMante,
        IObservable<CambioArtTalCol>,
        IObservable<CambioArtSeries>,
        IObservable<CambioArtLotes>,
        IObservable<CambioEstadoBajaArticulo>,
        IObserver<CambioModoBusquedaArticulo>,
        IObserver<RefrescoCtrBaja>,
        IObserver<CambioArtNoControlStock>,
        IObserver<RefrescarFamilia>
    {
        #region variables

        /// <summary>
        /// True only while _Binding runs. The option click handlers test it to skip user prompts
        /// and some model writes while the controls are being filled from the article.
        /// </summary>
        bool _bIsBinding = false;
        /// <summary>
        /// Holds the last read-only state passed to _BloquearControles.
        /// </summary>
        bool _lReadOnly = false;

        #endregion

        #region controles

        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelGenerales;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelGeneralesDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralesDatos;
        private brinoria.objetos.ewpanel ewpanelMarca;
        private brinoria.objetos.ewlabel ewlblMarca;
        private brinoria.txtbox.UserControls.txtMarca txtMarca;
        private brinoria.objetos.ewpanel ewpanelFamilia;
        private brinoria.objetos.ewlabel ewlblFamilia;
        private brinoria.txtbox.UserControls.txtFamilia txtFamilia;
        private brinoria.objetos.ewpanel ewpanelSubfamilia;
        private brinoria.objetos.ewlabel ewlblSubfamilia;
        private brinoria.txtbox.UserControls.txtSubFamilia txtSubFamilia;
        private brinoria.objetos.ewpanel ewpanelCarac;
        private brinoria.objetos.ewlabel ewlblCarac;
        private brinoria.txtbox.UserControls.txtCaracteristica txtCaracteristica;
        private brinoria.objetos.ewpanel ewpanelFechas;
        private brinoria.objetos.ewcheckbox ewCkBaja;
        private brinoria.objetos.ewdate txtFechaAlta;
        private brinoria.objetos.ewlabel ewlblFechaAlta;
        private brinoria.objetos.ewlabel ewlblFechaBaja;
        private brinoria.objetos.ewdate txtFechaBaja;
        private brinoria.objetos.ewpanel ewpanelAbreviatura;
        private brinoria.objetos.ewlabel ewlblAbreviatura;
        private brinoria.objetos.ewtextbox ewtxtAbreviatura;
        private brinoria.objetos.ewlabel ewlblLocalizacion;
        private brinoria.objetos.ewtextbox ewtxtLocalizacion;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelGeneralesImpuestos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralesImpuestos;
        private brinoria.objetos.ewpanel ewpanelTipoIVA;
        private brinoria.objetos.ewcheckbox ewchkISP;
        private brinoria.objetos.ewcheckbox ewchkNoAplicarRetencion;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIVA;
        private brinoria.objetos.ewlabel ewlblTipoIVA;
        private brinoria.objetos.ewpanel ewpanelGrupoIVA;
        private brinoria.txtbox.UserControls.txtGrupoIva txtGrupoIva;
        private brinoria.objetos.ewcheckbox ewchkIVAIncluido;
        private brinoria.objetos.ewlabel ewlblGrupoIVA;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelGeneralesOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralesOpciones;
        private brinoria.objetos.ewpanel ewpanelChecks;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewcheckbox ewchkTyC;
        private brinoria.objetos.ewcheckbox ewchkSeries;
        private brinoria.objetos.ewcheckbox ewchkPartidas;
        private brinoria.objetos.ewcheckbox ewchkUbicacion;
        private brinoria.objetos.ewcheckbox ewchkInternet;

        #endregion

        #region propiedades

        #region propiedades privadas

        /// <summary>
        /// One list per published notice type. Subscribe adds an observer at most once, and each
        /// change handler walks the matching list in order and calls OnNext on every entry.
        /// </summary>
        protected List<IObserver<CambioArtTalCol>> _lisObservadoresCambioArtTalCol = new List<IObserver<CambioArtTalCol>>();
        protected List<IObserver<CambioArtSeries>> _lisObservadoresCambioArtSeries = new List<IObserver<CambioArtSeries>>();
        protected List<IObserver<CambioArtLotes>> _lisObservadoresCambioArtLotes = new List<IObserver<CambioArtLotes>>();
        protected List<IObserver<CambioEstadoBajaArticulo>> _lisObservadoresCambioEstadoBajaArticulo = new List<IObserver<CambioEstadoBajaArticulo>>();

        /// <summary>
        /// Read once, when the control is created. Its _ModuloLotes decides whether the lot
        /// checkbox is shown, and it also decides whether an article with _Venlote blocks the
        /// serial option.
        /// </summary>
        LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");

        #endregion

        #region propiedades públicas

        /// <summary>
        /// Casts _ewMante on every access. A null _ewMante gives null here, and an object of
        /// another type throws InvalidCastException.
        /// </summary>
        public Articulo _oArticulo { get { return (Articulo)this._ewMante; } }
        public string _Articulo { get { return this._ewMante._Codigo; } }

        #endregion

        #endregion

        #region constructores

        /// <summary>
        /// Builds only the controls. No handlers are wired and _ewMante stays unset, so the data
        /// methods of this class are not usable after this constructor.
        /// </summary>
        public ArticulosPaginaGeneralGenerales()
        {
            InitializeComponent();
        }

        public ArticulosPaginaGeneralGenerales(brinoria.ewbase.ewMante toArticulo, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            // In design mode, only the layout is built. Handlers, model and global settings are
            // skipped because they need a running application.
            if (!DesignMode)
            {
                // Handlers are wired before the model is stored. eventosControles reads only
                // inherited flags such as _lTalCol, not _ewMante.
                this.eventosControles();

                this._ewMante = toArticulo;
                this._oForm = loForm;

                // Must run after _ewMante is assigned, because it asks the model for field
                // lengths.
                ConstructorVarios();
            }
        }

        void ConstructorVarios()
        {
            // Convert.ToString turns a missing global into an empty string, so Trim is safe and
            // the designer captions stay. A value such as " TAX " becomes "Tipo de TAX:", "Grupo
            // de TAX:" and "TAX incluido".
            string llcIVA = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            llcIVA = llcIVA.Trim();
            if (!string.IsNullOrWhiteSpace(llcIVA))
            {
                ewlblTipoIVA.Text = "Tipo de " + llcIVA + ":";
                ewlblGrupoIVA.Text = "Grupo de " + llcIVA + ":";
                ewchkIVAIncluido.Text = llcIVA + " incluido";
            }

            // _lTorbetro hides the brand, characteristic and alternative-code panels, as well as
            // the retention and ISP boxes. It shows the VAT group panel, which is hidden
            // otherwise.
            ewpanelMarca.Visible = !_lTorbetro;
            ewpanelCarac.Visible = !_lTorbetro;
            ewpanelAbreviatura.Visible = !_lTorbetro;
            ewchkNoAplicarRetencion.Visible = !_lTorbetro;
            ewchkISP.Visible = !_lTorbetro;
            ewpanelGrupoIVA.Visible = _lTorbetro;

            // The lot checkbox caption follows the configured lot term, or "partidas" in the
            // _lTorbetro variant.
            this.ewchkPartidas.Text = string.Format("Tratamiento de {0} ", _lTorbetro ? "partidas" : _cDefLote);
            // The lot checkbox exists only when the lot module is on, whatever the variant.
            ewchkPartidas.Visible = _oLotesConfig._ModuloLotes;
            ewchkInternet.Visible = !_lTorbetro && !_lSage50;
            // The location option is always hidden on this page, although it is still bound and
            // locked like the others.
            this.ewchkUbicacion.Visible = false;
            ewchkTyC.Visible = !_lTorbetro && _lTalCol;
            ewchkSeries.Visible = !_lTorbetro && _lSeries;

            // Hides the whole "Opciones" section when none of its five boxes is visible. For
            // example, with _lTorbetro true and the lot module off, the size/colour, serial and
            // internet boxes are hidden by _lTorbetro, the lot box by the module and the location
            // box always, so the section disappears.
            if (!ewchkPartidas.Visible && !ewchkInternet.Visible && !ewchkUbicacion.Visible && !ewchkTyC.Visible && !ewchkSeries.Visible)
            {
                ewFlowPanelGeneralesOpciones.Visible = false;
            }
            // Limits the two free-text boxes to the lengths the model reports for their fields.
            ewtxtAbreviatura.MaxLength = _ewMante._GetMaxLength("_Abrev");
            ewtxtLocalizacion.MaxLength = _ewMante._GetMaxLength("_Ubicacion");
        }

        /// <summary>
        /// The composite code controls hold an inner child keyed "ewtextbox", and key and leave
        /// handlers go on that child. If the child is missing, the indexer returns null and wiring
        /// throws.
        /// </summary>
        protected override void eventosControles()
        {
            this.txtMarca.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtMarca_KeyPress);
            this.txtFamilia.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFamilia_KeyPress);
            this.txtSubFamilia.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtSubFamilia_KeyPress);
            this.txtTipoIVA.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtTipoIva_KeyPress);
            this.txtCaracteristica.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtCaracteristica_KeyPress);
            this.ewtxtAbreviatura.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EwtxtAbreviatura_KeyPress);
            this.ewtxtLocalizacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EwtxtLocalizacion_KeyPress);
            this.txtFechaAlta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFechaAlta_KeyPress);
            this.txtFechaBaja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFechaBaja_KeyPress);

            // Leave handlers on every search field clear any filter text left behind when focus
            // moves away in search mode.
            this.txtMarca.Controls["ewtextbox"].Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);
            this.txtFamilia.Controls["ewtextbox"].Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);
            this.txtSubFamilia.Controls["ewtextbox"].Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);
            this.txtTipoIVA.Controls["ewtextbox"].Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);
            this.txtCaracteristica.Controls["ewtextbox"].Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);
            this.ewtxtAbreviatura.Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);
            this.ewtxtLocalizacion.Leave += new System.EventHandler(this.TxtControlBusqueda_Leave);

            // The size/colour click handler is attached only when _lTalCol is set. Without
            // _lTalCol, clicking that box runs no logic from this class.
            if (_lTalCol)
            {
                this.ewchkTyC.Click += new System.EventHandler(this.EwchkTyC_Click);
            }
            // The "baja" box reacts to CheckedChanged, so any change of Checked runs its handler,
            // data binding included. The option boxes react to Click.
            this.ewCkBaja.CheckedChanged += new System.EventHandler(this.EwCkBaja_CheckedChanged);
            this.ewchkSeries.Click += new System.EventHandler(this.EwchkSeries_Click);
            this.ewchkPartidas.Click += new System.EventHandler(this.EwchkPartidas_Click);
        }

        #endregion

        #region delegados

        /// <summary>
        /// Three outcomes. If the box is checked and the record is editable, the date is enabled
        /// and the article's _Fechabaja is set to today, shown with EW_GLOBAL._CustomFormatDate. If
        /// the box is checked and the record is not editable, the stored date is shown disabled. If
        /// the box is unchecked, _Fechabaja is reset to _Fechaalta, so clearing "baja" leaves both
        /// dates equal.
        /// </summary>
        private void EwCkBaja_CheckedChanged(object sender, EventArgs e)
        {
            if (ewCkBaja.Checked)
            {
                if (MantenimientoEditable())
                {
                    this.txtFechaBaja.Enabled = true;
                    _oArticulo._Fechabaja = DateTime.Today;
                    txtFechaBaja.Text = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
                    txtFechaBaja.Refresh();
                }
                else
                {
                    this.txtFechaBaja.Enabled = false;
                    txtFechaBaja.Text = _oArticulo._Fechabaja.ToString();
                    txtFechaBaja.Refresh();
                }
            }
            else
            {
                this.txtFechaBaja.Enabled = false;
                _oArticulo._Fechabaja = _oArticulo._Fechaalta;
                txtFechaBaja.Text = _oArticulo._Fechaalta.ToString();
                txtFechaBaja.Refresh();
            }
            // Observers hear the final checked state after every change, whichever branch ran.
            _lisObservadoresCambioEstadoBajaArticulo.ForEach(loEle => loEle.OnNext(new CambioEstadoBajaArticulo(this, this.ewCkBaja.Checked)));
        }

        /// <summary>
        /// Editable means either editing an existing record or entering a new one; searching and
        /// other states count as read-only here.
        /// </summary>
        bool MantenimientoEditable()
        {
            return _oArticulo._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _oArticulo._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;
        }

        #region KeyPress

        /// <summary>
        /// Search by alternative code. It acts only on Enter while the maintenance waits for a
        /// code, and ignores blank text.
        /// </summary>
        void EwtxtAbreviatura_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ewtxtAbreviatura.Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                {
                    // The box is cleared before the search, so the typed filter does not stay in
                    // the bound field when a record loads.
                    ewtxtAbreviatura.Text = "";
                    // Trims the text and wraps it in % on both sides, so " ab " is sent as "%ab%".
                    // The search passes no caption, so the result shows only Codigo and Nombre.
                    lcText = "%" + lcText.Trim() + "%";
                    SeleccionarRegistre("Abrev", lcText);
                }
            }
        }

        /// <summary>
        /// Same search flow as the alternative code, on field Ubicacion, with the text trimmed and
        /// wrapped in %.
        /// </summary>
        void EwtxtLocalizacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ewtxtLocalizacion.Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                {
                    ewtxtLocalizacion.Text = "";
                    lcText = "%" + lcText.Trim() + "%";
                    SeleccionarRegistre("Ubicacion", lcText);
                }
            }
        }

        /// <summary>
        /// Passes the raw text untrimmed and unwrapped, with a caption, so the selection grid gets
        /// a third column for the brand. The box is not cleared here; the Leave handler clears it.
        /// </summary>
        void TxtMarca_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ((ewtextbox)sender).Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                    SeleccionarRegistre("Marca", lcText, "Marca");
            }
        }

        /// <summary>
        /// Same exact-value search on Familia, with "Familia" as the column caption.
        /// </summary>
        void TxtFamilia_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ((ewtextbox)sender).Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                    SeleccionarRegistre("Familia", lcText, "Familia");
            }
        }

        /// <summary>
        /// Same exact-value search on Subfamilia.
        /// </summary>
        void TxtSubFamilia_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ((ewtextbox)sender).Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                    SeleccionarRegistre("Subfamilia", lcText, "Subfamilia");
            }
        }

        /// <summary>
        /// Searches field tipo_iva; the caption only names the extra grid column.
        /// </summary>
        void TxtTipoIva_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ((ewtextbox)sender).Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                    SeleccionarRegistre("tipo_iva", lcText, "tipo de IVA");
            }
        }

        /// <summary>
        /// Searches field carac, captioned "característica".
        /// </summary>
        void TxtCaracteristica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = ((ewtextbox)sender).Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                    SeleccionarRegistre("carac", lcText, "característica");
            }
        }

        /// <summary>
        /// The date text goes to the search as typed, without trimming or wrapping. The box is
        /// cleared first and no caption is passed.
        /// </summary>
        void TxtFechaAlta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = txtFechaAlta.Text;
                if (!string.IsNullOrWhiteSpace(lcText))
                {
                    txtFechaAlta.Text = "";
                    SeleccionarRegistre("fechaalta", lcText);
                }
            }
        }

        /// <summary>
        /// Same flow as the alta date, on field fechabaja.
        /// </summary>
        private void TxtFechaBaja_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo) && e.KeyChar == '\r')
            {
                string lcText = txtFechaBaja.Text;

                if (!string.IsNullOrWhiteSpace(lcText))
                {
                    txtFechaBaja.Text = "";
                    SeleccionarRegistre("fechabaja", lcText);
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears only in search mode; in edit mode the text is bound data and must stay. Senders
        /// other than ewdate are cast to ewtextbox.
        /// </summary>
        void TxtControlBusqueda_Leave(object sender, System.EventArgs e)
        {
            if (_ewMante._Estado == (ewMante._EstadosMantenimiento.EsperandoCodigo))
            {
                if (sender is ewdate)
                    ((ewdate)sender).Text = "";
                else
                    ((ewtextbox)sender).Text = "";
            }
        }

        /// <summary>
        /// Steps in order: the box is refused if the article uses series (checked outside binding
        /// only), then the model validation runs, then size/colour data may be deleted when the
        /// option is turned off, then the box is refused when the article has escandallo items, and
        /// last _PreciosDistintos is set.
        /// </summary>
        void EwchkTyC_Click(object sender, System.EventArgs e)
        {
            // Both flags start true, meaning "not refused". llInformado turns false when the user
            // keeps the sizes and colours; llButton1 turns false when the user keeps the
            // size/colour barcodes.
            bool llButton1 = true;
            bool llInformado = true;

            if (!_bIsBinding && _oArticulo._UsaSeries && ewchkTyC.Checked)
            {
                FUNCTIONS._MessageBox(
                 "El artículo tiene activada la opción de tratamiento de series. No se puede activar esta opción."
                , this.Text
                , MessageBoxButtons.OK
                , MessageBoxIcon.Warning
                , MessageBoxDefaultButton.Button1);

                ewchkTyC.Checked = false;
            }

            if (_oArticulo._ValidaOpcionesSuplidosTallasColores(this.ewchkTyC.Checked))
            {
                // This block runs only outside binding, when the box ended up unchecked (or
                // _lTalCol is off).
                if ((!_lTalCol || !this.ewchkTyC.Checked) && !this._bIsBinding)
                {
                    // The question is asked only when sizes or colours exist. With both lists
                    // empty, llInformado stays true and deletion can go ahead without asking.
                    if (_oArticulo._ArticuloColores._Items.Count > 0 || _oArticulo._ArticuloTallas._Items.Count > 0)
                    {
                        if (System.Windows.Forms.DialogResult.Yes != FUNCTIONS._MessageBox(
                                    "¿ Desea borrar las tallas y colores de este artículo ?"
                                    , this.Text
                                    , MessageBoxButtons.YesNo
                                    , MessageBoxIcon.Question
                                    , MessageBoxDefaultButton.Button2))
                        {
                            llInformado = false;
                        }
                    }
                    // Counts barcodes whose size or colour is non-blank after trimming. Because
                    // llInformado is tested first, declining the first question skips this one.
                    if (llInformado && _oArticulo._Barras._Items
                            .Where(loBarraTallasColor => loBarraTallasColor._TallaErp.Trim() != string.Empty || loBarraTallasColor._ColorErp.Trim() != string.Empty)
                            .Count() > 0
                    )
                    {
                        if (System.Windows.Forms.DialogResult.Yes != FUNCTIONS._MessageBox(
                                    "¿ Desea borrar los codigos de barras con tallas y colores de este artículo ?"
                                    , this.Text
                                    , MessageBoxButtons.YesNo
                                    , MessageBoxIcon.Question
                                    , MessageBoxDefaultButton.Button2))
                        {
                            llButton1 = false;
                        }
                    }

                    // Example: sizes exist and the user answers Yes, then barcodes with a colour
                    // exist and the user answers No. llButton1 becomes false, nothing is cleared,
                    // the box is checked again and _PreciosDistintos becomes 2.
                    if (llInformado && llButton1)
                    {
                        // All three lists are emptied first and refreshed afterwards, then the
                        // size/colour barcodes are removed and the barcode list is refreshed.
                        _oArticulo._ArticuloTallas._Items.Clear();
                        _oArticulo._ArticuloColores._Items.Clear();
                        _oArticulo._PreciosTyC._Items.Clear();
                        _oArticulo._ArticuloTallas._Refresh();
                        _oArticulo._ArticuloColores._Refresh();
                        _oArticulo._PreciosTyC._Refresh();
                        this._oArticulo._RemoveBarrasTallaYColor(string.Empty, string.Empty);
                        this._oArticulo._Barras._Refresh();
                    }
                    else
                    {
                        // If either answer is No, the option is restored to on, so the stored data
                        // stays consistent with it.
                        this._oArticulo._PreciosDistintos = 2;
                        this.ewchkTyC.Checked = true;
                    }
                }
            }
            else
                this.ewchkTyC.Checked = false;

            // Observers are told the state only when the article has no escandallo items.
            // Otherwise the box is forced off with no notice, and the warning appears only if the
            // box was on.
            if (this._oArticulo._Escandallos._Items.Count == 0)
                this._lisObservadoresCambioArtTalCol.ForEach(loEle => loEle.OnNext(new CambioArtTalCol(this, this.ewchkTyC.Checked)));
            else
            {
                if (this.ewchkTyC.Checked)
                    FUNCTIONS._MessageBox(
                        "El artículo tiene escandallo. No se puede activar esta opción."
                        , this.Text
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning
                        , MessageBoxDefaultButton.Button1);

                this.ewchkTyC.Checked = false;
            }

            // Final price mode: 2 while the option is on and 0 once it is off. Neither value is
            // written during binding. Turning the option off with deletion confirmed ends at 0.
            if (_lTalCol && this.ewchkTyC.Checked)
            {
                if (!_bIsBinding)
                    this._oArticulo._PreciosDistintos = 2;
            }
            else if (!_bIsBinding)
            {
                this._oArticulo._PreciosDistintos = 0;
            }
        }

        /// <summary>
        /// The whole handler is skipped during binding. After the model validation, the checks run
        /// as a chain: no-stock-control, then the serial conflict, then the recalculation warning.
        /// The escandallo-inclusion check runs afterwards in every case, and then the final state
        /// is written and announced.
        /// </summary>
        void EwchkPartidas_Click(object sender, System.EventArgs e)
        {
            if (!_bIsBinding)
            {
                if (_oArticulo._ValidaOpcionesSuplidosLotes(this.ewchkPartidas.Checked))
                {
                    // An article that ignores stock can never keep lots. The box is forced off,
                    // and the warning shows only when the user was turning it on.
                    if (_oArticulo._NoTenerEnCuentaStock)
                    {
                        if (ewchkPartidas.Checked)
                        {
                            FUNCTIONS._MessageBox(
                                "El artículo tiene activada la opción de No tener en cuenta stock. No se puede activar esta opción."
                                , this.Text
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning
                                , MessageBoxDefaultButton.Button1);
                        }

                        ewchkPartidas.Checked = false;
                    }
                    else if (ewchkPartidas.Checked && ewchkSeries.Checked)
                    {
                        FUNCTIONS._MessageBox(
                                "El artículo tiene activada la opción de tratamiento de series. No se puede activar esta opción."
                                , this.Text
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning
                                , MessageBoxDefaultButton.Button1);
                        ewchkPartidas.Checked = false;
                    }
                    else if (!ewchkPartidas.Checked && !ewchkSeries.Checked && !Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CAOTILOT")))
                    {
                        FUNCTIONS._MessageBox(
                            string.Format("Al desactivar la gestión de stocks de {0} para este artículo, se precisa realizar un recalculo de stock del mismo para regularizar el stock.", _cDefLote)
                            , this.Text
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning
                            , MessageBoxDefaultButton.Button1);
                    }

                    // Runs after the chain, so it can still force the box off when none of the
                    // earlier checks did.
                    if (ewchkPartidas.Checked && _oArticulo.EstaIncluidoEscandalloNoStock())
                    {
                        FUNCTIONS._MessageBox(
                            string.Format("No puede trabajar con {0} ya que este artículo está incluido como componente de un artículo que no tiene desglose y no tiene activada la opción de 'No mover stock de los componentes en ventas'.", _cDefLote)
                            , this.Text
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning
                            , MessageBoxDefaultButton.Button1);
                        ewchkPartidas.Checked = false;
                    }

                    // On: _Venlote is set, _Garantia becomes 1095, and the lot date is set to now
                    // only if it has none yet. Off: _Venlote is cleared and the lot date set to
                    // null, while _Garantia is left as it was.
                    if (ewchkPartidas.Checked)
                    {
                        _oArticulo._Venlote = true;
                        _oArticulo._Garantia = 1095;
                        if (_oArticulo._ArtLot._Fecha == null)
                            _oArticulo._ArtLot._Fecha = DateTime.Now;
                    }
                    else
                    {
                        _oArticulo._Venlote = false;
                        _oArticulo._ArtLot._Fecha = null;
                    }
                    // Observers get the final state, including a state forced off by the checks
                    // above.
                    _lisObservadoresCambioArtLotes.ForEach(loEle => loEle.OnNext(new CambioArtLotes(this, this.ewchkPartidas.Checked)));
                }
                else
                {
                    // A failed validation turns the box off without touching the article and
                    // without a notice.
                    this.ewchkPartidas.Checked = false;
                }
            }
        }

        /// <summary>
        /// Serial toggle. It is blocked by size/colour, by escandallo inclusion, by
        /// no-stock-control and by active lots, the last three only outside _lTorbetro. The article's
        /// _Venserie and observers are updated only when serial tracking is enabled (_lSeries).
        /// </summary>
        void EwchkSeries_Click(object sender, System.EventArgs e)
        {
            // Set only by the size/colour refusal. Its sole use is to suppress the recalculation
            // warning further down, so the user does not get two messages for one click.
            bool llSalir = false;

            if (_oArticulo._ValidaOpcionesSuplidosSeries(this.ewchkSeries.Checked))
            {
                if (!_bIsBinding)
                {
                    // This check and the escandallo check run only outside binding; each one
                    // forces the box off.
                    if (_lTalCol && this._oArticulo._Con_TallasyColores && this.ewchkSeries.Checked)
                    {
                        FUNCTIONS._MessageBox(
                                "El artículo tiene activada la opción de tratamiento de tallas y colores. No se puede activar esta opción."
                                , this.Text
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning
                                , MessageBoxDefaultButton.Button1);

                        this.ewchkSeries.Checked = false;
                        llSalir = true;
                    }

                    if (ewchkSeries.Checked && this._oArticulo.EstaIncluidoEscandalloNoStock())
                    {
                        FUNCTIONS._MessageBox(
                            "No puede trabajar con series ya que este artículo está incluido como componente de un artículo que no tiene desglose y no tiene activada la opción de 'No mover stock de los componentes en ventas'."
                            , this.Text
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning
                            , MessageBoxDefaultButton.Button1);
                        ewchkSeries.Checked = false;
                    }
                }
                // The no-stock branch is skipped during binding. The lot branch below is not
                // guarded by _bIsBinding, so with the lot module on and _Venlote set, a checked
                // serial box is refused even while binding.
                if (!_lTorbetro)
                {
                    if (!_bIsBinding && this._oArticulo._NoTenerEnCuentaStock)
                    {
                        if (this.ewchkSeries.Checked)
                        {
                            FUNCTIONS._MessageBox(
                                    "El artículo tiene activada la opción de No tener en cuenta stock. No se puede activar esta opción."
                                    , this.Text
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning
                                    , MessageBoxDefaultButton.Button1);
                        }
                        this.ewchkSeries.Checked = false;
                    }
                    else if (_oLotesConfig._ModuloLotes && this._oArticulo._Venlote)
                    {
                        if (this.ewchkSeries.Checked)
                        {
                            FUNCTIONS._MessageBox(
                                    "El artículo tiene activada la opción de tratamiento de lotes. No se puede activar esta opción."
                                    , this.Text
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning
                                    , MessageBoxDefaultButton.Button1);
                            this.ewchkSeries.Checked = false;
                        }
                    }
                    else if (!_bIsBinding && !ewchkPartidas.Checked && !ewchkSeries.Checked && !llSalir && !Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CAOTILOT")))
                    {
                        FUNCTIONS._MessageBox(string.Format(
                                "Al desactivar la gestión de stocks de series para este artículo, se precisa realizar un recalculo de stock del mismo para regularizar el stock.")
                                , this.Text
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning
                                , MessageBoxDefaultButton.Button1);
                    }
                }

                // _Garantia is raised to 1095 only when series are turned on. Turning them off
                // leaves it unchanged.
                if (_lSeries)
                {
                    this._oArticulo._Venserie = this.ewchkSeries.Checked;
                    if (this._oArticulo._Venserie)
                    {
                        this._oArticulo._Garantia = 1095;
                    }
                    _lisObservadoresCambioArtSeries.ForEach(loEle => loEle.OnNext(new CambioArtSeries(this, this.ewchkSeries.Checked)));
                }
            }
            else
                this.ewchkSeries.Checked = false;
        }

        /// <summary>
        /// Seleccionar registre acorde al campo de la tabla ARTICULO pasado como parámetro
        /// </summary>
        /// <param name="tcField">Campo de la tabla a consultar</param>
        /// <param name="tcValue">Valor (contenido) del campo a consultar</param>
        private void SeleccionarRegistre(string tcField, object tcValue, string tcCaption = "", DataTable tdtSeleccionar = null)
        {
            string lcCodigo = "";

            // A caption adds the searched field as a third column after Codigo and Nombre, and
            // names that column in the grid. Without a caption, the grid has only two columns.
            bool llCaptionExists = !string.IsNullOrWhiteSpace(tcCaption);

            int liRows = 0;

            DataTable ldt;

            _Vista vista = new _Vista("GESTION", "ARTICULO");

            // A supplied table replaces the query entirely. No caller in this class passes one.
            if (tdtSeleccionar != null)
            {
                ldt = tdtSeleccionar;
            }
            else
            {
                vista._Fields = "Codigo, Nombre";
                if (llCaptionExists)
                {
                    vista._Fields += ", " + tcField;
                }
                // Filters the view by the single field/value pair and reads the result into ldt.
                vista._Requery(new Dictionary<string, object> { { tcField, tcValue } });
                ldt = vista._DataTable;
            }

            // Index 2 is the searched field, because it was appended after Codigo and Nombre.
            if (llCaptionExists)
                ldt.Columns[2].Caption = tcCaption;

            liRows = ldt.Rows.Count;

            // More than one row opens a selection dialog keyed on Codigo; cancelling or an empty
            // code keeps the current state. Exactly one row loads straight away. Zero rows do
            // nothing, and the page stays waiting for a code.
            if (liRows > 1)
            {
                Seleccionar fSeleccionar = new Seleccionar();
                fSeleccionar._CampoSeleccion = "Codigo";
                fSeleccionar._DataTable = ldt;
                fSeleccionar._Titulo = "Seleccionar artículo";
                fSeleccionar._ShowDialog();
                if (fSeleccionar.DialogResult == DialogResult.OK)
                {
                    lcCodigo = fSeleccionar._DataRowSelect["Codigo"].ToString();
                    if (!string.IsNullOrWhiteSpace(lcCodigo))
                    {
                        // The code is set first and then _Load is called, which takes no code
                        // argument.
                        _ewMante._Codigo = lcCodigo;
                        _ewMante._Load();
                    }
                }
            }
            else if (liRows == 1)
            {
                lcCodigo = Convert.ToString(ldt.Rows[0]["Codigo"]);
                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    _ewMante._Codigo = lcCodigo;
                    _ewMante._Load();
                }
            }
        }

        #endregion

        #region funciones públicas

        /// <summary>
        /// Recognises one key only; any other name returns null. For that key, it returns a boxed
        /// bool that is true when the inner text box of any of the five code controls has focus.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            object loValue = null;

            if (tcNombreDato == "MarcaFamSubfamTipoIvaCarac_Focused")
            {
                loValue = txtMarca._GetTextBox().Focused || txtFamilia._GetTextBox().Focused || txtSubFamilia._GetTextBox().Focused || txtTipoIVA._GetTextBox().Focused || txtCaracteristica._GetTextBox().Focused;
            }

            return loValue;
        }

        /// <summary>
        /// Composite code controls are locked through _ReadOnly, and plain controls through
        /// Enabled.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            txtMarca._ReadOnly = llReadOnlyPaginas;
            txtFamilia._ReadOnly = llReadOnlyPaginas;
            txtSubFamilia._ReadOnly = llReadOnlyPaginas;
            txtCaracteristica._ReadOnly = llReadOnlyPaginas;
            txtFechaAlta.Enabled = !llReadOnlyPaginas;
            // The baja date needs both an unlocked page and _Baja set. For example, an unlocked
            // page with _Baja false keeps the date disabled.
            this.txtFechaBaja.Enabled = !llReadOnlyPaginas && _oArticulo._Baja;
            this.ewCkBaja.Enabled = !llReadOnlyPaginas;
            ewtxtAbreviatura.Enabled = !llReadOnlyPaginas;
            ewtxtLocalizacion.Enabled = !llReadOnlyPaginas;
            ewchkTyC.Enabled = !llReadOnlyPaginas;
            ewchkSeries.Enabled = !llReadOnlyPaginas;
            ewchkPartidas.Enabled = !llReadOnlyPaginas;
            ewchkUbicacion.Enabled = !llReadOnlyPaginas;
            ewchkInternet.Enabled = !llReadOnlyPaginas;
            txtTipoIVA._ReadOnly = llReadOnlyPaginas;
            ewchkISP.Enabled = !llReadOnlyPaginas;
            ewchkNoAplicarRetencion.Enabled = !llReadOnlyPaginas;
            txtGrupoIva._ReadOnly = llReadOnlyPaginas;
            ewchkIVAIncluido.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Each control gets one binding in this class, so when a binding already exists it is at
        /// index 0, and ReadValue refreshes it from the current article. Otherwise a formatted
        /// binding is added. This lets _Binding be called again after each load.
        /// </summary>
        public override void _Binding()
        {
            _bIsBinding = true;

            if (txtMarca.DataBindings["_Codigo"] != null)
                this.txtMarca.DataBindings[0].ReadValue();
            else
                this.txtMarca.DataBindings.Add("_Codigo", _ewMante, "_Marca", true);

            if (txtFamilia.DataBindings["_Codigo"] != null)
                this.txtFamilia.DataBindings[0].ReadValue();
            else
                this.txtFamilia.DataBindings.Add("_Codigo", _ewMante, "_Familia", true);

            if (txtSubFamilia.DataBindings["_Codigo"] != null)
                this.txtSubFamilia.DataBindings[0].ReadValue();
            else
                this.txtSubFamilia.DataBindings.Add("_Codigo", _ewMante, "_Subfamilia", true);

            if (txtCaracteristica.DataBindings["_Codigo"] != null)
                this.txtCaracteristica.DataBindings[0].ReadValue();
            else
                this.txtCaracteristica.DataBindings.Add("_Codigo", _ewMante, "_Caracteristica", true);

            if (this.txtFechaAlta.DataBindings["Text"] != null)
                this.txtFechaAlta.DataBindings[0].ReadValue();
            else
                this.txtFechaAlta.DataBindings.Add("Text", _ewMante, "_Fechaalta", true);

            // Reading _Baja into Checked can change it and run EwCkBaja_CheckedChanged. That
            // handler then writes dates only if the record is editing or entering new.
            if (this.ewCkBaja.DataBindings["Checked"] != null)
                this.ewCkBaja.DataBindings[0].ReadValue();
            else
                this.ewCkBaja.DataBindings.Add("Checked", _ewMante, "_Baja", true);

            if (this.txtFechaBaja.DataBindings["Text"] != null)
                this.txtFechaBaja.DataBindings[0].ReadValue();
            else
                this.txtFechaBaja.DataBindings.Add("Text", _ewMante, "_Fechabaja", true);

            if (this.ewtxtAbreviatura.DataBindings["Text"] != null)
                this.ewtxtAbreviatura.DataBindings[0].ReadValue();
            else
                this.ewtxtAbreviatura.DataBindings.Add("Text", _ewMante, "_Abreviatura", true);

            if (this.ewtxtLocalizacion.DataBindings["Text"] != null)
                this.ewtxtLocalizacion.DataBindings[0].ReadValue();
            else
                this.ewtxtLocalizacion.DataBindings.Add("Text", _ewMante, "_Ubicacion", true);

            if (ewchkTyC.DataBindings["Checked"] != null)
                this.ewchkTyC.DataBindings[0].ReadValue();
            else
                this.ewchkTyC.DataBindings.Add("Checked", _ewMante, "_Con_TallasyColores", true);

            if (ewchkSeries.DataBindings["Checked"] != null)
                this.ewchkSeries.DataBindings[0].ReadValue();
            else
                this.ewchkSeries.DataBindings.Add("Checked", _ewMante, "_Venserie", true);

            if (ewchkPartidas.DataBindings["Checked"] != null)
                this.ewchkPartidas.DataBindings[0].ReadValue();
            else
                this.ewchkPartidas.DataBindings.Add("Checked", _ewMante, "_Venlote", true);

            if (ewchkUbicacion.DataBindings["Checked"] != null)
                this.ewchkUbicacion.DataBindings[0].ReadValue();
            else
                this.ewchkUbicacion.DataBindings.Add("Checked", _ewMante, "_Venubica", true);

            if (ewchkInternet.DataBindings["Checked"] != null)
                this.ewchkInternet.DataBindings[0].ReadValue();
            else
                this.ewchkInternet.DataBindings.Add("Checked", _ewMante, "_Internet", true);

            if (txtTipoIVA.DataBindings["_Codigo"] != null)
                this.txtTipoIVA.DataBindings[0].ReadValue();
            else
                this.txtTipoIVA.DataBindings.Add("_Codigo", _ewMante, "_Tipo_Iva", true);

            if (ewchkISP.DataBindings["Checked"] != null)
                this.ewchkISP.DataBindings[0].ReadValue();
            else
                this.ewchkISP.DataBindings.Add("Checked", _ewMante, "_Factura_Autorepercutida", true);

            if (ewchkNoAplicarRetencion.DataBindings["Checked"] != null)
                this.ewchkNoAplicarRetencion.DataBindings[0].ReadValue();
            else
                this.ewchkNoAplicarRetencion.DataBindings.Add("Checked", _ewMante, "_Retencion", true);

            // The VAT group is bound only in the _lTorbetro variant, the only one where its panel is
            // visible.
            if (_lTorbetro)
            {
                if (txtGrupoIva.DataBindings["_Codigo"] != null)
                    this.txtGrupoIva.DataBindings[0].ReadValue();
                else
                    this.txtGrupoIva.DataBindings.Add("_Codigo", _ewMante, "_Grupo_Iva", true);
            }

            // The "IVA incluido" box is bound in every variant, although its panel is visible only
            // in _lTorbetro.
            if (ewchkIVAIncluido.DataBindings["Checked"] != null)
                this.ewchkIVAIncluido.DataBindings[0].ReadValue();
            else
                this.ewchkIVAIncluido.DataBindings.Add("Checked", _ewMante, "_Iva_incluido", true);

            // Cleared only at the end. An exception in a binding above would leave the click
            // handlers in binding mode.
            _bIsBinding = false;
        }

        #endregion

        #region ITabMante

        /// <summary>
        /// Adds the observer once; a repeated subscription leaves a single entry, so it is notified
        /// only once.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioArtTalCol> toObservador)
        {
            if (!this._lisObservadoresCambioArtTalCol.Contains(toObservador))
                this._lisObservadoresCambioArtTalCol.Add(toObservador);
            else
                this._lisObservadoresCambioArtTalCol[this._lisObservadoresCambioArtTalCol.IndexOf(toObservador)] = toObservador;
            return _lisObservadoresCambioArtTalCol as IDisposable;
        }

        /// <summary>
        /// Removing an observer that was never added does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioArtTalCol> toObservador)
        {
            if (this._lisObservadoresCambioArtTalCol.Contains(toObservador))
                this._lisObservadoresCambioArtTalCol.Remove(toObservador);
        }

        public IDisposable Subscribe(IObserver<CambioArtSeries> toObservador)
        {
            if (!this._lisObservadoresCambioArtSeries.Contains(toObservador))
                this._lisObservadoresCambioArtSeries.Add(toObservador);
            else
                this._lisObservadoresCambioArtSeries[this._lisObservadoresCambioArtSeries.IndexOf(toObservador)] = toObservador;
            return this._lisObservadoresCambioArtSeries as IDisposable;
        }

        public void UnSubscribe(IObserver<CambioArtSeries> toObservador)
        {
            if (this._lisObservadoresCambioArtSeries.Contains(toObservador))
                this._lisObservadoresCambioArtSeries.Remove(toObservador);
        }

        public IDisposable Subscribe(IObserver<CambioArtLotes> toObservador)
        {
            if (!this._lisObservadoresCambioArtLotes.Contains(toObservador))
                this._lisObservadoresCambioArtLotes.Add(toObservador);
            else
                this._lisObservadoresCambioArtLotes[this._lisObservadoresCambioArtLotes.IndexOf(toObservador)] = toObservador;
            return _lisObservadoresCambioArtLotes as IDisposable;
        }

        public void UnSubscribe(IObserver<CambioArtLotes> toObservador)
        {
            if (this._lisObservadoresCambioArtLotes.Contains(toObservador))
                this._lisObservadoresCambioArtLotes.Remove(toObservador);
        }

        public IDisposable Subscribe(IObserver<CambioEstadoBajaArticulo> toObservador)
        {
            if (!this._lisObservadoresCambioEstadoBajaArticulo.Contains(toObservador))
                this._lisObservadoresCambioEstadoBajaArticulo.Add(toObservador);
            else
                this._lisObservadoresCambioEstadoBajaArticulo[this._lisObservadoresCambioEstadoBajaArticulo.IndexOf(toObservador)] = toObservador;
            return _lisObservadoresCambioEstadoBajaArticulo as IDisposable;
        }

        public void UnSubscribe(IObserver<CambioEstadoBajaArticulo> toObservador)
        {
            if (this._lisObservadoresCambioEstadoBajaArticulo.Contains(toObservador))
                this._lisObservadoresCambioEstadoBajaArticulo.Remove(toObservador);
        }

        /// <summary>
        /// Search mode unlocks every search field and both dates so the user can type filters,
        /// overriding _BloquearControles. The baja date is enabled even when the article has no
        /// baja. Option checkboxes are left as they were.
        /// </summary>
        public void OnNext(CambioModoBusquedaArticulo toCambioModoBusquedaArticulo)
        {
            txtMarca._ReadOnly = false;
            txtFamilia._ReadOnly = false;
            txtSubFamilia._ReadOnly = false;
            txtTipoIVA._ReadOnly = false;
            txtCaracteristica._ReadOnly = false;
            ewtxtAbreviatura.ReadOnly = false;
            ewtxtLocalizacion.ReadOnly = false;
            txtMarca.Enabled = true;
            txtFamilia.Enabled = true;
            txtSubFamilia.Enabled = true;
            txtTipoIVA.Enabled = true;
            txtCaracteristica.Enabled = true;
            ewtxtAbreviatura.Enabled = true;
            ewtxtLocalizacion.Enabled = true;
            txtFechaAlta.Enabled = true;
            txtFechaBaja.Enabled = true;
        }

        /// <summary>
        /// Completion and error signals from observed sources are ignored.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        #endregion

        #region IObserver RefrescoCtrBaja

        /// <summary>
        /// Without "baja", the date label is hidden. In _lTorbetro the date field is hidden as well,
        /// while in the other variant it is only disabled. The "baja" checkbox is shown only
        /// outside _lTorbetro.
        /// </summary>
        public void OnNext(RefrescoCtrBaja toRefrescoCtrBaja)
        {
            // This method only hides or disables controls. An article with _Baja set leaves the
            // label and date as they were, so it never shows them again.
            if (_lTorbetro)
            {
                if (!_oArticulo._Baja)
                {
                    ewlblFechaBaja.Visible = false;
                    txtFechaBaja.Visible = false;
                }
            }
            else
            {
                if (!_oArticulo._Baja)
                {
                    txtFechaBaja.Enabled = false;
                    ewlblFechaBaja.Visible = false;
                }
            }

            ewCkBaja.Visible = !_lTorbetro;

        }

        #endregion

        #region IObserver RefrescarFamilia

        /// <summary>
        /// Puts the family code from the notice into the family control.
        /// </summary>
        public void OnNext(RefrescarFamilia toRefrescarFamilia)
        {
            txtFamilia._Codigo = toRefrescarFamilia._Familia;
        }

        #endregion

        #region IObserver CambioArtNoControlStock

        /// <summary>
        /// Only the two boxes are changed here; this method itself writes nothing to the article
        /// and notifies nobody.
        /// </summary>
        public void OnNext(CambioArtNoControlStock toCambioArtNoControlStock)
        {
            ewchkSeries.Checked = false;
            ewchkPartidas.Checked = false;            
        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Releases designer components only on explicit disposal, then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three titled sections, Datos, Impuestos and Opciones, stacked top-down,
        /// with the code controls' _ListaTodosCodigos lists read from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticulosPaginaGeneralGenerales));
            this.ewFlowPanelGenerales = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelGeneralesDatos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelGeneralesDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelMarca = new brinoria.objetos.ewpanel();
            this.ewlblMarca = new brinoria.objetos.ewlabel();
            this.txtMarca = new brinoria.txtbox.UserControls.txtMarca();
            this.ewpanelFamilia = new brinoria.objetos.ewpanel();
            this.ewlblFamilia = new brinoria.objetos.ewlabel();
            this.txtFamilia = new brinoria.txtbox.UserControls.txtFamilia();
            this.ewpanelSubfamilia = new brinoria.objetos.ewpanel();
            this.ewlblSubfamilia = new brinoria.objetos.ewlabel();
            this.txtSubFamilia = new brinoria.txtbox.UserControls.txtSubFamilia();
            this.ewpanelCarac = new brinoria.objetos.ewpanel();
            this.ewlblCarac = new brinoria.objetos.ewlabel();
            this.txtCaracteristica = new brinoria.txtbox.UserControls.txtCaracteristica();
            this.ewpanelFechas = new brinoria.objetos.ewpanel();
            this.ewCkBaja = new brinoria.objetos.ewcheckbox();
            this.txtFechaAlta = new brinoria.objetos.ewdate();
            this.ewlblFechaAlta = new brinoria.objetos.ewlabel();
            this.ewlblFechaBaja = new brinoria.objetos.ewlabel();
            this.txtFechaBaja = new brinoria.objetos.ewdate();
            this.ewpanelAbreviatura = new brinoria.objetos.ewpanel();
            this.ewlblAbreviatura = new brinoria.objetos.ewlabel();
            this.ewtxtAbreviatura = new brinoria.objetos.ewtextbox();
            this.ewlblLocalizacion = new brinoria.objetos.ewlabel();
            this.ewtxtLocalizacion = new brinoria.objetos.ewtextbox();
            this.ewFlowPanelGeneralesImpuestos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelGeneralesImpuestos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTipoIVA = new brinoria.objetos.ewpanel();
            this.ewchkISP = new brinoria.objetos.ewcheckbox();
            this.ewchkNoAplicarRetencion = new brinoria.objetos.ewcheckbox();
            this.txtTipoIVA = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewlblTipoIVA = new brinoria.objetos.ewlabel();
            this.ewpanelGrupoIVA = new brinoria.objetos.ewpanel();
            this.txtGrupoIva = new brinoria.txtbox.UserControls.txtGrupoIva();
            this.ewchkIVAIncluido = new brinoria.objetos.ewcheckbox();
            this.ewlblGrupoIVA = new brinoria.objetos.ewlabel();
            this.ewFlowPanelGeneralesOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelGeneralesOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelChecks = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewchkTyC = new brinoria.objetos.ewcheckbox();
            this.ewchkSeries = new brinoria.objetos.ewcheckbox();
            this.ewchkPartidas = new brinoria.objetos.ewcheckbox();
            this.ewchkUbicacion = new brinoria.objetos.ewcheckbox();
            this.ewchkInternet = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelGenerales.SuspendLayout();
            this.ewFlowPanelGeneralesDatos.SuspendLayout();
            this.ewPanelGeneralesDatos.SuspendLayout();
            this.ewpanelMarca.SuspendLayout();
            this.ewpanelFamilia.SuspendLayout();
            this.ewpanelSubfamilia.SuspendLayout();
            this.ewpanelCarac.SuspendLayout();
            this.ewpanelFechas.SuspendLayout();
            this.ewpanelAbreviatura.SuspendLayout();
            this.ewFlowPanelGeneralesImpuestos.SuspendLayout();
            this.ewPanelGeneralesImpuestos.SuspendLayout();
            this.ewpanelTipoIVA.SuspendLayout();
            this.ewpanelGrupoIVA.SuspendLayout();
            this.ewFlowPanelGeneralesOpciones.SuspendLayout();
            this.ewPanelGeneralesOpciones.SuspendLayout();
            this.ewpanelChecks.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelGenerales
            // 
            this.ewFlowPanelGenerales.AutoSize = true;
            this.ewFlowPanelGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGenerales.Controls.Add(this.ewFlowPanelGeneralesDatos);
            this.ewFlowPanelGenerales.Controls.Add(this.ewFlowPanelGeneralesImpuestos);
            this.ewFlowPanelGenerales.Controls.Add(this.ewFlowPanelGeneralesOpciones);
            this.ewFlowPanelGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGenerales.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGenerales.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelGenerales.Name = "ewFlowPanelGenerales";
            this.ewFlowPanelGenerales.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowPanelGenerales.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelGenerales.TabIndex = 2;
            // 
            // ewFlowPanelGeneralesDatos
            // 
            this.ewFlowPanelGeneralesDatos.AutoSize = true;
            this.ewFlowPanelGeneralesDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewPanelGeneralesDatos);
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewpanelMarca);
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewpanelFamilia);
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewpanelSubfamilia);
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewpanelCarac);
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewpanelFechas);
            this.ewFlowPanelGeneralesDatos.Controls.Add(this.ewpanelAbreviatura);
            this.ewFlowPanelGeneralesDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGeneralesDatos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGeneralesDatos.Location = new System.Drawing.Point(5, 5);
            this.ewFlowPanelGeneralesDatos.Name = "ewFlowPanelGeneralesDatos";
            this.ewFlowPanelGeneralesDatos.Size = new System.Drawing.Size(885, 240);
            this.ewFlowPanelGeneralesDatos.TabIndex = 4;
            // 
            // ewPanelGeneralesDatos
            // 
            this.ewPanelGeneralesDatos._Panel.AllowDrop = true;
            this.ewPanelGeneralesDatos._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelGeneralesDatos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGeneralesDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesDatos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelGeneralesDatos._Panel.Name = "_Panel";
            this.ewPanelGeneralesDatos._Panel.Size = new System.Drawing.Size(885, 65535);
            this.ewPanelGeneralesDatos._Panel.TabIndex = 1;
            this.ewPanelGeneralesDatos._Titulo = "Datos";
            this.ewPanelGeneralesDatos.AllowDrop = true;
            this.ewPanelGeneralesDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneralesDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneralesDatos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneralesDatos.Name = "ewPanelGeneralesDatos";
            this.ewPanelGeneralesDatos.Size = new System.Drawing.Size(885, 29);
            this.ewPanelGeneralesDatos.TabIndex = 10;
            this.ewPanelGeneralesDatos.TabStop = false;
            // 
            // ewpanelMarca
            // 
            this.ewpanelMarca.AutoSize = true;
            this.ewpanelMarca.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMarca.Controls.Add(this.ewlblMarca);
            this.ewpanelMarca.Controls.Add(this.txtMarca);
            this.ewpanelMarca.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMarca.Location = new System.Drawing.Point(3, 32);
            this.ewpanelMarca.Name = "ewpanelMarca";
            this.ewpanelMarca.Size = new System.Drawing.Size(472, 29);
            this.ewpanelMarca.TabIndex = 1;
            // 
            // ewlblMarca
            // 
            this.ewlblMarca.AutoSize = true;
            this.ewlblMarca.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMarca.Location = new System.Drawing.Point(10, 6);
            this.ewlblMarca.Name = "ewlblMarca";
            this.ewlblMarca.Size = new System.Drawing.Size(48, 17);
            this.ewlblMarca.TabIndex = 1;
            this.ewlblMarca.Text = "Marca:";
            // 
            // txtMarca
            // 
            this.txtMarca._Alto_Despleg_Combo = 106;
            this.txtMarca._Ancho_Despleg_Combo = 197;
            this.txtMarca._Autoload_Mante_FirstValue = false;
            this.txtMarca._CaracterAncho = ' ';
            this.txtMarca._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMarca._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMarca._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMarca._ListaTodosCodigos")));
            this.txtMarca._Mostrar_Mensaje = true;
            this.txtMarca._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtMarca.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMarca.Location = new System.Drawing.Point(140, 2);
            this.txtMarca.Margin = new System.Windows.Forms.Padding(2);
            this.txtMarca.Name = "txtMarca";
            this.txtMarca.Size = new System.Drawing.Size(330, 25);
            this.txtMarca.TabIndex = 3;
            // 
            // ewpanelFamilia
            // 
            this.ewpanelFamilia.AutoSize = true;
            this.ewpanelFamilia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFamilia.Controls.Add(this.ewlblFamilia);
            this.ewpanelFamilia.Controls.Add(this.txtFamilia);
            this.ewpanelFamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFamilia.Location = new System.Drawing.Point(3, 67);
            this.ewpanelFamilia.Name = "ewpanelFamilia";
            this.ewpanelFamilia.Size = new System.Drawing.Size(472, 29);
            this.ewpanelFamilia.TabIndex = 2;
            // 
            // ewlblFamilia
            // 
            this.ewlblFamilia.AutoSize = true;
            this.ewlblFamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFamilia.Location = new System.Drawing.Point(10, 6);
            this.ewlblFamilia.Name = "ewlblFamilia";
            this.ewlblFamilia.Size = new System.Drawing.Size(51, 17);
            this.ewlblFamilia.TabIndex = 2;
            this.ewlblFamilia.Text = "Familia:";
            // 
            // txtFamilia
            // 
            this.txtFamilia._Alto_Despleg_Combo = 106;
            this.txtFamilia._Ancho_Despleg_Combo = 197;
            this.txtFamilia._Autoload_Mante_FirstValue = false;
            this.txtFamilia._CaracterAncho = ' ';
            this.txtFamilia._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFamilia._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFamilia._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFamilia._ListaTodosCodigos")));
            this.txtFamilia._Mostrar_Mensaje = true;
            this.txtFamilia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFamilia.Location = new System.Drawing.Point(140, 2);
            this.txtFamilia.Margin = new System.Windows.Forms.Padding(2);
            this.txtFamilia.Name = "txtFamilia";
            this.txtFamilia.Size = new System.Drawing.Size(330, 25);
            this.txtFamilia.TabIndex = 4;
            // 
            // ewpanelSubfamilia
            // 
            this.ewpanelSubfamilia.AutoSize = true;
            this.ewpanelSubfamilia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSubfamilia.Controls.Add(this.ewlblSubfamilia);
            this.ewpanelSubfamilia.Controls.Add(this.txtSubFamilia);
            this.ewpanelSubfamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSubfamilia.Location = new System.Drawing.Point(3, 102);
            this.ewpanelSubfamilia.Name = "ewpanelSubfamilia";
            this.ewpanelSubfamilia.Size = new System.Drawing.Size(472, 29);
            this.ewpanelSubfamilia.TabIndex = 3;
            // 
            // ewlblSubfamilia
            // 
            this.ewlblSubfamilia.AutoSize = true;
            this.ewlblSubfamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSubfamilia.Location = new System.Drawing.Point(10, 6);
            this.ewlblSubfamilia.Name = "ewlblSubfamilia";
            this.ewlblSubfamilia.Size = new System.Drawing.Size(71, 17);
            this.ewlblSubfamilia.TabIndex = 0;
            this.ewlblSubfamilia.Text = "Subfamilia:";
            // 
            // txtSubFamilia
            // 
            this.txtSubFamilia._Alto_Despleg_Combo = 106;
            this.txtSubFamilia._Ancho_Despleg_Combo = 197;
            this.txtSubFamilia._Autoload_Mante_FirstValue = false;
            this.txtSubFamilia._CaracterAncho = ' ';
            this.txtSubFamilia._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSubFamilia._Familia = "";
            this.txtSubFamilia._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSubFamilia._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSubFamilia._ListaTodosCodigos")));
            this.txtSubFamilia._Mostrar_Mensaje = true;
            this.txtSubFamilia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSubFamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSubFamilia.Location = new System.Drawing.Point(140, 2);
            this.txtSubFamilia.Margin = new System.Windows.Forms.Padding(2);
            this.txtSubFamilia.Name = "txtSubFamilia";
            this.txtSubFamilia.Size = new System.Drawing.Size(330, 25);
            this.txtSubFamilia.TabIndex = 5;
            // 
            // ewpanelCarac
            // 
            this.ewpanelCarac.AutoSize = true;
            this.ewpanelCarac.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCarac.Controls.Add(this.ewlblCarac);
            this.ewpanelCarac.Controls.Add(this.txtCaracteristica);
            this.ewpanelCarac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCarac.Location = new System.Drawing.Point(3, 137);
            this.ewpanelCarac.Name = "ewpanelCarac";
            this.ewpanelCarac.Size = new System.Drawing.Size(472, 29);
            this.ewpanelCarac.TabIndex = 4;
            // 
            // ewlblCarac
            // 
            this.ewlblCarac.AutoSize = true;
            this.ewlblCarac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCarac.Location = new System.Drawing.Point(10, 6);
            this.ewlblCarac.Name = "ewlblCarac";
            this.ewlblCarac.Size = new System.Drawing.Size(89, 17);
            this.ewlblCarac.TabIndex = 0;
            this.ewlblCarac.Text = "Característica:";
            // 
            // txtCaracteristica
            // 
            this.txtCaracteristica._Alto_Despleg_Combo = 106;
            this.txtCaracteristica._Ancho_Despleg_Combo = 197;
            this.txtCaracteristica._Autoload_Mante_FirstValue = false;
            this.txtCaracteristica._CaracterAncho = ' ';
            this.txtCaracteristica._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCaracteristica._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCaracteristica._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCaracteristica._ListaTodosCodigos")));
            this.txtCaracteristica._Mostrar_Mensaje = true;
            this.txtCaracteristica._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCaracteristica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCaracteristica.Location = new System.Drawing.Point(140, 2);
            this.txtCaracteristica.Margin = new System.Windows.Forms.Padding(2);
            this.txtCaracteristica.Name = "txtCaracteristica";
            this.txtCaracteristica.Size = new System.Drawing.Size(330, 25);
            this.txtCaracteristica.TabIndex = 6;
            // 
            // ewpanelFechas
            // 
            this.ewpanelFechas.AutoSize = true;
            this.ewpanelFechas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFechas.Controls.Add(this.ewCkBaja);
            this.ewpanelFechas.Controls.Add(this.txtFechaAlta);
            this.ewpanelFechas.Controls.Add(this.ewlblFechaAlta);
            this.ewpanelFechas.Controls.Add(this.ewlblFechaBaja);
            this.ewpanelFechas.Controls.Add(this.txtFechaBaja);
            this.ewpanelFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechas.Location = new System.Drawing.Point(3, 172);
            this.ewpanelFechas.Name = "ewpanelFechas";
            this.ewpanelFechas.Size = new System.Drawing.Size(807, 30);
            this.ewpanelFechas.TabIndex = 5;
            // 
            // ewCkBaja
            // 
            this.ewCkBaja._GuardarEnSettings = false;
            this.ewCkBaja._OpcionConfiguracion = "";
            this.ewCkBaja.AutoSize = true;
            this.ewCkBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkBaja.Location = new System.Drawing.Point(550, 6);
            this.ewCkBaja.Name = "ewCkBaja";
            this.ewCkBaja.Size = new System.Drawing.Size(92, 21);
            this.ewCkBaja.TabIndex = 8;
            this.ewCkBaja.Text = "Fecha baja:";
            this.ewCkBaja.UseVisualStyleBackColor = true;
            // 
            // txtFechaAlta
            // 
            this.txtFechaAlta._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaAlta._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaAlta._Intervalo_Ejercicio = false;
            this.txtFechaAlta.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaAlta.Checked = false;
            this.txtFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaAlta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFechaAlta.Location = new System.Drawing.Point(140, 3);
            this.txtFechaAlta.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaAlta.Name = "txtFechaAlta";
            this.txtFechaAlta.Size = new System.Drawing.Size(137, 24);
            this.txtFechaAlta.TabIndex = 7;
            // 
            // ewlblFechaAlta
            // 
            this.ewlblFechaAlta.AutoSize = true;
            this.ewlblFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaAlta.Location = new System.Drawing.Point(10, 6);
            this.ewlblFechaAlta.Name = "ewlblFechaAlta";
            this.ewlblFechaAlta.Size = new System.Drawing.Size(69, 17);
            this.ewlblFechaAlta.TabIndex = 1;
            this.ewlblFechaAlta.Text = "Fecha alta:";
            // 
            // ewlblFechaBaja
            // 
            this.ewlblFechaBaja.AutoSize = true;
            this.ewlblFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaBaja.Location = new System.Drawing.Point(547, 7);
            this.ewlblFechaBaja.Name = "ewlblFechaBaja";
            this.ewlblFechaBaja.Size = new System.Drawing.Size(73, 17);
            this.ewlblFechaBaja.TabIndex = 6;
            this.ewlblFechaBaja.Text = "Fecha baja:";
            // 
            // txtFechaBaja
            // 
            this.txtFechaBaja._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaBaja._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaBaja._Intervalo_Ejercicio = false;
            this.txtFechaBaja.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaBaja.Checked = false;
            this.txtFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaBaja.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFechaBaja.Location = new System.Drawing.Point(667, 2);
            this.txtFechaBaja.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaBaja.Name = "txtFechaBaja";
            this.txtFechaBaja.Size = new System.Drawing.Size(137, 24);
            this.txtFechaBaja.TabIndex = 9;
            // 
            // ewpanelAbreviatura
            // 
            this.ewpanelAbreviatura.AutoSize = true;
            this.ewpanelAbreviatura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAbreviatura.Controls.Add(this.ewlblAbreviatura);
            this.ewpanelAbreviatura.Controls.Add(this.ewtxtAbreviatura);
            this.ewpanelAbreviatura.Controls.Add(this.ewlblLocalizacion);
            this.ewpanelAbreviatura.Controls.Add(this.ewtxtLocalizacion);
            this.ewpanelAbreviatura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAbreviatura.Location = new System.Drawing.Point(3, 208);
            this.ewpanelAbreviatura.Name = "ewpanelAbreviatura";
            this.ewpanelAbreviatura.Size = new System.Drawing.Size(876, 29);
            this.ewpanelAbreviatura.TabIndex = 6;
            // 
            // ewlblAbreviatura
            // 
            this.ewlblAbreviatura.AutoSize = true;
            this.ewlblAbreviatura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAbreviatura.Location = new System.Drawing.Point(10, 6);
            this.ewlblAbreviatura.Name = "ewlblAbreviatura";
            this.ewlblAbreviatura.Size = new System.Drawing.Size(119, 17);
            this.ewlblAbreviatura.TabIndex = 2;
            this.ewlblAbreviatura.Text = "Código alternativo:";
            // 
            // ewtxtAbreviatura
            // 
            this.ewtxtAbreviatura._CanChangeStyle = false;
            this.ewtxtAbreviatura._NoMostrarTecladoTactil = false;
            this.ewtxtAbreviatura._PasswordChar = '\0';
            this.ewtxtAbreviatura._SoloNumeros = false;
            this.ewtxtAbreviatura._Tactil_Teclat_Numeric = false;
            this.ewtxtAbreviatura._Tooltip = "";
            this.ewtxtAbreviatura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtAbreviatura.Location = new System.Drawing.Point(140, 2);
            this.ewtxtAbreviatura.Name = "ewtxtAbreviatura";
            this.ewtxtAbreviatura.Size = new System.Drawing.Size(397, 24);
            this.ewtxtAbreviatura.TabIndex = 10;
            // 
            // ewlblLocalizacion
            // 
            this.ewlblLocalizacion.AutoSize = true;
            this.ewlblLocalizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLocalizacion.Location = new System.Drawing.Point(548, 6);
            this.ewlblLocalizacion.Name = "ewlblLocalizacion";
            this.ewlblLocalizacion.Size = new System.Drawing.Size(81, 17);
            this.ewlblLocalizacion.TabIndex = 11;
            this.ewlblLocalizacion.Text = "Localización:";
            // 
            // ewtxtLocalizacion
            // 
            this.ewtxtLocalizacion._CanChangeStyle = false;
            this.ewtxtLocalizacion._NoMostrarTecladoTactil = false;
            this.ewtxtLocalizacion._PasswordChar = '\0';
            this.ewtxtLocalizacion._SoloNumeros = false;
            this.ewtxtLocalizacion._Tactil_Teclat_Numeric = false;
            this.ewtxtLocalizacion._Tooltip = "";
            this.ewtxtLocalizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtLocalizacion.Location = new System.Drawing.Point(668, 2);
            this.ewtxtLocalizacion.Name = "ewtxtLocalizacion";
            this.ewtxtLocalizacion.Size = new System.Drawing.Size(205, 24);
            this.ewtxtLocalizacion.TabIndex = 11;
            // 
            // ewFlowPanelGeneralesImpuestos
            // 
            this.ewFlowPanelGeneralesImpuestos.AutoSize = true;
            this.ewFlowPanelGeneralesImpuestos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGeneralesImpuestos.Controls.Add(this.ewPanelGeneralesImpuestos);
            this.ewFlowPanelGeneralesImpuestos.Controls.Add(this.ewpanelTipoIVA);
            this.ewFlowPanelGeneralesImpuestos.Controls.Add(this.ewpanelGrupoIVA);
            this.ewFlowPanelGeneralesImpuestos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGeneralesImpuestos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGeneralesImpuestos.Location = new System.Drawing.Point(5, 251);
            this.ewFlowPanelGeneralesImpuestos.Name = "ewFlowPanelGeneralesImpuestos";
            this.ewFlowPanelGeneralesImpuestos.Size = new System.Drawing.Size(885, 95);
            this.ewFlowPanelGeneralesImpuestos.TabIndex = 5;
            // 
            // ewPanelGeneralesImpuestos
            // 
            this.ewPanelGeneralesImpuestos._Panel.AllowDrop = true;
            this.ewPanelGeneralesImpuestos._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelGeneralesImpuestos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGeneralesImpuestos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesImpuestos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelGeneralesImpuestos._Panel.Name = "_Panel";
            this.ewPanelGeneralesImpuestos._Panel.Size = new System.Drawing.Size(885, 65535);
            this.ewPanelGeneralesImpuestos._Panel.TabIndex = 1;
            this.ewPanelGeneralesImpuestos._Titulo = "Impuestos";
            this.ewPanelGeneralesImpuestos.AllowDrop = true;
            this.ewPanelGeneralesImpuestos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneralesImpuestos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneralesImpuestos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesImpuestos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneralesImpuestos.Name = "ewPanelGeneralesImpuestos";
            this.ewPanelGeneralesImpuestos.Size = new System.Drawing.Size(885, 25);
            this.ewPanelGeneralesImpuestos.TabIndex = 0;
            this.ewPanelGeneralesImpuestos.TabStop = false;
            // 
            // ewpanelTipoIVA
            // 
            this.ewpanelTipoIVA.AutoSize = true;
            this.ewpanelTipoIVA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoIVA.Controls.Add(this.ewchkISP);
            this.ewpanelTipoIVA.Controls.Add(this.ewchkNoAplicarRetencion);
            this.ewpanelTipoIVA.Controls.Add(this.txtTipoIVA);
            this.ewpanelTipoIVA.Controls.Add(this.ewlblTipoIVA);
            this.ewpanelTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoIVA.Location = new System.Drawing.Point(3, 28);
            this.ewpanelTipoIVA.Name = "ewpanelTipoIVA";
            this.ewpanelTipoIVA.Size = new System.Drawing.Size(747, 29);
            this.ewpanelTipoIVA.TabIndex = 2;
            // 
            // ewchkISP
            // 
            this.ewchkISP._GuardarEnSettings = false;
            this.ewchkISP._OpcionConfiguracion = "";
            this.ewchkISP.AutoSize = true;
            this.ewchkISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkISP.Location = new System.Drawing.Point(504, 4);
            this.ewchkISP.Name = "ewchkISP";
            this.ewchkISP.Size = new System.Drawing.Size(44, 21);
            this.ewchkISP.TabIndex = 14;
            this.ewchkISP.Text = "ISP";
            this.ewchkISP.UseVisualStyleBackColor = true;
            // 
            // ewchkNoAplicarRetencion
            // 
            this.ewchkNoAplicarRetencion._GuardarEnSettings = false;
            this.ewchkNoAplicarRetencion._OpcionConfiguracion = "";
            this.ewchkNoAplicarRetencion.AutoSize = true;
            this.ewchkNoAplicarRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkNoAplicarRetencion.Location = new System.Drawing.Point(598, 5);
            this.ewchkNoAplicarRetencion.Name = "ewchkNoAplicarRetencion";
            this.ewchkNoAplicarRetencion.Size = new System.Drawing.Size(146, 21);
            this.ewchkNoAplicarRetencion.TabIndex = 15;
            this.ewchkNoAplicarRetencion.Text = "No aplicar retención";
            this.ewchkNoAplicarRetencion.UseVisualStyleBackColor = true;
            // 
            // txtTipoIVA
            // 
            this.txtTipoIVA._Alto_Despleg_Combo = 106;
            this.txtTipoIVA._Ancho_Despleg_Combo = 197;
            this.txtTipoIVA._Autoload_Mante_FirstValue = false;
            this.txtTipoIVA._CaracterAncho = ' ';
            this.txtTipoIVA._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIVA._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIVA._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIVA._ListaTodosCodigos")));
            this.txtTipoIVA._Mostrar_Mensaje = true;
            this.txtTipoIVA._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIVA.Location = new System.Drawing.Point(140, 2);
            this.txtTipoIVA.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIVA.Name = "txtTipoIVA";
            this.txtTipoIVA.Size = new System.Drawing.Size(330, 25);
            this.txtTipoIVA.TabIndex = 13;
            this.txtTipoIVA._MostrarBotonesAdicionales = true;
            // 
            // ewlblTipoIVA
            // 
            this.ewlblTipoIVA.AutoSize = true;
            this.ewlblTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoIVA.Location = new System.Drawing.Point(10, 6);
            this.ewlblTipoIVA.Name = "ewlblTipoIVA";
            this.ewlblTipoIVA.Size = new System.Drawing.Size(79, 17);
            this.ewlblTipoIVA.TabIndex = 12;
            this.ewlblTipoIVA.Text = "Tipo de IVA:";
            // 
            // ewpanelGrupoIVA
            // 
            this.ewpanelGrupoIVA.AutoSize = true;
            this.ewpanelGrupoIVA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGrupoIVA.Controls.Add(this.txtGrupoIva);
            this.ewpanelGrupoIVA.Controls.Add(this.ewchkIVAIncluido);
            this.ewpanelGrupoIVA.Controls.Add(this.ewlblGrupoIVA);
            this.ewpanelGrupoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrupoIVA.Location = new System.Drawing.Point(3, 63);
            this.ewpanelGrupoIVA.Name = "ewpanelGrupoIVA";
            this.ewpanelGrupoIVA.Size = new System.Drawing.Size(602, 29);
            this.ewpanelGrupoIVA.TabIndex = 2;
            // 
            // txtGrupoIva
            // 
            this.txtGrupoIva._Alto_Despleg_Combo = 106;
            this.txtGrupoIva._Ancho_Despleg_Combo = 229;
            this.txtGrupoIva._Autoload_Mante_FirstValue = false;
            this.txtGrupoIva._CaracterAncho = ' ';
            this.txtGrupoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrupoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupoIva._ListaTodosCodigos")));
            this.txtGrupoIva._Mostrar_Mensaje = true;
            this.txtGrupoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrupoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoIva.Location = new System.Drawing.Point(140, 2);
            this.txtGrupoIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrupoIva.Name = "txtGrupoIva";
            this.txtGrupoIva.Size = new System.Drawing.Size(330, 25);
            this.txtGrupoIva.TabIndex = 16;
            // 
            // ewchkIVAIncluido
            // 
            this.ewchkIVAIncluido._GuardarEnSettings = false;
            this.ewchkIVAIncluido._OpcionConfiguracion = "";
            this.ewchkIVAIncluido.AutoSize = true;
            this.ewchkIVAIncluido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkIVAIncluido.Location = new System.Drawing.Point(504, 4);
            this.ewchkIVAIncluido.Name = "ewchkIVAIncluido";
            this.ewchkIVAIncluido.Size = new System.Drawing.Size(95, 21);
            this.ewchkIVAIncluido.TabIndex = 17;
            this.ewchkIVAIncluido.Text = "IVA incluido";
            this.ewchkIVAIncluido.UseVisualStyleBackColor = true;
            // 
            // ewlblGrupoIVA
            // 
            this.ewlblGrupoIVA.AutoSize = true;
            this.ewlblGrupoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGrupoIVA.Location = new System.Drawing.Point(10, 6);
            this.ewlblGrupoIVA.Name = "ewlblGrupoIVA";
            this.ewlblGrupoIVA.Size = new System.Drawing.Size(90, 17);
            this.ewlblGrupoIVA.TabIndex = 1;
            this.ewlblGrupoIVA.Text = "Grupo de IVA:";
            // 
            // ewFlowPanelGeneralesOpciones
            // 
            this.ewFlowPanelGeneralesOpciones.AutoSize = true;
            this.ewFlowPanelGeneralesOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGeneralesOpciones.Controls.Add(this.ewPanelGeneralesOpciones);
            this.ewFlowPanelGeneralesOpciones.Controls.Add(this.ewpanelChecks);
            this.ewFlowPanelGeneralesOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGeneralesOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGeneralesOpciones.Location = new System.Drawing.Point(5, 352);
            this.ewFlowPanelGeneralesOpciones.Name = "ewFlowPanelGeneralesOpciones";
            this.ewFlowPanelGeneralesOpciones.Size = new System.Drawing.Size(885, 59);
            this.ewFlowPanelGeneralesOpciones.TabIndex = 8;
            // 
            // ewPanelGeneralesOpciones
            // 
            this.ewPanelGeneralesOpciones._Panel.AllowDrop = true;
            this.ewPanelGeneralesOpciones._Panel.AutoSize = true;
            this.ewPanelGeneralesOpciones._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelGeneralesOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelGeneralesOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGeneralesOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelGeneralesOpciones._Panel.Name = "_Panel";
            this.ewPanelGeneralesOpciones._Panel.Size = new System.Drawing.Size(885, 25);
            this.ewPanelGeneralesOpciones._Panel.TabIndex = 1;
            this.ewPanelGeneralesOpciones._Titulo = "Opciones";
            this.ewPanelGeneralesOpciones.AllowDrop = true;
            this.ewPanelGeneralesOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneralesOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneralesOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneralesOpciones.Name = "ewPanelGeneralesOpciones";
            this.ewPanelGeneralesOpciones.Size = new System.Drawing.Size(885, 25);
            this.ewPanelGeneralesOpciones.TabIndex = 9;
            this.ewPanelGeneralesOpciones.TabStop = false;
            // 
            // ewpanelChecks
            // 
            this.ewpanelChecks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelChecks.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanelChecks.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelChecks.Location = new System.Drawing.Point(3, 28);
            this.ewpanelChecks.Name = "ewpanelChecks";
            this.ewpanelChecks.Size = new System.Drawing.Size(873, 28);
            this.ewpanelChecks.TabIndex = 6;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewchkTyC);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewchkSeries);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewchkPartidas);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewchkUbicacion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewchkInternet);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(873, 28);
            this.ewFlowLayoutPanel1.TabIndex = 22;
            // 
            // ewchkTyC
            // 
            this.ewchkTyC._GuardarEnSettings = false;
            this.ewchkTyC._OpcionConfiguracion = "";
            this.ewchkTyC.AutoSize = true;
            this.ewchkTyC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkTyC.Location = new System.Drawing.Point(3, 3);
            this.ewchkTyC.Name = "ewchkTyC";
            this.ewchkTyC.Size = new System.Drawing.Size(207, 21);
            this.ewchkTyC.TabIndex = 18;
            this.ewchkTyC.Text = "Tratamiento de tallas y colores";
            this.ewchkTyC.UseVisualStyleBackColor = true;
            // 
            // ewchkSeries
            // 
            this.ewchkSeries._GuardarEnSettings = false;
            this.ewchkSeries._OpcionConfiguracion = "";
            this.ewchkSeries.AutoSize = true;
            this.ewchkSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkSeries.Location = new System.Drawing.Point(216, 3);
            this.ewchkSeries.Name = "ewchkSeries";
            this.ewchkSeries.Size = new System.Drawing.Size(154, 21);
            this.ewchkSeries.TabIndex = 19;
            this.ewchkSeries.Text = "Tratamiento de series";
            this.ewchkSeries.UseVisualStyleBackColor = true;
            // 
            // ewchkPartidas
            // 
            this.ewchkPartidas._GuardarEnSettings = false;
            this.ewchkPartidas._OpcionConfiguracion = "";
            this.ewchkPartidas.AutoSize = true;
            this.ewchkPartidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkPartidas.Location = new System.Drawing.Point(376, 3);
            this.ewchkPartidas.Name = "ewchkPartidas";
            this.ewchkPartidas.Size = new System.Drawing.Size(168, 21);
            this.ewchkPartidas.TabIndex = 20;
            this.ewchkPartidas.Text = "Tratamiento de partidas";
            this.ewchkPartidas.UseVisualStyleBackColor = true;
            // 
            // ewchkUbicacion
            // 
            this.ewchkUbicacion._GuardarEnSettings = false;
            this.ewchkUbicacion._OpcionConfiguracion = "";
            this.ewchkUbicacion.AutoSize = true;
            this.ewchkUbicacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkUbicacion.Location = new System.Drawing.Point(550, 3);
            this.ewchkUbicacion.Name = "ewchkUbicacion";
            this.ewchkUbicacion.Size = new System.Drawing.Size(188, 21);
            this.ewchkUbicacion.TabIndex = 21;
            this.ewchkUbicacion.Text = "Tratamiento de ubicaciones";
            this.ewchkUbicacion.UseVisualStyleBackColor = true;
            // 
            // ewchkInternet
            // 
            this.ewchkInternet._GuardarEnSettings = false;
            this.ewchkInternet._OpcionConfiguracion = "";
            this.ewchkInternet.AutoSize = true;
            this.ewchkInternet.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkInternet.Location = new System.Drawing.Point(744, 3);
            this.ewchkInternet.Name = "ewchkInternet";
            this.ewchkInternet.Size = new System.Drawing.Size(121, 21);
            this.ewchkInternet.TabIndex = 22;
            this.ewchkInternet.Text = "Publicar internet";
            this.ewchkInternet.UseVisualStyleBackColor = true;
            // 
            // ArticulosPaginaGeneralGenerales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelGenerales);
            this.Name = "ArticulosPaginaGeneralGenerales";
            this.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelGenerales.ResumeLayout(false);
            this.ewFlowPanelGenerales.PerformLayout();
            this.ewFlowPanelGeneralesDatos.ResumeLayout(false);
            this.ewFlowPanelGeneralesDatos.PerformLayout();
            this.ewPanelGeneralesDatos.ResumeLayout(false);
            this.ewpanelMarca.ResumeLayout(false);
            this.ewpanelMarca.PerformLayout();
            this.ewpanelFamilia.ResumeLayout(false);
            this.ewpanelFamilia.PerformLayout();
            this.ewpanelSubfamilia.ResumeLayout(false);
            this.ewpanelSubfamilia.PerformLayout();
            this.ewpanelCarac.ResumeLayout(false);
            this.ewpanelCarac.PerformLayout();
            this.ewpanelFechas.ResumeLayout(false);
            this.ewpanelFechas.PerformLayout();
            this.ewpanelAbreviatura.ResumeLayout(false);
            this.ewpanelAbreviatura.PerformLayout();
            this.ewFlowPanelGeneralesImpuestos.ResumeLayout(false);
            this.ewFlowPanelGeneralesImpuestos.PerformLayout();
            this.ewPanelGeneralesImpuestos.ResumeLayout(false);
            this.ewpanelTipoIVA.ResumeLayout(false);
            this.ewpanelTipoIVA.PerformLayout();
            this.ewpanelGrupoIVA.ResumeLayout(false);
            this.ewpanelGrupoIVA.PerformLayout();
            this.ewFlowPanelGeneralesOpciones.ResumeLayout(false);
            this.ewPanelGeneralesOpciones.ResumeLayout(false);
            this.ewPanelGeneralesOpciones.PerformLayout();
            this.ewpanelChecks.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
