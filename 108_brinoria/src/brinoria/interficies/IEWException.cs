using System;
using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tienen que implementar las excepciones internas del programa para tratar los errores de forma uniforme y sencilla.
    /// </summary>
    public interface IEWException
    {
        /// <summary>
        /// Terminal desde donde se ha provocado la excepcion.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string _Terminal { get; }

        /// <summary>
        /// Usuario que ha generado la excepción.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string _Usuario { get;}

        /// <summary>
        /// Fecha de la excpeción.
        /// </summary>
        DateTime _Fecha { get; set; }

        /// <summary>
        /// Mensaje EW de la excepción.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string _MessageEW { get; set; }

        /// <summary>
        /// Nivel de error de la excepción.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        NivelErrorEwException _NivelError { get; set; }

        /// <summary>
        /// Rutina que se encarga de guarda la excepción.
        /// Nota: Antes de guardar tiene que comprobar que tabla esta creada EWLOG sino la crea.
        /// </summary>
        /// <returns></returns>
        bool _Log();

        /// <summary>
        /// Rutina que se encarga de guarda la excepción en la base de datos.
        /// Nota: Antes de guardar tiene que comprobar que tabla esta creada EWLOG sino la crea.
        /// </summary>
        /// <returns></returns>
        bool _LogDB();

        /// <summary>
        /// Guarda la excepción en el sistema de archivos.
        /// </summary>
        /// <returns></returns>
        bool _LogFile();

        /// <summary>
        /// Guarda la excepción en el registros de Windows.
        /// </summary>
        /// <returns></returns>
        bool _LogWindowsRegistry();
    }
}
