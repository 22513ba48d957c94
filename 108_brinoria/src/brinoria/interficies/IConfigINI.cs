using brinoria.ewbase;
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Contrato para las capas de acceso a datos del fichero .ini, no debe contener ninguna parte de la lógica de negocio, únicamente los métodos de acceso al fichero.
    /// </summary>
    public interface IConfigINI
    {
        /// <summary>
        /// Devuelve el último error de la capa de dato, únicamente con el motivo en concreto, no se pierde el stack
        /// </summary>
        string _Error_Message { get; }

        /// <summary>
        /// Obtiene una propiedad concreta del .ini segun la seccion en la que se encuentre en concreto.
        /// Ejemplo _Propiedad( "Gestion/idDB")
        /// </summary>
        /// <param name="key">La propiedad se debe de indicar con la sección : "Gestion/idDB" (Sección/Propiedad)</param>
        /// <returns>Devuelve la propiedad configurada siempre en la sección GESTION tipo String</returns>
        string _Propiedad(string key);

        /// <summary>
        /// Asinga una propiedad concreta del .ini segun la seccion en la que se encuentre en concreto.
        /// </summary>
        /// <param name="key">La propiedad se debe de indicar con la sección : "Gestion/idDB" (Sección/Propiedad)</param>
        /// <param name="value">Valor que tendrá la propiedad</param>
        bool _Propiedad(string key, object value);

        /// <summary>
        /// Recarga el fichero .ini de nuevo en la capa de datos
        /// </summary>
        void _Refresh();

        /// <summary>
        /// Carga el fichero .ini en la capa de datos, solo se debería de usar si se ha refrescado con _Refresh()
        /// </summary>
        void _Load();

        /// <summary>
        /// Guarda el .ini de nuevo en el fichero ini
        /// </summary>
        bool _Save();
    }
}
