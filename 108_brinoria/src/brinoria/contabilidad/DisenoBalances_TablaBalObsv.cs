/*
 * Keeps the remarks stored in the BALOBSV table for one FICHERO and PB, each with a key, a notice
 * and observation text. The list loads lazily on the first read of _Observaciones and gains
 * entries only in memory, through ObservacionesCrear. _Save replaces the stored set by deleting it
 * and inserting the current list. Duplicar copies every remark under a new code at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.db;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.contabilidad;

namespace brinoria.contabilidad
{
    public class DisenoBalances_TablaBalObsv
    {
        /// <summary>
        /// Null until the first read; an empty query result is cached as an empty list.
        /// </summary>
        private IEnumerable<DisenoBalances_Observaciones> _ObservacionesAnuales = null;

        public IEnumerable<DisenoBalances_Observaciones> _Observaciones
        {
            get
            {
                if (_ObservacionesAnuales==null)
                {
                     _ObservacionesAnuales = this.Load();
                }
                return _ObservacionesAnuales;
            }
            set { _ObservacionesAnuales = value; }
            
        }

        public String _Fitxer { get; set; } = string.Empty;
        public String _Pb { get; set; } = string.Empty;
       
        private DisenoBalances_TablaBalObsv()
        {
           

        }
        public DisenoBalances_TablaBalObsv(String fitxer, String pb)
        {
            _Fitxer = fitxer;
            _Pb = pb;
        }

        public IEnumerable<DisenoBalances_Observaciones> Load()
        {
            String lcQuery= String.Empty;
            DataTable dt = new DataTable();
            List<DisenoBalances_Observaciones> listaAnualesItems = new List<DisenoBalances_Observaciones>();
            lcQuery = lcQuery + " SELECT * FROM " + DB.SQLDatabase("GESTION", "BALOBSV");
            // This table is filtered on the FICHERO column, matched against _Fitxer.
            lcQuery = lcQuery + " WHERE FICHERO = " + DB.SQLString(this._Fitxer);
            lcQuery = lcQuery + " AND PB = " + DB.SQLString(this._Pb);
            if (DB.SQLExec(lcQuery, ref dt) && dt.Rows.Count > 0) dt.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => { listaAnualesItems.Add(new DisenoBalances_Observaciones(this, r)); });
            return listaAnualesItems;
        }

        public bool _Save()
        {
            bool llResult = true;
            // Read before the delete, as reading loads the remarks when they were never read.
            IEnumerable<DisenoBalances_Observaciones> loObservaciones = this._Observaciones;
            this._Delete();
            // The delete's result is not kept: with an empty list _Save returns true, and
            // otherwise the insert batch alone decides the result.
            if (loObservaciones.Count() > 0)
            {
                StringBuilder stb = new StringBuilder();
                foreach (DisenoBalances_Observaciones a in loObservaciones)
                {
                    stb.AppendLine(a.GetInsertQuery());
                }
                llResult = DB.SQLExec(stb.ToString());
            }
            return llResult;
        }

        public bool _Delete()
        {
            String lcQuery= String.Empty;
            lcQuery = lcQuery + " DELETE FROM " + DB.SQLDatabase("GESTION", "BALOBSV");
            lcQuery = lcQuery + " WHERE FICHERO = " + DB.SQLString(this._Fitxer); 
            lcQuery = lcQuery + " AND PB = " + DB.SQLString(this._Pb); 
            return DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Writes a copy of every remark under nuevoCodigo in one batch and returns that batch's
        /// result.
        /// </summary>
        internal bool Duplicar(String nuevoCodigo)
        {
            StringBuilder stb = new StringBuilder();
            foreach (DisenoBalances_Observaciones item in _Observaciones)
            {
                stb.AppendLine(item.GetDuplicarQuery(nuevoCodigo));
            }
            return DB.SQLExec(stb.ToString());

        }

        #region Nodos

        /// <summary>
        /// Appends a remark with key tcClau and empty notice and text; nothing checks that the key
        /// is unused, and it is stored only on _Save.
        /// </summary>
        internal DisenoBalances_Observaciones ObservacionesCrear(String tcClau)
        {
            DisenoBalances_Observaciones nuevaObservacion = new DisenoBalances_Observaciones(this) { _Clau = tcClau, _Aviso = String.Empty, _Observaciones = String.Empty }; 
            List<DisenoBalances_Observaciones> listaObservaciones = _Observaciones.ToList();
            listaObservaciones.Add(nuevaObservacion);
            _Observaciones = listaObservaciones;
            return nuevaObservacion;
        }
        #endregion

        /// <summary>
        /// Advances the upper-cased start with FUNCTIONS._SumarCarRecursivo until it equals no
        /// _Clau in the list held in the field, which must already be loaded.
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
                if (_ObservacionesAnuales.All(i => i._Clau.CompareTo(nuevoCodigo) != 0))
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
