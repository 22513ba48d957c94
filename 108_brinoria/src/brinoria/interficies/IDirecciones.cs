using System.Data;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los objetos que tienen direcciones.
    /// </summary>
    public interface IDirecciones
    {
        /// <summary>
        /// Devuelve las direcciones.
        /// </summary>
        /// <returns>Tabla con las direcciones.</returns>
        DataTable _Direcciones();
    }
}
