/*
 * Moves through the records of one table one at a time, as a first / previous / next / last
 * toolbar does, and keeps the current record's key values in _ValorActual. When
 * _DataTableNavegacion is set, moves happen on an in-memory _Vista over that table. Otherwise
 * every move builds a Top 1 SQL query on _Tabla, optionally qualified with _DataBase, filtered by
 * _Condicion and ordered by _CampoOrdenPrincipal, and runs it with DB.SQLExec.
 * _ValorActual_Change_Before can cancel a move, and _ValorActual_Change_After receives the new key
 * afterwards. Action moves in SQL mode start from the key that _GoTo(dictionary) or an earlier
 * move left in _ValorActual.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using _AccionsBotonera = brinoria.@global.EW_GLOBAL._AccionsBotonera;

namespace brinoria.ewbase
{
    /// <summary>
    /// Clase implementadora de la navegación por registros tipo bonotera de navegadores como internet explorer.
    /// Permite obtener los valores de los campos de una clave cuando estos estan particionados en distintos campos.
    /// </summary>
    public class ewBonotera : IDisposable
    {
        //Todas las clases entraran en consumo de recursos
        private bool disposed = false;
        /// <summary>
        /// Comma-separated key columns that are selected by every query. A semicolon inside one
        /// entry is written to SQL as a comma but still counts as one entry.
        /// </summary>
        private string _cClave = "";
        /// <summary>
        /// Extra SQL filter that is ANDed into every query when it is not empty.
        /// </summary>
        private string _lCondicion = "";
        /// <summary>
        /// When true, Primero and Ultimo moves skip the key-condition loop in _GoTo(action); those
        /// two moves filter only by _Condicion in any case.
        /// </summary>
        private bool _bDirectFirstLast = false;

        /// <summary>
        /// Columns that decide record order for action moves; when it is blank, _GoTo(action) sets
        /// it to _cClave and it keeps that value.
        /// </summary>
        private string _cCampoOrdenPrincipal = "";
        /// <summary>
        /// Current record key. Keys are upper-cased column names when filled from a query, but keep
        /// the caller's spelling when assigned through tlSoloAsignarValorActual.
        /// </summary>
        private Dictionary<string, object> _ValorActual = new Dictionary<string, object>();
        private _Vista _oVistaNavegacion;
        private DataTable _oDataTableNavegacion;
        /// <summary>
        /// Set to the requested action by _GoTo(action); reset to null by _GoTo(dictionary) and by
        /// a null action.
        /// </summary>
        public _AccionsBotonera? _LastAction;
        public string _Tabla { get; set; }

        public void Dispose()
        {
            //This object will be cleaned up byt he Dispose method. Therefore, you must call suppress finalize to take it out of the finalization queue
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs its cleanup only once. The DataTable assigned through _DataTableNavegacion is
        /// disposed here as well, not only the view built over it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (this.disposed)
            {
                return;
            }
            // If disposing equals true, dispose all managed and unmanaged resources.
            if (disposing)
            {
                // Free any Managed Objects
                if (_oVistaNavegacion != null) _oVistaNavegacion.Dispose();
                if (_oDataTableNavegacion != null)_oDataTableNavegacion.Dispose();
                if (_ValorActual != null) _ValorActual.Clear();

            }
            this.disposed = true;
        }
        ~ewBonotera()
        {
            // Do not re-create Dispose Clean up unmanaged resources here. 
            Dispose(false);
        }
        #region Definicion delegados

        
        public delegate void _ValorActual_Change_After_Handler(Dictionary<string, object> teClave);
        public event _ValorActual_Change_After_Handler _ValorActual_Change_After;

        /// <summary>
        /// A handler sets tlOk to false to cancel the move; because the flag is passed by ref,
        /// later handlers see what earlier ones set.
        /// </summary>
        public delegate void _ValorActual_Change_Before_Handler(ref Boolean tlOk);
        public event _ValorActual_Change_Before_Handler _ValorActual_Change_Before;

        #endregion
        public string _Clave
        {
            get { return _cClave; }
            set { _cClave = value; }
        }
        public bool _DirectFirstLast
        {
            get { return _bDirectFirstLast; }
            set { _bDirectFirstLast = value; }
        }
        public string _Condicion
        {
            get { return _lCondicion; }
            set { _lCondicion = value; }
        }
        public string _DataBase { get; set; }
        /// <summary>
        /// Assigning a non-null table builds a new view over it and puts the view on the last row;
        /// from then on both _GoTo overloads work on the view instead of SQL.
        /// </summary>
        public DataTable _DataTableNavegacion
        {
            get 
            {
                return _oDataTableNavegacion;
            }
            set
            {
                _oDataTableNavegacion = value;
                if (_oDataTableNavegacion!=null)
                {
                    _oVistaNavegacion = new _Vista("", "", null, true, true);
                    _oVistaNavegacion._DataTable = _oDataTableNavegacion;
                    _oVistaNavegacion._GoBottom();
                }
            }
        }
        /// <summary>
        /// Reads the view's current row, so it needs a table to have been assigned first.
        /// </summary>
        public DataRow _CurrentRow {
            get
            {
                return _oVistaNavegacion._CurrentRow;
            }
        }
        public string _CampoOrdenPrincipal
        {
            get { return _cCampoOrdenPrincipal; }
            set
            {
                _cCampoOrdenPrincipal = value;
            }
        }
        public ewBonotera()
        {
            if (string.IsNullOrEmpty(this._Condicion))
            {
                this._Condicion = "";
            }
        }
        /// <summary>
        /// Positions on a record given by its key. In view mode with a non-empty key, it only asks
        /// the view to locate the key and returns the caller's dictionary or null, with no events
        /// fired and _ValorActual left unchanged. In SQL mode, tlSoloAsignarValorActual copies the
        /// key into _ValorActual without any query. Otherwise it queries the key columns filtered
        /// by the given values. tlSituarInicial adds Top 1 and the main order, and suppresses the
        /// After event.
        /// </summary>
        public Dictionary<string, object> _GoTo(Dictionary<string, object> teClave, bool tlSoloAsignarValorActual = false, bool tlSituarInicial = false)
        {
            this._LastAction = null;
            if ((this._DataTableNavegacion!=null) && (teClave.Count>0))
            {
                if (this._oVistaNavegacion._Locate(teClave))
                {
                    return teClave;
                }
                return null;
            }
            // An empty teClave in view mode also ends up on this SQL path.
            DataTable loDT = new DataTable();
            string cWhere = "";
            string cComa = "";
            string[] atClave;
            atClave = this._cClave.Split(',');
            
            
            for (int i = 0; i < atClave.Length; i++)
            {
                atClave[i] = atClave[i].Replace(';', ',');
            }
            // These guards return before the Before event is raised.
            if (string.IsNullOrWhiteSpace(_Tabla))
            {
                return null;
            }
            
            if (string.IsNullOrWhiteSpace(_cClave))
            {
                return null;
            }
            bool lcanContinue = true;
            if (_ValorActual_Change_Before != null)
                _ValorActual_Change_Before(ref lcanContinue);
            if (lcanContinue == false) return null;
            if (tlSoloAsignarValorActual)
            {
                // Replaces the previous key completely; no After event is raised on this path.
                _ValorActual.Clear();
                foreach (var item in teClave)
	            {
                    _ValorActual.Add(item.Key, item.Value);
	            }
                return _ValorActual;
            }
            // Each entry becomes Key=value joined with " And ", with values formatted by
            // DB.SQLString. For example, {CODI:5, SERIE:A} gives "CODI=<5> And SERIE=<A>".
            foreach (var item in teClave)
	            {
                    cWhere += cComa + item.Key.Replace(';', ',') + "=" + DB.SQLString(item.Value);
                    cComa = " And ";
	            }
             
            // With _Condicion "ACTIU=1" and key text "CODI=5", the result is " Where (ACTIU=1) And
            // (CODI=5)"; when only one side is non-empty, that side alone is used.
            if (!string.IsNullOrEmpty(this._Condicion) & !string.IsNullOrEmpty(cWhere))
            {
                cWhere = "(" + this._Condicion + ") And (" + cWhere + ")";
            }
            else
            {
                cWhere = this._Condicion.ToString() + cWhere;
            }
            if (!string.IsNullOrWhiteSpace(cWhere))
            {
                cWhere = " Where " + cWhere;
            }
             
            string cTabla = "";
            if (string.IsNullOrWhiteSpace(_DataBase))
                    cTabla = _Tabla;
                else cTabla = DB.SQLDatabase(_DataBase, _Tabla);
            string lcSql = "";
            lcSql += " Select ";
            if (tlSituarInicial && !string.IsNullOrWhiteSpace(_cCampoOrdenPrincipal))
            {
                lcSql += " Top 1 ";
            }
            lcSql += this._cClave.Replace(';', ',');
            lcSql += " From " + cTabla;
            lcSql += cWhere;
            if (tlSituarInicial && !string.IsNullOrWhiteSpace(this._cCampoOrdenPrincipal))
            {
                lcSql += " Order By " + this._cCampoOrdenPrincipal.Replace(';', ',');
            }
            
            
            // A failed query or an empty result returns null and leaves _ValorActual holding the
            // previous key, because it is cleared only after a row arrives.
            if (!DB.SQLExec(lcSql, ref loDT)) return null;
            
            if (loDT.Rows.Count <= 0) return null;
            _ValorActual.Clear();
             
            // Only the first row is read; each column is stored under its upper-cased key name, in
            // query column order.
            atClave = _ClavesColumnas(atClave, loDT, this._cClave);
            for (int i = 0; i < loDT.Columns.Count; i++)
            {
                _ValorActual.Add(atClave[i].ToUpper(), loDT.Rows[0][i]);   
            }
            if (tlSituarInicial==false)
                if (_ValorActual_Change_After != null)
                    _ValorActual_Change_After(_ValorActual);
             
            return _ValorActual;
        }
        /// <summary>
        /// Moves by toolbar action. In view mode it moves the view, fires both events and returns
        /// null without updating _ValorActual. In SQL mode it first reads the current record's
        /// order-column values. It then searches for the neighbouring record by progressively
        /// relaxing the key comparison, and stores the result's key in _ValorActual.
        /// </summary>
        public Dictionary<string, object> _GoTo(_AccionsBotonera? teAccio)
        {

            bool lcanContinue = true;
            if (!teAccio.HasValue)
            {
                _LastAction = null  ;
                return null;
            }
            else _LastAction = teAccio;
            if (_DataTableNavegacion!=null)
            {
                if (_ValorActual_Change_Before != null)
                    _ValorActual_Change_Before(ref lcanContinue);
                if (lcanContinue == false) return null;
                switch (teAccio)
                {
                    case _AccionsBotonera.Anterior:
                        _oVistaNavegacion._Skip(-1);
                        break;
                    case _AccionsBotonera.Primero:
                        _oVistaNavegacion._GoTop();
                        break;
                    case _AccionsBotonera.Siguiente:
                        _oVistaNavegacion._Skip(1);
                        break;
                    case _AccionsBotonera.Ultimo:
                        _oVistaNavegacion._GoBottom();
                        break;
                    default:
                        break;
                }
                if (_ValorActual_Change_After != null)
                    _ValorActual_Change_After(_ValorActual);
                return null;
            }
            string cOrden = "";
            string cComparador = "";
            string cWhere = "";
            string cCondicionActual = "";
            string cComa = "";
            string cTabla = "";
            DataTable loDt = new DataTable();
            if (string.IsNullOrWhiteSpace(this._Tabla))
            {
                return null;
            }
            
            if (string.IsNullOrWhiteSpace(this._cClave))
            {
                return null;
            }
            if (_ValorActual_Change_Before != null)
                _ValorActual_Change_Before(ref lcanContinue);
            if (lcanContinue == false) return null;
            // The number of key parts drives which comparison each search query uses; it is
            // replaced by the order-column count when the current record is found.
            int lnElementosClave = this._ValorActual.Count;
            int lni = 0;
            int lnj = 0;
           
            string[] atClaveTemp = this._cClave.Split(',');
            for (int i = 0; i < atClaveTemp.Length; i++)
            {
                atClaveTemp[i] = atClaveTemp[i].Replace(';', ',');
            }
            int lnRecordingCount = atClaveTemp.Count();
            //Si no hay claves y es anterior o siguiente vamos al primero
            if (lnElementosClave == 0)
            {
                if (teAccio == _AccionsBotonera.Anterior || teAccio == _AccionsBotonera.Siguiente)
                {
                    teAccio = _AccionsBotonera.Primero;
                }
            }
            Dictionary<string, object> lcBuscarPor = new Dictionary<string, Object>();
            if (string.IsNullOrWhiteSpace(this._cCampoOrdenPrincipal))
                _cCampoOrdenPrincipal = _cClave;
            DataTable loDt2 = new DataTable();
            string cTablaBusqueda = "";

            if (string.IsNullOrWhiteSpace(_DataBase))
                cTablaBusqueda = _Tabla;
            else cTablaBusqueda = DB.SQLDatabase(_DataBase, _Tabla);

            // Builds a filter from the current key, so the next query can fetch that record's
            // values for the order columns.
            foreach (var item in _ValorActual)
            {
                cWhere += cComa + item.Key.Replace(';', ',') + "=" + DB.SQLString(item.Value);
                cComa = " And ";
            }
            if (!string.IsNullOrEmpty(_Condicion) && !string.IsNullOrEmpty(cWhere))
            {
                cWhere = "(" + this._Condicion + ") And (" + cWhere + ")";
            }
            else
            {
                cWhere = this._Condicion.ToString() + cWhere;
            }
            if (!string.IsNullOrWhiteSpace(cWhere))
            {
                // Despite its name, cTabla holds the " Where ..." clause that is appended after
                // the table name below.
                cTabla = " Where " + cWhere.Replace(';',',');
            } 
            
            // When this lookup fails or finds nothing, the search uses the current key values
            // themselves; otherwise it uses the order columns paired with the values read from the
            // row.
            if (!DB.SQLExec(" Select Top 1 " + _cCampoOrdenPrincipal.Replace(';', ',') + " From " + cTablaBusqueda + cTabla + " Order By " + _cCampoOrdenPrincipal.Replace(';', ','), ref loDt2) || loDt2.Rows.Count==0)
            {
                lcBuscarPor = _ValorActual;
            }
            else
            {
                string[] atOrdens = _cCampoOrdenPrincipal.Split(',');
                for (int i = 0; i < atOrdens.Length; i++)
                {
                    atOrdens[i] = atOrdens[i].Replace(';', ',');
                }
                lnRecordingCount = atOrdens.Count();
                lnElementosClave = lnRecordingCount;
                for (int i = 0; i < lnElementosClave; i++)
                {
                    lcBuscarPor.Add(atOrdens[i], loDt2.Rows[0][i]);
                }
            }
            // Anterior orders every column descending and uses "<"; for example, "CODI,NUM"
            // becomes "CODI Desc ,NUM Desc". Siguiente orders ascending and uses ">". Primero and
            // Ultimo use no comparison.
            switch (teAccio)
            {
                case _AccionsBotonera.Anterior:
                    cOrden = string.Concat(_cCampoOrdenPrincipal.Replace(",", " Desc ,"), " Desc").Replace(';', ',');
                    cComparador = "<";
                    if (lnElementosClave == 0)
                    {
                        teAccio = _AccionsBotonera.Primero;
                        cOrden = _cCampoOrdenPrincipal.Replace(';', ',');
                        cComparador = "";
                    }
                    break;
                case _AccionsBotonera.Primero:
                    cOrden = _cCampoOrdenPrincipal.Replace(';', ',');
                    cComparador = "";
                    break;
                case _AccionsBotonera.Siguiente:
                    cOrden = _cCampoOrdenPrincipal.Replace(';', ',');
                    cComparador = ">";
                    if (lnElementosClave == 0)
                    {
                        teAccio = _AccionsBotonera.Ultimo;
                        cOrden = string.Concat(_cCampoOrdenPrincipal.Replace(",", " Desc ,"), " Desc").Replace(';', ',');
                        cComparador = "";
                    }
                    break;
                case _AccionsBotonera.Ultimo:
                    cOrden = string.Concat(_cCampoOrdenPrincipal.Replace(",", " Desc ,"), " Desc").Replace(';', ',');
                    cComparador = "";
                    break;
                default:
                    break;
                    
            }
            //A partir de aqui hace la busqueda
            
            for (lni = 0; lni < lnRecordingCount; lni++)
            {
                cWhere = "";
                cCondicionActual = "";
                cComa = "";
                if (!this._DirectFirstLast ||
                    (teAccio == _AccionsBotonera.Anterior ||
                     teAccio == _AccionsBotonera.Siguiente)
                   )
                {

                    //Con esto sacamos la secuencia condicional, no se porque no se han jugado con los indices y las ordenaciones
                    lnj = 0;
                    foreach (var item in lcBuscarPor)
                    {
                        lnj++;
                        if (lnj == lnElementosClave)
                        {
                            if (teAccio != _AccionsBotonera.Primero && teAccio != _AccionsBotonera.Ultimo)
                            {
                                cCondicionActual += cComa + item.Key.Replace(';', ',') + cComparador + DB.SQLString(item.Value);

                                break;
                            }
                        }
                        else
                        {
                            cCondicionActual += cComa + item.Key.Replace(';', ',') + "=" + DB.SQLString(item.Value);
                        }
                        cComa = " And ";
                        

                    }
                    lnElementosClave--;
                }
                
                cWhere = "";
                // First and last moves ignore the current key and filter only by _Condicion.
                if (teAccio == _AccionsBotonera.Primero || teAccio == _AccionsBotonera.Ultimo)
                {
                    if (!string.IsNullOrEmpty(this._Condicion))
                        cWhere = this._Condicion;
                }
                else
                {
                    if (!string.IsNullOrEmpty(_Condicion) && !string.IsNullOrEmpty(cCondicionActual))
                    {
                        cWhere = "(" + this._Condicion + ") And (" + cCondicionActual + ")";
                    }
                    else
                    {
                        cWhere = this._Condicion.ToString() + cCondicionActual;
                    }
                }

                
                if (!string.IsNullOrWhiteSpace(cWhere))
                {
                    cWhere = " Where " + cWhere.Replace(';',',');
                }

                cTablaBusqueda = "";
                if (string.IsNullOrWhiteSpace(_DataBase))
                    cTablaBusqueda = _Tabla;
                else cTablaBusqueda = DB.SQLDatabase(_DataBase, _Tabla);
                
                var lcSql = " Select Top 1 " + _cClave.Replace(';', ',') + " From " + cTablaBusqueda + cWhere + " Order By " + cOrden;
                
                // A failed query returns null and leaves _ValorActual unchanged.
                if (!DB.SQLExec(lcSql, ref loDt)) return null;
                // Primero and Ultimo need only one query, whether or not it returned a row.
                if ((teAccio == _AccionsBotonera.Primero || teAccio == _AccionsBotonera.Ultimo) || (loDt.Rows.Count > 0)) break;
            }
            // Running past either end lands on the edge record: no previous record calls this
            // method again with Primero, and no next record calls it with Ultimo. That call raises
            // the Before event again.
            if (loDt.Rows.Count <= 0)
            {
                switch (teAccio)
                {
                    case _AccionsBotonera.Anterior:
                        return _GoTo(_AccionsBotonera.Primero);
                    case _AccionsBotonera.Siguiente:
                        return  _GoTo(_AccionsBotonera.Ultimo);
                    default: return null;
                }
            }
        
            _ValorActual.Clear();
            // Column names are matched to key names the same way as in the key-based _GoTo.
            atClaveTemp = _ClavesColumnas(atClaveTemp, loDt, this._cClave);
            for (int i = 0; i < loDt.Columns.Count; i++)
            {
                _ValorActual.Add(atClaveTemp[i].ToUpper(), loDt.Rows[0][i]);
            }
            if (_ValorActual_Change_After != null)
                _ValorActual_Change_After(_ValorActual);
            return _ValorActual;
        }
        /// <summary>
        /// Picks the names for the result columns. The split entries are used when their count
        /// matches the columns; otherwise a full split on both separators is tried, and finally the
        /// table's own column names. For example, "CODI;SERIE,NUM" gives two entries but three
        /// columns, so the names CODI, SERIE and NUM are used.
        /// </summary>
        private static string[] _ClavesColumnas(string[] atClave, DataTable toDt, string tcClave)
        {
            if (atClave.Length == toDt.Columns.Count) return atClave;
            string[] atColumnas = tcClave.Replace(';', ',').Split(',');
            if (atColumnas.Length == toDt.Columns.Count) return atColumnas;
            return toDt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }
    }
}
