/// <summary>
/// Interfaz de la clase IConfigModeloRepository.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Clase que contiene los métodos del acceso y guardado de la config de los modelos.
    /// </summary>
    public interface IConfigModeloRepository
    {
        /// <summary>
        /// Método público que carga la configuración del modelo.
        /// </summary>
        /// <param name="modelo">Código del modelo.</param>
        /// <returns>Lista de gonfiguración del modelo.</returns>
        IEnumerable<IConfigModeloItem> Load(string modelo);

        /// <summary>
        /// Método público que carga la configuración del modelo por empresa.
        /// </summary>
        /// <param name="modelo">Código del modelo.</param>
        /// <param name="tcEmpresa">Código de la empresa.</param>
        /// <returns>Lista de gonfiguración del modelo.</returns>
        IEnumerable<IConfigModeloItem> Load(string modelo, string tcEmpresa);

        /// <summary>
        /// Método público que guarda la configuración del modelo.
        /// </summary>
        /// <param name="items">Lista de gonfiguración del modelo.</param>
        /// <returns>True o false en función de si se guarda.</returns>
        bool Save(IEnumerable<IConfigModeloItem> items);

        /// <summary>
        /// Método público que borra la configuración del modelo
        /// </summary>
        /// <param name="items">Lista de gonfiguración del modelo.</param>
        /// <returns>True o false en función de si se borra.</returns>
        bool Delete(IEnumerable<IConfigModeloItem> items);
    }
}
