/*
 * Holds the entries of the ANUALES_IS table for one FITXER and PB; each entry is tied to a column
 * code (_Columna) and a row key (_Clau). The list loads lazily through _Sociedades and is edited
 * only in memory by the create and remove methods. _Save replaces the stored set with the current
 * list and falls back to the previous stored set if the inserts fail. Duplicar and BorrarNotas
 * write to the database at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.db;
namespace brinoria.contabilidad
{
    public class DisenoBalances_TablaAnuales_IS
    {
        /// <summary>
        /// Null until the first read of _Sociedades; Load returns an empty list rather than null,
        /// so an empty result is cached as well.
        /// </summary>
        private IEnumerable<DisenoBalances_Anuales_IS> _SociedadesAnuales = null;


        public IEnumerable<DisenoBalances_Anuales_IS> _Sociedades
        {
            get
            {
                if (_SociedadesAnuales==null)
                {
                     _SociedadesAnuales = this.Load();
                }
                return _SociedadesAnuales;
            }
            set { _SociedadesAnuales = value; }
            
        }

        public String _Fitxer { get; set; } = string.Empty;
        public String _Pb { get; set; } = string.Empty;
        private DisenoBalances_TablaAnuales_IS()
        {
           

        }
        public DisenoBalances_TablaAnuales_IS(String fitxer, String pb)
        {
            _Fitxer = fitxer;
            _Pb = pb;
        }

        /// <summary>
        /// The query has no ORDER BY, so the list order is whatever the database returns; each
        /// DataRow becomes an entry owned by this table.
        /// </summary>
        public IEnumerable<DisenoBalances_Anuales_IS> Load()
        {
            String lcQuery= String.Empty;
            DataTable dt = new DataTable();
            List<DisenoBalances_Anuales_IS> listaAnualesItems = new List<DisenoBalances_Anuales_IS>();
            lcQuery = lcQuery + " SELECT * FROM " + DB.SQLDatabase("GESTION", "ANUALES_IS");
            lcQuery = lcQuery + " WHERE FITXER = " + DB.SQLString(this._Fitxer);
            lcQuery = lcQuery + " AND PB = " + DB.SQLString(this._Pb);
            if (DB.SQLExec(lcQuery, ref dt) && dt.Rows.Count > 0) dt.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => { listaAnualesItems.Add(new DisenoBalances_Anuales_IS(this, r)); });
            return listaAnualesItems;
        }
        public bool _Save()
        {
            bool llResult = true;
            // Both the current in-memory list and a fresh copy of the stored records are taken
            // before the delete; the stored copy is the fallback if the new inserts fail.
            List<DisenoBalances_Anuales_IS> listaActual = this._Sociedades.ToList();
            List<DisenoBalances_Anuales_IS> listaGuardada = this.Load().ToList();
            this._Delete();
            if (listaActual.Count > 0)
            {
                StringBuilder stb = new StringBuilder();
                foreach (DisenoBalances_Anuales_IS a in listaActual)
                {
                    stb.AppendLine(a.GetInsertQuery());
                }
                llResult = DB.SQLExec(stb.ToString());
                // If the insert batch fails, the stored set is deleted again and the copy read
                // before the save is written back; the return value still reports the failed
                // insert. An empty current list only deletes.
                if (!llResult && this._Delete() && listaGuardada.Count > 0)
                {
                    StringBuilder stbGuardada = new StringBuilder();
                    foreach (DisenoBalances_Anuales_IS a in listaGuardada)
                    {
                        stbGuardada.AppendLine(a.GetInsertQuery());
                    }
                    DB.SQLExec(stbGuardada.ToString());
                }
            }
            return llResult;
        }

       

        /// <summary>
        /// Clears _Notas on each given annual record and rewrites it at once as a delete plus an
        /// insert in one batch; this table's own entries are not touched.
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
        /// Empties the list in memory only; the stored entries go at the next _Save.
        /// </summary>
        internal void BorrarDiseno()
        {
            _SociedadesAnuales = new List<DisenoBalances_Anuales_IS>();
        }

        public bool _Delete()
        {
            String lcQuery= String.Empty;
            lcQuery = lcQuery + " DELETE FROM " + DB.SQLDatabase("GESTION", "ANUALES_IS");
            lcQuery = lcQuery + " WHERE FITXER = " + DB.SQLString(this._Fitxer);
            lcQuery = lcQuery + " AND PB = " + DB.SQLString(this._Pb);
            return DB.SQLExec(lcQuery);
        }

        internal bool Duplicar(String nuevoCodigo)
        {
            StringBuilder stb = new StringBuilder();
            foreach (DisenoBalances_Anuales_IS item in _Sociedades)
            {
                stb.AppendLine(item.GetDuplicarQuery(nuevoCodigo));
            }
            return DB.SQLExec(stb.ToString());

        }

        /// <summary>
        /// Appends an entry for column tcCodigo and row tcFila, with no check for an existing pair;
        /// it is stored only on _Save.
        /// </summary>
        internal DisenoBalances_Anuales_IS SociedadesCrear(String tcCodigo, String tcFila)
        {
            DisenoBalances_Anuales_IS nuevaSociedad = new DisenoBalances_Anuales_IS(this) { _Columna = tcCodigo, _Clau = tcFila }; 
            List<DisenoBalances_Anuales_IS> listaSociedades = _Sociedades.ToList();
            listaSociedades.Add(nuevaSociedad);
            _Sociedades = listaSociedades;
            return nuevaSociedad;
        }
        #region Nodos

        /// <summary>
        /// Keeps every entry whose _Columna differs from tcColumna, so all entries of that column
        /// go at once. Always returns true.
        /// </summary>
        internal bool SociedadesBorrarColumna(string tcColumna)
        {
            bool llResult = true;
            List<DisenoBalances_Anuales_IS> listaSociedades = new List<DisenoBalances_Anuales_IS>();
            foreach (DisenoBalances_Anuales_IS item in _Sociedades)
            {
                if (item._Columna != tcColumna)
                {
                    listaSociedades.Add(item);
                }
            }
            
            
            
            _Sociedades = listaSociedades;

            return llResult;
        }

        /// <summary>
        /// Keeps every entry whose _Clau differs from tcFila, so all entries of that row go at
        /// once. Always returns true.
        /// </summary>
        internal bool SociedadesBorrarFila(string tcFila)
        {
            bool llResult = true;
            List<DisenoBalances_Anuales_IS> listaSociedades = new List<DisenoBalances_Anuales_IS>();
            foreach (DisenoBalances_Anuales_IS item in _Sociedades)
            {
                if (item._Clau != tcFila)
                {
                    listaSociedades.Add(item);
                }
            }
            _Sociedades = listaSociedades;

            return llResult;
        }

        #endregion
        /// <summary>
        /// Advances the upper-cased start with FUNCTIONS._SumarCarRecursivo until it matches no
        /// _Clau in the list held in the field, so the list must already be loaded. There is no
        /// fallback for an empty start.
        /// </summary>
        private String ObtenerNuevoCodigoDeNodo(String tcValorInicial = "AA")
        {
            String nuevoCodigo = String.Empty;
            nuevoCodigo = tcValorInicial.ToUpper();
            int count = 0;
            while (true)
            {
                nuevoCodigo = brinoria.functions.FUNCTIONS._SumarCarRecursivo(nuevoCodigo);
                //Comprobamos que no exista el Codigo en nuestra lista
                if (_SociedadesAnuales.All(i => i._Clau.CompareTo(nuevoCodigo) != 0))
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
