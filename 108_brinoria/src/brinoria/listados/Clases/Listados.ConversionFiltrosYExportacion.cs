/*
 * Turns the listing's visual filter and option controls into three dictionaries: _Filtros, keyed
 * by field name plus "Unico", "Desde", "Hasta" or "Lista" and holding the raw values;
 * _FiltrosReport, holding readable "code-description" text for the printed report; and _Opciones,
 * holding one value per option control. _ConvertFilterToVisual reads those same suffixed keys back
 * so the filter controls can be filled again. _SetEjercicios reads the Ejercicio* and Fecha* keys
 * to work out which exercise years the listing covers, so it depends on the conversion having
 * filled _Filtros first. The remaining virtual members are hooks with neutral defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Clases
{
    public partial class Listados : IListados, IProgresoObservable<ProgresoProceso>, ICloneable, IObserver<ValoresEstablecidos>, IDisposable
    {
        #region METODOS

        /// <summary>
        /// Convierte los controles visuales de filtros y opciones en los diccionarios de filtros y opciones del listado
        /// </summary>
        /// <param name="toFiltrosVisuals">Diccionario con los controles de los filtros</param>
        /// <param name="toOpcionesVisuals">Diccionario con los controles de las opciones</param>
        public virtual void _ConvertVisualFiltersOptionsToObjects(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Listados => ConvertVisualFiltersOptionsToObjects (Virtual)");
            // Both control dictionaries may be null. A null dictionary skips its whole section
            // below, and then the previous _Filtros or _Opciones contents stay as they were,
            // because clearing happens only inside those sections.
            this.diccionarioControlesFiltros = toFiltrosVisuals;
            this.diccionarioControlesOpciones = toOpcionesVisuals;
            this.aplicarValoresPorDefectoPendientes();

            #region Filtros
            string lcCamp = string.Empty;
            string lcCampDesc = string.Empty;
            if (toFiltrosVisuals != null)
            {
                // The exercise-spanning mode starts from the "multiejer" listing property and is
                // false when there are no properties. A single filter control can still switch it
                // on later in the loop.
                this._EsMultiejercicio = this._PropiedadesListado != null && Convert.ToBoolean(this._PropiedadesListado["multiejer"]);
                if (this._Filtros != null)
                {
                    // Both dictionaries are emptied before filling because every entry below is
                    // written with Add, which throws when a key is already present, for example on
                    // a second conversion.
                    this._Filtros.Clear();
                }
                if (this._FiltrosReport != null)
                {
                    this._FiltrosReport.Clear();
                }

                foreach (var kvp in toFiltrosVisuals.Values)
                {
                    // Every value in the filter dictionary must implement IEwFiltro; any other
                    // object makes this cast throw.
                    IEwFiltro lofiltro = (IEwFiltro)kvp;
                    // The name test ignores case and surrounding spaces. Forcing the
                    // exercise-spanning mode makes _SetEjercicios work out the years from the
                    // Ejercicio filters instead of falling back to the current year.
                    if (lofiltro.Name.ToLower().Trim() == "txtejerciciodesdehasta")
                    {
                        //Hacemos que sea multiejer para que busque todos los ejercicios de la empresa para calcular los ejercicios que tocan. OJO que ya no tenemos la fecha en los filtros.
                        this._EsMultiejercicio = true;
                    }

                    List<string> listaTodosCodigos = null;
                    bool lcModeTodos = false;
                    // En el UI si se ha marcado el check Todos o ALL se pone internamente con programación el Intervalo = TRUE,
                    // y por lo tanto se gestiona como un filtro Desde - Hasta, que en contrapartida de hasta será => zzzzzzzzzzzzzzzzzzz, AAAA,...
                    // por lo que luego acabaremos montando un SQL con el que listaremos nada en vez de todo.
                    if (lofiltro is txtFiltroBase)
                    {
                        listaTodosCodigos = ((txtFiltroBase)lofiltro)._oFiltroDesde._ListaTodosCodigos;
                        lcModeTodos = listaTodosCodigos != null && listaTodosCodigos.Count > 0;
                    }

                    if (!lofiltro._Todos)
                    {
                        lcCamp = lofiltro._VariableFiltro;
                        lcCampDesc = string.IsNullOrEmpty(lofiltro._DescripcionFiltroReport) ? lcCamp : lofiltro._DescripcionFiltroReport;
                        // When the control name ends in a digit and the variable name does not,
                        // the first run of digits in the control name is appended. For example,
                        // control "txtCliente2" with variable "Cliente" gives "Cliente2", which
                        // keeps two controls bound to the same field from producing the same keys.
                        if (char.IsNumber(lofiltro.Name, lofiltro.Name.TrimEnd().ToString().Length - 1) && !char.IsNumber(lcCamp, lcCamp.TrimEnd().ToString().Length - 1))
                        {
                            lcCamp = lcCamp + Regex.Match(lofiltro.Name, @"\d+").Value;
                            lcCampDesc = lcCampDesc + Regex.Match(lofiltro.Name, @"\d+").Value;
                            lofiltro._VariableFiltro = lcCamp;
                        }

                        if (lcModeTodos)
                        {
                            //Por si se ha marcado todos, descartando el intervalo Desde-Hasta, que pasa a ser Todo y no es nada
                            if (lofiltro._Lista.Count > 0 && listaTodosCodigos.Count != lofiltro._Lista.Count)
                            {
                                lofiltro._Lista = this._ConVisFilOptToObj_Lista(lofiltro, lcModeTodos, lofiltro._Lista);
                            }
                            else
                            {
                                lofiltro._Lista = this._ConVisFilOptToObj_Lista(lofiltro, lcModeTodos, listaTodosCodigos);
                            }
                        }

                        if (lofiltro._Lista != null && lofiltro._Lista.Count > 0 && !lcModeTodos)
                        {
                            lofiltro._Lista = this._ConVisFilOptToObj_Lista(lofiltro, false, new List<string>());
                        }
                        else if ((!lofiltro._Intervalo && lcCamp != "Fecha") || (!string.IsNullOrWhiteSpace(lofiltro._Desde) || !string.IsNullOrWhiteSpace(lofiltro._Hasta)) && lofiltro._Desde.TrimEnd() == lofiltro._Hasta.TrimEnd())
                        {
                            // The single-value branch is reached in two cases: a non-interval
                            // filter on any field other than "Fecha", or an interval whose Desde
                            // and Hasta are equal (ignoring trailing spaces) with at least one of
                            // them set. The value stored is always _Hasta, or "" when it is blank.
                            this._Filtros.Add(lcCamp + "Unico", !string.IsNullOrWhiteSpace(lofiltro._Hasta) ? lofiltro._Hasta : "");
                            string lcValor = string.Empty;
                            if (lofiltro is txtFiltroBase)
                            {
                                txtFiltroBase loAux = (txtFiltroBase)lofiltro;

                                lcValor = lofiltro._Hasta;
                                string lcDesc = loAux._ListaDescripciones.ContainsKey(lcValor) ? loAux._ListaDescripciones[lcValor] : string.Empty;
                                // A description whose text is the DataRow type name counts as no
                                // description, so only the code is shown.
                                if (lcDesc == "System.Data.DataRow")
                                {
                                    lcDesc = "";
                                }
                                // For example, code " 43 " with description "Madrid" becomes
                                // "43-Madrid". With no description, only "43" is shown and no dash
                                // is added.
                                lcValor = string.Format("{0}{1}{2}", lcValor.Trim(), string.IsNullOrEmpty(lcDesc) ? string.Empty : "-", lcDesc.Trim());
                            }
                            else
                            {
                                lcValor = lofiltro._Hasta;
                            }
                            //Cuando al descompletar se añade a la lista (listaTodosCodigos.Count > 0) no hay que seguir añadiendo la descripción de filtro, o saldrán repetidos
                            if (lcModeTodos && this._FiltrosReport.ContainsKey(lcCampDesc))
                            {
                                this._FiltrosReport.Remove(lcCampDesc);
                            }

                            if (!string.IsNullOrWhiteSpace(lcValor))
                            {
                                // A blank value adds no report line, although the "Unico" key was
                                // still written to _Filtros above.
                                this._FiltrosReport.Add(lcCampDesc, lcValor);
                            }
                        }
                        else
                        {
                            string loAux, loAux2;
                            // This is the interval branch. Each bound is written under its own key
                            // only when it is not blank.
                            bool lbDesde = !string.IsNullOrWhiteSpace(lofiltro._Desde);
                            bool lbHasta = !string.IsNullOrWhiteSpace(lofiltro._Hasta);
                            if (lbDesde && lbHasta)
                            {
                                this._Filtros.Add(lcCamp + "Desde", lofiltro._Desde);
                                this._Filtros.Add(lcCamp + "Hasta", lofiltro._Hasta);
                                if (lofiltro is txtFiltroBase)
                                {
                                    txtFiltroBase loControl = (txtFiltroBase)lofiltro;

                                    String lcDesde = lofiltro._Desde;
                                    String lcDescripcion = loControl._ListaDescripciones.ContainsKey(lcDesde) ? loControl._ListaDescripciones[lcDesde] : string.Empty;
                                    if (lcDescripcion == "System.Data.DataRow")
                                    {
                                        lcDescripcion = "";
                                    }
                                    loAux = string.Format("{0}{1}{2}", lcDesde.Trim(), string.IsNullOrEmpty(lcDescripcion) ? string.Empty : "-", lcDescripcion.Trim());

                                    String lcHasta = lofiltro._Hasta;
                                    lcDescripcion = loControl._ListaDescripciones.ContainsKey(lcHasta) ? loControl._ListaDescripciones[lcHasta] : string.Empty;
                                    if (lcDescripcion == "System.Data.DataRow")
                                    {
                                        lcDescripcion = "";
                                    }
                                    loAux2 = string.Format("{0}{1}{2}", lcHasta.Trim(), string.IsNullOrEmpty(lcDescripcion) ? string.Empty : "-", lcDescripcion.Trim());
                                }
                                else
                                {
                                    loAux = lofiltro._Desde;
                                    loAux2 = lofiltro._Hasta;
                                }
                                //Cuando al descompletar se añade a la lista (listaTodosCodigos.Count > 0) no hay que seguir añadiendo la descripción de filtro, o saldrán repetidos
                                if (lcModeTodos && this._FiltrosReport.ContainsKey(lcCampDesc))
                                {
                                    this._FiltrosReport.Remove(lcCampDesc);
                                }
                                // For example, bounds "A" and "Z" with descriptions "Alpha" and
                                // "Zeta" show as "A-Alpha - Z-Zeta".
                                this._FiltrosReport.Add(lcCampDesc, string.Format("{0} - {1}", loAux, loAux2));
                            }
                            else
                            {
                                string lcValor = string.Empty;
                                if (lbDesde && !lbHasta)
                                {
                                    this._Filtros.Add(lcCamp + "Desde", lofiltro._Desde);
                                    lcValor = lofiltro._Desde;
                                }
                                if (!lbDesde && lbHasta)
                                {
                                    this._Filtros.Add(lcCamp + "Hasta", lofiltro._Hasta);
                                    lcValor = lofiltro._Hasta;
                                }
                                if (!lbDesde && !lbHasta)
                                {
                                    // With neither bound set, an empty "Unico" key is still
                                    // written. lcValor stays "", so no report line is added below.
                                    this._Filtros.Add(lcCamp + "Unico", "");
                                }
                                if (lofiltro is txtFiltroBase)
                                {
                                    txtFiltroBase loControl = (txtFiltroBase)lofiltro;

                                    string lcDescripcion = loControl._ListaDescripciones.ContainsKey(lcValor) ? loControl._ListaDescripciones[lcValor] : string.Empty;
                                    if (lcDescripcion == "System.Data.DataRow")
                                    {
                                        lcDescripcion = "";
                                    }
                                    lcValor = string.Format("{0}{1}{2}", lcValor.Trim(), string.IsNullOrEmpty(lcDescripcion) ? string.Empty : "-", lcDescripcion.Trim());
                                }

                                //Cuando al descompletar se añade a la lista (listaTodosCodigos.Count > 0) no hay que seguir añadiendo la descripción de filtro, o saldrán repetidos
                                if (lcModeTodos && this._FiltrosReport.ContainsKey(lcCampDesc))
                                {
                                    this._FiltrosReport.Remove(lcCampDesc);
                                }
                                if (!string.IsNullOrWhiteSpace(lcValor))
                                {
                                    this._FiltrosReport.Add(lcCampDesc, lcValor);
                                }
                            }
                        }
                        lcCamp = string.Empty;
                    }
                    else
                    {
                        //Si tenemos toda activo el chek pero tenemos algún código aunque suponemos quue todosCodigos va a estar vacio.
                        if (lcModeTodos)
                        {
                            lofiltro._Lista = this._ConVisFilOptToObj_Lista(lofiltro, lcModeTodos, listaTodosCodigos);
                        }
                    }
                }
            }
            #endregion

            #region options
            if (toOpcionesVisuals != null)
            {
                string lcAuxNom = string.Empty;
                //Lo cargamos directamente en el diccionario de _Opciones.

                // clear anterior configuración de opciones
                if (this._Opciones != null)
                    this._Opciones.Clear();

                // A snapshot of the values is iterated rather than the live collection.
                foreach (var oControlOpciones in toOpcionesVisuals.Values.ToList())
                {
                    // The match uses the exact full type name, lower-cased. A subclass of any
                    // listed control falls to the default case, where only ewtxtcodlabel is tested
                    // with "is".
                    string toStrLower = oControlOpciones.GetType().ToString().Trim().ToLower();
                    switch (toStrLower)
                    {
                        case "brinoria.objetos.ewcheckbox":
                            lcAuxNom = ((ewcheckbox)oControlOpciones).Name;
                            lcAuxNom = FUNCTIONS._Nombre_control_listados("l", lcAuxNom, 2, 20);
                            // The option key comes from FUNCTIONS._Nombre_control_listados applied
                            // to the control name. The value keeps the control's own type, here a
                            // bool.
                            this._Opciones.Add(lcAuxNom, ((ewcheckbox)oControlOpciones).Checked);
                            break;
                        case "brinoria.objetos.ewradiobuttongroup":
                            lcAuxNom = ((ewradiobuttonGroup)oControlOpciones).Name;
                            lcAuxNom = FUNCTIONS._Nombre_control_listados("n", lcAuxNom, 3, 20);
                            this._Opciones.Add(lcAuxNom, ((ewradiobuttonGroup)oControlOpciones)._SelectedItemIndex);
                            break;
                        case "brinoria.txtbox.usercontrols.opgagrupadodesglosado":
                            lcAuxNom = ((opgAgrupadoDesglosado)oControlOpciones).Name;
                            lcAuxNom = FUNCTIONS._Nombre_control_listados("n", lcAuxNom, 3, 20);
                            this._Opciones.Add(lcAuxNom, ((opgAgrupadoDesglosado)oControlOpciones)._Value);
                            break;
                        case "brinoria.objetos.ewcombobox":
                            lcAuxNom = ((ewcombobox)oControlOpciones).Name;
                            // The combo named "txtseliva" does not create an option entry. It only
                            // sets _AplicarIVAIncluido, which is true when the second item (index
                            // 1) is selected.
                            if (lcAuxNom.ToLower() == "txtseliva")
                            {
                                _AplicarIVAIncluido = ((ewcombobox)oControlOpciones).SelectedIndex == 1;
                            }
                            else
                            {
                                lcAuxNom = FUNCTIONS._Nombre_control_listados("n", lcAuxNom, 3, 20);
                                int lnIndex = 0;
                                // Only this combo read is marshalled to the UI thread with Invoke
                                // when the conversion runs on another thread. The other controls
                                // are read directly.
                                if (oControlOpciones is Control && ((Control)oControlOpciones).InvokeRequired)
                                {
                                    ((ewcombobox)oControlOpciones).Invoke(new MethodInvoker(
                                        () => { lnIndex = ((ewcombobox)oControlOpciones).SelectedIndex; }
                                        ));
                                }
                                else
                                {
                                    lnIndex = ((ewcombobox)oControlOpciones).SelectedIndex;
                                }

                                this._Opciones.Add(lcAuxNom, lnIndex);
                            }
                            break;
                        case "brinoria.objetos.ewtextbox":
                            lcAuxNom = ((ewtextbox)oControlOpciones).Name;
                            lcAuxNom = FUNCTIONS._Nombre_control_listados("c", lcAuxNom, 3, 20);
                            this._Opciones.Add(lcAuxNom, ((ewtextbox)oControlOpciones).Text);
                            break;
                        case "brinoria.objetos.ewnumericupdown":
                            lcAuxNom = ((ewnumericupdown)oControlOpciones).Name;
                            lcAuxNom = FUNCTIONS._Nombre_control_listados("n", lcAuxNom, 3, 20);
                            this._Opciones.Add(lcAuxNom, ((ewnumericupdown)oControlOpciones).Value);
                            break;
                        case "brinoria.objetos.ewdate":
                            lcAuxNom = ((ewdate)oControlOpciones).Name;
                            lcAuxNom = FUNCTIONS._Nombre_control_listados("d", lcAuxNom, 0, 20);
                            this._Opciones.Add(lcAuxNom, ((ewdate)oControlOpciones).Value);
                            break;
                        case "brinoria.txtbox.usercontrols.txtseliva":
                            // A txtSelIva control also writes _AplicarIVAIncluido and no option
                            // entry. If several controls set it, the last one processed wins.
                            _AplicarIVAIncluido = ((txtSelIva)oControlOpciones)._lIvaIncluido;
                            break;
                        case "brinoria.txtbox.usercontrols.cmbdivisa":
                        case "brinoria.txtbox.usercontrols.cmbdivisacompra":
                        case "brinoria.txtbox.usercontrols.cmbdivisaconta":
                        case "brinoria.txtbox.usercontrols.cmbdivisaventa":
                            // The "as" cast yields null for a control that is not a txtDivisaBase,
                            // and _ActualizarPropiedadesDivisa then returns without changes.
                            _ActualizarPropiedadesDivisa(oControlOpciones as txtDivisaBase);
                            break;
                        case "brinoria.objetos.ewcheckedlistbox":
                            ewcheckedlistbox loList = (ewcheckedlistbox)oControlOpciones;
                            lcAuxNom = loList.Name;
                            // A checked list box writes four entries under its raw Name, which is
                            // not passed through _Nombre_control_listados. For example, "Norte"
                            // and "Sur" checked at indices 0 and 2 give Name = "Norte|Sur",
                            // Name+"indices" = "0,2", Name+"_listindices" = [0, 2] and
                            // Name+"_list" = ["Norte", "Sur"].
                            string lcChkStr = "";
                            string lcPrefix = "";
                            List<string> laItems = new List<string>();
                            foreach (var item in loList.CheckedItems)
                            {
                                lcChkStr = lcChkStr + lcPrefix + item.ToString();
                                lcPrefix = "|";
                                laItems.Add(item.ToString());
                            }
                            this._Opciones.Add(lcAuxNom, lcChkStr);
                            lcChkStr = "";
                            lcPrefix = "";
                            List<int> laIndexItems = new List<int>();
                            foreach (var itemIdx in loList.CheckedIndices)
                            {
                                lcChkStr = lcChkStr + lcPrefix + itemIdx.ToString();
                                lcPrefix = ",";
                                laIndexItems.Add(Convert.ToInt32(itemIdx));
                            }
                            this._Opciones.Add(lcAuxNom + "indices", lcChkStr);
                            this._Opciones.Add(lcAuxNom + "_listindices", laIndexItems);
                            this._Opciones.Add(lcAuxNom + "_list", laItems);
                            break;
                        default:
                            // Any other control type is ignored unless it is an ewtxtcodlabel or
                            // derives from one, in which case its _Codigo is stored.
                            if (oControlOpciones is brinoria.txtbox.UserControls.ewtxtcodlabel)
                            {
                                lcAuxNom = ((ewtxtcodlabel)oControlOpciones).Name;
                                lcAuxNom = FUNCTIONS._Nombre_control_listados("c", lcAuxNom, 0, 20);
                                this._Opciones.Add(lcAuxNom, ((ewtxtcodlabel)oControlOpciones)._Codigo);
                            }
                            break;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// This is a hook that only traces by default. Its parameters share their names with the
        /// _Filtros and _Opciones members, so inside an override the plain names refer to the
        /// arguments, and "this." is needed to reach the members.
        /// </summary>
        protected virtual void _SetDefaultConfig(Dictionary<string, object> _Filtros, Dictionary<string, object> _Opciones)
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Listado ({this._Pantalla}) => SetDefaultConfig (Virtual) en thread {Thread.CurrentThread.ManagedThreadId}");
        }
        /// <summary>
        /// Returning null means the listing supplies no custom cell evaluator.
        /// </summary>
        public virtual IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        { return null; }
        /// <summary>
        /// The default reports that no CSV export took place and leaves the file name as it was;
        /// overrides can set it through the ref parameter.
        /// </summary>
        public virtual bool _ExportarCSV(ref string tcNombreFichero)
        { return false; }
        /// <summary>
        /// Same contract as _ExportarCSV, for XLSX output.
        /// </summary>
        public virtual bool _ExportarXLSX(ref string tcNombreFichero)
        { return false; }
        public void _ActualizarPropiedadesDivisa(txtDivisaBase toControl)
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Listado ({this._Pantalla}) => ActualizarPropiedadesDivisa (Virtual) en thread {Thread.CurrentThread.ManagedThreadId}");

            // A null control, which includes any option control that is not a txtDivisaBase,
            // changes nothing.
            if (toControl == null)
                return;

            this._DivisaConfig._DivisaCodigo = toControl._Codigo;
            string lcWC_Moneda = Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));

            // A blank currency code falls back to the global WC_MONEDA and means "all currencies".
            // Any other code means one specific currency.
            if (string.IsNullOrWhiteSpace(this._DivisaConfig._DivisaCodigo))
            {
                this._DivisaConfig._DivisaCodigo = lcWC_Moneda;
                this._DivisaConfig._DivisaTodas = true;
                this._DivisaConfig._DivisaEspecifica = false;
            }
            else
            {
                this._DivisaConfig._DivisaTodas = false;
                this._DivisaConfig._DivisaEspecifica = true;
            }

            // Both flags are ANDed with the control's OpcflagActivo. With that flag off, neither
            // "all" nor "specific" is set, while the code chosen above is kept.
            this._DivisaConfig._DivisaTodas = this._DivisaConfig._DivisaTodas && toControl.OpcflagActivo;
            this._DivisaConfig._DivisaEspecifica = this._DivisaConfig._DivisaEspecifica && toControl.OpcflagActivo;

            // agregamos filtro
            if (this._FiltrosReport.ContainsKey("wc_DivisaCodigo"))
                this._FiltrosReport.Remove("wc_DivisaCodigo");
            if (this._FiltrosReport.ContainsKey("wc_DivisaSimbolo"))
                this._FiltrosReport.Remove("wc_DivisaSimbolo");
            // Both currency report entries are removed and added again, because Add throws on a
            // duplicate and this method may run again without _FiltrosReport being cleared. The
            // code and symbol are shown only for a specific currency other than WC_MONEDA. For
            // example, with WC_MONEDA "EUR", choosing "USD" shows "USD" and its symbol, while
            // choosing "EUR" leaves both empty.
            this._FiltrosReport.Add("wc_DivisaCodigo", new FilterReport("wc_DivisaCodigo", (_DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != lcWC_Moneda) ? _DivisaConfig._DivisaCodigo : string.Empty, FilterReportBase.TypeFilter.Especial));
            this._FiltrosReport.Add("wc_DivisaSimbolo", new FilterReport("wc_DivisaSimbolo", (_DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != lcWC_Moneda) ? Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo) : string.Empty, FilterReportBase.TypeFilter.Especial));
        }

        /// <summary>
        /// Writes a filter's value list as the field's "Lista" entry in _Filtros and a matching
        /// report line. It returns the list that was stored, and callers assign it back to the
        /// control's _Lista. Both writes use Add, so calling this twice for the same field without
        /// clearing throws.
        /// </summary>
        public List<string> _ConVisFilOptToObj_Lista(IEwFiltro toControlFiltro, bool llForzarLista, List<string> llLista)
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Listado ({this._Pantalla}) => ConVisFilOptToObj_Lista (Virtual) en thread {Thread.CurrentThread.ManagedThreadId}");
            string lcCamp = string.Empty;
            string lcCampDesc = string.Empty;

            List<string> llLista2 = null;

            lcCamp = toControlFiltro._VariableFiltro;
            lcCampDesc = string.IsNullOrEmpty(toControlFiltro._DescripcionFiltroReport) ? lcCamp : toControlFiltro._DescripcionFiltroReport;

            if (llForzarLista)
            {
                // When the list is forced, a new copy of the given list is stored via ToList.
                // Otherwise whatever the control's _Lista returns is stored and the llLista
                // argument is ignored.
                llLista2 = llLista.ToList();
            }
            else
            {
                llLista2 = toControlFiltro._Lista;
            }

            this._Filtros.Add(lcCamp + "Lista", llLista2);

            string lcValor = string.Empty;
            string lcDescripcion = string.Empty;
            if (toControlFiltro is txtFiltroBase)
            {
                List<string> llListaReport = new List<string>();
                txtFiltroBase loAux = (txtFiltroBase)toControlFiltro;
                // The report lines are always built from the control's own _Lista, not from the
                // llLista argument. Each element is shown as "code-description", as in the
                // single-value case.
                foreach (string lcElemLista in toControlFiltro._Lista)
                {
                    lcDescripcion = loAux._ListaDescripciones.ContainsKey(lcElemLista) ? loAux._ListaDescripciones[lcElemLista] : string.Empty;

                    if (lcDescripcion == "System.Data.DataRow")
                    {
                        lcDescripcion = "";
                    }
                    lcValor = string.Format("{0}{1}{2}", lcElemLista.Trim(), string.IsNullOrEmpty(lcDescripcion) ? string.Empty : "-", lcDescripcion.Trim());
                    llListaReport.Add(lcValor);
                }
                this._FiltrosReport.Add(lcCampDesc, llListaReport);
            }
            else
            {
                // A filter that is not a txtFiltroBase has no description lookup, so its raw
                // _Lista goes into the report.
                this._FiltrosReport.Add(lcCampDesc, toControlFiltro._Lista);
            }
            return llLista2;
        }

        /// <summary>
        /// Devuelve el Filtro Visual para iniciarlizar los controles despu s de limpiar.
        /// </summary>
        /// <param name="tcClave">Nombre control sin l o n al inicio</param>
        /// <param name="toFiltrosListado">Diccionario que ha cargado con anterioridad el método CargarValoresPredefinidios</param>
        /// <returns></returns>
        public virtual ConfiguradorFiltroVisual _ConvertFilterToVisual(string tcClave, Dictionary<string, object> toFiltrosListado)
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Listado ({this._Pantalla}) => ConvertFilterToVisual (Virtual) en thread {Thread.CurrentThread.ManagedThreadId}");
            // The result stays empty (no list, single value or bounds) when the key is empty, when
            // the dictionary is null or empty, or when no key starts with tcClave.
            ConfiguradorFiltroVisual loVisualFiltro = new ConfiguradorFiltroVisual();
            if (!string.IsNullOrEmpty(tcClave) && toFiltrosListado != null && toFiltrosListado.Count > 0)
            {
                if (toFiltrosListado.Where(loEle => loEle.Key.StartsWith(tcClave)).Count() > 0)
                {
                    IEnumerable<KeyValuePair<string, object>> laKeysPred;
                    // Keys must be exactly tcClave plus the suffix, not merely start with tcClave.
                    // For example, "Cliente" matches "ClienteLista" but not "Cliente2Lista", whose
                    // extra character breaks the length check. The value must be a List<string>,
                    // otherwise the cast throws.
                    laKeysPred = toFiltrosListado.Where(loEle => loEle.Key.StartsWith(tcClave) && loEle.Key.EndsWith("Lista") && loEle.Key.Length == tcClave.Length + "Lista".Length);
                    if (laKeysPred != null && laKeysPred.Count() > 0)
                    {
                        loVisualFiltro._Lista = (List<string>)laKeysPred.First().Value;
                    }
                    else
                    {
                        // A list entry takes priority, so a single value is looked for only when
                        // no list was found.
                        laKeysPred = toFiltrosListado.Where(loEle => loEle.Key.StartsWith(tcClave) && loEle.Key.EndsWith("Unico") && loEle.Key.Length == tcClave.Length + "Unico".Length);
                        if (laKeysPred != null && laKeysPred.Count() > 0)
                        {
                            loVisualFiltro._Unico = Convert.ToString(laKeysPred.First().Value);
                        }
                        else
                        {
                            // Desde and Hasta are read independently, so a range can come back
                            // with only one of its bounds.
                            laKeysPred = toFiltrosListado.Where(loEle => loEle.Key.StartsWith(tcClave) && loEle.Key.EndsWith("Desde") && loEle.Key.Length == tcClave.Length + "Desde".Length);
                            if (laKeysPred != null && laKeysPred.Count() > 0)
                            {
                                loVisualFiltro._Desde = Convert.ToString(laKeysPred.First().Value);
                            }
                            laKeysPred = toFiltrosListado.Where(loEle => loEle.Key.StartsWith(tcClave) && loEle.Key.EndsWith("Hasta") && loEle.Key.Length == tcClave.Length + "Hasta".Length);
                            if (laKeysPred != null && laKeysPred.Count() > 0)
                            {
                                loVisualFiltro._Hasta = Convert.ToString(laKeysPred.First().Value);
                            }
                        }
                    }
                }
            }
            return loVisualFiltro;
        }

        /// <summary>
        /// Cada uno de los informes tendra que especializar en caso de quererlo
        /// este metodo (virtual) de la superclase Listados en caso de no hacerlo
        /// se comportara siempre como si fuera true.
        /// </summary>
        public virtual bool _Valid()
        {
            // By default every listing passes validation.
            Trace.WriteLineIf(Debugger.IsAttached, $"Listado ({this._Pantalla}) => Valid (Virtual) en thread {Thread.CurrentThread.ManagedThreadId}");
            return true;
        }


        /// <summary>
        /// Calcula los ejercicios del listado a partir de los filtros de ejercicio o de fecha
        /// </summary>
        public virtual void _SetEjercicios()
        {
            Trace.WriteLineIf(Debugger.IsAttached, $"Listado ({this._Pantalla}) => SetEjercicios (Virtual) en thread {Thread.CurrentThread.ManagedThreadId}");
            string lcDesde = "";
            string lcHasta = "";
            string lcUnico = "";
            string lcAny = "";

            _Ejercicios = null;
            // A listing that does not span exercises always uses the current year from the global
            // "wc_any".
            if (!this.EsMultiejercicio)
            {
                lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
                _Ejercicios = new string[] { lcAny };
                return;
            }

            // The sources are tried in a fixed order, and the first one that yields something
            // wins: Ejercicio list, Ejercicio single value, Ejercicio bounds, date bounds or
            // single date, date list, and finally the current year.
            if (_Filtros.ContainsKey("EjercicioLista"))
            {
                _Ejercicios = ((List<string>)_Filtros["EjercicioLista"]).ToArray();
                return;
            }

            if (_Filtros.ContainsKey("EjercicioUnico"))
            {
                lcUnico = Convert.ToString(_Filtros["EjercicioUnico"]).Trim();
            }
            if (!string.IsNullOrWhiteSpace(lcUnico))
            {
                _Ejercicios = new string[] { lcUnico };
                return;
            }

            if (_Filtros.ContainsKey("EjercicioDesde"))
            {
                lcDesde = Convert.ToString(_Filtros["EjercicioDesde"]).Trim();
            }
            if (_Filtros.ContainsKey("EjercicioHasta"))
            {
                lcHasta = Convert.ToString(_Filtros["EjercicioHasta"]).Trim();
            }

            // A Desde bound alone gives just that year. A Hasta bound alone is not used here and
            // falls through to the date checks.
            if (!string.IsNullOrWhiteSpace(lcDesde) && string.IsNullOrWhiteSpace(lcHasta))
            {
                _Ejercicios = new string[] { lcDesde };
                return;
            }

            // Both bounds give the inclusive run of years. For example, "2021" to "2023" gives
            // ["2021", "2022", "2023"]. Both values must parse as Int16.
            if (!string.IsNullOrWhiteSpace(lcDesde) && !string.IsNullOrWhiteSpace(lcHasta))
            {
                int lcEjerDesde = Convert.ToInt16(lcDesde);
                int lcEjerHasta = Convert.ToInt16(lcHasta);
                _Ejercicios = new string[lcEjerHasta - lcEjerDesde + 1];
                int ix = 0;
                for (int key = lcEjerDesde; key <= lcEjerHasta; key++)
                {
                    _Ejercicios.SetValue(key.ToString().Trim(), ix);
                    ix++;
                }
                return;
            }

            DateTime? ldFechaDesde, ldFechaHasta;
            // Date bounds come from _Filtro_Fecha. When neither bound is set, the single date is
            // used as both bounds.
            ldFechaDesde = this._Filtro_Fecha("FechaDesde");
            ldFechaHasta = this._Filtro_Fecha("FechaHasta");
            Boolean llFechaLista = _Filtros.ContainsKey("FechaLista");

            if (!ldFechaDesde.HasValue && !ldFechaHasta.HasValue)
            {
                DateTime? ldFecha;
                ldFecha = this._Filtro_Fecha("FechaUnico");
                if (ldFecha.HasValue)
                {
                    ldFechaDesde = ldFecha;
                    ldFechaHasta = ldFecha;
                }
            }

            if (ldFechaDesde.HasValue && ldFechaHasta.HasValue)
            {
                //Calculamos el ejercicios en funcion de la fecha
                DataTable ldtDatosFe = new DataTable();
                string lcSqlStm = "Select * From " + DB.SQLDatabase("COMUNES", "EJERCICI");
                // The query selects every exercise whose period overlaps the date range: it ends
                // on or after the start date and begins on or before the end date.
                lcSqlStm += " WHERE PERIODOFIN >= " + DB.SQLString(ldFechaDesde, 0, ' ', false) + " AND PERIODOINI <= " + DB.SQLString(ldFechaHasta, 0, ' ', false);
                lcSqlStm += " Order By [any] Asc ";
                DB.SQLExec(lcSqlStm, ref ldtDatosFe, 0, false);
                if (ldtDatosFe != null && ldtDatosFe.Rows.Count > 0)
                {
                    int lnAnyoIni = Convert.ToInt16(ldtDatosFe.Rows[0]["any"]);
                    int lnAnyoFin = Convert.ToInt16(ldtDatosFe.Rows[ldtDatosFe.Rows.Count - 1]["any"]);
                    // The array covers every year from the first row to the last, including years
                    // in between that have no row. For example, rows for 2022 and 2024 give 2022,
                    // 2023 and 2024. When no rows are found, the code falls through to the current
                    // year.
                    _Ejercicios = new string[lnAnyoFin - lnAnyoIni + 1];
                    int ix = 0;
                    for (int key = lnAnyoIni; key <= lnAnyoFin; key++)
                    {
                        _Ejercicios.SetValue(key.ToString().Trim(), ix);
                        ix++;
                    }
                    return;
                }
            }
            else if (llFechaLista)
            {
                // A date list is used only when the date bounds are not both set. Each element is
                // parsed with Convert.ToDateTime, and each distinct year is kept in the order it
                // first appears.
                int lnAnyo = 0;
                string[] laRows = ((List<string>)_Filtros["FechaLista"]).ToArray();
                List<String> llAnyosAp = new List<string>();
                foreach (string lcElem in laRows)
                {
                    lnAnyo = Convert.ToDateTime(lcElem).Year;
                    if (lnAnyo > 0 && !llAnyosAp.Contains(lnAnyo.ToString()))
                    {
                        llAnyosAp.Add(lnAnyo.ToString());
                    }
                }
                if (llAnyosAp.Count > 0)
                {
                    _Ejercicios = llAnyosAp.ToArray();
                }
                // This returns even when the list produced no years, leaving _Ejercicios null
                // instead of falling back to the current year.
                return;
            }

            // This is the fallback when no filter gave a year, including the case where only one
            // date bound was set and there is no date list.
            lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            _Ejercicios = new string[] { lcAny };
        }
        #endregion
    }
}
