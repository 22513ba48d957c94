/*
 * Shows and edits a SEPA template as a tree of XML nodes, on top of the FormMante maintenance
 * workflow. Setting _ewMante loads the template's lines and hands the entity to TreeViewSEPA.
 * ObtenerAsignarListaNodosArbol turns those lines into tree nodes and is rerun after load,
 * refresh, cancel and the first save, so the tree follows the current record. On save, only the
 * nodes the tree reports as modified go to _SaveLineas. The expression generator callback turns a
 * chosen column path into a VALOR expression, using the entity map that _Binding sets for the
 * template type.
 */
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.sepa.Forms;

namespace brinoria.sepa.Forms
{
    public partial class frmPlantillasSEPA: FormMante 
    {
        /// <summary>
        /// Diccionario que contendrá como key aquellos nodos cuyo nombre deseemos que aparezca diferente en el TreeView, devolverá el valor que debe aparecer en substitución al nombre real del nodo cómo value
        /// </summary>
        private Dictionary<string, string> _dicExcepcionesNodos;
        public override ewMante _ewMante
        {
            get
            {
                return base._ewMante;
            }
            set
            {
                // The base entity is set first because _LoadLineas and the tree both read the
                // current record. _LoadLineas then fills _Lineas before anything builds nodes from
                // them.
                base._ewMante = value;
                ((PlantillasSEPA)_ewMante)._LoadLineas();
                TreeViewSEPA._ewMante = value;
            }
        }
        ToolStripItem toolStripItemDuplicar;
        ToolStripItem toolStripItemExportar;

        /// <summary>
        /// Constructor 
        /// </summary>
        public frmPlantillasSEPA()
        {
            // ConstructorPrivado runs first because the _ewMante setter uses TreeViewSEPA, which
            // only exists after InitializeComponent.
            ConstructorPrivado();
            _ewMante = new PlantillasSEPA();
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="toPlantilla"></param>
        public frmPlantillasSEPA(PlantillasSEPA toPlantilla)
        {
            ConstructorPrivado();
            _ewMante = toPlantilla;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        private void ConstructorPrivado()
        {
            InitializeComponent();
            _Pantalla = "PLSEPA";
       
            // The combo and event wiring are skipped in the designer, so design-time rendering
            // never loads the enum or attaches handlers.
            if (!DesignMode)
            {
                TreeViewSEPA._VisibleGrupo = true;
                // Each TipoPlantilla member becomes an anonymous item holding its
                // DescriptionAttribute text and the enum value, sorted by value. Every member
                // needs a Description attribute, because the cast result is read without a null
                // check.
                ewComboTipoSEPA.DataSource = Enum
                    .GetValues(typeof(PlantillasSEPA.TipoPlantilla))
                    .Cast<Enum>()
                    .Select(value => new
                    {
                        (value.GetType().GetField(value.ToString()).GetCustomAttribute(typeof(DescriptionAttribute)) as DescriptionAttribute).Description,
                        value
                    })
                    .OrderBy(item => item.value)
                    .ToList();

                // These replace the designer's "nombre"/"id" members so that they match the
                // anonymous item's property names.
                ewComboTipoSEPA.DisplayMember = "Description";
                ewComboTipoSEPA.ValueMember = "value";
                ewComboTipoSEPA.SelectedValueChanged += EwComboTipoSEPA_SelectedValueChanged;
                TreeViewSEPA._OnAceptarGeneradorExpresiones +=TreeViewSEPA__OnAceptarGeneradorExpresiones;
            }
        }

		/// <summary>
		/// Método OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);


            // A key is matched after trimming the node name. Several keys share one label, such as
            // "Code", so the tree shows the short SEPA element name instead of the internal node
            // name.
            _dicExcepcionesNodos = new Dictionary<string, string>
            {
                { "PurposeCode", "Code" },
                { "PurposeOwner", "Proprietary" },
                { "UltDebtorPurposeCode", "Code" },
                { "OriDebtAgOthIdentification", "Identification" },
                { "OriDebtLEI", "LEI" },
                { "RemittanceInfStructuredCode", "Code" },
                { "RemittanceInfStructuredIssuer", "Issuer" },
                { "RemittanceInfStructuredReference", "Reference" },
                { "RemittanceInformationUnstructured", "Unstructured" },
                { "DeliveryMethodCode", "Code" },
                { "ChequeInstructionPriority", "InstructionPriority" },
                { "RemittanceInformationUnstructured2", "Unstructured" },
                { "RemittanceInformationUnstructured3", "Unstructured" },
                { "RemittanceInformationUnstructured4", "Unstructured" },
                { "DebtorAgentChargeBearer", "ChargeBearer" },
                { "CategoryPurposeCode", "Code" },
                { "CategoryPurposeOwner", "Proprietary" },
                { "TranferInstPriority", "InstructionPriority" },
                { "InstPriorLocalInstrumentCode", "Code" },
                { "InstPriorLocalInstrumentOwner", "Proprietary" },
                { "PaymentCode", "Code" },
                { "LocalInstrumentCode", "Code" },
                { "LocalInstrumentOwner", "Proprietary" },
                { "DebtorAccountCode", "Code" },
                { "DebtorAccountProperty", "Property" },
                { "DebtorAccountId", "Id" },
                { "CreditorAccountCode", "Code" },
                { "CreditorAccountProperty", "Property" },
                { "CreditorAccountId", "Id" }
            };

            // Nodes are built here rather than in the constructor because the exception dictionary
            // only exists from this point on.
            ObtenerAsignarListaNodosArbol();
        }

        public override void _Refresh()
        {
			base._Refresh();
			ObtenerAsignarListaNodosArbol();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool lbReadOnly = false;
            // Display and no-record states make the tree read-only, while new and edit states make
            // it editable. Any other state leaves it editable, because lbReadOnly starts as false.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.SinRegistro:
                    lbReadOnly = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lbReadOnly = false;
                    break;
            }
            TreeViewSEPA._BloquearControles(lbReadOnly);
            // The template type can only be chosen while creating a record, so once a template is
            // saved its type stays fixed.
            ewComboTipoSEPA.Enabled = _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;
        }

        protected override void _Binding()
        {
            base._Binding();
            // Binding manual del combo SEPA, porque debe realizar lógica que depende de la propiedad y no ewtypefield
            if (ewComboTipoSEPA.DataBindings["SelectedValue"] != null)
            {
                // When _Binding runs again, the existing binding is re-read instead of adding a
                // second one. WinForms throws if two bindings target the same property.
                ewComboTipoSEPA.DataBindings[0].ReadValue();
            }
            else
            {
                ewComboTipoSEPA.DataBindings.Add("SelectedValue", _ewMante, "_TipoPlantilla", true);
            }

            // The entity map depends on _TipoPlantilla, so it is rebuilt after the binding has
            // brought the record's type in.
            EstablecerDiccionarioEntidades();
        }

        protected override void _Nuevo()
        {
            base._Nuevo();
            // New templates default to ADEUDOS. Setting SelectedValue also raises
            // SelectedValueChanged, which copies the value into _Formato.
            ewComboTipoSEPA.SelectedValue = PlantillasSEPA.TipoPlantilla.ADEUDOS;
        }

        protected override bool _Guardar()
        {
            // The state is read before base._Guardar, because a successful save moves the record
            // out of EntrandoNuevo.
            bool lbNuevo = (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
            bool ok = base._Guardar();
            if (ok)
            {
                List<INodoTreeView> loListaNodosModificados = TreeViewSEPA._ListaNodosModificados();
                // The lines are saved only after the header save succeeds, and a failure here
                // makes the whole method return false.
                ok = ((PlantillasSEPA)_ewMante)._SaveLineas(loListaNodosModificados);
                if (lbNuevo)
                {
                    //En ObtenerAsignarListaNodosArbol se añade el traslate a la variable que guardamos, al guardar es cuando se añade el código a las maestras, 
                    //debemos actualizar la variable para que en futuras navegaciones o cancelaciones del registro muestre correctamente árbol SEPA
                    ObtenerAsignarListaNodosArbol();
                }
            }
            return ok;                        
        }

        protected override void _Cancelar()
        {
            base._Cancelar();
            // Rebuilding after cancel drops any unsaved node edits and shows the stored lines
            // again.
            ObtenerAsignarListaNodosArbol();
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Duplicar diseño");
            // Items[Count - 1] is the item that Add has just appended, so each new entry is named,
            // wired and kept in a field right after it is created.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "DuplicarDiseño";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click 
                += FrmPlantillasSEPA_OpcionDuplicar;
            toolStripItemDuplicar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

            toMenuStrip.Items.Add("Exportar diseño a otros grupos de empresa");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ExportarDiseño";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click
                += FrmPlantillasSEPA_OpcionExportar;
            toolStripItemExportar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];
        }

        /// <summary>
        /// Obtiene la lista de nodos de la plantilla y la asigna al árbol SEPA
        /// </summary>
        private void ObtenerAsignarListaNodosArbol()
        {
            bool lbError = false;
            // No entity or a blank code means there is no stored template, so the tree is emptied
            // below.
            if (_ewMante != null && !string.IsNullOrWhiteSpace(_ewMante._Codigo))
             {

                //Obtención de la lista de Nodos
                var loNodos = from anodos in ((PlantillasSEPA)_ewMante)._Lineas.AsEnumerable().OrderBy(nodos => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)nodos)._Linea).GroupBy(nodos => new { ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)nodos)._Linea }) 
                    select new NodoTreeView
                    {
                        // Lines are grouped by _Linea and each field takes the group's Max. With
                        // one line per _Linea, each Max is simply that line's value. _Modificado
                        // starts false so that only later edits count as changes.
                        _Empresa = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Empresa),
                        _Codigo = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Codigo),
                        _Linea = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Linea),
                        _Clave = AplicarExcepcionesNodos(anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Nodo), anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Campo)),
                        _Grupo = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Bloque),
                        _Padre = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._PadreXml),
                        _Descripcion = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Descripcion),
                        _Valor = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Valor),
                        _Modificable = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._Modif),
                        _Modificado = false,
                        _TipoCampo = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._TipoCampo),
                        _ValoresLista = anodos.Max(m => ((PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA)m)._ValLista)
                    };

                //Establecimiento de la lista de Nodos en el TreeView
                List<INodoTreeView> loNodosTreeView = null;
                // The query runs lazily, so the casts, the Max calls and the
                // AplicarExcepcionesNodos lookup all run inside ToList. Any of them throwing is
                // caught here and leads to an empty tree instead of a half-filled one.
                try
                {
                    loNodosTreeView = loNodos.ToList<INodoTreeView>();
                }
                catch (Exception)
                {
                    lbError = true;
                }

                if (!lbError)
                {
                    //Establecimiento de la lista de nodos:
                    TreeViewSEPA._ListaNodos = loNodosTreeView;
                }
            }
            else
            {
                lbError = true;
            }

            if (lbError)
            {
                // Emptying the tree prevents it from showing nodes left over from a previous
                // record.
                TreeViewSEPA._Vaciar();
            }
        }

        private string AplicarExcepcionesNodos(string tcNodo, string tcCampo)
        {
            string lcNodo = "";

            // A missing key leaves lcNodo null. The check below then puts back the original node
            // name.
            _dicExcepcionesNodos.TryGetValue(tcNodo.Trim(), out lcNodo);

            //Restablecer el nombre del Nodo donde no había excepciones
            if (string.IsNullOrWhiteSpace(lcNodo))
            {
                lcNodo = tcNodo;
            }

            //Limpiar espacios en blanco del principio y del final
            lcNodo = lcNodo.Trim();

            //En ciertas maestras se debe añadir el campo finalmente de cara a saber cuál de ellas se debe mostrar
            if (tcNodo.StartsWith("RemittanceInformationUnstructured") || tcNodo.StartsWith("PrintLocation"))
            {
                // The field is added for these nodes because several map to the same label. For
                // example, "RemittanceInformationUnstructured2" with field "X" shows as
                // "Unstructured [X]".
                lcNodo = $"{lcNodo} [{tcCampo.Trim()}]";
            }
            return lcNodo;
        }

        private void ewtextboxCodigo_Validated(object sender, EventArgs e)
        {
            // After the code is validated, focus moves to the type combo, which is the next field
            // to fill in.
            ewComboTipoSEPA.Focus();
        }

        private void EwComboTipoSEPA_SelectedValueChanged(object sender, EventArgs e)
        {
            // The check skips the null SelectedValue seen while the data source is being bound or
            // cleared.
            if (ewComboTipoSEPA.SelectedValue != null) 
            {
                ((PlantillasSEPA)_ewMante)._Formato = (int)ewComboTipoSEPA.SelectedValue;
            }
        }

        private void FrmPlantillasSEPA_OpcionExportar(object sender, EventArgs e)
        {
			// Only the keys of the filtered company groups are used as export targets. When there
			// are none, nothing is duplicated and no message is shown.
			List<string> laGruposEmpresa = FUNCTIONS
				._ObtenerGruposEmpresaFiltradoPorPrincipal(false,eUsarExtensionesBrowser.No).Keys.ToList();

			if (laGruposEmpresa != null && laGruposEmpresa.Count > 0)
			{
				// The template is duplicated into every group at once, and the method returns one
				// result per target.
				List<IResultadoDuplicacionEnGrupos> laResultados = ((PlantillasSEPA)_ewMante)._DuplicarEnGrupos(laGruposEmpresa, true);

				//Cuadro de resultados
				string lcMsgResultados = "Plantilla origen duplicada en: " + Environment.NewLine + Environment.NewLine;
				foreach (IResultadoDuplicacionEnGrupos resultado in laResultados)
				{
					// Builds one line per target, for example "- Grupo G empresa E con código C
					// correctamente.", and adds an "Error:" line after each failure.
					lcMsgResultados += "- Grupo " + resultado.GrupoDestino + " empresa " + resultado.EmpresaDestino + " con código " + resultado.CodigoDestino;
					lcMsgResultados += resultado.EjecucionCorrecta ? " correctamente." : " incorrectamente";
					lcMsgResultados += Environment.NewLine;
					if (!resultado.EjecucionCorrecta)
					{
						lcMsgResultados += "  Error: " + resultado.Error + Environment.NewLine;
					}
				}
				FUNCTIONS._MessageBox(lcMsgResultados, "Exportar plantillas SEPA", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

        private void FrmPlantillasSEPA_OpcionDuplicar(object sender, EventArgs e)
        {
			// Read-only users are stopped before any dialog opens.
			if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
			{
				FUNCTIONS
					._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de " +
						 $"'Sólo Lectura' a la pantalla de 'Plantillas SEPA'", "Plantillas SEPA", MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
            else
            {
				// A record still being entered has not been saved, so there is no source template
				// to copy.
				if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
				{
					FUNCTIONS._MessageBox($"El código de la plantilla origen no existe. Para poder duplicar una plantilla debe existir la plantilla origen",
					 "Duplicar plantillas SEPA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					DialogResult = DialogResult.None;
				}
				else
				{
                    if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
                    {
                        _MessageBox("Debe seleccionar una plantilla primero", MessageBoxButtons.OK
                        , MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        return;
                    }

					// The dialog takes the current entity and code as the source. After it closes,
					// lcNewCodigo and lcMsgError hold its outcome.
					frmDuplicarMante loFormDuplicarEnHijos =
						new frmDuplicarMante(_ewMante, "plantilla SEPA", typeof(brinoria.txtbox.UserControls.txtPlantillaSEPA), _ewMante._Codigo,false);

					loFormDuplicarEnHijos._ShowDialog();
					if (DialogResult.Yes == loFormDuplicarEnHijos.DialogResult)
					{
						string lcMensaje = $"Se ha creado la plantilla {loFormDuplicarEnHijos.lcNewCodigo}.";

						// Without the WL_LISTASPREVM setting or a browser tab, the user is asked
						// whether to open the copy in this window. Otherwise the copy is selected
						// in the browser tab.
						if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || _BrowserTabMante == null)
                        {
                            lcMensaje += $"{Environment.NewLine}¿Desea ver la plantilla duplicada? ";
                            DialogResult = FUNCTIONS._MessageBox(lcMensaje,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "");

                            if (DialogResult == DialogResult.Yes)
                            {
                                _ewMante._Codigo = loFormDuplicarEnHijos.lcNewCodigo;
                                // Quitamos el menú de la ventana actual
                                for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                                {
                                    // Items are removed from the end so the remaining indices stay
                                    // valid. The menu is then rebuilt, so the Duplicar and
                                    // Exportar entries are added once again for the new template.
                                    _MenuContext_OpcProc.Items.RemoveAt(i);
                                }
                                // Preparamos el nuevo menú sobre la nueva plantilla
                                _PrepararMenu(_MenuContext_OpcProc);

                                // _Show reloads the form with the new code assigned just above.
                                _Show();
                            }
                        }
                        else
                        {
                            _ewMante._Codigo = loFormDuplicarEnHijos.lcNewCodigo;
                            _BrowserTabMante._SeleccionarLinea(_ewMante._Codigo);
                        }
                       
					}
					else
					{
						string lcMsg = "No se ha podido ejecutar la duplicación.";
						if (!string.IsNullOrWhiteSpace(loFormDuplicarEnHijos.lcMsgError))
						{
							// A message from the duplicate dialog takes the place of the generic
							// failure text.
							lcMsg = loFormDuplicarEnHijos.lcMsgError;
						}

						DialogResult = FUNCTIONS._MessageBox(lcMsg,
								MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");

                        // DialogResult is reset so the answer to the error message does not close
                        // or complete this form.
                        DialogResult = DialogResult.None;
                    }
                }
			}

		}

        private string TreeViewSEPA__OnAceptarGeneradorExpresiones(List<ColumnDefinitionBase> toListColumns)
        {
            // Only the first chosen column is used. Its path is changed in place here and again in
            // _MakeExpression.
            ColumnDefinitionBase loCol = (toListColumns.First());
            //Eliminamos el primer elemento que siempre no nos sirve
            loCol._ListPath.Remove(loCol._ListPath.First());
            return _MakeExpression(loCol._ListPath);
        }

        /// <summary>
        /// Works recursively from the end of the path. For a path [A, B], B is removed, the key
        /// comes from _GetClave(A, B) and the inner part is "{A.Tabla.A.Campo}", giving
        /// "[VALOR('B.Tabla', 'key', {A.Tabla.A.Campo},'B.Campo','B.DB')]". Longer paths nest one
        /// VALOR per step.
        /// </summary>
        private string _MakeExpression(List<ColumnDefEntidad> toLisDef)
        {
            string lcCampoConExpresion;
            if (toLisDef.Count > 1)
            {
                ColumnDefEntidad loDef = toLisDef.Last();
                // Removing the last step before recursing is what shortens the list, so each call
                // handles one step until one is left.
                toLisDef.Remove(loDef);

                lcCampoConExpresion = $"[VALOR('{loDef._Tabla}', '{ _GetClave(toLisDef.Last(), loDef)}', " +
                                      $"{_MakeExpression(toLisDef)},'{loDef._Campo}','{loDef._DB}')]";

                return lcCampoConExpresion;
            }
            else
            {
                // With a single step left, the result is a plain "{Tabla.Campo}" reference, which
                // is the innermost value in the nested VALOR.
                ColumnDefEntidad loDef = toLisDef.First();
                string lcTableName = _GetTableName(loDef._Tabla.Trim());
                lcCampoConExpresion = "{" + lcTableName + "." + loDef._Campo.Trim() + "}";
                return lcCampoConExpresion;
            }
        }

        /// <summary>
        /// Devuelve el nombre de la tabla a usar en la expresión
        /// </summary>
        /// <param name="tcTableName"></param>
        /// <returns></returns>
        private string _GetTableName(string tcTableName)
        {
            // The name is returned exactly as it is given, after the caller has trimmed it.
            return tcTableName;
        }

        /// <summary>
        /// Obtiene la clave primaria de la tabla del campo tomado de referencia
        /// </summary>
        /// <param name="loDefAnt"></param>
        /// <param name="loDef"></param>
        /// <returns></returns>
        private string _GetClave(ColumnDefEntidad loDefAnt, ColumnDefEntidad loDef)
        {
            string lcResult = "";
            // A related column with _CampoRel above zero adds its own key after a "+". For
            // example, relation field X linked to a column whose relation field is Y gives "X+Y ",
            // with the trailing space coming from the format string.
            if (loDefAnt._CampoRel > 0)
            {
                lcResult = string.Format("+{0} ", _GetClave(loDefAnt._ColumnRel, loDef));
            }
            return loDefAnt._DataFieldRelation._Campo + lcResult;
        }

        private void EstablecerDiccionarioEntidades()
        {
            Dictionary<string, IDefEntidad> laDictEntidades;
            // ADEUDOS templates are mapped to customer and PREVI_CL entities, and any other type
            // to supplier and PREVIS entities. The "_orden" entries name the forecast entity as
            // their relation.
            if (((PlantillasSEPA)_ewMante)._TipoPlantilla == PlantillasSEPA.TipoPlantilla.ADEUDOS)
            {
                laDictEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "clientes", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = ""} },
                    { "previ", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true } },
                    { "previ_orden", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "previ", _Empresa = true } }
                };
            }
            else
            {
                laDictEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "proveed ", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = ""} },
                    { "previs", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVIS", _Campo = "FACTURA", _Relacion = "" , _Empresa = true } },
                    { "previs_orden", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVIS", _Campo = "NUMEREB", _Relacion = "previs" , _Empresa = true } }
                };
            }
            // Replaces the whole map each time, so switching the template type never leaves
            // entries from the other type behind.
            TreeViewSEPA._GeneradorExpresiones._DefinicionEntidades = laDictEntidades;
        }
    }
}
