/*
 * Declares the data side of a browser screen. Its properties describe the query (table, fields,
 * condition, grouping, ordering, keys, database and sort column), an optional custom DataTable or
 * SQL, and retrieval settings such as batch reading. _Execute takes an optional filter that
 * defaults to empty, _ReadMore takes a maximum that defaults to 0, _GetSql returns the SQL text,
 * and _Resultado holds the rows.
 */
using brinoria.formul;
using brinoria.formul.Clases;
using System.Data;

namespace brinoria.interficies
{
    public interface IBrowserData
    {
        #region Propiedades (Públicas)

        #region Campos que definen el Browser

        string _Tabla { get; set; }
        string _GroupBy { get; set; }
        string _OrderBy { get; set; }
        string _Campo_Predet { get; set; }

        string _Campos { get; set; }
        string _Condicion { get; set; }
        string _Clave { get; set; }
        string _ClavePrimaria { get; set; }
        string _DataBase { get; set; }

        string _SortColumn { get; set; }

        string _SortColumnDirection { get; set; }

        DataTable _DatatablePersonalizado { get; set; }
        bool _DatatablePersonalizadoRefrescar { get; set; }
        string _DatatablePersonalizadoSQL { get; set; }
        string _ConsultaPersonalizada { get; set; }

        #endregion

        #region Campos que definen la recuperación de Datos
        DataTable _Resultado { get; set; }
        bool _Seleccion_Multiple { get; set; }
        string _Filtro { get; set; }

        /// <summary>
        /// The three counters are read-only; callers can set the batch flags but not the counts.
        /// </summary>
        long _RowsRead { get; }

        /// <summary>
        /// Totales Rows
        /// </summary>
        long _TotalRows { get; }

        long _MaximoDeRowsRecuperados { get; }

        /// <summary>
        /// Leer por lotes
        /// </summary>
        bool _ResultadoPorLotes { get; set; }

        /// <summary>
        /// Registros por Lotes 
        /// </summary>
        int _RegistrosPorLotes { get; set; }
        #endregion

        #region Campos de Configuración de Columnas
        BrowserColumnsConfig _ColumnsConfig { get; set; }
        #endregion
        #endregion


        #region Metodos (Públicos)
        void _Reset();

        void _Execute(string filtro = "");

        void _ReadMore(long maxresults = 0);

        /// <summary>
        /// _Clone returns a new instance, while _CopyTo writes into one the caller supplies.
        /// </summary>
        IBrowserData _Clone();

        void _CopyTo(IBrowserData browserDataDestino);

        string _GetSql();

        void _Dispose(bool disposing);
        #endregion
    }

}
