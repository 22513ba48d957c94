/// <summary>
/// Interfaz de la clase LibroBaseDA
/// </summary>

namespace CallaBex.S50.Modelos.DataAccess.Interfaz
{
    using System.Collections.Generic;
    using System.Data;
    using CallaBex.S50.Modelos.Interficies;

    /// <summary>
    /// Interfaz de la clase <see cref="LibroBaseDA"/>.
    /// </summary>
    public interface ILibroBaseDA : brinoria.interficies.IBaseDA
    {
        /// <summary>
        /// Método público que obtiene la estructura del datatable de tipo a corregir
        /// </summary>
        /// <returns>DataTable</returns>
        DataTable _Obtener_dtModTipo();

        /// <summary>
        /// Método público que carga la estructura del datatable de tipo a corregir
        /// </summary>
        /// <param name="tcConsulta">Consulta sql</param>
        /// <param name="ldtModTipo">DataTable a cargar.</param>
        /// <returns>Boolean</returns>
        bool _Obtener_dtModTipo_Load(string tcConsulta, ref DataTable ldtModTipo);

        /// <summary>
        /// Método público que obtiene la estructura del datatable de autorizaciones.
        /// </summary>
        /// <returns>DataTable</returns>
        DataTable _Obtener_dtAutorizaciones();

        /// <summary>
        /// Método público que obtiene el datatable del historial.
        /// </summary>
        /// <param name="tlstTablasHistorial">Lista de tablas del historial.</param>
        /// <param name="toFila">Fila del historial del ejercicio.</param>
        /// <returns>DataTable</returns>
        DataTable _Obtener_dtGetHistorial(
            List<ILibroTabla> tlstTablasHistorial,
            IDatosIVA toFila);

        /// <summary>
        /// Método público que ejecuta una consulta del sql a la base de datos.
        /// </summary>
        /// <param name="tcConsulta">Texto de la consutla del sql.</param>
        /// <returns>Boolean</returns>
        bool _EjecutarConsulta(System.Text.StringBuilder tcConsulta);
    }
}
