/*
 * Builds a wizard of default-value pages from configuration rows in the ASISCFGVALO table of the
 * COMUNES database, selected by the runtime type name of the IMante object plus an extra product
 * filter. _Load adds one wizard page per distinct PAGINA value and builds only the active page.
 * _LoadPage builds each page once, grouping rows by GRUPO and then CATEGORIA into title panels and
 * label/control rows, and caches the result. Each row's control is created by reflection, bound to
 * an IMante property, given its default value and registered by ID, so ACTIVO relations can enable
 * it from a checkbox. Creation failures appear as red labels, and some are also collected in
 * _Error_Message.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// _oMante is set by _Load and then read by page building and binding, so _Load must run before
    /// any page is shown. _Controls and _LoadControls keep every control and page built, and
    /// nothing in this class removes entries from them.
    /// </summary>
    public class EmpresaAsistenteValoresDefecto : MultiPagesWizard
    {
        /// <summary>
        /// Parámetro del evento <see cref="_Control_Added"/>
        /// </summary>
        /// <param name="toControl">Control</param>
        public delegate void Delegar_Control_Added(Control toControl);

        /// <summary>
        /// Evento que salta cuando se añade un componente.
        /// </summary>
        public event Delegar_Control_Added _Control_Added;

        #region PRIVATE

        /// <summary>
        /// Objeto origen de los datos
        /// </summary>
        private IMante _oMante;

        /// <summary>
        /// Descripción de los errores detectados en <see cref="_Load(IMante)"/>
        /// </summary>
        private string _cError_Message;

        /// <summary>
        /// Margen entre los distintos controles y bordes del panel
        /// </summary>
        private int _nMargin = 20;

        /// <summary>
        /// Scroll vertical del panel
        /// </summary>
        private int _nScroll = 30;

        /// <summary>
        /// Ancho mínimo de las páginas evitar q se quede corta por el paso de páginas
        /// </summary>
        private int _nMinWidth;

        /// <summary>
        /// Colección de paneles para la página
        /// </summary>
        private Dictionary<string, ewFlowLayoutPanel> _LoadControls = new Dictionary<string, ewFlowLayoutPanel>();

        /// <summary>
        /// Colección de controles de las páginas
        /// </summary>
        private Dictionary<string, Control> _Controls = new Dictionary<string, Control>();

        #endregion PRIVATE

        /// <summary>
        /// The constructor subscribes its own Control_Added handler, so every control created in
        /// _CreatePanelComponent passes through it from the first _Load on.
        /// </summary>
        public EmpresaAsistenteValoresDefecto()
        {
            // This must run first, because ewMasterPanel and the tooltip used by page building are
            // created here.
            InitializeComponent();

            _Control_Added += Control_Added;
        }

        /// <summary>
        /// Descripción de los errores detectados en <see cref="_Load(IMante)"/>
        /// </summary>
        public string _Error_Message
        {
            get { return _cError_Message; }
        }

        /// <summary>
        /// Margen entre los distintos controles y bordes del panel
        /// </summary>
        public int _Margin
        {
            get { return _nMargin; }
            set
            {
                // The wizard is rebuilt only when the margin really changes. If no IMante has been
                // loaded yet, _Load(null) only sets the error message and returns false.
                if (_nMargin != value)
                {
                    _nMargin = value;
                    _Load(_oMante);
                }
            }
        }

        /// <summary>
        /// Ancho mínimo de las páginas evitar q se quede corta por el paso de páginas
        /// </summary>
        private int _MinWidth
        {
            // This grows as pages are built: it holds the widest right edge of any value row seen
            // so far, and the resize handler uses it as a floor.
            get { return _nMinWidth; }
        }

        /// <summary>
        /// Origen de los datos
        /// </summary>
        public IMante _Mante
        {
            get { return _oMante; }
        }

        /// <summary>
        /// Acciona la carga de la página y los controles
        /// </summary>
        /// <param name="toMante">Objeto origen de los datos</param>
        /// <returns>Devuelve si ha producido o no algún error</returns>
        public bool _Load(IMante toMante)
        {
            // The message is reset so the return value reflects only this call. _CreateComponent
            // appends to it while the active page is built at the end of this method.
            _cError_Message = string.Empty;

            _oMante = toMante;
            if (toMante != null)
            {
                DataTable loDt = new DataTable();

                // This selects the page names of the rows whose TYPE equals the full runtime type
                // name of the IMante, with the condition from _GetFiltroSoloContaSoloFactu
                // appended to the WHERE clause.
                DB.SQLExec(string.Format("SELECT PAGINA FROM {0} WHERE TYPE = '{1}' {2} ", DB.SQLDatabase("COMUNES", "ASISCFGVALO"), _oMante.GetType().ToString(), _GetFiltroSoloContaSoloFactu()), ref loDt);


                // Distinct collapses repeated page names, keeping the first occurrence of each, so
                // each page is added once.
                List<string> toPaginas = loDt.AsEnumerable()
                       .Select(loRow => Convert.ToString(loRow["PAGINA"]))
                       .Distinct()
                       .ToList();

                // With no matching rows, no pages are added and nothing is built, yet the method
                // still returns true because the message stays empty.
                if (toPaginas.Count > 0)
                {
                    foreach (string page in toPaginas)
                    {
                        PaginaPasoWizard loNuevaPage = new PaginaPasoWizard();
                        loNuevaPage._NombrePagina = page;
                        loNuevaPage._DescripcionPaso = page;
                        loNuevaPage._DescripcionLargaPaso = "";
                        loNuevaPage._ClasePagina = "brinoria.ewbase.UserControls.EmpresaAsistenteValoresDefecto";
                        _AddPage(loNuevaPage);
                    }

                    // Only the active page is built now. Other pages are built by _LoadPage when
                    // _AfterBefore or _AfterNext call it.
                    _LoadPage(_ActivePage._NombrePagina);
                }
            }
            else
            {
                // A null IMante is the only case in which this method itself fails, and it then
                // returns false.
                _cError_Message = "El objeto debe cumplir la inferficie IMante";
            }

            return string.IsNullOrEmpty(_cError_Message);
        }

        /// <summary>
        /// Crea los controles de la página
        /// </summary>
        /// <param name="tcNamePage">Nombre de la página que carga los controles</param>
        private void _LoadPage(string tcNamePage)
        {
            DataTable loDt = new DataTable();
            ewpanel loPanelTitulo;
            // The tab index counter restarts at 0 for each page build and runs across all groups
            // and categories, so the tab order follows display order.
            int Index = 0;

            // Layout is suspended while content is swapped. Clear only detaches the previous
            // page's panel, which stays cached in _LoadControls with its edited values.
            ewMasterPanel.SuspendLayout();
            ewMasterPanel.Controls.Clear();

            ewFlowLayoutPanel loPanel;

            // Each page is built once, keyed by name. Showing it again reuses the same panel and
            // controls.
            if (!_LoadControls.ContainsKey(tcNamePage))
            {
                loPanel = new ewFlowLayoutPanel
                {
                    AutoScroll = true,
                    FlowDirection = FlowDirection.TopDown,
                    Name = string.Format("ewFlowLayoutPanel{0}", _Index),
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    TabIndex = 0,
                    Size = ewPanelContent.Size,
                    WrapContents = false
                };

                // The resize handler stretches every row of this panel to the current width,
                // limited below by _MinWidth.
                loPanel.SizeChanged += ewFlowLayoutPanel_ClientSizeChanged;

                // Quotes in the page name are doubled to keep it a valid SQL literal, e.g.
                // Ventas'A becomes Ventas''A. A null name becomes an empty string.
                DB.SQLExec(string.Format("SELECT * FROM {0} WHERE TYPE = '{1}' AND PAGINA = '{2}' {3} ", DB.SQLDatabase("COMUNES", "ASISCFGVALO"), _oMante.GetType().ToString(), (tcNamePage ?? "").Replace("'", "''"), _GetFiltroSoloContaSoloFactu()), ref loDt);

                // Rows are grouped by trimmed GRUPO, in first-appearance order. Each group gets a
                // title with no left indent.
                foreach (var loGrupo in loDt.AsEnumerable().GroupBy(loRow => new { Grupo = Convert.ToString(loRow["GRUPO"]).Trim() }).Select(g => new { g.Key.Grupo, g }))
                {
                    loPanelTitulo = _CreatePanelTitulo(loGrupo.Grupo);
                    loPanel.Controls.Add(loPanelTitulo);

                    // Within a group, rows are split by trimmed CATEGORIA, and each category title
                    // is indented by _nMargin.
                    foreach (var loCates in loGrupo.g.GroupBy(loCate => new { Categoria = Convert.ToString(loCate["CATEGORIA"]).Trim() }).Select(g => new { g.Key.Categoria, g }))
                    {
                        loPanelTitulo = _CreatePanelTitulo(loCates.Categoria, _nMargin);
                        loPanel.Controls.Add(loPanelTitulo);

                        List<ewPanelValoresDefecto> loListaPaneles = new List<ewPanelValoresDefecto>();

                        // Rows are ordered numerically by ORDEN and then by LABEL. Convert.ToInt32
                        // throws on a non-numeric or DBNull ORDEN, which aborts the page build.
                        foreach (DataRow loRow in loCates.g.ToList().OrderBy(loRow => Convert.ToInt32(loRow["ORDEN"])).ThenBy(loRow => Convert.ToString(loRow["LABEL"])).ToList())
                        {
                            // The result is never null, because _CreateComponent falls back to an
                            // error label when the real control cannot be made.
                            ewPanelValoresDefecto loPanelValor = _CreatePanelComponent(loRow);
                            loListaPaneles.Add(loPanelValor);
                        }

                        // This is the widest label in the category, with checkboxes counting as 0,
                        // so all other controls in the category start at the same x. Example: with
                        // labels of 80 and 120 px and a margin of 20 (doubled to 40), every
                        // control is placed at 40 + 120 + 20 = 180. Max cannot see an empty list
                        // here, since each category group has at least one row.
                        int lnMaximo = loListaPaneles.Select(loPanel => loPanel._LabelSize).Max();
                        foreach (ewPanelValoresDefecto loPanelValor in loListaPaneles)
                        {
                            loPanelValor._SetLocation(lnMaximo);
                            loPanelValor._SetIndex(Index++);
                            loPanel.Controls.Add(loPanelValor);

                            // This tracks the widest extent across every page built so far. It
                            // never shrinks.
                            if (loPanelValor._MinWidth > _nMinWidth)
                            {
                                _nMinWidth = loPanelValor._MinWidth;
                            }
                        }

                        // This scans all rows of the page but links only controls already
                        // registered in _Controls, so a row whose switch or target comes from a
                        // later category is linked on a later pass.
                        _CreateRelaciones(loDt);
                    }
                }


                // The built panel is cached so that returning to this page does not query the
                // database again.
                _LoadControls.Add(tcNamePage, loPanel);
            }
            else
            {
                loPanel = _LoadControls[tcNamePage];
            }

            ewMasterPanel.Controls.Add(loPanel);
            ewMasterPanel.ResumeLayout();
        }

        /// <summary>
        /// Crear un relación entre 2 compoentes
        /// </summary>
        /// <param name="toDt">Datos del asistente</param>
        private void _CreateRelaciones(DataTable toDt)
        {
            // A positive ACTIVO holds the ID of the controlling control, and rows are grouped by
            // that ID. Example: rows with ID 7 and 8 and ACTIVO 5 are enabled only while the
            // control named "5" is checked.
            var loRelaciones = toDt.AsEnumerable().Where(loRow => (Convert.ToInt32(loRow["ACTIVO"]) > 0)).GroupBy(loRow => new { IdControl = Convert.ToInt32(loRow["ACTIVO"]) }).Select(g => new { g.Key.IdControl, Rows = g });
            if (loRelaciones.Count() > 0)
            {
                foreach (var loRelacion in loRelaciones)
                {
                    if (_Controls.ContainsKey(Convert.ToString(loRelacion.IdControl)))
                    {
                        Control loControl = _Controls[Convert.ToString(loRelacion.IdControl)];
                        // Only checkboxes act as switches. Relations pointing to any other control
                        // type are ignored.
                        if (loControl is ewcheckbox)
                        {
                            foreach (DataRow loRow in loRelacion.Rows)
                            {
                                if (_Controls.ContainsKey(Convert.ToString(loRow["ID"])))
                                {
                                    Control loControlTmp = _Controls[Convert.ToString(loRow["ID"])];
                                    // The target's Enabled state is first synced with the checkbox
                                    // and then kept in sync by the handler. loControlTmp is
                                    // declared inside the loop, so each handler captures its own
                                    // target.
                                    loControlTmp.Enabled = ((ewcheckbox)loControl).Checked;
                                    ((ewcheckbox)loControl).CheckedChanged += (o, e) => { loControlTmp.Enabled = ((ewcheckbox)o).Checked; };
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This builds an extra SQL condition that is appended after the WHERE of both queries.
        /// Example: wn_AsesorContable = 3 gives " AND SMALLPROF &lt;= 3 ", and a true wl_solofactu
        /// adds " AND SOLOFACTU = 1 ". With none of the settings active, it returns an empty
        /// string.
        /// </summary>
        private string _GetFiltroSoloContaSoloFactu()
        {
            string lc_result = "";
            int ln_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));


            // A positive accountant-advisor value takes precedence, and the SOLUCION filter
            // applies only when that value is not positive.
            if (ln_AsesorContable > 0)
            {
                // Dispositivo de Asesor contable
                lc_result = " AND SMALLPROF <= " + ln_AsesorContable.ToString().Trim() + " ";
            }
            else if (EW_GLOBAL._Solucion == 1)
            {
                // Contabilidad
                lc_result = " AND SOLUCION = 1 ";
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu")))
            {
                lc_result += " AND SOLOFACTU = 1 ";
            }
            return lc_result;
        }

        /// <summary>
        /// This runs after the control has been bound and given its default value. Only
        /// ewComboTerritoriosSII gets extra setup, through _Inicializar.
        /// </summary>
        private void Control_Added(Control toControl)
        {
            if (toControl is ewComboTerritoriosSII)
            {
                ((ewComboTerritoriosSII)toControl)._Inicializar();
            }
        }

        /// <summary>
        /// Creat el título para los componentes
        /// </summary>
        /// <param name="tcTitulo">Descripción del título</param>
        /// <param name="tnMarginLeft">Margen izquierdo del título</param>
        /// <returns>Devuelve un objetos tipo panel con el <see cref="ewPanelTitulo"/></returns>
        private ewpanel _CreatePanelTitulo(string tcTitulo, int tnMarginLeft = 0)
        {
            // The width is the master panel width less _nScroll, e.g. 517 − 30 = 487 at the
            // designer size. The left padding indents category titles, while group titles get 0.
            ewPanelFlow loPanel = new ewPanelFlow(ewMasterPanel.Width - _nScroll)
            {
                Padding = new Padding(tnMarginLeft, 0, 0, 0)
            };

            ewPanelTitulo loTitulo = new ewPanelTitulo();
            loTitulo._Titulo = tcTitulo;
            loTitulo.Dock = DockStyle.Fill;
            loTitulo.TabStop = false;

            loPanel.Controls.Add(loTitulo);

            return loPanel;
        }

        /// <summary>
        /// Crear los usercontrols del asistente
        /// </summary>
        /// <param name="toRow">Datos del control a crear</param>
        /// <returns>Devuelve un usercontrol <see cref="ewPanelValoresDefecto"/></returns>
        private ewPanelValoresDefecto _CreatePanelComponent(DataRow toRow)
        {
            // This receives the error text from _CreateComponent. When it is non-empty, it
            // replaces DESCRIPCION as the tooltip, so a failed row explains itself.
            string lcTextHelp = "";
            Control loControl;
            ewPanelValoresDefecto loPanel = null;
            ewlabel loLabel = new ewlabel();
            // This position is temporary: the ewPanelValoresDefecto constructor places the label
            // again.
            loLabel.Location = new Point(_nMargin + 10, 10);

            loControl = _CreateComponent(Convert.ToString(toRow["LIBRERIA"]).Trim(),
                                              Convert.ToString(toRow["CLASE"]).Trim(),
                                              Convert.ToString(toRow["VALORDEFECTO"]).Trim(),
                                              Convert.ToString(toRow["BINDING"]).Trim(),
                                     ref lcTextHelp);

            // This is always true, because _CreateComponent returns a label instead of null.
            if (loControl != null)
            {
                // The row ID becomes the control name and the key in _Controls used by relations.
                // A repeated ID, even on another page, makes Dictionary.Add throw.
                loControl.Name = Convert.ToString(toRow["ID"]);
                loLabel.Text = Convert.ToString(toRow["LABEL"]).Trim();
                loPanel = new ewPanelValoresDefecto(ewMasterPanel.Width - _nScroll, _nMargin, loLabel, loControl);
                loPanel._TextHelp = string.IsNullOrEmpty(lcTextHelp) ? Convert.ToString(toRow["DESCRIPCION"]).Trim() : lcTextHelp;

                _Controls.Add(loControl.Name, loControl);

                if (_Control_Added != null)
                {
                    _Control_Added(loControl);
                }

                // VAT-type controls get a warning tooltip on both label and control, worded with
                // the tax name read from the wc_iva variable.
                if (loControl is brinoria.txtbox.UserControls.txtTipoIva)
                {
                    string lcIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva", "IVA"));
                    string lcMsg = string.Format("El tipo de {0} introducido prevalecerá sobre cualquier otro indicado en el programa. En caso de desear personalizar el tipo de {0} por cliente o artículo, este campo debe dejarse vacío.",lcIVA);

                    ewToolTipValoresDefecto.SetToolTip(loLabel, lcMsg);
                    ewToolTipValoresDefecto.SetToolTip(loControl, lcMsg);
                    ((brinoria.txtbox.UserControls.txtTipoIva)loControl)._TooltipParaTextBox = lcMsg;
                }
            }

            return loPanel;
        }

        /// <summary>
        /// Establece el binding entre el control y la <see cref="IMante"/>
        /// </summary>
        /// <param name="loControl">Control al que establecer el binding</param>
        /// <param name="tcBinding">Binding a establecer a nivel de base de datos</param>
        /// <returns>Devuelve si se ha establecido o no el binding</returns>
        private bool _EstableceBinding(Control loControl, string tcBinding)
        {
            // This returns true only when tcBinding names a property of the IMante's runtime type
            // and the control is one of the five handled types. An empty BINDING or any exception
            // gives false, and the caller then replaces the control with an error label.
            bool Binding = false;
            string lcProperty = "";

            try
            {
                if (!string.IsNullOrEmpty(tcBinding) && _Mante.GetType().GetProperty(tcBinding) != null)
                {
                    // Existing bindings are cleared so that adding a binding for the same property
                    // cannot clash with one already present.
                    loControl.DataBindings.Clear();

                    if (loControl is ewcheckbox)
                    {
                        lcProperty = "Checked";
                    }
                    else if (loControl is ewtextbox)
                    {
                        lcProperty = "Text";
                    }
                    else if (loControl is brinoria.txtbox.UserControls.ewtxtcodlabel)
                    {
                        ((brinoria.txtbox.UserControls.ewtxtcodlabel)loControl)._Codigo_Cambiado += () => { loControl.Width = loControl.PreferredSize.Width; };
                        // The code control resizes itself to its preferred width whenever its code
                        // changes.
                        lcProperty = "_Codigo";
                    }
                    else if (loControl is ewdate)
                    {
                        lcProperty = "Value";
                    }
                    else if (loControl is ewcombobox)
                    {
                        ((ewcombobox)loControl).DropDownStyle = ComboBoxStyle.DropDownList;
                        ((ewcombobox)loControl).Width = 200;
                        // DropDownList limits the combo to its list items, and the width is fixed
                        // at 200.
                        lcProperty = "SelectedValue";
                    }

                    if (!string.IsNullOrEmpty(lcProperty))
                    {
                        // Formatting is enabled, so values are converted between the property type
                        // and the control. ReadValue pushes the current IMante value into the
                        // control immediately.
                        loControl.DataBindings.Add(lcProperty, _Mante, tcBinding, true);
                        loControl.DataBindings[lcProperty].ReadValue();
                        Binding = true;
                    }
                }
            }
            catch { }
            return Binding;
        }

        /// <summary>
        /// This runs after the binding has read the IMante value, so a non-empty default replaces
        /// it in the control. An empty value sets nothing and returns true.
        /// </summary>
        private bool _EstableceValorDefecto(Control loControl, string tcValue)
        {
            bool lValue;
            int lnValue = 0;
            bool lReturn = true;

            try
            {
                if (!string.IsNullOrEmpty(tcValue))
                {
                    if (loControl is ewcheckbox bool_value)
                    {
                        lReturn = bool.TryParse(tcValue, out lValue) || (int.TryParse(tcValue, out lnValue) && lnValue == 1 || lnValue == 0);
                        if (lReturn)
                        {
                            // Text that parses as a bool, such as "True", is used directly.
                            // Otherwise the box is checked only when the integer is 1, e.g. "1"
                            // checks it and "0" clears it.
                            bool_value.Checked = bool.TryParse(tcValue, out lValue) ? lValue : lnValue == 1;
                            return lReturn;
                        }
                    }

                    if (loControl is ewtextbox textbox_value)
                    {
                        textbox_value.Text = tcValue;
                    }
                    else if (loControl is brinoria.txtbox.UserControls.ewtxtcodlabel)
                    {
                        ((brinoria.txtbox.UserControls.ewtxtcodlabel)loControl)._Mostrar_Mensaje = false;
                        // Messages are switched off during the existence check. The code, possibly
                        // adjusted by _Existe_Codigo through ref, is assigned only if it exists.
                        // If it does not exist, messages stay off and false is returned.
                        if (lReturn = ((brinoria.txtbox.UserControls.ewtxtcodlabel)loControl)._Existe_Codigo(ref tcValue, true))
                        {
                            ((brinoria.txtbox.UserControls.ewtxtcodlabel)loControl)._Mostrar_Mensaje = true;
                            ((brinoria.txtbox.UserControls.ewtxtcodlabel)loControl)._Codigo = tcValue;
                        }
                    }
                    else if (loControl is ewdate dp_value)
                    {
                        // DateTime.TryParse uses the current culture. Unparsable text leaves the
                        // date unchanged and returns false.
                        if (lReturn = DateTime.TryParse(tcValue, out DateTime ldtValue))
                        {
                            dp_value.Value = ldtValue;
                            return lReturn;
                        }
                    }
                    else if (loControl is ewcombobox)
                    {
                        ((ewcombobox)loControl).SelectedValue = tcValue;
                    }
                }
            }
            catch
            {
                // Any exception during assignment counts as a failed default.
                lReturn = false;
            }

            return lReturn;
        }

        /// <summary>
        /// Crea los componentes para mostrar en cada página del asistente
        /// </summary>
        /// <param name="tcLibreria">Librería a la que pertenece el componente</param>
        /// <param name="tcClase">Clase del componente  dentro de la librería</param>
        /// <param name="tcValorDefecto">Valor por defecto del componente</param>
        /// <param name="tcBinding">Propiedad del IMante a relacionar con el componente</param>
        /// <param name="tcError">Codificación del error producido para mostrar al usuario si se produce algún error</param>
        /// <returns>Devuelve el control creado o un Ewlabel con la información para el usuario del error producido</returns>
        private Control _CreateComponent(string tcLibreria, string tcClase, string tcValorDefecto, string tcBinding, ref string tcError)
        {
            // The type is resolved by FUNCTIONS._GetType from the class and library names.
            // Activator.CreateInstance needs a public parameterless constructor, and a missing one
            // lands in the catch.
            Control loControl = null;
            try
            {
                tcError = "";
                if (!string.IsNullOrEmpty(tcLibreria) && !string.IsNullOrEmpty(tcClase))
                {
                    Type loTypeControl = FUNCTIONS._GetType(tcClase, false, tcLibreria);
                    if (loTypeControl != null)
                    {
                        object loObjeto = Activator.CreateInstance(loTypeControl);
                        if (loObjeto is Control)
                        {
                            loControl = (Control)loObjeto;
                            // Binding and default-value failures set only tcError, not
                            // _cError_Message, so they show as a red label but do not make _Load
                            // return false. After a binding failure the control is null, so none
                            // of the type checks in _EstableceValorDefecto match, it returns true,
                            // and the binding message is kept.
                            if (!_EstableceBinding(loControl, tcBinding))
                            {
                                loControl = null;
                                tcError = string.Format("Se ha producido un error al establecer el binding ({0}) ", tcBinding);
                            }
                            if (!_EstableceValorDefecto(loControl, tcValorDefecto))
                            {
                                loControl = null;
                                tcError = string.Format("Se ha producido un error al establecer el valor por defecto ({0}) ", tcValorDefecto);
                            }
                        }
                        else
                        {
                            tcError = string.Format("Se ha producido un error al crear el componente ({0}.{1}).{2}", tcLibreria, tcClase, "EL componente no es un Control");
                            // Each creation error is appended to the shared message, with a line
                            // break before every entry except the first.
                            _cError_Message += string.Format("{0}Se ha producido un error al crear el componente ({1}.{2}){0}{3}", string.IsNullOrEmpty(_cError_Message) ? "" : Environment.NewLine, tcLibreria, tcClase, "EL componente no es un Control");
                        }
                    }
                    else
                    {
                        tcError = string.Format("Se ha producido un error al crear el componente ({0}.{1}).{2}", tcLibreria, tcClase, "EL componente no esta configurado correctamente");
                        _cError_Message += string.Format("{0}Se ha producido un error al crear el componente ({1}.{2}){0}{3}", string.IsNullOrEmpty(_cError_Message) ? "" : Environment.NewLine, tcLibreria, tcClase, "EL componente no esta configurado correctamente");
                    }
                }
                else
                {
                    tcError = string.Format("Se ha producido un error al crear el componente ({0}.{1}).{2}", tcLibreria, tcClase, "EL componente no esta configurado correctamente");
                    _cError_Message += string.Format("{0}Se ha producido un error al crear el componente ({1}.{2}){0}{3}", string.IsNullOrEmpty(_cError_Message) ? "" : Environment.NewLine, tcLibreria, tcClase, "EL componente no esta configurado correctamente");
                }
            }
            catch (Exception ex)
            {
                tcError = string.Format("Se ha producido un error al crear el componente ({0}.{1}). {2}", tcLibreria, tcClase, ex.Message);
                _cError_Message += string.Format("{0}Se ha producido un error al crear el componente ({1}.{2}){0}{3}", string.IsNullOrEmpty(_cError_Message) ? "" : Environment.NewLine, tcLibreria, tcClase, ex.Message);
            }

            // The fallback guarantees a non-null result: a red label carrying tcError takes the
            // control's place in the row.
            if (loControl == null)
            {
                loControl = new ewlabel();
                ((ewlabel)loControl).Text = tcError;
                ((ewlabel)loControl)._PropiedadesDeEstilos._ColorFuente = Color.Red;
            }

            return loControl;
        }

        /// <summary>
        /// Evento para cuando se hace una redimensión del panel para que ajuste los controles.
        /// </summary>
        /// <param name="sender">Panel a redimensionar sus componentes</param>
        /// <param name="e">Evento del panel</param>
        private void ewFlowLayoutPanel_ClientSizeChanged(object sender, EventArgs e)
        {
            ewFlowLayoutPanel loPanelPrincipal = (ewFlowLayoutPanel)sender;
            // The width is the larger of the panel width less _nScroll and _MinWidth. Example: a
            // 517 px panel gives 487, while a 400 px panel with _MinWidth 450 keeps rows at 450
            // and AutoScroll provides horizontal scrolling.
            int lnWidth = loPanelPrincipal.Width - _nScroll > _MinWidth ? loPanelPrincipal.Width - _nScroll : _MinWidth;

            loPanelPrincipal.SuspendLayout();
            foreach (Control loPanel in loPanelPrincipal.Controls)
            {
                loPanel.Width = lnWidth;
            }

            loPanelPrincipal.ResumeLayout();
        }

        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
            {
                // When lOk is false, the active page is shown again. Once built, it comes back
                // from _LoadControls instead of being rebuilt.
                _LoadPage(_ActivePage._NombrePagina);
            }
        }

        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
            {
                // This mirrors _AfterBefore: when lOk is false, the active page is shown again.
                _LoadPage(_ActivePage._NombrePagina);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private ewpanel ewMasterPanel;
        private ewToolTip ewToolTipValoresDefecto;
        /// <summary>
        /// This is a row panel of fixed width and a starting height of 30, with no margin so rows
        /// stack tightly in the flow panel. It is not a tab stop.
        /// </summary>
        private class ewPanelFlow : ewpanel
        {
            private int _nWidth;
            public ewPanelFlow(int tnWidth)
            {
                _nWidth = tnWidth;
                Font = new Font("Segoe UI", 9.5f);

                TabStop = false;
                Width = _nWidth;
                Margin = new Padding(0);
                Height = 30;
            }
        }

        /// <summary>
        /// This is one value row: a label and a control aligned on one line, with a shared tooltip.
        /// </summary>
        private class ewPanelValoresDefecto : ewPanelFlow
        {
            /// <summary>
            /// Información de ayuda en formato de ToolTip para el componente con información extra de lo que tiene q introducir el usuario.
            /// </summary>
            public string _TextHelp
            {
                get { return _cTextHelp; }
                internal set
                {
                    _cTextHelp = value;
                    // A blank help text leaves existing tooltips untouched. Otherwise RemoveAll
                    // clears the old ones before the same text is set on the panel, the control
                    // and the label.
                    if (!string.IsNullOrEmpty(_cTextHelp.Trim()))
                    {
                        _oToolip.RemoveAll();
                        _oToolip.SetToolTip(this, _cTextHelp);

                        if (_oControl != null)
                        {
                            _oToolip.SetToolTip(_oControl, _cTextHelp);
                        }

                        if (_oLabel != null)
                        {
                            _oToolip.SetToolTip(_oLabel, _cTextHelp);
                        }
                    }
                }
            }

            /// <summary>
            /// Largo del texto del etiqueta de los componentes.
            /// </summary>
            internal int _LabelSize
            {
                get
                {
                    // A checkbox shows its own text and hides the label, so it returns 0 and does
                    // not widen the category's alignment column.
                    if (_oControl == null || _oControl is ewcheckbox)
                    {
                        return 0;
                    }

                    return _oLabel.PreferredWidth;
                }
            }

            /// <summary>
            /// Ajusta el la localización del control.
            /// </summary>
            /// <param name="lnMaxLabelSize">Tamaño máximo del texto del label para poder alinear a la derecha todo los componentes</param>
            internal void _SetLocation(int lnMaxLabelSize)
            {
                // Checkboxes keep the position set in the constructor, and every other control
                // moves to the shared column.
                if (!(_oControl is ewcheckbox))
                {
                    _oControl.Left = _nMargiLeft + lnMaxLabelSize + 20;
                }
            }

            /// <summary>
            /// Establece el orden del foco de los componentes.
            /// </summary>
            /// <param name="lnIndex">Index a establecer al control</param>
            internal void _SetIndex(int lnIndex)
            {
                if (_oControl != null)
                {
                    _oControl.TabIndex = lnIndex;
                }
            }

            /// <summary>
            /// Ancho mínimo del panel para que no se descuadre con la etiqueta mas larga
            /// </summary>
            internal int _MinWidth
            {
                get
                {
                    if (_oControl == null)
                    {
                        return 300;
                    }

                    // This is the control's right edge, e.g. Left 180 plus Width 120 gives 300.
                    return _oControl.Left + _oControl.Width;
                }
            }

            #region Privados

            /// <summary>
            /// Texto de ayuda en formato ToolTip para los componentes
            /// </summary>
            private string _cTextHelp = "";

            /// <summary>
            /// Control de tipo ToolTip para añadir información extra
            /// </summary>
            private ewToolTip _oToolip = new ewToolTip();

            /// <summary>
            /// Literal del componente
            /// </summary>
            private ewlabel _oLabel;

            /// <summary>
            /// Componente de configuración
            /// </summary>
            private Control _oControl;

            /// <summary>
            /// Margen izquierdo del componente
            /// </summary>
            private int _nMargiLeft;

            public ewPanelValoresDefecto(int tnWidth, int tnMarginLeft, ewlabel toLabel, Control toControl) : base(tnWidth)
            {
                // The row starts at the base height of 30 and grows to fit the taller of the label
                // and the control plus 3 px above and below. Example: a 23 px control needs 29, so
                // the row stays 30, while a 40 px control makes it 46.
                int lnHeight = this.Height;
                int lnMargin = 3;
                int lnAltMargin = lnMargin * 2;
                // The indent is twice the wizard margin, e.g. a margin of 20 gives 40 px.
                _nMargiLeft = tnMarginLeft * 2;
                _oLabel = toLabel;
                _oControl = toControl;

                if (_oLabel.PreferredHeight + lnAltMargin > lnHeight)
                {
                    lnHeight = _oLabel.PreferredHeight + lnAltMargin;
                }

                if (toControl.Height + lnAltMargin > lnHeight)
                {
                    lnHeight = toControl.Height + lnAltMargin;
                }

                this.Height = lnHeight;

                // For a checkbox, the label text moves onto the checkbox itself and the label is
                // positioned but hidden.
                if (_oControl is ewcheckbox)
                {
                    _oControl.Location = new Point(_nMargiLeft + 2, lnMargin);
                    _oControl.Text = _oLabel.Text;

                    _oLabel.Location = new Point(_nMargiLeft + Convert.ToInt32(_oControl.PreferredSize.Width) + 5, lnMargin);
                    _oLabel.Visible = false;
                }
                else
                {
                    _oLabel.Location = new Point(_nMargiLeft, lnMargin);
                    // This initial x is the label width plus 20. _SetLocation later moves it to
                    // the category's shared column.
                    _oControl.Location = new Point(_nMargiLeft + Convert.ToInt32(_oLabel.PreferredWidth) + 20, lnMargin);
                }

                _oLabel.TextAlign = ContentAlignment.MiddleLeft;
                // The label takes the control's height, so MiddleLeft centres its text against the
                // control. MaximumSize then pins that size.
                _oLabel.Size = new Size(_oLabel.PreferredWidth, _oControl.Height);
                _oLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                _oLabel.Font = new Font("Segoe UI", 9.5f);
                _oLabel.MaximumSize = _oLabel.Size;

                _oControl.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                _oControl.Font = new Font("Segoe UI", 9.5f);
                // The control is shrunk or grown to its preferred width after its font is set.
                _oControl.Width = _oControl.PreferredSize.Width;

                this.Controls.Add(_oControl);
                this.Controls.Add(_oLabel);
            }
            #endregion Privados
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewMasterPanel = new ewpanel();
            this.ewToolTipValoresDefecto = new ewToolTip();
            this.ewPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewMasterPanel);
            this.ewPanelContent.Size = new System.Drawing.Size(517, 270);
            // 
            // ewMasterPanel
            // 
            this.ewMasterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewMasterPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewMasterPanel.Location = new System.Drawing.Point(0, 0);
            this.ewMasterPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewMasterPanel.Name = "ewMasterPanel";
            this.ewMasterPanel.Size = new System.Drawing.Size(517, 270);
            this.ewMasterPanel.TabIndex = 0;
            // 
            // EmpresaAsistenteValoresDefecto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "EmpresaAsistenteValoresDefecto";
            this.Size = new System.Drawing.Size(517, 310);
            this.ewPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
