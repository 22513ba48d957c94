/*
 * Lets a user pick, create, save and edit stored filter-and-option configurations for the listing
 * form that hosts this control, through a drop-down of saved entries and a button that opens a
 * context menu. Setting Pantalla fills the drop-down from the business object's records for that
 * screen, adding separator rows and a final built-in row whose value is blank. The first time the
 * control becomes visible inside a FormListado, it snapshots the listing's filters and options.
 * Every later selection restores that snapshot before applying the chosen entry, so each load
 * starts from the same baseline; outside a FormListado the control hides itself.
 * _ResetFiltrosOpciones calls _Negocio, which only _SetPantalla (given a non-blank screen) or
 * _OpcionNuevo creates, so Pantalla has to be set before the control first becomes visible. New,
 * Save and Properties serialize what is on screen, hand it to InformesConfigurables and then
 * rebuild the drop-down.
 */
using gardenix.infconfig.Negocio.Clases;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.usuario;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;

namespace gardenix.infconfig.Visual.UserControls
{
    public partial class ComboInformesConfigurables : UserControl
    {
        #region "Propiedades"

        /// <summary>
        /// Host listing form, set the first time the control becomes visible inside a FormListado.
        /// Until then the selection handler returns at once and the reset and load helpers do
        /// nothing.
        /// </summary>
        private brinoria.formul.Forms.FormListado _Parent;

        /// <summary>
        /// Business object for the current screen. _SetPantalla creates it when the screen is
        /// non-blank and _OpcionNuevo replaces it; stored configurations are read and saved through
        /// it.
        /// </summary>
        private InformesConfigurables _Negocio;
        /// <summary>
        /// The menu items are found by the names "ia_new", "ia_save" and "ia_prop" given in the
        /// constructor.
        /// </summary>
        private ewcontextmenustrip _MenuOpciones;

        /// <summary>
        /// Access level for "IAPROPI". Completo enables new, save and properties; Modificar enables
        /// properties only.
        /// </summary>
        private _TiposAccesosPantalla _TipoAcceso = _TiposAccesosPantalla.Completo;
        /// <summary>
        /// Read from the global "wl_conf_preia". When true, the entry flagged predet is selected
        /// and loaded; when false, the combo starts on the built-in row.
        /// </summary>
        private bool _llCargarPredet = false;
        /// <summary>
        /// Keeps the setup in OnVisibleChanged to a single run, although visibility can change many
        /// times.
        /// </summary>
        private bool _OnShownFlag = false;

        /// <summary>
        /// Display text of the built-in row, whose value is blank and which applies no stored
        /// configuration. The selection, save and properties code compare the combo text against
        /// it.
        /// </summary>
        private string _lcValPredetString = "Valores predeterminados";
        private string _Pantalla = "";
        /// <summary>
        /// Filters and options snapshot, taken before any stored entry is applied and deserialized
        /// first by _ResetFiltrosOpciones.
        /// </summary>
        private string _oOriginalFiltros;
        private string _oOriginalOpciones;
        /// <summary>
        /// Each assignment rebuilds the drop-down, so setting the same screen again also reloads
        /// the list of stored entries.
        /// </summary>
        public string Pantalla
        {
            get { return _Pantalla; }
            set
            {
                _Pantalla = value;
                _SetPantalla(value);
            }
        }

        /// <summary>
        /// Combined snapshot from _GetFiltrosOpciones(false) at first showing. Unlike the two plain
        /// snapshots, it also carries currency and VAT, which _ResetFiltrosOpciones parses back
        /// out.
        /// </summary>
        public string _FiltrosOpcionesOriginales { get; set; }
        #endregion

        public ComboInformesConfigurables()
        {
            // The options menu is built here. Save and properties start disabled and are enabled
            // only when a stored entry is selected.
            InitializeComponent();
            if (!this.DesignMode)
            {
                ewbutton1.Image = brinoria.images.Properties.Resources.options_16;
                _MenuOpciones = new ewcontextmenustrip();
                ToolStripItem MenuItem;
                MenuItem = new ToolStripMenuItem("Nueva configuración");
                MenuItem.Name = "ia_new";
                MenuItem.Click += _OpcionNuevo;
                _MenuOpciones.Items.Add(MenuItem);
                MenuItem = new ToolStripMenuItem("Guardar configuración");
                MenuItem.Name = "ia_save";
                MenuItem.Click += _OpcionGuardar;
                _MenuOpciones.Items.Add(MenuItem);
                MenuItem = new ToolStripMenuItem("Propiedades");
                MenuItem.Name = "ia_prop";
                MenuItem.Click += _OpcionPropiedades;
                _MenuOpciones.Items.Add(MenuItem);
                _MenuOpciones.Items["ia_save"].Enabled = false;
                _MenuOpciones.Items["ia_prop"].Enabled = false;

                _llCargarPredet = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_conf_preia"));
                _TipoAcceso = Usuario._This._Acceso("IAPROPI");
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible && !this.Disposing && !this._OnShownFlag && !this.DesignMode)
            {
                if(this.FindForm() is FormListado)
                {
                    _OnShownFlag = true;
                    _Parent = this.FindForm() as FormListado;

                    // Both snapshots are taken before the reset that restores them and before any
                    // stored entry is applied, so they hold the listing's own starting values.
                    _FiltrosOpcionesOriginales = _GetFiltrosOpciones(false);
                    GuardarFiltrosOpcionesOriginales();

                    _ResetFiltrosOpciones();

                    // _SetPantalla made its selection while _Parent was still null, so the handler
                    // returned early. When a default entry is selected and loading is on, the
                    // handler is called here directly to apply it.
                    string lcValue = ewcombobox1.SelectedValue.ToString();
                    if (!string.IsNullOrWhiteSpace(lcValue) && _llCargarPredet)
                    {
                        ewcombobox1.SelectedValue = lcValue;
                        ewcombobox1_SelectedIndexChanged(ewcombobox1, null);
                    }
                    else
                    {
                        ewcombobox1.Text = _lcValPredetString;
                    }
                }
                else
                {
                    // Hiding does not set _OnShownFlag, so a later showing runs this check again.
                    this.Visible = false;
                }
                
               
            }
        }


        /// <summary>
        /// Serializes the listing's filters and options into the two plain snapshots, without
        /// currency or VAT.
        /// </summary>
        private void GuardarFiltrosOpcionesOriginales()
        {
            string lcFiltros = "";
            string lcOpciones = "";
            _Parent._Listado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones);
            _OriginalFiltros = lcFiltros;
            _OriginalOpciones = lcOpciones;
        }

        #region "Métodos"
        /// <summary>
        /// Builds the drop-down table. Example: records A (predet) and B give A, ----, B, ----,
        /// Valores predeterminados. Separator rows and the built-in row all have a blank Asi.
        /// </summary>
        private void _SetPantalla(string tcPantalla)
        {
            string lcValDef = "";
            DataTable loTablaInf;
            DataRow dr;

            if (!string.IsNullOrWhiteSpace(Pantalla))
            {
                _Negocio = new InformesConfigurables();
                loTablaInf = _Negocio.GetRegistrosOpcForm(Pantalla);
                // With no records, a table with just the two bound columns is built so the
                // built-in row can still be added.
                if (loTablaInf == null)
                {
                    loTablaInf = new DataTable();
                    loTablaInf.Columns.Add("Asi");
                    loTablaInf.Columns.Add("Definicion");
                }
                if (loTablaInf != null && loTablaInf.Rows.Count > 0)
                {
                    int i = 1;
                    bool lbHayPre = false;
                    // Finds the first row flagged predet and inserts a separator right after it. i
                    // is one past the index being read, so a default at index 1 puts its separator
                    // at index 2. Only the first default is handled.
                    foreach (DataRow _oRegisto in loTablaInf.Rows)
                    {
                        if (Convert.ToBoolean(_oRegisto["predet"]))
                        {
                            lcValDef = _oRegisto["Definicion"].ToString();
                            dr = loTablaInf.NewRow();
                            dr["Asi"] = "";
                            dr["Definicion"] = new string('-', 40);
                            loTablaInf.Rows.InsertAt(dr, i);
                            lbHayPre = true;
                            break;
                        }
                        i += 1;
                    }
                    // Adds the trailing separator. With a default, the count already includes the
                    // inserted separator, so it must be over 2: default, separator and one entry
                    // make 3. With no default, any entry qualifies.
                    if((lbHayPre && loTablaInf.Rows.Count > 2) || 
                        (!lbHayPre && loTablaInf.Rows.Count >= 1))
                    {
                        dr = loTablaInf.NewRow();
                        dr["Asi"] = "";
                        dr["Definicion"] = new string('-', 40);
                        loTablaInf.Rows.Add(dr);
                    }
                }
                dr = loTablaInf.NewRow();
                dr["Asi"] = "";
                dr["Definicion"] = _lcValPredetString;
                loTablaInf.Rows.Add(dr);
            }
            else
            {
                loTablaInf = new DataTable();
                loTablaInf.Columns.Add("Asi");
                loTablaInf.Columns.Add("Definicion");
                dr = loTablaInf.NewRow();
                dr["Asi"] = "";
                dr["Definicion"] = _lcValPredetString;
                loTablaInf.Rows.Add(dr);
            }

            // A separator also has a blank value, so selecting one is handled like the built-in
            // row.
            this.ewcombobox1.DataSource = loTablaInf;
            this.ewcombobox1.DisplayMember = "Definicion";
            this.ewcombobox1.ValueMember = "Asi";

            // On this DropDownList combo, assigning Text selects the item whose display text
            // matches, so the default entry is picked by its Definicion.
            if (!string.IsNullOrWhiteSpace(lcValDef) && _llCargarPredet)
            {
                ewcombobox1.Text = lcValDef;
            }
            else
            {
                ewcombobox1.Text = _lcValPredetString;
            }
        }

        private string _OriginalFiltros
        {
            get { return _oOriginalFiltros; }
            set { _oOriginalFiltros = value; }
        }

        public string _OriginalOpciones
        {
            get { return _oOriginalOpciones; }
            set { _oOriginalOpciones = value; }
        }
        #endregion
        #region "Eventos"
        private void ewcombobox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Parent == null) return;
            // Blank value with other text means a separator row was chosen, and the selection is
            // moved to the built-in row.
            if (string.IsNullOrWhiteSpace(Convert.ToString((sender as ewcombobox).SelectedValue)) &&
                ((sender as ewcombobox).Text != _lcValPredetString))
            {
                (sender as ewcombobox).Text = _lcValPredetString;
            }

            string lcValue = ewcombobox1.SelectedValue.ToString();
            bool lbLecturaescritura = _TipoAcceso == _TiposAccesosPantalla.Completo;

            // Takes the plain snapshot here if OnVisibleChanged has not, so the reset below has a
            // baseline to restore.
            if (_Parent != null && _Parent._Listado != null && _OriginalFiltros == null && _OriginalOpciones == null)
            {
                GuardarFiltrosOpcionesOriginales();
            }
            // Each selection restores the baseline first, so a stored entry is applied over the
            // original values and not over the previous entry's.
            _ResetFiltrosOpciones();

            _MenuOpciones.Items["ia_new"].Enabled = lbLecturaescritura;
            // Only a stored entry (non-blank value and not the built-in text) enables save and
            // properties and gets loaded.
            if ((sender as ewcombobox).Text != _lcValPredetString && !string.IsNullOrWhiteSpace(lcValue))
            {
                _MenuOpciones.Items["ia_save"].Enabled = lbLecturaescritura;
                _MenuOpciones.Items["ia_prop"].Enabled = lbLecturaescritura || _TipoAcceso == _TiposAccesosPantalla.Modificar;
                _LoadFiltrosOpciones(lcValue);
            }
            else
            {
                _MenuOpciones.Items["ia_save"].Enabled = false;
                _MenuOpciones.Items["ia_prop"].Enabled = false;
            }
        }


      
        private void _LoadFiltrosOpciones(string tcAsi)
        {
            if (_Parent != null && _Parent._Listado != null)
            {
                string lcConfigFiltros = "";
                string lcConfigOpc = "";
                string lcTemaConfigurableInforme = "";
                bool lbAplicariva = false;

                // Loads the record by code, then its filters, options, currency JSON and VAT flag.
                _Negocio._Codigo = tcAsi;
                _Negocio._Load();
                _Negocio._LoadFiltrosOpciones(ref lcConfigFiltros, ref lcConfigOpc, ref lcTemaConfigurableInforme, ref lbAplicariva);
                _Parent._Listado._DeserializeFiltrosOpciones(lcConfigFiltros, lcConfigOpc);
                // Runs right after deserializing, so the special date replaces the stored one
                // before the values reach the screen.
                _RevisarOpcionesFechasEspeciales();

                if (!string.IsNullOrWhiteSpace(tcAsi))
                {
                    _RefrescaFiltrosFecha();
                }

                // FormListado's _CargandoValoresInformesConfigurables is true only around pushing
                // the stored values to the controls and reading them back.
                _Parent._CargandoValoresInformesConfigurables = true;
                _Parent._Listado._SetListUserValues(_Parent._Filtros, _Parent._Opciones);
                _Parent._Listado._ReadDataBindings(_Parent._Filtros, _Parent._Opciones);
                _Parent._CargandoValoresInformesConfigurables = false;

                if (!string.IsNullOrWhiteSpace(tcAsi))
                {
                    // Currency and VAT are applied after the controls are refreshed. A blank
                    // stored currency leaves the listing's currency unchanged.
                    _RefrescarDivisa(_Parent, lcTemaConfigurableInforme);
                    _RefrescarAplicarIva(_Parent, lbAplicariva);
                }


            }
        }


        private void _RevisarOpcionesFechasEspeciales()
        {
            // On the FACTUVEN screen, a loaded entry's "dewdate" option is replaced with today's
            // date, so a stored date is not reused.
            if(_Negocio.Pantalla == "FACTUVEN" && _Parent._Listado._Opciones.ContainsKey("dewdate"))
            {
                _Parent._Listado._Opciones["dewdate"] = DateTime.Today;
            }
        }
        private void _ResetFiltrosOpciones(string tcAsi="")
        {
            if(_Parent != null && _Parent._Listado != null)
            {
                // First stage: the plain snapshot is deserialized, pushed to the controls (with
                // the extra true argument) and read back.
                _Parent._Listado._DeserializeFiltrosOpciones(_OriginalFiltros, _OriginalOpciones);

                _Parent._Listado._SetListUserValues(_Parent._Filtros, _Parent._Opciones, true);
                _Parent._Listado._ReadDataBindings(_Parent._Filtros, _Parent._Opciones);


                string lcConfigFiltros = "";
                string lcConfigOpc = "";
                string lcTemaConfigurableInforme = "";
                bool lbAplicariva = false;

                // Second stage: the combined snapshot is split into its four parts and applied.
                // This restores currency when one was stored, and it always sets the VAT flag.
                _Negocio._ParseFiltrosOpciones(_FiltrosOpcionesOriginales, ref lcConfigFiltros, ref lcConfigOpc, ref lcTemaConfigurableInforme, ref lbAplicariva);
                _Parent._Listado._DeserializeFiltrosOpciones(lcConfigFiltros, lcConfigOpc);

                // Callers in this file pass no argument, so the date-filter refresh runs here only
                // when a code is given.
                if (!string.IsNullOrWhiteSpace(tcAsi))
                {
                    _RefrescaFiltrosFecha();
                }

                _RefrescarDivisa(_Parent, lcTemaConfigurableInforme);
                _RefrescarAplicarIva(_Parent, lbAplicariva);

                _Parent._Listado._SetListUserValues(_Parent._Filtros, _Parent._Opciones);
                _Parent._Listado._ReadDataBindings(_Parent._Filtros, _Parent._Opciones);

                // Ends by reloading the listing's default configuration and applying its pending
                // default values to the filter and option controls.
                _RefrescarConfiguracion(_Parent);
            }
        }


        /// <summary>
        /// Written from its callers: applies the stored currency setting (the listing's own JSON
        /// form of DivisaConfiguracion) to the listing and its currency option, as FormListado does
        /// for a saved search. Blank leaves the listing's currency as it is.
        /// </summary>
        private void _RefrescarDivisa(FormListado toForm, string tcDivisa)
        {
            if (toForm._Listado != null && !string.IsNullOrWhiteSpace(tcDivisa))
            {
                toForm._Listado._DivisaConfig._FromJson(tcDivisa);
                if (toForm._Opciones.ContainsKey("cmbdivisa") && toForm._Opciones["cmbdivisa"] is brinoria.txtbox.txtDivisaBase)
                    ((brinoria.txtbox.txtDivisaBase)toForm._Opciones["cmbdivisa"])._Codigo = toForm._Listado._DivisaConfig._DivisaEspecifica ? toForm._Listado._DivisaConfig._DivisaCodigo : string.Empty;
            }
        }

        /// <summary>
        /// Written from its callers: the listing's filters and options in the form the add-on stores
        /// in IAOPCFORM.CONFIG and _ParseFiltrosOpciones reads (filters||options||currency||VAT).
        /// With tlLeerPantalla the values on screen are read into the listing first.
        /// </summary>
        private string _GetFiltrosOpciones(bool tlLeerPantalla)
        {
            string lcFiltros = "";
            string lcOpciones = "";
            // With no host listing or no listing object, the result is an empty string.
            if (_Parent == null || _Parent._Listado == null)
                return "";
            if (tlLeerPantalla)
                _Parent._Listado._ReadDataBindings(_Parent._Filtros, _Parent._Opciones);
            _Parent._Listado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones);
            // Example: filters "F", options "O", currency JSON "J" and VAT included give
            // "F||O||J||True"; the flag is written as True or False.
            return lcFiltros + "||" + lcOpciones + "||" + _Parent._Listado._DivisaConfig._ToJson() + "||" + _Parent._Listado._AplicarIVAIncluido;
        }

        /// <summary>
        /// Sets the listing's VAT-included flag and, when the options hold a "txtSelIva" control,
        /// the same flag on that control.
        /// </summary>
        private void _RefrescarAplicarIva(FormListado toForm, bool tlAplicarIva = false)
        {
            if (toForm._Listado != null)
            {
                toForm._Listado._AplicarIVAIncluido = tlAplicarIva;
                if (toForm._Opciones.ContainsKey("txtSelIva"))
                {
                    (toForm._Opciones["txtSelIva"] as txtSelIva)._lIvaIncluido = tlAplicarIva;
                }
            }
        }

        private void _RefrescarConfiguracion(FormListado toForm)
        {
            if (toForm._Listado != null)
            {
                // Reloads the listing's default configuration before applying the pending default
                // values.
                toForm._Listado._LoadDefaultConfig();
            }
            toForm._Listado._AplicarValoresPorDefectoPendientes(_Parent._Filtros, _Parent._Opciones);                
        }

        private void _RefrescaFiltrosFecha()
        {
            if (_Negocio._TRelFiltrosFechas.Count() > 0)
            {
                foreach (InformesConfigurables.FiltrosFechasInforme.FiltroFechaInforme loFiltro in _Negocio._TRelFiltrosFechas._Items)
                {
                    if (_Parent._Listado._Filtros.ContainsKey(loFiltro._Objeto + "Lista"))
                    {
                        _Parent._Listado._Filtros.Remove(loFiltro._Objeto + "Lista");
                    }
                    if (_Parent._Listado._Filtros.ContainsKey(loFiltro._Objeto + "Unico"))
                    {
                        _Parent._Listado._Filtros.Remove(loFiltro._Objeto + "Unico");
                    }
                    if (loFiltro._Todos)
                    {
                        _Parent._Listado._Filtros[loFiltro._Objeto + "Todos"] = true;
                    }
                    else
                    {
                        // The start date begins at the global period start "wd_periodoini" and is
                        // adjusted by _GetDateTimeFiltroFecha from the rule's value, type,
                        // description and object. A false result removes the key.
                        DateTime ldDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                        if (InformesConfigurables._GetDateTimeFiltroFecha(ref ldDesde, loFiltro._ValorIni, loFiltro._TipoIni, loFiltro._DesIni,
                             loFiltro._ObjIni))
                        {
                            if (_Parent._Listado._Filtros.ContainsKey(loFiltro._Objeto + "Desde"))
                            {
                                // Written as dd/MM/yyyy text, so day 5 of month 3 begins "05/03/"
                                // and is followed by the four-digit year.
                                _Parent._Listado._Filtros[loFiltro._Objeto + "Desde"] = ldDesde.ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                _Parent._Listado._Filtros.Add(loFiltro._Objeto + "Desde", ldDesde.ToString("dd/MM/yyyy"));
                            }
                        }
                        else if (_Parent._Listado._Filtros.ContainsKey(loFiltro._Objeto + "Desde"))
                        {
                            _Parent._Listado._Filtros.Remove(loFiltro._Objeto + "Desde");
                        }

                        // The end date also starts from the period start, not from ldDesde.
                        DateTime ldHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                        if (InformesConfigurables._GetDateTimeFiltroFecha(ref ldHasta, loFiltro._ValorFin, loFiltro._TipoFin, loFiltro._DesFin,
                             loFiltro._ObjFin))
                        {
                            if (_Parent._Listado._Filtros.ContainsKey(loFiltro._Objeto + "Hasta"))
                            {
                                _Parent._Listado._Filtros[loFiltro._Objeto + "Hasta"] = ldHasta.ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                _Parent._Listado._Filtros.Add(loFiltro._Objeto + "Hasta", ldHasta.ToString("dd/MM/yyyy"));
                            }
                        }
                        else if (_Parent._Listado._Filtros.ContainsKey(loFiltro._Objeto + "Hasta"))
                        {
                            _Parent._Listado._Filtros.Remove(loFiltro._Objeto + "Hasta");
                        }
                    }
                }
            }
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            // The menu opens at the mouse pointer's screen position.
            _MenuOpciones.Show(Cursor.Position.X, Cursor.Position.Y);
        }


        /// <summary>
        /// Builds a table with one row for each txtFechaDesdeHasta among the host's filters,
        /// holding default rule values. New and Properties pass it to InformesConfigurables.
        /// </summary>
        private DataTable _GetFiltrosFecha()
        {
            DataTable loTabla = new DataTable();
            loTabla.TableName = "filtrosfechas";
            loTabla.Columns.Add("objeto", typeof(string));
            loTabla.Columns.Add("descripcion", typeof(string));
            loTabla.Columns.Add("valorinicial", typeof(string));
            loTabla.Columns.Add("valorinicialadd", typeof(int));
            loTabla.Columns.Add("valorinicialdefecto", typeof(string));
            loTabla.Columns.Add("valorfinal", typeof(string));
            loTabla.Columns.Add("valorfinaladd", typeof(int));
            loTabla.Columns.Add("valorfinaldefecto", typeof(string));
            loTabla.Columns.Add("valorinicialtipo", typeof(string));
            loTabla.Columns.Add("valorfinaltipo", typeof(string));
            loTabla.Columns.Add("todos", typeof(bool));
            if(_Parent != null)
            {
                string lcValue = "";
                foreach(var ctlfiltro in _Parent._Filtros)
                {
                    if (ctlfiltro.Value is txtFechaDesdeHasta)
                    {
                        (ctlfiltro.Value as txtFechaDesdeHasta)._Todos = true;
                        (ctlfiltro.Value as txtFechaDesdeHasta)._Todos = false;
                        // objeto is the Desde filter's key plus the first run of digits in the
                        // control name. A control named "txtFecha2" adds "2"; a name with no
                        // digits adds nothing.
                        lcValue = Regex.Match((ctlfiltro.Value as txtFechaDesdeHasta).Name, @"\d+").Value;

                        DataRow dr = loTabla.NewRow();
                        dr["objeto"] = (ctlfiltro.Value as txtFechaDesdeHasta)._oFiltroDesde._Clave + lcValue;
                        dr["descripcion"] = (ctlfiltro.Value as txtFechaDesdeHasta)._TituloFiltro;
                        dr["valorinicial"] = "inicial";
                        dr["valorinicialadd"] = "0";
                        dr["valorinicialdefecto"] = (ctlfiltro.Value as txtFechaDesdeHasta)._Desde;
                        dr["valorfinal"] = "inicial";
                        dr["valorfinaladd"] = "0";
                        dr["valorfinaldefecto"] = (ctlfiltro.Value as txtFechaDesdeHasta)._Hasta;
                        dr["valorinicialtipo"] = "Días";
                        dr["valorfinaltipo"] = "Días";
                        dr["todos"] = false;
                        loTabla.Rows.Add(dr);
                    }
                }
            }
            return loTabla;
        }


        private void _OpcionNuevo(object sender, EventArgs e)
        {
            // A listing whose "tipo" property trims to "2" is handled as a process.
            bool vlEsProceso = Convert.ToString(_Parent._Listado._PropiedadesListado["tipo"]).Trim() == "2";
            // _Negocio is replaced by the new object, and its Asi is the entry selected once the
            // list has been rebuilt.
            _Negocio = new InformesConfigurables();
            DataTable toTablaFiltrosFecha = _GetFiltrosFecha();
            // Reads what is on screen into the listing before serializing it as the new entry's
            // configuration.
            string lcConfig = _GetFiltrosOpciones(true);

            _Negocio._NewInformePantalla(Pantalla, lcConfig, toTablaFiltrosFecha, vlEsProceso);
            _Negocio.PantallaOriginal = Pantalla;
            _RefrescarCombo(_Negocio.Asi);
        }

        private void _OpcionGuardar(object sender, EventArgs e)
        {
            string lcValue = ewcombobox1.SelectedValue.ToString();
            // Saving needs a stored entry selected and a screen known to _Negocio; otherwise a
            // warning is shown.
            if (ewcombobox1.Text != _lcValPredetString && !string.IsNullOrWhiteSpace(_Negocio.Pantalla) && !string.IsNullOrWhiteSpace(lcValue))
            {
                if (_Parent._MessageBox("¿Desea guardar esta configuración?", "Guardar configuración",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    _Negocio._Codigo = lcValue;
                    // Overwrites the selected entry with the screen's filters, options, currency
                    // and VAT.
                    if (_Negocio._SaveFiltrosOpciones(_GetFiltrosOpciones(true)))
                    {
                        _Parent._MessageBox("Se han guardado con éxito los filtros y opciones del informe.", "Guardar configuración",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        _Parent._MessageBox("Se ha producido un error guardado los filtros y opciones del informe.",
                             "Guardar configuración", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    // Re-running the handler resets to the baseline and reloads the entry just
                    // saved, whether or not the save succeeded.
                    ewcombobox1_SelectedIndexChanged(ewcombobox1, null);
                }
            }
            else
            {
                _Parent._MessageBox("Seleccione un registro del desplegable para guardar los filtros y opciones del informe.", 
                    "Guardar configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }


        private void _OpcionPropiedades(object sender, EventArgs e)
        {
            string lcValue = ewcombobox1.SelectedValue.ToString();
            if (!string.IsNullOrWhiteSpace(lcValue) && ewcombobox1.Text != _lcValPredetString)
            {
                // A separate InformesConfigurables is built for the selected entry, so _Negocio is
                // not changed here.
                var loForm = new InformesConfigurables();
                loForm.Pantalla = Pantalla;
                loForm.PantallaOriginal = Pantalla;
                loForm._Codigo = lcValue;
                loForm._ForzarShowDialog = true;

                loForm._Config = _GetFiltrosOpciones(true);

                if (_TipoAcceso == _TiposAccesosPantalla.Completo)
                {
                    // With Completo access the entry opens in the Consultando state; other access
                    // levels leave the object's own state.
                    loForm._Estado = ewMante._EstadosMantenimiento.Consultando;
                }

                loForm._FiltrosFechas = _GetFiltrosFecha();
                if (_Parent != null && _Parent._Listado != null)
                {
                    loForm._EsProceso = Convert.ToString(_Parent._Listado._PropiedadesListado["tipo"]).Trim() == "2";
                }
                loForm._Show();
                // After _Show returns, the list is rebuilt and loForm.Asi is selected when it is
                // non-blank.
                _RefrescarCombo(loForm.Asi);
            }
            else
            {
                FUNCTIONS._MessageBox("Seleccione un registro del desplegable para editar las propiedades del informe.",
                    "Informes configurables", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void _RefrescarCombo(string tcAsi)
        {
            // Rebuilding sets the text to the default entry or to the built-in row. A non-blank
            // code then selects that entry, and any change of index raises SelectedIndexChanged,
            // which loads the entry.
            _SetPantalla(Pantalla);
            if (!string.IsNullOrWhiteSpace(tcAsi))
            {
                ewcombobox1.SelectedValue = tcAsi;
            }
        }

        private void ewcombobox1_DropDown(object sender, EventArgs e)
        {
            (sender as ewcombobox).AdjustDropDownWidth();
        }
        #endregion
    }
}
