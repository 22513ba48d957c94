using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.ewbase.DataAccess;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.empresa;
using brinoria.db;

namespace gardenix.factucert.DataAccess.Clases
{
    /// <summary>
    /// Reads Factucert configuration and terminal registration across companies.
    /// </summary>
    public class FactucertDA : BaseDA, IFactucertDA
    {
        /// <summary>
        /// Obtiene las empresas y su respectiva configuración de Factucert a partir de la colección de detalles de un documento.
        /// </summary>
        /// <param name="tlistDetalle">Lista de detalles de documentos.</param>
        /// <returns>Diccionario con código de empresa como clave y su configuración Factucert como valor.</returns>
        public Dictionary<string, ConfigFactuCert> ObtenerEmpresasConfig(List<IDocDetalle> tlistDetalle)
        {
            Dictionary<string, ConfigFactuCert> dictionaryEmpresasConfig = new Dictionary<string, ConfigFactuCert>();
            // Grouping by company makes each key appear once, so the Add calls below cannot hit a
            // duplicate key.
            List<string> empresasFactuCert = tlistDetalle.GroupBy(d => d._empresa).Select(g => g.Key).ToList();

            foreach (string empresa in empresasFactuCert)
            {
                // The configuration already in memory is reused for its own company; others are
                // loaded through a new Empresa instance.
                if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Empresa == empresa)
                {
                    dictionaryEmpresasConfig.Add(empresa, FACTUCERT._FactuCertConfig);
                }
                else
                {
                    Empresa emp = new Empresa(empresa);
                    // Companies without a ConfigFactuCert in their add-ons are left out of the
                    // dictionary, so callers must not assume every detail company has an entry.
                    if (emp != null && emp._Addons["FACTUCERT"] is ConfigFactuCert config)
                    {
                        dictionaryEmpresasConfig.Add(empresa, config);
                    }
                }
            }
            return dictionaryEmpresasConfig;
        }

        /// <summary>
        /// Obtiene y fusiona en una única lista todas las series cargadas en memoria de la clase _FACTUCERT.
        /// Si alguna de las tres listas es Nula no se añade a la lista combinada
        /// </summary>
        /// <returns>Una lista de cadenas, que contiene todos los códigos de series</returns>
        public List<string> ObtenerListaSeriesNoCertificadas()
        {
            List<string> SeriesNoCertificadas = new List<string>();

            // Setting the no-series list to null makes the getter below load all three lists
            // again from the database, so the result holds the series as they are stored now.
            FACTUCERT._SeriesNoCertificadas = null;
            if (FACTUCERT._SeriesNoCertificadas != null && FACTUCERT._SeriesNoCertificadas.Count > 0)
            {
                // Except also drops duplicates, so each series code appears once in the combined
                // list.
                SeriesNoCertificadas.AddRange(FACTUCERT._SeriesNoCertificadas.Except(SeriesNoCertificadas));
            }
            if (FACTUCERT._SeriesCertificadasTercerosEnviada != null && FACTUCERT._SeriesCertificadasTercerosEnviada.Count > 0)
            {
                SeriesNoCertificadas.AddRange(FACTUCERT._SeriesCertificadasTercerosEnviada.Except(SeriesNoCertificadas));
            }
            if (FACTUCERT._SeriesCertificadasTercerosNoEnviada != null && FACTUCERT._SeriesCertificadasTercerosNoEnviada.Count > 0)
            {
                SeriesNoCertificadas.AddRange(FACTUCERT._SeriesCertificadasTercerosNoEnviada.Except(SeriesNoCertificadas));
            }
            if(SeriesNoCertificadas == null)
            {
                SeriesNoCertificadas = new List<string>();
            }
            return SeriesNoCertificadas;
        }

        /// <summary>
        /// Recupera y devuelve la tabla de series no certificadas invocando métodos de la capa FACTUCERT.
        /// </summary>
        /// <returns>Tabla de series no certificadas.</returns>
        public DataTable ObtenerSeriesNoCertificadas() => FACTUCERT._GetSeriesNoCertificadas();

        /// <summary>
        /// Obtiene y devuelve la tabla de series certificadas a través de la capa FACTUCERT.
        /// </summary>
        /// <returns>Tabla que contiene las series certificadas.</returns>
        public DataTable ObtenerSeriesCertificadas() =>FACTUCERT._GetSeriesCertificadas();

        #region Gestión TerminalFactucert

        /// <summary>
        /// Comprueba si existe el Terminal en la tabla FC_TERM
        /// </summary>
        /// <returns>True  cuando el Terminal está inicializado. En caso contrario false.</returns>
        public bool ConsultarTerminalFactucertInicializado()
        {
            DataTable dt = new DataTable();
            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@terminal", EW_GLOBAL._GetVariable("wc_terminal").ToString(), SqlDbType.Char)
            };
            string sqlSelect = $@"Select codigo 
                            From {DB.SQLDatabase("FACTUCERT", "FC_TERM")} 
                            WHERE codigo = @terminal";

            bool query = DB.SQLExecParams(sqlSelect, ref dt, listQueryParams);
            return query && dt.Rows.Count > 0;
        }

        /// <summary>
        /// Comprueba si el código del Terminal está duplicado en la tabla de Factucert (FC_TERM)
        /// </summary>
        /// <returns>true si el código está duplicado en la tabla de Factucert, false en caso contrario</returns>
        public bool ConsultarTerminalFactucertDuplicado()
        {
            DataTable dt = new DataTable();

            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@terminal", EW_GLOBAL._GetVariable("wc_terminal").ToString(), SqlDbType.Char)
            };

            string sqlSelect = $@"Select codigo 
                            From {DB.SQLDatabase("FACTUCERT", "FC_TERM")} 
                            WHERE codigo = @terminal";

            bool query = DB.SQLExecParams(sqlSelect, ref dt, listQueryParams);
            return query && dt.Rows.Count > 1;
        }

        /// <summary>
        /// Elimina los registros de la tabla de Factucert que tienen el mismo código de terminal y el serie vacío.
        /// </summary>
        public void EliminarTerminalFactucertDuplicado()
        {
            List<DB.QueryParams> queryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@terminal", EW_GLOBAL._GetVariable("wc_terminal").ToString(), SqlDbType.Char),
                new DB.QueryParams("@serie", string.Empty, SqlDbType.Char)
            };

            string sqlDelete = $@"Delete From {DB.SQLDatabase("FACTUCERT", "FC_TERM")}
                              WHERE codigo = @terminal AND N_SERIE = @serie";

            DB.SQLExecParams(sqlDelete, queryParams);
        }
        #endregion
    }
}
