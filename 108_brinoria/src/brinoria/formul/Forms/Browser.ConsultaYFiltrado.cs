using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.formul.UserControls;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace brinoria.formul.Forms
{
    public partial class Browser : FormDialog, brinoria.interficies.IBrowserAddons
    {
        // Ejecuta la consulta en la capa de datos.
        // tbSoloEstructura = Si sólo se tiene que devolver la estructura del datatable.
        private DataTable ExecutaConsulta(bool tbSoloEstructura = false,string tcFiltro = "",bool force = false, string sortcolumn = "", bool consultalistado = false, bool canviarordre = true)
        {
            // Returns _DatatablePersonalizado unchanged when it is set. It returns the cached
            // _dtGrid when a grid is loaded with rows, the filter equals the last one and force is
            // false. Otherwise it runs a fresh query. consultalistado runs the query synchronously
            // and returns it without touching batchdatareader, the grid or the selection.
            // tbSoloEstructura makes the query return only columns. canviarordre lets a repeat of
            // the last sort flip it to descending.
            DataTable dt = new DataTable();

            string lcConsultaArbol = "";
            string lcFuente = "";
            string lcWhere = "";
            string lcOrder = "";
            string lcGroupBy = "";
            string lsnoVisibles = "";
                     
            if (_DatatablePersonalizado == null)
            {
                if (!String.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                {                   
                    lcConsultaArbol = _ConsultaPersonalizada;
                                        
                    // The positions of select and from come from their first occurrence, while
                    // where, group by and order by come from their last. Each clause below is the
                    // text from its keyword up to the next keyword that was found, or up to the
                    // end of the string.
                    int lnastSelect = _ConsultaPersonalizada.ToLower().IndexOf("select",StringComparison.OrdinalIgnoreCase);
                    int lnastFrom = _ConsultaPersonalizada.ToLower().IndexOf("from",StringComparison.OrdinalIgnoreCase);
                    int lnastWhere = _ConsultaPersonalizada.ToLower().LastIndexOf("where",StringComparison.OrdinalIgnoreCase);
                    int lnastGroupBy = _ConsultaPersonalizada.ToLower().LastIndexOf("group by",StringComparison.OrdinalIgnoreCase);
                    int lnastOrderBy = _ConsultaPersonalizada.ToLower().LastIndexOf("order by",StringComparison.OrdinalIgnoreCase);

                    if (String.IsNullOrWhiteSpace(_cSelect))
                    {                        
                        // The select list is the text between "select" (6 letters) and "from". It
                        // is parsed only while _cSelect is empty, so later calls reuse it.
                        _cSelect = _ConsultaPersonalizada.Substring(lnastSelect + 6, lnastFrom - (lnastSelect + 6));
                        
                        int posColum = 0;
                        int posAlias = 0;
                        int len = 0;

                        string cWork = _cSelect;
                        string cAlias = "";
                        string cColumName = "";
                        // Each pass takes the text before the next " as " as the expression, and
                        // the text after it up to the next comma as the alias. Anything up to a
                        // dot in the alias is dropped, and alias → expression is stored in
                        // _cAliasCamps. Example: "a.codigo as cod, b.nombre as nom" gives cod →
                        // "a.codigo", then nom → "b.nombre". The loop stops when no comma follows
                        // an alias or no " as " remains.
                        do 
                        {
                            posColum = cWork.ToLower().IndexOf(" as ");
                            posAlias = 3;                       
                            if (posColum != -1)
                            {
                                cAlias = cWork.Substring(0, posColum).Trim();                                                
                                if (posAlias != 2)
                                {
                                    cWork = cWork.Substring(posColum + posAlias).Trim();
                                }
                                posColum = cWork.IndexOf(",");                                
                                if (posColum == -1)
                                {
                                    cColumName = cWork.Substring(0).Trim();
                                }
                                else
                                {
                                    cColumName = cWork.Substring(0, posColum).Trim();
                                    cWork = cWork.Substring(posColum + 1).Trim();
                                }
                                len = cColumName.IndexOf(".");
                                if (len != -1)
                                {
                                    cColumName = cColumName.Substring(len + 1).Trim();                  
                                }                               
                                _cAliasCamps.Add(cColumName, cAlias);                                                                                                               
                            }
                        } while (posColum != -1);                                                                   
                    }

                    // The source is the text after "from" (4 letters) up to WHERE, else GROUP BY,
                    // else ORDER BY, whichever was found first in that order; if none was found,
                    // it runs to the end.
                    if (lnastWhere != -1)
                    {
                        lcFuente = _ConsultaPersonalizada.Substring(lnastFrom + 4, lnastWhere - (lnastFrom + 4));
                    }
                    else if (lnastGroupBy != -1)
                    {
                        lcFuente = _ConsultaPersonalizada.Substring(lnastFrom + 4, lnastGroupBy - (lnastFrom + 4));
                    }
                    else if (lnastOrderBy != -1)
                    {
                        lcFuente = _ConsultaPersonalizada.Substring(lnastFrom + 4, lnastOrderBy - (lnastFrom + 4));
                    }
                    else
                    {
                        lcFuente = _ConsultaPersonalizada.Substring(lnastFrom + 4);
                    }
                    
                    
                    // The WHERE text starts six characters after the keyword and runs to GROUP BY,
                    // else to ORDER BY, else to the end.
                    if (lnastWhere != -1)
                    {
                        if (lnastGroupBy != -1)
                        {
                            lcWhere = _ConsultaPersonalizada.Substring(lnastWhere + 6, lnastGroupBy - (lnastWhere + 6));
                        }
                        else if (lnastOrderBy != -1)
                        {
                            lcWhere = _ConsultaPersonalizada.Substring(lnastWhere + 6, lnastOrderBy - (lnastWhere + 6));
                        }
                        else
                        {
                            lcWhere = _ConsultaPersonalizada.Substring(lnastWhere + 6);
                        } 
                        if (!String.IsNullOrWhiteSpace(lcWhere)) 
                        {
                            lcWhere = "(" + lcWhere + ")";
                        }
                    }

                    if (lnastGroupBy != -1)
                    {
                        if (lnastOrderBy != -1) 
                        {
                            lcGroupBy = _ConsultaPersonalizada.Substring(lnastGroupBy + 8, lnastOrderBy - (lnastGroupBy + 8));
                        }
                        else
                        {
                            lcGroupBy =_ConsultaPersonalizada.Substring(lnastGroupBy + 8);
                        }
                    }
                    
                    // ORDER BY is cut off the base query, from one character before the keyword,
                    // and kept in lcOrder. This is needed because the base query is later nested
                    // as a derived table and ordering is applied by the outer select through
                    // column ordinals.
                    if (lnastOrderBy != -1)
                    {
                        lcOrder = _ConsultaPersonalizada.Substring(lnastOrderBy + 8);
                        lcConsultaArbol = lcConsultaArbol.Substring(0, lnastOrderBy-1);
                    }

                }
                else
                {                    
                    // Without a custom query, the select list is _cCampos plus each entry of
                    // _Campos_No_Visibles that _cCampos lacks, compared in lower case. Example:
                    // _cCampos "codigo,nombre" and hidden "id,nombre" give "codigo,nombre,id".
                    if (String.IsNullOrWhiteSpace(_cSelect))
                    {
                        if (!String.IsNullOrWhiteSpace(_cCampos_No_Visibles))
                        {                            
                            string[] lcvisibles = _Campos_No_Visibles.ToLower().Split(',');
                            string[] lcCampos = _cCampos.ToLower().Split(',');

                            foreach (string item in lcvisibles)
                            {
                                if (!lcCampos.Contains(item))
                                {
                                    lsnoVisibles += "," + item;
                                }
                            }                            
                        }
                        _cSelect = _cCampos + lsnoVisibles;
                    }
                    // The source comes from DB.SQLDatabase. The order falls back to _cCampo_Predet
                    // when _cOrderBy is empty, and ORDER BY is kept out of the base query so it
                    // can be applied outside.
                    lcFuente = DB.SQLDatabase(_cDataBase, _cTabla);

                    if (!String.IsNullOrWhiteSpace(_cCondicion))
                    {
                        lcWhere = _cCondicion;
                    }

                    if (!String.IsNullOrWhiteSpace(_cGroupBy))
                    {
                        lcGroupBy = _cGroupBy;
                    }
                    
                    if (!String.IsNullOrWhiteSpace(_cOrderBy))
                    {
                        lcOrder = _cOrderBy;
                    }
                    else if (!String.IsNullOrWhiteSpace(_cCampo_Predet))
                    {
                        lcOrder = _cCampo_Predet;
                    }

                    lcConsultaArbol = "Select ";
                    lcConsultaArbol += _cSelect;
                    lcConsultaArbol += " From " + lcFuente;
                    lcConsultaArbol += !String.IsNullOrWhiteSpace(lcWhere) ? (" Where " + lcWhere) : "";
                    lcConsultaArbol += !String.IsNullOrWhiteSpace(lcGroupBy) ? (" Group By " + lcGroupBy) : "";
                   
                }

                // A requery happens when nothing is loaded, the grid is empty, the filter text
                // changed, or the caller forces it. _cFiltro remembers the filter for the next
                // comparison.
                if (_dtGrid == null || _dtGrid.Rows.Count == 0 || (tcFiltro != _cFiltro) || force)
                {
                    // The base query's own WHERE is already inside lcConsultaArbol, so lcWhere now
                    // carries only the outer filter.
                    lcWhere = "";
                    _cFiltro = tcFiltro;
                 
                    if (tbSoloEstructura)
                    {
                        lcWhere = " Where 1 = 0";
                    }
                    else if (!String.IsNullOrWhiteSpace(tcFiltro))
                    {
                        lcWhere += " Where " + tcFiltro;
                    }

                    // The base query becomes a derived table named sqlresult. With multiple
                    // selection, a constant DB.SQLFalse() column named selected is placed first,
                    // which shifts every later column ordinal by one.
                    lcConsultaArbol = "Select " + (_Seleccion_Multiple ? DB.SQLFalse() + " as selected, " : "") + "* From (" + lcConsultaArbol + ") as sqlresult " + lcWhere;                  
                
                    if (!tbSoloEstructura)
                    {
                        // When _CondicionAutomatica is set, the order is forced to the key. A
                        // single-field _Clave is used as is. A comma-separated _Clave gives
                        // "CODIGO" when one part equals codigo in any case, and nothing otherwise.
                        // canviarordre is cleared so this order is not flipped.
                        if (!String.IsNullOrEmpty(_CondicionAutomatica))
                        {
                            canviarordre = false;
                            string lcClaveOrden = _Clave.Contains(",") ? (_Clave.Split(',').Where(f => f.ToLower() == "codigo").Count() > 0 ? "CODIGO" : "") : _Clave;
                            sortcolumn = lcClaveOrden;
                            sortedcolumn = lcClaveOrden;
                        }

                        // When the caller gave no sort, a positive column number in
                        // timerexecutaconsulta._Selcol is used as the sort ordinal, also without
                        // flipping.
                        if (String.IsNullOrWhiteSpace(sortcolumn) && timerexecutaconsulta._Selcol > 0)
                        {
                            sortcolumn = timerexecutaconsulta._Selcol.ToString();
                            canviarordre = false;
                        }

                        // Otherwise lcOrder is turned into ordinals of the outer select. Each
                        // item, with asc/desc stripped, is matched by substring against the
                        // select-list entries. The first entry containing it gives its 1-based
                        // position, plus one when the selected column leads. Example: select
                        // "codigo,nombre,fecha" and order "fecha desc, codigo" give "3 desc , 1".
                        // Items with no match are dropped.
                        if (String.IsNullOrWhiteSpace(sortcolumn))
                        {
                            sortedcolumn = "";
                            if (!String.IsNullOrWhiteSpace(lcOrder))
                            {
                                string lcOrderBy = "";
                                string lcPunt = "";

                                string[] _Split = _cSelect.Split(',');

                                foreach (string lcgb in lcOrder.Split(','))
                                {
                                    string lcgbtrim = lcgb.ToLower().Trim();
                                    string lc_descasc = "";
                                    if (lcgbtrim.Contains(" desc"))
                                    {
                                        lc_descasc = " desc ";
                                        lcgbtrim = lcgbtrim.Replace(" desc", "");
                                    }
                                    if (lcgbtrim.Contains(" asc"))
                                    {
                                        lc_descasc = " asc ";
                                        lcgbtrim = lcgbtrim.Replace(" asc", "");
                                    }

                                    int j = -1;
                                    for (int i = 0; i < _Split.Length; i++)
                                    {
                                        if (_Split[i].ToLower().Trim().Contains(lcgbtrim))
                                        {
                                            j = i + (_Seleccion_Multiple ? 2 : 1);
                                            break;
                                        }
                                    }

                                    if (j > -1)
                                    {
                                        lcOrderBy += lcPunt + j.ToString() + lc_descasc;
                                        lcPunt = ", ";
                                    }
                                }
                                sortcolumn = lcOrderBy;
                            }                      
                        }

                        // With canviarordre on and outside a listing, requesting the same sort as
                        // last time appends " Desc ". A requested sort that ends in "desc" loses
                        // its last six characters instead. Example: sortedcolumn "2" and request
                        // "2" give "2 Desc ", while a request of "2 Desc " becomes "2".
                        if (!String.IsNullOrWhiteSpace(sortcolumn))
                        {
                            if (canviarordre)
                            {
                                if (sortedcolumn == sortcolumn &&
                                    ((!sortcolumn.Contains(" Desc ")) || (sortcolumn.Length > 6 && sortcolumn.Trim().ToLower().Substring(sortcolumn.Trim().Length - 4) != "desc")) &&
                                    !consultalistado)
                                {
                                    sortcolumn = sortcolumn + " Desc ";
                                }
                                else if (sortcolumn.Length > 6 && sortcolumn.Trim().ToLower().Substring(sortcolumn.Trim().Length - 4) == "desc")
                                {
                                    sortcolumn = sortcolumn.Substring(0, sortcolumn.Length - 6);
                                }
                            }

                            if (!String.IsNullOrWhiteSpace(sortcolumn))
                            {
                                lcConsultaArbol = lcConsultaArbol + " Order by " + sortcolumn;
                            }
                        }
                        // sortedcolumn keeps the final order text. The next call compares against
                        // it to decide whether to flip, and MostrarGlifoColumna reads it for the
                        // header glyph.
                        sortedcolumn = sortcolumn;
                    }

                    canviarordre = true;

                    // Listing mode returns here, before collecting ticks, so the grid,
                    // batchdatareader and ultimaConsulta keep their current state.
                    if (consultalistado)
                    {
                       DB.SQLExec(lcConsultaArbol, ref dt);
                       return dt;
                    }

                    // Ticks in the rows that are still bound are collected into the selection
                    // dictionaries before the reload replaces those rows.
                    Procesar_Resultados_Seleccion_Multiple();
                    ultimaConsulta=lcConsultaArbol;
                    // _Read loads the first batch; scrolling later calls _ReadMore on the same
                    // reader.
                    batchdatareader._MaxResults = 100;
                    batchdatareader._Sqlquery = lcConsultaArbol;
                    
                    batchdatareader._Read();                    
	                // If the query fails while a custom query is in use, the custom query and the
	                // parsed select list are cleared and the method calls itself with force. That
	                // inner call runs the query built from the table settings and leaves its
	                // results in batchdatareader, which the lines below then read.
	                if (!String.IsNullOrWhiteSpace(batchdatareader._Error_Message))
	                {
	                    _MessageBox(
	                        "Se han producido incidencias en la ejecución de la consulta SQL." + Environment.NewLine +
	                        "Se mostrarán los datos de la configuración original." + Environment.NewLine +
	                        Environment.NewLine +
	                        "Incidencias:" + Environment.NewLine +
	                        batchdatareader._Error_Message,MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1,DialogResult.OK);
	                    if (!String.IsNullOrWhiteSpace(_ConsultaPersonalizada))
	                    {
	                        // tratarem d'obtenir el DataTable com si no hi hagués la configuració de la ConsultaPersonalizada

	                        _ConsultaPersonalizada = "";
	                        _cSelect = "";
	                        ExecutaConsulta(tbSoloEstructura,tcFiltro,true,sortcolumn,false,true);
	                    }
	
	                }
	
	                dt = batchdatareader._Resultados;
	                registrosleidos = batchdatareader._RowsRead;

                    // The selected column is made writable so the user's ticks can be stored in
                    // it.
                    if (_Seleccion_Multiple)
                    {
                        dt.Columns["selected"].ReadOnly = false;
                    }
                }
                else
                {                                     
                    return _dtGrid;
                }
            }
            else
            {
                return _DatatablePersonalizado;
            }

            // Only a fresh query reaches this line, so the select-all checkbox is cleared only
            // when the rows are replaced.
            ewcheckboxSelTodosCap.Checked = false;

            return dt;
        }

        /// <summary>
        /// Executa la consulta SQL de forma asíncrona,
        /// el resultado se asigna a la variable "datatableAsincron".
        /// </summary>
        /// <param name="sqlConsulta">La consulta SQL que se quiere ejecutar de forma asíncrona.</param>
        private void ExecutarConsultaAsincrona(string sqlConsulta)
        {
            // datatableAsincron is assigned only after DB.SQLExec has filled the table, and
            // CambiarADataTableAsincron checks that variable for a non-null value.
            DataTable dtConsultaSQL = new DataTable();
            DB.SQLExec(sqlConsulta, ref dtConsultaSQL);
            datatableAsincron = dtConsultaSQL;
        }

        /// <summary>
        /// Si el altre hilo ha acabat d'executar la consulta dóna valor a _dtGrid amb la variable "datatableAsincron"
        /// i refresca la pantalla amb les dades obtingudes.
        /// </summary>
        /// <param name="esperarDataTableAsincron">Si s'ha d'esperar per a canviar la variable _dtGrid
        /// amb la variable "datatableAsincron" i refrescar la pantalla amb les dades obtingudes.
        /// </param>
        /// <returns>Si ha executat el canvi del DataTable o no.</returns>
        private bool CambiarADataTableAsincron(bool esperarDataTableAsincron = false)
        {
            // Si s'ha d'esperar pel DataTable que ve de forma asíncrona i encara no s'ha obtingut.
            if (esperarDataTableAsincron && timerMostrarDataTableAsincron.Enabled)
            {
                // Espera fins a que la variable no sigui null.
                do
                {
                } while (datatableAsincron == null);
            }

            // The swap runs once: datatableAsincron is set back to null after use, and
            // datatableAsincronAsignado makes later calls return false. When
            // esperarDataTableAsincron is set and the timer still runs, the loop above spins,
            // without sleeping, until datatableAsincron is set.
            if (datatableAsincron != null && !datatableAsincronAsignado)
            {
                timerMostrarDataTableAsincron.Enabled = false;

                // The scroll position, current row and current column are saved here so they can
                // be restored after the rebind.
                int firstVisibleRowIndex = ewdataGridViewDades.FirstDisplayedScrollingRowIndex;
                int firstDisplayedItemIndex = dataRepeater1.FirstDisplayedItemIndex;
                int currentCellColumnIndex = 0;
                if (ewdataGridViewDades.CurrentCell != null)
                {
                    currentCellColumnIndex = ewdataGridViewDades.CurrentCell.ColumnIndex;
                    if (ewdataGridViewDades.CurrentCell.RowIndex >= 0)
                        firstVisibleRowIndex = ewdataGridViewDades.CurrentCell.RowIndex;
                }


                _dtGrid = datatableAsincron;
                datatableAsincron = null;
                datatableAsincronAsignado = true;
                // _TipoFormulario 0 selects the grid; any other value uses dataRepeater1.
                // Filtrar(-1) reapplies the filters. With no _DatatablePersonalizado, that only
                // restarts timerexecutaconsulta.
                if (_TipoFormulario == 0)
                {
                    AsignarDataSourceGrid(_dtGrid);
                    Filtrar(-1);
                    // The saved row is clamped to the new row count. Example: row 40 before and 30
                    // rows now gives 29, while an empty table gives -1 and nothing is restored.
                    // The column is 0 when there was no current cell.
                    firstVisibleRowIndex = Math.Min(firstVisibleRowIndex, ewdataGridViewDades.Rows.Count - 1);
                    if (firstVisibleRowIndex > -1)
                    {
                        ewdataGridViewDades.FirstDisplayedScrollingRowIndex = firstVisibleRowIndex;
                        ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[firstVisibleRowIndex].Cells[currentCellColumnIndex];
                    }
                }
                else
                {
                    dataRepeater1.DataSource = _dtGrid;
                    Filtrar(-1);
                    if (firstDisplayedItemIndex > -1)
                    {
                        dataRepeater1.CurrentItemIndex = firstDisplayedItemIndex;
                    }
                }

                return true;
            }
            return false;
        }

        private void timerMostrarDataTableAsincron_Tick(object sender, EventArgs e)
        {
            CambiarADataTableAsincron();
        }

        private void ewdataGridViewDades_Scroll(object sender, ScrollEventArgs e)
        {
            // DisplayedRowCount(false) counts fully shown rows. With 20 shown from index 80 out of
            // 100 loaded rows, the sum is 100 and the next batch is read.
            int lastdisplayedrow = ewdataGridViewDades.DisplayedRowCount(false) +
                                   ewdataGridViewDades.FirstDisplayedScrollingRowIndex;

            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && lastdisplayedrow == ewdataGridViewDades.RowCount)
            {
                batchdatareader._ReadMore();
                registrosleidos = batchdatareader._RowsRead;
                // The view then moves on from the position saved by the previous scroll event: one
                // row for a single-step scroll, a full page otherwise.
                if (e.Type == ScrollEventType.SmallIncrement)
                {
                    ewdataGridViewDades.FirstDisplayedScrollingRowIndex = firstdisplayedscrollingrowindex + 1;
                }
                else
                {
                    ewdataGridViewDades.FirstDisplayedScrollingRowIndex = firstdisplayedscrollingrowindex + ewdataGridViewDades.DisplayedRowCount(false);
                }
                // Marcar_Seleccion_Multiple runs again because rows were added, and the status
                // text is refreshed with the new count.
                Marcar_Seleccion_Multiple();
                MostrarInfoRegistros();

                return;
            }

            // Any other scroll records the first visible row for the next end-of-data jump.
            firstdisplayedscrollingrowindex = ewdataGridViewDades.FirstDisplayedScrollingRowIndex;
        }
      
        public void Filtrar(Control sender, int tnSelCol = 0)
        {
            // Each filter exists twice, once in ewpanelCabecera (Tag "cabecera") and once in
            // splitContainer2.Panel1, matched by Name. A change in the header copy only copies its
            // first value to the panel copy and returns without filtering. A change in the panel
            // copy copies its value to the header copy, then calls Filtrar without force.
            FrameFilter lcfilter = (FrameFilter)sender;

            if (lcfilter.Tag != null && lcfilter.Tag.ToString() == "cabecera")
            {
                if (splitContainer2.Panel1.Controls.ContainsKey(lcfilter.Name))
                {
                    ((FrameFilter)splitContainer2.Panel1.Controls[lcfilter.Name]).SetValor(new List<object> { lcfilter.GetValor()[0] });
                }
                return;
            }
            else if (ewpanelCabecera.Controls.ContainsKey(lcfilter.Name))
            {
                ((FrameFilter)ewpanelCabecera.Controls[lcfilter.Name]).SetValor(new List<object> { lcfilter.GetValor()[0] });
            }

            Filtrar(tnSelCol, false);
        }

        /// <summary>
        /// Mètode com el <see cref="Filtrar(int, bool, bool, string)"/>, però amb el paràmetre
        /// timeractive per a obtenir el resultat de la recerca
        /// </summary>
        /// <param name="tnSelCol">Posició de la cel·la que hi ha en el moment de filtrat</param>
        /// <param name="force">Mètode force</param>
        /// <param name="timeractive">True: el timer està activat, False: no està activat, és un clic de botó o similar</param>
        public void Filtrar(int tnSelCol = -1, bool force = false, bool timeractive = false, string sortcolumn = "")
        {
            // Without force or timeractive, this collects the filter text and restarts
            // timerexecutaconsulta, except for a _DatatablePersonalizado, which is filtered at
            // once. With either flag set, it queries immediately through ExecutaConsulta.
            string lcFiltro = "";
            string lcConcat = "";

            // Netejar el String per mostrar a sota.
            expresionFiltro = "";

            // _loListColumnasFiltroName and expresionFiltro are rebuilt on every call, before the
            // null check, so an unloaded browser ends with both empty.
            _loListColumnasFiltroName = new Dictionary<string, string>();

            if (_dtGrid == null)
            {
                return;
            }

            noCanviarColumnIndex = true;

            int nCol = 0;

            foreach (Control f in splitContainer2.Panel1.Controls)
            {
                if (f.GetType() == typeof(FrameFilter))
                {
                    FrameFilter filter = (FrameFilter)f;

                    // Each FrameFilter in splitContainer2.Panel1 adds its _Where text, with
                    // ewcheckboxMayus passed in, joined by " And ". The label is the part of
                    // _Titulo after the first '-': "2 - Nombre" gives "Nombre", and with no '-'
                    // the whole title is kept. Only the first filter per title is listed.
                    var _where = filter._Where(ewcheckboxMayus.Checked);
                    if (!String.IsNullOrWhiteSpace(_where))
                    {                                                
                        lcFiltro += lcConcat + _where;
                        lcConcat = " And ";

                        string lctitol = filter._Titulo.Substring(filter._Titulo.IndexOf('-') + 1).Trim();
                        string value = filter._Valor();                                               
                        if (!(_loListColumnasFiltroName.ContainsKey(lctitol)))
                        {
                            _loListColumnasFiltroName.Add(lctitol,value);                           
                        }
                    }
                }
            }

            string columnasSeleccionadas = "";

            if (!String.IsNullOrWhiteSpace(lcFiltro))
            {
                columnasSeleccionadas = _GetColumnasFiltro();

                expresionFiltro = "(Filtrado por " + columnasSeleccionadas + ") [Alt + r -> Borrar filtros]";               
            }

            ewbuttonResetCabecera.Enabled = !String.IsNullOrWhiteSpace(lcFiltro);      

            if (_DatatablePersonalizado == null)
            {
                // Stop followed by Start restarts the timer interval, so calls in quick succession
                // push the query back each time. On this path the rest of the method is skipped,
                // including the status text and cell placement.
                if (!timeractive && !force)
                {
                    timerexecutaconsulta._Selcol = tnSelCol;
                    timerexecutaconsulta._Force = force;
                    timerexecutaconsulta.Enabled = true;
                    timerexecutaconsulta.Stop();
                    timerexecutaconsulta.Start();
                    return;
                }
                else
                {
                    timerexecutaconsulta.Enabled = false;
                    // canviarordre is false here, so a requery caused by filtering never flips the
                    // sort direction.
                    _dtGrid = ExecutaConsulta(false, lcFiltro, force, sortcolumn, false, false);

                    if (_TipoFormulario == 0)
                    {
                        AsignarDataSourceGrid(_dtGrid);
                    }
                    else
                    {
                        dataRepeater1.DataSource = _dtGrid;
                    }

                    Marcar_Seleccion_Multiple();

                    _Extensiones_Refresh();
                }
            }
            else
            {
                // A custom table is filtered in memory. The filter text becomes the DefaultView
                // RowFilter and case sensitivity follows ewcheckboxMayus. If DataView rejects the
                // expression, the filter is cleared, the status box is painted salmon and
                // "(filtros incorrectos)" is shown.
                _DatatablePersonalizado.CaseSensitive = ewcheckboxMayus.Checked;

                if (!String.IsNullOrWhiteSpace(lcFiltro))
                {  
                    try
                    {
                        _DatatablePersonalizado.DefaultView.RowFilter = lcFiltro;
                        ewtextboxStatus.BackColor = SystemColors.Control;
                    }
                    catch (Exception)
                    {
                        _DatatablePersonalizado.DefaultView.RowFilter = "";
                        expresionFiltro = "(filtros incorrectos) [Alt + r -> Borrar filtros]";
                        columnasSeleccionadas = "(filtros incorrectos)";
                        ewtextboxStatus.BackColor = Color.Salmon;
                    }
                }
                else
                {
                    ewtextboxStatus.BackColor = SystemColors.Control;
                    _DatatablePersonalizado.DefaultView.RowFilter = "";
                }
                
                _Extensiones_Refresh();                
            }


            // The starting column is tnSelCol when it is 0 or more, else _nCol when it is not
            // negative, else the current cell's column. From there, the first column whose row-0
            // cell is visible becomes current. Example: start 2, columns 2 and 3 hidden, column 4
            // visible selects 4. If none is visible, the current cell is left as it was.
            if (!ExtensionFilters && ewdataGridViewDades.Rows.Count > 0)
            {
                if (tnSelCol > -1)
                {
                    nCol = tnSelCol;
                }
                else if (_nCol > -1)
                {
                    nCol = _nCol;
                }
                else if (tnSelCol > 0)
                {
                    nCol = tnSelCol;
                }
                else
                {
                    nCol = ewdataGridViewDades.CurrentCell.OwningColumn.Index;
                }
                if (nCol > -1)
                {
                    while (nCol < ewdataGridViewDades.Columns.Count)
                    {
                        if (ewdataGridViewDades.Rows[0].Cells[nCol].Visible)
                            break;
                        nCol++;
                    }

                    if (nCol < ewdataGridViewDades.Columns.Count)
                    {
                        ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[0].Cells[nCol];
                    }
                }
            }

            // MostrarInfoRegistros writes the filter summary to ewlabelMostrando, and the line
            // below overwrites it with columnasSeleccionadas. The two differ only when the custom
            // table rejected the filter.
            MostrarInfoRegistros();
            // Mostrar en la parte arriba a la derecha de los filtros los 
            // filtros que estan activos.
            ewlabelMostrando.Text = columnasSeleccionadas;
            noCanviarColumnIndex = false;
        }

        private void MostrarGlifoColumna(string columnname = "")
        {
            // After _ShowGlifoOrder is removed from every column, it is set on at most one. With
            // no argument, the column comes from sortedcolumn minus a trailing " Desc " (six
            // characters). The direction is Descending only when sortedcolumn contains " Desc "
            // with exactly that capitalisation, Ascending otherwise, and None when nothing is
            // sorted.
            SortOrder so = SortOrder.None;
            if (ewdataGridViewDades.Columns.Count == 0)
            {
                return;
            }
            
            foreach (DataGridViewColumn col in ewdataGridViewDades.Columns)
            {
                if (col.__GetValue("_ShowGlifoOrder", null) != null)
                {
                    col.__RemoveValue("_ShowGlifoOrder");
                }
            }

            if (!String.IsNullOrWhiteSpace(sortedcolumn))
            {
                if (String.IsNullOrWhiteSpace(columnname))
                {
                    columnname = sortedcolumn;
                    if (columnname.Contains(" Desc "))
                    {
                        columnname = columnname.Substring(0, columnname.Length - 6);
                    }
                }

                if (sortedcolumn.Contains(" Desc "))
                {
                    so = SortOrder.Descending;
                }
                else
                {
                    so = SortOrder.Ascending;
                }
            }

            if (!String.IsNullOrWhiteSpace(columnname))
            {
                // A name that passes __IsNumeric is read as a 1-based SQL ordinal, so "3" marks
                // grid column index 2 when that column exists. Any other name has its brackets
                // removed and is redirected to its "img" companion column when the grid has one.
                if ((columnname.__IsNumeric()))
                {
                    int lncolumna = Convert.ToInt32(columnname) - 1;
                    if (ewdataGridViewDades.Columns.Count > lncolumna)
                    {
                        ewdataGridViewDades.Columns[lncolumna].__SetValue("_ShowGlifoOrder", so);
                    }
                }
                else
                {
                    columnname = columnname.Replace("[", "").Replace("]", "");
                    if (ewdataGridViewDades.Columns.Contains(columnname + "img"))
                    {
                        columnname = columnname + "img";
                    }
                    if (ewdataGridViewDades.Columns.Contains(columnname))
                    {
                        ewdataGridViewDades.Columns[columnname].__SetValue("_ShowGlifoOrder", so);
                    }
                }
            }
        }

        private void AsignarDataSourceGrid(DataTable dtGrid)
        {
            // noresizecolumns is held true while binding and set back to its earlier value at the
            // end.
            bool lnIdentificar = noresizecolumns;
            noresizecolumns = true;
            
            ewdataGridViewDades.DataSource = dtGrid;

            // Each column named in _ColumnsImageField is hidden, then removed and re-added, which
            // moves it to the end of both the collection and the display order.
            foreach (var item in _ColumnsImageField)
            {
                if (ewdataGridViewDades.Columns.Contains(item.Key))
                {
                    DataGridViewColumn lcColinvisible = ewdataGridViewDades.Columns[item.Key];
                    lcColinvisible.Visible = false;
                    ewdataGridViewDades.Columns.Remove(lcColinvisible);
                    ewdataGridViewDades.Columns.Add(lcColinvisible);
                    lcColinvisible.DisplayIndex = ewdataGridViewDades.Columns.Count - 1;
                }
            }

            // Saved display positions from browserColumnsPropertiesList are reapplied and clamped
            // to the last column: with 5 columns, a saved index of 7 becomes 4. Names that are not
            // in the grid are skipped.
            foreach (var item in browserColumnsPropertiesList)
            {
                DataGridViewColumn lcCol = ewdataGridViewDades.Columns[item.Name];
                if (lcCol != null)
                {
                    if (item.DisplayIndex > ewdataGridViewDades.Columns.Count - 1)
                    {
                        lcCol.DisplayIndex = ewdataGridViewDades.Columns.Count - 1;
                    }
                    else
                    {
                        lcCol.DisplayIndex = item.DisplayIndex;
                    }
                }
            }

            MostrarInfoRegistros();

            MostrarGlifoColumna("");

            noresizecolumns = lnIdentificar;
        }
       
        private void MostrarInfoRegistros()
        {
            if (_dtGrid == null)
                return;

            string presentando1 = "";
            string presentando2 = "";
            string presentando3 = "";
            // The count is that of the DefaultView, so it covers only rows passing RowFilter. When
            // fewer than _TotalRows have been read, the text becomes "Presentando los N primeros"
            // plus "de T", or " cargados" when _Ocultar_TotalRows is set. Example: 100 of 350 read
            // with the header visible shows "Presentando los 100 primeros registros de 350".
            string numRecords = _dtGrid.DefaultView.Count.ToString();
            string cAcabado = "";
            string totalRecords = "";

            // si batchdatareader._RowsRead < batchdatareader._TotalRows
            // significa que aún hay más filas disponibles entonces el browser
            // mostrará el mensaje: 'presentando los X primeros.. de N registros encontrados.', 
            // y se activará el evento scroll del grid

            if (batchdatareader._RowsRead < batchdatareader._TotalRows)
            {
                presentando1 = "Presentando los ";
                presentando3 = " primeros";
                presentando2 = "..";
                totalRecords = !_Ocultar_TotalRows ? "de " + batchdatareader._TotalRows.ToString() : " cargados";
            }           


            // Si es assìncron i el datatable encara no s'ha executat, s'indica que s'estan recuperant registres.
            if (!datatableAsincronAsignado)
            {
                cAcabado = "(Recuperando registros) ";
            }
            // With _Ocultar_TotalRows set and 100 or more visible rows, the status is blank. The
            // filter expression is appended only while ewpanelCabecera is hidden.
            if (_dtGrid.DefaultView.Count < 100 || !_Ocultar_TotalRows)
            {
                if (ewpanelCabecera.Visible)
                    presentando1 = String.Format("{5}{0}{1}{2} registros {6}", presentando1, numRecords, presentando3, presentando2, expresionFiltro, cAcabado, totalRecords);
                else
                    presentando1 = String.Format("{5}{0}{1}{2} registros {6} {4}", presentando1, numRecords, presentando3, presentando2, expresionFiltro, cAcabado, totalRecords);

            }
            else
            {
                presentando1 = "";
            }
            ewtextboxStatus.Text = presentando1;

            string text = "";

            text = _GetColumnasFiltro();

            ewlabelMostrando.Text = text;
        }

        /// <summary>
        /// Función que recoge los String's necesarios para mostrar sobre la caja de menú.
        /// </summary>
        /// <returns>Los String's necesarios para mostrar.</returns>
        private string _GetColumnasFiltro()
        {
            // Each entry is written as "<title> que contiene '<value>' " and joined with " y ".
            // Before a third or later entry is added, every earlier " y " becomes ", ", so only
            // the last join keeps " y ". Example: filters A, B and C read as A…, B… y C….
            string columnasSeleccionadas, columnasConcat;
            columnasSeleccionadas = columnasConcat = String.Empty;

            if (_loListColumnasFiltroName != null)
            {
                foreach (KeyValuePair<string, string> filterValue in _loListColumnasFiltroName)
                {
                    // si hi ha mes de dos filtres:
                    if (columnasConcat == " y ")
                    {
                        columnasSeleccionadas = columnasSeleccionadas.Replace(" y ", ", ");
                    }
                    columnasSeleccionadas += (columnasConcat + String.Format("{0} que contiene '{1}' ", filterValue.Key, filterValue.Value));
                    columnasConcat = " y ";
                }
            }

            return columnasSeleccionadas;
        }
        
        /// <summary>
        /// Quan es clica al botó de Reset dels camps es borra tot lo que pugui estar escrit o s'activi i es torna a cercar
        /// sense filtrar per res.
        /// </summary>
        private void ewbuttonReset_Click(object sender, EventArgs e)
        {
            // Filters that are not _FiltroPermanente are cleared. The filter bound to
            // _cCampo_Predet gets focus unless buttonPlegar is visible and ExtensionFilters is on.
            // Filtrar(-1) then reapplies the now empty filters.
            foreach (Control f in splitContainer2.Panel1.Controls)
            {
                if (f.GetType() == typeof(FrameFilter))
                {
                    FrameFilter filter = (FrameFilter)f;

                    if (filter._FiltroPermanente == false)
                        filter._Reset();

                    if (!buttonPlegar.Visible || !ExtensionFilters)
                    {
                        if (_cCampo_Predet.ToLower() == filter._Campo.ToLower())
                            filter.Focus();
                    }
                }
            }

            Filtrar(-1); 
        }

        private void ewbuttonFiltro_Click(object sender, EventArgs e)
        {
            // Focus returns to the grid only in grid mode, and under the same
            // buttonPlegar/ExtensionFilters condition as the reset button.
            Filtrar(-1);
           
            if (!buttonPlegar.Visible || !ExtensionFilters)
            {
                if (_TipoFormulario == 0)
                {
                    ewdataGridViewDades.Focus();
                }
            }
        }
              
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Accept collects the current ticks into _Codigo_List before closing. Cancel closes
            // without that step, though ticks gathered by earlier reloads stay in the
            // dictionaries.
            if (_Seleccion_Multiple)
            {
                Procesar_Resultados_Seleccion_Multiple();
            }

            Close();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Procesar_Resultados_Seleccion_Multiple()
        {
            // Two dictionaries keyed by _ObtenerClave are kept, and created on first use:
            // _Codigo_List for ticked rows and _Codigo_List_Desmarcado for rows seen unticked. In
            // grid mode, a ticked row moves its key from the unticked list to the ticked one, and
            // an unticked row moves it the other way. Each tick is then cleared, so the
            // dictionaries, not the column, hold the selection.
            if (!_Seleccion_Multiple)
                return;

            if (_Codigo_List == null)
                _Codigo_List = new Dictionary<string, object>();

            if (_Codigo_List_Desmarcado == null)
                _Codigo_List_Desmarcado = new Dictionary<string, object>();

            int indexColumnaClave = 0;

            // el total de registros que ya hay
            // seleccionados y no hay que añadirlos
            int numeroTotalRegistrosSeleccionadosRepetidos = 0;

            if (_TipoFormulario == 0)
            {
                DataTable dt = (DataTable)ewdataGridViewDades.DataSource;
                string[] lnDisplayMember = _Campo_Predet.Split(',');
                foreach (DataGridViewRow dr in ewdataGridViewDades.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells["selected"].Value))
                    {
                        DataRow fila = ((DataRowView)dr.DataBoundItem).Row;

                        string claveFila = _ObtenerClave(fila);

                        if (!_Codigo_List.Keys.Contains(claveFila))
                        {
                            // For SQL rows with _Clave other than "ano", the stored value is
                            // NOMBRE, else the first field of _Campo_Predet, else the first
                            // column; otherwise the whole DataRow is stored. The unticked branch
                            // checks only _DatatablePersonalizado.
                            if (_DatatablePersonalizado == null && _Clave != "ano")
                            {
                                string value = dt.Columns.Contains("NOMBRE") ? Convert.ToString(fila["NOMBRE"])
                                            : dt.Columns.Contains(lnDisplayMember[0]) ? Convert.ToString(fila[lnDisplayMember[0]])
                                            : Convert.ToString(fila[0]);

                                _Codigo_List.Add(_ObtenerClave(fila), value);
                            }
                            else
                            {
                                _Codigo_List.Add(_ObtenerClave(fila), fila);
                            }
                        }

                        else
                        {
                            numeroTotalRegistrosSeleccionadosRepetidos++;
                        }


                        if (_Codigo_List_Desmarcado.Keys.Contains(claveFila))
                        {
                            _Codigo_List_Desmarcado.Remove(claveFila);
                            numeroTotalRegistrosSeleccionadosRepetidos--;
                        }

                        dr.Cells["selected"].Value = false;
                    }
                    else
                    {
                        DataRow fila = ((DataRowView)dr.DataBoundItem).Row;

                        string claveFila = _ObtenerClave(fila);

                        if (!_Codigo_List_Desmarcado.Keys.Contains(claveFila))
                        {
                            if (_DatatablePersonalizado == null)
                            {
                                string value = dt.Columns.Contains("NOMBRE") ? Convert.ToString(fila["NOMBRE"])
                                            : dt.Columns.Contains(lnDisplayMember[0]) ? Convert.ToString(fila[lnDisplayMember[0]])
                                            : Convert.ToString(fila[0]);


                                _Codigo_List_Desmarcado.Add(_ObtenerClave(fila), value);
                            }
                            else
                            {
                                _Codigo_List_Desmarcado.Add(_ObtenerClave(fila), fila);
                            }
                        }
                        else
                        {
                            numeroTotalRegistrosSeleccionadosRepetidos++;
                        }

                        if (_Codigo_List.Keys.Contains(claveFila))
                        {
                            _Codigo_List.Remove(claveFila);
                            numeroTotalRegistrosSeleccionadosRepetidos--;
                        }
                    }
                }

                // When the ticked count equals the total from numeroRegistrosTotales and the key
                // is a single field, _lTodoSeleccionado is set. _cMaximo and _cMinimo then take
                // the largest and smallest key in the grid, compared as strings, so "10" sorts
                // before "9".
                if (_Codigo_List.Count > 0 && _Codigo_List.Count == numeroRegistrosTotales() &&
                    _cClave.Split(',').Length == 1)
                {
                    indexColumnaClave = _Obtener_Indice_Columna_Clave(true);
                    _lTodoSeleccionado = true;
                    _cMaximo = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToString(r.Cells[indexColumnaClave].Value));
                    _cMinimo = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Min(r => Convert.ToString(r.Cells[indexColumnaClave].Value));
                }
            }
            else
            {
                // Repeater mode records only ticked rows, always stores the DataRow, and leaves
                // _Codigo_List_Desmarcado untouched. Here all-selected means _Codigo_List.Count
                // plus keys already present equals the repeater's row count.
                foreach (DataRow row in ((DataTable)dataRepeater1.DataSource).Rows)
                {
                    // mirar si este elemento esta seleccionado
                    if (Convert.ToBoolean(row["selected"].ToString()))
                    {
                        string claveFila = _ObtenerClave(row);

                        // si el elemento no esta ya en la lista hay que añadirlo
                        if (!_Codigo_List.Keys.Contains(claveFila))
                        {
                            _Codigo_List.Add(_ObtenerClave(row), row);
                        }
                        else
                        {
                            numeroTotalRegistrosSeleccionadosRepetidos++;
                        }

                        // resetear el check cuando se hace el seguimiento
                        // cuando ya se han recogido los registros seleccionados
                        row["selected"] = false;
                    }
                }

                // si estan todos seleccionados
                if (_Codigo_List.Count + numeroTotalRegistrosSeleccionadosRepetidos > 0 &&
                    (_Codigo_List.Count + numeroTotalRegistrosSeleccionadosRepetidos) == ((DataTable)(dataRepeater1.DataSource)).Rows.Count &&
                    _cClave.Split(',').Length == 1)
                {
                    indexColumnaClave = _Obtener_Indice_Columna_Clave(false);
                    _lTodoSeleccionado = true;
                    _cMaximo = ((DataTable)(dataRepeater1.DataSource)).Rows.Cast<DataRow>().Max(r => Convert.ToString(r.ItemArray[indexColumnaClave]));
                    _cMinimo = ((DataTable)(dataRepeater1.DataSource)).Rows.Cast<DataRow>().Min(r => Convert.ToString(r.ItemArray[indexColumnaClave]));
                }
            }
        }

        /// <summary>
        /// Obtiene el número de registros de la carga actual.
        /// </summary>
        /// <returns>El número de registros de la carga actual</returns>
        private int numeroRegistrosTotales()
        {
            // _MaximoDeRowsRecuperados is a 64-bit count; any value above Int32.MaxValue is
            // reported as Int32.MaxValue.
            Int64 numeroTotalRegistros = batchdatareader._MaximoDeRowsRecuperados;

            if (numeroTotalRegistros > Convert.ToInt64(Int32.MaxValue))
            {
                return Int32.MaxValue;
            }
            else
            {
                return Convert.ToInt32(numeroTotalRegistros);
            }
        }

        /// <summary>
        /// marca la versión del DataTable como (datatable.Select = true)
        /// con tal de mostrar en la transferencia los items 
        /// que seran procesados por la pantalla invocadora
        /// </summary>
        private void _Inicializar_Lista_Seleccionados(List<string> tlisSeleccionados)
        {
            // Each row of _dtGrid gets its Selected column set to whether the key column value, as
            // a string, is in tlisSeleccionados. When a _DatatablePersonalizado exists, the rows
            // of _dtDatatablePersonalizado are used instead. With multiple selection off, or with
            // a null or empty list, no row is changed.
            if (_Seleccion_Multiple && tlisSeleccionados != null && tlisSeleccionados.Count > 0)
            {
                // Encuentra el index de la columna on és la clau.
                int indexColumnaClave = 0;
                DataTable dtWork;

                if (_DatatablePersonalizado == null)
                {
                    dtWork = _dtGrid;
                }
                else
                {
                    dtWork = _dtDatatablePersonalizado;
                }
                indexColumnaClave = _Obtener_Indice_Columna_Clave(true);

                foreach (DataRow dr in dtWork.Rows)
                {
                    if (tlisSeleccionados.Contains(Convert.ToString(dr[indexColumnaClave])))
                    {
                        dr["Selected"] = true;
                    }
                    else
                    {
                        dr["Selected"] = false;
                    }
                }
            }
        }

    }
}
