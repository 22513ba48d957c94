/*
 * Keeps a browser grid's query results, multiple selection and filters in step. MontarGrid runs
 * the query on browserdata, binds the resulting DataTable, puts a custom check-box column in place
 * of the "selected" column, and hides and titles the other columns. Each checked or unchecked row
 * is filed by its composite key in _Codigo_List or _Codigo_List_Desmarcado; a key is taken out of
 * one dictionary when it is put in the other. Filtrar joins the WHERE fragments of the FrameFilter
 * controls in ewpanelFiltros. It then either re-runs the query or sets a RowFilter on the custom
 * DataTable, and puts the focus back on a visible cell. OpcionesConfiguracion_Guardar writes the
 * window size, splitter position and options to browserProperties and browserExtPos, with the
 * properties also stored as XML.
 */
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.formul.UserControls
{
    public partial class BrowserUserControl : UserControl, brinoria.interficies.IBrowserUIExtended
    {
        #region Métodos Propios
        /// <summary>
        /// Files one row whose check box changed. A checked key goes into _Codigo_List and leaves
        /// _Codigo_List_Desmarcado, and an unchecked key does the reverse. The value stored is
        /// either a display name or the whole DataRow.
        /// </summary>
        private void Actualizar_Seleccion_Multiple(DataRow datarow)
        {
            int lnRegistrosRepes = 0;

            // The first field of _Campo_Predet is the fallback column for the display name when
            // the row has no NOMBRE column.
            string[] lcCampoclave = browserdata._Campo_Predet.Split(',');
            // The row must have a "selected" column, and its boolean picks which dictionary gets
            // the key.
            if (Convert.ToBoolean(datarow["selected"]))
            {
                //Añadimos el código resultante en un diccionario para tenerlo en cuenta en la selección múltiple.
                string tcKey = _ObtenerClave(datarow);

                // A key that is already present is not added again, since Dictionary.Add throws
                // ArgumentException on a duplicate key.
                if (!_Codigo_List.Keys.Contains(tcKey))
                {
                    //Si no hemos personalizado la carga de datos, añadimos nombre + Código
                    if ((browserdata._DatatablePersonalizado == null) && (browserdata._Clave != "ano"))
                    {
                        // This branch runs only when there is no custom DataTable and _Clave is
                        // not "ano"; otherwise the whole DataRow is stored. The name comes from
                        // NOMBRE, then from the first _Campo_Predet field, then from the row's
                        // first column. For example, with no NOMBRE column and _Campo_Predet
                        // "codigo,descripcion", the value of codigo is stored.
                        string lcNombre = datarow.Table.Columns.Contains("NOMBRE") ? Convert.ToString(datarow["NOMBRE"]) : datarow.Table.Columns.Contains(lcCampoclave[0]) ? Convert.ToString(datarow[lcCampoclave[0]]) : Convert.ToString(datarow[0]);
                        _Codigo_List.Add(_ObtenerClave(datarow), lcNombre);
                    }
                    else
                    {
                        // si hemos personalizado la carga de datos ponemos toda la fila
                        _Codigo_List.Add(_ObtenerClave(datarow), datarow);
                    }
                }
                else
                {
                    lnRegistrosRepes++;
                }
                //Eliminamos el registro si estaba dentro del diccionario del registros desmarcados
                if (_Codigo_List_Desmarcado.Keys.Contains(tcKey))
                {
                    // Taking the key out of the unchecked list keeps the two dictionaries
                    // disjoint.
                    _Codigo_List_Desmarcado.Remove(tcKey);
                    lnRegistrosRepes--;
                }
            }
            else
            {
                //Añadimos el código resultante en un diccionario para tenerlo en cuenta en la selección múltiple.
                string tcKey = _ObtenerClave(datarow);

                // This mirrors the checked path, but the "ano" exception does not apply here: a
                // name string is stored whenever there is no custom DataTable.
                if (!_Codigo_List_Desmarcado.Keys.Contains(tcKey))
                {
                    //Si no hemos personalizado la carga de datos, añadimos nombre + Código
                    if ((browserdata._DatatablePersonalizado == null))
                    {
                        // Same name choice as on the checked path: NOMBRE, then the first
                        // _Campo_Predet field, then column 0.
                        string lcNombre = datarow.Table.Columns.Contains("NOMBRE") ? Convert.ToString(datarow["NOMBRE"]) : datarow.Table.Columns.Contains(lcCampoclave[0]) ? Convert.ToString(datarow[lcCampoclave[0]]) : Convert.ToString(datarow[0]);
                        _Codigo_List_Desmarcado.Add(_ObtenerClave(datarow), lcNombre);
                    }
                    else
                    {
                        // si hemos personalizado la carga de datos ponemos toda la fila
                        _Codigo_List_Desmarcado.Add(_ObtenerClave(datarow), datarow);

                    }
                }
                else
                {
                    lnRegistrosRepes++;
                }

                //Eliminamos el registro si estaba dentro del diccionario del registros seleccionados
                if (_Codigo_List.Keys.Contains(tcKey))
                {
                    // A row that is unchecked again leaves the selection, so consumers of
                    // _Codigo_List no longer see it.
                    _Codigo_List.Remove(tcKey);
                    lnRegistrosRepes--;
                }
                //Controlamos la caption
                if ((_Codigo_List.Count > 0) && (_Codigo_List.Count == NumeroRegistrosTotales() && browserdata._Clave.Split(',').Length == 1))
                {
                    // The full-selection flag is set only when the selected count equals the
                    // retrieval cap from NumeroRegistrosTotales and the key has a single column.
                    // For example, with a cap of 500 and 500 keys selected under _Clave "codigo",
                    // the flag is set and the key range is recorded.
                    int lnIndexColClave = _Obtener_Indice_Columna_Clave();
                    _lTodoSeleccionado = true;
                    // Max and Min compare the key cells as strings with the default comparer, so
                    // the range follows text order, not numeric order.
                    _cMaximo = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToString(r.Cells[lnIndexColClave].Value));
                    _cMinimo = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToString(r.Cells[lnIndexColClave].Value));
                }
            }
        }

        /// <summary>
        /// Sweeps every grid row and files it the same way Actualizar_Seleccion_Multiple does, then
        /// clears each checked box once its key is recorded. It does nothing unless
        /// _Seleccion_Multiple is set.
        /// </summary>
        private void Procesar_Resultados_Seleccion_Multiple()
        {
            if (_Seleccion_Multiple)
            {
                int lnIndexColClave = 0;

                int lnRegistrosRepes = 0;

                // The grid's DataSource must be a DataTable, and its columns decide which column
                // gives the display name for every row.
                DataTable dataTable = (DataTable)ewdataGridViewDades.DataSource;
                string[] lcCampoclave = browserdata._Campo_Predet.Split(',');
                foreach (DataGridViewRow dr in ewdataGridViewDades.Rows)
                {
                    //Añadimos el código resultante en un diccionario para tenerlo en cuenta en la selección múltiple.
                    if (Convert.ToBoolean(dr.Cells["selected"].Value))
                    {
                        // Each grid row must be bound to a DataRowView, and the underlying DataRow
                        // supplies the key through _ObtenerClave.
                        DataRow datarow = (dr.DataBoundItem as DataRowView).Row;
                        string tcKey = _ObtenerClave(datarow);
                        if (!_Codigo_List.Keys.Contains(tcKey))
                        {
                            //Si no hemos personalizado la carga de datos, añadimos nombre + Código
                            if ((browserdata._DatatablePersonalizado == null) && (browserdata._Clave != "ano"))
                            {
                                string lcNombre = dataTable.Columns.Contains("NOMBRE") ? Convert.ToString(datarow["NOMBRE"]) : dataTable.Columns.Contains(lcCampoclave[0]) ? Convert.ToString(datarow[lcCampoclave[0]]) : Convert.ToString(datarow[0]);
                                _Codigo_List.Add(_ObtenerClave(datarow), lcNombre);
                            }
                            else
                            {
                                // si hemos personalizado la carga de datos ponemos toda la fila
                                _Codigo_List.Add(_ObtenerClave(datarow), datarow);

                            }
                        }
                        else
                        {
                            lnRegistrosRepes++;
                        }
                        //Eliminamos el registro si estaba dentro del diccionario del registros desmarcados
                        if (_Codigo_List_Desmarcado.Keys.Contains(tcKey))
                        {
                            _Codigo_List_Desmarcado.Remove(tcKey);
                            lnRegistrosRepes--;
                        }
                        // After this point the selection is held by _Codigo_List, not by the grid
                        // cell, which now shows unchecked.
                        dr.Cells["selected"].Value = false;
                    }
                    else
                    {
                        //Añadimos el código resultante en un diccionario para tenerlo en cuenta en la selección múltiple.
                        DataRow datarow = (dr.DataBoundItem as DataRowView).Row;
                        string tcKey = _ObtenerClave(datarow);
                        // Every row left unchecked, including rows never touched, lands in
                        // _Codigo_List_Desmarcado.
                        if (!_Codigo_List_Desmarcado.Keys.Contains(tcKey))
                        {
                            //Si no hemos personalizado la carga de datos, añadimos nombre + Código
                            if ((browserdata._DatatablePersonalizado == null))
                            {
                                string lcNombre = dataTable.Columns.Contains("NOMBRE") ? Convert.ToString(datarow["NOMBRE"]) : dataTable.Columns.Contains(lcCampoclave[0]) ? Convert.ToString(datarow[lcCampoclave[0]]) : Convert.ToString(datarow[0]);
                                _Codigo_List_Desmarcado.Add(_ObtenerClave(datarow), lcNombre);
                            }
                            else
                            {
                                // si hemos personalizado la carga de datos ponemos toda la fila
                                _Codigo_List_Desmarcado.Add(_ObtenerClave(datarow), datarow);

                            }
                        }
                        else
                        {
                            lnRegistrosRepes++;
                        }

                        //Eliminamos el registro si estaba dentro del diccionario del registros seleccionados
                        if (_Codigo_List.Keys.Contains(tcKey))
                        {
                            _Codigo_List.Remove(tcKey);
                            lnRegistrosRepes--;
                        }
                    }
                }
                // The full-selection check runs once after the sweep, with the same single-key and
                // cap conditions as in Actualizar_Seleccion_Multiple.
                if ((_Codigo_List.Count > 0) && (_Codigo_List.Count == NumeroRegistrosTotales() && browserdata._Clave.Split(',').Length == 1))
                {
                    lnIndexColClave = _Obtener_Indice_Columna_Clave();
                    _lTodoSeleccionado = true;
                    _cMaximo = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToString(r.Cells[lnIndexColClave].Value));
                    _cMinimo = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToString(r.Cells[lnIndexColClave].Value));
                }
            }

        }

        /// <summary>
        /// Narrows the Int64 retrieval cap to int by clamping. For example, 5,000,000,000 returns
        /// 2,147,483,647, while 300 returns 300; without the clamp Convert.ToInt32 would throw
        /// OverflowException.
        /// </summary>
        private int NumeroRegistrosTotales()
        {
            Int64 tnValue = browserdata._MaximoDeRowsRecuperados;
            if (tnValue > Convert.ToInt64(int.MaxValue))
            {
                return int.MaxValue;
            }
            return Convert.ToInt32(tnValue);
        }

        // Obtener el indice de la columna clave
        private int _Obtener_Indice_Columna_Clave(bool tlGridView = true)
        {
            // Returns 0 when neither "codigo" nor the first _Clave field is a grid column, and
            // always returns 0 when tlGridView is false.
            int lnIndexColClave = 0;
            string lcClaveColumna = string.Empty;
            if (tlGridView)
            {
                // A grid column named "codigo" takes priority over the _Clave fields.
                if (ewdataGridViewDades.Columns.Contains("codigo"))
                {
                    lnIndexColClave = ewdataGridViewDades.Columns["codigo"].Index;
                }
                else
                {
                    // Only the first key field is tried; with _Clave "empresa,codigo" only
                    // "empresa" is looked up.
                    string[] colClaves = browserdata._Clave.Split(',');
                    if (colClaves.Length > 0)
                    {
                        lcClaveColumna = colClaves[0];
                    }
                    if (ewdataGridViewDades.Columns.Contains(lcClaveColumna))
                    {
                        lnIndexColClave = ewdataGridViewDades.Columns[lcClaveColumna].Index;
                    }
                    else
                    {
                        lnIndexColClave = 0;
                    }
                }
            }

            return lnIndexColClave;
        }

        // Obtener el código de la fila actual del datagrid
        public string _ObtenerClaveCurrentRow()
        {
            // Returns an empty string when the grid has no current row, such as after an empty
            // result.
            string tcKey = string.Empty;
            DataRow tdRow = null;
            if (ewdataGridViewDades.CurrentRow != null)
            {
                // The current row must be bound to a DataRowView so that its DataRow can be keyed.
                tdRow = ((DataRowView)ewdataGridViewDades.CurrentRow.DataBoundItem).Row;
            }
            if (tdRow != null)
            {
                tcKey = _ObtenerClave(tdRow);
            }

            return tcKey;
        }

        // Obtener el código de la Consulta
        public string _ObtenerClave(DataRow tdrRow)
        {
            // Builds a composite key by joining the text of each key column, trimmed at the end,
            // with "|". For _Clave "empresa, codigo" and values "01  " and "A7", the key is
            // "01|A7". A DBNull cell adds empty text.
            string tcKey = string.Empty;
            string tcKeyOld = string.Empty;
            string tcSeparador = "";

            string[] tcClaves;
            //claves -> la columna/s que hay que devolver (clave)
            if (string.IsNullOrWhiteSpace(browserdata._ClavePrimaria))
            {
                tcClaves = browserdata._Clave.Split(',');
            }
            else
            {
                //claveprimaria -> el resultado que realmente busco (caso en el cual la clave es un predeterminado de un campo)
                tcClaves = browserdata._ClavePrimaria.Split(',');
            }
            if (tcClaves.Length == 0)
            {
                return tcKey;
            }
            for (int i = 0; i < tcClaves.Length; i++)
            {
                tcKeyOld = tcKey;
                // Names are trimmed before lookup, so spaces after the commas are allowed. A name
                // missing from the table gives IndexOf -1, and GetValue(-1) then throws
                // IndexOutOfRangeException.
                tcKey = tcKeyOld + tcSeparador + Convert.ToString(tdrRow.ItemArray.GetValue(tdrRow.Table.Columns.IndexOf(tcClaves[i].Trim()))).TrimEnd();
                // The separator is empty only for the first column, so the key never starts with
                // "|".
                tcSeparador = "|";
            }

            return tcKey;
        }

        // Reset a los filtros existentes
        private void ResetFiltros(bool lAvisarExistenFiltrosPermanentes = false, bool lBorrarPermanentes = false)
        {
            // Does nothing while the control is loading or when resetFiltros is false.
            if (isLoading || !resetFiltros)
            {
                return;
            }
            // The generic search text is cleared along with the filter frames.
            ewtextboxGenericSearch.Text = "";
            bool lAvisado = false;
            foreach (Control cControl in ewpanelFiltros.Controls)
            {
                // The exact type is compared, so controls of a type derived from FrameFilter are
                // not reset here.
                if (cControl.GetType() == typeof(FrameFilter))
                {
                    FrameFilter myFrame = (FrameFilter)cControl;
                    // Permanent filters are kept unless lBorrarPermanentes is true. The warning
                    // about kept filters appears at most once per call, tracked by lAvisado.
                    if (lBorrarPermanentes || !myFrame._FiltroPermanente)
                    {
                        myFrame._Reset(true, true, lBorrarPermanentes);
                    }
                    else if (lAvisarExistenFiltrosPermanentes && !lAvisado)
                    {
                        FUNCTIONS._MessageBox("Existen filtros con configuración guardada que no se eliminarán automáticamente. Para borrarlos manualmente, pulsa el icono verde situado junto al nombre del filtro.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        lAvisado = true;
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(ewtextboxGenericSearch.Text))
            {
                // Stop followed by Start restarts the timer's countdown, so the query runs once
                // after the interval even if a run was already pending.
                timerExecutaConsulta.Stop();
                timerExecutaConsulta.Start();
            }
            _Reorder_PanelFiltros();
            MostrarInfoRegistros();
        }

        // Incluir columnas no visibles en el datagridview
        private void IncluirCamposNoVisibles()
        {
            // Adds to _BrowserData._Campos each field of _Campos_No_Visibles that it does not
            // already list, so hidden fields are still fetched. The check ignores case and
            // surrounding spaces. For example, _Campos "codigo, nombre" with hidden "Nombre,
            // precio" appends ",precio". A repeated call adds nothing more.
            string lcCamposExtra = "";
            if (!string.IsNullOrWhiteSpace(_Campos_No_Visibles))
            {
                List<string> lCamposNoVisibles = _Campos_No_Visibles.ToLower().Split(',').Select(p => p.Trim()).ToList();
                List<string> lcCamposGridOrigen = _BrowserData._Campos.ToLower().Split(',').Select(p => p.Trim()).ToList();

                foreach (string lcCampoNoVisible in lCamposNoVisibles)
                {
                    if (!lcCamposGridOrigen.Contains(lcCampoNoVisible))
                    {
                        // Fields are appended in their lower-cased form.
                        lcCamposExtra += "," + lcCampoNoVisible;
                    }
                }
            }
            _BrowserData._Campos += lcCamposExtra;
        }

        //Monta el grid
        private void MontarGrid(string titulocampos)
        {
            // Layout is suspended while the columns are rebuilt and resumed before the table is
            // passed to AsignarResultadoGrid.
            ewdataGridViewDades.SuspendLayout();
            string lcConditionOriginal = browserdata._Condicion;
            // With _CondicionAutomatica set, "1 = 0" is added to the condition; it is false for
            // every row, so only the column structure comes back. The original condition is
            // restored straight after the query runs.
            if (!string.IsNullOrWhiteSpace(_CondicionAutomatica))
            {
                if (!string.IsNullOrWhiteSpace(browserdata._Condicion))
                {
                    browserdata._Condicion = " ( " + browserdata._Condicion + " ) " +
                                             "And 1 = 0 ";
                }
                else
                {
                    browserdata._Condicion = " 1 = 0 ";
                }
            }
            browserdata._Execute("");
            DataTable dtResultado = browserdata._Resultado;
            browserdata._Condicion = lcConditionOriginal;

            if (_Seleccion_Multiple)
            {
                // The prefix keeps the titles aligned by position: the first title goes to the
                // "selected" column and the rest go to the data columns in order.
                titulocampos = "Sel., " + titulocampos; //Sel, abreviación de seleccionar
            }
            string[] campostitulos = titulocampos.Split(',');

            int contabletitulos = 0;
            ewdataGridViewDades.Columns.Clear();
            ewdataGridViewDades.DataSource = dtResultado;

            MostrarColumnaImagen();

            //Creamos la columna de seleccionar
            if (_Seleccion_Multiple)
            {
                ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumnSelected = new ewDataGridViewCheckBoxColumn();

                DataGridViewColumn dataGridViewColumnSelected = ewdataGridViewDades.Columns["selected"];
                dataGridViewColumnSelected.Width = ewDataGridViewCheckBoxColumnSelected.Width + 40;
                dataGridViewColumnSelected.MinimumWidth = ewDataGridViewCheckBoxColumnSelected.MinimumWidth + 40;

                TraspasarValoresPropiedades(dataGridViewColumnSelected, ewDataGridViewCheckBoxColumnSelected);
                // The index is read before Remove so that Insert puts the new column exactly where
                // the old one was.
                int index = ewdataGridViewDades.Columns["selected"].Index;
                ewdataGridViewDades.Columns.Remove(dataGridViewColumnSelected);
                ewdataGridViewDades.Columns.Insert(index, ewDataGridViewCheckBoxColumnSelected);

                // Sets the header image of the new check-box column from the select-all check box.
                ControlSeleccion(); //Implemento el control de la seleccion en la cabcera del gridview
            }

            //Añadimos los titulos de las columnas
            foreach (DataGridViewColumn lColumnGrid in ewdataGridViewDades.Columns)
            {
                // Only data-bound columns are handled and counted. The image columns added by
                // MostrarColumnaImagen have no DataPropertyName, so they are skipped.
                if (!string.IsNullOrWhiteSpace(lColumnGrid.DataPropertyName))
                {
                    bool lVisible = true;
                    DataColumn dataColumn = dtResultado.Columns[lColumnGrid.DataPropertyName];
                    // The grid column's Tag is copied once into the DataColumn's "showimagecolumn"
                    // extended property.
                    if (!dataColumn.ExtendedProperties.Contains("showimagecolumn"))
                    {
                        dataColumn.ExtendedProperties.Add("showimagecolumn", lColumnGrid.Tag);
                    }

                    // Names starting with "___" are hidden: "___id" is hidden, but a name of
                    // exactly "___" is not, since its length is 3.
                    if (dataColumn.ColumnName.Length > 3 && dataColumn.ColumnName.Substring(0, 3) == "___")
                    {
                        lVisible = false;
                    }
                    if (EsCampoNoVisible(dataColumn.ColumnName.ToUpper().Trim()))
                    {
                        lVisible = false;
                    }

                    if (!lVisible)
                    {
                        lColumnGrid.Visible = false;
                    }
                    else
                    {
                        string lcTitulo = "";
                        // Positional titles are used while they last. Past the end of the list, or
                        // with a custom query, the title comes from _ColumnsConfig or from the
                        // column name with underscores turned into spaces, so "fecha_alta" becomes
                        // "fecha alta".
                        if ((campostitulos.Length <= contabletitulos) || (!string.IsNullOrWhiteSpace(browserdata._ConsultaPersonalizada)))
                        {
                            System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                            string lcTitul = ti.ToTitleCase(lColumnGrid.Name.ToLower());
                            if (browserdata._ColumnsConfig != null)
                            {
                                lcTitul = browserdata._ColumnsConfig._GetCaption(lColumnGrid.Name);
                            }
                            else
                            {
                                lcTitul = ti.ToTitleCase(lColumnGrid.Name.ToLower());
                                lcTitul = lColumnGrid.Name.Trim().Replace("_", " ");
                            }
                            // The "selected" column is titled "Sel.", matched regardless of case.
                            if (string.Compare("selected", lcTitul, true) == 0)
                            {
                                lcTitulo = "Sel.";
                            }
                            else
                            {
                                lcTitulo = lcTitul;
                            }
                        }
                        else
                        {
                            // contabletitulos also advances for hidden columns, so the title list
                            // needs a placeholder entry for each hidden column in its position.
                            lcTitulo = campostitulos[contabletitulos].Trim();
                        }

                        // Header sorting stays enabled only when the grid shows a custom
                        // DataTable.
                        if (_Browser._BrowserData._DatatablePersonalizado == null)
                        {
                            lColumnGrid.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        dataColumn.Caption = lcTitulo;
                        lColumnGrid.HeaderText = dataColumn.Caption;
                        // Integer and decimal columns are right-aligned. Decimals use "#,#0.00",
                        // so 1234.5 shows as 1,234.50 in a culture with comma grouping and a
                        // period decimal point.
                        switch (dataColumn.DataType.Name.ToLower())
                        {
                            case "int":
                            case ("int16"):
                            case ("int32"):
                            case ("int64"):
                                lColumnGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                lColumnGrid.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                break;
                            case "decimal":
                                lColumnGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                lColumnGrid.DefaultCellStyle.Format = "#,#0.00";
                                lColumnGrid.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                break;
                            case "boolean":
                            case "bool":
                                lColumnGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                lColumnGrid.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                break;
                            default:
                                lColumnGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                lColumnGrid.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                break;
                        }
                    }
                    if (browserdata._ColumnsConfig != null)
                    {
                        // The format from _ColumnsConfig is applied after the type switch, so it
                        // overrides the decimal format set there.
                        lColumnGrid.DefaultCellStyle.Format = browserdata._ColumnsConfig._GetFormat(lColumnGrid.Name);
                    }
                    // Only the "selected" column stays editable.
                    lColumnGrid.ReadOnly = lColumnGrid.Name != "selected";
                    contabletitulos++;
                }
            }
            ewdataGridViewDades.ResumeLayout();

            AsignarResultadoGrid(dtResultado);
        }

        private void TraspasarValoresPropiedades(object objOrigen, object objDestino)
        {
            Type mioriType = objOrigen.GetType();
            Type mideType = objDestino.GetType();
            PropertyInfo[] oriPropInfo = mioriType.GetProperties();
            for (int i = 0; i < oriPropInfo.Length; i++)
            {
                PropertyInfo pInfo = oriPropInfo[i];
                PropertyInfo pInfoDest = mideType.GetProperty(pInfo.Name);
                if (pInfoDest != null)
                {
                    if (pInfo.CanRead && pInfoDest.CanWrite)
                    {
                        object propValue = pInfo.GetValue(objOrigen, null);
                        pInfoDest.SetValue(objDestino, propValue, null);
                    }
                }
            }
        }

        //Control de la seleccion en la cabecera de la columna
        private void ControlSeleccion()
        {
            if (_Seleccion_Multiple)
            {
                // The cast needs the "selected" column to be the ewDataGridViewCheckBoxColumn
                // installed by MontarGrid. The header image and Tag follow ewcheckboxSelTodosCap.
                ewDataGridViewCheckBoxColumn column = (ewDataGridViewCheckBoxColumn)ewdataGridViewDades.Columns["selected"];
                if (ewcheckboxSelTodosCap.Checked)
                {
                    column._ColumnHeaderImage = Resources._checked;
                    column.Tag = "checked";
                }
                else
                {
                    column._ColumnHeaderImage = Resources._unchecked;
                    column.Tag = "unchecked";
                }
            }
        }

        //Indica si el campo es un campo de los que se pueden ver o no
        private bool EsCampoNoVisible(string nomcampo)
        {
            // A field is hidden when its name is in lcCamposNoVisibles, or when
            // _cCampos_No_Visibles contains " AS NAME,", " AS NAME " or ".NAME", all compared in
            // upper case. For example, "TOTAL" matches "sum(x) AS total, t.precio".
            return lcCamposNoVisibles.Contains(nomcampo.ToUpper().Trim()) || _cCampos_No_Visibles.ToUpper().IndexOf(" AS " + nomcampo.ToUpper() + ",") >= 0 || _cCampos_No_Visibles.ToUpper().IndexOf("." + nomcampo.ToUpper()) >= 0 || (_cCampos_No_Visibles.ToUpper().IndexOf(" AS " + nomcampo.ToUpper() + " ") >= 0);
        }

        //Se redimensionan las columnas a su longitud correcta
        private void ResizeColumns()
        {
            // noresizecolumns stays true for the whole resize and is set back to false at the end.
            noresizecolumns = true;
            int i = 0;
            foreach (DataGridViewColumn c in ewdataGridViewDades.Columns)
            {
                if (c.Visible)
                {
                    // AllCells measures the content width; switching back to None keeps that width
                    // fixed from then on.
                    c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    int widthcalc = c.Width;
                    c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    c.Width = widthcalc;
                    // Visible columns get consecutive display positions, starting at 0.
                    c.DisplayIndex = i;
                    i++;
                }
            }
            DataGridViewColumn c2 = ewdataGridViewDades.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            if (c2 != null)
            {
                // The last visible column keeps at least the width of its header text, with a
                // floor of 60 px.
                int header = Convert.ToInt32(TextRenderer.MeasureText(c2.HeaderText, c2.DefaultCellStyle.Font).Width);
                if (header < 60)
                {
                    header = 60;
                }
                int vtotalwith = ewdataGridViewDades.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
                if (vtotalwith < (ewdataGridViewDades.ClientSize.Width - SystemInformation.VerticalScrollBarWidth))
                {
                    // Spare client width goes to the last visible column. For example, with a
                    // client width of 800, a scrollbar width of 17 and a total of 600, the column
                    // grows by 800 - 17 - 600 - 2 = 181.
                    c2.Width = c2.Width + (ewdataGridViewDades.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - vtotalwith) - 2;
                }
                if (c2.Width < header)
                {
                    c2.Width = header;
                }
            }
            noresizecolumns = false;
        }

        private void MostrarColumnaImagen()
        {
            // For each key column named in _ColumnsImageField, hides the data column and inserts
            // an image column named key + "img" at its display position, with the mapping's value
            // as the header. The existence check stops repeat calls from adding duplicates.
            if (_ColumnsImageField != null)
            {
                foreach (KeyValuePair<string, string> myColumn in _ColumnsImageField)
                {
                    if (ewdataGridViewDades.Columns.Contains(myColumn.Key) && !ewdataGridViewDades.Columns.Contains(myColumn.Key + "img"))
                    {
                        DataGridViewColumn gridColumn = ewdataGridViewDades.Columns[myColumn.Key];
                        gridColumn.Visible = false;
                        ewDataGridViewImageColumn myImage = new ewDataGridViewImageColumn();
                        myImage.Name = myColumn.Key + "img";
                        myImage.DisplayIndex = gridColumn.DisplayIndex;
                        myImage.HeaderText = myColumn.Value;
                        myImage.Image = null;
                        myImage.ValuesAreIcons = false;
                        myImage._NoParar = true;
                        // The image column's Tag holds the source column's name, linking it back
                        // to the hidden data column.
                        myImage.Tag = gridColumn.Name;
                        ewdataGridViewDades.Columns.Insert(myImage.DisplayIndex, myImage);
                    }
                }
            }
        }

        private void OpcionesSeleccionMultiple()
        {
            // The options panel follows _Seleccion_Multiple, and the header image is refreshed
            // afterwards.
            if (_Seleccion_Multiple)
            {
                ewPanelTituloOpcionesSeleccionMultiple.Visible = true;
            }
            else
            {
                ewPanelTituloOpcionesSeleccionMultiple.Visible = false;
            }
            ControlSeleccion();
        }

        private void OpcionesConfiguracion_Guardar()
        {
            // Nothing is saved while the control is loading.
            if (isLoading)
            {
                return;
            }
            if (browserProperties == null)
            {
                browserProperties = new BrowserProperties();
            }
            if (formBase != null)
            {
                // The size is stored only in the Normal window state, so a maximized or minimized
                // size is never saved.
                if (formBase.WindowState == FormWindowState.Normal)
                {
                    browserProperties.FormWidth = formBase.Width;
                    browserProperties.FormHeight = formBase.Height;
                    browserExtPos._Replace("fwidth", formBase.Width);
                    browserExtPos._Replace("fheight", formBase.Height);
                }
            }

            if (_Extensiones_Visible)
            {
                if (_Extensiones.Count > 0)
                {
                    // The splitter is stored as its distance from the bottom: a height of 500 and
                    // a SplitterDistance of 380 store 120.
                    browserProperties.ExtensionesSplitTop = ewsplitBrowserPropsExt.Height - ewsplitBrowserPropsExt.SplitterDistance;
                    browserExtPos._GoTop();
                    browserExtPos._Replace("SplitTop", ewsplitBrowserPropsExt.Height - ewsplitBrowserPropsExt.SplitterDistance);
                }
            }
            browserProperties.ExtensionesVisible = _Extensiones_Visible;
            browserExtPos._Replace("Visible", _Extensiones_Visible);

            browserProperties.PanelLateralFixed = ewpanelPanels.Dock == DockStyle.None ? false : true;
            browserProperties.PanelLateralFlotante = ewcheckboxPanelFlotante.Checked;
            browserProperties.MostrarNumeroFiltro = ewcheckboxNumeroFiltro.Checked;
            browserProperties.EjecutarFiltroDesdeBoton = ewcheckboxEjecutarFiltroDesdeBoton.Checked;
            // With the filter run from a button, the interval is 1 ms so the query runs almost at
            // once; otherwise the query waits 350 ms, counted again from each Stop/Start.
            timerExecutaConsulta.Interval = _EjecutarFiltroDesdeBoton ? 1 : 350;
            browserProperties.OcultarRegistrosTotales = ewcheckboxOcultarRegistrosTotales.Checked;

            string xml = string.Empty;
            // All of browserProperties is serialized to XML and placed in the "Properties" field.
            // _TableUpdate is called only after every _Replace.
            XmlSerializer serializer = new XmlSerializer(browserProperties.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, browserProperties);
                xml = writer.ToString();
            }
            browserExtPos._Replace("Properties", xml);
            browserExtPos._TableUpdate();
        }

        public void FiltrarTodosCampos()
        {
            // Puts the generic search text into the filter frames and then restarts the query
            // timer. Permanent filters are left untouched.
            int comboboxindex = ewcomboboxSelFiltro.SelectedIndex;
            _SeHaCambiadoElFiltroYNoFiltrado = false;
            foreach (Control ctrPadre in ewpanelFiltros.Controls)
            {
                if (ctrPadre is FrameFilter)
                {
                    FrameFilter framefilter = (FrameFilter)ctrPadre;
                    if (!framefilter._FiltroPermanente)
                    {
                        if (comboboxindex > 0)
                        {
                            // The selected item's "filterfield" is compared with each frame's
                            // Name, ignoring case. Only the matching frame gets the text; the
                            // others are reset.
                            if (framefilter.Name.ToUpper() == ExtensionesFUNCTIONS.__GetValue(ewcomboboxSelFiltro.Items[comboboxindex], "filterfield", "").ToString().ToUpper())
                            {
                                framefilter.SetValor(new List<object> { ewtextboxGenericSearch.Text });
                            }
                            else
                            {
                                framefilter._Reset(true, true, false);
                            }
                        }
                        else
                        {
                            // With index 0, or no selection (-1), every non-permanent filter is
                            // reset and then given the search text.
                            framefilter._Reset(true, false, false);
                            framefilter.SetValor(new List<object> { ewtextboxGenericSearch.Text });
                        }
                    }
                }
            }
            timerExecutaConsulta.Stop();
            timerExecutaConsulta.Start();
        }

        // Rellenar los filtros
        public void Filtrar()
        {
            // Builds the filter from the frames, applies it either by re-running the query or as a
            // RowFilter, then restores the focused cell.
            string tcFiltro = "";
            int lnColumnaCurrentCell = -1;
            int lnColumnaCurrentCell1 = -1;
            int lnfilaCurrentCell = -1;
            _SeHaCambiadoElFiltroYNoFiltrado = false;
            if (ewdataGridViewDades.CurrentCell != null)
            {
                lnColumnaCurrentCell = ewdataGridViewDades.CurrentCell.ColumnIndex;
                lnfilaCurrentCell = ewdataGridViewDades.CurrentRow.Index;
            }
            // The dictionary is rebuilt so that GetColumnasFiltro lists only the filters from this
            // pass.
            listColumnasFiltroName = new Dictionary<string, string>();
            // The OR frames are grouped first and the AND frames are appended after them. Frames
            // A(or) "x=1", B(or) "y=2" and C(and) "z=3" give "(x=1 or y=2) and z=3".
            tcFiltro = this.Filtro("", " or ");
            if (!string.IsNullOrWhiteSpace(tcFiltro))
            {
                tcFiltro = "(" + tcFiltro + ")";
            }
            tcFiltro = this.Filtro(tcFiltro, " and ");
            string Mostrado = "";
            if (!string.IsNullOrWhiteSpace(tcFiltro))
            {
                Mostrado = GetColumnasFiltro();
                expresionFiltro = "(Filtrado por " + Mostrado + ") [Alt + r -> Borrar filtros]";
            }
            else
            {
                expresionFiltro = "";
            }
            canchangeenable = true;
            // The reset button is enabled only while a filter is active.
            ewbuttonResetCabecera.Enabled = !string.IsNullOrWhiteSpace(tcFiltro);

            if (browserdata._DatatablePersonalizado == null)
            {
                // Query-backed path: the filter is sent with the query, and the timeout handling
                // is set from _EjecutarFiltroDesdeBoton.
                browserdata._Filtro = tcFiltro;
                ((BrowserData)browserdata)._EjecutarConsultaConFiltroVacioSiCanceladoTimeOutConsulta = _EjecutarFiltroDesdeBoton;
                browserdata._Execute(""); // versión normal
                // If BrowserData dropped the filter after a cancelled timeout, the UI is cleared
                // to match. The flag is then reset so the next run does not repeat this.
                if (((BrowserData)browserdata)._BorradoFiltroPorCancelacionTimeOutConsulta)
                {
                    tcFiltro = "";
                    browserdata._Filtro = tcFiltro;
                    ewtextboxGenericSearch.Text = "";
                    ewbuttonResetCabecera.Enabled = false;
                    ((BrowserData)browserdata)._BorradoFiltroPorCancelacionTimeOutConsulta = false;
                }
                if (((BrowserData)browserdata)._AvisadoConDialogoPorTimeOutConsulta)
                {
                    // devuelvo el foco al browser tras el mensaje
                    if (this.Parent != null)
                    {
                        if (this.Parent is frmBrowser)
                        {
                            ((frmBrowser)this.Parent).CogerFoco();
                        }
                    }
                }
                // The new result is bound before the previous cell is restored, so the bounds
                // check below sees the new row and column counts.
                AsignarResultadoGrid(browserdata._Resultado);
                // Seleccionamos la celda si lo anterior itene que ver con tuplas creadas.-
                if ((lnColumnaCurrentCell > -1) && (lnfilaCurrentCell > -1))
                {
                    // The previous cell is restored only if its row and column still exist after
                    // the new result.
                    if ((lnfilaCurrentCell < ewdataGridViewDades.Rows.Count) && (lnColumnaCurrentCell < ewdataGridViewDades.Columns.Count))
                    {
                        ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[lnfilaCurrentCell].Cells[lnColumnaCurrentCell];
                    }
                }
            }
            else
            {
                // In-memory path: case sensitivity follows ewcheckboxMayus before the RowFilter is
                // set.
                browserdata._DatatablePersonalizado.CaseSensitive = ewcheckboxMayus.Checked;
                if (!string.IsNullOrWhiteSpace(tcFiltro))
                {
                    try
                    {
                        // An invalid expression throws when assigned. The catch clears the filter
                        // and shows "(filtros incorrectos)" with a salmon status box.
                        browserdata._DatatablePersonalizado.DefaultView.RowFilter = tcFiltro;
                        ewtextboxStatus.BackColor = SystemColors.Control;
                    }
                    catch (Exception)
                    {
                        browserdata._DatatablePersonalizado.DefaultView.RowFilter = "";
                        expresionFiltro = "(filtros incorrectos) [Alt + r -> Borrar filtros]";
                        Mostrado = "(filtros incorrectos)";
                        ewtextboxStatus.BackColor = Color.Salmon;
                    }
                }
                else
                {
                    ewtextboxStatus.BackColor = SystemColors.Control;
                    browserdata._DatatablePersonalizado.DefaultView.RowFilter = "";
                }
                this._Extensiones_Refresh();
                MostrarInfoRegistros();
            }

            /*Control del foco en las celdas del datagrid la primera vez despues de filtrar la selección de la celda actual*/
            int lnFilaCurrentCell = 0, lncolchequeadas = 0;
            // Focus starts from the earlier position and moves right to the first visible column.
            // lncolchequeadas limits the scan to Columns.Count steps; for example, if column 2 is
            // hidden and column 3 is visible, the cell in column 3 is selected.
            if (ewdataGridViewDades.Rows.Count > 0)
            {
                if (lnfilaCurrentCell > -1)
                {
                    lnFilaCurrentCell = lnfilaCurrentCell;
                }
                if (lnColumnaCurrentCell > -1)
                {
                    lnColumnaCurrentCell1 = lnColumnaCurrentCell;
                }
                else
                {
                    // When there was no earlier cell, the scan starts from the cell that is
                    // current after binding.
                    lnColumnaCurrentCell1 = ewdataGridViewDades.CurrentCell.OwningColumn.Index;
                }

                if (lnColumnaCurrentCell1 > -1)
                {
                    while (lncolchequeadas < ewdataGridViewDades.Columns.Count)
                    {
                        if (lnColumnaCurrentCell1 < ewdataGridViewDades.Columns.Count && ewdataGridViewDades.Rows[0].Cells[lnColumnaCurrentCell1].Visible)
                        {
                            break;
                        }
                        lnColumnaCurrentCell1++;
                        lncolchequeadas++;
                    }

                    if ((lnColumnaCurrentCell1 < ewdataGridViewDades.Columns.Count) && (lnFilaCurrentCell < ewdataGridViewDades.Rows.Count))
                    {
                        ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[lnFilaCurrentCell].Cells[lnColumnaCurrentCell1];
                    }
                }
            }
            // The label shows the column summary, "(filtros incorrectos)", or nothing when there
            // is no filter.
            ewlabelMostrando.Text = Mostrado;

        }

        // Genera la sentencia where para filtrarPoner las sentencias sql
        private string Filtro(string filtro, string andor)
        {
            // Appends to filtro the WHERE fragment of each frame whose _AndOr matches andor,
            // separated by andor, and records each frame's label and value in
            // listColumnasFiltroName.
            foreach (Control ctrPadre in ewpanelFiltros.Controls)
            {
                if (ctrPadre is FrameFilter)
                {
                    FrameFilter framefilter = (FrameFilter)ctrPadre;
                    // _AndOr is compared with andor after trimming and lower-casing, so " OR "
                    // matches " or ".
                    if (framefilter._AndOr.Trim().ToLower() == andor.Trim().ToLower())
                    {
                        // _Where receives the case-sensitivity flag and whether filtering runs in
                        // memory on the custom DataTable.
                        string whereFrame = framefilter._Where(ewcheckboxMayus.Checked, browserdata._DatatablePersonalizado != null);
                        if (!string.IsNullOrWhiteSpace(whereFrame))
                        {
                            if (!string.IsNullOrWhiteSpace(filtro))
                            {
                                filtro += andor;
                            }
                            filtro += whereFrame;

                            // The label is the title text after the first '-', so "3 - Cliente"
                            // gives "Cliente"; a title with no '-' is used whole, since IndexOf
                            // returns -1.
                            string campofiltro = framefilter._Titulo.Substring(framefilter._Titulo.IndexOf('-') + 1).Trim();
                            string valorfiltro = framefilter._Valor();
                            // For a repeated label, the first frame's value is the one kept.
                            if (!listColumnasFiltroName.ContainsKey(campofiltro))
                            {
                                listColumnasFiltroName.Add(campofiltro, valorfiltro);
                            }
                        }
                    }
                }
            }
            return filtro;
        }
        #endregion
    }
}
