/*
 * Runs a text search over a snapshot of a listing's result table and reports each matching cell as
 * a row of a small results table. The static factory copies the source table and report columns,
 * then runs _EjecutarBusqueda at once and stores its output in _TablaResultados. The search picks
 * the columns to scan and escapes the search text for DataTable expressions. It sends each column
 * to a numeric, string, date or boolean matcher by its data type and records each hit's header,
 * value, grid row and display column. Results can then be cut to rows up to _Indice and are sorted
 * by row and column; Dispose empties both tables.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using brinoria.listados.Clases;

namespace brinoria.formul.Clases 
{
    public class OperacionBusqueda : IDisposable
   {

      public Guid _Guid { get; set; }
      public Color _Color { get; set; }
      public string _TextoBuscado { get; set; }
      public bool _CaseSensitive { get; set; }
      public string _ColumnaBusqueda { get; set; }
      /// <summary>
      /// When zero or more, only hits on rows 0 through this value are kept; a negative value keeps
      /// every hit.
      /// </summary>
      public int _Indice { get; set; }
      public DataTable _TablaResultados { get; set; }
      /// <summary>
      /// Private copy of the listing's data, emptied at the end of the search.
      /// </summary>
      public DataTable _TablaDatos { get; set; }
      /// <summary>
      /// Grid columns; when set, only names also found here are searched, and their display index,
      /// name and header describe each hit. When null, every listed data column is searched.
      /// </summary>
      public DataGridViewColumnCollection _Columnas { get; set; }
      public List<string> _ReportColumns { get; set; }

      internal OperacionBusqueda()
      {
      }

      /// <summary>
      /// The data table is copied, so the search and its final Clear never touch the listing's own
      /// table; the grid column collection is kept by reference. _TablaResultados ends up null when
      /// the copied table has no rows.
      /// </summary>
      public static OperacionBusqueda _NuevaOperacionBusqueda(Guid toGuid, IListados toListado, DataGridViewColumnCollection toColumnas, Color toColor, string tcTextoBusqueda,   bool tlCaseSensitive,  string tcColBusqueda, int tnIndex)
      {
         OperacionBusqueda loOperacionBusqueda = new OperacionBusqueda()
         {
            _Guid = toGuid,
            _TablaDatos = toListado._Resultados.Copy(),
            _Color = toColor,
            _TextoBuscado = tcTextoBusqueda,
            _CaseSensitive = tlCaseSensitive,
            _Indice = tnIndex,
            _ColumnaBusqueda = tcColBusqueda,
            _Columnas = toColumnas,
            _ReportColumns = new List<string>(toListado._GetReportColumns())
         };

         loOperacionBusqueda._TablaResultados = loOperacionBusqueda._EjecutarBusqueda();
          
         return loOperacionBusqueda;

      }

      /// <summary>
      /// Wraps %, * and [ in brackets so Select's LIKE treats them literally, and doubles single
      /// quotes so the text cannot close the quoted literal. For example, 50% becomes 50[%] and
      /// it's becomes it''s.
      /// </summary>
      private string busquedas_TrataCaracteresEspeciales(string tcValor)
      {
         //
         // Lista de caracteres que DataTable Select no puede tratar directamente y que tenemos que escapar utilizando []
         // LIKE:
         // - Wildcard characters: *, %, [, ], _.
         // CONVERT:
         // - All reserved characters: +-*/() = <> >= <= IN LIKE AND OR NOT % '
         //
         tcValor = Regex.Replace(tcValor, @"(?<car>[%*\[])", "[$1]");

         tcValor = tcValor.Replace("'", @"''");

         return tcValor;
      }

      /// <summary>
      /// Chooses the names to scan: the single requested column, else the report columns, else
      /// every data column except the one named bold. A requested name and data-table names are
      /// lowercased; report column names are used as given.
      /// </summary>
      private List<string> busquedas_CrearListaColumnas(string tcNombreColumnaBuscar = "")
      {
         List<string> lcListaColumnasBuscar = new List<string>();

         if (!string.IsNullOrWhiteSpace(tcNombreColumnaBuscar))
         {
            lcListaColumnasBuscar.Add(tcNombreColumnaBuscar.ToLower());
         }
         else 
         if (this._ReportColumns.Count > 0)
         {
            // The list is the instance's own _ReportColumns, which the factory built as a copy of
            // the listing's columns.
            lcListaColumnasBuscar = this._ReportColumns;
         }
         else
         {
            foreach (DataColumn toDataCol in _TablaDatos.Columns)
            {
               if (toDataCol.ColumnName != "bold")
               {
                  lcListaColumnasBuscar.Add(toDataCol.ColumnName.ToLower());
               }
            }
         }

         return lcListaColumnasBuscar;
      }

      /// <summary>
      /// Builds the empty result schema of header text, cell value, grid row, grid display column
      /// and column name. The integer columns default to -1, which a result row keeps when its
      /// source row cannot be located.
      /// </summary>
      private DataTable busquedas_CrearTablaResultados()
      {
         DataTable loDTResultados = new DataTable();
         DataColumn loDCcolumna = new DataColumn();

         loDCcolumna.ColumnName = "Columna";
         loDCcolumna.DefaultValue = "";
         loDCcolumna.DataType = typeof(string);

         DataColumn loDCvalor = new DataColumn();
         loDCvalor.ColumnName = "Valor";
         loDCvalor.DefaultValue = "";
         loDCvalor.DataType = typeof(string);

         DataColumn loDCnumfilagrid = new DataColumn();
         loDCnumfilagrid.ColumnName = "NumfilaGrid";
         loDCnumfilagrid.DefaultValue = -1;
         loDCnumfilagrid.DataType = typeof(int);

         DataColumn loDCnumcolumnagrid = new DataColumn();
         loDCnumcolumnagrid.ColumnName = "NumcolumnaGrid";
         loDCnumcolumnagrid.DefaultValue = -1;
         loDCnumcolumnagrid.DataType = typeof(int);

         DataColumn loDCnombrecolumnagrid = new DataColumn();
         loDCnombrecolumnagrid.ColumnName = "NombrecolumnaGrid";
         loDCnombrecolumnagrid.DefaultValue = "";
         loDCnombrecolumnagrid.DataType = typeof(string);

         loDTResultados.Columns.Add(loDCcolumna);
         loDTResultados.Columns.Add(loDCvalor);
         loDTResultados.Columns.Add(loDCnumfilagrid);
         loDTResultados.Columns.Add(loDCnumcolumnagrid);
         loDTResultados.Columns.Add(loDCnombrecolumnagrid);

         return loDTResultados;
      }

    
      /// <summary>
      /// Returns false for a null or empty copy, which makes _EjecutarBusqueda return null rather
      /// than an empty table. Because the search clears the copy when it finishes, a second call on
      /// the same instance also returns null.
      /// </summary>
      private bool busquedas_HayDatosParaBuscar()
      {
         bool llRetorno = true;


         if (_TablaDatos == null)
         {
            return false;
         }

         if (_TablaDatos.Rows.Count == 0)
         {
            return false;
         }

         return llRetorno;
      }
      public DataTable _EjecutarBusqueda()
      {
         bool lDebugger = Debugger.IsAttached;

         Trace.WriteLineIf(lDebugger, " ==================> Método _FindInGridView (Thread: " + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + " <================== ");

         Stopwatch timer = Stopwatch.StartNew();

         int lnIndiceColumna = -1;
         DataRow[] llResultados = null;
         string lcNombreColumna = "";
         string lcHeaderColumna = "";

         if (!busquedas_HayDatosParaBuscar())
         {
             return null;
         }

         DataTable loDTResultados = busquedas_CrearTablaResultados();

         // An empty or blank column name means no single column was requested, so the fallback
         // lists apply.
         List<string> lcListaColumnasBuscar = busquedas_CrearListaColumnas(this._ColumnaBusqueda);
         
         // _TextoBuscado is replaced by its escaped, trimmed form, which every per-type matcher
         // then reads. Blank text trims to empty, turning the LIKE patterns into '%%', which match
         // every non-null string or date value.
         this._TextoBuscado = busquedas_TrataCaracteresEspeciales(this._TextoBuscado).Trim();

         string lcTipoDatoCol = "";

         foreach (string lcColName in lcListaColumnasBuscar)
         {
             //
             // Si no tenemos definida la colleción de columnas o el nombre de esta columna corresponde a unas columnas de la colleción,
             // ... hacer la busqueda.
             //
             if (this._Columnas == null || this._Columnas.Contains(lcColName))
             {
                // Names present in the grid but not in the data copy are skipped.
                if (this._TablaDatos.Columns.Contains(lcColName))
                {
                    // Type.Name lowercased, so Int32 gives int32; columns of other types, such as
                    // Int64 or Double, reach the default case and are not searched.
                    lcTipoDatoCol = this._TablaDatos.Columns[lcColName].DataType.Name.ToLower(); 

                    if (this._Columnas != null)
                    {   //Venimos del helper de buscar valores en grid
                        // The grid's display order, not the data ordinal, becomes NumcolumnaGrid.
                        lnIndiceColumna = this._Columnas[lcColName].DisplayIndex;
                        lcNombreColumna = this._Columnas[lcColName].Name;
                        lcHeaderColumna = this._Columnas[lcColName].HeaderText;
                    }
                    else
                    {   //Venimos del fdatos.FiltroSolicitudConsultas o con columnas
                        // A _DisplayIndex extended property, when present, overrides the column's
                        // ordinal in the data table.
                        lnIndiceColumna = this._TablaDatos.Columns[lcColName].ExtendedProperties.ContainsKey("_DisplayIndex") ? System.Convert.ToInt32(this._TablaDatos.Columns[lcColName].ExtendedProperties["_DisplayIndex"]) : this._TablaDatos.Columns.IndexOf(lcColName);
                        lcNombreColumna = this._TablaDatos.Columns[lcColName].ColumnName;
                        lcHeaderColumna = this._TablaDatos.Columns[lcColName].Caption;
                    }


                    // Reset so a column whose type is not searched cannot reuse the previous
                    // column's hits.
                    llResultados = null;

                     switch (lcTipoDatoCol)
                     {

                        case "int":
                        case "int32":
                        case "decimal":
                           llResultados = ejecutarBusquedaTipoNumerico(lcColName);
                           break;
                        case "string":
                           llResultados = ejecutarBusquedaTipoString(lcColName);
                           break;
                        case "datetime":
                           llResultados = ejecutarBusquedaTipoFecha(lcColName);
                           break;
                        case "boolean":
                           llResultados = ejecutarBusquedaTipoBoleano(lcColName);
                           break;
                        default:
                           break;
                     }
                     
                     if (llResultados != null && llResultados.GetLength(0) > 0)
                     {
                        Trace.WriteLineIf(Debugger.IsAttached, " Creando registros retorno " + timer.ElapsedMilliseconds.ToString() + " ms. Thread: " + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());

                        foreach (DataRow loDR in llResultados)
                        {
                           // Each matching source row becomes one result row, filled by
                           // crearDataRowDeResultado with this column's display index, name and
                           // header.
                           loDTResultados.Rows.Add(crearDataRowDeResultado(lnIndiceColumna, lcNombreColumna, lcHeaderColumna, loDTResultados.NewRow(), loDR));
                        }
                     }
                  }
            }
         }

         // Hits have already been copied out and their row numbers taken, so the copy is emptied
         // here.
         this._TablaDatos.Clear();

         if (this._Indice >= 0)
         {
            // A limit of 3 keeps hits on rows 0 to 3. When no hit falls in that range, an empty
            // list is returned.
            if (loDTResultados.Select("NumfilaGrid <= " + this._Indice).Count() > 0)
            {
               // CopyToDataTable throws on an empty sequence, which is why the count is checked
               // first.
               loDTResultados = loDTResultados.Select("NumfilaGrid <= " + this._Indice).CopyToDataTable();
            }
            else
            {
               loDTResultados.Clear();
            }
         }


         Trace.WriteLineIf(Debugger.IsAttached, " Antes de ordenar retorno "  + timer.ElapsedMilliseconds.ToString() + " ms. Thread: " + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
         // Ordenar por numfilagrid/numcolumnagrid
         if( loDTResultados.Rows.Count > 0 ) {
            // Sorting by row and then display column lists hits in the grid's reading order;
            // ToTable turns that order into a new table.
            loDTResultados.DefaultView.Sort = "numfilagrid asc, numcolumnagrid asc";
            loDTResultados = loDTResultados.DefaultView.ToTable();
         }

         timer.Stop();

         Trace.WriteLineIf(Debugger.IsAttached, "*** FINALIZADO *** " + timer.ElapsedMilliseconds.ToString() + " ms. Thread: " + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());

         return loDTResultados;
      }

      internal class datosRowResultado
      {
         public int numfilagrid { get; set; }
         public int numcolumnagrid { get; set; }
         public string nombrecolumnagrid { get; set; }
         public string columna { get; set; }
         public string valor { get; set; }

         public void AddResultados(ref DataTable toResultados)
         {
            DataRow loRowNuevo = toResultados.NewRow();
            loRowNuevo["columna"] = this.columna;
            loRowNuevo["valor"] = this.valor;
            loRowNuevo["numfilagrid"] = this.numfilagrid;
            loRowNuevo["numcolumnagrid"] = this.numcolumnagrid;
            loRowNuevo["nombrecolumnagrid"] = this.nombrecolumnagrid;

            toResultados.Rows.Add(loRowNuevo);
         }
      }

      private ConcurrentQueue<datosRowResultado> _rowsResultado = new ConcurrentQueue<datosRowResultado>();

      private void crearDataRowDeResultadoParallel(int lnIndiceColumna, string lcNombreColumna, string lcHeaderColumna, DataRow toRowOrigen)
      {
         int lnFila = this._TablaDatos.Rows.IndexOf(toRowOrigen);

         if (lnFila >= 0 && lnFila <= this._TablaDatos.Rows.Count - 1)
         {
            datosRowResultado datosNuevaFila = new datosRowResultado();

                  datosNuevaFila.columna = lcHeaderColumna;
                  datosNuevaFila.nombrecolumnagrid = lcNombreColumna;
                  datosNuevaFila.numcolumnagrid = lnIndiceColumna;
                  datosNuevaFila.numfilagrid = lnFila;
                  datosNuevaFila.valor = lcNombreColumna;

            _rowsResultado.Enqueue(datosNuevaFila);

         }
      }

      /// <summary>
      /// Finds the source row's position in the copy, which becomes NumfilaGrid, and copies the
      /// cell read by lcNombreColumna as the value. If the row is not found, the new row keeps its
      /// defaults of -1 and empty strings, and the caller still adds it.
      /// </summary>
      private DataRow crearDataRowDeResultado(int lnIndiceColumna, string lcNombreColumna, string lcHeaderColumna, DataRow toRowNuevo, DataRow toRowOrigen)
      {
         int lnFila = this._TablaDatos.Rows.IndexOf(toRowOrigen);

         if (lnFila >= 0 && lnFila <= this._TablaDatos.Rows.Count - 1)
         {
                  toRowNuevo["columna"] = lcHeaderColumna;
                  toRowNuevo["valor"] = toRowOrigen[lcNombreColumna];
                  toRowNuevo["numfilagrid"] = lnFila;
                  toRowNuevo["numcolumnagrid"] = lnIndiceColumna; ;
                  toRowNuevo["nombrecolumnagrid"] = lcNombreColumna;
         }
         return toRowNuevo;
      }

      /// <summary>
      /// Accepts si, true or 1 and no, false or 0, ignoring case and surrounding spaces, and
      /// matches the column's string form True or False. Any other text returns null, so the column
      /// adds no hits.
      /// </summary>
      private DataRow[] ejecutarBusquedaTipoBoleano(string tcCol)
      {
         DataRow[] toResultadosColumn = null;
         bool llPatron = false;
         string lcPatron = "";


         string lcTextoBuscadoTemp = this._TextoBuscado.ToLower().Trim();

         if (lcTextoBuscadoTemp == "si" || lcTextoBuscadoTemp == "true" || lcTextoBuscadoTemp == "1")
         {
            llPatron = true;
            // The pattern is kept locally, so later columns in the same run still search for
            // what was typed.
            lcPatron = "True";

         } 
         else if (lcTextoBuscadoTemp == "no" || lcTextoBuscadoTemp == "false" || lcTextoBuscadoTemp == "0")
         {
            llPatron = true;
            lcPatron = "False";
         }


         if (llPatron)
         {
            // The table's CaseSensitive flag governs LIKE comparisons in Select, so it is set from
            // the search option before filtering.
            this._TablaDatos.CaseSensitive = _CaseSensitive;
            toResultadosColumn = _TablaDatos.Select("Convert(" + tcCol + ", 'System.String') like '%" + lcPatron + "%'");
         }

         return toResultadosColumn;
      }

      /// <summary>
      /// First tries a substring match on the date's string form, so partial text can match. Only
      /// when that finds nothing is the text parsed as a whole date and tested for equality.
      /// </summary>
      private DataRow[] ejecutarBusquedaTipoFecha(string tcCol)
      {
         DataRow[] toResultadosColumn = _TablaDatos.Select("Convert(" + tcCol + ", 'System.String') like '%" + this._TextoBuscado + "%'");

         if (toResultadosColumn.Count() <= 0)
         {
            DateTime ldDatetime = new DateTime();
            if (DateTime.TryParse(this._TextoBuscado, out ldDatetime))
            {
               // Filter expressions read # date literals in invariant form, so the parsed value is
               // formatted with the invariant culture's default pattern, while TryParse reads the
               // typed text with the current culture.
               string strFilter = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, tcCol + " = #{0}#", ldDatetime);
               toResultadosColumn = _TablaDatos.Select(strFilter);
            }
         }

         return toResultadosColumn;
      }

      /// <summary>
      /// The text must parse as an int or a decimal, or null is returned. Matching is then by
      /// substring of each value's ToString, so searching 12 hits 112 and 1205. Null and zero
      /// values are excluded, so 0 matches 10 but not a cell holding 0.
      /// </summary>
      private DataRow[] ejecutarBusquedaTipoNumerico(string tcCol)
      {
         DataRow[] toResultadosColumn = null;

         int lnUTisnumber = 0;
         decimal lnDecimalNumber = 0.00M; 

         bool llPatron =  int.TryParse(this._TextoBuscado, out lnUTisnumber);

          if (llPatron == false)
            llPatron = Decimal.TryParse(this._TextoBuscado, out lnDecimalNumber);

         if (llPatron)
         {
            toResultadosColumn = _TablaDatos.AsEnumerable().Where(myRow => ((myRow.Field<dynamic>(tcCol) != null) && (myRow.Field<dynamic>(tcCol) != 0) && (myRow.Field<dynamic>(tcCol).ToString().Contains(this._TextoBuscado)))).ToArray(); 
         }

         return toResultadosColumn;
      }

      /// <summary>
      /// The bracketed name lets column names with spaces or reserved words stand in the
      /// expression. The text already has its wildcards escaped, so only the surrounding % act as
      /// wildcards.
      /// </summary>
      private DataRow[] ejecutarBusquedaTipoString(string tcCol)
      {
         _TablaDatos.CaseSensitive = _CaseSensitive;

         DataRow[] toResultadosColumn = _TablaDatos.Select("[" + tcCol + "] like '%" + this._TextoBuscado + "%'");

         return toResultadosColumn;
      }

      /// <summary>
      /// Empties both tables and drops the references; either may already be null, as when the
      /// search found no data.
      /// </summary>
      public void Dispose()
      {
         if (_TablaResultados != null)
         {
            _TablaResultados.Clear();
         }

         if (_TablaDatos != null)
         {
            _TablaDatos.Clear();
         }

         _TablaResultados = null;
         _TablaDatos = null;
      }
   }

}
