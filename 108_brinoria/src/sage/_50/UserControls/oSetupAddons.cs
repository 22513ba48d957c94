/*
 * Shows a catalogue of add-ons as a grid of ctAddon cards, with a search box, a type combo and
 * four page radio buttons, and records the add-ons the user acts on. _Load prepares the header,
 * creates the SetupAddons helper and fills the type combo, then hooks events, waits for the helper
 * to finish loading and, unless in widget mode, calls GetAddons. GetAddons builds a filter string
 * from the search text, combo and checked page, asks SetupAddons for a DataTable, and lays out one
 * card per row in a table whose column count follows the control's width. Cards report actions
 * through _Click_Accion_Addon into _oDicAddons, which the modification properties read.
 */
namespace sage._50.UserControls
{
    using brinoria.objetos;
    using brinoria.enumerations;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.formul;
    using brinoria.db;
    using brinoria.@global;
    using brinoria.ewbase.Clases;
    using brinoria.functions;
    using brinoria.ewbase;

    public class oSetupAddons : UserControl
    {
        /// <summary>
        /// Set from radioButtonActivados inside FiltroAddons and then passed to _ObtenerAddons, so
        /// FiltroAddons must run first.
        /// </summary>
        private bool _lAddonsInstal = false;

        /// <summary>
        /// Rows returned by SetupAddons for the current filter; each row becomes one ctAddon card.
        /// </summary>
        private DataTable _dtAddons;

        private bool _lWidget = false;

        /// <summary>
        /// Created in PrepararControl; null until then, which makes the radio handler and
        /// WaitLoaded do nothing.
        /// </summary>
        public SetupAddons _oControlAddons;

        private Forms.frmSetupAddons _oFormAddons;

        /// <summary>
        /// Maps each type combo caption to the numeric type code that FiltroAddons writes into the
        /// filter; 0 means no type clause.
        /// </summary>
        private Dictionary<string, int> _oDicTipo = new Dictionary<string, int>();

        /// <summary>
        /// Add-ons the user acted on, keyed by their bd value; a later action on the same key
        /// replaces the earlier one.
        /// </summary>
        private Dictionary<string, _Addon> _oDicAddons = new Dictionary<string, _Addon>();

        /// <summary>
        /// Trimmed search text that was last applied; FiltroChanged compares the text box against
        /// it.
        /// </summary>
        private string _cFiltro = string.Empty;

        /// <summary>
        /// Card columns in the grid, recomputed from the control width by RevisarNumeroColumnas and
        /// never below 1.
        /// </summary>
        private int _nColumnas = 2;

        /// <summary>
        /// Size given to every card; its width plus _nAnchoOffset sets how many columns fit.
        /// </summary>
        private Size _oSizeFichaAddon = new Size(460, 238);

        private int _nAnchoOffset = 8;

        private int _nAltoOffset = 8;

        private bool _lPrimerLoad = true;

        public Color _TituloBackColor = Color.FromArgb(60, 65, 78);

        /// <summary>
        /// When true and the Destacados page is checked, FiltroAddons narrows the list to the one
        /// add-on in _Addon and _Articulo.
        /// </summary>
        private bool _lFiltrar;

        #region constructor
        public oSetupAddons()
        {
            this.InitializeComponent();
        }

        #endregion constructor

        #region public
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _Widget
        {
            get { return this._lWidget; }
            set { this._lWidget = value; }
        }

        /// <summary>
        /// Setting this also docks the card grid, so the value takes effect at once.
        /// </summary>
        public DockStyle _DockAddons
        {
            get { return this._oDockAddons; }
            set
            {
                this._oDockAddons = value;
                ewtlpAddons.Dock = value;
            }
        }

        /// <summary>
        /// Setting this also pads the card grid.
        /// </summary>
        public Padding _PaddingAddons
        {
            get { return this._oPaddingAddons; }
            set {
                this._oPaddingAddons = value;
                ewtlpAddons.Padding = value;
            }
        }

        public bool _Posicionar
        {
            set { }
        }

        /// <summary>
        /// Copied into SetupAddons by PrepararControl, so it must be set before _Load to have an
        /// effect.
        /// </summary>
        public bool _ModoSeleccion
        {
            get { return this._lModoSeleccion; }
            set { this._lModoSeleccion = value; }
        }

        /// <summary>
        /// Passed to the SetupAddons constructor in PrepararControl, so assign it before _Load.
        /// </summary>
        public Forms.frmSetupAddons _FormAddons
        {
            get { return this._oFormAddons; }
            set
            {
                _oFormAddons = value;
            }
        }

        /// <summary>
        /// Waits for the helper to finish loading, then selects the combo item only when the index
        /// is below the item count; a larger index is ignored.
        /// </summary>
        internal int _SelectedIndex
        {
            set
            {
                WaitLoaded();

                if (ewcmbTipoAddon.Items.Count > value)
                {
                    ewcmbTipoAddon.SelectedIndex = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal bool _Filtrar
        {
            get { return this._lFiltrar; }
            set { this._lFiltrar = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal string _Articulo
        {
            get { return _cArticulo; }
            set { this._cArticulo = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal string _Addon
        {
            get { return _cAddon; }
            set { this._cAddon = value; }
        }

        /// <summary>
        /// Waits for loading, then checks the page's radio button without raising its handler, so
        /// no reload happens here.
        /// </summary>
        protected internal PaginaSeleccionAddons _SelectedPage
        {
            set
            {
                WaitLoaded();

                switch (value)
                {
                    case PaginaSeleccionAddons.Destacados:
                        SeleccionarPagina(radioButtonDestacados);
                        break;

                    case PaginaSeleccionAddons.Disponibles:
                        SeleccionarPagina(radioButtonDisponibles);
                        break;

                    case PaginaSeleccionAddons.Activados:
                        SeleccionarPagina(radioButtonActivados);
                        break;
                }
            }
        }

        /// <summary>
        /// The add-ons the cards reported through Click_Accion_Addon.
        /// </summary>
        protected internal Dictionary<string, _Addon> _AddonsInstalacion
        {
            get { return _oDicAddons; }
        }

        /// <summary>
        /// True once any card has reported an action; false after Dispose, which sets the
        /// dictionary to null.
        /// </summary>
        public bool _AddonsModificados
        {
            get
            {
                return _oDicAddons != null && _oDicAddons.Count > 0;
            }
        }

        /// <summary>
        /// True only when the sole recorded add-on has the key TPV.
        /// </summary>
        public bool _AddonModificadoTPV
        {
            get
            {
                return _oDicAddons != null && _oDicAddons.Count == 1 && _oDicAddons.ContainsKey("TPV");
            }
        }

        #endregion public

        #region private

        /// <summary>
        /// Hooks resize, the type combo, Enter in the search box, the search button and the four
        /// radio buttons; _Load calls it after PrepararControl, so the combo selection made there
        /// does not trigger a load.
        /// </summary>
        private void SubscripcionEventos()
        {
            this.Resize += OSetupAddons_Resize;
            ewcmbTipoAddon.SelectedValueChanged += GetTipoAddon;
            ewtextboxBusqueda.KeyPress += this.EwtextboxBusqueda_KeyPress;
            ewbuttonBusqueda.Click += Buscar_Click;
            SubscripcionEventosRadioButtons();
        }

        private void SubscripcionEventosRadioButtons()
        {
            this.radioButtonDestacados.CheckedChanged += RadioButtonOpcion_CheckedChanged;
            this.radioButtonDisponibles.CheckedChanged += RadioButtonOpcion_CheckedChanged;
            this.radioButtonActivados.CheckedChanged += RadioButtonOpcion_CheckedChanged;
            this.radioButtonTodos.CheckedChanged += RadioButtonOpcion_CheckedChanged;
        }

        /// <summary>
        /// Reverses SubscripcionEventos; Dispose calls it.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            this.Resize -= OSetupAddons_Resize;
            ewcmbTipoAddon.SelectedValueChanged -= GetTipoAddon;
            ewbuttonBusqueda.Click -= Buscar_Click;
                ewtextboxBusqueda.KeyPress -= this.EwtextboxBusqueda_KeyPress;

                CancelarSubscripcionEventosRadioButtons();
        }

        private void CancelarSubscripcionEventosRadioButtons()
        {
            this.radioButtonDestacados.CheckedChanged -= RadioButtonOpcion_CheckedChanged;
            this.radioButtonDisponibles.CheckedChanged -= RadioButtonOpcion_CheckedChanged;
            this.radioButtonActivados.CheckedChanged -= RadioButtonOpcion_CheckedChanged;
            this.radioButtonTodos.CheckedChanged -= RadioButtonOpcion_CheckedChanged;
        }

        /// <summary>
        /// Only Enter applies the search; other keys just edit the text.
        /// </summary>
        private void EwtextboxBusqueda_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Filtrar();
            }
        }

        private void Buscar_Click(object sender, EventArgs e)
        {
            Filtrar();
        }

        /// <summary>
        /// Reloads only when the trimmed text differs from the last applied filter, so pressing
        /// Enter twice with the same text fetches once.
        /// </summary>
        private void Filtrar()
        {
            if (FiltroChanged())
            {
                GetAddons();
            }
        }

        /// <summary>
        /// Stores the new trimmed text as the applied filter when it differs and reports whether it
        /// did.
        /// </summary>
        private bool FiltroChanged()
        {
            string lcText = ewtextboxBusqueda.Text.Trim();

            if (lcText != _cFiltro)
            {
                _cFiltro = lcText;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the grid from the existing cards (GetAddons with tlResize) when
        /// RevisarNumeroColumnas reports a change.
        /// </summary>
        private void OSetupAddons_Resize(object sender, EventArgs e)
        {
            if (RevisarNumeroColumnas())
            {
                this.GetAddons(true);
            }
            else
            {

                int lnAnchoColumna = (ewtlpAddons.Size.Width - SystemInformation.VerticalScrollBarWidth) - (_nColumnas * _nAnchoOffset / _nColumnas);
                int lnNumcols = ewtlpAddons.ColumnStyles.Count <= this._nColumnas ? ewtlpAddons.ColumnStyles.Count : this._nColumnas;

                if (Math.Abs((ewtlpAddons.ColumnStyles[0].Width - lnAnchoColumna)) > 2)
                {
                    for (int li = 1; li <= lnNumcols; li++)
                    {
                        ewtlpAddons.ColumnStyles[li - 1].Width = lnAnchoColumna;
                    }
                }
            }
        }

        /// <summary>
        /// Computes how many cards fit across: (width - scroll bar - 10) / (card width + offset).
        /// With a width of 983 and a 17-pixel scroll bar, 956 / 468 gives 2 columns; any result
        /// under 1 becomes 1.
        /// </summary>
        private bool RevisarNumeroColumnas()
        {
            bool llResult = true;

            int lnColumns;
            lnColumns = (this.Size.Width - SystemInformation.VerticalScrollBarWidth - 10) / (_oSizeFichaAddon.Width + _nAnchoOffset);

            if (lnColumns < 1)
            {
                lnColumns = 1;
            }

            if (lnColumns != _nColumnas)
            {
                _nColumnas = lnColumns;
                llResult = true;
            }

            return llResult;
        }

        /// <summary>
        /// Must run before PrepararComboTipoAddon, which reads _oControlAddons.
        /// </summary>
        private void PrepararControl()
        {
            ewcmbTipoAddon.DropDownStyle = ComboBoxStyle.DropDownList;

            // The first row of the outer layout is 60 pixels high in widget mode and collapsed to
            // 0 otherwise.
            var lnRevisionControl = _lWidget ? 60 : 0;
            if (ewtlpContenedorAddons.RowStyles[0].Height != lnRevisionControl) ewtlpContenedorAddons.RowStyles[0].Height = lnRevisionControl;

            ewbuttonBusqueda.Image = brinoria.images.Properties.Resources.search_16;

            this._oControlAddons = new SetupAddons(this._oFormAddons);
            this._oControlAddons._ModoSeleccion = this._lModoSeleccion;

            PrepararComboTipoAddon();
        }

        /// <summary>
        /// Fills the type captions and codes; Personalizables (code 3) is added only when
        /// FuncsPlaya._EsAzureEntorno returns false.
        /// </summary>
        private void PopulateTiposAddons()
        {
            _oDicTipo.Clear();
            _oDicTipo.Add("Todos los tipos", 0);
            _oDicTipo.Add("Incluidos", 1);
            _oDicTipo.Add("Contratables", 2);
            // Same condition as in PrepararBotonInfo, so the combo and the info text list the same
            // types.
            if (!brinoria.functions.FuncsPlaya._EsAzureEntorno())
                _oDicTipo.Add("Personalizables", 3);
            _oDicTipo.Add("Complementarios", 6);
        }

        /// <summary>
        /// Builds the information text for btInfo, inserting the product name read from the
        /// wc_nameproducto global variable.
        /// </summary>
        private void PrepararBotonInfo()
        {
            string lcNameProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
            TextoInformacion loTexto = new TextoInformacion();
            loTexto._Titulo = "Tipos de Add-on";
            List<string> laTextoParrafos = new List<string>();
            laTextoParrafos.Add(String.Format("En {0} dispones de diferentes Add-ons que añaden nuevas funcionalidades o servicios a la aplicación y que facilitarán la gestión de tu negocio.", lcNameProducto));
            laTextoParrafos.Add("Existen diferentes tipos de Add-on que podrás filtrar mediante el desplegable de Tipo de Add-on:");
            laTextoParrafos.Add("  – Incluidos: Add-ons que están incluidos en tu producto y podrás activar sin coste.");
            laTextoParrafos.Add("  – Contratables: Add-ons que es necesario contratar previamente para poder activarlos.");
            if (!brinoria.functions.FuncsPlaya._EsAzureEntorno())
                laTextoParrafos.Add("  – Personalizables: Add-ons que permiten que se hagan adaptaciones a medida de la aplicación.");
            laTextoParrafos.Add(String.Format("  – Complementarios: Add-ons desarrollados por ISV's de Sage y add-ons de personalización base que podrás contratar y usar en {0}. En algunos casos se incluirá un periodo de prueba para evaluar si se adaptan a tus necesidades y te interesa contratarlos.", lcNameProducto));
            laTextoParrafos.Add("");
            laTextoParrafos.Add(String.Format("Ten en cuenta que la disponibilidad de los Add-ons depende del sabor de {0}.", lcNameProducto));
            loTexto._TextoParrafos = laTextoParrafos;

            btInfo._TextoInformacion = loTexto;
        }

        /// <summary>
        /// Fills the combo from _oDicTipo and picks the starting entry; events are not yet hooked
        /// when _Load calls this, so the selection does not load add-ons.
        /// </summary>
        private void PrepararComboTipoAddon()
        {
            PopulateTiposAddons();

            PrepararBotonInfo();

            foreach (var item in _oDicTipo)
            {
                ewcmbTipoAddon.Items.Add(item.Key);
            }

            int lnType = 0;

            if (this._oControlAddons._ModoSeleccion)
            {
                WaitLoaded();
                SeleccionarPagina(radioButtonTodos);

            }

            // When SetupAddons reports a load error the second combo entry is selected and both
            // the combo and the search button are disabled.
            lnType = this._oControlAddons._lCargaError ? 1 : lnType;

            ewcmbTipoAddon.SelectedIndex = lnType;

            if (this._oControlAddons._lCargaError)
            {
                ewcmbTipoAddon.Enabled = false;
                ewbuttonBusqueda.Enabled = false;
            }
        }

        /// <summary>
        /// Unhooks the radio handlers while checking the button so RadioButtonOpcion_CheckedChanged
        /// does not reload, then bolds it and hooks them back.
        /// </summary>
        private void SeleccionarPagina(ewradiobuttonTabMante toRadioButton)
        {
            CancelarSubscripcionEventosRadioButtons();

            toRadioButton.Checked = true;
            toRadioButton.Font = new Font(radioButtonTodos.Font, FontStyle.Bold);
            SubscripcionEventosRadioButtons();
        }

        /// <summary>
        /// Ignored until _oControlAddons exists. The newly checked button is bolded and reloads;
        /// the one being unchecked goes back to regular.
        /// </summary>
        private void RadioButtonOpcion_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is ewradiobuttonTabMante && this._oControlAddons != null)
            {
                ewradiobuttonTabMante lo = (ewradiobuttonTabMante)sender;

                if (lo.Checked)
                {
                    lo.Font = new Font(lo.Font, FontStyle.Bold);

                    // Takes up any search text typed but not yet applied; its result is not needed
                    // because the page change always reloads.
                    FiltroChanged();
                    GetAddons();
                }
                else
                {
                    lo.Font = new Font(lo.Font, FontStyle.Regular);
                }
            }
        }

        private void GetTipoAddon(object sender, EventArgs e)
        {
            GetAddons();
        }

        /// <summary>
        /// Removes the cards and the old row and column styles; the cards are not disposed here, so
        /// DisposeTarjetasAddons runs first on a full reload and the resize path can re-add them.
        /// </summary>
        private void ClearPanelAddons()
        {
            ewtlpAddons.Controls.Clear();
            ewtlpAddons.RowStyles.Clear();
            ewtlpAddons.ColumnStyles.Clear();
            ewtlpAddons.AutoScroll = false;
        }

        /// <summary>
        /// Takes a list copy first, because disposing a control removes it from the panel's
        /// Controls collection while it is being walked; errors are swallowed.
        /// </summary>
        private void DisposeTarjetasAddons()
        {
            try
            {

                ewtlpAddons.Controls.OfType<ctAddon>().AsEnumerable()
                        .Where(user => !user.IsDisposed).ToList()
                        .ForEach(user =>
                        {
                            CancelarSuscripcionEventoAndDisposeCtAddon(user);
                        });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts installation on the first visible card whose add-on and article match; returns
        /// false for a blank add-on or when no such card exists.
        /// </summary>
        protected internal bool _InstalarAddon(string tcAddon, string tcArticulo)
        {
            if (String.IsNullOrWhiteSpace(tcAddon))
                return false;

            List<ctAddon> lsTarjetas = ewtlpAddons.Controls.OfType<ctAddon>().AsEnumerable().Where(user => user._Addon == tcAddon && user._Articulo == tcArticulo && !user.IsDisposed).ToList();

            if (lsTarjetas != null && lsTarjetas.Count > 0)
            {

                lsTarjetas.First()._Instalar();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Handler for each card's _Click_Accion_Addon; records or replaces the add-on under its bd
        /// key.
        /// </summary>
        private void Click_Accion_Addon(_Addon toAddon)
        {
            if (this._oDicAddons.ContainsKey(toAddon.bd))
            {
                this._oDicAddons[toAddon.bd] = toAddon;
            }
            else
            {
                this._oDicAddons.Add(toAddon.bd, toAddon);
            }
        }

        /// <summary>
        /// Obtiene los Add-ons en bruto puesto que el filtrado depende tanto de _cFiltro como de radioButtonActivados
        /// </summary>
        private void GetAddonsFiltrados()
        {
            // FiltroAddons also sets _lAddonsInstal, which the next call reads, so the order
            // matters.
            string lcFiltrar = FiltroAddons();
            FUNCTIONS._DisposeDatatable(ref _dtAddons);
            _dtAddons = new DataTable();
            _oControlAddons._ObtenerAddons(lcFiltrar, _lAddonsInstal, ref _dtAddons);
        }

        /// <summary>
        /// Full reload when tlResize is false: refetch rows, dispose old cards and build new ones.
        /// With tlResize the existing cards are kept and only re-placed on a grid sized for the new
        /// column count. The owning form's screen is locked while it is visible.
        /// </summary>
        private void GetAddons(bool tlResize = false)
        {
            int lnCont = 0;

            int lnRows = 0;

            List<ctAddon> lsTarjetas = new List<ctAddon>();

            FormBase loForm = null;
            Form form = FindForm();
            if (form != null)
            {
                loForm = (FormBase)form;
                if (loForm != null && loForm.Visible)
                    loForm?._LockScreen(true);
            }

            if (tlResize)
            {
                lsTarjetas = ewtlpAddons.Controls.OfType<ctAddon>().AsEnumerable().Where(user => !user.IsDisposed).ToList();
            }
            else
            {
                GetAddonsFiltrados();
                if (_lPrimerLoad)
                {
                    if (!this._lModoSeleccion && _dtAddons != null && _dtAddons.Rows.Count == 0)
                    {
                        _lPrimerLoad = false;
                        SeleccionarPagina(radioButtonTodos);
                        GetAddonsFiltrados();
                    }
                }
            }

            _lPrimerLoad = false;

            if (!tlResize)
                DisposeTarjetasAddons();

            ClearPanelAddons();

            if (_dtAddons == null)
                return;

            int lnNumerAddons = _dtAddons.Rows.Count;

            if (!tlResize)
                RevisarNumeroColumnas();

            // Rows needed for the cards, rounded up: 5 add-ons in 2 columns give ceil(2.5) = 3
            // rows.
            lnRows = Convert.ToInt32(Math.Ceiling((double)lnNumerAddons / this._nColumnas));

            ewtlpAddons.RowCount = lnRows;
            ewtlpAddons.ColumnCount = _nColumnas;

            // With more than 3 rows the width minus the scroll bar is split evenly between the
            // columns; otherwise a single absolute column of card width plus offset (468) is
            // added.
            if (lnRows > 3)
            {
                int lnColumnwidth = ewtlpAddons.Size.Width - SystemInformation.VerticalScrollBarWidth;
                for (int li = 1; li <= _nColumnas; li++)
                {
                    ewtlpAddons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, lnColumnwidth / _nColumnas));
                }
            }
            else
            {
                ewtlpAddons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _oSizeFichaAddon.Width + _nAnchoOffset));
            }

            for (lnCont = 0; lnCont < lnRows; lnCont++)
            {
                // Each row is the card height plus the vertical offset plus 10, which is 256
                // pixels with the default values.
                ewtlpAddons.RowStyles.Add(new RowStyle(SizeType.Absolute, _oSizeFichaAddon.Height + _nAltoOffset + 10));
            }

            // On a full reload the list is empty, so the ForEach below does nothing; a resize
            // while hidden disposes the old cards and builds new ones from _dtAddons.
            if (tlResize && this.Visible)
            {
                ReuseTarjetasAddons(lsTarjetas);
            }
            else
            {
                lsTarjetas.ForEach(CancelarSuscripcionEventoAndDisposeCtAddon);
                AddTarjetasAddons();
            }

            if (loForm != null && loForm.Visible)
                loForm?._LockScreen(false);

            // ClearPanelAddons turned scrolling off, so it is turned back on after the grid is
            // filled.
            ScrollBars();
        }

        /// <summary>
        /// Creates one card per row of _dtAddons, hooks its action event and places it in the next
        /// cell; a failing Add skips that card.
        /// </summary>
        private void AddTarjetasAddons()
        {
            int lnColumn = 0;
            int lnRow = 0;
            foreach (DataRow toRow in _dtAddons.Rows)
            {
                ctAddon loctAddon = new ctAddon(toRow, this);
                loctAddon.Size = _oSizeFichaAddon;
                loctAddon.BackColor = Color.FromArgb(211, 216, 218);
                loctAddon._Click_Accion_Addon += Click_Accion_Addon;
                try
                {
                    ewtlpAddons.Controls.Add(loctAddon, lnColumn, lnRow);
                    IdColumnRow(ref lnColumn, ref lnRow);
                }
                catch (Exception lo)
                {
                    var lcMessage = lo.Message;
                }
            }
        }

        /// <summary>
        /// Places existing cards back in order on the rebuilt grid without creating new ones.
        /// </summary>
        private void ReuseTarjetasAddons(List<ctAddon> tstTarjetas)
        {
            int lnColumn = 0;
            int lnRow = 0;

            foreach (ctAddon loctAddon in tstTarjetas)
            {
                try
                {
                    ewtlpAddons.Controls.Add(loctAddon, lnColumn, lnRow);
                    IdColumnRow(ref lnColumn, ref lnRow);
                }
                catch (Exception lo)
                {
                    var lcMessage = lo.Message;
                }
            }
        }

        /// <summary>
        /// Advances to the next cell left to right, wrapping to a new row: with 2 columns, (0,0)
        /// goes to (1,0), then to (0,1).
        /// </summary>
        private void IdColumnRow(ref int tnColumn, ref int tnRow)
        {
            tnColumn++;

            if (tnColumn > _nColumnas - 1)
            {
                tnColumn = 0;
                tnRow++;
            }
        }

        /// <summary>
        /// Unhooks the action event before disposing so the card no longer calls back into this
        /// control; any error is ignored.
        /// </summary>
        private void CancelarSuscripcionEventoAndDisposeCtAddon(ctAddon toctAddon)
        {
            try
            {
                toctAddon._Click_Accion_Addon -= Click_Accion_Addon;
                toctAddon.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// Reserves room for the vertical scroll bar on the right so cards are not covered.
        /// </summary>
        private void ScrollBars()
        {
            ewtlpAddons.Padding = new Padding(ewtlpAddons.Padding.Left, ewtlpAddons.Padding.Top, SystemInformation.VerticalScrollBarWidth, ewtlpAddons.Padding.Bottom);
            ewtlpAddons.AutoScroll = true;
        }

        /// <summary>
        /// Builds the row filter passed to SetupAddons from the search text, the combo type and the
        /// checked page, joining the parts with AND. For example, the text "caja" with Disponibles
        /// checked and no type gives " (nombre like '%caja%'   OR (palabras like '%caja%' ) ...)
        /// AND (instalado = false AND disponible = 1) ".
        /// </summary>
        private string FiltroAddons()
        {
            string lcFilter = string.Empty;
            string lcTipo = Convert.ToString(ewcmbTipoAddon.SelectedItem);
            // An empty combo selection means type 0, so no type clause is added.
            int lnAddonType = !String.IsNullOrEmpty(lcTipo) ? _oDicTipo[lcTipo] : 0;
            _lAddonsInstal = radioButtonActivados.Checked;

            if (!String.IsNullOrEmpty(_cFiltro))
            {
                // The name is matched on the lower-cased whole text, while FiltroPalabrasCampos
                // matches each word as typed.
                string lcCampoBusqueda = EscaparComillas(_cFiltro.ToLower());
                string lcWhereFiltro = FiltroPalabrasCampos();
                lcFilter = " (nombre like '%" + lcCampoBusqueda + "%'  " + lcWhereFiltro + ") ";
            }

            if (lnAddonType > 0)
            {
                lcFilter += (String.IsNullOrWhiteSpace(lcFilter) ? "" : " AND") + " ( tipo = " + DB.SQLString(lnAddonType);
                // For type 1 the clause also accepts types 4 and 5 inside the same parentheses.
                lcFilter += (lnAddonType == 1 && !String.IsNullOrWhiteSpace(lcFilter)) ? " OR (tipo = '5' OR tipo = '4') " : "";
                lcFilter += ")";
            }

            if (this.radioButtonDestacados.Checked)
            {
                lcFilter += (String.IsNullOrWhiteSpace(lcFilter) ? "" : "AND") + " (destacado = 1 OR destacadoversiomin) ";
            }
            else if (this.radioButtonDisponibles.Checked)
            {
                lcFilter += (String.IsNullOrWhiteSpace(lcFilter) ? "" : "AND") + " (instalado = false AND disponible = 1) ";
            }

            // Narrowing to one add-on applies only on the Destacados page with _Filtrar set and a
            // non-blank _Addon.
            if (this.radioButtonDestacados.Checked && this._lFiltrar && !String.IsNullOrWhiteSpace(_cAddon))
            {
                lcFilter += (String.IsNullOrWhiteSpace(lcFilter) ? "" : "AND") + " (bd = '" + EscaparComillas(this._cAddon) + "' AND articulo = '" + EscaparComillas(_cArticulo) + "') ";
            }

            return lcFilter;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal in the filter; null or
        /// empty is returned as is.
        /// </summary>
        private static string EscaparComillas(string tcValor)
        {
            return String.IsNullOrEmpty(tcValor) ? tcValor : tcValor.Replace("'", "''");
        }

        /// <summary>
        /// Returns one OR group per field (palabras, observa, descrip), each requiring every search
        /// word in that field; blank words from repeated spaces are skipped. For "caja tpv" the
        /// palabras group is " OR (palabras like '%caja%' AND palabras like '%tpv%' ) ".
        /// </summary>
        private string FiltroPalabrasCampos()
        {
            List<string> laPalabras = _cFiltro.Split(' ').Select(p => p.Trim()).ToList();

            string lcPalabras = String.Empty;
            string lcObserv = String.Empty;
            string lcDescrip = String.Empty;

            if (laPalabras != null && laPalabras.Count > 0)
            {
                laPalabras.ForEach(lcPalabra =>
                {
                    FiltroPalabra(ref lcPalabras, lcPalabra, "palabras");
                });

                AddFiltroOR(ref lcPalabras);

                laPalabras.ForEach(lcPalabra =>
                {
                    FiltroPalabra(ref lcObserv, lcPalabra, "observa");
                });

                AddFiltroOR(ref lcObserv);

                laPalabras.ForEach(lcPalabra =>
                {
                    FiltroPalabra(ref lcDescrip, lcPalabra, "descrip");
                });

                AddFiltroOR(ref lcDescrip);
            }

            return lcPalabras + lcObserv + lcDescrip;
        }

        /// <summary>
        /// Wraps a non-empty group as " OR ( ... ) " so it can follow the nombre condition; an
        /// empty group adds nothing.
        /// </summary>
        private void AddFiltroOR(ref string tcFiltro)
        {
            if (!String.IsNullOrWhiteSpace(tcFiltro))
                tcFiltro = " OR (" + tcFiltro + " ) ";
        }

        /// <summary>
        /// Appends one like condition for the word, joined with AND to the conditions already in
        /// the group.
        /// </summary>
        private void FiltroPalabra(ref string tcFiltro, string tcPalabra, string tcCampoBusqueda)
        {
            if (String.IsNullOrWhiteSpace(tcPalabra))
                return;

            tcFiltro += (String.IsNullOrWhiteSpace(tcFiltro) ? "" : " AND ") + tcCampoBusqueda + " like '%" + EscaparComillas(tcPalabra) + "%'";
        }

        /// <summary>
        /// Pumps the message loop until SetupAddons reports its load finished; returns at once when
        /// the helper does not exist. Other UI events can run while it waits.
        /// </summary>
        private void WaitLoaded()
        {
            while (this._oControlAddons != null && !this._oControlAddons._lCargaFinalizada)
            {
                Application.DoEvents();
            }
        }

        #endregion

        #region overrides
        /// <summary>
        /// Must be called by the host after construction; in design mode only PrepararControl runs.
        /// In widget mode no add-ons are loaded until _Refresh is called.
        /// </summary>
        public void _Load()
        {
            PrepararControl();

            if (!this.DesignMode)
            {
                SubscripcionEventos();
                
                WaitLoaded();

                if (!this._lWidget)
                {
                    GetAddons();
                }
            }

        }

        /// <summary>
        /// Full reload with the current search text, type and page.
        /// </summary>
        public void _Refresh()
        {
            GetAddons();
        }

        #endregion

        /// <summary>
        /// Refreshes license access through LICENCIAS before delegating the close to SetupAddons,
        /// which must already exist.
        /// </summary>
        internal protected void _CerrarAplicacion()
        {
            LICENCIAS._ActualizarAccesolic();
            this._oControlAddons._CerrarAplicacion();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clears and drops both dictionaries, disposes the cards, unhooks events and frees the
            // data table before the base class disposes the child controls.
            if (disposing)
            {
                _oDicTipo?.Clear();
                _oDicTipo = null;

                _oDicAddons?.Clear();
                _oDicAddons = null;


                DisposeTarjetasAddons();

                CancelarSubscripcionEventos();

                FUNCTIONS._DisposeDatatable(ref _dtAddons);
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
        ewtlpContenedorAddons = new brinoria.objetos.ewtablelayoutpanel();
        ewtlpAddons = new brinoria.objetos.ewtablelayoutpanel();
        ewpanelCabecera = new brinoria.objetos.ewpanel();
        ewpanelTituloCabecera = new brinoria.objetos.ewpanel();
        ewlabelTituloCabecera = new brinoria.objetos.ewlabel();
        ewpanelFiltros = new brinoria.objetos.ewpanel();
        tableLayoutPanelCabecera = new System.Windows.Forms.TableLayoutPanel();
        radioButtonDisponibles = new brinoria.objetos.ewradiobuttonTabMante();
        radioButtonDestacados = new brinoria.objetos.ewradiobuttonTabMante();
        radioButtonTodos = new brinoria.objetos.ewradiobuttonTabMante();
        radioButtonActivados = new brinoria.objetos.ewradiobuttonTabMante();
        ewpanelAddons = new brinoria.objetos.ewpanel();
        ewtablelayoutpanelFiltros = new brinoria.objetos.ewtablelayoutpanel();
        ewpanelTextBoxBusqueda = new brinoria.objetos.ewpanel();
        ewtextboxBusqueda = new brinoria.objetos.ewtextbox();
        ewpanelBotonBusqueda = new brinoria.objetos.ewpanel();
        ewbuttonBusqueda = new brinoria.objetos.ewbutton();
        ewpanelBuscar = new brinoria.objetos.ewpanel();
        ewlabelBuscar = new brinoria.objetos.ewlabel();
        ewpanelBoton = new brinoria.objetos.ewpanel();
        btInfo = new brinoria.botones.UserControls.btInfo();
        ewpanelGrupo = new brinoria.objetos.ewpanel();
        ewcmbTipoAddon = new brinoria.objetos.ewcombobox();
        ewpanelTipoAddon = new brinoria.objetos.ewpanel();
        ewlabeltipoAddon = new brinoria.objetos.ewlabel();
            ewtlpContenedorAddons.SuspendLayout();
            ewpanelCabecera.SuspendLayout();
            ewpanelTituloCabecera.SuspendLayout();
            ewpanelFiltros.SuspendLayout();
            tableLayoutPanelCabecera.SuspendLayout();
            ewpanelAddons.SuspendLayout();
            ewtablelayoutpanelFiltros.SuspendLayout();
            ewpanelTextBoxBusqueda.SuspendLayout();
            ewpanelBotonBusqueda.SuspendLayout();
            ewpanelBuscar.SuspendLayout();
            ewpanelBoton.SuspendLayout();
            ewpanelGrupo.SuspendLayout();
            ewpanelTipoAddon.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpContenedorAddons
            // 
            ewtlpContenedorAddons.BackColor = System.Drawing.Color.White;
            ewtlpContenedorAddons.ColumnCount = 1;
            ewtlpContenedorAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ewtlpContenedorAddons.Controls.Add(ewtlpAddons, 0, 3);
            ewtlpContenedorAddons.Controls.Add(ewpanelCabecera, 0, 0);
            ewtlpContenedorAddons.Controls.Add(ewpanelFiltros, 0, 1);
            ewtlpContenedorAddons.Controls.Add(ewpanelAddons, 0, 2);
            ewtlpContenedorAddons.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtlpContenedorAddons.Font = new System.Drawing.Font("Sage UI", 9F);
            ewtlpContenedorAddons.Location = new System.Drawing.Point(3, 3);
            ewtlpContenedorAddons.Margin = new System.Windows.Forms.Padding(0);
            ewtlpContenedorAddons.Name = "ewtlpContenedorAddons";
            ewtlpContenedorAddons.RowCount = 4;
            ewtlpContenedorAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            ewtlpContenedorAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            ewtlpContenedorAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            ewtlpContenedorAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ewtlpContenedorAddons.Size = new System.Drawing.Size(977, 581);
            ewtlpContenedorAddons.TabIndex = 1;
            // 
            // ewtlpAddons
            // 
            ewtlpAddons.ColumnCount = 3;
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtlpAddons.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtlpAddons.Font = new System.Drawing.Font("Sage UI", 9.75F);
            ewtlpAddons.Location = new System.Drawing.Point(8, 140);
            ewtlpAddons.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            ewtlpAddons.Name = "ewtlpAddons";
            ewtlpAddons.RightToLeft = System.Windows.Forms.RightToLeft.No;
            ewtlpAddons.RowCount = 3;
            ewtlpAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            ewtlpAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            ewtlpAddons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            ewtlpAddons.Size = new System.Drawing.Size(969, 441);
            ewtlpAddons.TabIndex = 20;
            // 
            // ewpanelCabecera
            // 
            ewpanelCabecera.Controls.Add(ewpanelTituloCabecera);
            ewpanelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelCabecera.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewpanelCabecera.Location = new System.Drawing.Point(0, 0);
            ewpanelCabecera.Margin = new System.Windows.Forms.Padding(0);
            ewpanelCabecera.Name = "ewpanelCabecera";
            ewpanelCabecera.Size = new System.Drawing.Size(977, 60);
            ewpanelCabecera.TabIndex = 2;
            // 
            // ewpanelTituloCabecera
            // 
            ewpanelTituloCabecera.Controls.Add(ewlabelTituloCabecera);
            ewpanelTituloCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelTituloCabecera.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewpanelTituloCabecera.Location = new System.Drawing.Point(0, 0);
            ewpanelTituloCabecera.Margin = new System.Windows.Forms.Padding(0);
            ewpanelTituloCabecera.Name = "ewpanelTituloCabecera";
            ewpanelTituloCabecera.Size = new System.Drawing.Size(977, 60);
            ewpanelTituloCabecera.TabIndex = 0;
            // 
            // ewlabelTituloCabecera
            // 
            ewlabelTituloCabecera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTituloCabecera.AutoSize = true;
            ewlabelTituloCabecera.Font = new System.Drawing.Font("Sage UI", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ewlabelTituloCabecera.Location = new System.Drawing.Point(3, 13);
            ewlabelTituloCabecera.Name = "ewlabelTituloCabecera";
            ewlabelTituloCabecera.Size = new System.Drawing.Size(433, 33);
            ewlabelTituloCabecera.TabIndex = 0;
            ewlabelTituloCabecera.Text = "Add-ons y Servicios conectados";
            // 
            // ewpanelFiltros
            // 
            ewpanelFiltros.Controls.Add(tableLayoutPanelCabecera);
            ewpanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelFiltros.Font = new System.Drawing.Font("Sage UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewpanelFiltros.Location = new System.Drawing.Point(0, 60);
            ewpanelFiltros.Margin = new System.Windows.Forms.Padding(0);
            ewpanelFiltros.Name = "ewpanelFiltros";
            ewpanelFiltros.Size = new System.Drawing.Size(977, 40);
            ewpanelFiltros.TabIndex = 4;
            // 
            // tableLayoutPanelCabecera
            // 
            tableLayoutPanelCabecera.ColumnCount = 5;
            tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelCabecera.Controls.Add(radioButtonDisponibles, 0, 0);
            tableLayoutPanelCabecera.Controls.Add(radioButtonDestacados, 0, 0);
            tableLayoutPanelCabecera.Controls.Add(radioButtonTodos, 3, 0);
            tableLayoutPanelCabecera.Controls.Add(radioButtonActivados, 2, 0);
            tableLayoutPanelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelCabecera.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelCabecera.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelCabecera.Name = "tableLayoutPanelCabecera";
            tableLayoutPanelCabecera.RowCount = 1;
            tableLayoutPanelCabecera.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelCabecera.Size = new System.Drawing.Size(977, 40);
            tableLayoutPanelCabecera.TabIndex = 5;
            // 
            // radioButtonDisponibles
            // 
            radioButtonDisponibles._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            radioButtonDisponibles._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            radioButtonDisponibles.Appearance = System.Windows.Forms.Appearance.Button;
            radioButtonDisponibles.AutoSize = true;
            radioButtonDisponibles.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonDisponibles.FlatAppearance.BorderSize = 0;
            radioButtonDisponibles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            radioButtonDisponibles.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            radioButtonDisponibles.Location = new System.Drawing.Point(150, 0);
            radioButtonDisponibles.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            radioButtonDisponibles.Name = "radioButtonDisponibles";
            radioButtonDisponibles.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            radioButtonDisponibles.Size = new System.Drawing.Size(150, 35);
            radioButtonDisponibles.TabIndex = 4;
            radioButtonDisponibles.Text = "Disponibles";
            radioButtonDisponibles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButtonDisponibles.UseVisualStyleBackColor = true;
            // 
            // radioButtonDestacados
            // 
            radioButtonDestacados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            radioButtonDestacados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            radioButtonDestacados.Appearance = System.Windows.Forms.Appearance.Button;
            radioButtonDestacados.AutoSize = true;
            radioButtonDestacados.Checked = true;
            radioButtonDestacados.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonDestacados.FlatAppearance.BorderSize = 0;
            radioButtonDestacados.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            radioButtonDestacados.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            radioButtonDestacados.Location = new System.Drawing.Point(0, 0);
            radioButtonDestacados.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            radioButtonDestacados.Name = "radioButtonDestacados";
            radioButtonDestacados.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            radioButtonDestacados.Size = new System.Drawing.Size(150, 35);
            radioButtonDestacados.TabIndex = 1;
            radioButtonDestacados.TabStop = true;
            radioButtonDestacados.Text = "Destacados";
            radioButtonDestacados.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButtonDestacados.UseVisualStyleBackColor = true;
            // 
            // radioButtonTodos
            // 
            radioButtonTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            radioButtonTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            radioButtonTodos.Appearance = System.Windows.Forms.Appearance.Button;
            radioButtonTodos.AutoSize = true;
            radioButtonTodos.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonTodos.FlatAppearance.BorderSize = 0;
            radioButtonTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            radioButtonTodos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            radioButtonTodos.Location = new System.Drawing.Point(450, 0);
            radioButtonTodos.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            radioButtonTodos.Name = "radioButtonTodos";
            radioButtonTodos.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            radioButtonTodos.Size = new System.Drawing.Size(150, 35);
            radioButtonTodos.TabIndex = 3;
            radioButtonTodos.Text = "Todos";
            radioButtonTodos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButtonTodos.UseVisualStyleBackColor = true;
            // 
            // radioButtonActivados
            // 
            radioButtonActivados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            radioButtonActivados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            radioButtonActivados.Appearance = System.Windows.Forms.Appearance.Button;
            radioButtonActivados.AutoSize = true;
            radioButtonActivados.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonActivados.FlatAppearance.BorderSize = 0;
            radioButtonActivados.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            radioButtonActivados.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            radioButtonActivados.Location = new System.Drawing.Point(300, 0);
            radioButtonActivados.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            radioButtonActivados.Name = "radioButtonActivados";
            radioButtonActivados.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            radioButtonActivados.Size = new System.Drawing.Size(150, 35);
            radioButtonActivados.TabIndex = 2;
            radioButtonActivados.Text = "Activados";
            radioButtonActivados.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButtonActivados.UseVisualStyleBackColor = true;
            // 
            // ewpanelAddons
            // 
            ewpanelAddons.Controls.Add(ewtablelayoutpanelFiltros);
            ewpanelAddons.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelAddons.Font = new System.Drawing.Font("Sage UI", 9.75F);
            ewpanelAddons.Location = new System.Drawing.Point(0, 100);
            ewpanelAddons.Margin = new System.Windows.Forms.Padding(0);
            ewpanelAddons.Name = "ewpanelAddons";
            ewpanelAddons.Size = new System.Drawing.Size(977, 40);
            ewpanelAddons.TabIndex = 3;
            // 
            // ewtablelayoutpanelFiltros
            // 
            ewtablelayoutpanelFiltros.ColumnCount = 7;
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            ewtablelayoutpanelFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelTextBoxBusqueda, 1, 0);
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelBotonBusqueda, 2, 0);
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelBuscar, 0, 0);
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelBoton, 5, 0);
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelGrupo, 4, 0);
            ewtablelayoutpanelFiltros.Controls.Add(ewpanelTipoAddon, 3, 0);
            ewtablelayoutpanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtablelayoutpanelFiltros.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewtablelayoutpanelFiltros.Location = new System.Drawing.Point(0, 0);
            ewtablelayoutpanelFiltros.Name = "ewtablelayoutpanelFiltros";
            ewtablelayoutpanelFiltros.RowCount = 1;
            ewtablelayoutpanelFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ewtablelayoutpanelFiltros.Size = new System.Drawing.Size(977, 40);
            ewtablelayoutpanelFiltros.TabIndex = 1;
            // 
            // ewpanelTextBoxBusqueda
            // 
            ewpanelTextBoxBusqueda.Controls.Add(ewtextboxBusqueda);
            ewpanelTextBoxBusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelTextBoxBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelTextBoxBusqueda.Location = new System.Drawing.Point(60, 0);
            ewpanelTextBoxBusqueda.Margin = new System.Windows.Forms.Padding(0);
            ewpanelTextBoxBusqueda.Name = "ewpanelTextBoxBusqueda";
            ewpanelTextBoxBusqueda.Size = new System.Drawing.Size(451, 40);
            ewpanelTextBoxBusqueda.TabIndex = 1;
            // 
            // ewtextboxBusqueda
            // 
            ewtextboxBusqueda._CanChangeStyle = false;
            ewtextboxBusqueda._DescripcionError = "";
            ewtextboxBusqueda._DescripcionOpcional = null;
            ewtextboxBusqueda._EditMode = false;
            ewtextboxBusqueda._ErrorValidation = false;
            ewtextboxBusqueda._EsOpcionalConfigUser = false;
            ewtextboxBusqueda._NoMostrarTecladoTactil = false;
            ewtextboxBusqueda._PasswordChar = '\0';
            ewtextboxBusqueda._PermitirConfigUser = true;
            ewtextboxBusqueda._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            ewtextboxBusqueda._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            ewtextboxBusqueda._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            ewtextboxBusqueda._SoloNumeros = false;
            ewtextboxBusqueda._Tactil_Teclat_Numeric = false;
            ewtextboxBusqueda._Tooltip = "";
            ewtextboxBusqueda._UsuarioPermiteConfigUser = false;
            ewtextboxBusqueda.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            ewtextboxBusqueda.Font = new System.Drawing.Font("Sage UI", 9.75F);
            ewtextboxBusqueda.Location = new System.Drawing.Point(3, 9);
            ewtextboxBusqueda.Margin = new System.Windows.Forms.Padding(0);
            ewtextboxBusqueda.Name = "ewtextboxBusqueda";
            ewtextboxBusqueda.Size = new System.Drawing.Size(446, 23);
            ewtextboxBusqueda.TabIndex = 1;
            // 
            // ewpanelBotonBusqueda
            // 
            ewpanelBotonBusqueda.Controls.Add(ewbuttonBusqueda);
            ewpanelBotonBusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelBotonBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelBotonBusqueda.Location = new System.Drawing.Point(511, 0);
            ewpanelBotonBusqueda.Margin = new System.Windows.Forms.Padding(0);
            ewpanelBotonBusqueda.Name = "ewpanelBotonBusqueda";
            ewpanelBotonBusqueda.Size = new System.Drawing.Size(32, 40);
            ewpanelBotonBusqueda.TabIndex = 2;
            // 
            // ewbuttonBusqueda
            // 
            ewbuttonBusqueda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonBusqueda._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            ewbuttonBusqueda._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            ewbuttonBusqueda._Tooltip = "";
            ewbuttonBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbuttonBusqueda.Location = new System.Drawing.Point(2, 7);
            ewbuttonBusqueda.Name = "ewbuttonBusqueda";
            ewbuttonBusqueda.Size = new System.Drawing.Size(27, 27);
            ewbuttonBusqueda.TabIndex = 1;
            ewbuttonBusqueda.UseVisualStyleBackColor = true;
            // 
            // ewpanelBuscar
            // 
            ewpanelBuscar.Controls.Add(ewlabelBuscar);
            ewpanelBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelBuscar.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewpanelBuscar.Location = new System.Drawing.Point(0, 0);
            ewpanelBuscar.Margin = new System.Windows.Forms.Padding(0);
            ewpanelBuscar.Name = "ewpanelBuscar";
            ewpanelBuscar.Size = new System.Drawing.Size(60, 40);
            ewpanelBuscar.TabIndex = 2;
            // 
            // ewlabelBuscar
            // 
            ewlabelBuscar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelBuscar.AutoSize = true;
            ewlabelBuscar.Font = new System.Drawing.Font("Sage UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlabelBuscar.Location = new System.Drawing.Point(6, 13);
            ewlabelBuscar.Margin = new System.Windows.Forms.Padding(0);
            ewlabelBuscar.Name = "ewlabelBuscar";
            ewlabelBuscar.Size = new System.Drawing.Size(51, 16);
            ewlabelBuscar.TabIndex = 1;
            ewlabelBuscar.Text = "Buscar:";
            // 
            // ewpanelBoton
            // 
            ewpanelBoton.Controls.Add(btInfo);
            ewpanelBoton.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelBoton.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewpanelBoton.Location = new System.Drawing.Point(925, 0);
            ewpanelBoton.Margin = new System.Windows.Forms.Padding(0);
            ewpanelBoton.Name = "ewpanelBoton";
            ewpanelBoton.Size = new System.Drawing.Size(32, 40);
            ewpanelBoton.TabIndex = 4;
            // 
            // btInfo
            // 
            btInfo._NavegadorExterno = false;
            btInfo._UrlMasInformacion = null;
            btInfo._UrlWeb = null;
            btInfo.Location = new System.Drawing.Point(3, 8);
            btInfo.Margin = new System.Windows.Forms.Padding(0);
            btInfo.Name = "btInfo";
            btInfo.Size = new System.Drawing.Size(27, 27);
            btInfo.TabIndex = 1;
            // 
            // ewpanelGrupo
            // 
            ewpanelGrupo.Controls.Add(ewcmbTipoAddon);
            ewpanelGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelGrupo.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewpanelGrupo.Location = new System.Drawing.Point(655, 0);
            ewpanelGrupo.Margin = new System.Windows.Forms.Padding(0);
            ewpanelGrupo.Name = "ewpanelGrupo";
            ewpanelGrupo.Size = new System.Drawing.Size(270, 40);
            ewpanelGrupo.TabIndex = 3;
            // 
            // ewcmbTipoAddon
            // 
            ewcmbTipoAddon._DescripcionError = "";
            ewcmbTipoAddon._DescripcionOpcional = null;
            ewcmbTipoAddon._EditMode = false;
            ewcmbTipoAddon._ErrorValidation = false;
            ewcmbTipoAddon._EsOpcionalConfigUser = false;
            ewcmbTipoAddon._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewcmbTipoAddon._PermitirConfigUser = true;
            ewcmbTipoAddon._PropiedadesDeEstilos._AplicarEstilos = false;
            ewcmbTipoAddon._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcmbTipoAddon._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcmbTipoAddon._UsuarioPermiteConfigUser = false;
            ewcmbTipoAddon.Anchor = System.Windows.Forms.AnchorStyles.None;
            ewcmbTipoAddon.BackColor = System.Drawing.SystemColors.Window;
            ewcmbTipoAddon.Font = new System.Drawing.Font("Sage UI", 9.75F);
            ewcmbTipoAddon.ForeColor = System.Drawing.SystemColors.WindowText;
            ewcmbTipoAddon.FormattingEnabled = true;
            ewcmbTipoAddon.Location = new System.Drawing.Point(3, 10);
            ewcmbTipoAddon.Margin = new System.Windows.Forms.Padding(0);
            ewcmbTipoAddon.Name = "ewcmbTipoAddon";
            ewcmbTipoAddon.Size = new System.Drawing.Size(265, 24);
            ewcmbTipoAddon.TabIndex = 1;
            // 
            // ewpanelTipoAddon
            // 
            ewpanelTipoAddon.Controls.Add(ewlabeltipoAddon);
            ewpanelTipoAddon.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelTipoAddon.Font = new System.Drawing.Font("Sage UI", 9.5F);
            ewpanelTipoAddon.Location = new System.Drawing.Point(543, 0);
            ewpanelTipoAddon.Margin = new System.Windows.Forms.Padding(0);
            ewpanelTipoAddon.Name = "ewpanelTipoAddon";
            ewpanelTipoAddon.Size = new System.Drawing.Size(112, 40);
            ewpanelTipoAddon.TabIndex = 2;
            // 
            // ewlabeltipoAddon
            // 
            ewlabeltipoAddon._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabeltipoAddon.AutoSize = true;
            ewlabeltipoAddon.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlabeltipoAddon.Location = new System.Drawing.Point(4, 13);
            ewlabeltipoAddon.Margin = new System.Windows.Forms.Padding(0);
            ewlabeltipoAddon.Name = "ewlabeltipoAddon";
            ewlabeltipoAddon.Size = new System.Drawing.Size(104, 17);
            ewlabeltipoAddon.TabIndex = 1;
            ewlabeltipoAddon.Text = "Tipo de Add-on:";
            // 
            // oSetupAddons
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(ewtlpContenedorAddons);
            this.Font = new System.Drawing.Font("Sage UI", 9F);
            this.Name = "oSetupAddons";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(983, 587);
            ewtlpContenedorAddons.ResumeLayout(false);
            ewpanelCabecera.ResumeLayout(false);
            ewpanelTituloCabecera.ResumeLayout(false);
            ewpanelTituloCabecera.PerformLayout();
            ewpanelFiltros.ResumeLayout(false);
            tableLayoutPanelCabecera.ResumeLayout(false);
            tableLayoutPanelCabecera.PerformLayout();
            ewpanelAddons.ResumeLayout(false);
            ewtablelayoutpanelFiltros.ResumeLayout(false);
            ewpanelTextBoxBusqueda.ResumeLayout(false);
            ewpanelTextBoxBusqueda.PerformLayout();
            ewpanelBotonBusqueda.ResumeLayout(false);
            ewpanelBuscar.ResumeLayout(false);
            ewpanelBuscar.PerformLayout();
            ewpanelBoton.ResumeLayout(false);
            ewpanelGrupo.ResumeLayout(false);
            ewpanelTipoAddon.ResumeLayout(false);
            ewpanelTipoAddon.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Control Declaration
        private brinoria.objetos.ewtablelayoutpanel ewtlpContenedorAddons;
        private brinoria.objetos.ewpanel ewpanelFiltros;
        private brinoria.objetos.ewtextbox ewtextboxBusqueda;
        private brinoria.objetos.ewcombobox ewcmbTipoAddon;
        private brinoria.objetos.ewlabel ewlabelBuscar;
        private brinoria.objetos.ewpanel ewpanelAddons;
        private brinoria.objetos.ewtablelayoutpanel ewtlpAddons;
        private brinoria.objetos.ewpanel ewpanelCabecera;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCabecera;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonDestacados;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonActivados;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonTodos;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFiltros;
        private brinoria.objetos.ewpanel ewpanelBuscar;
        private brinoria.objetos.ewpanel ewpanelBoton;
        private brinoria.objetos.ewpanel ewpanelGrupo;
        private brinoria.objetos.ewpanel ewpanelTipoAddon;
        private brinoria.objetos.ewlabel ewlabeltipoAddon;
        private brinoria.objetos.ewpanel ewpanelTextBoxBusqueda;
        private brinoria.botones.UserControls.btInfo btInfo;
        private brinoria.objetos.ewbutton ewbuttonBusqueda;
        private brinoria.objetos.ewpanel ewpanelBotonBusqueda;
        private brinoria.objetos.ewpanel ewpanelTituloCabecera;
        private brinoria.objetos.ewlabel ewlabelTituloCabecera;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonDisponibles;
        #endregion

        /// <summary>
        /// Article that, with _cAddon, identifies the single add-on shown when _Filtrar is set.
        /// </summary>
        private string _cArticulo = string.Empty;
        private string _cAddon = string.Empty;
        private DockStyle _oDockAddons = DockStyle.Left;
        private Padding _oPaddingAddons = new Padding(0);
        private bool _lModoSeleccion = true;
    }
}
