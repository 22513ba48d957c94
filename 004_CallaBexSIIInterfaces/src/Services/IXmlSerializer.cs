#region

using CallaBex.SII.Interfaces.Entities;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

#endregion


namespace CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// Interfaz que debe implementar la clase serializadora para una entidad determinada
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IXmlSerializer
    {
        /// <summary>
        /// Metodo que serializa un objeto a un string xml
        /// </summary>
        /// <param name="entityWs">Objeto que se serializará</param>
        /// <returns>Resultado</returns>
        string GetStringXml(object entityWs);


        /// <summary>
        /// Metodo que serializa un objeto a un fichero
        /// </summary>
        /// <param name="entityWs">Objeto que se serializará</param>
        /// <param name="pathEntity">Path del fichero a guardar</param>
        /// <returns>Resultado Serializar</returns>
        bool GetFileXml(object entityWs, string pathEntity);
        

        // Deserializar
        object FromStringXml(object entityWs, string xmlOrPathfile);


        /// <summary>
        /// Indica el tipo de entidad que serializa
        /// </summary>
        /// <returns>Tipo concreto a serializar</returns>
        Type GetEntityType();
    }
}
