/*
 * Hosts an editor for customizable reports: a property grid edits a ListadosPersonalizables object
 * held in _GeneradorListados, the tabs add filters and options to it, and a live FormListado
 * preview is rebuilt inside _oPanelConfiguracion from its current state. Almost every edit goes
 * through _GenerarListadoPersonalizado, which reloads the filter and option list boxes from the
 * generator's dictionaries. When automatic refresh is on or the call is forced, it then disposes
 * the old preview and embeds a new one; otherwise a dimmed lightbox asks for a manual refresh.
 * Reordering and deleting change the list-box lists first and then rebuild the generator's
 * dictionaries in list order. The report combo switches between saved reports, and _Modificado
 * together with ComboInformesPreviousSelectedIndex decides whether saving is offered first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

using brinoria.@global;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.txtbox.Clases;
using brinoria.objetos;

namespace brinoria.listados.Forms
{
    public partial class FormListadoPersonalizable : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Embedded preview form; each rebuild creates a new one, and Cerrar_FormListado closes and
        /// disposes the previous one first.
        /// </summary>
        private formul.Forms.FormListado _FormListado;
        /// <summary>
        /// Alpha factor applied to the captured panel image behind the lightbox: 0.8 turns a fully
        /// opaque pixel (alpha 255) into alpha 204, so the black backing of the overlay shows
        /// through a little.
        /// </summary>
        private static readonly float LIGHTBOX_OPACITY = 0.8f;
        private static readonly System.Drawing.Color LIGHTBOX_OPACITY_COLOR = System.Drawing.Color.Black;
        /// <summary>
        /// Report model shown in propertyGrid and read by every handler. It is replaced wholesale
        /// when a report is created or loaded, so the grids have to be pointed at the new instance
        /// after each replacement.
        /// </summary>
        private ListadosPersonalizables _GeneradorListados;
        /// <summary>
        /// Last window state seen by the Resize handler; it starts at the default Normal, so the
        /// first real state change triggers a rebuild.
        /// </summary>
        private FormWindowState _LastWindowState;
        /// <summary>
        /// Help text built in ConstructorPrivado and shown in the description box.
        /// </summary>
        private string _cDescripcion = string.Empty;
        /// <summary>
        /// True only while OnShown maximizes the window, so that the Resize handler skips that
        /// change.
        /// </summary>
        private bool _lIgnoreResize;
        /// <summary>
        /// Mirrors the ewcbRefrescar checkbox, which the designer sets to checked; when false,
        /// edits show the lightbox instead of rebuilding the preview.
        /// </summary>
        private bool _RefreshAutomatic = true;
        /// <summary>
        /// Data source of listBoxOrden, one entry per filter. _LoadFiltrosOpciones rebuilds it from
        /// _AddFiltros, and after moves or deletions it sets the order in which the filter
        /// dictionaries are rebuilt.
        /// </summary>
        private List<KEY_elementos> listElementos_Orden;
        /// <summary>
        /// Data source of listBoxOpciones, one entry per option, rebuilt from _AddOpciones and used
        /// in the same way for the option dictionaries.
        /// </summary>
        private List<KEY_elementos> listElementos_Opciones;
        /// <summary>
        /// Unsaved-changes flag checked by _CheckSaveInforme. _GenerarListadoPersonalizado sets it
        /// on every call, so callers that rebuild without a real edit reset it afterwards.
        /// </summary>
        private bool _Modificado;
        /// <summary>
        /// Combo index of the loaded report: -1 when none, 0 for the new-report row, above 0 for a
        /// saved report. Save prompts need it at 0 or more, and deletion needs it above 0.
        /// </summary>
        private int ComboInformesPreviousSelectedIndex = -1;
        /// <summary>
        /// Current lightbox panel, kept so HideLightbox can remove it.
        /// </summary>
        private Panel shadow;

        [DllImport("User32.dll", EntryPoint = "GetDCEx")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgn, int flags);

        #region contructores

        /// <summary>
        /// Creates its own generator bound to this form; the rest of the setup waits for OnShown.
        /// </summary>
        public FormListadoPersonalizable()
        {
            InitializeComponent();
            _Pantalla = "LISTPERS";
            _SaveReuseFormSettings = false;

            listElementos_Orden = new List<KEY_elementos>();
            listElementos_Opciones = new List<KEY_elementos>();

            // Skipped in the designer, so no generator is created at design time.
            if (!this.DesignMode)
            {
                // In a fresh instance the field is still null here, so this always creates a
                // generator that holds a reference back to this form.
                if (_GeneradorListados == null)
                    this._GeneradorListados = new ListadosPersonalizables(this);
            }
        }

        /// <summary>
        /// Reuses a generator supplied by the caller and sets its _FormListadoPersonalizable to
        /// this form, so the two objects refer to each other.
        /// </summary>
        public FormListadoPersonalizable(ListadosPersonalizables toListadosPersonalizables)
        {

            InitializeComponent();
            _Pantalla = "LISTPERS";
            _SaveReuseFormSettings = false;

            listElementos_Orden = new List<KEY_elementos>();
            listElementos_Opciones = new List<KEY_elementos>();

            if (!this.DesignMode)
            {
                this._GeneradorListados = toListadosPersonalizables;
                this._GeneradorListados._FormListadoPersonalizable = this;
            }
        }

        #endregion

        #region métodos
        /// <summary>
        /// Deferred setup run from OnShown once the window is maximized. It styles the report
        /// buttons, builds the first preview, binds the grids, and fills the combo and the filter
        /// and option pickers.
        /// </summary>
        private void ConstructorPrivado()
        {
            if (!this.DesignMode)
            {
                this.btDocAceptar1.Visible = false; // Se realiza el guardado por codigo al pulsar el instrumento
                this.btDocCancelar1.Visible = false;
                this.btSalir1.Visible = true;

                // Each of the three report buttons gets a 16-pixel icon and a flat, borderless
                // look, with the control's own style application switched off.
                btGuardarInforme.Image = brinoria.images.Properties.Resources.mant_accept_16;
                btGuardarInforme._PropiedadesDeEstilos._AplicarEstilos = false;
                btGuardarInforme.FlatStyle = FlatStyle.Flat;
                btGuardarInforme.FlatAppearance.BorderSize = 0;

                btNuevoInforme.Image = brinoria.images.Properties.Resources.mant_new_16;
                btNuevoInforme._PropiedadesDeEstilos._AplicarEstilos = false;
                btNuevoInforme.FlatStyle = FlatStyle.Flat;
                btNuevoInforme.FlatAppearance.BorderSize = 0;

                btBorrarInforme.Image = brinoria.images.Properties.Resources.mant_delete_16;
                btBorrarInforme._PropiedadesDeEstilos._AplicarEstilos = false;
                btBorrarInforme.FlatStyle = FlatStyle.Flat;
                btBorrarInforme.FlatAppearance.BorderSize = 0;

                // Blends the main grid's borders into the colour of the surrounding panel.
                _RemovePropertyGridBorders(this.propertyGrid, ewpanelConfiguracion.BackColor);

                // Forced, so the first preview is built even if automatic refresh were off. The
                // flag this call sets is cleared right after, because nothing has been edited yet.
                this._GenerarListadoPersonalizado(true);
                _Modificado = false;

                // Texto a mostrar en el campo de descripción del propertygrid
                _cDescripcion = "Paso 1: Establezca las propiedades del listado, gráfica o proceso." + Environment.NewLine;
                _cDescripcion += "Paso 2: Defina los filtros que conformarán el listado, gráfica o proceso." + Environment.NewLine;
                _cDescripcion += "Paso 3: Defina las opciones que conformarán el listado, gráfica o proceso.";
                _cDescripcion += Environment.NewLine;
                _cDescripcion += "Si está definiendo un proceso, la clase que defina por código no puede derivar de ninguna clase proceso ya existente en Privolia, debe derivar siempre de brinoria.listados.Clases.Procesos";

                // Both property grids edit the current generator and must be rebound whenever
                // _GeneradorListados is replaced.
                this.propertyGrid.SelectedObject = this._GeneradorListados;
                this.propertyGridActualizacion.SelectedObject = this._GeneradorListados._oListadoPersonalizableActualizacion;
                // Preselects the report in the combo when the generator already carries a screen
                // key.
                this._AddComboInformes(_GeneradorListados._Pantalla);
                this._AddControlesFiltros();
                this._AddControlesOpciones();
                this._MenuOpcionesBoton = false;

                // Applies fonts and width limits to the help boxes before they show _cDescripcion.
                ConfigureDescripcionPropertyGrid();
                ewpanelHerramientas.HorizontalScroll.Maximum = 0;
                ewpanelHerramientas.AutoScroll = false;
                ewpanelHerramientas.VerticalScroll.Visible = false;
                ewpanelHerramientas.AutoScroll = true;
            }
        }

        /// <summary>
        /// Sets ViewBorderColor and HelpBorderColor through reflection. When the runtime
        /// PropertyGrid type has no such property, GetProperty returns null and that colour is left
        /// unchanged.
        /// </summary>
        private void _RemovePropertyGridBorders(PropertyGrid toPropertyGrid, System.Drawing.Color toColor)
        {
            PropertyInfo vProp = toPropertyGrid.GetType().GetProperty("ViewBorderColor");
            if (vProp != null)
                vProp.SetValue(toPropertyGrid, toColor, null);
            PropertyInfo vHelpProp = toPropertyGrid.GetType().GetProperty("HelpBorderColor");
            if (vHelpProp != null)
                vHelpProp.SetValue(toPropertyGrid, toColor, null);
        }

        /// <summary>
        /// Runs the deferred setup after the form is first shown, so the first preview is built at
        /// the maximized size.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!this.DesignMode)
            {
                // Maximizing raises Resize. The flag makes FormListadoPersonalizable_Resize ignore
                // that event, so the first preview is built by ConstructorPrivado and not by the
                // resize handler.
                _lIgnoreResize = true;
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                _lIgnoreResize = false;

                ConstructorPrivado();
            }
        }

        /// <summary>
        /// Fills the report combo from the database with a leading new-report row. It selects the
        /// report whose screen key equals tcPantalla when there is one; otherwise row 0 stays
        /// selected and the previous-index field is left as it was.
        /// </summary>
        private void _AddComboInformes(string tcPantalla = "")
        {
            ewComboInformes._PropiedadesDeEstilos._AplicarEstilos = false;
            ewComboInformes._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewComboInformes._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;

            // DropDownList makes the combo select-only, so its value always comes from a bound
            // row.
            ewComboInformes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            DataTable ldtbInformes = new DataTable();
            _GeneradorListados._GetDBInformes(ref ldtbInformes, "COMUNES");

            // The handler is detached while the data source and selection change, so rebinding
            // neither loads a report nor triggers the new-report path; it is reattached at the
            // end.
            ewComboInformes.SelectedIndexChanged -= this.ewComboInformes_SelectedIndexChanged;

            // Placeholder row at index 0 with an empty screen key.
            // ewComboInformes_SelectedIndexChanged treats an empty value as a request for a new
            // report.
            DataRow loNewRow = ldtbInformes.NewRow();
            loNewRow["pantalla"] = "";
            loNewRow["nombre"] = "[Nuevo informe personalizado]";
            ldtbInformes.Rows.InsertAt(loNewRow, 0);

            ewComboInformes.DisplayMember = "nombre";
            ewComboInformes.ValueMember = "pantalla";
            ewComboInformes.DataSource = ldtbInformes;
            ewComboInformes.SelectedIndex = 0;

            if (!string.IsNullOrWhiteSpace(tcPantalla))
            {
                // Single quotes are doubled for DataTable filter syntax, so a key a'b is searched
                // as 'a''b'.
                DataRow[] llResult = ldtbInformes.Select("pantalla = '" + tcPantalla.Replace("'", "''") + "'");
                if (llResult.Count() > 0)
                {
                    // Selection goes by display name, so if two reports share a name
                    // FindStringExact picks the first. The previous-index field follows, so later
                    // save prompts refer to this report.
                    ewComboInformes.SelectedIndex = ewComboInformes.FindStringExact(llResult[0]["nombre"].ToString());
                    this.ComboInformesPreviousSelectedIndex = ewComboInformes.SelectedIndex;
                }
            }

            ewComboInformes.SelectedIndexChanged += this.ewComboInformes_SelectedIndexChanged;
        }

        /// <summary>
        /// Builds one label-plus-add-button pair for each available filter row and adds the pairs
        /// to ewFLPFiltro. The running index lnNum appears in both control names and ties each
        /// label to its button.
        /// </summary>
        private void _AddControlesFiltros()
        {
            DataTable ldtbFiltros = _GeneradorListados._GetDBFiltros();

            int lnNum = 0;
            int lnControlsPerRow = 2;
            int lnButtonSize = 24;
            // With the designer width of 371: 371 / 2 is 185 in integer division; subtracting 2 *
            // 10 and 24 gives a 141-pixel label. Label plus button is 165 pixels, and with the
            // 10-pixel right margin 175, so two pairs fit on one row.
            int lnLabelWidth = ewFLPFiltro.Size.Width / lnControlsPerRow - lnControlsPerRow * 10 - lnButtonSize;

            string lcClase = "";
            string lcNombre = "";

            foreach (DataRow row in ldtbFiltros.Rows)
            {
                // A clase value of the form X|Y supplies both the class X and the name Y. Without
                // a pipe, the class is the whole trimmed value and the name comes from the nombre
                // column.
                if (row["clase"].ToString().Trim().IndexOf("|") >= 0)
                {
                    lcClase = row["clase"].ToString().Trim().Substring(0, row["clase"].ToString().Trim().IndexOf("|"));
                    lcNombre = row["clase"].ToString().Trim().Substring(row["clase"].ToString().Trim().IndexOf("|") + 1);
                }
                else
                {
                    lcClase = row["clase"].ToString().Trim();
                    lcNombre = row["nombre"].ToString().Trim();
                }

                ewFlowLayoutPanel oLayoutPanel = new ewFlowLayoutPanel();
                oLayoutPanel.Name = "ewPFiltro" + lnNum.ToString();
                oLayoutPanel.Size = new System.Drawing.Size(lnLabelWidth + lnButtonSize, lnButtonSize);
                oLayoutPanel.Margin = new Padding(0, 0, 10, 0);

                ewlabel oLabel = new ewlabel();
                oLabel.Name = "ewLFiltro" + lnNum.ToString();
                // The visible text is always the raw nombre column, even when the pipe form
                // supplied lcNombre.
                oLabel.Text = row["nombre"].ToString();
                // The label's Tag holds the index, which tmpButton_Click uses to find the matching
                // ewBFiltro button.
                oLabel.Tag = lnNum.ToString();
                oLabel.Size = new System.Drawing.Size(lnLabelWidth, lnButtonSize);
                oLabel.Click += this.tmpButton_Click;
                oLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);

                oLayoutPanel.Controls.Add(oLabel);

                ewbutton oButton = new ewbutton();
                oButton.Name = "ewBFiltro" + lnNum.ToString();
                oButton.Size = new System.Drawing.Size(lnButtonSize, lnButtonSize);
                // The button's Tag carries everything the click handler needs. nombre_real keeps
                // the database name even when lcNombre came from the pipe form.
                oButton.Tag = new Dictionary<string, object>()
                {
                    { "id", row["id"].ToString() },
                    { "nombre", lcNombre },
                    { "nombre_real", row["nombre"].ToString().Trim() },
                    { "libreria", row["libreria"].ToString().Trim() },
                    { "clase", lcClase}
                };
                oButton.Image = brinoria.images.Properties.Resources.add_line_16;
                oButton.Click += this.tmpButton_Click;
                oButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);

                oLayoutPanel.Controls.Add(oButton);

                ewFLPFiltro.Controls.Add(oLayoutPanel);

                lnNum++;
            }
        }

        /// <summary>
        /// Handles clicks on a filter label or on its button. A label is resolved to its sibling
        /// button through the index shared by their names.
        /// </summary>
        private void tmpButton_Click(object sender, EventArgs e)
        {
            ewbutton oButton = new ewbutton();

            if (sender is ewbutton)
            {
                oButton = (ewbutton)sender;
            }
            else if (sender is ewlabel)
            {
                // Looks up ewBFiltroN, where N is the index stored in the label's Tag.
                oButton = (ewbutton)ewFLPFiltro.__FindControlRecursive("ewBFiltro" + ((ewlabel)sender).Tag.ToString());
            }
            else
            {
                return;
            }

            Dictionary<string, object> loInformacion = (Dictionary<string, object>)oButton.Tag;

            string lcClase = loInformacion["clase"].ToString();
            // A filter from a library under ADDON_NAMESPACE gets the library name as a prefix, so
            // class C in library L becomes L.C.
            if (loInformacion["libreria"].ToString().StartsWith(ListadosPersonalizables.ADDON_NAMESPACE))
            {
                lcClase = loInformacion["libreria"].ToString() + "." + lcClase;
            }

            // txtPersonalizado filters carry their name after a pipe, giving txtPersonalizado|Y.
            // This replaces any prefixed value computed above.
            if (loInformacion["clase"].ToString() == "txtPersonalizado")
            {
                lcClase = loInformacion["clase"].ToString() + "|" + loInformacion["nombre"].ToString();
            }

            // The preview is rebuilt only when the generator reports that the filter was added.
            if (_GeneradorListados._AddFiltro(lcClase, loInformacion["nombre_real"].ToString()))
            {
                _GenerarListadoPersonalizado();
            }
        }

        /// <summary>
        /// Adds a label and an add button for each entry of _DiccionarioOpciones directly into
        /// ewFLPOpciones. With the designer width of 371, a 310-pixel label plus a 24-pixel button
        /// and its 10-pixel margin take 344 pixels, which leaves no room for a second label on the
        /// same row.
        /// </summary>
        private void _AddControlesOpciones()
        {
            Dictionary<string, string> ldcListController = _GeneradorListados._DiccionarioOpciones;
            int lnButtonSize = 24;
            int lnLabelWidth = 310;

            foreach (var item in ldcListController)
            {
                ewlabel oLabel = new ewlabel();
                // The label and button names share the dictionary key, which
                // tmpButtonOpciones_Click uses to find the button from a label.
                oLabel.Name = "ewLOpcion" + item.Key;
                oLabel.Text = item.Value;
                oLabel.Tag = item.Key.ToString();
                oLabel.Size = new System.Drawing.Size(lnLabelWidth, lnButtonSize);
                oLabel.Padding = new Padding(0, 0, 0, 0);
                oLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                oLabel.Click += this.tmpButtonOpciones_Click;
                ewFLPOpciones.Controls.Add(oLabel);

                ewbutton oButton = new ewbutton();
                oButton.Name = "ewBOpcion" + item.Key;
                oButton.Size = new System.Drawing.Size(lnButtonSize, lnButtonSize);
                oButton.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
                oLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                oButton.Tag = new Dictionary<string, object>()
                {
                    { "id", item.Key },
                    { "nombre", item.Value }
                };
                oButton.Image = brinoria.images.Properties.Resources.add_line_16;
                oButton.Click += this.tmpButtonOpciones_Click;
                ewFLPOpciones.Controls.Add(oButton);
            }
        }

        /// <summary>
        /// Handles clicks on an option label or button. It adds the option to the generator with
        /// default arguments chosen by the option's id, then rebuilds the preview.
        /// </summary>
        private void tmpButtonOpciones_Click(object sender, EventArgs e)
        {
            ewbutton oButton = new ewbutton();

            if (sender is ewbutton)
            {
                oButton = (ewbutton)sender;
            }
            else if (sender is ewlabel)
            {
                oButton = (ewbutton)ewFLPOpciones.__FindControlRecursive("ewBOpcion" + ((ewlabel)sender).Tag.ToString());
            }
            else
            {
                return;
            }

            Dictionary<string, object> loInformacion = (Dictionary<string, object>)oButton.Tag;

            switch (loInformacion["id"].ToString())
            {
                case "fecha":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                // Checkboxes start unchecked.
                case "checkbox":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString(), false);

                    break;
                case "combo":

                    // Combo and radio options start with two placeholder entries, which the user
                    // can edit in the options grid.
                    BindingList<string> comboEDataSource = new BindingList<string> { "Opción 1", "Opción 2" };

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString(), comboEDataSource);

                    break;
                case "radio":

                    BindingList<string> radioEDataSource = new BindingList<string> { "Opción 1", "Opción 2" };

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString(), radioEDataSource);

                    break;
                case "label":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                case "separador":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                case "textbox":

                    // Text boxes are added with an empty name.
                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), "");

                    break;
                case "checkedlist":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                case "cmbdivisa":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                case "spinner":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                case "button":

                    _GeneradorListados._AddOpcion(loInformacion["id"].ToString(), loInformacion["nombre"].ToString());

                    break;
                // An unknown id adds nothing, but the preview is still rebuilt below.
                default:
                    break;
            }

            _GenerarListadoPersonalizado();
        }


        /// <summary>
        /// Central refresh used by almost every edit. It reloads the list boxes from the generator,
        /// then either shows the refresh lightbox or rebuilds and embeds a fresh FormListado. It
        /// returns false only when the preview failed to load; an empty screen key skips the
        /// preview and returns true.
        /// </summary>
        private bool _GenerarListadoPersonalizado(bool llForzar = false)
        {
            // Set on every call, forced or not; this is why callers that only reload reset
            // _Modificado afterwards.
            _Modificado = true;

            // The list boxes are refreshed before the early return, so they stay current even
            // while the preview is out of date.
            _LoadFiltrosOpciones();

            if (!_RefreshAutomatic && !llForzar)
            {
                // The lightbox is created only once; further edits while it is up leave it as it
                // is.
                if (!_oPanelConfiguracion.Controls.ContainsKey("ewshadow"))
                {
                    ShowLightbox("Existen modificaciones. Refresque el listado.");
                }
                return true;
            }

            HideLightbox();

            // Without a screen key no preview can be built, so the method ends with true and the
            // panel keeps whatever it was showing.
            string lcPantalla = _GeneradorListados._Pantalla;

            if (!string.IsNullOrWhiteSpace(lcPantalla))
            {
                try
                {
                    bool llResult = true;

                    // Disables the accept and cancel buttons while loading; the finally block
                    // enables them again on every path.
                    _CargandoListado(true);

                    // The editor takes the edited report's screen key as its own.
                    _Pantalla = lcPantalla;
                    _SaveReuseFormSettings = false;

                    // Any previous preview is closed and disposed before the new one is created,
                    // so only one FormListado lives in the panel.
                    if (_oPanelConfiguracion.Controls.Count > 0)
                        Cerrar_FormListado();

                    _FormListado = new formul.Forms.FormListado(brinoria.listados.Clases.Listados._TipoListado.Personalizado.ToString(), true, false);
                    this._FormListado._SaveReuseFormSettings = false;

                    this._FormListado._Editando = true;

                    // The clase entry is built from addon and class. Addon A with class B gives
                    // A.B, an empty addon gives just B, and an empty class leaves the entry empty
                    // whatever the addon is.
                    _FormListado._PropiedadesListado = _GeneradorListados._GetPropiedadesListado();
                    _FormListado._PropiedadesListado["clase"] = "";
                    if (!string.IsNullOrWhiteSpace(_GeneradorListados._Clase))
                    {
                        _FormListado._PropiedadesListado["clase"] = _GeneradorListados._Addon;
                        if (!string.IsNullOrWhiteSpace(_GeneradorListados._Addon))
                        {
                            _FormListado._PropiedadesListado["clase"] += ".";
                        }
                        _FormListado._PropiedadesListado["clase"] += _GeneradorListados._Clase;
                    }

                    _FormListado._PropiedadesListado["multiejer"] = _GeneradorListados.EsMultiejercicio;

                    // A load failure is reported, but the form is still configured and embedded.
                    // llResult being false only changes the ending to an error lightbox.
                    try
                    {
                        _FormListado._LoadListado("", "", false);
                    }
                    catch (Exception ex)
                    {
                        FUNCTIONS._MessageBox("Se ha producido un error durante la operación de carga: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                        llResult = false;
                    }

                    // The preview becomes a borderless child form (TopLevel false), so it can be
                    // added as a control of _oPanelConfiguracion.
                    _FormListado.AutoSize = false;
                    _FormListado.Visible = false;
                    _FormListado.TopLevel = false;
                    _FormListado.btDocAceptar1.Text = "&Ver resultados";
                    _FormListado.btDocCancelar1.Visible = false;
                    _FormListado.AutoScroll = true;
                    _FormListado.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    _FormListado.StartPosition = FormStartPosition.Manual;
                    _FormListado.Location = new System.Drawing.Point(0, 0);
                    // Must follow _LoadListado, because it reads the control keys that the loaded
                    // preview placed in _Opciones and _Filtros.
                    CargarIDOpcionesFiltros();
                    _oPanelConfiguracion.Controls.Add(_FormListado);

                    if (llResult)
                    {
                        _FormListado._Show();

                        // Docking and maximizing wait until the child form is shown. Clearing both
                        // AcceptButton values keeps Enter from triggering either the preview's
                        // button or this form's.
                        _FormListado.Shown += (s, e) =>
                        {
                            _LockScreen(true);

                            _FormListado.Dock = System.Windows.Forms.DockStyle.Fill;
                            _FormListado.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                            _FormListado.AcceptButton = null;
                            AcceptButton = null;

                            _LockScreen(false);
                        };
                    }
                    else
                    {
                        ShowLightbox("Error generando el informe personalizado.");
                    }

                    return llResult;
                }
                catch (Exception ex)
                {
                    // After an exception here, the finally block runs and execution falls through
                    // to the return true at the end.
                    FUNCTIONS._MessageBox("Se ha producido un error durante la operación de carga: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                }
                finally
                {
                    _CargandoListado(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the key of each generated preview control into the ID of the matching option and
        /// filter properties, so each editable entry carries the key of the control it produced.
        /// </summary>
        private void CargarIDOpcionesFiltros()
        {
            string lcId = "";
            int lnNumero = 0;

            //carga ids opciones
            foreach (var item in _GeneradorListados._AddOpcionesPropiedades)
            {
                // Options are paired by position: the n-th option entry takes the next key in
                // _Opciones. lnNumero walks the preview keys and can run ahead of the entry count.
                lcId = "";
                if (_FormListado._Opciones.Count() > lnNumero)
                {
                    lcId = _FormListado._Opciones.ElementAt(lnNumero).Key;
                }
                // Example: options fecha, divisa, checkbox against keys k0, ewlabelDivisa, k2, k3.
                // fecha gets k0; divisa skips the label key and gets k2; lnNumero then moves to 3,
                // so checkbox gets k3.
                if (lcId.Trim().ToLower() == "ewlabeldivisa")
                {
                    lnNumero++; // En los campos de divisas coge la etiqueta y el combo, hay que coger solo el combo
                    if (_FormListado._Opciones.Count() > lnNumero)
                    {
                        lcId = _FormListado._Opciones.ElementAt(lnNumero).Key;
                    }
                }

                // When the preview has fewer keys than there are entries, the remaining entries
                // keep their earlier ID.
                if (!string.IsNullOrWhiteSpace(lcId))
                {
                    ((PropiedadesEditables)item.Value).ID = lcId;
                }

                lnNumero++;
            }

            // Filter pairing starts again from the first preview key.
            lnNumero = 0;

            //carga ids filtros
            foreach (var item in _GeneradorListados._AddFiltrosPropiedades)
            {
                // En los intervalos de fecha y tipo de texto en un mismo filtro coge dos controles, hay que coger cada uno por separado
                if (_FormListado._Filtros.Count() > lnNumero)
                {
                    // Filters are matched by title first, lowercased and trimmed on both sides,
                    // and fall back to position only when no preview filter has that title. If two
                    // preview filters share a title, the first one wins.
                    string lcKey = "";
                    string lcTituloFiltro = ((PropiedadesEditablesFiltro)item.Value).Titulo.ToLower().Trim();
                    IEnumerable<KeyValuePair<string, dynamic>> tmp = _FormListado._Filtros.Where(f => GetTituloEwFiltro(f.Value) == lcTituloFiltro);

                    if (tmp.Any())
                    {
                        lcKey = tmp.FirstOrDefault().Key;
                    }
                    else
                    {
                        lcKey = _FormListado._Filtros.ElementAt(lnNumero).Key;
                    }

                    ((PropiedadesEditables)item.Value).ID = lcKey;
                }

                lnNumero++;
            }
        }

        /// <summary>
        /// Every value in _Filtros that reaches this method must be an ewFiltro, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        private string GetTituloEwFiltro(object toFiltro)
        {
            return ((ewFiltro)toFiltro)._TituloFiltro.ToLower().Trim();
        }

        /// <summary>
        /// Covers the preview panel with a dark overlay showing a message. The panel is captured to
        /// a bitmap, faded with SetImgOpacity, and used as the background of a black panel of the
        /// same size.
        /// </summary>
        private void ShowLightbox(string lcText = "Previsualización")
        {
            //Show lightbox
            this.shadow = new Panel();
            // The name is the key that _GenerarListadoPersonalizado and the removal below look up.
            this.shadow.Name = "ewshadow";
            // Sized from the panel at this moment; the overlay does not follow later size changes.
            System.Drawing.Size formSize = _oPanelConfiguracion.Size;
            this.shadow.Size = formSize;
            this.shadow.BackColor = LIGHTBOX_OPACITY_COLOR;

            //Add a label that informs to the user that the form
            Label reportMessage = new Label();
            reportMessage.AutoSize = false;
            reportMessage.TextAlign = ContentAlignment.MiddleCenter;
            reportMessage.Dock = DockStyle.Fill;
            reportMessage.BackColor = System.Drawing.Color.Transparent;
            reportMessage.ForeColor = System.Drawing.Color.White;
            reportMessage.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            reportMessage.Text = lcText;

            this.shadow.Controls.Add(reportMessage);

            //Set opacity
            Bitmap shadowCapture = new Bitmap(_oPanelConfiguracion.Width, _oPanelConfiguracion.Height);
            // The capture includes whatever the panel shows right now, including an existing
            // overlay, because the old overlay is only removed afterwards.
            _oPanelConfiguracion.DrawToBitmap(shadowCapture, new Rectangle(0, 0, _oPanelConfiguracion.Width, _oPanelConfiguracion.Height));
            this.shadow.BackgroundImage = SetImgOpacity(shadowCapture, LIGHTBOX_OPACITY);

            // At most one overlay exists: an earlier one with the same key is removed before the
            // new one is added.
            if (_oPanelConfiguracion.Controls.ContainsKey("ewshadow"))
            {
                _oPanelConfiguracion.Controls.RemoveByKey("ewshadow");
            }

            _oPanelConfiguracion.Controls.Add(this.shadow);
            this.shadow.BringToFront();

            // Ends with _LockScreen(false). HideLightbox, which _GenerarListadoPersonalizado calls
            // before loading, begins with _LockScreen(true).
            _LockScreen(false);
        }

        /// <summary>
        /// Removes the current overlay, if there is one, from the preview panel. It starts with
        /// _LockScreen(true); the matching _LockScreen(false) comes from ShowLightbox or from the
        /// preview's Shown handler.
        /// </summary>
        private void HideLightbox()
        {
            _LockScreen(true);

            //Hide lightbox
            if (this.shadow != null)
            {
                this.shadow.SendToBack();
                // Drops the faded capture so the panel no longer draws it.
                this.shadow.BackgroundImage = null;

                //Remove Lightbox shadow
                _oPanelConfiguracion.Controls.Remove(this.shadow);
            }
        }

        /// <summary>
        /// Returns a copy of the image with every pixel's alpha multiplied by imgOpac, using a
        /// ColorMatrix whose Matrix33 is the alpha scale. With 0.8, a pixel of alpha 255 becomes
        /// 204 and one of alpha 100 becomes 80.
        /// </summary>
        private System.Drawing.Image SetImgOpacity(System.Drawing.Image imgPic, float imgOpac)
        {
            System.Drawing.Bitmap bmpPic = new Bitmap(imgPic.Width, imgPic.Height);
            System.Drawing.Graphics gfxPic = System.Drawing.Graphics.FromImage(bmpPic);
            System.Drawing.Imaging.ColorMatrix cmxPic = new System.Drawing.Imaging.ColorMatrix();
            cmxPic.Matrix33 = imgOpac;
            System.Drawing.Imaging.ImageAttributes iaPic = new System.Drawing.Imaging.ImageAttributes();

            iaPic.SetColorMatrix(cmxPic, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            gfxPic.DrawImage(imgPic, new System.Drawing.Rectangle(0, 0, bmpPic.Width, bmpPic.Height), 0, 0, imgPic.Width, imgPic.Height, System.Drawing.GraphicsUnit.Pixel, iaPic);
            // Only the Graphics is disposed here; the returned bitmap belongs to the caller.
            gfxPic.Dispose();

            return bmpPic;
        }

        /// <summary>
        /// Toggles this form's accept and cancel buttons around a preview load: true disables them,
        /// false enables them. FindForm on a top-level form returns the form itself, so this
        /// reaches _Bloquear_Botones of this same instance.
        /// </summary>
        private void _CargandoListado(bool tlCargando)
        {
            if (this.FindForm() != null && this.FindForm() is FormListadoPersonalizable)
            {
                ((FormListadoPersonalizable)this.FindForm())._Bloquear_Botones(!tlCargando);
            }
        }

        /// <summary>
        /// Sets the fonts and widths of the two help areas. A MaximumSize height of 0 leaves the
        /// height unlimited while capping the width at 375.
        /// </summary>
        private void ConfigureDescripcionPropertyGrid()
        {
            ewlabelDescripcion.AutoSize = true;
            ewlabelDescripcion.MaximumSize = new System.Drawing.Size(375, 0);
            ewlabelDescripcion.Text = _cDescripcion;
            ewlabelDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);

            ewlabelDescripcionWidgdet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold);

            ewlabelDisplayName.AutoSize = true;
            ewlabelDisplayName.MaximumSize = new System.Drawing.Size(375, 0);
            ewlabelDisplayName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);

            ewlabelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold);
        }

        #endregion

        #region eventos
        /// <summary>
        /// Wired to both the cancel and the exit button. It closes the form, which runs
        /// OnFormClosing and its save prompt, and then disposes it.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Saves the report through the generator; a class name is required first. On success, the
        /// flag is cleared, the combo is reloaded so a newly saved report appears and is selected,
        /// and the grid is rebound.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_GeneradorListados._Clase))
            {
                FUNCTIONS._MessageBox("Debe introducir una clase de código para el listado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
            }
            else
            {
                if (_GeneradorListados._CrearListado())
                {
                    FUNCTIONS._MessageBox("Se ha guardado el registro con éxito", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                    _Modificado = false;
                    _AddComboInformes(_GeneradorListados._Pantalla);
                    this.propertyGrid.SelectedObject = _GeneradorListados;
                }
                else
                {
                    // A failed save shows a message only when the generator left one, and the
                    // message is cleared afterwards so it is not shown again later.
                    if (!string.IsNullOrWhiteSpace(_GeneradorListados._Error_Message))
                    {
                        FUNCTIONS._MessageBox(_GeneradorListados._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                        _GeneradorListados._Error_Message = "";
                    }
                }
            }

            // Keeps the dialog open after the accept button, whatever the outcome.
            this.DialogResult = DialogResult.None;
        }
        /// <summary>
        /// Offers to save unsaved changes before closing, then tears down the embedded preview.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            this._CheckSaveInforme();
            base.OnFormClosing(e);
            Cerrar_FormListado();

        }
        /// <summary>
        /// Detaches, closes and disposes the embedded preview, then forces a garbage collection and
        /// waits for finalizers. _ReloadMenu50 runs even when there was no preview.
        /// </summary>
        private void Cerrar_FormListado()
        {
            // Type.GetType on the preview's own assembly-qualified type name returns null when
            // that type cannot be resolved, and then the teardown is skipped.
            if (_FormListado != null && Type.GetType(_FormListado.GetType().AssemblyQualifiedName) != null)
            {
                if (_oPanelConfiguracion.Controls.Contains(_FormListado))
                {
                    _oPanelConfiguracion.Controls.Remove(_FormListado);
                }
                _FormListado.Close();
                _FormListado.Dispose();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            _GeneradorListados._ReloadMenu50();
        }

        /// <summary>
        /// Reacts to edits in the main grid. Identity and menu properties only mark the report as
        /// modified, without a rebuild. A duplicate screen key, or an addon that fails both
        /// validations, is reverted to its old value. All other properties rebuild the preview.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string lcProp = e.ChangedItem.PropertyDescriptor.Name;

            if (lcProp == nameof(_GeneradorListados._UbicacionEnMenu) || lcProp == nameof(_GeneradorListados._Pantalla) || lcProp == nameof(_GeneradorListados._Addon) || lcProp == nameof(_GeneradorListados._Clase)
                || lcProp == nameof(_GeneradorListados.Firma) || lcProp == nameof(_GeneradorListados.Menu))
            {
                if (lcProp == nameof(_GeneradorListados._Pantalla))
                {
                    // A true result means the key is already taken: the old value is written back
                    // and the generator's error text is cleared.
                    if (_GeneradorListados._CheckPantalla(_GeneradorListados._Pantalla))
                    {
                        // Seleccionado un nombre que ya está siendo utilizado, me devuelve el mensaje de error
                        FUNCTIONS._MessageBox("Ya existe otro registro con este nombre de pantalla. Seleccione un nuevo nombre.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                        _GeneradorListados._Pantalla = e.OldValue.ToString();
                        _GeneradorListados._Error_Message = ""; //Para que no mire el mensaje de error de check pantalla
                        return;
                    }
                }
                else if (lcProp == nameof(_GeneradorListados._Addon))
                {
                    // An empty addon is accepted. A non-empty one is rejected only when both the
                    // external and the internal validation fail.
                    if (!string.IsNullOrWhiteSpace(_GeneradorListados._Addon) && !_GeneradorListados._ValidarAddon() && !_GeneradorListados._ValidarAddonInterno())
                    {
                        FUNCTIONS._MessageBox(_GeneradorListados._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                        _GeneradorListados._Addon = e.OldValue.ToString();
                        _GeneradorListados._Error_Message = "";
                        return;
                    }
                }
                _Modificado = true;
                return;
            }
            else if (lcProp == nameof(_GeneradorListados.EsMultiejercicio))
            {
                // Keeps the "Desglosado por ejercicio" checkbox in step with EsMultiejercicio,
                // after asking the user. The check reads _FormListado's options, so it is skipped
                // while no preview has been built.
                if (_GeneradorListados.EsMultiejercicio && _FormListado != null && !_FormListado._Opciones.ContainsKey("chDesglosadoporejerc"))
                {
                    if (_MessageBox("¿Desea añadir el control \"Desglosado por ejercicio\" al informe?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        _GeneradorListados._AddOpcion("checkbox", "Desglosado por ejercicio", false);
                    }
                }
                else if (!_GeneradorListados.EsMultiejercicio && _FormListado != null && _FormListado._Opciones.ContainsKey("chDesglosadoporejerc"))
                {
                    if (_MessageBox("¿Desea borrar el control \"Desglosado por ejercicio\" del informe?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        _GeneradorListados._RemoveOpcion("checkbox", "Desglosado por ejercicio");
                    }
                }
            }

            _GenerarListadoPersonalizado();
        }

        /// <summary>
        /// Edits on the update tab only mark the report as modified; they do not rebuild the
        /// preview.
        /// </summary>
        private void propertyGridActualizacion_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string lcProp = e.ChangedItem.PropertyDescriptor.Name;

            _Modificado = true;
        }

        /// <summary>
        /// Shows the selected grid item's label and description in the help boxes. Category rows
        /// have no PropertyDescriptor and give an empty description. For a property without a
        /// DescriptionAttribute, the AttributeCollection indexer returns
        /// DescriptionAttribute.Default, whose description is empty.
        /// </summary>
        private void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            GridItem oSelectedGridItem = propertyGrid.SelectedGridItem;
            string cName = oSelectedGridItem.Label;
            string cDescripcion = string.Empty;

            if (oSelectedGridItem.PropertyDescriptor != null)
            {
                AttributeCollection attributes = oSelectedGridItem.PropertyDescriptor.Attributes;
                if (attributes != null)
                {
                    cDescripcion = ((System.ComponentModel.DescriptionAttribute)attributes[typeof(System.ComponentModel.DescriptionAttribute)]).Description.ToString();
                }
            }

            ewlabelName.Text = cName;
            ewlabelDisplayName.Text = cDescripcion;
        }

        /// <summary>
        /// Same help update for the grid on the update tab.
        /// </summary>
        private void propertyGridActualizacion_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            GridItem oSelectedGridItem = propertyGridActualizacion.SelectedGridItem;
            string cName = oSelectedGridItem.Label;
            string cDescripcion = string.Empty;

            if (oSelectedGridItem.PropertyDescriptor != null)
            {
                AttributeCollection attributes = oSelectedGridItem.PropertyDescriptor.Attributes;
                if (attributes != null)
                {
                    cDescripcion = ((System.ComponentModel.DescriptionAttribute)attributes[typeof(System.ComponentModel.DescriptionAttribute)]).Description.ToString();
                }
            }

            ewlabelName.Text = cName;
            ewlabelDisplayName.Text = cDescripcion;
        }

        /// <summary>
        /// Rebuilds the preview, forced, when the window state changes between normal, minimized
        /// and maximized. A plain size change within the same state does nothing.
        /// </summary>
        private void FormListadoPersonalizable_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != _LastWindowState && !_lIgnoreResize)
            {
                _LastWindowState = this.WindowState;
                _GenerarListadoPersonalizado(true);
            }
        }

        /// <summary>
        /// Shared by the filter and option grids through sender; both update the same help boxes.
        /// </summary>
        private void propertyGridOpciones_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            PropertyGrid oPropertyGrid = ((PropertyGrid)sender);
            GridItem oSelectedGridItem = oPropertyGrid.SelectedGridItem;

            string cName = oSelectedGridItem.Label;
            string cDescripcion = string.Empty;

            if (oSelectedGridItem.PropertyDescriptor != null)
            {
                AttributeCollection attributes = oSelectedGridItem.PropertyDescriptor.Attributes;
                if (attributes != null)
                {
                    cDescripcion = ((System.ComponentModel.DescriptionAttribute)attributes[typeof(System.ComponentModel.DescriptionAttribute)]).Description.ToString();
                }
            }

            ewlabelName.Text = cName;
            ewlabelDisplayName.Text = cDescripcion;
        }

        /// <summary>
        /// Shared by the filter and option grids: any change to a filter or option property
        /// rebuilds the preview.
        /// </summary>
        private void propertyGridOpciones_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this._GenerarListadoPersonalizado();
        }

        /// <summary>
        /// Sets the icons of the list buttons and binds the filter list box. listBoxOpciones gets
        /// its data source later, through Reasignar_Datasource.
        /// </summary>
        private void frmPerfilMenu_Load(object sender, EventArgs e)
        {
            this.btSubirOp.Image = images.Properties.Resources.move_up_16;
            this.btBajarOp.Image = images.Properties.Resources.move_down_16;
            this.btBorrarOp.Image = images.Properties.Resources.mant_delete_16;
            this.btBorrar.Image = images.Properties.Resources.mant_delete_16;

            this.listBoxOrden.DataSource = listElementos_Orden;
            this.listBoxOrden.Refresh();

        }

        /// <summary>
        /// Ordena la lista y devuelve el codigo del nuevo item seleccionado
        /// </summary>
        private int Ordenar_Lista(string tcTipo, ListBox toBox, List<KEY_elementos> toLista)
        {
            int lnIndice = 0;

            // No selection, moving the first item up, or moving the last item down all return -1
            // without changing anything.
            int lnIndice_Seleccion = toBox.SelectedIndex;
            if (lnIndice_Seleccion == -1)
            {
                return -1;
            }

            if (tcTipo == "subir" && lnIndice_Seleccion == 0)
            {
                return -1;
            }

            if (tcTipo == "bajar" && lnIndice_Seleccion == toBox.Items.Count - 1)
            {
                return -1;
            }

            // Example: with four items and index 2 selected, subir removes the item at 2 and
            // inserts it at 1, returning 1; bajar would insert it at 3 instead.
            KEY_elementos loElementoTemporal = (KEY_elementos)toBox.Items[lnIndice_Seleccion];


            if (tcTipo == "subir")
            {
                lnIndice = lnIndice_Seleccion - 1;
            }
            else
            {
                lnIndice = lnIndice_Seleccion + 1;
            }

            // The list box is unbound before the list changes, because a plain List raises no
            // change notification and the binding would keep stale positions; the caller rebinds
            // it.
            toBox.DataSource = null;
            toLista.RemoveAt(lnIndice_Seleccion);
            toLista.Insert(lnIndice, loElementoTemporal);

            // Renumbers _Orden_Actual so it follows the new positions.
            Actualizar_Lista("ordenar_lista", toLista);

            return lnIndice;
        }

        /// <summary>
        /// Actualiza el codigo de orden de la lista a partir de la posicion en la que está
        /// </summary>
        private void Actualizar_Lista(string tcTipo, List<KEY_elementos> toLista)
        {
            // Positions are 1-based: the first item gets 1, the second 2, and so on.
            int i = 0;
            int c = toLista.Count;

            for (i = 0; i < c; i++)
            {
                toLista[i]._Orden_Actual = (i + 1);
            }
        }

        /// <summary>
        /// Moves the selected option up, rebuilds the option dictionaries in the new order, then
        /// rebinds and keeps the moved option selected. At an edge the index is -1, so nothing ends
        /// up selected.
        /// </summary>
        private void btSubir_Click(object sender, EventArgs e)
        {
            int lnIndice_Seleccion = Ordenar_Lista("subir", listBoxOpciones, listElementos_Opciones);

            this._ReordenarOpciones();

            Reasignar_Datasource(-1, lnIndice_Seleccion);
        }

        /// <summary>
        /// Same as btSubir_Click, but moves the option down.
        /// </summary>
        private void btBajar_Click(object sender, EventArgs e)
        {
            int lnIndice_Seleccion = Ordenar_Lista("bajar", listBoxOpciones, listElementos_Opciones);

            this._ReordenarOpciones();

            Reasignar_Datasource(-1, lnIndice_Seleccion);
        }

        /// <summary>
        /// Rebuilds _AddFiltros and _AddFiltrosPropiedades in the order of listElementos_Orden,
        /// matching on _Nombre_Objeto, which holds the filter key. Dictionary entries that are no
        /// longer in the list are dropped; this is how a deletion reaches the generator. When the
        /// generator has no filters, nothing is done.
        /// </summary>
        private void _ReordenarFiltros()
        {
            if (_GeneradorListados._AddFiltros.Count > 0)
            {
                Dictionary<string, dynamic> ldcTemporalFiltros = new Dictionary<string, dynamic>();
                Dictionary<string, dynamic> ldcTemporalFiltrosPropiedades = new Dictionary<string, dynamic>();

                foreach (KEY_elementos item in listElementos_Orden)
                {
                    foreach (var item2 in _GeneradorListados._AddFiltros)
                    {
                        if (item._Nombre_Objeto.Trim() == item2.Key.ToString().Trim())
                        {
                            ldcTemporalFiltros.Add(item2.Key, item2.Value);
                            // The properties entry is read by the same key, so each filter key
                            // must also exist in _AddFiltrosPropiedades, or the indexer throws
                            // KeyNotFoundException.
                            ldcTemporalFiltrosPropiedades.Add(item2.Key, _GeneradorListados._AddFiltrosPropiedades[item2.Key]);
                            break;
                        }
                    }
                }

                _GeneradorListados._AddFiltros = ldcTemporalFiltros;
                _GeneradorListados._AddFiltrosPropiedades = ldcTemporalFiltrosPropiedades;

                // The rebuild also reloads both lists from the reordered dictionaries.
                _GenerarListadoPersonalizado();

            }
        }
        /// <summary>
        /// Rebuilds the option dictionaries in the order of listElementos_Opciones, matching each
        /// entry on the option's key in _AddOpciones. Options that have no matching
        /// entry are left out.
        /// </summary>
        private void _ReordenarOpciones()
        {
            // When the generator has no options, nothing is rebuilt, even if the list still holds
            // entries.
            if (_GeneradorListados._AddOpciones.Count > 0)
            {
                Dictionary<string, dynamic> ldcTemporalOpciones = new Dictionary<string, dynamic>();
                Dictionary<string, dynamic> ldcTemporalOpcionesPropiedades = new Dictionary<string, dynamic>();

                foreach (KEY_elementos item in listElementos_Opciones)
                {
                    foreach (var item2 in _GeneradorListados._AddOpciones)
                    {

                        // _Clase holds the option's dictionary key, as set by
                        // _LoadFiltrosOpciones.
                        if (item._Clase.Trim() == item2.Key.ToString().Trim())
                        {
                            ldcTemporalOpciones.Add(item2.Key, item2.Value);
                            ldcTemporalOpcionesPropiedades.Add(item2.Key, _GeneradorListados._AddOpcionesPropiedades[item2.Key]);
                            break;
                        }
                    }
                }

                _GeneradorListados._AddOpciones = ldcTemporalOpciones;
                _GeneradorListados._AddOpcionesPropiedades = ldcTemporalOpcionesPropiedades;

                _GenerarListadoPersonalizado();

            }
        }
        /// <summary>
        /// Rebinds both list boxes to their lists and selects the given rows; -1 selects nothing.
        /// Setting DataSource to null first forces the list boxes to reread lists that raise no
        /// change events. An index must be below the item count, because SetSelected throws
        /// otherwise.
        /// </summary>
        private void Reasignar_Datasource(int tnIndice_Seleccion = -1, int tnIndice_SeleccionPosicion = -1)
        {
            listBoxOrden.DataSource = null;
            listBoxOrden.DataSource = listElementos_Orden;

            listBoxOpciones.DataSource = null;
            listBoxOpciones.DataSource = listElementos_Opciones;

            listBoxOrden.ClearSelected();
            listBoxOpciones.ClearSelected();

            if (tnIndice_Seleccion >= 0 && listBoxOrden.Items.Count > 0)
            {
                listBoxOrden.SetSelected(tnIndice_Seleccion, true);
            }
            if (tnIndice_SeleccionPosicion >= 0 && listBoxOpciones.Items.Count > 0)
            {
                listBoxOpciones.SetSelected(tnIndice_SeleccionPosicion, true);
            }

            listBoxOrden.Refresh();
            listBoxOpciones.Refresh();
        }

        /// <summary>
        /// Removes the selected filter from the list, rebuilds the generator's filter dictionaries
        /// from what remains, and selects the neighbouring row.
        /// </summary>
        private void btBorrar_Click(object sender, EventArgs e)
        {
            int lnIndice_Nuevo = _BorrarComun_Click(listBoxOrden, listElementos_Orden);
            if (lnIndice_Nuevo >= 0)
            {
                _ReordenarFiltros();
                Reasignar_Datasource(lnIndice_Nuevo);
            }
        }

        /// <summary>
        /// Same as btBorrar_Click, for options.
        /// </summary>
        private void btBorrarOp_Click(object sender, EventArgs e)
        {
            int lnIndice_Nuevo = _BorrarComun_Click(listBoxOpciones, listElementos_Opciones);
            if (lnIndice_Nuevo >= 0)
            {
                this._ReordenarOpciones();
                Reasignar_Datasource(-1, lnIndice_Nuevo);
            }
        }

        /// <summary>
        /// Removes the selected row from the backing list and returns the row to select next: the
        /// one above the removed row, or 0 when the first row was removed. For example, deleting
        /// row 3 returns 2. Returns -1 with a warning when nothing is selected or the list is
        /// empty.
        /// </summary>
        private int _BorrarComun_Click(ListBox toListBox, List<KEY_elementos> toListElementos)
        {
            int lnIndice_Seleccion = toListBox.SelectedIndex;
            if (lnIndice_Seleccion < 0)
            {
                if (toListBox.Items.Count == 0)
                {
                    FUNCTIONS._MessageBox("No hay opciones para eliminar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                }
                else
                {
                    FUNCTIONS._MessageBox("Es necesario seleccionar una opción.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                }

                return -1;
            }

            toListElementos.RemoveAt(lnIndice_Seleccion);

            KEY_elementos loElementoTemporal = (KEY_elementos)toListBox.Items[lnIndice_Seleccion];

            // Unbinds before renumbering; the caller rebinds through Reasignar_Datasource.
            toListBox.DataSource = null;
            string NombreSelect = loElementoTemporal._Nombre_Objeto;

            Actualizar_Lista("ordenar_lista", toListElementos);

            if (lnIndice_Seleccion > 0)
            {
                lnIndice_Seleccion--;
            }
            else if (lnIndice_Seleccion > 0 && lnIndice_Seleccion > listBoxOrden.Items.Count - 1)
            {
                lnIndice_Seleccion--;
            }

            return lnIndice_Seleccion;
        }

        /// <summary>
        /// Rebuilds both list-box lists from the generator's dictionaries and rebinds them, keeping
        /// the current selections. Filters are numbered from 1 and display the filter value's text.
        /// Options are numbered from 0 and display the first key of the option's own dictionary.
        /// </summary>
        private void _LoadFiltrosOpciones()
        {
            int lnNum = 0;

            listElementos_Orden.Clear();
            if (_GeneradorListados._AddFiltros.Count > 0)
            {
                foreach (var item in _GeneradorListados._AddFiltros)
                {

                    lnNum++;

                    listElementos_Orden.Add(new KEY_elementos(Convert.ToString(item.Value), Convert.ToString(item.Key), Convert.ToString(item.Key), lnNum, lnNum));
                }
            }

            lnNum = 0;

            listElementos_Opciones.Clear();
            if (_GeneradorListados._AddOpciones.Count > 0)
            {
                foreach (var item in _GeneradorListados._AddOpciones)
                {
                    KEY_elementos elemento;
                    Dictionary<string, object> ldcOpcion = (Dictionary<string, object>)item.Value;

                    // Option names may repeat, so each repeat gets a numeric suffix so that the
                    // list entries can be told apart. With two "Fecha" options already listed as
                    // "Fecha" and "Fecha 1", a third becomes "Fecha 2".
                    // listBoxOpciones_SelectedIndexChanged matches on the bare name, so a suffixed
                    // entry never matches there.
                    if (listElementos_Opciones.Where(obj => obj.ToString() == ldcOpcion.Keys.First()).Count() == 0)
                    {
                        elemento = new KEY_elementos(Convert.ToString(ldcOpcion.Keys.First()), Convert.ToString(item.Key), Convert.ToString(ldcOpcion.Values.First()), lnNum, lnNum);
                    }
                    else
                    {

                        var lnNum2 = 1;

                        while (listElementos_Opciones.Where(obj => obj.ToString() == ldcOpcion.Keys.First() + " " + lnNum2.ToString()).Count() > 0)
                        {
                            lnNum2++;
                        }

                        elemento = new KEY_elementos(Convert.ToString(ldcOpcion.Keys.First() + " " + lnNum2.ToString()), Convert.ToString(item.Key), Convert.ToString(ldcOpcion.Values.First()), lnNum, lnNum);

                    }

                    lnNum++;

                    listElementos_Opciones.Add(elemento);
                }
            }

            // The selection indexes are read before rebinding, so they must still fit the rebuilt
            // lists.
            Reasignar_Datasource(listBoxOrden.SelectedIndex, listBoxOpciones.SelectedIndex);
        }

        /// <summary>
        /// Shows the properties of the option selected in listBoxOpciones. With no ValueMember, the
        /// selected value is the KEY_elementos itself; its text is the display name, which is
        /// compared with the first key of each option's dictionary.
        /// </summary>
        private void listBoxOpciones_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ListBox)sender).SelectedValue == null)
                return;

            foreach (var item in _GeneradorListados._AddOpciones)
            {


                if (Convert.ToString(((Dictionary<string, object>)item.Value).First().Key).Trim() == ((ListBox)sender).SelectedValue.ToString().Trim())
                {
                    if (_GeneradorListados._AddOpcionesPropiedades.ContainsKey(item.Key) && _GeneradorListados._AddOpcionesPropiedades[item.Key] != null)
                    {
                        propertyGridOpciones.SelectedObject = _GeneradorListados._AddOpcionesPropiedades[item.Key];
                        
                        // For spinners, the mask is written back through its own setter before the
                        // grid is refreshed, which reruns that setter with an unchanged value.
                        if(_GeneradorListados._AddOpcionesPropiedades[item.Key] is PropiedadesEditablesSpinner)
                        {
                            PropiedadesEditablesSpinner.TiposMascaras mascara = ((PropiedadesEditablesSpinner)_GeneradorListados._AddOpcionesPropiedades[item.Key]).Mascara;
                            ((PropiedadesEditablesSpinner)_GeneradorListados._AddOpcionesPropiedades[item.Key]).Mascara = mascara;

                            propertyGridOpciones.Refresh();
                        }
                    }                    
                    break;
                }
            }

        }

        /// <summary>
        /// Shows the properties of the selected filter by matching the selected KEY_elementos's
        /// _Nombre_Objeto against the filter keys. The Intervalo value is written back through its
        /// setter before the grid is refreshed.
        /// </summary>
        private void listBoxOrden_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ListBox)sender).SelectedValue == null)
                return;

            foreach (var item in _GeneradorListados._AddFiltros)
            {

                if (item.Key.Trim() == ((KEY_elementos)((ListBox)sender).SelectedValue)._Nombre_Objeto.Trim())
                {
                    if (_GeneradorListados._AddFiltrosPropiedades.ContainsKey(item.Key) && _GeneradorListados._AddFiltrosPropiedades[item.Key] != null)
                    {
                        propertyGridFiltros.SelectedObject = _GeneradorListados._AddFiltrosPropiedades[item.Key];

                        bool intervalo = ((PropiedadesEditablesFiltro)_GeneradorListados._AddFiltrosPropiedades[item.Key]).Intervalo;
                        ((PropiedadesEditablesFiltro)_GeneradorListados._AddFiltrosPropiedades[item.Key]).Intervalo = intervalo;

                        propertyGridFiltros.Refresh();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Manual refresh. It is forced, so it rebuilds even when automatic refresh is off, and it
        /// hides the lightbox.
        /// </summary>
        private void ewbtRefrescarListado_Click(object sender, EventArgs e)
        {
            _GenerarListadoPersonalizado(true);
        }

        /// <summary>
        /// Shows sample source code for the report: picks the template for the report type, fills
        /// in its {{Name}} placeholders, and opens the result in a text window. Addon and class
        /// must be set, and the addon must pass at least one of the two validations.
        /// </summary>
        private void btGenerarCodigo_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_GeneradorListados._Addon) || string.IsNullOrWhiteSpace(_GeneradorListados._Clase))
            {
                FUNCTIONS._MessageBox("Debe rellenar todas las propiedades del listado para poder ver el código fuente de ejemplo", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                return;
            }
            else
            {
                if (!_GeneradorListados._ValidarAddon() && !_GeneradorListados._ValidarAddonInterno())
                {
                    FUNCTIONS._MessageBox(_GeneradorListados._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                    _GeneradorListados._Error_Message = "";
                    return;
                }
            }

            string lcPlantilla = "";

            // A report type that matches none of the three leaves the template empty, so empty
            // text is shown.
            if (_GeneradorListados._TipoInforme == TiposInformes.Listados.ToString())
            {
                lcPlantilla = brinoria.listados.Properties.Resources.ListadosPersonalizablesTemplate;
            }
            else if (_GeneradorListados._TipoInforme == TiposInformes.Gráficas.ToString())
            {
                lcPlantilla = brinoria.listados.Properties.Resources.ListadosPersonalizablesGraficaTemplate;
            }
            else if (_GeneradorListados._TipoInforme == TiposInformes.Procesos.ToString())
            {
                lcPlantilla = brinoria.listados.Properties.Resources.ListadosPersonalizablesProcesoTemplate;
            }

            try
            {
                using (Stream ms = GenerateStreamFromString(lcPlantilla))
                {
                    using (StreamReader file = new StreamReader(ms))
                    {
                        // replace occurances of {{xxx}} in each line with YYY
                        var loReplacements = new Dictionary<string, string>()
                        {
                            { "Addon", _GeneradorListados._Addon},
                            { "Clase", _GeneradorListados._Clase},
                            { "ClasePadre", _GeneradorListados._ClasePadre},
                            { "Report", _GeneradorListados._Clase.ToLower()},
                            { "Referencias", Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim(), "Librerias\\")},
                            { "CodigoDataTable", _GeneradorListados._Duplicado ? "base._DataTable()":"new DataTable()"}
                        };

                        // Each non-greedy {{...}} match is looked up by its inner name. Known
                        // names with non-blank values are replaced; all others stay as written.
                        // With Addon X, namespace {{Addon}} becomes namespace X, while {{Otro}} or
                        // a blank ClasePadre stays in braces. Report is the lowercased class, and
                        // Referencias is the start path plus Librerias\.
                        string c = Regex.Replace(
                            file.ReadToEnd(),
                            @"\{\{(.*?)\}\}",
                            m =>
                            {
                                string cValue;
                                return loReplacements.TryGetValue(m.Groups[1].Value, out cValue)
                                ? (string.IsNullOrWhiteSpace(cValue) ? "{{" + m.Groups[1].Value + "}}" : cValue)
                                : "{{" + m.Groups[1].Value + "}}";
                            });

                        formul.Forms.frmObserv oFrmObserv = new formul.Forms.frmObserv();
                        oFrmObserv._Titulo = this.Text;
                        oFrmObserv._Text = c;
                        oFrmObserv._ShowDialog();
                    }
                }

            }
            catch (Exception loEx)
            {
                FUNCTIONS._MessageBox("No se puede mostrar el código de ejemplo ( " + loEx.Message + ")", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                // The error is also logged through db.DB.Registrar_Error.
                db.DB.Registrar_Error(loEx);
            }
        }

        /// <summary>
        /// Wraps a string in a MemoryStream rewound to position 0 for reading. The writer is
        /// flushed but not disposed, because disposing it would also close the stream.
        /// </summary>
        private Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Enables or disables the accept and cancel buttons together.
        /// </summary>
        public void _Bloquear_Botones(bool tlHabilitados)
        {
            this.btDocAceptar1.Enabled = this.btDocCancelar1.Enabled = tlHabilitados;
        }

        /// <summary>
        /// Filters the available-filter pairs by their label text, ignoring case; typing cli keeps
        /// a label containing Clientes. Empty text or the placeholder Buscar shows every pair.
        /// </summary>
        private void ewtextbox1_TextChanged(object sender, EventArgs e)
        {
            foreach (Control control in ewFLPFiltro.Controls)
            {
                if (control is ewFlowLayoutPanel)
                {
                    if (!string.IsNullOrWhiteSpace(ewtextboxBuscarFiltros.Text) && ewtextboxBuscarFiltros.Text != "Buscar")
                    {
                        // The first ewlabel in each pair is its filter name.
                        if (control.Controls.OfType<ewlabel>().First().Text.ToLower().Contains(ewtextboxBuscarFiltros.Text.ToLower()))
                        {
                            control.Visible = true;
                        }
                        else
                        {
                            control.Visible = false;
                        }
                    }
                    else
                    {
                        control.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the Buscar placeholder when the box gets focus and switches to black text.
        /// </summary>
        private void ewtextbox1_Enter(object sender, EventArgs e)
        {
            if (ewtextboxBuscarFiltros.Text == "Buscar")
            {
                ewtextboxBuscarFiltros.Text = "";
                ewtextboxBuscarFiltros.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Restores the placeholder when the box is left empty.
        /// </summary>
        private void ewtextbox1_Leave(object sender, EventArgs e)
        {
            if (ewtextboxBuscarFiltros.Text == "")
            {
                ewtextboxBuscarFiltros.Text = "Buscar";
                ewtextboxBuscarFiltros.ForeColor = System.Drawing.Color.Silver;
            }
        }

        /// <summary>
        /// Escape (character 27) clears the text and tabs away. Leave then puts the placeholder
        /// back, and TextChanged shows every filter again.
        /// </summary>
        private void ewtextbox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27)
            {
                ewtextboxBuscarFiltros.Text = "";
                System.Windows.Forms.SendKeys.Send("{TAB}");
                return;
            }
        }

        /// <summary>
        /// Turning automatic refresh back on rebuilds right away. The call is not forced, but it
        /// now passes the auto-refresh check, and the rebuild hides the lightbox.
        /// </summary>
        private void ewcbRefrescar_CheckedChanged(object sender, EventArgs e)
        {
            _RefreshAutomatic = ((ewcheckbox)sender).Checked;
            if (_RefreshAutomatic)
                _GenerarListadoPersonalizado();
        }

        /// <summary>
        /// Lets the user pick a DLL and, after checking its file name, copies it to the server
        /// through the generator. Every failure, including an empty file, is raised as an exception
        /// so that a single catch reports it.
        /// </summary>
        private void btCopiarDll_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "DLL Files|*.dll";
            fileDialog.InitialDirectory = @"C:\";
            fileDialog.Title = "Por favor, seleccione la libreria (dll) que desea copiar en el servidor.";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Execute the button action with the Filename
                    string lcFilename = fileDialog.FileName;
                    string lcFilenametoFTP = fileDialog.SafeFileName;

                    // ReadAllText serves only as a non-empty check; a file with no content is
                    // rejected.
                    if (File.ReadAllText(lcFilename).Length > 0)
                    {
                        if (_GeneradorListados._ValidarAddon(lcFilenametoFTP))
                        {
                            string lcError = "";
                            _GeneradorListados._AddLibreria(lcFilename, lcFilenametoFTP, ref lcError);
                            // Any text that _AddLibreria left in lcError is appended to the
                            // success message.
                            FUNCTIONS._MessageBox("Se ha copiado con éxito la librería \"" + lcFilenametoFTP + "\" en el servidor." + lcError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, this);
                        }
                        else
                        {
                            throw new Exception(_GeneradorListados._Error_Message);
                        }
                    }
                    else
                    {
                        throw new Exception("El fichero esta vacío.");
                    }
                }
                catch (Exception ex)
                {
                    FUNCTIONS._MessageBox("Se ha producido un error recuperando la librería." + System.Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                    // Cleared so the same error is not shown again elsewhere.
                    _GeneradorListados._Error_Message = "";
                }
            }

        }

        /// <summary>
        /// Asks to save only when a report row is loaded (index 0 or more) and there are changes.
        /// Returns true when the user chose Yes, even if the class was missing or the save failed.
        /// Choosing No discards the flag and returns false. The default button is No.
        /// </summary>
        private bool _CheckSaveInforme()
        {
            if (this.ComboInformesPreviousSelectedIndex >= 0 && this._Modificado)
            {
                if (FUNCTIONS._MessageBox("Tiene cambios sin guardar. ¿Desea guardar los datos del informe personalizado?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this) == DialogResult.Yes)
                {
                    if (string.IsNullOrWhiteSpace(_GeneradorListados._Clase))
                    {
                        FUNCTIONS._MessageBox("Debe introducir una clase de código para el listado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                    }
                    else
                    {
                        if (_GeneradorListados._CrearListado())
                        {
                            _Modificado = false;
                        }
                    }
                    return true;
                }
                else
                {
                    this._Modificado = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the same save as the accept button.
        /// </summary>
        private void btGuardarInforme_Click(object sender, EventArgs e)
        {
            this.btDocAceptar1_Click(sender, e);
        }

        /// <summary>
        /// Starts a blank report. It first offers to save the current one, then replaces the
        /// generator, rebinds every grid, builds a fresh preview and shows the new-report row. The
        /// combo handler is detached while its index is set, because that handler calls this method
        /// for the empty row.
        /// </summary>
        private void btNuevoInforme_Click(object sender, EventArgs e)
        {
            this._CheckSaveInforme();
            this.ComboInformesPreviousSelectedIndex = 0;
            this._GeneradorListados = null;
            this._GeneradorListados = new ListadosPersonalizables(this);
            this._GeneradorListados._NuevoListado();
            this.propertyGrid.SelectedObject = _GeneradorListados;
            this.propertyGridActualizacion.SelectedObject = _GeneradorListados._oListadoPersonalizableActualizacion;
            ewtabcontrol1.SelectedIndex = 0;
            propertyGridFiltros.SelectedObject = null;
            propertyGridOpciones.SelectedObject = null;
            // The forced rebuild sets _Modificado, which is cleared below because nothing has been
            // edited yet.
            this._GenerarListadoPersonalizado(true);
            ewComboInformes.SelectedIndexChanged -= this.ewComboInformes_SelectedIndexChanged;
            this.ewComboInformes.SelectedIndex = this.ComboInformesPreviousSelectedIndex;
            this._Modificado = false;
            this.ewComboInformes.SelectedIndexChanged += this.ewComboInformes_SelectedIndexChanged;
        }

        /// <summary>
        /// Deletes the loaded report after confirmation. Only saved reports (index above 0)
        /// qualify, since row 0 is the new-report row.
        /// </summary>
        private void btBorrarInforme_Click(object sender, EventArgs e)
        {
            bool llresult = false;
            if (this.ComboInformesPreviousSelectedIndex > 0)
            {
                llresult = true;
                if (FUNCTIONS._MessageBox("¿Desea borrar el informe personalizado seleccionado?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this) != DialogResult.Yes)
                {
                    return;
                }
            }
            if (llresult)
            {
                if (_GeneradorListados._DeleteListado())
                {
                    FUNCTIONS._MessageBox("Se ha borrado con éxito el informe personalizado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, this);
                    // Setting the index to -1 first makes the save check inside the new-report
                    // click skip its prompt. The combo is then reloaded without the deleted
                    // report.
                    this.ComboInformesPreviousSelectedIndex = -1;
                    this.btNuevoInforme.PerformClick();
                    this._AddComboInformes();
                }
                else
                {
                    FUNCTIONS._MessageBox("Se ha producido un error borrando el informe personalizado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Debe seleccionar un registro de la lista para poder borrarlo.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, this);
            }
        }

        /// <summary>
        /// Loads the report picked in the combo; the empty-keyed first row starts a new report
        /// instead. The save check runs before the index is updated, so it concerns the report
        /// being left.
        /// </summary>
        private void ewComboInformes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the pantalla column of the bound row.
            if (string.IsNullOrWhiteSpace(ewComboInformes.SelectedValue.ToString()))
            {
                btNuevoInforme.PerformClick();
                return;
            }

            this._CheckSaveInforme();

            ComboInformesPreviousSelectedIndex = ewComboInformes.SelectedIndex;
            string lcPantalla = ewComboInformes.SelectedValue.ToString().Trim();

            _GeneradorListados = null;
            _GeneradorListados = new ListadosPersonalizables(this);

            // A load failure is shown, but the newly created generator is still bound and
            // previewed.
            if (!_GeneradorListados._LoadPantalla(lcPantalla))
            {
                FUNCTIONS._MessageBox(_GeneradorListados._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                _GeneradorListados._Error_Message = "";
            }

            this.propertyGrid.SelectedObject = _GeneradorListados;
            this.propertyGridActualizacion.SelectedObject = this._GeneradorListados._oListadoPersonalizableActualizacion;


            // Any old overlay is removed and a loading overlay is shown. The overlay is removed
            // when the forced rebuild returns true; when it returns false, the rebuild has already
            // replaced it with an error overlay.
            HideLightbox();
            ShowLightbox("Cargando el informe...");
            ewtabcontrol1.SelectedIndex = 0;

            propertyGridFiltros.SelectedObject = null;
            propertyGridOpciones.SelectedObject = null;

            // Selections are cleared before the rebuild reloads the lists.
            Reasignar_Datasource(-1, -1);
            if (_GenerarListadoPersonalizado(true))
            {
                HideLightbox();
            }

            this._Modificado = false;
        }

        /// <summary>
        /// Lets the user tick saved reports in a selection dialog and exports the ticked ones; on
        /// success, the path returned by the generator is shown.
        /// </summary>
        private void btExportar_Click(object sender, EventArgs e)
        {
            DataTable ldtbInformes = new DataTable();
            if (_GeneradorListados._GetDBInformes(ref ldtbInformes, "COMUNES"))
            {
                // Adds the boolean column that the dialog's ticks are written into; the filter
                // below keeps the rows where it is true.
                ldtbInformes.Columns.Add("seleccionar", typeof(bool));
                
                formul.Forms.Seleccionar oSeleccionar = new formul.Forms.Seleccionar();
                oSeleccionar.Width = 800;
                oSeleccionar._Ajustar_Alto_A_Registros = true;
                oSeleccionar._Titulo = "Seleccionar registros";
                oSeleccionar._DataTable = ldtbInformes;
                oSeleccionar._ShowDialog();
                if (oSeleccionar.DialogResult == DialogResult.OK)
                {
                    DataRow[] loRows = oSeleccionar._DataTable.Select("seleccionar = " + true.ToString());
                    if (loRows.Count() > 0)
                    {
                        string lcTempDir = "";
                        if (_GeneradorListados._Exportar(loRows, ref lcTempDir))
                        {
                            FUNCTIONS._MessageBox("Se ha generado el fichero de exportación correctamente." + Environment.NewLine + Environment.NewLine + lcTempDir, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, this);
                        }
                        else
                        {
                            string lcError = "Se ha producido un error en la exportacion de informes personalizables.";
                            if (!string.IsNullOrWhiteSpace(_GeneradorListados._Error_Message))
                            {
                                lcError = _GeneradorListados._Error_Message;
                                _GeneradorListados._Error_Message = "";
                            }
                            FUNCTIONS._MessageBox(lcError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("Debe seleccionar algún registro para su exportación.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, this);
                    }
                }
                // The dialog is disposed whether or not the user confirmed.
                oSeleccionar.Dispose();
            }
            else
            {
                FUNCTIONS._MessageBox("Aún no ha creado ningún informe configurable que exportar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, this);
            }
        }

        /// <summary>
        /// Imports reports from a chosen file with the export extension. On success, it resets to a
        /// new report without a save prompt and reloads the combo.
        /// </summary>
        private void btImportar_Click(object sender, EventArgs e)
        {
            OpenFileDialog lofileDialog = new OpenFileDialog();
            // For an extension E the filter text reads Archivos E (*E)|*E.
            lofileDialog.Filter = "Archivos " + ListadosPersonalizables.IMPORT_EXPORT_EXT +" (*" + ListadosPersonalizables.IMPORT_EXPORT_EXT + ")|*" + ListadosPersonalizables.IMPORT_EXPORT_EXT;
            if (lofileDialog.ShowDialog() == DialogResult.OK)
            {
                string lcErrors = "";
                if (_GeneradorListados._Importar(lofileDialog.FileName, ref lcErrors))
                {
                    FUNCTIONS._MessageBox("Se han importado todos los registros correctamente." + Environment.NewLine + Environment.NewLine + lcErrors, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, this);
                    this.ComboInformesPreviousSelectedIndex = -1;
                    this.btNuevoInforme.PerformClick();
                    this._AddComboInformes();
                }
                else
                {
                    string lcError = "Se ha producido un error en la importación de informes personalizables.";
                    if (!string.IsNullOrWhiteSpace(_GeneradorListados._Error_Message))
                    {
                        lcError = _GeneradorListados._Error_Message;
                        _GeneradorListados._Error_Message = "";
                    }
                    FUNCTIONS._MessageBox(lcError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, this);
                }
            }
        }

        #endregion
        /// <summary>
        /// Panel that draws a 1-pixel gray border over its own window after the normal paint.
        /// </summary>
        private class ewpanelDescripcionDesktop : ewpanel
        {
            /// <summary>
            /// Win32 GetDCEx flags: DCX_WINDOW returns a device context for the whole window
            /// rectangle, DCX_CACHE takes it from the cache, and DCX_LOCKWINDOWUPDATE allows
            /// drawing even while a LockWindowUpdate lock is active.
            /// </summary>
            private const int DCX_WINDOW = 0x1;
            private const int DCX_CACHE = 0x2;
            private const int DCX_LOCKWINDOWUPDATE = 0x400;

            [DllImport("User32.dll", EntryPoint = "GetDCEx")]
            [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
            internal static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hRgn, int flags);

            [DllImport("User32.dll")]
            [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
            internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
            public ewpanelDescripcionDesktop()
            {

            }
            /// <summary>
            /// Gets a window device context for the panel's handle, draws the border with it, and
            /// releases it in finally so the cached context is always returned.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // Despite its name, hdc holds the window handle that is passed to GetDCEx and
                // ReleaseDC.
                IntPtr hdc = this.Handle;
                IntPtr hRgn = IntPtr.Zero;

                IntPtr hdcWindow = GetDCEx(hdc, hRgn, DCX_WINDOW | DCX_CACHE | DCX_LOCKWINDOWUPDATE);
                try
                {
                using (var g = Graphics.FromHdc(hdcWindow))
                {
                    // Width - 1 and Height - 1 keep the pen on the last pixel column and row: for
                    // a 391x78 panel, the rectangle runs from (0,0) to (390,77).
                    Rectangle borderRectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                    // Opaque gray with 160 on each colour channel.
                    using (Pen borderStyle = new Pen(Color.FromArgb(255, 160, 160, 160), 1))
                    {
                        g.DrawRectangle(borderStyle, borderRectangle);
                    }
                }
                }
                finally
                {
                    ReleaseDC(hdc, hdcWindow);
                }
            }
        }

        /// <summary>
        /// List-box entry for a filter or an option. _Nombre is the displayed text, _Clase and
        /// _Nombre_Objeto hold keys into the generator's dictionaries, and the two order fields
        /// hold its position.
        /// </summary>
        private class KEY_elementos
        {
            public int _Orden_Inicial = 0;
            public int _Orden_Actual = 0;
            public string _Nombre = string.Empty;
            public string _Clase = string.Empty;
            public string _Nombre_Objeto = string.Empty;
            public KEY_elementos(string tcNombre, string tcNombre_Clase, string tcNombre_Objeto, int tnOrden_Inicial, int tnOrden_Actual)
            {
                _Nombre = tcNombre;
                _Clase = tcNombre_Clase;
                _Nombre_Objeto = tcNombre_Objeto;
                _Orden_Inicial = tnOrden_Inicial;
                _Orden_Actual = tnOrden_Actual;
            }
            /// <summary>
            /// Returns the displayed text. _LoadFiltrosOpciones also uses it to spot repeated
            /// option names, and listBoxOpciones_SelectedIndexChanged uses it for matching.
            /// </summary>
            public override string ToString()
            {
                return _Nombre.ToString();
            }
        }


    }
}
