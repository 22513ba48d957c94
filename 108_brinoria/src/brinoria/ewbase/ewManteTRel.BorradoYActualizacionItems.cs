/*
 * Saves and deletes the detail lines that this maintenance object keeps in `_Items`, by building
 * SQL text and passing it to `_dataAccess`. Reflection reads and writes line properties that are
 * matched to column definitions in `_ListDefCampos`, and key properties of `_Claves`. A line is
 * updated when its key matches a row of `_dtConsultaInicial` or when it appears in `updatedItems`;
 * otherwise it is inserted. Rows of `_dtConsultaInicial` with no matching line are deleted. Each
 * add-on's `_Items` list is expected to line up by index with `_Items`, so the same index is used
 * to reach the add-on line that belongs to a line.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.ewbase
{
    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>, System.Collections.IEnumerable
        where _LinTRel : ILinTRel
        where _ClaveTRel : IClaves
    {
        #region funciones internas de la clase

        /// <summary>
        /// Builds one INSERT statement for a line, adding one column and value for each updatable
        /// field that has a table column and a property on the line.
        /// </summary>
        protected string GetQuery_SaveItem(_LinTRel toItem, string tcYear)
        {
            string lcQuery;
            string lcSeparador = "";
            string lcCampos_Into = " (";
            string lcCampos_Values = " Values (";

            // A database named GESTION, in any letter case, uses the given year; any other
            // database name replaces the year when the target table is resolved.
            tcYear = (_DataBase.ToUpper() == "GESTION") ? tcYear : _DataBase;

            lcQuery = "Insert Into " + _dataAccess.SQLDatabase(tcYear, _Tabla);

            foreach (var item in _ListDefCampos)
            {
                /* Recorremos la lista de campos de linea para generar query de la linea */
                ewCampoTRel loItemField = item.Value;

                if (loItemField._Updatable && !string.IsNullOrWhiteSpace(loItemField._CampoTabla))
                {
                    // The property is looked up on the line's runtime type by the field's
                    // `_Nombre`; when the line has no such property, the field is left out of the
                    // statement.
                    var lo_Value = toItem.GetType().GetProperty(loItemField._Nombre);

                    if (!object.ReferenceEquals(lo_Value, null) && !object.ReferenceEquals(lo_Value, DBNull.Value))
                    {
                        object value = lo_Value.GetValue(toItem, null);

                        // A negative line number means the line has not been numbered yet. If
                        // `MaxLinia` returns 7, the line gets 8, and that number is also written
                        // back to the line object.
                        if (loItemField._Nombre == _cPropLinea && Convert.ToInt32(value) < 0)
                        {
                            int lnMaxima = MaxLinia();
                            lnMaxima++;
                            value = lnMaxima;
                            lo_Value.SetValue(toItem, value, null);
                            
                            // For each add-on, the line at the same index as this line gets the
                            // same new number in every key property marked as a line field, so the
                            // add-on rows point to the saved line.
                            foreach (var loaDdons in _Addons)
                            {
                                dynamic loAddon = loaDdons.Value;
                                int lnIndice = _Items.IndexOf(toItem);
                                LinTRelBase lolinea = loAddon._Items[lnIndice];
                                IClaves loConstrainsLinea = loAddon.GetClaves();
                                foreach (var prop in loConstrainsLinea.GetType().GetProperties())
                                {
                                    ClaveTRel lo_ClaveTRel = ((ClaveTRel)prop.GetValue(loConstrainsLinea, null));

                                    if (lo_ClaveTRel._EsCampoLinea)
                                    {
                                        var lopropLineaAddon = lolinea.GetType().GetProperty(prop.Name);
                                        if (!object.ReferenceEquals(lopropLineaAddon, DBNull.Value) && !object.ReferenceEquals(lopropLineaAddon, null))
                                        {
                                            lopropLineaAddon.SetValue(lolinea, lnMaxima, null);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A key field left null on the line takes the value of the matching
                            // key held in `_Claves`.
                            if (EsCampoClave(loItemField._Nombre) && value == null)
                            {
                                value = GetPropertyValue(_Claves, loItemField._Nombre);
                                value = ((ClaveTRel)value)._Valor;
                            }
                        }

                        if (value == null)
                        {
                            // A value that is still null falls back to the column default given by
                            // `PonerValoresPorDefecto`, so no column is written without a value.
                            value = PonerValoresPorDefecto(loItemField._CampoTabla);
                        }

                        lcCampos_Into += lcSeparador + loItemField._CampoTabla;
                        lcCampos_Values += lcSeparador + _dataAccess.SQLString(value, 0, ' ', false);
                        lcSeparador = ", ";
                    }
                }
            }


            if (!string.IsNullOrWhiteSpace(lcCampos_Into))
            {
                lcCampos_Into += ") ";
                lcCampos_Values += ") ";

                lcQuery += lcCampos_Into + lcCampos_Values;
                return lcQuery += " ; ";
            }

            return string.Empty;
        }

        /// <summary>
        /// Deletes lines from the last one back to the first, so removing a line does not shift the
        /// indexes still to be visited. Because of `&amp;&amp;`, no further lines are deleted after
        /// the first failure.
        /// </summary>
        public virtual bool _DeleteItemAll()
        {
            bool lbOk = true;

            for (int i = this.Count() ; i > 0; i--)
            {
                lbOk = lbOk && this._DeleteItem(_Items[i - 1]);
            }
            return (lbOk);
        }

        /// <summary>
        /// Add-on Before hooks and then the Before event can each cancel the deletion, and the
        /// method returns early without changing the state or refreshing. Otherwise the line is
        /// removed if `_DeleteItemValidate` allows it, a new current line is chosen, the After
        /// hooks run, and the After event decides the result. An exception is logged and the method
        /// returns false.
        /// </summary>
        public virtual bool _DeleteItem(_LinTRel toItem)
        {
            bool lbOk = true;

            try
            {
                /* Llamamos a los addons */
                if (_Addons_DeleteItem(TipoExecute.Before, toItem) == false)
                {
                    return (false);
                }

                /* primeto tratamos los eventos */
                if (_onDeleteItem != null)
                {
                    EventArgDeleteItem _eventPasivo = new EventArgDeleteItem(this, TipoExecute.Before, true, toItem);
                    _onDeleteItem(ref _eventPasivo);
                    if (_eventPasivo.Ok == false)
                    {
                        return (false);
                    }
                }

                // The index is read before removal so that a neighbouring line can become current.
                int lnItem = _Items.IndexOf(toItem);

                if (_DeleteItemValidate(toItem))
                {
                    _Items.Remove(toItem);
                    if (this.updatedItems.Contains(toItem))
                        this.updatedItems.Remove(toItem);
                }
                
                // Example with lines A, B, C: deleting B (index 1) makes C current, and deleting C
                // (index 2) makes B current. Deleting A (index 0), or a line that is not in the
                // list (index -1), leaves no current line even if other lines remain.
                if (_Items.Count > lnItem && lnItem > 0)
                {
                    _CurrentItem = _Items[lnItem];
                }
                else if (lnItem > 0)
                {
                    _CurrentItem = _Items[lnItem - 1];
                }
                else
                {
                    _CurrentItem = default(_LinTRel);
                }

                _Addons_DeleteItem(TipoExecute.After, toItem);

                if (_onDeleteItem != null)
                {
                    EventArgDeleteItem _eventActivo = new EventArgDeleteItem(this, TipoExecute.After, true, toItem);
                    _onDeleteItem(ref _eventActivo);
                    lbOk = _eventActivo.Ok;
                }
            }
            catch (Exception ex)
            {
                _dataAccess.Registrar_Error(ex);
                lbOk = false;
            }

            // This runs even after an exception: the state becomes showing a record when a current
            // line remains, and waiting for a code when none does.
            if (!object.Equals(_CurrentItem, default(_LinTRel)))
            {
                _Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
            }
            else
            {
                _Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
            }

            _Refresh();
            return (lbOk);
        }

        /// <summary>
        /// Returns the highest stored line number among rows that share the current key values,
        /// read with a SELECT of the line column filtered on every other key column. It never
        /// returns less than `MinimoNumeroLinea` minus one.
        /// </summary>
        private int MaxLinia()
        {
            DataTable dtable = new DataTable();
            string lcWhere = "";
            string lcSeparator = "";
            int lnMaxima = 0;
            string lcCampoLinea = "";

            if (!string.IsNullOrWhiteSpace(_cPropLinea))
            {
                foreach (var lo_Propiedad in _Claves.GetType().GetProperties())
                {
                    String lcCampoTabla = "";
                    ewCampoTRel defCampo; //guardamos los campos claves
                    // Each key property is matched to its field definition by name to get the
                    // table column.
                    _ListDefCampos.TryGetValue(lo_Propiedad.Name, out defCampo);

                    lcCampoTabla = defCampo._CampoTabla;
                    ClaveTRel lo_Clave = ((ClaveTRel)lo_Propiedad.GetValue(_Claves, null));

                    // The key marked as the line field gives the column to select and is not used
                    // as a filter.
                    if (lo_Clave._EsCampoLinea)
                    {
                        lcCampoLinea = lcCampoTabla;
                        continue;
                    }

                    if (lo_Clave._EsClave)
                    {
                        lcWhere += lcSeparator + lcCampoTabla + " = " + _dataAccess.SQLString(lo_Clave._Valor, 0, ' ', false);
                        lcSeparator = " And ";
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcWhere = " Where " + lcWhere;
                }

                string lcSql = "Select " + lcCampoLinea + " From " + _dataAccess.SQLDatabase(_DataBase, _Tabla) + lcWhere;

                if (_dataAccess.ManteTRel_MaxLinea(this.GetType(), lcSql, ref dtable))
                {
                    if (dtable.Rows.Count > 0 && dtable.Rows[0][lcCampoLinea] != null)
                    {
                        // `DataTable.Compute` takes the maximum over every row returned, not only
                        // the first row.
                        lnMaxima = Convert.ToInt32(dtable.Compute("Max(" + lcCampoLinea + ")", string.Empty));
                    }
                }
            }

            // Example: with a minimum of 100 and a stored maximum of 5, the result is 99, so the
            // next line is numbered 100. When `_cPropLinea` is empty, only this floor applies.
            if (MinimoNumeroLinea > 0 && lnMaxima < (MinimoNumeroLinea - 1))
            {
                lnMaxima = MinimoNumeroLinea - 1;
            }

            _DisposeDatatable(dtable);
            return lnMaxima;
        }

        /// <summary>
        /// Accepts every deletion; an override can return false to keep the line in the list.
        /// </summary>
        protected virtual bool _DeleteItemValidate(_LinTRel toItem)
        {
            return (true);
        }

        /// <summary>
        /// Deletes all rows loaded by `_dtConsultaInicial` with one DELETE statement. For each
        /// loaded row, its key columns are joined with And inside parentheses, and the groups are
        /// joined with Or. For example, two rows with keys A and B give `(A = 1 And B = 2) Or (A =
        /// 1 And B = 3)`.
        /// </summary>
        protected virtual bool _BorrarTodosRegistros()
        {
            bool _ok = true;

            string lcWhere = "";
            string lcSeparador1 = "";
            string lcParentesis = "";

            string lcSeparador3 = "";
            
            // With no loaded rows, nothing is deleted; only the state is reset to waiting for a
            // code.
            if (_dtConsultaInicial == null)
            {
                _Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                return (true);
            }

            var propiedades = _Claves.GetType().GetProperties();

            foreach (DataRow loRow in _dtConsultaInicial.Rows)
            {
                lcParentesis = "";
                lcWhere += lcSeparador1;
                lcSeparador3 = "";
                foreach (var prop in propiedades)
                {
                    String lcCampoTabla = "";
                    ewCampoTRel defCampo;
                    _ListDefCampos.TryGetValue(prop.Name, out defCampo);
                    
                    lcCampoTabla = defCampo._CampoTabla;

                    ClaveTRel lo_Propiedad = ((ClaveTRel)prop.GetValue(_Claves, null));

                    if (lo_Propiedad._EsClave)
                    {
                        if (string.IsNullOrWhiteSpace(lcParentesis))
                        {
                            lcParentesis = " (";
                            lcWhere += lcParentesis;
                        }

                        lcWhere += lcSeparador3 + lcCampoTabla + " = " + _dataAccess.SQLString(loRow[lcCampoTabla], 0, ' ', false);
                        lcSeparador3 = " And ";
                    }
                }

                // The Or separator is set only after a group has been written, so the first group
                // has no leading Or.
                if (!string.IsNullOrWhiteSpace(lcParentesis))
                {
                    lcWhere += ") ";
                    lcSeparador1 = " Or ";
                }
            }

            if (!string.IsNullOrWhiteSpace(lcWhere))
            {
                lcWhere = "Delete From " + _dataAccess.SQLDatabase(_DataBase, _Tabla) + " Where " + lcWhere;

                _ok = _dataAccess.ManteTRel_BorrarTodosRegistros(this.GetType(), lcWhere);
            }

            // After the delete, there is no current line and the state is waiting for a code,
            // whatever the result of the delete.
            _CurrentItem = default(_LinTRel);

            _Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
            _Refresh();
            return (_ok);
        }

        /// <summary>
        /// Deletes the single table row that matches the key clause `_ClaveRegistro` builds from a
        /// loaded row. When that clause is empty, nothing is run and the result is true.
        /// </summary>
        protected virtual bool _BorrarRegistro(DataRow dataroweliminar)
        {
            bool _ok = true;

            string lcWhere = "";

            lcWhere = _ClaveRegistro(dataroweliminar, false);

            if (!string.IsNullOrWhiteSpace(lcWhere))
            {

                lcWhere = "Delete From " + _dataAccess.SQLDatabase(_DataBase, _Tabla) + " Where " + lcWhere;

                _ok = _dataAccess.ManteTRel_BorrarRegistroDataRow(this.GetType(), lcWhere);
            }

            return (_ok);
        }

        /// <summary>
        /// Works like the overload for a loaded row, but builds the key clause from a line object.
        /// </summary>
        protected virtual bool _BorrarRegistro(_LinTRel loItem)
        {
            bool _ok = true;

            string lcWhere = "";

            lcWhere = _ClaveRegistro(loItem, false);

            if (!string.IsNullOrWhiteSpace(lcWhere))
            {

                lcWhere = "Delete From " + _dataAccess.SQLDatabase(_DataBase, _Tabla) + " Where " + lcWhere;

                _ok = _dataAccess.ManteTRel_BorrarRegistroLinTRel(this.GetType(), lcWhere);
            }

            return (_ok);
        }

        private string _GetLinTRelGuidID(_LinTRel loItem)
        {
            return "";
        }

        /// <summary>
        /// Writes every full line, updating rows already stored or already saved in this session
        /// and inserting the rest. Lines that are not full are not saved, and their add-on lines
        /// are dropped; each add-on list is already short by the lines dropped before, so the
        /// add-on line of a line is found that many places before the line's own index.
        /// </summary>
        protected virtual bool _Actualizar_Registros_Tabla()
        {
            bool lbOk = true;
            int lnQuitadas = 0;
            foreach (_LinTRel loItem in _Items)
            {
                if (Fila_Plena(loItem))
                {
                    string lcWhere = _ClaveRegistro(loItem, false);

                    // A line saved earlier in this session through `_UpdateItem` is in
                    // `updatedItems`, so it is updated even though `_dtConsultaInicial` does not
                    // contain it.
                    if ((_dtConsultaInicial != null && _dtConsultaInicial.Select(lcWhere).Count() > 0) || updatedItems.Contains(loItem))
                    {
                          // `lbOk` is placed last in the expression so that a failure does not
                          // stop later lines from being written.
                          lbOk = _Actualizar_Registro_Tabla(loItem) && lbOk;
                    }
                    else
                    {
                        lbOk = _SaveItem(loItem) && lbOk;
                    }
                }
                else
                {
                    foreach (var loaDdons in _Addons)
                    {
                        int lnIndice = _Items.IndexOf(loItem) - lnQuitadas;
                        dynamic loAddon = loaDdons.Value;
                        if (loAddon._Items.Count > lnIndice)
                        {
                            loAddon._Items.RemoveAt(lnIndice);
                        }
                    }
                    lnQuitadas++;
                }
            }

            // Every loaded row whose key, built with the `true` flag, matches no line still in
            // `_Items` is deleted from the table. Lines that are not full still count here, so
            // their stored rows are kept.
            if (_dtConsultaInicial != null && _dtConsultaInicial.Rows.Count > 0)
            {
                List<string> localCatchlinias = new List<string>();
                foreach (var item in _Items)
                {
                    localCatchlinias.Add(_ClaveRegistro(item, true));
                }
                foreach (DataRow lorow in _dtConsultaInicial.Rows)
                {
                    string whereConfirm = _ClaveRegistro(lorow, true);
                    if (!localCatchlinias.Contains(whereConfirm))
                    {
                        lbOk = _BorrarRegistro(lorow) && lbOk;
                    }
                }
            }

            if (ewMante.lActivoLogController)
            {
                // When logging is active, the property values taken at the start are passed to the
                // log together with the current values of all lines.
                _lLog = _LogController()?._Log(this, _dicGetPropiedadesInicio, _GetPropiedades(_Items));
            }

            return lbOk;
        }
        #endregion


        #region funciones publicas de la clase

        /// <summary>
        /// Replaces the data access object used by every query in this class.
        /// </summary>
        public void _ActualizarAccesoDatos(IBaseDA baseDA)
        {
            _dataAccess = baseDA;
        }

        /// <summary>
        /// A line that is no longer in `_Items` is deleted from the table. A full line is updated
        /// or inserted, and an inserted line is added to `updatedItems` so that later calls update
        /// it. A line that is in the list but not full returns false and nothing is written.
        /// </summary>
        public bool _UpdateItem(_LinTRel item)
        {
            bool lbOk = false;
            if(!_Items.Contains(item))
            {
                lbOk = _BorrarRegistro(item);
            }
            else if (item.Fila_Plena())
            {
                string lcWhere;
                lcWhere = _ClaveRegistro(item, false);

                if ((_dtConsultaInicial != null && _dtConsultaInicial.Select(lcWhere).Count() > 0) || updatedItems.Contains(item))
                {
                    lbOk = _Actualizar_Registro_Tabla(item);
                }
                else
                {
                    lbOk = _SaveItem(item);
                    if (lbOk)
                        updatedItems.Add(item);
                }

            }
            return lbOk;
        }

        /// <summary>
        /// Returns the width of a column, taken from the table schema information that
        /// `_dataAccess` provides.
        /// </summary>
        public int _LenCamp(string database, string table, string field)
        {
            // FIELD LEN RELATED

            brinoria.db.DB._TableInformationSchema loDB = (brinoria.db.DB._TableInformationSchema)_dataAccess.TablesInformationSchema(database, table);

            return loDB._Anchura(field);
        }
        #endregion
    }
}
