/*
 * Loads, navigates, compares and writes back the detail lines of one table, selected by the filter
 * keys held in _Claves. _Load builds a SELECT from the filter keys, _Condicion, the ordering and
 * the updatable fields. It passes the SELECT to _LoadItems, which runs it through _dataAccess,
 * keeps the result in _dtConsultaInicial and maps each row onto a new _LinTRel by reflection. That
 * DataTable acts as the loaded snapshot: _HayCambiosNoGuardados and
 * GetQuery_ActualizarRegistroTabla find each line's row in it through _ClaveRegistro and compare
 * old and current values. New lines get negative line numbers from _nLiniaInterna, which become
 * MaxLinia()+1 when the update query is built. _Save and _Delete run addon and event hooks before
 * and after the database work, then reload.
 */
#region

using log4net;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using brinoria.formul.Forms;
using System.Windows.Forms;

#endregion


namespace brinoria.ewbase
{
    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, IEnumerable<ILinTRel>, ITraspasoSiguienteEjercicio
    where _LinTRel : ILinTRel
    where _ClaveTRel : IClaves
    {
        /// <summary>
        /// Builds and runs the SELECT for the current keys, then positions on the first line. A
        /// false result from the Before addon or a vetoed Before event ends the call before any
        /// query is built.
        /// </summary>
        public virtual void _Load(bool nocrearlineas)
        {
            string cSql = "";
            string cWhere = "";
            string cOrder = "";
            string cCondicionAdicional = "";
            string cCampos = "";
            string cFrom = "";
            string cCampoLinea = "";
            string lcDBAdicional = "";
            string lcTablaAdicional = "";
            EventArgLoad e;
            string key;
            ewCampoTRel def;


            // Without a table name nothing is loaded and the loading flag is not set.
            if (string.IsNullOrWhiteSpace(_Tabla)) return;
            _bIsLoading = true;


            // The Before addon call may fill lcDBAdicional and lcTablaAdicional, which are
            // appended verbatim to the column list and the FROM clause further down.
            if (!_Addons_Load(TipoExecute.Before, ref lcDBAdicional, ref lcTablaAdicional, cWhere, cOrder)) return;



            // The handler gets the args by ref, and setting Ok to false cancels the load.
            if (_onLoad != null)
            {
                bool Ok = true;
                e = new EventArgLoad(this, TipoExecute.Before, true);
                _onLoad(ref e);
                Ok = e.Ok;
                e = null;
                if (!Ok) { return; }
            }


            // WHERE
            // Where por Claves de filtro y de linea
            foreach (PropertyInfo prop in _Claves.GetType().GetProperties())
            {
                // Every property of _Claves is cast to ClaveTRel and must have a definition under
                // the same name in _ListDefCampos; otherwise def stays null and reading
                // _CampoTabla throws. With two filter keys cWhere becomes "Tabla.C1 = <v1> And
                // Tabla.C2 = <v2>".
                string lCampoClaveTabla = "";

                ClaveTRel loValor = (ClaveTRel)prop.GetValue(_Claves, null);
                key = prop.Name;
                _ListDefCampos.TryGetValue(key, out def);
                lCampoClaveTabla = def._CampoTabla;
                if (loValor._EsFiltro)
                {
                    cWhere = cWhere + cCondicionAdicional + _Tabla + "." + lCampoClaveTabla + " = " + _dataAccess.SQLString(loValor._Valor);
                    cCondicionAdicional = " And ";
                }

                if (loValor._EsCampoLinea)
                {
                    // If several keys are flagged as line field, the last one enumerated wins. Its
                    // property name drives numbering of new lines and its column drives the
                    // default ordering.
                    _cPropLinea = prop.Name;
                    cCampoLinea = lCampoClaveTabla;
                }
            }

            if (!string.IsNullOrWhiteSpace(cWhere)) { cWhere = " Where " + cWhere; }

            // Where por Condición en parametros
            if (!string.IsNullOrWhiteSpace(_Condicion))
            {
                // A condition written against the database-prefixed name is rewritten to the bare
                // table name, because the FROM clause aliases the table as _Tabla. With _DataBase
                // "GESTION" and _Tabla "LINEAS", "GESTIONLINEAS" becomes "LINEAS". The field
                // itself is overwritten, so later calls see the rewritten text.
                var CampbdTabla = _DataBase.Trim() + _Tabla.Trim();
                if (_Condicion.Contains(CampbdTabla))
                {
                    _Condicion = _Condicion.Replace(CampbdTabla, _Tabla);
                }
                if (!string.IsNullOrWhiteSpace(cWhere)) { cWhere = cWhere + " And " + _Condicion + " "; }
                else
                {
                    cWhere = " Where " + _Condicion + " ";
                }
            }


            // ORDEN
            if (!string.IsNullOrWhiteSpace(_OrdenarPor))
            {
                // An explicit _OrdenarPor wins. Otherwise the lines are ordered by the line
                // column, and with neither there is no ORDER BY.
                cOrder = " Order By " + _OrdenarPor;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(cCampoLinea))
                {
                    cOrder = " Order By " + _Tabla + "." + cCampoLinea;
                }
            }

            cCampos = "";
            cCondicionAdicional = "";

            // Only updatable definitions belonging to the main table are selected, each qualified
            // with _Tabla. Columns from other tables can enter the query only through the addon
            // text.
            foreach (KeyValuePair<string, ewCampoTRel> Campo in _ListDefCampos)
            {
                string campotabla = Campo.Value._CampoTabla;
                string tablainterna = Campo.Value._Tabla;
                if (Campo.Value._Updatable && tablainterna == _Tabla)
                {
                    cCampos = cCampos + cCondicionAdicional + _Tabla + "." + campotabla;
                    cCondicionAdicional = ", ";
                }
            }

            // The addon column text is concatenated directly, so it must bring its own leading
            // separator.
            cCampos = cCampos + lcDBAdicional;

            // SQLDatabase gives the qualified source name and _Tabla is its alias. This is why the
            // columns, WHERE and ORDER BY use the _Tabla prefix.
            cFrom = _dataAccess.SQLDatabase(_DataBase, _Tabla) + " " + _Tabla + " ";
            cFrom = cFrom + lcTablaAdicional;


            cSql = "Select " + cCampos + " From " + cFrom + cWhere + cOrder;

            // With nocrearlineas the rows are kept in _dtConsultaInicial but _Items stays empty.
            if (nocrearlineas)
            {
                _LoadItems(cSql, cCampoLinea, true);
            }
            else
            {
                _LoadItems(cSql, cCampoLinea);
            }

            // Goes to the first line, or with no lines clears the current item and sets state
            // SinRegistro.
            _Goto(EW_GLOBAL._AccionsBotonera.Primero);
            this._bIsLoading = false;

            // The After addon receives the final column list and FROM clause that were actually
            // used.
            _Addons_Load(TipoExecute.After, ref cCampos, ref cFrom, cWhere, cOrder);

            if (_onLoad != null)
            {
                e = new EventArgLoad(this, TipoExecute.After, true);
                _onLoad(ref e);
                e = null;
            }

            // Redraws the form again after the After hooks, which may have changed the lines.
            this._Refresh();
        }

        /// <summary>
        /// Appends one line per row; the list is not cleared here. A Before handler can veto, and
        /// each line is built with the parameterless constructor and linked to this object. Every
        /// definition with a column is copied into the line property named by _Nombre, and the
        /// column must exist in the table or the row indexer throws. Properties whose name matches
        /// no definition keep their defaults.
        /// </summary>
        public virtual void _LoadItems(DataTable datatableinicial)
        {
            if (_onLoadItems != null)
            {
                bool Ok = true;
                EventArgLoadItems e = new EventArgLoadItems(this, TipoExecute.Before, true, datatableinicial);
                _onLoadItems(ref e);
                Ok = e.Ok;
                e = null;
                if (!Ok) return;
            }

            foreach (DataRow row in datatableinicial.Rows)
            {
                _LinTRel loLinea = (_LinTRel)Activator.CreateInstance(typeof(_LinTRel));
                loLinea._Parent = this;

                var dicPropiedadesLinea = loLinea.GetType().GetProperties().ToDictionary(p => p.Name);

                foreach (var campo in _ListDefCampos)
                {
                    if (!string.IsNullOrWhiteSpace(campo.Value._CampoTabla))
                    {
                        if (dicPropiedadesLinea.ContainsKey(campo.Value._Nombre))
                        {
                            var loProp = dicPropiedadesLinea[campo.Value._Nombre];
                            // Integer properties go through _NoDBNullValue and ChangeType, so a
                            // NULL column still yields a number. For other types a NULL column
                            // leaves the property at its constructor value.
                            if (loProp.PropertyType.Name == "Int32" || loProp.PropertyType.Name.ToLower() == "int" ||
                                loProp.PropertyType.Name == "Int16" || loProp.PropertyType.Name == "Int64")
                            {
                                loProp.SetValue(loLinea, Convert.ChangeType(FUNCTIONS._NoDBNullValue(row[campo.Value._CampoTabla], loProp.PropertyType), loProp.PropertyType), null);
                            }
                            else
                            {
                                if (row[campo.Value._CampoTabla] != System.DBNull.Value)
                                    loProp.SetValue(loLinea, row[campo.Value._CampoTabla], null);
                            }
                        }
                    }
                }

                _Items.Add(loLinea);
            }

            if (_onLoadItems != null)
            {
                EventArgLoadItems e = new EventArgLoadItems(this, TipoExecute.After, true, datatableinicial);
                _onLoadItems(ref e);
                e = null;
            }

            // When the log controller is active, records the property values as loaded, for later
            // comparison.
            if (ewMante.lActivoLogController)
            {
                _dicGetPropiedadesInicio = _GetPropiedades(_Items);
            }
        }

        #region function

        /// <summary>
        /// Default path: load and also build the line objects.
        /// </summary>
        protected DataTable _LoadItems(string tcSql, string tcCampLinia)
        {
            return _LoadItems(tcSql, tcCampLinia, false);
        }

        /// <summary>
        /// Runs the query into a fresh snapshot, rebuilds _Items and recomputes the highest line
        /// number. A bound grid is detached first and rebound afterwards, so it never shows the
        /// list while it is cleared and refilled.
        /// </summary>
        protected DataTable _LoadItems(string tcSql, string tcCampLinia, bool nocrearlineas)
        {
            bool hadProtectedGrid = false;

            if (_protectedGrid != null)
            {
                hadProtectedGrid = true;
                _protectedGrid.DataSource = null;
            }

            this._dtConsultaInicial = new DataTable();
            // Lines marked for forced update belong to the previous load, so the marks are
            // dropped.
            updatedItems.Clear();
            this._Items.Clear();

            _dataAccess.ManteTRel_LoadItems(this.GetType(), tcSql, ref _dtConsultaInicial);

            _nLiniaInterna = 0;
            if (!string.IsNullOrWhiteSpace(tcCampLinia))
            {
                object lnmaxLinia = _dtConsultaInicial.Compute("Max(" + tcCampLinia + ")", string.Empty);
                if (lnmaxLinia != System.DBNull.Value)
                {
                    _nLiniaInterna = Convert.ToInt32(lnmaxLinia);
                }
            }

            // Skipped for nocrearlineas, leaving only the snapshot filled.
            if (!nocrearlineas)
            {
                _LoadItems(this._dtConsultaInicial);
            }


            if (hadProtectedGrid)
            {
                _protectedGrid.DataSource = this._Items;
            }

            if (ewMante.lActivoLogController)
            {
                this._dicGetPropiedadesInicio = _GetPropiedades(this._Items);
            }

            return _dtConsultaInicial;
        }

        public void _Cancel()
        {
        }

        /// <summary>
        /// Returns the same filter-key condition as _Load, but the columns are not qualified with
        /// the table and there is no "Where" prefix. It is an empty string when no key is a filter.
        /// Like _Load, it requires a definition for every key property.
        /// </summary>
        public string _CadenaFiltroRegistros()
        {
            string lcDameFiltro = "";
            string lcCondicionAdicional = "";
            // WHERE
            // Where por Claves de filtro y de linea
            foreach (PropertyInfo prop in this._Claves.GetType().GetProperties())
            {
                string lCampoClaveTabla = "";

                ClaveTRel loValor = (ClaveTRel)prop.GetValue(this._Claves, null);
                ewCampoTRel def;
                this._ListDefCampos.TryGetValue(prop.Name, out def);
                lCampoClaveTabla = def._CampoTabla;
                if (loValor._EsFiltro)
                {
                    lcDameFiltro = lcDameFiltro + lcCondicionAdicional + lCampoClaveTabla + " = " +
                                   _dataAccess.SQLString(loValor._Valor);
                    lcCondicionAdicional = " And ";
                }

            }
            return lcDameFiltro;

        }

        /// <summary>
        /// Moves the current line. Anterior and Siguiente step one place and stop at the ends, and
        /// a null current item goes to the first line. A current item no longer in the list has
        /// IndexOf -1: Anterior then keeps it, while Siguiente moves to index 0. Any other action
        /// keeps the current item but still sets MostrandoRegistro.
        /// </summary>
        public void _Goto(EW_GLOBAL._AccionsBotonera teAccioBotonera)
        {

            // With no lines the current item is cleared and the state becomes SinRegistro.
            if (_Items.Count == 0)
            {
                _CurrentItem = default(_LinTRel);
                _Estado = ewMante._EstadosMantenimiento.SinRegistro;
            }
            else
            {
                switch (teAccioBotonera)
                {
                    case (EW_GLOBAL._AccionsBotonera.Anterior):
                        if (_CurrentItem == null)
                        {
                            _CurrentItem = _Items[0];
                        }
                        else
                        {
                            int index = _Items.IndexOf(_CurrentItem);
                            if (index > 0)
                            {
                                _CurrentItem = _Items[index - 1];
                            }
                        }
                        break;

                    case (EW_GLOBAL._AccionsBotonera.Primero):
                        _CurrentItem = _Items[0];
                        break;

                    case (EW_GLOBAL._AccionsBotonera.Siguiente):
                        if (_CurrentItem == null)
                        {
                            _CurrentItem = _Items[0];
                        }
                        else
                        {
                            int index = _Items.IndexOf(_CurrentItem);
                            if (index < _Items.Count - 1)
                            {
                                _CurrentItem = _Items[index + 1];
                            }
                        }

                        break;

                    case (EW_GLOBAL._AccionsBotonera.Ultimo):
                        _CurrentItem = _Items[_Items.Count - 1];
                        break;
                }
                _Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
            }

            // Refreshes the form in every branch.
            _Refresh();
        }

        /// <summary>
        /// Opens the form without a parent.
        /// </summary>
        public void _Show()
        {
            CargarFormulario(null);
        }

        protected virtual void CargarFormulario(Form toParent = null)
        {
            // The form type must have a parameterless constructor. The form is linked back to this
            // object before it is shown, so it can read the lines.
            _FormManteTRel = (FormManteTRel)Activator.CreateInstance(_FormManteTRelBaseType);
            _FormManteTRel._ewManteTRel = this;
            _FormManteTRel._Show();
        }

        /// <summary>
        /// Does nothing until a form has been created. An empty property name is passed through to
        /// the form as is.
        /// </summary>
        public void _Refresh(string tcPropiedad = "")
        {
            if (_FormManteTRel != null)
            {
                _FormManteTRel._Refresh(tcPropiedad);
            }
        }


        /// <summary>
        /// Resets to waiting for a key: the lines, the cached previous validation values, the
        /// snapshot rows and the current item are cleared. DataTable.Clear removes rows but keeps
        /// the columns.
        /// </summary>
        public virtual void _Clear()
        {
            this._Items.Clear();

            _Validar_Dato_CampoTRel_Asignar_Ant = "";
            _Validar_Dato_Tabla_Ant = "";
            _Validar_Dato_Clave_Ant = "";
            _Validar_Dato_Campos_Ant = "";
            _Valor_Ant = null;
            ldtValor_Ant = null;

            if (_dtConsultaInicial != null)
            {
                this._dtConsultaInicial.Clear();
            }

            _CurrentItem = default(_LinTRel);

            _Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
            _Refresh();
        }

        public virtual bool _HayCambiosNoGuardados()
        {
            // Reports changes when the line count differs from the snapshot rows, for example 3
            // rows loaded and one line added gives 4 against 3. It also reports changes when any
            // single line differs from its row.
            return _dtConsultaInicial.Rows.Count != _Items.Count() || _Items.Any(f=>HayCambiosNoGuardados(f));
        }

        /// <summary>
        /// Finds the line's snapshot row by using its key condition as a DataTable.Select filter.
        /// No row, as for a new line with a negative number, means changed. Only definitions whose
        /// column exists in the snapshot are compared.
        /// </summary>
        private bool HayCambiosNoGuardados(_LinTRel toLinea)
        {
            var claveFiltro = this._ClaveRegistro(toLinea);
            var rows = this._dtConsultaInicial.Select(claveFiltro);
            var loRow = rows.FirstOrDefault();
            if (loRow == null) { return true; }

            return _ListDefCampos.Values.Where(f => loRow.Table.Columns.Contains(f._CampoTabla)).
                   Any(f => !IsEqual(loRow[f._CampoTabla], GetPropertyValueOrDefault(toLinea,f)));
        }

        /// <summary>
        /// Values count as equal when Equals holds, when a null property meets a DBNull column, or
        /// when two strings match after trimming both ends. Equals across different boxed types is
        /// false, so a short 5 against an int 5 counts as a change.
        /// </summary>
        private bool IsEqual(object toObjectField, object toObjectProperty)
        {
            if (!toObjectField.Equals(toObjectProperty))
            {
                if(toObjectProperty == null && toObjectField == System.DBNull.Value)
                {
                    return true;
                }

                if(toObjectProperty is String && toObjectField is String &&
                    Equals(Convert.ToString(toObjectProperty).Trim(), Convert.ToString(toObjectField).Trim()))
                {
                    return true;
                }                

                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same fallback order as the update query: the line property, then the key's
        /// _Valor from _Claves, then PonerValoresPorDefecto for the column. This way the comparison
        /// sees the value that would be written.
        /// </summary>
        private object GetPropertyValueOrDefault(_LinTRel toLinea, ewCampoTRel toCampo)
        {
            var loItem = GetPropertyValue(toLinea, toCampo._Nombre);
            if (loItem == null)
            {
                if (EsCampoClave(toCampo._Nombre))
                {
                    loItem = GetPropertyValue(_Claves, toCampo._Nombre);
                    // A key property on _Claves is cast to ClaveTRel, and a null _Valor falls
                    // through to the column default.
                    loItem = ((ClaveTRel)loItem)._Valor;
                }

                if (loItem == null)
                {
                    loItem = this.PonerValoresPorDefecto(toCampo._CampoTabla);
                }

            }

            return loItem;
        }



        /// <summary>
        /// Removes all records through _BorrarTodosRegistros, with addon and event hooks around it,
        /// then reloads. A Before veto or a failed removal returns false before any After hook
        /// runs. After the removal, the After addon result is ignored, and the After handler's Ok
        /// becomes the return value.
        /// </summary>
        public virtual bool _Delete()
        {
            bool Ok = true;

            if (!_Addons_Delete(TipoExecute.Before)) return false;

            if (_onDelete != null)
            {
                EventArgDelete e = new EventArgDelete(this, TipoExecute.Before, true);
                _onDelete(ref e);
                Ok = e.Ok;
                e = null;
                if (!Ok) { return false; }
            }


            Ok = _BorrarTodosRegistros();
            if (!Ok) { return false; }
            _CurrentItem = default(_LinTRel);

            _Addons_Delete(TipoExecute.After);
            if (Ok && _onDelete != null)
            {
                EventArgDelete e = new EventArgDelete(this, TipoExecute.After, true);
                _onDelete(ref e);
                Ok = e.Ok;
                e = null;
            }

            _Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;

            // Reloading after the removal brings the lines and the state in line with the
            // database.
            _Load();

            return Ok;
        }


        /// <summary>
        /// Saves through DoSave_Impl with addon and event hooks around it. The carry-over to the
        /// next period runs only after a successful write, and its result is stored in
        /// _ResultadoTraspasoSiguienteEjercicio. A false After addon makes the result false and
        /// also skips the After event. Once the Before checks pass, the lines are reloaded whether
        /// the save worked or not, so edits in _Items are replaced by database content.
        /// </summary>
        public virtual bool _Save()
        {

            if (!_Addons_Save(TipoExecute.Before))
                return false;

            if (_onSave != null)
            {
                bool Ok = true;
                EventArgSave e = new EventArgSave(this, TipoExecute.Before, true);
                _onSave(ref e);
                Ok = e.Ok;
                e = null;
                if (!Ok) { return false; }
            }

            bool lbOk = this.DoSave_Impl();
            if (lbOk)
            {
                _ResultadoTraspasoSiguienteEjercicio = this.TraspasarSiguienteEjercicio();
            }

            if (!_Addons_Save(TipoExecute.After))
                lbOk = false;

            if (lbOk && _onSave != null)
            {
                EventArgSave e = new EventArgSave(this, TipoExecute.After, true);
                _onSave(ref e);
                lbOk = e.Ok;
                e = null;
            }

            _Load();

            return lbOk;
        }

        /// <summary>
        /// With TiposUpdate.Update, only changed records are updated. Otherwise every record is
        /// removed and each line accepted by Fila_Plena is inserted again. A failing line sets the
        /// result to false, but the remaining lines are still written. The grid is detached only if
        /// it was bound.
        /// </summary>
        protected virtual bool DoSave_Impl()
        {
            var lbOk = true;

            var hadProtectedGrid = false;
            if (_protectedGrid != null && _protectedGrid.DataSource != null)
            {
                hadProtectedGrid = true;
                _protectedGrid.DataSource = null;
            }


            if (_TipoUpdate == TiposUpdate.Update)
            {
                lbOk = _Actualizar_Registros_Tabla();
            }
            else
            {
                var loOk = _BorrarTodosRegistros();
                if (loOk)
                {
                    foreach (var lin in _Items)
                    {
                        if (Fila_Plena(lin))
                        {
                            if (!_SaveItem(lin)) { lbOk = false; }
                        }
                    }
                }
                else
                {
                    // This early return exits before the grid rebinding below.
                    return false;
                }
            }

            if (hadProtectedGrid)
            {
                _protectedGrid.DataSource = this._Items;
            }

            return lbOk;
        }

       
        /// <summary>
        /// Scans the public properties for an exact, case-sensitive name. A missing property and a
        /// null value both give null.
        /// </summary>
        public object GetPropertyValue(object toItem, string tcNomProp)
        {
            object loValue = null;
            foreach (PropertyInfo prop in toItem.GetType().GetProperties())
            {
                if (prop.Name == tcNomProp)
                {
                    loValue = prop.GetValue(toItem, null);
                    break;
                }
            }

            return loValue;
        }

        /// <summary>
        /// Matches the column name case-insensitively and returns the first definition in
        /// dictionary order, or null.
        /// </summary>
        public ewCampoTRel GetDefCampoFromFieldName(string fieldname)
        {
            ewCampoTRel defcampo = null;
            foreach (KeyValuePair<string, ewCampoTRel> toCampo in _ListDefCampos)
            {
                if (toCampo.Value._CampoTabla.ToLower() == fieldname.ToLower())
                {
                    defcampo = toCampo.Value;
                    break;
                }
            }
            return defcampo;
        }

        /// <summary>
        /// Matches the dictionary key, which is the property name, exactly; it gives null when
        /// absent.
        /// </summary>
        public ewCampoTRel GetDefCampoFromPropertyName(string propertyname)
        {
            ewCampoTRel defcampo = null;
            foreach (KeyValuePair<string, ewCampoTRel> toCampo in _ListDefCampos)
            {
                if (toCampo.Key == propertyname)
                {
                    defcampo = toCampo.Value;
                    break;
                }
            }
            return defcampo;
        }

        /// <summary>
        /// An unknown property name is silently ignored.
        /// </summary>
        public void SetPropertyValue(object toItem, string tcNomProp, object value)
        {
            foreach (PropertyInfo prop in toItem.GetType().GetProperties())
            {
                if (prop.Name == tcNomProp)
                {
                    prop.SetValue(toItem, value, null);
                    return;
                }
            }
            return;
        }

        public PropertyInfo GetPropertyItem(object toItem, string tcNomProp)
        {
            PropertyInfo loProp = null;
            foreach (PropertyInfo prop in toItem.GetType().GetProperties())
            {
                if (prop.Name == tcNomProp)
                {
                    loProp = prop;
                    break;
                }
            }

            return loProp;
        }


        /// <summary>
        /// A name counts as a key when the _Claves type has a public property of exactly that name.
        /// </summary>
        public bool EsCampoClave(string tcItem)
        {

            bool lbResult = false;
            foreach (PropertyInfo prop in _Claves.GetType().GetProperties())
            {
                if (prop.Name == tcItem)
                {
                    return true;
                }
            }

            return lbResult;

        }

        /// <summary>
        /// Finds a line by its number in the line property, converted with Convert.ToInt32. Unsaved
        /// lines carry negative numbers, so after a load with maximum 5 the first added line is
        /// found with -6. Without a line field there is no match.
        /// </summary>
        public _LinTRel _GetItemByLinea(int tnValorLinea)
        {
            if (string.IsNullOrWhiteSpace(_cPropLinea)) { return default(_LinTRel); }

            foreach (_LinTRel loItem in _Items)
            {
                var toValue = GetPropertyValue(loItem, _cPropLinea);
                if (toValue != null)
                {
                    if (Convert.ToInt32(toValue) == tnValorLinea)
                    {
                        return loItem;
                    }
                }
            }

            return default(_LinTRel);
        }

        public _LinTRel _GetItem(string tcCompareProperty, Object toValueCompare)
        {
            // A blank property name or a null search value returns no line. Lines whose property
            // is null are skipped, the first match is returned, and the current item is not
            // changed.
            if (string.IsNullOrWhiteSpace(tcCompareProperty) || toValueCompare == null)
            {
                return default(_LinTRel);
            }

            foreach (_LinTRel loItem in _Items)
            {
                var loValue = GetPropertyValue(loItem, tcCompareProperty);
                if (loValue != null)
                {
                    // This is a value comparison, so equal value types held in different boxes
                    // match.
                    if (Object.Equals(loValue, toValueCompare))
                    {
                        return loItem;
                    }
                }
            }

            return default(_LinTRel);
        }

        /// <summary>
        /// A string argument selects this overload. It compares each line's ToString() trimmed on
        /// both ends, lowercased when case-insensitive. A blank search value returns no line, so
        /// empty values cannot be searched for.
        /// </summary>
        public _LinTRel _GetItem(string tcCompareProperty, string tcValueCompare, bool tbCaseSensitive = true)
        {
            if (string.IsNullOrWhiteSpace(tcCompareProperty) || string.IsNullOrWhiteSpace(tcValueCompare))
            {
                return default(_LinTRel);
            }

            foreach (_LinTRel loItem in this._Items)
            {
                var loValue = GetPropertyValue(loItem, tcCompareProperty);
                if (loValue != null)
                {
                    if (tbCaseSensitive)
                    {
                        if (loValue.ToString().Trim() == tcValueCompare.Trim())
                        {
                            return loItem;
                        }
                    }
                    else
                    {
                        if (loValue.ToString().ToLower().Trim() == tcValueCompare.ToLower().Trim())
                        {
                            return loItem;
                        }
                    }
                }
            }

            return default(_LinTRel);
        }

        /// <summary>
        /// Returns the first line whose properties equal every given entry that _Claves flags as
        /// key, filter or line field; other entries are ignored. Every entry name must be a
        /// property of _Claves, or GetProperty returns null and the call throws. A null line value
        /// fails the match. An empty dictionary matches the first line. A found line becomes the
        /// current item and the form is refreshed.
        /// </summary>
        public _LinTRel _GetItem(Dictionary<string, object> toClaves, bool tbMakeCurrentItem = false)
        {
            bool deacuerdo = false;
            _LinTRel loRetItem;
            loRetItem = default(_LinTRel);

            foreach (_LinTRel loItem in _Items)
            {
                deacuerdo = true;
                foreach (KeyValuePair<string, Object> campo in toClaves)
                {
                    var propClave = (ClaveTRel)this._Claves.GetType().GetProperty(campo.Key).GetValue(_Claves, null);
                    if (propClave._EsClave || propClave._EsFiltro || propClave._EsCampoLinea)
                    {
                        var Valor = GetPropertyValue(loItem, campo.Key);
                        if (Valor != null)
                        {
                            if (!_Comparer(Valor, campo.Value,propClave.TrimEndCompare))
                            {
                                deacuerdo = false;
                                break;
                            }
                        }
                        else
                        {
                            deacuerdo = false;
                        }
                    }
                }

                if (deacuerdo)
                {
                    loRetItem = loItem;
                    break;
                }
            }

            if (!Equals(loRetItem, null))
            {
                _CurrentItem = loRetItem;
                this._Refresh();
            }

            return loRetItem;


        }



        /// <summary>
        /// returns true if primervalor is equal to segonvalor
        /// </summary>
        /// <param name="primervalor"></param>
        /// <param name="segonvalor"></param>
        /// <param name="trimendcomparer"></param>
        /// <returns></returns>
        protected internal bool _Comparer<T>(T primervalor, T segonvalor, bool trimendcomparer)
        {
            // Only when the first value is a string and the flag is set are both sides trimmed at
            // the end, so "AB  " equals "AB". The second value goes through Convert.ToString, so a
            // null becomes "". Otherwise Object.Equals decides.
            bool ret = false;
            if (primervalor is string && trimendcomparer)
            {
                var first = Convert.ToString(primervalor).TrimEnd();
                var second = Convert.ToString(segonvalor).TrimEnd();
                if (first == second)
                {
                    ret = true;
                }
            }
            else
            {
                ret = Object.Equals(primervalor, segonvalor);
            }
            return ret;
        }

        /// <summary>
        /// Reads one full record whose columns equal the given values, joined with And; the column
        /// names are used unqualified. It returns the first row, or null when the query fails or
        /// finds nothing.
        /// </summary>
        private DataRow _LoadItem(Dictionary<string, Object> toCampoValor)
        {
            var lonuevotable = new DataTable();
            DataRow lonuevaRow = null;

            string lcCondicion = "";
            string lcCondicionAdicional = "";
            foreach (KeyValuePair<string, Object> campo in toCampoValor)
            {
                lcCondicion = lcCondicion + lcCondicionAdicional + campo.Key + " = " + _dataAccess.SQLString(campo.Value);
                lcCondicionAdicional = " And ";
            }

            if (!string.IsNullOrWhiteSpace(lcCondicion)) { lcCondicion = " Where " + lcCondicion; }


            string loSelect = "";
            loSelect = "Select *" + " " + " From " + _dataAccess.SQLDatabase(_DataBase, _Tabla) + lcCondicion;

            if (_dataAccess.ManteTRel_LoadItem(this.GetType(), loSelect, ref lonuevotable))
            {
                if (lonuevotable.Rows.Count > 0)
                {
                    lonuevaRow = lonuevotable.Rows[0];
                }
            }

            return lonuevaRow;


        }

        /// <summary>
        /// Creates a line preset with the key values and gives it a temporary negative line number.
        /// A false Before addon result returns the default value and adds nothing.
        /// </summary>
        public _LinTRel _NewItem(int tnInsertLinea = -1)
        {
            if (!_Addons_NewItem(TipoExecute.Before, tnInsertLinea))
                return default(_LinTRel);

            _LinTRel loItem = (_LinTRel)Activator.CreateInstance(typeof(_LinTRel));


            loItem._Parent = this;

            foreach (PropertyInfo propc in _Claves.GetType().GetProperties())
            {
                // Every key except the line field is copied from _Claves into the property of the
                // same name, when the line has such a property.
                if (string.IsNullOrWhiteSpace(_cPropLinea) || _cPropLinea != propc.Name)
                {
                    ClaveTRel valor = (ClaveTRel)propc.GetValue(_Claves, null);
                    PropertyInfo loPropLinea = loItem.GetType().GetProperty(propc.Name);
                    if (loPropLinea != null)
                    {
                        loPropLinea.SetValue(loItem, valor._Valor, null);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(_cPropLinea))
            {
                // The negative number marks the line as unsaved. After a load with maximum 5, the
                // next new lines get -6 and then -7. GetQuery_ActualizarRegistroTabla replaces it
                // with MaxLinia()+1.
                _nLiniaInterna = _nLiniaInterna + 1;
                var loPropLinea = this.GetPropertyItem(loItem, _cPropLinea);
                if (loPropLinea != null)
                {
                    loPropLinea.SetValue(loItem, _nLiniaInterna * -1, null);
                }
            }


            // tnInsertLinea is the index after which the line is placed, so 2 inserts at position
            // 3, and -1 appends.
            if (tnInsertLinea > -1)
                _Items.Insert(tnInsertLinea + 1, loItem);
            else
                _Items.Add(loItem);


            _CurrentItem = loItem;

            _Addons_NewItem(TipoExecute.After, tnInsertLinea);

            _Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;

            _Refresh();


            return loItem;
        }

        /// <summary>
        /// An empty query means no column changed, and true is returned without calling the
        /// database.
        /// </summary>
        public bool _Actualizar_Registro_Tabla(_LinTRel toItem)
        {
            bool lbRetOk = true;

            var lcValores = this.GetQuery_ActualizarRegistroTabla(toItem);
            if (!string.IsNullOrWhiteSpace(lcValores))
            {
                lbRetOk = _dataAccess.ManteTRel_Actualizar_Registro_Tabla(this.GetType(), lcValores);
            }

            return lbRetOk;
        }

        protected string GetQuery_ActualizarRegistroTabla(_LinTRel toItem)
        {
            return GetQuery_ActualizarRegistroTabla(toItem, _DataBase);
        }

        /// <summary>
        /// tcYear chooses the database only when _DataBase is "GESTION", compared
        /// case-insensitively. Otherwise _DataBase is used and tcYear is ignored.
        /// </summary>
        protected string GetQuery_ActualizarRegistroTabla(_LinTRel toItem, string tcYear)
        {
            string lcValores;

            var lcSet = "";
            var lcValorAdicional = "";
            tcYear = _DataBase.ToUpper() == "GESTION" ? tcYear : _DataBase;

            lcValores = "Update " + _dataAccess.SQLDatabase(tcYear, _Tabla) + " Set ";

            var lcCondWhere = this._ClaveRegistro(toItem);

            // When no snapshot row matches, a column is written only if ForceUpdate is set or the
            // line is in updatedItems.
            var dtFilterResult = this._dtConsultaInicial.Select(lcCondWhere);

            foreach (KeyValuePair<string, ewCampoTRel> prop in _ListDefCampos)
            {
                ewCampoTRel def = prop.Value;
                if (def._Updatable && !string.IsNullOrWhiteSpace(def._CampoTabla))
                {
                    PropertyInfo loPropVal = toItem.GetType().GetProperty(def._Nombre);
                    if (loPropVal != null)
                    {
                        object lcValor = loPropVal.GetValue(toItem, null);
                        // A negative line number is replaced by MaxLinia()+1 and stored back into
                        // the line. A null number converts to 0 and is kept.
                        if (def._Nombre == _cPropLinea && Convert.ToInt32(lcValor) < 0)
                        {
                            lcValor = MaxLinia() + 1;
                            loPropVal.SetValue(toItem, lcValor, null);
                        }
                        else
                        {
                            if (lcValor == null)
                            {
                                // A null key property takes the key's _Valor from _Claves, before
                                // the column default is tried.
                                if (EsCampoClave(def._Nombre))
                                {
                                    lcValor = GetPropertyValue(_Claves, (def._Nombre));
                                    lcValor = ((ClaveTRel)lcValor)._Valor;
                                }
                            }
                        }

                        if (lcValor == null)
                        {
                            lcValor = PonerValoresPorDefecto(def._CampoTabla);
                        }

                        bool actualizar = ForceUpdate;
                        // A column is left out when it equals the snapshot value. A null against
                        // DBNull and strings that match after trimming also count as equal.
                        if (!ForceUpdate && dtFilterResult.Count() > 0)
                        {                            
                            object toValueOld = dtFilterResult[0][def._CampoTabla];
                            actualizar = !Object.Equals(lcValor, toValueOld);

                            if(actualizar)
                            {
                                if (lcValor == null && toValueOld == DBNull.Value)
                                {
                                    actualizar = false;
                                }

                                if(actualizar && ((lcValor is string) && (toValueOld is string)))
                                {
                                    actualizar = !Object.Equals(Convert.ToString(lcValor).Trim(), Convert.ToString(toValueOld).Trim());
                                }
                            }
                        }

                        // Lines in updatedItems have all their updatable columns written.
                        if (actualizar || updatedItems.Contains(toItem))
                        {
                            lcSet = lcSet + lcValorAdicional + def._CampoTabla;

                            lcSet = lcSet + " = " + _dataAccess.SQLString(lcValor);
                            lcValorAdicional = ", ";
                        }
                    }
                }

            }

            if (!string.IsNullOrWhiteSpace(lcSet))
            {
                // The key condition is built again here, after a line number may have been
                // replaced above. The WHERE therefore uses the new number, while the snapshot
                // lookup used the old one.
                var lcwhere = this._ClaveRegistro(toItem);

                if (!string.IsNullOrWhiteSpace(_Condicion))
                {
                    lcwhere = lcwhere + " And " + _Condicion + " ";
                }


                lcValores = lcValores + lcSet + " ";

                lcValores = lcValores + "Where " + lcwhere;


                return lcValores + " ; ";



            }
            else
            {
                // No changed column gives an empty string, and callers then skip the database
                // call.
                return string.Empty;
            }
        }

        /// <summary>
        /// Key field names are computed on first read and cached. Setting null makes the next read
        /// compute them again.
        /// </summary>
        private List<string> CamposClave
        {
            get
            {
                if (camposclave == null)
                {
                    camposclave = this.GetCamposClave();
                }

                return camposclave;
            }
            set
            {
                camposclave = value;
            }
        }

        /// <summary>
        /// Lists, in dictionary order, the _Nombre of each definition that is also a _Claves
        /// property.
        /// </summary>
        private List<string> GetCamposClave()
        {
            var camposclave = new List<string>();
            foreach (KeyValuePair<string, ewCampoTRel> prop in _ListDefCampos)
            {
                ewCampoTRel def = prop.Value;
                if (this.EsCampoClave(def._Nombre))
                {
                    camposclave.Add(def._Nombre);
                }
            }

            return camposclave;
        }

        /// <summary>
        /// Builds "Campo = value" for each key that is non-null on the line, joined with " and ",
        /// with strings trimmed at the end. Null keys are skipped, so the condition gets shorter.
        /// With solovalores only the formatted values are joined, as "&lt;v1&gt; and &lt;v2&gt;".
        /// The result serves both as DataTable.Select filter and as SQL WHERE.
        /// </summary>
        public virtual string _ClaveRegistro(_LinTRel toItem, bool solovalores = false)
        {
            string lcCondicion = "";
            string lcCondicionAdicional = "";

            foreach (var prop in this.CamposClave)
            {
                PropertyInfo propc = toItem.GetType().GetProperty(prop);
                if (propc != null)
                {
                    object lcValor = propc.GetValue(toItem, null);

                    if (EsCampoClave(prop) && lcValor != null)
                    {
                        if (lcValor.GetType() == typeof(string)) { lcValor = ((string)lcValor).TrimEnd(); }
                        if (!solovalores)
                        {
                            ewCampoTRel def = _ListDefCampos[prop];
                            lcCondicion = lcCondicion + lcCondicionAdicional + def._CampoTabla + " = ";
                        }

                        {
                            lcCondicion += _dataAccess.SQLString(lcValor);
                        }

                        lcCondicionAdicional = " and ";
                    }
                }
            }

            return lcCondicion;
        }

        /// <summary>
        /// Builds the same condition from a row's columns; the row must contain every key column.
        /// DBNull is not null, so it is passed to SQLString like any other value.
        /// </summary>
        public virtual string _ClaveRegistro(DataRow toItem, bool solovalores = false)
        {
            string lcCondicion = "";
            string lcCondicionAdicional = "";

            foreach (var prop in this.CamposClave)
            {
                ewCampoTRel def = _ListDefCampos[prop];
                if (!string.IsNullOrWhiteSpace(def._CampoTabla))
                {
                    object lcValor = toItem[def._CampoTabla];
                    if (lcValor != null)
                    {
                        if (lcValor.GetType() == typeof(string)) { lcValor = ((string)lcValor).TrimEnd(); }
                        if (!solovalores) { lcCondicion = lcCondicion + lcCondicionAdicional + def._CampoTabla + " = "; }

                        {
                            lcCondicion += _dataAccess.SQLString(lcValor);
                        }


                        lcCondicionAdicional = " and ";
                    }
                }

            }

            return lcCondicion;
        }

        /// <summary>
        /// A vetoed Before event returns false without writing, and an empty query counts as
        /// success without calling the database. The After handler receives the write result, and
        /// its Ok becomes the return value.
        /// </summary>
        public virtual bool _SaveItem(_LinTRel toItem)
        {
            bool lbOk = true;

            if (_onSaveItem != null)
            {
                bool Ok;
                EventArgSaveItem e = new EventArgSaveItem(this, TipoExecute.Before, true, toItem);
                _onSaveItem(ref e);
                Ok = e.Ok;
                e = null;
                if (!Ok) { return false; }
            }

            var lcValores = this.GetQuery_SaveItem(toItem);

            if (!string.IsNullOrWhiteSpace(lcValores))
            {
                lbOk = _dataAccess.ManteTRel_SaveItem(this.GetType(), lcValores);
            }

            if (_onSaveItem != null)
            {
                EventArgSaveItem e = new EventArgSaveItem(this, TipoExecute.After, lbOk, toItem);
                _onSaveItem(ref e);
                lbOk = e.Ok;
                e = null;
            }

            return lbOk;

        }


        /// <summary>
        /// Builds the insert query for the line against _DataBase.
        /// </summary>
        protected string GetQuery_SaveItem(_LinTRel toItem)
        {
            return GetQuery_SaveItem(toItem, _DataBase);
        }


        #endregion function
    }
}
