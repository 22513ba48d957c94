using System;
using System.ComponentModel;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para la gestión de los importes de los desgloses de cobros
    /// </summary>
    public interface IDesgloseCobrosEnMetalico : IDisposable
    {

        /// <summary>
        /// Empresa del documento. No puede ser nula.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string _Empresa { get; set; }

        /// <summary>
        /// Identificador del asiento. No puede ser nulo.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string _Asi { get; set; }

        /// <summary>
        /// Identificador único. Actualmente lo mantiene internamente la aplicación. No puede ser nulo.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string _Guid { get; set; }

        /// <summary>
        /// Lista de lineas
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        BindingList<ILineaDesgloseCobroEnMetalico> _Lineas { get; set; }

        /// <summary>
        /// Realiza las comprobaciones pertinentes para determinar si los datos de la capçalera son válidos.
        /// </summary>
        /// <returns>True: Si todo está correcto. False: En caso de datos incorrecto.</returns>
        bool _Valid();

        /// <summary>
        /// Guarda los cambios en la base de datos.
        /// </summary>
        /// <returns>True: Si todo ha ido bien. False: En caso de alguna excepción.</returns>
        bool _Save();       

        /// <summary>
        /// Borra el registro.
        /// </summary>
        /// <returns>True: Si todo ha ido bien. False: En caso de alguna excepción.</returns>
        bool _Delete();
               
        /// <summary>
        /// Añade una nueva linea.
        /// </summary>
        /// <returns>True: Si todo ha ido bien. False: En caso de alguna excepción.</returns>
        bool _AddLinea();
               
        /// <summary>
        /// Borra la linea pasado por parámetros.
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico">Interfaz ILineaDesgloseCobroMetalico a borrar.</param>
        /// <returns>True: Si todo ha ido bien. False: En caso de alguna excepción.</returns>
        bool _DeleteLinea(ILineaDesgloseCobroEnMetalico toIDesgloseCobrosEnMetalico);

        /// <summary>
        /// Libera los recursos.
        /// </summary>
        void Dispose();
    }
}
