/*
 * Edits an electronic-invoice template record (PlantillasFactElec) through a format combo, two
 * checkboxes and a tree of XML nodes. Assigning _ewMante loads the record's lines and hands the
 * record to the tree. ObtenerAsignarListaNodosArbol turns those lines into tree nodes, and it runs
 * again on load, refresh, cancel and accepted format changes. Saving runs the base save and then
 * writes only the tree nodes that were modified. When the tree's expression generator is accepted,
 * the chosen column path becomes a nested SQLVALOR expression. The context menu adds two actions:
 * duplicating the template and exporting it to other company groups.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.docsven.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.txtbox.UserControls;

namespace brinoria.docsven.Forms
{
    public partial class frmPlantillasFactElec : FormMante
    {
        /// <summary>
        /// The record must be a PlantillasFactElec because the setter casts it to load its lines.
        /// The order matters: the base stores the record, then its lines are loaded, and only then
        /// does the tree receive the same record.
        /// </summary>
        public override ewMante _ewMante
        {
            get
            {
                return base._ewMante;
            }
            set
            {
                base._ewMante = value;
                ((PlantillasFactElec)_ewMante)._LoadLineas();
                TreeViewFacturaE._ewMante = value;
            }
        }

        /// <summary>
        /// Company defaults come from the invoicing configuration when the form is built, and
        /// _Nuevo applies them to new templates. Convert turns a null value into 0 and false.
        /// </summary>
        private int _nFormatoEmp = Convert.ToInt32(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_format"));
        private bool _lXsig = Convert.ToBoolean(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_xsig"));
        /// <summary>
        /// Set while the handler puts the combo back to the saved format, so that re-entering
        /// SelectedValueChanged does nothing.
        /// </summary>
        private bool _lCambiandoFormato = false;
        /// <summary>
        /// True while _Binding runs, so value changes caused by binding do not rebuild the tree.
        /// </summary>
        bool _lEjecutandoBinding = false;

        #region METODOS DE INICIO

        /// <summary>
        /// Starts with an empty template. ConstructorPrivado must run first because the _ewMante
        /// setter uses TreeViewFacturaE, which InitializeComponent creates.
        /// </summary>
        public frmPlantillasFactElec()
        {
            ConstructorPrivado();
            _ewMante = new PlantillasFactElec();
        }

        /// <summary>
        /// Wraps an existing template. The order is the same as in the default constructor:
        /// controls first, then the record.
        /// </summary>
        public frmPlantillasFactElec(PlantillasFactElec toPlantilla)
        {
            ConstructorPrivado();
            _ewMante = toPlantilla;
        }

        /// <summary>
        /// Unhooks the form's event handlers when the object is finalized.
        /// </summary>
        ~frmPlantillasFactElec()
        {
            LiberarMemoria();
        }

        /// <summary>
        /// Builds the designer controls, sets the screen code and wires runtime-only behaviour.
        /// Designer mode skips the wiring.
        /// </summary>
        void ConstructorPrivado()
        {
            InitializeComponent();

            this._Pantalla = "PLEFACT";

            if (!DesignMode)
            {
                // Labels the FACeB2B checkbox when FUNCTIONS reports the pre-production
                // environment.
                if (FUNCTIONS._EntornoFaceB2B() == eEntornos.Pre) ckFaceB2B.Text += " (Entorno PRE)";

                this.TreeViewFacturaE._VisibleGrupo = false;

                // The tree calls back into this form to turn a chosen column path into an
                // expression string.
                this.TreeViewFacturaE._OnAceptarGeneradorExpresiones += new TreeViewBase.OnAceptarGeneradorExpresiones(TreeViewFacturaE__OnAceptarGeneradorExpresiones);

                // The combo handler is attached here and not in the designer, so it only runs at
                // runtime.
                this.ewComboFacturae.SelectedValueChanged += new EventHandler(ewComboFacturae_SelectedValueChanged);

            }

        }

        /// <summary>
        /// Rebuilds the tree after the base refresh has reloaded the record.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();

            this.ObtenerAsignarListaNodosArbol();
        }

        /// <summary>
        /// Runs once the form is visible. When electronic invoicing is disabled in the company
        /// settings, it warns the user, cancels the record and closes the form.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!Convert.ToBoolean(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl")))
            {
                FUNCTIONS._MessageBox("Para poder realizar plantillas de factura electrónica debe activar la opción de facturación electrónica. " + Environment.NewLine + Environment.NewLine +
                    "Para poder activar esta opción debe ir al mantenimiento de empresas, página Facturación - Factura Electrónica.", "Plantilla de factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.Cancel;
                this.Cancelar();
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Shows the FACeB2B checkbox only when that module is active. It then gives the expression
        /// generator the entities it can browse, and builds the tree.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ckFaceB2B.Visible = EW_GLOBAL._ModuloActivo("FACEB2B");

            // Each key names an entity, and _Relacion points to another key in this dictionary.
            // For example, documento_linia relates to serie_linia, which relates to linia, so line
            // fields chain through letter and line number. _Empresa is set on the company-scoped
            // tables.
            Dictionary<string, IDefEntidad> dict = new Dictionary<string, IDefEntidad>() {
                { "empresa", new DefEntidad() { _DB = "GESTION", _Tabla = "EMPRESA", _Campo = "CODIGO", _Relacion = "" }},
                { "clientes", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "" }},
                { "articulos", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "" }},
                { "serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true }},
                { "documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true }},
                { "documento_linia", new DefEntidad() { _DB = "GESTION", _Tabla = "D_ALBVEN", _Campo = "NUMERO", _Relacion = "serie_linia", _Empresa = true }},
                { "serie_linia", new DefEntidad() { _DB = "GESTION", _Tabla = "D_ALBVEN", _Campo = "LETRA", _Relacion = "linia", _Empresa = true }},
                { "linia", new DefEntidad() { _DB = "GESTION", _Tabla = "D_ALBVEN", _Campo = "LINIA", _Relacion = "", _Empresa = true }},
                { "iva", new DefEntidad() { _DB = "GESTION", _Tabla = "IVAREPER", _Campo = "NUMFRA", _Relacion = "", _Empresa = true }},
                { "iva_cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "IVAREPER", _Campo = "CUENTA", _Relacion = "iva", _Empresa = true }},

                { "alb_adi_numero", new DefEntidad() { _DB = "GESTION", _Tabla = "ALBV_ADI", _Campo = "NUMERO", _Relacion = "", _Empresa = true }},
                { "alb_adi_letra", new DefEntidad() { _DB = "GESTION", _Tabla = "ALBV_ADI", _Campo = "LETRA", _Relacion = "alb_adi_numero", _Empresa = true }},

                { "previ", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true }},
                { "previ_orden", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "previ", _Empresa = true }}
            };
            // The definitions must be assigned before the tree is built, so the generator has them
            // when the user opens it.
            this.TreeViewFacturaE._GeneradorExpresiones._DefinicionEntidades = dict;

            this.ObtenerAsignarListaNodosArbol();
        }

        /// <summary>
        /// The tree and checkboxes stay unlocked while a code is awaited, while a new record is
        /// entered or while a record is edited. Every other state locks them.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool lBloqueaTree = false;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lBloqueaTree = false;
                    break;
                default:
                    lBloqueaTree = true;
                    break;
            }

            this.TreeViewFacturaE._BloquearControles(lBloqueaTree);

            // The format can only be chosen while a new template is entered. After that it stays
            // fixed, because the lines depend on it.
            ewComboFacturae.Enabled = this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;

            this.ckFaceB2B.Enabled = !lBloqueaTree;
            this.ckXsig.Enabled = !lBloqueaTree;
        }

        /// <summary>
        /// Binds the format combo and the two checkboxes to the record, with _lEjecutandoBinding
        /// set for the whole run.
        /// </summary>
        protected override void _Binding()
        {
            _lEjecutandoBinding = true;

            base._Binding();


            // Adds the SelectedValue binding only once. Later calls re-read it through
            // DataBindings[0], which assumes it is the first binding on the combo.
            if (ewComboFacturae.DataBindings["SelectedValue"] != null)
                ewComboFacturae.DataBindings[0].ReadValue();
            else
                ewComboFacturae.DataBindings.Add("SelectedValue", this._ewMante, "_Formato", true);

            // Añadimos el binding del campo
            BindearControlPropiedadMante(this.ckFaceB2B, "Checked", "_FaceB2B");
            BindearControlPropiedadMante(this.ckXsig, "Checked", "_Xsig");

            _lEjecutandoBinding = false;
        }

        #endregion METODOS DE INICIO

        #region EVENTOS 

        /// <summary>
        /// After the base creates the new record, sets the company's default format and .xsig
        /// option. Setting SelectedValue also raises SelectedValueChanged.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();
            this.ewComboFacturae.SelectedValue = this._nFormatoEmp;
            this.ckXsig.Checked = this._lXsig;
        }
        /// <summary>
        /// Lines are saved only when the base save succeeds. Only the nodes the tree reports as
        /// modified are passed on, and a failure in either step returns false.
        /// </summary>
        protected override bool _Guardar()
        {
            bool lReturn = base._Guardar();

            if (lReturn == true)
            {
                List<INodoTreeView> lNodos = this.TreeViewFacturaE._ListaNodosModificados();
                lReturn = ((PlantillasFactElec)_ewMante)._SaveLineas(lNodos);
            }

            return lReturn;
        }

        /// <summary>
        /// Rebuilds the tree from the record after cancelling. The new nodes start with _Modificado
        /// false, so unsaved node edits are dropped.
        /// </summary>
        protected override void _Cancelar()
        {
            base._Cancelar();
            this.ObtenerAsignarListaNodosArbol();
        }

        /// <summary>
        /// Adds the duplicate and export entries. Each entry is the last item right after Add, and
        /// it is kept in a field. This runs again after the duplicate action clears the menu.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            toMenuStrip.Items.Add("Duplicar diseño");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "DuplicarDiseño";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += FrmPlantillasFactElec_OpcionDuplicar;
            toolStripItemDuplicar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

            toMenuStrip.Items.Add("Exportar diseño a otros grupos de empresa");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ExportarDiseño";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += FrmPlantillasFactElec_OpcionExportar;
            toolStripItemExportar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];
        }

        /// <summary>
        /// Rebuilds the tree for a newly chosen format. Nothing happens when no item is selected,
        /// when the tree has no nodes, while the combo is being reverted, while a code is awaited
        /// or while binding runs.
        /// </summary>
        private void ewComboFacturae_SelectedValueChanged(object sender, EventArgs e)
        {

            bool lNuevo = this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo;
            if (this.ewComboFacturae.SelectedIndex >= 0 && this.TreeViewFacturaE._ListaNodos != null && !_lCambiandoFormato && !lNuevo && !this._lEjecutandoBinding)
            {
                List<INodoTreeView> loLis = this.TreeViewFacturaE._ListaNodosModificados();
                // Customised nodes block the change. The combo goes back to the record's stored
                // _Formato, with the guard flag set so this handler ignores that change.
                if (loLis != null && loLis.Count > 0)
                {
                    FUNCTIONS._MessageBox("No se puede modificar el formato de la plantilla porque ya ha definido datos personalizados.", "Plantillas de factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _lCambiandoFormato = true;
                    this.ewComboFacturae.SelectedValue = ((PlantillasFactElec)_ewMante)._Formato;
                    _lCambiandoFormato = false;
                }
                else
                {
                    this.ObtenerAsignarListaNodosArbol();
                }
            }
        }

        /// <summary>
        /// Uses only the first selected column. Its path is changed in place before it goes to
        /// _MakeExpression.
        /// </summary>
        private string TreeViewFacturaE__OnAceptarGeneradorExpresiones(List<ColumnDefinitionBase> toListColumns)
        {
            ColumnDefinitionBase loDef = toListColumns.First();
            loDef._ListPath.Remove(loDef._ListPath.First()); // Eliminamos primer elemento pq es el que ya implica la relacion con la entidad del nodo. No tiene sentido mantenerlo dentro de la expr.
            return this._MakeExpression(loDef._ListPath);
        }
        /// <summary>
        /// Builds the expression recursively from the end of the path. Each step takes off the last
        /// element and wraps the expression for the rest of the path in SQLVALOR(table, key, inner,
        /// field, db), with the key from _GetClave. For a path [A, B] the result is SQLVALOR('B
        /// table', key from A, expression for A, 'B field', 'B db'). The list is emptied down to
        /// one element as it goes, and an empty list throws at First().
        /// </summary>
        private string _MakeExpression(List<ColumnDefEntidad> toLisDef)
        {
            string lcReturn = "";
            ColumnDefEntidad loDef;

            if (toLisDef.Count > 1)
            {
                loDef = toLisDef.Last();

                toLisDef.Remove(loDef);

                return "SQLVALOR('" + loDef._Tabla + "', '" + _GetClave(loDefAnt: toLisDef.Last(), loDef: loDef) + "', " + _MakeExpression(toLisDef) + ",'" + loDef._Campo + "','" + loDef._DB + "')";
            }

            loDef = toLisDef.First();
            // The single remaining element is the innermost value. ALBV_ADI and MULTICA2 are
            // looked up by a key built from the delivery-note company, the number right-aligned to
            // 10 characters with REPLICATE, and the letter. MULTICA2 also appends the element's
            // _Codigo and "1" and always returns the VALOR column.
            switch (loDef._Tabla)
            {
                case "ALBV_ADI":
                    lcReturn = "SQLVALOR('ALBV_ADI', 'EMPRESA+NUMERO+LETRA',{C_ALBARANES.EMPRESA}+LEFT(REPLICATE(' ', 10 - datalength({C_ALBARANES.NUMERO}))+{C_ALBARANES.NUMERO},10)+{C_ALBARANES.LETRA},'" + loDef._Campo + "','GESTION')";
                    break;
                case "MULTICA2":
                    lcReturn = "SQLVALOR('MULTICA2', 'EMPRESA+NUMERO+LETRA+CAMPO+STR(FICHERO,1)',{C_ALBARANES.EMPRESA}+LEFT(REPLICATE(' ', 10 - datalength({C_ALBARANES.NUMERO}))+{C_ALBARANES.NUMERO},10)+{C_ALBARANES.LETRA}+'" + loDef._Codigo + "1','VALOR','GESTION')";
                    break;

                default:
                    string lcEntidad = _GetTableName(loDef._Tabla.Trim());
                    string lcNombreCampo = loDef._Campo.Trim();
                    // Any other table becomes a {ENTITY.FIELD} reference, with the table name
                    // mapped by _GetTableName.
                    lcReturn = "{" + lcEntidad + "." + lcNombreCampo + "}";
                    break;

            }
            return lcReturn;
        }

        /// <summary>
        /// Maps the stored table names used in the entity definitions to the entity names used in
        /// expressions. Any other name is returned unchanged.
        /// </summary>
        private string _GetTableName(string tcTableName)
        {
            switch (tcTableName.ToUpper())
            {
                case "C_ALBVEN": return "C_ALBARANES";
                case "D_ALBVEN": return "D_ALBARANES";
                case "PREVI_CL": return "GIROS";
                default: return tcTableName;
            }
        }

        /// <summary>
        /// Builds the key field list from loDefAnt's related field. As long as _CampoRel is
        /// positive, it follows _ColumnRel and joins each further field with "+". For example, two
        /// levels with fields EMPRESA and NUMERO give "EMPRESA+NUMERO ". loDef is passed along
        /// unchanged.
        /// </summary>
        private string _GetClave(ColumnDefEntidad loDefAnt, ColumnDefEntidad loDef)
        {
            string lcNombreCampo;
            string lcNextJoin = "";
            if (loDefAnt._CampoRel > 0)
            {

                string lcNext = this._GetClave(loDefAnt: loDefAnt._ColumnRel, loDef: loDef);
                lcNextJoin = string.Format("+{0} ", lcNext);
            }

            lcNombreCampo = loDefAnt._DataFieldRelation._Campo + lcNextJoin;

            return lcNombreCampo;
        }

        /// <summary>
        /// Fills the tree from the record's lines when the record has a code. Otherwise the tree is
        /// emptied.
        /// </summary>
        private void ObtenerAsignarListaNodosArbol()
        {

            bool lNuevo = this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;

            if (((PlantillasFactElec)this._ewMante) != null
                && !String.IsNullOrWhiteSpace(((PlantillasFactElec)this._ewMante)._Codigo))
            {
                // A new template has no stored lines yet, so they are created from the format
                // chosen in the combo, converted to Int16.
                if (lNuevo) ((PlantillasFactElec)this._ewMante)._CrearLineasNuevaPlantilla(Convert.ToInt16(this.ewComboFacturae.SelectedValue));

                // Almaceno las Líneas en la lista de nodos 
                List<INodoTreeView> lNodos = ((PlantillasFactElec)_ewMante)._Lineas.AsEnumerable().Where(nodos => !(((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)nodos)._CampoXml.ToLower().Trim().StartsWith("xmlns:"))).OrderBy(nodos => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)nodos)._OrdenXml).GroupBy(nodos => new { ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)nodos)._Linea }).Select(anodos => new NodoTreeView
                {
                    _Empresa = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Empresa),
                    _Codigo = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Codigo),
                    _Linea = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Linea),
                    _Clave = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._CampoXml.Trim().Replace("m:Facturae", "Facturae")),
                    _Descripcion = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Descripcion),
                    _DescripcionPadre = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._DescripcionPadre),
                    _Padre = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._PadreXml.Trim().Replace("m:Facturae", "Facturae")),
                    _Valor = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Valor),
                    _Modificable = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Modif),
                    _Modificado = false,
                    _Redondeo = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._Redondeo),
                    _DecimalesRedondeo = anodos.Max(m => ((PlantillasFactElec.LineasPlantillaFactElec.LineaPlantillaFactElec)m)._DecimalesRedondeo),
                    _Grupo = ""
                }).ToList<INodoTreeView>();

                // The parent list keeps one node for each distinct _Padre, the first in XML order.
                IEnumerable<INodoTreeView> lpadres = lNodos.AsEnumerable<INodoTreeView>().GroupBy<INodoTreeView, String>(n => n._Padre).Select(group => group.First());
                TreeViewFacturaE._ListaPadres = lpadres.ToList();

                TreeViewFacturaE._ListaNodos = lNodos;

                return;
            }

            TreeViewFacturaE._Vaciar();
        }

        /// <summary>
        /// Moves focus to the format combo once the code has been validated.
        /// </summary>
        private void ewtextboxCodigo_Validated(object sender, EventArgs e)
        {
            this.ewComboFacturae.Focus();

        }
        private void mtgLineas__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = false;
            tlInsert = false;
        }
        /// <summary>
        /// Duplicates the template into every company group that FUNCTIONS returns, then lists each
        /// group, company and target code with its outcome and any error. Nothing is shown when
        /// there are no groups.
        /// </summary>
        private void FrmPlantillasFactElec_OpcionExportar(object sender, EventArgs e)
        {
            // Obtenemos todos los grupos-empresas en los que grabar la plantilla origen.
            List<string> loList = FUNCTIONS._ObtenerGruposEmpresaFiltradoPorPrincipal(false).Keys.ToList();

            if (loList != null && loList.Count > 0)
            {
                List<IResultadoDuplicacionEnGrupos> loResultList = ((PlantillasFactElec)_ewMante)._DuplicarEnGrupos(loList, true);

                string lcMensaje = "Plantilla origen duplicada en: " + Environment.NewLine + Environment.NewLine;
                foreach (IResultadoDuplicacionEnGrupos loRes in loResultList)
                {
                    lcMensaje += "- Grupo " + loRes.GrupoDestino + " empresa " + loRes.EmpresaDestino + " con código " + loRes.CodigoDestino + ((loRes.EjecucionCorrecta) ? " correctamente." : " incorrectamente") + Environment.NewLine;

                    if (!loRes.EjecucionCorrecta)
                    {
                        lcMensaje += "  Error: " + loRes.Error + Environment.NewLine;
                    }
                }

                FUNCTIONS._MessageBox(lcMensaje, "Exportar plantillas de factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
            }
        }

        /// <summary>
        /// Duplicates the current template through frmDuplicarMante. Read-only users, a template
        /// still being entered, and an empty code are refused before the dialog opens.
        /// </summary>
        private void FrmPlantillasFactElec_OpcionDuplicar(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox(@"No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Plantillas de factura electrónica'", "Plantillas de factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("El código de la plantilla origen no existe. Para poder duplicar una plantilla debe existir la plantilla origen", "Duplicar plantillas de factura electrónica", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._MessageBox("Debe seleccionar una plantilla primero", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // Preparamos parametros para abrir la ventana de duplicar maestro.
            frmDuplicarMante loFrm = new frmDuplicarMante(_ewMante, "plantilla de factura electrónica", typeof(txtPleFact), _ewMante._Codigo, false);
            loFrm._ShowDialog();


            if (System.Windows.Forms.DialogResult.Yes == loFrm.DialogResult)
            {
                string lcMensajeFinal = "Se ha creado la plantilla " + loFrm.lcNewCodigo + ".";
                bool lLongDisplaySeleccionar = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false));
                // When the long-display setting is off or the form has no browser tab, the user is
                // asked whether to open the copy. Otherwise the browser selects the new code.
                if (!lLongDisplaySeleccionar || this._BrowserTabMante == null)
                {
                    lcMensajeFinal += Environment.NewLine + "¿Desea ver la plantilla duplicada? ";
                    this.DialogResult = FUNCTIONS._MessageBox(lcMensajeFinal, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, DialogResult.Yes, lbForzarVentanaModal: true, lcTextoBotonAyuda: "");
                    //ir a la duplicada
                    if (this.DialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        _ewMante._Codigo = loFrm.lcNewCodigo;

                        // Items are removed from the end so the indexes still to be removed do not
                        // shift. The menu is then built again for the copy.
                        for (int i = this._MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                        {
                            this._MenuContext_OpcProc.Items.RemoveAt(i);
                        }

                        this._PrepararMenu(this._MenuContext_OpcProc);
                        this._Show();
                    }
                }
                else
                {
                    //Llamo a longdisplay
                    _ewMante._Codigo = loFrm.lcNewCodigo;
                    _BrowserTabMante._SeleccionarLinea(_ewMante._Codigo);
                }
            }
            else
            {
                // Shows the dialog's own error when it gave one. DialogResult is then reset to
                // None so the form stays open.
                string lcMensajeError = "No se ha podido ejecutar la duplicación.";
                if (!string.IsNullOrWhiteSpace(loFrm.lcMsgError))
                {
                    lcMensajeError = loFrm.lcMsgError;
                }
                this.DialogResult = brinoria.functions.FUNCTIONS._MessageBox(lcMensajeError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.None,
                    lbForzarVentanaModal: true, lcTextoBotonAyuda: "");

                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }
        #endregion EVENTOS 

        #region PRIVADOS 

        /// <summary>
        /// Detaches the tree callback and the combo handler attached in ConstructorPrivado.
        /// </summary>
        private void LiberarMemoria()
        {
            // desmontamos el evento del delegado

            if (this.TreeViewFacturaE != null)
            {
                this.TreeViewFacturaE._OnAceptarGeneradorExpresiones -= TreeViewFacturaE__OnAceptarGeneradorExpresiones;
            }

            this.ewComboFacturae.SelectedValueChanged -= ewComboFacturae_SelectedValueChanged;
        }

        #endregion PRIVADOS
    }
}
