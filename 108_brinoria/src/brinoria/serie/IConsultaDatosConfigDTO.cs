using System;

namespace brinoria.serie
{
    /// <summary>
    /// Datos de configuración para la consulta de series
    /// </summary>
    public interface IConsultaDatosConfigDTO
    {
        /// <summary>
        /// Filters for the serial-number query; FiltrarLineas decides whether Linea is applied.
        /// </summary>
        string Empresa { get; set; }
        string Almacen { get; set; }
        DateTime Fecha { get; set; }
        string Articulo { get; set; }
        int Linea { get; set; }
        string Serie { get; set; }
        bool FiltrarLineas { get; set; }
    }
}
