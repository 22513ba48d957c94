/*
 * Transfers a listing's stored filter and option values to and from its external form controls,
 * clones listings, and prepares the shared print object used by printing, exporting and emailing.
 * _SetListUserValues writes _Filtros and _Opciones into the controls, and _ReadDataBindings
 * refreshes the controls from their bindings or resets them. _Clonar creates a new instance by
 * reflection, copies its members shallowly, then gives it its own copies of the collections it
 * must not share. _Print, _Exportar and _Enviar each call _RevisarPropiedadesImprimirExportar
 * first; it runs _Execute when there are no results yet and then fills btImprimir1.
 * _GetInfoFromPantalla and _CrearListado find a listing's row by screen name and create its class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using brinoria.botones.Clases;
using brinoria.functions;
using brinoria.reports;
using brinoria.db;
using brinoria.objetos;
using brinoria.@global;
using brinoria.formul.Clases;
using CallaBex.S50.Addons;
using Ew = brinoria;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Listados genericos del sistema. Para las tablas que se puede hacer un informe generico. Ej: Paises, Agentes, etc...</summary>
    public partial class Listados : IListados
    {
        /// <summary>
        /// Pone en los controles externos los valores de las propiedades del listado
        /// </summary>
        public bool _SetListUserValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null, bool tlClear = false)
        {
            // Tracing happens only while a debugger is attached; it logs the screen and the
            // managed thread id to help follow calls that arrive from different threads.
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, string.Format("Listado ({0}) => SetListUserValues en thread {1}", _Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            #region Filtros
            var tlHaIntroducidoValoresEnEstePaso = false;
            string lcNombreControl = string.Empty;
            string variableFiltro = string.Empty, tcLista = string.Empty, lcPostFijo;
            // Both dictionaries are dereferenced with no null check, so callers must pass them
            // even though the parameters default to null.
            foreach (Ew.interficies.IEwFiltro ctrlFiltro in toControlsFiltros.Values)
            {
                tlHaIntroducidoValoresEnEstePaso = false;
                // Controls whose _Descripcion starts with "txtBaseAddon" are keyed by their Name;
                // all others are keyed by _Descripcion. A control whose key is not in the
                // dictionary is skipped entirely.
                lcNombreControl = ctrlFiltro._Descripcion.StartsWith("txtBaseAddon") ? ctrlFiltro.Name : ctrlFiltro._Descripcion;
                if (toControlsFiltros.ContainsKey(lcNombreControl))
                {
                    // The base variable name comes from the dictionary entry under the computed
                    // key, and that entry's _VariableFiltro is used as the prefix for every
                    // _Filtros key below.
                    variableFiltro = ((Ew.interficies.IEwFiltro)toControlsFiltros[lcNombreControl])._VariableFiltro;
                    lcPostFijo = "";
                    try
                    {
                        // The suffix is whatever follows the first occurrence of _Descripcion
                        // inside Name. For example, _Descripcion "Cliente" and Name "txtCliente2"
                        // give IndexOf 3, plus length 7, so Substring(10) = "2". If Substring
                        // throws, the empty catch leaves variableFiltro without a suffix.
                        lcPostFijo = ctrlFiltro.Name.Substring(ctrlFiltro.Name.IndexOf(ctrlFiltro._Descripcion) + ctrlFiltro._Descripcion.Length);
                        variableFiltro += lcPostFijo;
                    }
                    catch (Exception)
                    {
                    }

                    // Four key forms are read in order: Desde, Hasta, Unico and Lista. A value
                    // applies only when it is present and not blank. Each applied value turns off
                    // _Todos and marks the control as filled in this pass.
                    if (_Filtros.ContainsKey(variableFiltro + "Desde") &&
                        !string.IsNullOrWhiteSpace(_Filtros[variableFiltro + "Desde"].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ctrlFiltro._Todos = false;
                        ctrlFiltro._Desde = Convert.ToString(_Filtros[variableFiltro + "Desde"]);
                    }

                    if (_Filtros.ContainsKey(variableFiltro + "Hasta") &&
                        !string.IsNullOrWhiteSpace(_Filtros[variableFiltro + "Hasta"].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ctrlFiltro._Todos = false;
                        ctrlFiltro._Hasta = Convert.ToString(_Filtros[variableFiltro + "Hasta"]);
                    }


                    // Unico runs after Desde and Hasta, so a unique value overwrites both bounds
                    // that were set just above.
                    if (_Filtros.ContainsKey(variableFiltro + "Unico") &&
                        !string.IsNullOrWhiteSpace(_Filtros[variableFiltro + "Unico"].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ctrlFiltro._Todos = false;
                        ctrlFiltro._Desde = ctrlFiltro._Hasta = Convert.ToString(_Filtros[variableFiltro + "Unico"]);
                    }


                    // A Lista value can be a comma-separated string or a List<string>. Any other
                    // type makes the cast in the else branch throw, and nothing in this method
                    // catches that.
                    if (_Filtros.ContainsKey(variableFiltro + "Lista") &&
                        !string.IsNullOrWhiteSpace(_Filtros[variableFiltro + "Lista"].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;

                        if (_Filtros[variableFiltro + "Lista"] is string)
                        {
                            tcLista = _Filtros[variableFiltro + "Lista"].ToString();
                            //Lista de codigos separados por comas
                            ConfiguradorFiltroVisual conf = new ConfiguradorFiltroVisual();
                            // Split does not trim, so "A,B" gives ["A","B"] but "A, B" keeps the
                            // leading space in " B".
                            conf._Lista = new List<string>(tcLista.Split(','));

                            ctrlFiltro._SetValuesFrom_ConfiguradorFiltroVisual(conf);
                        }
                        else
                        {
                            // When the list form is used, the bounds are cleared so that only the
                            // list restricts the filter.
                            ctrlFiltro._Todos = false;
                            ctrlFiltro._Lista = (List<string>)_Filtros[variableFiltro + "Lista"];
                            ctrlFiltro._Desde = ctrlFiltro._Hasta = "";
                        }
                    }

                    if (ctrlFiltro is Ew.txtbox.UserControls.txtFechaDesdeHasta)
                    {
                        string lcNombreControlString = ctrlFiltro.Name.ToString();

                        // The unsuffixed control reads "FechaTodos". When that flag is absent but
                        // "FechaLista" exists, the control re-evaluates its own fields instead.
                        if (lcNombreControlString == "txtFechaDesdeHasta" && _Filtros.ContainsKey("FechaTodos") && Convert.ToBoolean(_Filtros["FechaTodos"]))
                        {
                            ctrlFiltro._Todos = true;
                            ((Ew.txtbox.UserControls.txtFechaDesdeHasta)ctrlFiltro)._ForzarCheckTodos = true;
                        }
                        else if (lcNombreControlString == "txtFechaDesdeHasta" && _Filtros.ContainsKey("FechaLista"))
                        {
                            ((Ew.txtbox.UserControls.txtFechaDesdeHasta)ctrlFiltro).EvaluateFields();
                        }
                        else if (lcNombreControlString != "txtFechaDesdeHasta" && lcNombreControlString.Length > ("txtFechaDesdeHasta").Length)
                        {
                            // The prefix "txtFechaDesdeHasta" is 18 characters long, so
                            // "txtFechaDesdeHasta2" gives the suffix "2", and the key checked is
                            // "Fecha2Todos".
                            string lcPostfijo = lcNombreControlString.Substring(("txtFechaDesdeHasta").Length);

                            if (_Filtros.ContainsKey("Fecha" + lcPostfijo + "Todos") && Convert.ToBoolean(_Filtros["Fecha" + lcPostfijo + "Todos"]))
                            {
                                ctrlFiltro._Todos = true;
                                ((Ew.txtbox.UserControls.txtFechaDesdeHasta)ctrlFiltro)._ForzarCheckTodos = true;
                            }
                        }
                    }

                    if (tlClear)
                        if (!tlHaIntroducidoValoresEnEstePaso)
                        {
                            ctrlFiltro._Todos = true;
                            // The final value is false for a date control without
                            // _ForzarCheckTodos, or for any control with _TodosDesmarcado;
                            // otherwise it is true. Because _ForzarCheckTodos may have been set
                            // just above, a date control with "FechaTodos" true ends with _Todos =
                            // true.
                            ctrlFiltro._Todos = ((ctrlFiltro is Ew.txtbox.UserControls.txtFechaDesdeHasta && !((Ew.txtbox.UserControls.txtFechaDesdeHasta)ctrlFiltro)._ForzarCheckTodos) || ctrlFiltro._TodosDesmarcado) ? false : true;
                        }

                }
            }
            #endregion
            #region Opciones
            // The snapshot is restored at the end of every iteration. Any change made to _Opciones
            // while a control is being set is therefore discarded before the next control is
            // handled.
            Dictionary<string, object> tempOpts = new Dictionary<string, object>(_Opciones); // Variable temporal para no perder los filtros.
            foreach (object item in toControlsOpciones.Values)
            {
                tlHaIntroducidoValoresEnEstePaso = false;
                // Dispatch compares the lower-cased full type name, so only the exact types match;
                // a subclass of one of these controls falls through. The ewtxtcodlabel branch is
                // the only one that also accepts subclasses.
                if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewcheckbox")
                {
                    lcNombreControl = ((Ew.objetos.ewcheckbox)item).Name;
                    // The option key comes from FUNCTIONS._Nombre_control_listados, using a
                    // type-specific prefix ("l" for checkboxes) and the control name. The control
                    // is then fetched from toControlsOpciones by Name, so that dictionary must be
                    // keyed by control Name.
                    variableFiltro = FUNCTIONS._Nombre_control_listados("l", lcNombreControl, 2, 20);
                    // The stored value is parsed with Convert.ToBoolean on its string form, so it
                    // must read "True" or "False" (in any case). With tlClear and no stored value,
                    // the box is unchecked.
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ((Ew.objetos.ewcheckbox)toControlsOpciones[lcNombreControl]).Checked = Convert.ToBoolean(_Opciones[variableFiltro].ToString());
                    }
                    else if (tlClear)
                        ((Ew.objetos.ewcheckbox)toControlsOpciones[lcNombreControl]).Checked = false;
                }
                else if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewradiobuttongroup")
                {

                    lcNombreControl = ((Ew.objetos.ewradiobuttonGroup)item).Name;
                    // Radio groups take an integer index. When there is no stored value and
                    // tlClear is set, the group goes back to item 0.
                    variableFiltro = FUNCTIONS._Nombre_control_listados("n", lcNombreControl, 3, 20);
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ((Ew.objetos.ewradiobuttonGroup)toControlsOpciones[lcNombreControl])._SelectedItemIndex = Convert.ToInt32(_Opciones[variableFiltro].ToString());
                    }
                    else if (tlClear)
                        ((Ew.objetos.ewradiobuttonGroup)toControlsOpciones[lcNombreControl])._SelectedItemIndex = 0;
                }

                else if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewcombobox")
                {
                    lcNombreControl = ((Ew.objetos.ewcombobox)item).Name;
                    variableFiltro = FUNCTIONS._Nombre_control_listados("n", lcNombreControl, 3, 20);
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        ewcombobox control = ((Ew.objetos.ewcombobox)toControlsOpciones[lcNombreControl]);
                        // The index is applied only if the combo has items and the stored index is
                        // 0 or more. A stored value that fails this test is neither applied nor
                        // cleared, because the tlClear branch belongs to the outer condition.
                        if (control.Items.Count > 0 && Convert.ToInt32(_Opciones[variableFiltro].ToString()) >= 0)
                        {
                            tlHaIntroducidoValoresEnEstePaso = true;
                            control.SelectedIndex = Convert.ToInt32(_Opciones[variableFiltro].ToString());
                        }
                    }
                    else if (tlClear)
                        ((Ew.objetos.ewcombobox)toControlsOpciones[lcNombreControl]).SelectedIndex = -1;
                }

                else if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewtextbox")
                {
                    lcNombreControl = ((Ew.objetos.ewtextbox)item).Name;
                    // Text boxes use the "c" prefix and take the stored value as text. With
                    // tlClear and no stored value, the text is emptied.
                    variableFiltro = FUNCTIONS._Nombre_control_listados("c", lcNombreControl, 3, 20);
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        Ew.objetos.ewtextbox control = ((Ew.objetos.ewtextbox)toControlsOpciones[lcNombreControl]);
                        tlHaIntroducidoValoresEnEstePaso = true;
                        control.Text = Convert.ToString(_Opciones[variableFiltro]);
                    }
                    else if (tlClear)
                        ((Ew.objetos.ewtextbox)toControlsOpciones[lcNombreControl]).Text = string.Empty;
                }

                else if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewnumericupdown")
                {
                    lcNombreControl = ((Ew.objetos.ewnumericupdown)item).Name;
                    // Numeric up-downs are set through Text rather than Value, using the stored
                    // value's string form.
                    variableFiltro = FUNCTIONS._Nombre_control_listados("n", lcNombreControl, 3, 20);
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ((Ew.objetos.ewnumericupdown)toControlsOpciones[lcNombreControl]).Text = Convert.ToString(_Opciones[variableFiltro]);
                    }
                    else if (tlClear)
                        ((Ew.objetos.ewnumericupdown)toControlsOpciones[lcNombreControl]).Text = string.Empty;
                }
                else if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewdate")
                {
                    lcNombreControl = ((Ew.objetos.ewdate)item).Name;
                    // Dates are parsed with Convert.ToDateTime under the current culture and shown
                    // in short-date form. A string that cannot be parsed throws here.
                    variableFiltro = FUNCTIONS._Nombre_control_listados("d", lcNombreControl, 0, 20);
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ((Ew.objetos.ewdate)toControlsOpciones[lcNombreControl]).Text = Convert.ToDateTime(Convert.ToString(_Opciones[variableFiltro])).ToShortDateString();
                    }
                    else if (tlClear)
                        ((Ew.objetos.ewdate)toControlsOpciones[lcNombreControl]).Text = string.Empty;
                }
                else if (item.GetType().ToString().Trim().ToLower() == "brinoria.objetos.ewcheckedlistbox")
                {
                    lcNombreControl = ((Ew.objetos.ewcheckedlistbox)item).Name;
                    variableFiltro = FUNCTIONS._Nombre_control_listados("n", lcNombreControl, 3, 20);
                    // Checked lists are keyed directly by Name + "indices", and both that key and
                    // Name + "_listindices" must exist. Only the "indices" value is read. tlClear
                    // has no effect on these controls.
                    if (_Opciones.ContainsKey(lcNombreControl + "indices") && _Opciones.ContainsKey(lcNombreControl + "_listindices"))
                    {
                        if (_Opciones[lcNombreControl + "indices"].GetType().ToString() != typeof(string).ToString())
                        {
                            try
                            {
                                // The List<int> form checks exactly the listed indexes and
                                // unchecks all others. A failed cast is logged through
                                // DB.Registrar_Error instead of being thrown.
                                List<int> tlfilter = (List<int>)_Opciones[lcNombreControl + "indices"];
                                for (int i = 0; i < ((Ew.objetos.ewcheckedlistbox)toControlsOpciones[lcNombreControl]).Items.Count; i++)
                                {
                                    if (tlfilter.Contains(i))
                                        ((Ew.objetos.ewcheckedlistbox)toControlsOpciones[lcNombreControl]).SetItemChecked(i, true);
                                    else
                                        ((Ew.objetos.ewcheckedlistbox)toControlsOpciones[lcNombreControl]).SetItemChecked(i, false);
                                }
                            }
                            catch (Exception ex)
                            {
                                brinoria.db.DB.Registrar_Error(ex);
                            }
                        }
                        else if (_Opciones[lcNombreControl + "indices"].GetType().ToString() == typeof(string).ToString())
                        {
                            // The string form is compared textually. "0,2" checks items 0 and 2,
                            // but "0, 2" matches only item 0 because " 2" is not equal to "2".
                            List<string> tlfilter = Convert.ToString(_Opciones[lcNombreControl + "indices"]).Split(',').ToList();
                            for (int i = 0; i < ((Ew.objetos.ewcheckedlistbox)toControlsOpciones[lcNombreControl]).Items.Count; i++)
                            {
                                if (tlfilter.Contains(Convert.ToString(i)))
                                    ((Ew.objetos.ewcheckedlistbox)toControlsOpciones[lcNombreControl]).SetItemChecked(i, true);
                                else
                                    ((Ew.objetos.ewcheckedlistbox)toControlsOpciones[lcNombreControl]).SetItemChecked(i, false);
                            }
                        }
                    }
                }
                else if (item.GetType().BaseType.ToString().Trim().ToLower() == "brinoria.txtbox.usercontrols.ewtxtcodlabel" || item is Ew.txtbox.UserControls.ewtxtcodlabel)
                {
                    // Code-label controls use the "ctxt" prefix. The stored value becomes _Codigo,
                    // and tlClear with no stored value sets _Codigo to an empty string.
                    lcNombreControl = ((Ew.txtbox.UserControls.ewtxtcodlabel)item).Name;
                    variableFiltro = FUNCTIONS._Nombre_control_listados("ctxt", lcNombreControl, 3, 20);
                    if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                    {
                        tlHaIntroducidoValoresEnEstePaso = true;
                        ((Ew.txtbox.UserControls.ewtxtcodlabel)toControlsOpciones[lcNombreControl])._Codigo = Convert.ToString(_Opciones[variableFiltro]);
                    }
                    else if (tlClear)
                        ((Ew.txtbox.UserControls.ewtxtcodlabel)toControlsOpciones[lcNombreControl])._Codigo = string.Empty;

                }

                // A new dictionary is built from the snapshot each time, so _Opciones ends up as a
                // fresh instance with the original entries.
                _Opciones = new Dictionary<string, object>(tempOpts);
            }

            #endregion
            // The result is always true; any failure surfaces as an exception instead.
            return true;
        }

        /// <summary>Lee el valor de los controles externos con la propiedad DataBindings</summary>
        public void _ReadDataBindings(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null, bool tlClear = false)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, string.Format("Listado ({0}) => ReadDataBindings en thread {1}", _Pantalla, System.Threading.Thread.CurrentThread.ManagedThreadId));
            // Each filter either re-reads its own bindings or, with tlClear, is set back to "all".
            foreach (Ew.interficies.IEwFiltro ctrlFiltro in toControlsFiltros.Values)
            {
                if (!tlClear)
                    ctrlFiltro._ReadDataBindings();
                else
                    ctrlFiltro._Todos = true;
            }


            string variableFiltro = string.Empty;
            foreach (object item in toControlsOpciones.Values)
            {
                string control = string.Empty;
                // Only five option types are handled here: checkbox, radio group, combo, text box
                // and numeric up-down. Dates, checked lists and code labels are ignored. Each
                // control is touched only when _Opciones holds a non-blank value under its derived
                // key.
                switch (item.GetType().ToString().Trim().ToLower())
                {
                    case "brinoria.objetos.ewcheckbox":
                        control = ((Ew.objetos.ewcheckbox)item).Name;
                        variableFiltro = brinoria.functions.FUNCTIONS._Nombre_control_listados("l", control, 2, 20);
                        if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                        {
                            // Only the first binding is re-read. A control with no bindings and no
                            // tlClear is left unchanged.
                            if (tlClear)
                                ((Ew.objetos.ewcheckbox)toControlsOpciones[control]).Checked = false;
                            else if (((Ew.objetos.ewcheckbox)toControlsOpciones[control]).DataBindings.Count > 0)
                                ((Ew.objetos.ewcheckbox)toControlsOpciones[control]).DataBindings[0].ReadValue();
                        }
                        break;
                    case "brinoria.objetos.ewradiobuttongroup":
                        control = ((Ew.objetos.ewradiobuttonGroup)item).Name;
                        variableFiltro = brinoria.functions.FUNCTIONS._Nombre_control_listados("n", control, 3, 20);
                        if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                        {
                            if (tlClear)
                                ((Ew.objetos.ewradiobuttonGroup)toControlsOpciones[control])._SelectedItemIndex = 0;
                            else if (((Ew.objetos.ewradiobuttonGroup)toControlsOpciones[control]).DataBindings.Count > 0)
                                ((Ew.objetos.ewradiobuttonGroup)toControlsOpciones[control]).DataBindings[0].ReadValue();
                        }
                        break;
                    case "brinoria.objetos.ewcombobox":
                        control = ((Ew.objetos.ewcombobox)item).Name;
                        variableFiltro = brinoria.functions.FUNCTIONS._Nombre_control_listados("n", control, 3, 20);
                        if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                        {
                            ewcombobox micombo = ((Ew.objetos.ewcombobox)toControlsOpciones[control]);
                            if (micombo.Items.Count > 0 && Convert.ToInt32(_Opciones[variableFiltro].ToString()) >= 0)
                            {
                                // On clear, combos go to index 0 here, whereas _SetListUserValues
                                // clears them to -1. The combo must have items and a non-negative
                                // stored index before either action happens.
                                if (tlClear)
                                    micombo.SelectedIndex = 0;
                                else if (micombo.DataBindings.Count > 0)
                                    micombo.DataBindings[0].ReadValue();
                            }
                        }
                        break;
                    case "brinoria.objetos.ewtextbox":
                        control = ((Ew.objetos.ewtextbox)item).Name;
                        variableFiltro = brinoria.functions.FUNCTIONS._Nombre_control_listados("c", control, 3, 20);
                        if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                        {
                            ewtextbox eTxtOpciones = ((Ew.objetos.ewtextbox)toControlsOpciones[control]);
                            if (tlClear)
                                eTxtOpciones.Text = "";
                            else if (eTxtOpciones.DataBindings.Count > 0)
                                eTxtOpciones.DataBindings[0].ReadValue();
                        }
                        break;
                    case "brinoria.objetos.ewnumericupdown":
                        control = ((Ew.objetos.ewnumericupdown)item).Name;
                        variableFiltro = brinoria.functions.FUNCTIONS._Nombre_control_listados("n", control, 3, 20);
                        if (_Opciones.ContainsKey(variableFiltro) && !string.IsNullOrWhiteSpace(_Opciones[variableFiltro].ToString()))
                        {
                            ewnumericupdown eNumOpciones = ((Ew.objetos.ewnumericupdown)toControlsOpciones[control]);
                            if (tlClear)
                                eNumOpciones.Text = "";
                            else if (eNumOpciones.DataBindings.Count > 0)
                                eNumOpciones.DataBindings[0].ReadValue();
                        }
                        break;
                }
            }
        }
        // control de eventos al implementar
        public virtual void _ScheduledTask() { }
        /// <summary>
        /// The default returns false, so the printer receives the copied results. An override that
        /// returns true makes btImprimir1 receive an empty DataTable instead.
        /// </summary>
        public virtual bool _PrintPersonalize(DataTable tdtDataTableListado) { return false; }

        public virtual IListados _Clonar()
        {
            #region clone
            // Activator.CreateInstance requires a public parameterless constructor on the runtime
            // type, and that constructor runs before any values are copied.
            object toTarget = Activator.CreateInstance(this.GetType());
            IListados _New = toTarget as IListados;

            // Every writable instance property, public or not, is copied by reference from this
            // object. The names listed are skipped because the collections they hold are rebuilt
            // as separate copies after the loops.
            PropertyInfo[] targetProperties = toTarget.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (targetProperties != null)
                foreach (PropertyInfo targetProperty in targetProperties)
                {
                    if (targetProperty.CanWrite)
                        switch (targetProperty.Name)
                        {
                            case "WindowTarget":
                            case "_ReportColumns":
                            case "_ResultadoOriginal":
                            case "_Resultados":
                            case "_NavigableColumns":
                            case "_NavigateButtons":
                            case "_NavigateButtonsGoogleMaps":
                            case "_ResultadoOriginalCombined":
                            case "_Filtros":
                            case "_Opciones":
                                break;
                            default:
                                targetProperty.SetValue(toTarget, targetProperty.GetValue(this, null), null);
                                break;
                        }
                }

            // Fields are copied by reference. GetFields does not return private fields declared in
            // base classes, so when the runtime type derives from Listados, the private fields of
            // Listados keep whatever the constructor set.
            FieldInfo[] targetFields = toTarget.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (targetFields != null)
                foreach (FieldInfo targetField in targetFields)
                {
                    if (targetField.Name == "_Graficas")
                        targetField.SetValue(toTarget, new Dictionary<string, Listados.Grafica>(this._Graficas));
                    targetField.SetValue(toTarget, targetField.GetValue(this));
                }


            // Both objects must have _PropiedadesListado set, or this line throws. ItemArray
            // receives a cloned array of the row's values.
            _New._PropiedadesListado.ItemArray = (this._PropiedadesListado.ItemArray.Clone()) as object[];
            // DataTable.Copy copies both structure and rows, so edits to the clone's results do
            // not reach the original. A null table stays null.
            _New._ResultadoOriginal = this._ResultadoOriginal != null ? this._ResultadoOriginal.Copy() : null;
            _New._Resultados = this._Resultados != null ? this._Resultados.Copy() : null;
            // Each collection copy constructor throws on a null source, so these lists and
            // dictionaries must all be non-null before cloning. The entries inside them are still
            // shared, not cloned.
            _New._NavigableColumns = new List<string>(this._NavigableColumns);
            _New._NavigateButtons = new Dictionary<string, string>(this._NavigateButtons);
            _New._NavigateButtonsGoogleMaps = new Dictionary<string, string>(this._NavigateButtonsGoogleMaps);
            _New._NavigateButtonsGraficas = new Dictionary<string, string>(this._NavigateButtonsGraficas);
            _New._Filtros = new Dictionary<string, object>(this._Filtros);
            _New._Opciones = new Dictionary<string, object>(this._Opciones);
            _New._ReportColumns = new List<string>(this._ReportColumns);
            ((Listados)_New)._oFiltrosReport = new Dictionary<string, object>(this._FiltrosReport);
            ((Listados)_New)._Graficas = new Dictionary<string, Listados.Grafica>(this._Graficas);
            #endregion
            return _New;
        }

        private object _ClonarObjeto(object toControl)
        {
            // The type must have a public parameterless constructor, because an instance is
            // created before _Clonar is looked for. When the public method _Clonar exists, its
            // result replaces that instance; otherwise an exception is thrown.
            Type tipoControl = toControl.GetType();
            MethodInfo _Clone = tipoControl.GetMethod("_Clonar");
            object tlControlNew = Activator.CreateInstance(tipoControl);
            if (_Clone != null)
            {
                tlControlNew = _Clone.Invoke(toControl, new object[0]);
            }
            else
            {
                throw new Exception("Hi, Developer... no hay método _Clonar() para un control de tipo: " + toControl.ToString());

            }
            return tlControlNew;
        }
        public object Clone()
        {
            // Clone returns the same object as _Clonar, so it has the same shallow-copy rules.
            return _Clonar();
        }

        /// <summary>
        /// Este método tiene dos funciones: Primero setea las propiedades de btImprimir a partir de las propiedades del ListadoBase
        /// y luego ejecuta el _Execute del mismo ListadoBase.
        /// </summary>
        private void _RevisarPropiedadesImprimirExportar()
        {
            // Inicializar btImprimir si no está inicializado.
            // Asi en listados heredados no hay que hacer siempre en los constructores new btImprimir.
            if (btImprimir1 == null)
                btImprimir1 = new brinoria.botones.Clases.btImprimir();

            // Inicializar filtros.
            // Generar el informe (ejecutar _Execute).

            if (this._PropiedadesListado == null)
            {
                // When the listing has no property row, the screen name is looked up by the
                // class's full name in the common LISTADOS table, using the first row's
                // "pantalla". If no row is found, the addon command is asked instead. _Pantalla
                // changes only if a non-blank name comes back.
                string lcClase = this.GetType().FullName;
                string lcPantalla = string.Empty;

                DataTable Table = new DataTable();
                if (DB.SQLExec("SELECT * FROM " +
                        DB.SQLDatabase("COMUNES", "LISTADOS") +
                        " WHERE clase = " +
                        DB.SQLString(lcClase), ref Table) && Table.Rows.Count > 0)
                    lcPantalla = Table.Rows[0]["pantalla"].ToString().Trim();
                else
                    lcPantalla = AddonsController.Instance.Commands.GetNombrePantallaListadosCommand(lcClase);

                if (!string.IsNullOrWhiteSpace(lcPantalla))
                    this._Pantalla = lcPantalla;
            }


            // With no property row, the method stops here after possibly setting _Pantalla, and
            // btImprimir1 keeps whatever settings it had before.
            if (this._PropiedadesListado == null)
                return;

            // _Execute runs only when there are no results yet, so repeated prints reuse the same
            // data. An invalid listing throws only if it also has an error message; if the message
            // is blank, _Execute still runs.
            if (this._Resultados == null)
            {
                if (!this._Valid() && !string.IsNullOrWhiteSpace(this._Error_Message))
                    throw new brinoria.ewbase.Clases.EWException(this._Error_Message);
                this._Execute();
            }

            // Si hay análisis de resultados, le cambiamos los colores a las filas
            _SetColoresAnalisisResultados();

            // Crear filtros de report a partir de filtros de listado.
            Dictionary<string, object> diccionarioFiltros = new Dictionary<string, object>();
            // Report filters are split three ways. FilterReport values of type Normal go to the
            // normal set, other FilterReport types go to diccionarioFiltros, and values that are
            // not FilterReport also go to the normal set.
            Dictionary<string, object> diccionarioFiltrosNormales = new Dictionary<string, object>();
            if (this._FiltrosReport != null)
                foreach (KeyValuePair<string, object> filtro in this._FiltrosReport)
                {
                    if (filtro.Value is FilterReport)
                    {
                        if (((FilterReport)filtro.Value)._TypeFilter == FilterReportBase.TypeFilter.Normal)
                        {
                            if (!diccionarioFiltrosNormales.ContainsKey(filtro.Key))
                                diccionarioFiltrosNormales.Add(filtro.Key, filtro.Value);
                        }
                        else
                        {
                            if (!diccionarioFiltros.ContainsKey(filtro.Key))
                                diccionarioFiltros.Add(filtro.Key, filtro.Value);

                        }
                    }
                    else
                    {
                        // El FilterReport de tipo Selection hace referencia a códigos.
                        if (!diccionarioFiltrosNormales.ContainsKey(filtro.Key))
                            diccionarioFiltrosNormales.Add(filtro.Key, filtro.Value);
                    }
                }
            // Fresh dictionaries are assigned on every call, so filters from an earlier print do
            // not carry over.
            btImprimir1._FiltrosNormales = diccionarioFiltrosNormales;
            btImprimir1._Filtros = diccionarioFiltros;

            // Propiedades de report.
            btImprimir1._Report = _ReportFile;

            // Establecer el datatable que se debe mostrar.
            DataTable copiaRes = this._Resultados.Copy();
            // The override receives a copy, so it can change the table without touching _Results.
            // _Execute must leave _Resultados non-null, or the Copy call above throws.
            bool reportPersonalizado = this._PrintPersonalize(copiaRes);

            btImprimir1._DataTable = reportPersonalizado ? new DataTable() : copiaRes;


            // Otras propiedades.
            if (_PropiedadesListado != null)
            {
                // The row's "nombre" column supplies both the report name and the title.
                btImprimir1._ReportName = _PropiedadesListado["nombre"].ToString();
                btImprimir1._Title = _PropiedadesListado["nombre"].ToString();
            }
            // Establecer el tipo de report y si el report es de otros módulos distintos a ewcom.
            string lcModulo = this._Modulo;
            if (!string.IsNullOrEmpty(lcModulo))
            {
                // A non-empty module selects the module report type. A selected configuration,
                // checked next, overrides this with a personalised report.
                btImprimir1._TipoReport = Report.TipoReport.Modulo;
                btImprimir1._Modulo = lcModulo;
            }

            if (_SelectedConfig != null)
            {
                btImprimir1._Configuracion = new Configuracion(_SelectedConfig);
                btImprimir1._TipoReport = Report.TipoReport.InformePersonalizado;
            }
            // This is set to false on every call, after all the other settings.
            btImprimir1._UtilizarSageReportsExportacionExcel = false;
        }

        private void _SetColoresAnalisisResultados()
        {
            // _Resultados is replaced only when _Generar reports success; otherwise the rows keep
            // their current colours.
            ColoresAnalisisResultados coloresAnalisisResultados = new ColoresAnalisisResultados(this);
            if (coloresAnalisisResultados._Generar())
            {
                this._Resultados = coloresAnalisisResultados._Resultados;
            }
        }

        /// <summary>
        /// Imprime el listado. Si se especifica una impresora, se imprime en ella.
        /// </summary>
        public bool _Print(string tcEspecificarImpresora = "", string tcPantalla = "")
        {
            // Every exception is caught, including those from the setup step. The full
            // ex.ToString() goes into _Error_Message, and the method returns false.
            bool resultado = false;
            try
            {
                // Inicializar propiedades de btImprimir.
                this._RevisarPropiedadesImprimirExportar();

                // A blank printer name leaves btImprimir1's current printer unchanged.
                if (!string.IsNullOrWhiteSpace(tcEspecificarImpresora))
                    this.btImprimir1._Printer = tcEspecificarImpresora;

                this.btImprimir1._Print(tcPantalla);
                resultado = true;
            }
            catch (Exception ex)
            {
                this._Error_Message = ex.ToString();
            }
            return resultado;
        }

        /// <summary>
        /// Exportar a PDF, Excel o archivo de texto. Formato depende del tipo de documento indicado.
        /// </summary>
        public bool _Exportar(ExportType toTipoDocumento, string tcRutaFichero, bool tlAbrirFichero = false, string tcPantalla = "")
        {
            bool resultado = false;
            try
            {
                // The export type is stored before setup runs, so it is already set during any
                // _Execute triggered by the setup.
                this._oTipoExportacion = toTipoDocumento;
                // Inicializar propiedades de btImprimir.
                this._RevisarPropiedadesImprimirExportar();
                // The export type is mapped to the report action of the same name, so every
                // ExportType value except csv needs a matching enum member or Enum.Parse throws.
                // csv is mapped explicitly to csv.
                Report.ReportAction reportActionConvert = (Report.ReportAction)Enum.Parse(typeof(Report.ReportAction), toTipoDocumento.ToString());
                if (toTipoDocumento == ExportType.csv)
                {
                    reportActionConvert = Report.ReportAction.csv;
				}
                btImprimir1._ExportGenerico(tcRutaFichero, reportActionConvert, tlAbrirFichero, tcPantalla);
                resultado = true;
            }
            catch (Exception ex)
            {
                // Unlike _Print and _Enviar, only ex.Message is kept here, not the full stack
                // text.
                this._Error_Message = ex.Message;
            }
            return resultado;
        }

        /// <summary>
        /// Exportar el listado a pdf o excel y enviarlo por email.
        /// </summary>
        /// <param name="toTipoDocumento">Tipo de documento al que se exportará.</param>
        /// <param name="tcEmailDestino">Email destino.</param>
        /// <param name="tcAsunto">Asunto que tendrá el email.</param>
        /// <param name="tctTexto">Texto que tendrá en el cuerpo del email.</param>
        /// <param name="tlSendEmail">Abre el correo predeterminado o envía el correo automáticamente.</param>
        public bool _Enviar(ExportType toTipoDocumento, string tcEmailDestino = "", string tcAsunto = "", string tctTexto = "", bool tlSendEmail = false)
        {
            bool resultado = false;
            try
            {
                // Inicializar propiedades de btImprimir.
                this._RevisarPropiedadesImprimirExportar();
                
                // The file path is the temp folder plus the listing's "nombre", with no extension
                // added here. If setup returned early because there was no property row, this line
                // throws and the method returns false.
                var lcRuta = Path.GetTempPath() + _PropiedadesListado["nombre"].ToString();
                // ExportType is cast to ReportAction by numeric value, not mapped by name as
                // _Exportar does, so the two enums must keep matching values for the formats used
                // here.
                btImprimir1._SendEmail(lcRuta, (Report.ReportAction)toTipoDocumento, tcEmailDestino, tcAsunto, tctTexto, tlSendEmail);    

                resultado = true;
            }
            catch (Exception ex)
            {
                this._Error_Message = ex.ToString();
            }
            return resultado;
        }

        /// <summary>
        /// // Usado para ir desde la pantalla de informes patrimoniales a otra pantalla de listados.
        /// </summary>
        public static DataRow _GetInfoFromPantalla(string tcPantalla)
        {
            DataTable dtTablaClase = new DataTable();
            
            // The addon command is asked first, even for an empty screen name, and a non-null row
            // from it is returned as is.
            var ret = AddonsController.Instance.Commands.GetInfoFromPantallaListados(tcPantalla, FUNCTIONS._FormatearStringEspecial, FUNCTIONS._Revisar_Descripcio);

            if (ret != null)
            {
                return ret;
            }

            if (!string.IsNullOrEmpty(tcPantalla))
            {
                // TABLA ew_listados
                DB.SQLExec("select top 1 ID,PANTALLA,NOMBRE,NOMBRE as NOMBRE_REAL,CLASE,CLASEPADRE,ADICIONAL,CAST(FORM AS varchar(max)) as FORM, max(TIPO) as TIPO,SELIVA,PERS,PERSMODULO,FIRMA,TAREA,MULTIEJER, CAST([UPDATE] AS varchar(max)) AS [UPDATE]  from "
                    + (DB.SQLDatabase(DB.Comunes, "listados"))
                    + " where PANTALLA = " + DB.SQLString(tcPantalla) +
                    " group by ID,PANTALLA,NOMBRE,CLASE,CLASEPADRE,ADICIONAL,SELIVA,CAST(FORM AS varchar(max)),SELIVA,PERS,PERSMODULO,FIRMA,TAREA,MULTIEJER, CAST([UPDATE] AS varchar(max))"
                    + "order by ID desc"
                    , ref dtTablaClase);
                // The query takes the row with the highest ID for the screen. NOMBRE is passed
                // through _Revisar_Descripcio and then _FormatearStringEspecial, while NOMBRE_REAL
                // keeps the raw text.
                if (dtTablaClase != null && dtTablaClase.Rows.Count > 0)
                {
                    dtTablaClase.Rows[0]["NOMBRE"] = brinoria.functions.FUNCTIONS._FormatearStringEspecial(brinoria.functions.FUNCTIONS._Revisar_Descripcio(dtTablaClase.Rows[0]["NOMBRE"].ToString()));
                    return dtTablaClase.Rows[0];
                }
                // When the table has no match, the addon command is called again with the same
                // arguments, and its result, possibly null, is returned.
                return AddonsController.Instance.Commands.GetInfoFromPantallaListados(tcPantalla, FUNCTIONS._FormatearStringEspecial, FUNCTIONS._Revisar_Descripcio);
            }
            // An empty or null screen name gives null once the addon command has returned nothing.
            return null;
        }

        public static IListados _CrearListado(string tcPantalla)
        {
            // Returns null when no row is found, the "clase" value is blank, or the type cannot be
            // resolved. A resolved type that does not implement IListados makes the cast throw.
            DataRow lrListado = _GetInfoFromPantalla(tcPantalla);
            if (lrListado != null)
            {
                string lcClase = lrListado["clase"].ToString().Trim();
                if (!string.IsNullOrEmpty(lcClase))
                {
                    Type tipo = FUNCTIONS._GetType(lcClase, false, "brinoria.listados");
                    if (tipo != null)
                    {
                        IListados listado = (IListados)Activator.CreateInstance(tipo);
                        // The found row is assigned as _PropiedadesListado, so
                        // _RevisarPropiedadesImprimirExportar skips its own screen lookup for this
                        // instance.
                        listado._PropiedadesListado = lrListado;
                        return listado;
                    }
                }
            }
            return null;
        }

        /// <param name="tcNombreFiltro">Es el nombre del filtro de tipo IEwFiltro el cual contiene una dvisa</param>
        protected void SetDefaultDivisaDesdeFiltro(string tcNombreFiltro)
        {
            // The currency is set only when the named filter exists, the options contain
            // "cmbdivisa", and the filter holds a single value, which is then read from _Desde.
            if (this.diccionarioControlesFiltros.ContainsKey(tcNombreFiltro) 
                && this.diccionarioControlesOpciones.ContainsKey("cmbdivisa") 
                && ((Ew.interficies.IEwFiltro)this.diccionarioControlesFiltros[tcNombreFiltro])._EsFiltroUnico()
              )
            {
                //Establecer divisa en función del cliente/proveedor
                string lcDivisa = new brinoria.contabilidad.Cuenta(((Ew.interficies.IEwFiltro)this.diccionarioControlesFiltros[tcNombreFiltro])._Desde)._Divisa;
                // The "cmbdivisa" option must be a txtDivisaBase, or the cast throws. When the
                // account has a blank currency, the company's base currency code is used.
                Ew.txtbox.txtDivisaBase ctrl = (Ew.txtbox.txtDivisaBase)this.diccionarioControlesOpciones["cmbdivisa"];
                ctrl._Codigo = string.IsNullOrWhiteSpace(lcDivisa)
                        ? EW_GLOBAL._Moneda._Codigo //Divisa base de la empresa
                        : lcDivisa;
            }
        }
    }
}
