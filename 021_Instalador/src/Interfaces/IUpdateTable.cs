namespace Instalador.Interfaces
{
    /// <summary>
    /// The return value of _CreateTable signals success; on false, _ErrorMessage holds the reason.
    /// </summary>
    public interface IUpdateTable
    {
        /// <summary>
        /// Nombre de la tabla a actualizar
        /// </summary>
        string _TableName { get; }

        /// <summary>
        /// Si hay error la descripcion
        /// </summary>
        string _ErrorMessage { get; }

        /// <summary>
        /// Lanza el proceso
        /// </summary>
        /// <returns>Si todo ha Ido Bien</returns>
        bool _CreateTable();
    }
}
