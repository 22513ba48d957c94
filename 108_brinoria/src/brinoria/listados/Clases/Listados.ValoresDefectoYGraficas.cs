/*
 * Wires a report to default values pushed by an observable, and applies them to its filter and
 * option controls, holding them until those control dictionaries exist. It also picks the saved
 * search configuration the report opens with, and launches reports by name from static helpers. It
 * builds CSV export column definitions and merges the report's notices into one filtered list. It
 * defines chart settings that can be cloned, and builds a copy of the results with colour columns
 * from analysis rules, custom columns and the saved search. Values from OnNext either go straight
 * to the controls or wait in valoresPorDefectoPendientesAplicar until
 * _AplicarValoresPorDefectoPendientes builds the dictionaries and applies them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using sage._50;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Addons;
using CallaBex.S50.Addons.Virtual;

namespace brinoria.listados.Clases
{
    public partial class Listados : IListados, IProgresoObservable<brinoria.ewbase.ProgresoProceso>, System.ICloneable, IObserver<brinoria.ewbase.Clases.ValoresEstablecidos>, IDisposable
    {

        #region Observer ValoresDefecto
        // Gestiona como Observer de un IProveedorValoresDefecto valores de configuración por defecto
        // que deben asignarse a los filtros y controles gráficos de la clase.
        public virtual void SubscribeValoresDefecto(IObservable<brinoria.ewbase.Clases.ValoresEstablecidos> toNotificadorValores)
        {
            // A null source is ignored, so no subscription token is stored and
            // UnsubscribeValoresDefecto has nothing to dispose.
            if (toNotificadorValores != null)
            {
                // The returned token is kept so UnsubscribeValoresDefecto, also reached from
                // OnCompleted, can end the subscription.
                unsubscriber = toNotificadorValores.Subscribe(this);
            }
        }

        public virtual void OnCompleted()
        {
            UnsubscribeValoresDefecto();
        }

        public virtual void OnError(System.Exception toException)
        {
            // Errors from the provider are only logged; the subscription stays active.
            DB.Registrar_Error(toException);
        }

        public virtual void OnNext(brinoria.ewbase.Clases.ValoresEstablecidos toValores)
        {
            // Values can only reach controls once both visual dictionaries are filled; until then
            // they are parked and applied later by _AplicarValoresPorDefectoPendientes.
            if (diccionariosVisualesCargados())
            {
                recuperarValoresPorDefecto(toValores);
            }
            else 
            {
                // Each new notification that arrives before the dictionaries load replaces the
                // parked set rather than merging with it, so only the latest values are applied.
                this.valoresPorDefectoPendientesAplicar = toValores;
            }
        }

        public void _AplicarValoresPorDefectoPendientes(Dictionary<string, object> tdicFiltrosVisuales, Dictionary<string, object> tdicOpcionesVisuales)
        {
            // The dictionaries are built from the given visual filters and options only when they
            // are not already loaded, so pending values always have controls to land on.
            if (!diccionariosVisualesCargados())
            {
                // Establece objetos de control en Dictionary
                _ConvertVisualFiltersOptionsToObjects(tdicFiltrosVisuales, tdicOpcionesVisuales);
            }
            // Runs after the dictionaries exist, because applying looks controls up by key in
            // them.
            aplicarValoresPorDefectoPendientes();
	        string loOpcionCodigo = "ewcomboBusquedas";
	        // The saved-search combo is optional; when present and bound to a table with a
	        // "defecto" column, it is moved to the row marked as default.
	        if (tdicOpcionesVisuales.ContainsKey(loOpcionCodigo))
	        {
	            var loInbox = (ewcombobox)tdicOpcionesVisuales[loOpcionCodigo];
	            if (loInbox.DataSource is DataTable && ((DataTable)((ewcombobox)tdicOpcionesVisuales[loOpcionCodigo]).DataSource).Columns.Contains("defecto"))
	            {
	                // Establece Configuración Por Defecto
	                var ldrConfig = _FindConfigDefault((DataTable)loInbox.DataSource);
	                if (ldrConfig != null)
	                {
	                    // SelectedValue is taken from the default row's ValueMember column, so the
	                    // combo selects by key rather than by position.
	                    loInbox.SelectedValue = ldrConfig[loInbox.ValueMember];
	                }
	            }
	        }
        }

        /// <summary>
        /// Establece en las propiedades de la clase y de la vista del listado los valores
        /// que corresponden a configuración por defecto.
        /// Llamado desde Implementaciones del Listado que lancen el listado o usando ShowListado desde una clase estática
        /// EJ. ListadoConciliacion.ShowListado (proveedor se pasa como previo a _Show)
        /// </summary>
        public virtual void _LoadDefaultConfig()
        {
            // Holds the 1-based position parsed from the "nomboBusquedas" option, e.g. 2 selects
            // dt.Rows[1].
            var nIndice = 0;
            var dt = _GetPresentaciones();
            DataRow drSelectedConfig = null;
            // Propiedad de listado puede establecer una configuración por defecto seleccionada de antemano (ej. pasado desde línea de comandos)
            if (_Opciones.ContainsKey("nomboBusquedas") && Int32.TryParse(Convert.ToString(_Opciones["nomboBusquedas"]), out nIndice))
            {
                // A parsed value of zero or less leaves drSelectedConfig null, so no configuration
                // is selected and no default is looked up either.
                if (nIndice > 0)
                {
                    // Example: with nIndice = 3 and only 2 rows, Rows.Count (2) > 2 fails and the
                    // default row is used instead; the row is also rejected when
                    // _ValidateConfiguration returns false.
                    if (dt.Rows.Count > nIndice - 1 && _ValidateConfiguration(dt.Rows[nIndice - 1]))
                    {
                        drSelectedConfig = dt.Rows[nIndice - 1];
                    }
                    else
                    {
                        // hay un index por el que filtrar pero no existe en la lista de busquedas disponibles (posiblemente el usuario esta como invitado)
                        drSelectedConfig = _FindConfigDefault(dt);
                    }
                }
            }
            else
            {
                // Reached when the option is missing or is not an integer, e.g. "abc", and falls
                // back to the configuration marked as default.
                drSelectedConfig = _FindConfigDefault(dt);
            }
            // Stores the chosen row, possibly null, for later use by the report.
            this._oSelectedConfig = drSelectedConfig;
        }

        private Boolean tengoValoresPorDefectoPendientesAplicar() 
        {
            // Counts entries in the parked set; the set is replaced with an empty one after
            // applying, so this turns false until a new notification is parked.
            return this.valoresPorDefectoPendientesAplicar._Valores.Count > 0;
        }

        private void aplicarValoresPorDefectoPendientes()
        {
            if (tengoValoresPorDefectoPendientesAplicar())
            {
                Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => aplicarValoresPorDefectoPendientes en thread {1}",
                    this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
                // Applying is followed by resetting to an empty set, so the same values are not
                // applied twice if this is called again.
                this.recuperarValoresPorDefecto(this.valoresPorDefectoPendientesAplicar);
                this.valoresPorDefectoPendientesAplicar = new brinoria.ewbase.Clases.ValoresEstablecidos(new System.Collections.Generic.Dictionary<string, object>());
            }
        }

        private Boolean diccionariosVisualesCargados()
        {
            // All four checks must pass: a dictionary that exists but is empty counts as not
            // loaded, and values keep waiting.
            return (this.diccionarioControlesFiltros != null && this.diccionarioControlesFiltros.Count > 0 && this.diccionarioControlesOpciones != null && this.diccionarioControlesOpciones.Count > 0);
        }

        private void recuperarValoresPorDefecto(brinoria.ewbase.Clases.ValoresEstablecidos toValores)
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => recuperarValoresPorDefecto en thread {1}", 
                this._Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            // Each key names a filter or option control, and its value is applied on its own; keys
            // with no matching control are skipped inside _SetDefaultControlValue.
            foreach (KeyValuePair<string, object> kvpValor in toValores._Valores)
            {
                this._SetDefaultControlValue(kvpValor.Key, kvpValor.Value);
            }
            // Runs after every individual value has been set, passing both dictionaries so the
            // report can process the full set of controls.
            _SetDefaultValues(diccionarioControlesFiltros, diccionarioControlesOpciones);
        }

        /// <summary>
        /// Establece el valor de un control usado para filtrar/opcionar en la visualización del listado
        /// </summary>
        /// <param name="tcClaveControl">Clave del control usado para filtrar u opcionar</param>
        /// <param name="toValor">Valor a asignar al control usado para filtrar u opcionar</param>
        protected virtual void _SetDefaultControlValue(string tcClaveControl, object toValor)
        {
            object loControl = null;
            // A Control value means "copy state from this control", while any other value is
            // assigned by the target control's type.
            if (toValor is Control)
            {
                this._GetDefaultValueFromControl(tcClaveControl, toValor);
            }
            else
            {
                // A null result means the key is in neither dictionary, and the value is dropped
                // without notice.
                loControl = obtenerControlDiccionariosVisuales(tcClaveControl);
                if (loControl != null)
                {
                    this.setDefaultControlValueByType(ref loControl, toValor);
                }
            }
        }
        
        /// <summary>
        /// Establece el valor de un control usado para filtrar/opcionar a partir del este un control existente.
        /// Se debe usar cuando, por ejemplo, el usuario reconfigura las opciones desde el listado, 
        /// así el cambio en visualización se reproduce después en los filtros visuales.
        /// </summary>
        /// <param name="tcClaveControl">Clave del control usado para filtrar u opcionar</param>
        /// <param name="toControl">Control visual con valor</param>
        protected virtual void _GetDefaultValueFromControl(string tcClaveControl, object toControl)
        {
            // Filters are matched against the filter dictionary and anything else against the
            // options dictionary; a missing key only writes a trace line and returns.
            Trace.WriteLineIf(Debugger.IsAttached, "Listados => _GetDefaultValueFromControl => Valores por defecto a partir de controles visuales para " + tcClaveControl + " ** DEPRECATED ** ");
            if (toControl is IEwFiltro)
            {
                if (!diccionarioControlesFiltros.ContainsKey(tcClaveControl))
                {
                    Trace.WriteLineIf(Debugger.IsAttached, "Listados => _GetDefaultValueFromControl => Filtro no encontrado: " + tcClaveControl + " ** ERROR ** ");
                    return;
                }
                // The dictionary's own filter object receives the copy from the given control
                // through _CopyFilterToFilter.
                var loFiltro = (IEwFiltro)this.diccionarioControlesFiltros[tcClaveControl];
                ((IEwFiltro)toControl)._CopyFilterToFilter(ref loFiltro);
            }
            else
            {
                if (!diccionarioControlesOpciones.ContainsKey(tcClaveControl))
	            {
	                Trace.WriteLineIf(Debugger.IsAttached, "Listados => _GetDefaultValueFromControl => Opción no encontrada: " + tcClaveControl + " ** ERROR ** ");
	                return;
	            }
	            // Only combo, checkbox, divisa and code-label controls are copied; other option
	            // control types are left unchanged without a message.
	            if (toControl is ewcombobox)
	            {
	                ((ewcombobox)diccionarioControlesOpciones[tcClaveControl]).SelectedItem = ((ewcombobox)toControl).SelectedItem;
	            }
	            else if (toControl is ewcheckbox)
	            {
	                ((ewcheckbox)diccionarioControlesOpciones[tcClaveControl]).Checked = ((ewcheckbox)toControl).Checked;
	            }
	            else if (toControl is txtDivisaBase)
	            {
	                ((txtDivisaBase)diccionarioControlesOpciones[tcClaveControl])._Codigo = ((txtDivisaBase)toControl)._Codigo;
                }
                else if (toControl is ewtxtcodlabel)
                {
                    ((ewtxtcodlabel)diccionarioControlesOpciones[tcClaveControl])._Codigo = ((ewtxtcodlabel)toControl)._Codigo;
                }
            }
        }

        /// <summary>
        /// Lookup checks filters first and options second, so a key present in both resolves to the
        /// option control.
        /// </summary>
        private object obtenerControlDiccionariosVisuales(string tcClaveControl)
        {
            object loControl = null;
            if (diccionarioControlesFiltros.ContainsKey(tcClaveControl))
            {
                loControl = diccionarioControlesFiltros[tcClaveControl];
            }
            if (diccionarioControlesOpciones.ContainsKey(tcClaveControl))
            {
                loControl = diccionarioControlesOpciones[tcClaveControl];
            }
            return loControl;
        }

        private void setDefaultControlValueByType(ref object toControlObject, object toValor)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Listados => setDefaultControlValueByType => " +
                "Establecer valores por defecto para " + toControlObject.GetType().Name);
            // A ConfiguradorFiltroVisual fills a full filter, or gives a code label its _Unico
            // value; other control types ignore it.
            if (toValor is ConfiguradorFiltroVisual)
            {
                if (toControlObject is IEwFiltro)
                {
                    ((IEwFiltro)toControlObject)._SetValuesFrom_ConfiguradorFiltroVisual((ConfiguradorFiltroVisual)toValor);
                }
                else if (toControlObject is ewtxtcodlabel)
                {
                    ((ewtxtcodlabel)toControlObject)._Codigo = ((ConfiguradorFiltroVisual)toValor)._Unico;
                }
                /* No se rellenan otros filtros desde colectivos "_CodigoUnico" */
            }
            else
            {
                // The casts below unbox, so the value must hold exactly the expected type: bool
                // for ewcheckbox, int index for ewcombobox, decimal for ewnumericupdown, string
                // for ewtxtcodlabel; e.g. a boxed int given to ewnumericupdown throws
                // InvalidCastException.
                if (toControlObject is ewcheckbox)
                {
                    ((ewcheckbox)toControlObject).Checked = (bool)toValor;
                }
                else if (toControlObject is ewcombobox)
                {
                    ((ewcombobox)toControlObject).SelectedIndex = (int)toValor;
                }
                else if (toControlObject is ewnumericupdown)
                {
                    ((ewnumericupdown)toControlObject).Value = (decimal)toValor;
                }
                else if (toControlObject is ewtxtcodlabel)
                {
                    ((ewtxtcodlabel)toControlObject)._Codigo = (string)toValor;
                }
                else
                {
                    // Unmatched control types are only traced while a debugger is attached, so the
                    // value is silently skipped in normal runs.
                    Trace.WriteLineIf(Debugger.IsAttached, "No se ha asignado valor a un control de tipo" + toControlObject.GetType().Name + " a partir de un valor " + toValor.GetType().Name); 
                }
            }
        }

        /// <summary>
        /// Desvincula el Observer del IProveedorValoresDefecto de la clase
        /// </summary>
        public virtual void UnsubscribeValoresDefecto()
        {
            // Disposes the token stored by SubscribeValoresDefecto, which ends notifications from
            // the provider.
            unsubscriber.Dispose();
        }

        #endregion Observer ValoresDefecto

        public static void ShowListado(string nombreListado, string objetoFiltro, string filtroUnico)
        {
            // Wraps a single filter key and unique value into a one-entry dictionary for the
            // general overload.
            ShowListado(nombreListado, new Dictionary<string, string> { { objetoFiltro, filtroUnico } });
        }

        /// <summary>
        /// Interfaz para establecer parámetros de línea de comandos
        /// Muestra listado con un filtro unico
        /// </summary>
        /// <param name="nombreListado">Clase del listado a mostrar</param>
        /// <param name="filtrosUnicos">Controles con la información de cada filtro único</param>
        public static void ShowListado(string nombreListado, Dictionary<string, string> filtrosUnicos)
        {
            // A report button is built in code and clicked, so the report opens through the
            // button's usual launch path with the filters preloaded.
            btListados loButton = new btListados();
            // The report name is upper-cased before it is assigned to _NombreListado.
            loButton._NombreListado = nombreListado.ToUpper();
            foreach (KeyValuePair<string, string> kvpFiltro in filtrosUnicos)
            {
                // Each entry becomes a ConfiguradorFiltroVisual holding only _Unico, which
                // setDefaultControlValueByType later applies to the matching filter or code label.
                var loFiltro = new ConfiguradorFiltroVisual{_Unico = kvpFiltro.Value};
                loButton._DefaultValues.Add(kvpFiltro.Key, loFiltro);
            }
            // PerformClick triggers the launch synchronously on the calling thread.
            loButton.PerformClick();
        }

        /// <summary>
        /// Método que permite obtener las columnas creadas anteriormente por el usuario
        /// </summary>
        /// <returns></returns>
        public static DataTable _ObtenerDesktops(string tcCodigoUsuario)
        {
            Desktop loDesktop = new Desktop();
            // Delegates to Desktop._GetDesktops for the given user code, passing false as its
            // second argument.
            return loDesktop._GetDesktops(tcCodigoUsuario, false);
        }

        protected bool ExportacionCSVGenerica(string tcNombreFichero)
        {
            // Definitions decide which columns of _Resultados are written and how each one is
            // formatted, and are built by the overridable CrearDefinicionesExportacion.
            List<DefinicionCampoExportable> loDefinicionesExportacion = CrearDefinicionesExportacion();
            ExportadorCSV loExportador = new ExportadorCSV(_Resultados, loDefinicionesExportacion, tcNombreFichero);
            // The result of Exportar is passed straight back to the caller.
            return loExportador.Exportar();
        }

        protected virtual List<DefinicionCampoExportable> CrearDefinicionesExportacion()
        {
            List<DefinicionCampoExportable> loDefiniciones = new List<DefinicionCampoExportable>();

            //Columnas del listado + SageReports
            List<string> listaColumnas = _ReportColumns.Where(c => !c.StartsWith("GroupSageReports")).ToList();

            //Columnas de cálculo
            foreach (ColumnDefinition loColumnCalculated in _AddedColumns)
            {
                // Calculated column codes are appended after the report columns; an empty char
                // array makes TrimEnd remove trailing whitespace, so e.g. "TOTAL " becomes
                // "TOTAL".
                listaColumnas.Add(loColumnCalculated._Codigo.TrimEnd(new char[] { }));
            }

            foreach (string tcColumna in listaColumnas)
            {
                // IndexOf returns -1 for a name missing from the results, so such columns are
                // skipped and the export follows listaColumnas order.
                int ct = _Resultados.Columns.IndexOf(tcColumna);
                if (ct.CompareTo(0) >= 0)
                {
                    DataColumn loDataColumn = _Resultados.Columns[ct];
                    string lcCaption = loDataColumn.Caption;
                    // A leading "@" is dropped from the caption, e.g. "@Importe" becomes
                    // "Importe"; a caption of just "@" is kept as is.
                    if (lcCaption.StartsWith("@") && lcCaption.Length > 1)
                    {
                        lcCaption = lcCaption.Substring(1);
                    }
                    CustomCSVFormatter loFormatter = null;
                    // The type name is upper-cased before the switch, e.g. System.Decimal becomes
                    // "SYSTEM.DECIMAL" and gets the decimal formatter.
                    switch (loDataColumn.DataType.ToString().ToUpper())
                    {
                        case "SYSTEM.DATETIME":
                            loFormatter = new CustomDateCSV("dd-mm-yyyy", "/");
                            break;

                        case "SYSTEM.SINGLE":
                        case "SYSTEM.DOUBLE":
                        case "SYSTEM.DECIMAL":
                            loFormatter = new CustomDecimalCSV(12, 2, ",");
                            break;

                        case "SYSTEM.BOOLEAN":
                        case "SYSTEM.INT16":
                        case "SYSTEM.INT32":
                        case "SYSTEM.INT64":
                        // Booleans, integers and any unlisted type all share the text formatter.
                        default:
                            loFormatter = new CustomTextCSV(0);
                            break;
                    }
                    loDefiniciones.Add(new DefinicionCampoExportable(tcColumna, lcCaption, loFormatter));
                }
            }

            return loDefiniciones;
        }
        protected virtual List<IListadoComunicado> _GetComunicadosByListado()
        {
            // The base report has no notices of its own; derived reports can override this to
            // supply them.
            return new List<IListadoComunicado>();
        }

        /// <summary>
        /// Utilizado en los listados que gestionan comunicados con vinculo a datos del listado
        /// </summary>
        /// <returns></returns>
        public List<IListadoComunicado> _GetComunicados()
        {
            List < string> loColumnsName;
            List<IListadoComunicado> loListComunicados = new List<IListadoComunicado>();
            
            // Notices are gathered only when the "COMUNICADOS" addon exists and is visible;
            // otherwise an empty list is returned.
            IAddonVirtual loAddonVirtual = AddonsController.Instance.AddonsManager.GetAddon("COMUNICADOS") as IAddonVirtual;
            List<IListadoComunicado> loListComunicadosListados = new List<IListadoComunicado>();
            if (loAddonVirtual != null && loAddonVirtual.Visible)
            {
                //Alimentamos los comunicados genéricos
                _Comunicados.ForEach(f =>
                {
                    // Indeterminate notices expand into the concrete notices they produce for this
                    // report, while other notices are added as they are.
                    if (f is ComunicadoIndeterminado)
                    {
                        loListComunicados.AddRange(((ComunicadoIndeterminado)f)._GetComunicados(this));
                    }
                    else
                    {
                        loListComunicados.Add(f);
                    }
                });

                //Alimentamos los comunicados del listado a nivel de columna
                _AddedColumns.Where(f => f._IncluirComunicados == ColumnDefinition.Activo.Si).Select(f => f._Comunicados).ToList().ForEach(f =>
                {
                    // Adds the notices of calculated columns whose _IncluirComunicados is Si.
                    loListComunicados.AddRange(f);
                });

                // Removes duplicates with the same type and key field, keeping the first one
                // added, so report-level notices win over column-level ones.
                loListComunicados = loListComunicados.GroupBy(loComunicado => new { Tipo = loComunicado.GetType(), loComunicado._KeyCampoListado }).Select(g => g.First()).ToList();


                //Alimentamos la descripción para los comunicados indeterminados (Indeterminados en cuanto a descripción)
                loListComunicados.Where(f => f is ListadoComunicadoBase).GroupBy(f => f.GetType()).Where(f => f.Count() > 1).ToList().ForEach(z =>
                {
                    // Only when a ListadoComunicadoBase type appears more than once do its copies
                    // with an empty _DescripcionAdicional get the column path as a label, which
                    // tells them apart.
                    z.ToList().Where(s => string.IsNullOrEmpty(((ListadoComunicadoBase)s)._DescripcionAdicional)).ToList().ForEach(s =>
                    {
                        ((ListadoComunicadoBase)s)._DescripcionAdicional = _GetColumnsNamePath(s._KeyCampoListado);
                    });
                    
                });

                // A second pass removes duplicates by type and _Descripcion, keeping the first of
                // each pair.
                loListComunicados = loListComunicados.GroupBy(loComunicado => new { Tipo = loComunicado.GetType(), loComunicado._Descripcion }).Select(g => g.First()).ToList();


                //Filtramos la lista que estamos rellenando en función de comunicados, evitando los que no tengan Keycampo para una columna que no exista
                if (_ResultadoOriginalCombinado != null)
                {
                    // Column names are upper-cased so the key-field check below ignores case.
                    loColumnsName = _ResultadoOriginalCombinado.Columns.Cast<DataColumn>().Select(f => f.ColumnName.ToUpper()).ToList();
                    // Notices that do not ask for key validation are kept; those that do must name
                    // an existing column, e.g. key "cliente" passes when the table has a "CLIENTE"
                    // column.
                    loListComunicadosListados = loListComunicados.Where(loComunicado => !loComunicado._ValidateKeyCampo || (loComunicado._ValidateKeyCampo && loColumnsName.Contains(loComunicado._KeyCampoListado.ToUpper()))).ToList();
                }
            }
            // When _ResultadoOriginalCombinado is null the gathered notices are never copied here,
            // so the result is empty.
            return loListComunicadosListados;
        }

        /// <summary>
        /// Builds a backslash-separated title path by walking parent codes upward; the top-level
        /// call leaves out the column's own title.
        /// </summary>
        private string _GetColumnsNamePath(string tcKeyCampoListado, bool tbFirst = true)
        {
            string lcDesc;
            string lcResultado = "";
            // Only the first calculated column with this exact code is used.
            ColumnDefinition loColumn = _AddedColumns.Where(f => f._Codigo == tcKeyCampoListado).FirstOrDefault();
            if (loColumn != null)
            {
                // Recursing with tbFirst false makes each ancestor contribute its own title.
                lcDesc = _GetColumnsNamePath(loColumn._GetCodigoParent(), false);
                if (!string.IsNullOrEmpty(lcDesc) && !tbFirst)
                {
                    // Example: for column C whose parent B has parent A, with A having no known
                    // parent, A yields "A", B yields "A\B", and the top call for C returns "A\B".
                    lcResultado = lcDesc + "\\" + loColumn._Titulo;
                }
                else if (string.IsNullOrEmpty(lcDesc) && !tbFirst)
                {
                    lcResultado = loColumn._Titulo;
                }
                else if (!string.IsNullOrEmpty(lcDesc))
                {
                    // At the top level a column with ancestors returns only their path; a column
                    // without any returns an empty string.
                    lcResultado = lcDesc;
                }

            }
            else if (tcKeyCampoListado == "documento")
            {
                // The key "documento" is the only code outside the calculated columns that gives a
                // label.
                lcResultado = "Documento";
            }
            return lcResultado;
        }



        /// <summary>
        /// Chart definition: a title, the report it draws from, a chart type, one X axis and any
        /// number of Y axes.
        /// </summary>
        public class Grafica : System.ICloneable
        {
            public class GraficaEje: System.ICloneable
            {
                public string _Descripcion = "";
                public string _Campo = "";
                public string _Caption = "";

                /// <summary>
                /// The caption falls back to the field name when blank or whitespace, e.g.
                /// ("Ventas", "importe") gives caption "importe".
                /// </summary>
                public GraficaEje(string tcDescripcion, string tcCampo, string tcCaption = "")
                {
                    this._Descripcion = tcDescripcion;
                    this._Campo = tcCampo;
                    if (string.IsNullOrWhiteSpace(tcCaption)) this._Caption = tcCampo;
                    else this._Caption = tcCaption;
                }

                public object Clone()
                {
                    return _Clonar();
                }

                public GraficaEje _Clonar()
                {
                    return new GraficaEje(_Descripcion, _Campo, _Caption);
                }
            }


            public string _Titulo = "";
            public IListados _Listado = null;
            /// <summary>
            /// Default chart type when none is set.
            /// </summary>
            TipoGrafica _eTipo = TipoGrafica.Cylinder;
            public GraficaEje _X;
            public List<GraficaEje> _Y = new List<GraficaEje>();
            public TipoGrafica _Tipo
            {
                get
                {
                    return _eTipo;
                }
                set
                {
                    _eTipo = value;
                }
            }
            public virtual void _Show()
            {
                // Opens the chart form modally with this definition, so the call returns only once
                // the form is closed.
                brinoria.formul.Forms.frmGraficasVentas loFrm = new brinoria.formul.Forms.frmGraficasVentas();
                loFrm._Grafica = this;
                loFrm._ShowDialog();
            }
            public virtual Grafica _Clonar(IListados toListadoClonado = null)
            {
                // Builds a new chart and copies title, type and axes from this one.
                Grafica loClon = new Grafica();
                loClon._Titulo = _Titulo;
                if (toListadoClonado != null)
                {
                    loClon._Listado = toListadoClonado;
                }
                else
                {
                    // Without a report to attach, the current report is cloned through its own
                    // _Clonar, so _Listado must be set here.
                    loClon._Listado = _Listado._Clonar();
                }
                loClon._Tipo = _Tipo;
                // The X axis is rebuilt as a new object, so changing the clone's X axis does not
                // affect the original.
                loClon._X = new GraficaEje(_X._Descripcion, _X._Campo, _X._Caption);
                // The list is new but holds the same GraficaEje objects, so editing a Y axis
                // inside the clone also edits the original's axis.
                loClon._Y = new List<GraficaEje>(_Y);
                return loClon;
            }

            public Object Clone(IListados toListadoClonado = null)
            {
                return _Clonar(toListadoClonado);
            }

            /// <summary>
            /// ICloneable entry point; it clones the report along with the chart.
            /// </summary>
            public Object Clone()
            {
                return _Clonar(null);
            }
        }






        public partial class ColoresAnalisisResultados
        {
            #region Miembros

            /// <summary>
            /// Report whose results are coloured; _Generar does nothing while this is null.
            /// </summary>
            private Listados _oListado = null;
            /// <summary>
            /// Saved search configuration used by _AnalizaBusquedas; _Generar returns false unless
            /// it is greater than zero.
            /// </summary>
            private int _nConfiguracion = 0;

            /// <summary>
            /// Coloured copy of the results from the last _Generar call, or null when that call did
            /// not run.
            /// </summary>
            private DataTable _oResultados = null;
            public DataTable _Resultados => _oResultados;
            #endregion Miembros


            #region MetodosPúblicos

            public bool _Generar()
            {
                // Cleared first, so a failed precondition leaves _Resultados null and _Generar
                // returns false.
                _oResultados = null;
                if (_oListado != null && _oListado._Resultados != null && _nConfiguracion > 0)
                {
                    // Works on a copy, and each column gets a "Visible" property that matches its
                    // report definition.
                    DataTable loResultado = _OcultaColumnas(_oListado._Resultados.Copy());
                    // A calculated column counts as customised when its own colours changed or any
                    // of its value definitions reports a colour change.
                    List<ColumnDefinition> loLstColPersonalizadas = _oListado._AddedColumns.Where(loCol => loCol._ColorsChanged 
                        || (loCol._DefinicionValores._Count > 0 && loCol._DefinicionValores._Values.Where(f => f._ColorChanged()).Count() > 0)).ToList();

                    if (_oListado.AnalisisResultados.Count > 0 
                        || loLstColPersonalizadas.Count > 0)
                    {
                        // Colouring runs only when the results form is not open; otherwise the
                        // copy is returned with visibility marks and no colour columns.
                        if (_oListado._FormListadoResultados == null && _oListado._Resultados != null)
                        {
                            DataTable loResultadoClon;
                            var loGrid = new gridViewList();

                            var loColorFuenteColumna = loGrid._ColorFuenteCelda;
                            var loColorTrasfondoColumna = loGrid._ColorFondoCelda;

                            // Rule evaluation reads from a copy of the original combined data,
                            // while colours are written into loResultado.
                            loResultadoClon = _oListado._oResultadoOriginalCombinado.Copy();
                            // Colour columns start from the grid's default font and back colours,
                            // turned into RGB strings.
                            loResultado = _InicializaDataTable(loResultado, FUNCTIONS.Color_To_Rgb(loColorFuenteColumna), FUNCTIONS.Color_To_Rgb(loColorTrasfondoColumna));

                            // The steps run in this order, each one taking the table left by the
                            // previous step, so the saved search is applied last.
                            loResultado = _AnalizaAnalisisResultados(loResultadoClon, loResultado);
                            loResultado = _AnalizaColumnasPersonalizadas(loLstColPersonalizadas, loResultado);
                            loResultado = _AnalizaAnalisis(loResultadoClon, loResultado);
                            loResultado = _AnalizaBusquedas(loResultado);

                        }
                    }

                    _oResultados = loResultado;
                }
                // True whenever the preconditions held, even if no colour step ran.
                return _oResultados != null;
            }
            private DataTable _OcultaColumnas(DataTable toDt)
            {
                foreach (var loColumnDef in _oListado._Columns)
                {
                    if (toDt.Columns.Contains(loColumnDef._Codigo))
                    {
                        // The existing "Visible" entry is removed first because
                        // ExtendedProperties.Add throws on a duplicate key.
                        if (toDt.Columns[loColumnDef._Codigo].ExtendedProperties.ContainsKey("Visible"))
                        {
                            toDt.Columns[loColumnDef._Codigo].ExtendedProperties.Remove("Visible");
                        }
                        toDt.Columns[loColumnDef._Codigo].ExtendedProperties.Add("Visible", loColumnDef._Visible);
                    }
                }
                return toDt;
            }

            private DataTable _AnalizaBusquedas(DataTable toDtData)
            {
                DataTable loDtBusquedas = new DataTable();
                // Snapshot taken before colouring, so any failure can restore the table as it was
                // on entry.
                DataTable loResultadoClon = toDtData.Copy();
                int lnIdxColumna = 0;
                string lcColumna = "", lcCadenaBuscar = "", lcColor = "";
                bool lbCoincidir = false, lbResaltar = false;
                Color loColor;


                try
                {
                    // Needs a stored search for _nConfiguracion with a non-blank "configuracion"
                    // value; only the first returned row is read.
                    if (_oListado._GetUserBuscar(ref loDtBusquedas, _nConfiguracion) && !string.IsNullOrWhiteSpace(loDtBusquedas.Rows[0]["configuracion"].ToString()))
                    {
                        XElement xConfig = XElement.Parse(loDtBusquedas.Rows[0]["configuracion"].ToString());
                        XElement loXeBuscar = xConfig.Element("Buscar");

                        // The saved combo value is a column position, changed into a column name
                        // before the search runs.
                        lnIdxColumna = Convert.ToInt32(loXeBuscar.Element("ewcbBuscarColumna").Value);
                        lcColumna = _ObtenerNombreColumnaByPos(lnIdxColumna);
                        lcCadenaBuscar = loXeBuscar.Element("ewtbBuscarBuscar").Value.ToString();
                        lbCoincidir = Convert.ToBoolean(loXeBuscar.Element("ewcbBuscarCoincidir").Value);
                        lbResaltar = Convert.ToBoolean(loXeBuscar.Element("ewcbBuscarResaltar").Value);
                        loColor = FUNCTIONS.Name_To_Color(loXeBuscar.Element("btColorPicker").Value);

                        // Runs the saved search text on the report with the stored colour, the
                        // match option and the resolved column.
                        OperacionBusqueda loBusquedaListado = OperacionBusqueda._NuevaOperacionBusqueda(System.Guid.NewGuid(), _oListado, null, loColor, lcCadenaBuscar, lbCoincidir, lcColumna, -1);
                        if (loBusquedaListado._TablaResultados != null)
                        {
                            lcColor = FUNCTIONS.Color_To_Rgb(loColor);

                            foreach (DataRow loRow in loBusquedaListado._TablaResultados.Rows)
                            {
                                // In each result row, column 2 is read as the data row index and
                                // column 4 as the matched value.
                                int nFila = Convert.ToInt32(loRow[2]);
                                string cValor = Convert.ToString(loRow[4]);

                                // With highlighting on, an empty value is passed instead of the
                                // matched text.
                                _EstableceColor(toDtData, nFila, "_backcolor", lcColor, (lbResaltar ? "" : cValor));
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure, such as a missing XML element or an empty lookup table,
                    // discards partial colouring and returns the snapshot.
                    toDtData = loResultadoClon;
                }

                return toDtData;
            }

            #endregion MetodosPúblicos
        }
    }
}
