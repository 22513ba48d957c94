/*
 * Keeps the rows and columns of an annual layout for one FITXER, read from the ANUALES table: rows
 * have PB equal to _Pb and columns have PB equal to the paired code _PbColumna. Each list is
 * loaded lazily on first read. After that, the create, move and delete methods edit it only in
 * memory, rebuilding the list and assigning it back through the setter. Rows form a tree through
 * _Pare and are stored flat, with each node's subtree directly after it, and the insert and move
 * methods keep that layout. _Save renumbers POSICION, deletes everything stored for both codes and
 * inserts both lists again, so edits reach the database only when _Save runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.db;
namespace brinoria.contabilidad
{
    public class DisenoBalances_TablaAnuales
    {
        /// <summary>
        /// Null means the rows are not loaded yet; the _Filas getter fills the field on first read,
        /// and assigning null through the setter makes the next read query the database again.
        /// </summary>
        private IEnumerable<DisenoBalances_Anuales> _FilasAnuales = null;
        /// <summary>
        /// Follows the same lazy rule for the columns, which _Columnas loads with PB equal to
        /// _PbColumna.
        /// </summary>
        private IEnumerable<DisenoBalances_Anuales> _ColumnasAnuales = null;

        public IEnumerable<DisenoBalances_Anuales> _Filas
        {
            get
            {
                if (_FilasAnuales==null)
                {
                     _FilasAnuales = this.Load();
                }
                return _FilasAnuales;
            }
            set { _FilasAnuales = value; }
            
        }
        
        public IEnumerable<DisenoBalances_Anuales> _Columnas
        {
            get
            {
                if (_ColumnasAnuales == null)
                {
                    _ColumnasAnuales = this.Load(true);
                }
                return _ColumnasAnuales;
            }
            set { _ColumnasAnuales = value; }

        }
        public String _Fitxer { get; set; } = string.Empty;
        public String _Pb { get; set; } = string.Empty;
        /// <summary>
        /// Set in the constructor from _Pb; when it is empty, _Delete filters on the rows' code
        /// alone.
        /// </summary>
        public String _PbColumna { get; set; } = string.Empty;
        private DisenoBalances_TablaAnuales()
        {
           

        }
        public DisenoBalances_TablaAnuales(String fitxer, String pb)
        {
            _Fitxer = fitxer;
            _Pb = pb;
            // Only "T" and "F" have a column code: "T" pairs with "C" and "F" with "L". Any other
            // value, null included, falls to the default and leaves _PbColumna empty.
            switch (_Pb)
            {
                case "T":
                    _PbColumna = "C";
                    break;
                case "F":
                    _PbColumna = "L";
                    break;
                default:
                    _PbColumna = String.Empty;
                    break;
            }

        }

        /// <summary>
        /// Reads the records for _Fitxer whose PB is _Pb, or _PbColumna when tlColumna is true, in
        /// POSICION order, so the list starts in its stored order.
        /// </summary>
        public IEnumerable<DisenoBalances_Anuales> Load(bool tlColumna= false)
        {
            String lcQuery= String.Empty;
            DataTable dt = new DataTable();
            List<DisenoBalances_Anuales> listaAnuales = new List<DisenoBalances_Anuales>();
            lcQuery = lcQuery + " SELECT * FROM " + DB.SQLDatabase("GESTION", "ANUALES");
            lcQuery = lcQuery + " WHERE FITXER = " + DB.SQLString(this._Fitxer);
            if (tlColumna)
            {
                lcQuery = lcQuery + " AND PB = " + DB.SQLString(this._PbColumna);
            }
            else
            {
                lcQuery = lcQuery + " AND PB = " + DB.SQLString(this._Pb);
            }
            lcQuery = lcQuery + " ORDER BY POSICION ";
            // A failed query and an empty result both give an empty list rather than null, so the
            // lazy getters cache it and do not query again. Each DataRow becomes a record that
            // keeps this table as its owner.
            if (DB.SQLExec(lcQuery, ref dt) && dt.Rows.Count > 0) dt.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => { listaAnuales.Add(new DisenoBalances_Anuales(this, r)); });
            return listaAnuales;
        }
        public bool _Save()
        {
            bool llResult = true;
            // POSICION is renumbered from the current list order, so moves done in memory become
            // the stored order; rows and columns are numbered separately from 1. Reading the
            // lists here loads them, before the delete, when they were never read.
            this.ActualizarCampoPosicion();
            // The delete removes the stored records of both PB codes; each list is then sent as
            // one batch with one insert statement per line.
            this._Delete();
            if (this._Filas.Count() > 0)
            {
                StringBuilder stb = new StringBuilder();
                foreach (DisenoBalances_Anuales a in this._Filas)
                {
                    stb.AppendLine(a.GetInsertQuery());
                }
                llResult = DB.SQLExec(stb.ToString());
            }
            if (this._Columnas.Count() > 0)
            {
                StringBuilder stb = new StringBuilder();
                foreach (DisenoBalances_Anuales a in this._Columnas)
                {
                    stb.AppendLine(a.GetInsertQuery());
                }
                // The column result is combined with the row result, so a failure in either batch
                // makes _Save return false. An empty list sends no batch and leaves the result as
                // it was.
                llResult = DB.SQLExec(stb.ToString()) && llResult;
            }
            return llResult;
        }

        

        /// <summary>
        /// Clears _Notas on each given record and writes it to the database at once as a delete
        /// followed by an insert, all in one batch, without waiting for _Save and without touching
        /// other records.
        /// </summary>
        internal void BorrarNotas(IEnumerable<DisenoBalances_Anuales> anualesConNotas)
        {
            StringBuilder stb = new StringBuilder();
            foreach (DisenoBalances_Anuales a in anualesConNotas)
            {
                a._Notas = "";
                stb.AppendLine(a.GetDeleteQuery());
                stb.AppendLine(a.GetInsertQuery());
            }
            DB.SQLExec(stb.ToString());
        }

        /// <summary>
        /// Empties both lists in memory only; the stored design goes away at the next _Save, whose
        /// delete is then followed by no inserts.
        /// </summary>
        internal void BorrarDiseno()
        {
           _FilasAnuales= new List<DisenoBalances_Anuales>();
            _ColumnasAnuales = new List<DisenoBalances_Anuales>();
        }

        private void ActualizarCampoPosicion()
        {
            
            int posicion = 0;
            foreach (DisenoBalances_Anuales item in _Filas)
            {
                posicion++;
                item._Posicion= posicion;
            }
            posicion = 0;
            foreach (DisenoBalances_Anuales item in _Columnas)
            {
                posicion++;
                item._Posicion = posicion;
            }
        }

        public bool _Delete()
        {
            String lcQuery = String.Empty;
            lcQuery = lcQuery + " DELETE FROM " + DB.SQLDatabase("GESTION", "ANUALES");
            lcQuery = lcQuery + " WHERE FITXER = " + DB.SQLString(this._Fitxer);
            // For _Pb "T" the filter matches PB equal to T or C; with an empty _PbColumna the
            // parenthesis closes after the rows' code alone.
            lcQuery = lcQuery + " AND (PB = " + DB.SQLString(this._Pb);
            lcQuery = lcQuery + (!string.IsNullOrWhiteSpace(_PbColumna) ? " OR PB = " + DB.SQLString(this._PbColumna) + ")" : ")");
           
            return DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Writes a copy of every row and every column under nuevoCodigo using each record's
        /// GetDuplicarQuery, in two batches; it returns true only if both batches succeed.
        /// </summary>
        internal bool Duplicar(String nuevoCodigo)
        {
            bool llResult = true;
            StringBuilder stb = new StringBuilder();
            StringBuilder stbC = new StringBuilder();
            foreach (DisenoBalances_Anuales item in _Filas)
            {
                stb.AppendLine(item.GetDuplicarQuery(nuevoCodigo));
            }
            llResult = DB.SQLExec(stb.ToString());
            stbC = new StringBuilder();
            foreach (DisenoBalances_Anuales item in _Columnas)
            {
                stbC.AppendLine(item.GetDuplicarQuery(nuevoCodigo));
            }
            llResult = DB.SQLExec(stbC.ToString())&&llResult;
            return llResult;
        }
        #region Columnas

        /// <summary>
        /// Appends a column at the end, keyed with the first free successor of "AA" from
        /// ObtenerNuevoCodigoDeColumna and carrying the column code as its PB; it reaches the
        /// database only on _Save.
        /// </summary>
        internal DisenoBalances_Anuales ColumnaCrear()
        {
            DisenoBalances_Anuales nuevaColumna = new DisenoBalances_Anuales(this) { _Clau = ObtenerNuevoCodigoDeColumna("AA"), _Definicio="Nueva columna",_Ap="1", _Fc="C", _Pb=this._PbColumna, _Condicion=4};
            List<DisenoBalances_Anuales> listaColumnas = _Columnas.ToList();
            listaColumnas.Add(nuevaColumna);
            _Columnas = listaColumnas;
            return nuevaColumna;
        }
        #endregion
        #region Nodos
        /// <summary>
        /// Adds a child of nodoReferencia after the reference's whole subtree, so the new node
        /// becomes its last child. Example: rows A, A1 (child of A), A2 (child of A), B. A new
        /// level under A walks past A1 and A2, stops at B because B's parent is not among the
        /// collected keys, and is inserted at index 3.
        /// </summary>
        internal DisenoBalances_Anuales CrearNuevoNivel(DisenoBalances_Anuales nodoReferencia)
        {
            DisenoBalances_Anuales nuevoNodo = new DisenoBalances_Anuales(this) { _Clau = ObtenerNuevoCodigoDeNodo(nodoReferencia._Clau), _Definicio = "Añadir epígrafe como subnivel", _Pare = nodoReferencia._Clau ,_Condicion=1};
            List<DisenoBalances_Anuales> listaNodos = _Filas.ToList();
            int posInsert = listaNodos.IndexOf(nodoReferencia);
            // si el nodo de referencia es el ultimo de la lista, siempre añadimos en el ultimo lugar.
            if(posInsert== listaNodos.Count -1)
            {
                listaNodos.Add(nuevoNodo);
            }
            else // Si el nodo de referencia no es el ultimo, hemos de comprobar que no tenga registros con nodo padre 
            {
                List<String> listaFilasConNodoPadre = new List<string>();
                int posList = posInsert + 1;
                Boolean llInserted = false;
                listaFilasConNodoPadre.Add(nodoReferencia._Clau);
                // The collected keys grow with each descendant, so grandchildren are passed over
                // too; the first row whose parent is not among them ends the subtree.
                for (int i = posInsert + 1; i <= listaNodos.Count - 1; i++)
                {
                    posList = i;
                    if (!listaFilasConNodoPadre.Contains(listaNodos[i]._Pare))
                    {
                        llInserted = true;
                        break;
                    }
                    listaFilasConNodoPadre.Add(listaNodos[i]._Clau);
                }
                // Reaching the end without such a row means the subtree runs to the end of the
                // list.
                if(!llInserted)
                {
                    listaNodos.Add(nuevoNodo);
                }
                else
                {
                    listaNodos.Insert(posList, nuevoNodo);
                }
                    
            }
            _Filas = listaNodos;
            return nuevoNodo;
        }

        /// <summary>
        /// Adds a sibling of nodoReferencia under the same _Pare, with a key generated from the
        /// reference's key. When the layout has a column code, the new node gets _Condicion 4 and
        /// _Ap "1"; otherwise it gets _Condicion 1.
        /// </summary>
        internal DisenoBalances_Anuales CrearNuevoNodo(DisenoBalances_Anuales nodoReferencia)
        {
            DisenoBalances_Anuales nuevoNodo = new DisenoBalances_Anuales(this) { _Clau = ObtenerNuevoCodigoDeNodo(nodoReferencia._Clau), _Definicio = "Añadir epígrafe", _Pare = nodoReferencia._Pare };
            if (!string.IsNullOrWhiteSpace(_PbColumna))
            {
                nuevoNodo._Condicion = 4;
                nuevoNodo._Ap = "1";
            }
            else
            {
                nuevoNodo._Condicion = 1;
            }
            List<DisenoBalances_Anuales> listaNodos = _Filas.ToList();

            int posInsert = listaNodos.IndexOf(nodoReferencia);
            // si el nodo de referencia es el ultimo de la lista, siempre añadimos en el ultimo lugar.
            if (posInsert == listaNodos.Count - 1)
            {
                listaNodos.Add(nuevoNodo);
            }
            else if(!string.IsNullOrWhiteSpace(nodoReferencia._Pare)) // Si el nodo de referencia no es el ultimo, hemos de comprobar que no tenga registros con nodo padre 
            {
                // Uses the same subtree walk as CrearNuevoNivel, so the new sibling lands directly
                // after the reference and all its descendants.
                List<String> listaFilasConNodoPadre = new List<string>();
                int posList = posInsert + 1;
                Boolean llInserted = false;
                listaFilasConNodoPadre.Add(nodoReferencia._Clau);
                for (int i = posInsert + 1; i <= listaNodos.Count - 1; i++)
                {
                    posList = i;
                    if (!listaFilasConNodoPadre.Contains(listaNodos[i]._Pare))
                    {
                        llInserted = true;
                        break;
                    }
                    listaFilasConNodoPadre.Add(listaNodos[i]._Clau);
                }
                if (!llInserted)
                {
                    // Without a row that ends the subtree, the node goes last.
                    listaNodos.Add(nuevoNodo);
                }
                else
                {
                    listaNodos.Insert(posList, nuevoNodo);
                }

            }
            else // Si estamos en la línea de primer nivel.
            {
                // A top-level reference gets no subtree walk, so the new node goes after every
                // other row.
                listaNodos.Add(nuevoNodo);
            }
            _Filas = listaNodos;
            return nuevoNodo;
        }

        /// <summary>
        /// Moves nodoReferencia and its subtree up, to before the nearest earlier row with the same
        /// _Pare. Example: A, A1 (child of A), B, B1 (child of B). Moving B collects [B, B1], finds
        /// A at index 0, removes indices 3 and 2, then inserts B at 0 and B1 at 1, giving B, B1, A,
        /// A1. The first row, a node not in the list (index -1) and a node with no earlier sibling
        /// all leave the order unchanged.
        /// </summary>
        internal void NodoSubir(DisenoBalances_Anuales nodoReferencia)
        {
            
            List<DisenoBalances_Anuales> listaNodos = _Filas.ToList();
            List<DisenoBalances_Anuales> nodosEnLista = new List<DisenoBalances_Anuales>();
            int posInsert = listaNodos.IndexOf(nodoReferencia);
            int posList = posInsert;
            int posListBottom= posInsert;
            bool llInserted = false;
            bool llFirst = true;


            if (posInsert > 0)
            {
                nodosEnLista.Add(listaNodos[posInsert]);
                posList = posList + 1; // Nos movemos uno para estar en la siguiente columna de la tabla
                // The subtree is taken as every following row whose parent is the node or a row
                // already taken.
                List<String> listaClavesSubarbol = new List<string>() { nodoReferencia._Clau };
                for (; posList <= listaNodos.Count - 1; posList++)
                {
                    if(!listaClavesSubarbol.Contains(listaNodos[posList]._Pare))
                        break;
                    nodosEnLista.Add(listaNodos[posList]);
                    listaClavesSubarbol.Add(listaNodos[posList]._Clau);
                }
                // Walks back from the node to the nearest row with the same parent. In the flat
                // tree layout, the rows in between belong to that sibling's subtree, so the block
                // lands before the sibling itself.
                while(posListBottom>0)
                {
                    posListBottom--;
                    if(listaNodos[posListBottom]._Pare== nodoReferencia._Pare)
                    {
                        llInserted = true;
                        break;
                    }                    

                }
                if (llInserted && posListBottom< listaNodos.Count-1)
                {
                    //Borramos los registros añadidos a la lista temporal
                    for(int i=posList-1;i>= posInsert;i--)
                    {
                        // Removal runs from the highest index down so the lower indices stay
                        // valid; the sibling sits below posInsert, so its index is unaffected.
                        listaNodos.RemoveAt(i);
                    }
                    //Añadimos en ordern los registros desde la posición 
                    foreach (DisenoBalances_Anuales item in nodosEnLista)
                    {
                        //Ponemos el primero posInsert y añadimos los siguientes secuencialmente
                        if (llFirst)
                        {
                            // The moved rows are inserted in order from the sibling's place.
                            listaNodos.Insert(posListBottom, item);
                            posListBottom++;
                            llFirst = false;
                        }
                            
                        else
                        {
                            listaNodos.Insert(posListBottom, item);
                            posListBottom++;
                        }
                    }
                }
            }
            _Filas = listaNodos;
        }

        /// <summary>
        /// Moves nodoReferencia, together with the rows after it up to the next row with the same
        /// _Pare, to below that sibling and its subtree. Example: A, A1 (child of A), B, B1 (child
        /// of B), C. Moving A collects [A, A1], finds B at index 2 and walks B's subtree to C at
        /// index 4. It inserts A and A1 there, then removes indices 1 and 0, giving B, B1, A, A1,
        /// C. A last row, or a node with no later sibling, stays where it is.
        /// </summary>
        internal void NodoBajar(DisenoBalances_Anuales nodoReferencia)
        {

            List<DisenoBalances_Anuales> listaNodos = _Filas.ToList();
            List<DisenoBalances_Anuales> nodosEnLista = new List<DisenoBalances_Anuales>();
            int posInsert = listaNodos.IndexOf(nodoReferencia);
            int posList = posInsert;
            int posListBottom = 0;
            bool llInserted = false;
            bool llFirst = false;
            List<String> listaFilasConNodoPadre = new List<string>();


            if (posInsert < listaNodos.Count - 1)
            {
                nodosEnLista.Add(listaNodos[posInsert]);
                // Every row up to the next sibling is collected, so the moved block ends exactly
                // where the sibling starts.
                while (posList < listaNodos.Count - 1)
                {
                    posList = posList + 1;
                    if (listaNodos[posList]._Pare == nodoReferencia._Pare)
                    {
                        llInserted = true;
                        break;
                    }
                    nodosEnLista.Add(listaNodos[posList]);

                }
                if (llInserted && posList > posInsert)
                {
                    posListBottom = posList;
                    listaFilasConNodoPadre.Clear();
                    listaFilasConNodoPadre.Add(listaNodos[posListBottom]._Clau); //Añadimos el registro analizado.

                    // Each key is added before its parent is tested. The first row whose parent is
                    // neither the sibling nor one of its descendants marks the insertion point; if
                    // the sibling's subtree runs to the end, llFirst stays false and the block is
                    // appended.
                    while (posListBottom < listaNodos.Count - 1)
                    {
                        posListBottom++;
                        listaFilasConNodoPadre.Add(listaNodos[posListBottom]._Clau);
                        if (!listaFilasConNodoPadre.Contains(listaNodos[posListBottom]._Pare))
                        {
                            llFirst = true;
                            break;
                        }
                    }

                    //Añadimos en ordern los registros desde la posición 
                    foreach (DisenoBalances_Anuales item in nodosEnLista)
                    {
                        if (llFirst)
                        {
                            listaNodos.Insert(posListBottom, item);
                            posListBottom++;
                        }

                        else
                            listaNodos.Add(item);
                    }
                    //Borramos los registros añadidos a la lista temporal
                    for (int i = posList - 1; i >= posInsert; i--)
                    {
                        // The copies were inserted after the originals, so removing the originals
                        // from posList - 1 down to posInsert still hits the right indices.
                        listaNodos.RemoveAt(i);
                    }
                }
            }
            _Filas = listaNodos;
        }



        /// <summary>
        /// Removes only the given row from the list; its descendants are not removed. Except
        /// compares by the element type's equality and also drops duplicates. The method always
        /// returns true.
        /// </summary>
        internal bool NodoBorrar(DisenoBalances_Anuales nodo)
        {
            bool llResult = true;
            if(_Filas.Contains(nodo))
            {
                _Filas = _Filas.Except(new List<DisenoBalances_Anuales>() { nodo }).ToList();
            }
            
            return llResult;
        }

        /// <summary>
        /// Removes all given rows in one pass; an empty argument leaves the list untouched. Always
        /// returns true.
        /// </summary>
        internal bool NodoBorrar(IEnumerable<DisenoBalances_Anuales> nodos)
        {
            bool llResult = true;
            if (nodos.Any())
            {
                _Filas = _Filas.Except(nodos).ToList();
            }

            return llResult;
        }

        /// <summary>
        /// Removes the column from the list only; its stored record goes at the next _Save. Always
        /// returns true.
        /// </summary>
        internal bool ColumnaBorrar(DisenoBalances_Anuales columna)
        {
            bool llResult = true;
            if (_Columnas.Contains(columna))
            {
                _Columnas = _Columnas.Except(new List<DisenoBalances_Anuales>() { columna }).ToList();
            }

            return llResult;
        }


        /// <summary>
        /// Moves the column one place to the right. Example: moving X in [X, Y, Z] removes it,
        /// leaving [Y, Z], then inserts it at index 1, giving [Y, X, Z]. The last column stays put.
        /// </summary>
        internal void ColumnaBajar(DisenoBalances_Anuales columna)
        {
            List<DisenoBalances_Anuales> listaColumnas = _Columnas.ToList();
            List<DisenoBalances_Anuales> columnaLista = new List<DisenoBalances_Anuales>();

            int posInsert = listaColumnas.IndexOf(columna);

            if (posInsert < listaColumnas.Count - 1)
            {
                columnaLista.Add(listaColumnas[posInsert]);
                listaColumnas.RemoveAt(posInsert);
                if (posInsert+1<listaColumnas.Count)
                    listaColumnas.Insert(posInsert + 1, columnaLista[0]);
                else
                    listaColumnas.Add(columnaLista[0]);
            }

            _Columnas = listaColumnas;
        }

        /// <summary>
        /// Moves the column one place to the left by removing it and inserting it at the previous
        /// index; the first column, and a column not in the list (index -1), stay put.
        /// </summary>
        internal void ColumnaSubir(DisenoBalances_Anuales columna)
        {
            List<DisenoBalances_Anuales> listaColumnas = _Columnas.ToList();
            List<DisenoBalances_Anuales> columnaLista = new List<DisenoBalances_Anuales>();

            int posInsert = listaColumnas.IndexOf(columna);

            if (posInsert > 0)
            {
                columnaLista.Add(listaColumnas[posInsert]);
                listaColumnas.RemoveAt(posInsert);
                listaColumnas.Insert(posInsert-1, columnaLista[0]);
            }

            _Columnas = listaColumnas;
        }

        #endregion


        /// <summary>
        /// Upper-cases the starting key, falling back to "AA" when it is empty, then advances it
        /// with FUNCTIONS._SumarCarRecursivo until the result equals no _Clau among the rows. It
        /// advances before the first check, so the starting key itself is never returned. It reads
        /// the rows from the field, not through the lazy _Filas getter.
        /// </summary>
        private String ObtenerNuevoCodigoDeNodo(String tcValorInicial = "AA")
        {
            String nuevoCodigo = String.Empty;
            nuevoCodigo = tcValorInicial.ToUpper();
            if(String.IsNullOrWhiteSpace(nuevoCodigo))
            {
                nuevoCodigo = "AA";
            }
            int count = 0;
            while (true)
            {
                nuevoCodigo = brinoria.functions.FUNCTIONS._SumarCarRecursivo(nuevoCodigo);
                //Comprobamos que no exista el Codigo en nuestra lista
                if (_FilasAnuales.All(i => i._Clau.CompareTo(nuevoCodigo) != 0))
                    break;
                if (count > 1000)
                {
                    nuevoCodigo = String.Empty;
                    break;
                }

            }
            return nuevoCodigo;
        }

        /// <summary>
        /// Runs the same search as for nodes, but checks the keys through _Columnas, which loads
        /// the columns first when needed.
        /// </summary>
        private String ObtenerNuevoCodigoDeColumna(String tcValorInicial = "AA")
        {
            String nuevoCodigo = String.Empty;
            nuevoCodigo = tcValorInicial.ToUpper();
            if (String.IsNullOrWhiteSpace(nuevoCodigo))
            {
                nuevoCodigo = "AA";
            }
            int count = 0;
            while (true)
            {
                nuevoCodigo = brinoria.functions.FUNCTIONS._SumarCarRecursivo(nuevoCodigo);
                //Comprobamos que no exista el Codigo en nuestra lista
                if (_Columnas.All(i => i._Clau.CompareTo(nuevoCodigo) != 0))
                    break;
                if (count > 1000)
                {
                    nuevoCodigo = String.Empty;
                    break;
                }

            }
            return nuevoCodigo;
        }

    }

}
