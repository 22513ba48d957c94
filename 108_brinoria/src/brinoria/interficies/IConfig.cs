// Written from its callers: the report data-transfer configuration (brinoria.reports.DataTrasp.Config)
// implements it, and the add-ons' AddDataBaseReport command adds a module's database through it.
namespace brinoria.interficies
{
    /// <summary>
    /// Configuración de datos de un report a la que los módulos añaden sus bases de datos.
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// Añade una base de datos con su nombre y su cadena de conexión.
        /// </summary>
        bool _AddDataBase(string tcName, string tcConnection);
    }
}
