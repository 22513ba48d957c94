#region

using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities;

#endregion


namespace  CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// Contendrá los métodos genéricos de serialización a Xml, y desde un Xml o un fichero.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IXmlSerializerServices
    {
        
        /// <summary>
        /// Writes the entity's Xml to pathFile and returns whether it succeeded; the serializer for
        /// the entity must already be registered, just as for ToXml.
        /// </summary>
        bool ToXmlFile(object entityToXml, string pathFile);

        /// <summary>
        /// Convertir a cadena xml, asignando el serializador correcto,
        /// debe haberse registrado antes los serializadores que se utilicen
        ///  container.RegisterSerializer{I, T}();
        /// donde I es la interfaz base, T es la interfaz concreta
        /// </summary>
        /// <param name="entityToXml"></param>
        /// <returns></returns>
        string ToXml(object entityToXml);

        /// <summary>
        /// Crea un objeto a partir de un xml o  fichero xml
        /// </summary>
        /// <param name="xmlToEntity">Objeto a deserializar</param>
        /// <param name="xmlOrPathFile">Xml en texto o path de fichero xml a deserializar</param>
        /// <returns>Objeto</returns>
        object FromXml(object xmlToEntity, string xmlOrPathFile);



    }
}
