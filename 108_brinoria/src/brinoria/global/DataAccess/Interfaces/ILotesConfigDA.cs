using System.Collections.Generic;
using System.Data;

namespace brinoria.@global.DataAccess.Interfaces
{
    /// <summary>
    /// Interfaz que define los métodos públicos de la clase LotesConfigDA
    /// </summary>
    public interface ILotesConfigDA
    {
        /// <summary>
        /// Carga los datos de la configuración de lotes de la empresa
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>Datos cargados de la configuración de lotes de la empresa</returns>
        Dictionary<string, object> GetConfigEmpresaLotes(string empresa);

        /// <summary>
        /// Recupera el ancho del campo lote de la empresa cargada
        /// </summary>
        /// <returns>Ancho del campo lote de la empresa</returns>
        int GetAnchoCampoLote();

        /// <summary>
        /// Recupera los valores de la tabla SINMOV
        /// </summary>
        /// <returns>Datatable con los datos de la tabla SINMOV</returns>
        DataTable GetSinMov();

        /// <summary>
        /// Actualiza las series con sus correspondientes incidencias
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        void ActualizarSeriesIncidencias(string codigoEmpresa);

        /// <summary>
        /// Recupera los valores de la tabla SERIES
        /// </summary>
        /// <returns>Datatable con los datos de la tabla SERIES</returns>
        DataTable GetSeriesContadorIncidencias(string codigoEmpresa);

        /// <summary>
        /// Guarda en la tabla SINMOV los datos
        /// </summary>
        /// <param name="lotesConfig">Datos a guardar</param>
        /// <returns>Verdadero si se han guardado correctamente</returns>
        bool SaveSimov(LotesConfig lotesConfig);

        /// <summary>
        /// Guarda en la tabla TREEPARAM la configuración de lotes de la empresa
        /// </summary>
        /// <param name="lotesConfig">Datos a guardar</param>
        /// <returns>Verdadero si se han guardado correctamente</returns>
        bool SaveConfigura(LotesConfig lotesConfig, string codigoEmpresa);
    }
}
