using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace brinoria.serie
{
    /// <summary>
    /// Clase derivada de Serie, modela un motaje: serie existente en la bdd de la empresa, en la tabla MODELO en este caso, y que, mientras esté en esa tabla tiene información de su estado: costes, si tiene un padre (si lo tiene está montada, si no no ests en este estado), o si tiene alguna venta o depósito en curso (si tiene alguno de estos estados no se puede desmontar).
    /// </summary>
    public partial class Montaje : Serie
    {
        #region estáticos para consulta a la bdd y para la extensión realizada
        /// <summary>
        /// Función para obtener la lista de Montajes de un artículo determinado
        /// Seleccionamos todos los Montajes del artículo que queremos desmontar independientemente de si están incluídos en alguna serie o no.
        /// </summary>
        /// <param name="tcArticulo">Artículo que deseamos desmontar</param>
        /// <param name="tcSerieInicial"></param>
        /// <param name="tcSerieFinal"></param>
        /// <param name="tcAlmacen"></param>
        /// <returns></returns>
        public static DataTable _Obtener_Montajes_Todas(string tcArticulo, string tcSerieInicial = "", string tcSerieFinal = "", string tcAlmacen = "")
        {
            string lcCommand = string.Empty;
            DataTable ldtResult = new DataTable();
            string lcWhere = string.Empty;
            // A blank article returns an empty table without querying, so the caller never
            // receives every assembly in MODELO.
            if(string.IsNullOrWhiteSpace(tcArticulo))
            {
                return ldtResult;
            }
            lcWhere = " WHERE ARTICULO =" + DB.SQLString(tcArticulo.Trim());
            if (!string.IsNullOrWhiteSpace(tcAlmacen)) lcWhere += " AND ALMACEN = " + DB.SQLString(tcAlmacen.Trim());
            // The range bounds are compared as strings, so CODIGO order is text order: "10" sorts
            // before "9".
            if (!string.IsNullOrEmpty(tcSerieInicial)) lcWhere += " AND CODIGO >= " + DB.SQLString(tcSerieInicial.Trim());
            if (!string.IsNullOrEmpty(tcSerieFinal)) lcWhere += " AND CODIGO <= " + DB.SQLString(tcSerieFinal.Trim());

            lcCommand = "SELECT * FROM" + DB.SQLDatabase("COMUNES", "MODELO") + lcWhere 
                + " AND MONTAJE is not null ORDER BY CODIGO";
            // When the query fails, a new empty table is returned rather than a partly filled one,
            // so callers cannot tell a failure from no matches.
            if (DB.SQLExec(lcCommand, ref ldtResult))
            {
                return ldtResult;
            }
            return new DataTable();
        }
        /// <summary>
        /// Función para obtener la lista de Montajes de un artículo determinado
        /// Seleccionamos los Montajes del artículo que queremos desmontar que están incluídos en alguna serie
        /// </summary>
        /// <param name="tcArticulo">Artículo que deseamos montar</param>
        /// <param name="tlBaja">¿Obtener los montajes ya vendidos o que están en depósito?</param>
        /// <param name="tcMontajeInicial"></param>
        /// <param name="tcMontajeFinal"></param>
        /// <param name="tcAlmacen"></param>
        /// <param name="toLista">Lista de Montajes que no deben salir en la consulta</param>
        /// <returns></returns>
        public DataTable _Obtener_Montajes(string tcArticulo, bool tlBaja = false, string tcMontajeInicial = "", string tcMontajeFinal = "", string tcAlmacen = "", List<string> toLista = null)
        {
            string lcCommand = string.Empty;
            DataTable ldtResult = new DataTable();
            string lcWhere = string.Empty;
            if (string.IsNullOrWhiteSpace(tcArticulo))
            {
                return ldtResult;
            }
            lcWhere = " WHERE ARTICULO =" + DB.SQLString(tcArticulo.Trim());
            // Without tlBaja, only assemblies with no sale, no deposit and no customer are listed;
            // with it, any one of the three being non-empty is enough.
            if(tlBaja == false)
            {
                // The empty string '' is the only value treated as "not assigned"; a NULL in any
                // of these columns matches neither branch.
                lcWhere += string.Format(" AND (NUM_VENT = '' AND NUM_DEPO = '' AND CLIENTE = '') ");
            }
            else
            {
                lcWhere += string.Format(" AND (NUM_VENT <> '' OR NUM_DEPO <> '' OR CLIENTE <> '') ");
            }
            if (!string.IsNullOrWhiteSpace(tcAlmacen)) lcWhere += " AND ALMACEN = " + DB.SQLString(tcAlmacen.Trim());
            // Unlike the warehouse, which is skipped when only whitespace, a whitespace-only bound
            // still adds a condition, trimmed to an empty string.
            if (!string.IsNullOrEmpty(tcMontajeInicial)) lcWhere += " AND CODIGO >= " + DB.SQLString(tcMontajeInicial.Trim());
            if (!string.IsNullOrEmpty(tcMontajeFinal)) lcWhere += " AND CODIGO <= " + DB.SQLString(tcMontajeFinal.Trim());

            // Lista de códigos de montajes que no se deben considerar (porque ya lo han hecho en el código que llama aest función)
            if (toLista != null)
            {
                // Each excluded code adds one AND clause, so the SQL text grows linearly with the
                // list; blank entries and a null list add nothing.
                foreach (string lcBuffer in toLista)
                {
                    if (!string.IsNullOrWhiteSpace(lcBuffer)) lcWhere += " AND CODIGO <> " + DB.SQLString(lcBuffer.Trim());
                }
            }

            // Only CODIGO is selected, unlike _Obtener_Montajes_Todas, which returns every column.
            lcCommand = "SELECT CODIGO FROM" + DB.SQLDatabase("COMUNES", "MODELO") + lcWhere + " ORDER BY CODIGO";
            if (DB.SQLExec(lcCommand, ref ldtResult))
            {
                return ldtResult;
            }
            return new DataTable();
        }

        #endregion

        #region extensión para la lógica de históricos de series

        protected internal override string ObtenerQueryHisserie(eOperacionesHisserie teOperacion, decimal tnCoste = 0, string tcObserva = "", string tcDocumento = "", bool tlUsarParametroCoste = false)
        {
            string lcCommand = "";

            // Variables locales
            string lcArticulo__ = "";
            string lcFase_______ = "";
            decimal lnCoste_____ = 0;
            decimal lnVenta_____ = 0;
            string lcObserva____ = "";

            switch (teOperacion)
            {
                // Buying a model and creating it from a quote write the same history record, phase
                // "A".
                case eOperacionesHisserie.CompraModelo:
                case eOperacionesHisserie.PRESUVE_Alta:
                    lcArticulo__ = "MODELO";
                    lcFase_______ = "A";
                    // The cost comes from the caller only when tlUsarParametroCoste is set;
                    // otherwise the document line's cost is used, so _oDocLin must be set for
                    // these operations.
                    if (tlUsarParametroCoste)
                    {
                        lnCoste_____ = tnCoste;
                    }
                    else
                    {
                        lnCoste_____ = _oDocLin._Coste;
                    }
                    lnVenta_____ = this._Venta();
                    lcObserva____ = "Modelo Generado desde Presupuestos";
                    lcCommand = base.QueryInsertarHisserie(lcArticulo__, lcFase_______, lnCoste_____, lnVenta_____ , lcObserva____);
                    break;
                // Deleting from a quote also writes phase "A", with the model's own cost and a
                // sale value of 0.
                case eOperacionesHisserie.PRESUVE_Baja:
                    lcArticulo__ = "MODELO";
                    lcFase_______ = "A";
                    lnCoste_____ = this._Coste();
                    lnVenta_____ = 0;
                    lcObserva____ = "Borrar Modelo desde Presupuestos";
                    lcCommand = base.QueryInsertarHisserie(lcArticulo__, lcFase_______, lnCoste_____, lnVenta_____, lcObserva____);
                    break;
                default:
                    // Any other operation falls back to the base Serie history logic unchanged.
                    lcCommand = base.ObtenerQueryHisserie(teOperacion, tnCoste, tcObserva, tcDocumento, tlUsarParametroCoste);
                    break;
            }
            return lcCommand.__ToConcatenableQuery();
        }

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public Montaje()
            : base("", null)
        {
            _Init();
        }
    }
}
